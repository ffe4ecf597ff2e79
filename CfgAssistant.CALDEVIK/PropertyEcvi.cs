/*
 * Holds three string settings for one integration, two of them masked as passwords in the editor,
 * and lists them through PropertySorter by their orders 1, 3 and 4.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyEcvi
    {
        #region Перечисление параметров ECVI

        [Category("1. Настройки Ecvi CM"), PropertyOrder(1), DisplayName(@"Head Office ID")]
        public string HeadOfficeId { get; set; }

        [Category("1. Настройки Ecvi CM"), PropertyOrder(3), DisplayName(@"Head Office Token"), PasswordPropertyText(true)]
        public string HeadOfficeToken { get; set; }

        [Category("1. Настройки Ecvi CM"), PropertyOrder(4), DisplayName(@"Hotel Token"), PasswordPropertyText(true)]
        public string HotelTokenEcvi { get; set; }

        #endregion
    }
}
