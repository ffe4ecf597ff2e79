/*
 * Holds a hotel ID and a daily unload time for one external review service, listed in orders 1 and
 * 2.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyTrustYou
    {
        [Category("1. TrustYou"), PropertyOrder(1), DisplayName(@"Уникальный ID отеля"), Description("Уникальный ID отеля в системе TrustYou\nЕсли в базе несколько отелей, оставить это поле пустым")]
        public string TrustYouToken_I { get; set; }

        /// <summary>
        /// Kept as a plain string; nothing here checks the HH:MM format.
        /// </summary>
        [Category("1. TrustYou"), PropertyOrder(2), DisplayName(@"Время выгрузки"), Description("Выгрузка происходит один раз в сутки. Указать время в формате HH:MM")]
        public string TrustYouUnloadTime { get; set; }
    }
}
