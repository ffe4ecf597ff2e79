/*
 * Holds three string settings for one external system, a data source, a user ID and a masked
 * password, listed by PropertySorter in orders 1 to 3 under a single category.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyISPassport
    {
        #region Перечисление параметров IS Passport
        [Category("1. Настройки IS Passport"), PropertyOrder(1), DisplayName(@"Data Source")]
        public string ISPassportDataSource { get; set; }

        [Category("1. Настройки IS Passport"), PropertyOrder(2), DisplayName(@"User ID")]
        public string ISPassportUserID { get; set; }

        [Category("1. Настройки IS Passport"), PropertyOrder(3), DisplayName(@"Password"), PasswordPropertyText(true)]
        public string ISPassportPsw { get; set; }
        #endregion
    }
}
