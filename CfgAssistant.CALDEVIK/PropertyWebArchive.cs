using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Every Category name starts with a number because a PropertyGrid lists categories
    /// alphabetically; PropertyOrder numbers run from 1 to 6 across both categories.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyWebArchive
    {
        [Category("1. Настройки Центрального Архива")]
        [PropertyOrder(1)]
        [DisplayName("ЦА Login")]
        public string WebArchiveLogin { get; set; }

        /// <summary>
        /// PasswordPropertyText only masks the value shown in the grid, and the property itself
        /// holds the password as an ordinary string.
        /// </summary>
        [Category("1. Настройки Центрального Архива")]
        [PropertyOrder(2)]
        [DisplayName("ЦА Password")]
        [PasswordPropertyText(true)]
        public string WebArchivePassword { get; set; }

        /// <summary>
        /// DateTimePickerEditor replaces the grid's default editor for this value, and if it is
        /// never set the value is DateTime.MinValue.
        /// </summary>
        [Category("1. Настройки Центрального Архива")]
        [PropertyOrder(3)]
        [DisplayName("Время последнего запроса в ЦА")]
        [Editor(typeof(DateTimePickerEditor), typeof(UITypeEditor))]
        [Description("Запрос информации по новым гостям и компаниям и по обновленным")]
        public DateTime WebArchiveLastRequestDt { get; set; }

        [Category("2. Запросить за указанный интервал")]
        [DisplayName("Использовать интервал")]
        [PropertyOrder(4)]
        [Description("Используется только при выгрузке информации о бронированиях")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UseInterval { get; set; }

        /// <summary>
        /// Nothing here checks the range, so Dfrom may be later than Dto, and both start as
        /// DateTime.MinValue.
        /// </summary>
        [Category("2. Запросить за указанный интервал")]
        [PropertyOrder(5)]
        [Description("Используется только при выгрузке информации о бронированиях")]
        [DisplayName("Запросить с:")]
        public DateTime Dfrom { get; set; }
        /// <summary>
        /// Dto is the end of the interval, and this class does not tie Dfrom or Dto to UseInterval.
        /// </summary>
        [Category("2. Запросить за указанный интервал")]
        [PropertyOrder(6)]
        [Description("Используется только при выгрузке информации о бронированиях")]
        [DisplayName("Запросить по:")]
        public DateTime Dto { get; set; }
        

    }
}
