/*
 * Holds three string settings for a hotel web module: the hotel's ID in that system, the module's
 * address, and a local address through which the module reaches a local service. PropertySorter
 * lists them in orders 1 to 3.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertySKWebHotelModule
    {
        [Category("1. SK WebHotel Module"), PropertyOrder(1), DisplayName(@"Уникальный ID отеля"), Description("Уникальный ID отеля в системе SK WebHotel")]
        public string SKHotelId { get; set; }

        [Category("1. SK WebHotel Module"), PropertyOrder(2), DisplayName(@"URI SK WebHotel Module"), Description("Адрес SK WebHotel Module")]
        public string SKHotelUri { get; set; }

        [Category("1. SK WebHotel Module"), PropertyOrder(3), DisplayName(@"URI для подключения SK WebHotel Module"), Description("Локальный адрес для доступа SK WebHotel Module к службе GaltedorSKWebServer (http://localhost:9000)")]
        public string SKHotelLocalUri { get; set; }
    }
}
