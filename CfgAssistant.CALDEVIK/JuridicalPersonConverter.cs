using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Offers the short names of the legal entities in the database in the grid's drop-down.
    /// </summary>
    public class JuridicalPersonConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(SybaseAdapter.GetJurPersonInfo());
        }
    }
}
