/*
 * Holds seven login and password pairs, one per access point account, as string properties for a
 * settings editor. The PropertySorter converter on the class lists them by their PropertyOrder
 * values. Those values run 1 to 14 across all categories rather than restarting in each one. The
 * number at the front of each Category name keeps the seven groups in sequence when categories are
 * sorted alphabetically.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Orders are unique here, and each login's number is one below its password's, so every pair
    /// shows login first. Another account would take orders 15 and 16 and a category starting with
    /// "8.".
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyCityWIFI_ST
    {
        #region Перечисление Учетных записей звездных точек wifi
        [Category("1. Учетная запись SP10"), PropertyOrder(1), DisplayName(@"SP10 Login")]
        public string CityWiFi_ST_SP10_Login { get; set; }

        /// <summary>
        /// PasswordPropertyText only masks the value when it is displayed; the property still
        /// stores and returns the plain string.
        /// </summary>
        [Category("1. Учетная запись SP10"), PropertyOrder(2), DisplayName(@"SP10 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_SP10_Password { get; set; }

        [Category("2. Учетная запись V18"), PropertyOrder(3), DisplayName(@"V18 Login")]
        public string CityWiFi_ST_V18_Login { get; set; }

        [Category("2. Учетная запись V18"), PropertyOrder(4), DisplayName(@"V18 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_V18_Password { get; set; }

        [Category("3. Учетная запись A1"), PropertyOrder(5), DisplayName(@"A1 Login")]
        public string CityWiFi_ST_A1_Login { get; set; }

        [Category("3. Учетная запись A1"), PropertyOrder(6), DisplayName(@"A1 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_A1_Password { get; set; }

        [Category("4. Учетная запись L1"), PropertyOrder(7), DisplayName(@"L1 Login")]
        public string CityWiFi_ST_L1_Login { get; set; }

        [Category("4. Учетная запись L1"), PropertyOrder(8), DisplayName(@"L1 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_L1_Password { get; set; }

        [Category("5. Учетная запись M19"), PropertyOrder(9), DisplayName(@"M19 Login")]
        public string CityWiFi_ST_M19_Login { get; set; }

        [Category("5. Учетная запись M19"), PropertyOrder(10), DisplayName(@"M19 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_M19_Password { get; set; }

        [Category("6. Учетная запись S13"), PropertyOrder(11), DisplayName(@"S13 Login")]
        public string CityWiFi_ST_S13_Login { get; set; }

        [Category("6. Учетная запись S13"), PropertyOrder(12), DisplayName(@"S13 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_S13_Password { get; set; }

        [Category("7. Учетная запись Z12"), PropertyOrder(13), DisplayName(@"Z12 Login")]
        public string CityWiFi_ST_Z12_Login { get; set; }

        [Category("7. Учетная запись Z12"), PropertyOrder(14), DisplayName(@"Z12 Password"), PasswordPropertyText(true)]
        public string CityWiFi_ST_Z12_Password { get; set; }
        #endregion
    }
}
