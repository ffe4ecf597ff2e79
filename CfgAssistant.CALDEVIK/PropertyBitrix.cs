/*
 * Holds the Bitrix settings a PropertyGrid edits: the account, one masked token per hotel, a
 * logging LUID and a date interval for exporting deals. The numbered category prefixes fix the
 * order of the groups, since the grid sorts categories by name. The PropertyOrder values, unique
 * from 1 to 17, fix the order within each group through PropertySorter.
 */
using System;
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Bitrix settings; fields are ordered by PropertySorter.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyBitrix
    {
        #region Учетная запись Bitrix
        /// <summary>
        /// Category 1 holds orders 1 to 5, and the numbers run on across categories instead of
        /// restarting.
        /// </summary>
        [Category("1. Учетная запись Bitrix"), PropertyOrder(1), DisplayName(@"Логин")]
        public string BitrixLogin { get; set; }

        [Category("1. Учетная запись Bitrix"), PropertyOrder(2), DisplayName(@"Пароль"), PasswordPropertyText(true)]
        public string BitrixPassword { get; set; }

        [Category("1. Учетная запись Bitrix"), PropertyOrder(3), DisplayName(@"Токен"), PasswordPropertyText(true)]
        public string BitrixToken { get; set; }

        /// <summary>
        /// An int, so an unset ID shows as 0 rather than empty.
        /// </summary>
        [Category("1. Учетная запись Bitrix"), PropertyOrder(4), DisplayName(@"ID пользователя")]
        public int BitrixUserId { get; set; }

        /// <summary>
        /// Shown as Да or Нет through BooleanTypeConverter instead of True and False.
        /// </summary>
        [Category("1. Учетная запись Bitrix"), PropertyOrder(5), DisplayName(@"Только основная персона"), Description("Выгружать только главную персону из бронирования"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool OnlyMainPerson { get; set; }
        #endregion

        #region Токены отелей
        /// <summary>
        /// PasswordPropertyText makes the grid draw each hotel token masked, as it does for the
        /// password and account token above.
        /// </summary>
        [Category("2. Токены отелей"), PropertyOrder(6), DisplayName(@"Hotel I"), PasswordPropertyText(true)]
        public string HotelToken_I { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(7), DisplayName(@"Hotel II"), PasswordPropertyText(true)]
        public string HotelToken_II { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(8), DisplayName(@"Hotel III"), PasswordPropertyText(true)]
        public string HotelToken_III { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(9), DisplayName(@"Hotel IV"), PasswordPropertyText(true)]
        public string HotelToken_IV { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(10), DisplayName(@"Hotel V"), PasswordPropertyText(true)]
        public string HotelToken_V { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(11), DisplayName(@"Hotel VI"), PasswordPropertyText(true)]
        public string HotelToken_VI { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(12), DisplayName(@"Hotel VII"), PasswordPropertyText(true)]
        public string HotelToken_VII { get; set; }

        [Category("2. Токены отелей"), PropertyOrder(13), DisplayName(@"Hotel VIII"), PasswordPropertyText(true)]
        public string HotelToken_VIII { get; set; }
        #endregion

        /// <summary>
        /// Not masked, and alone in its category.
        /// </summary>
        [Category("3. Логирование"), PropertyOrder(14), DisplayName(@"LUID"), Description("LUID for logging.")]
        public string Luid { get; set; }

        #region Интервал выгрузки
        [Category("4. Интервал выгрузки сделок"), PropertyOrder(15), DisplayName(@"Использовать интервал"), Description("Использовать интервал дат для выгрузки информации в Bitrix по сделкам"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool UseInterval { get; set; }

        /// <summary>
        /// Has no editor attribute, unlike the dates that use DateTimePickerEditor, so the grid
        /// gives it its standard DateTime editing; an unset value is DateTime.MinValue.
        /// </summary>
        [Category("4. Интервал выгрузки сделок"), PropertyOrder(16), DisplayName(@"Выгрузить с:"), Description("Выгрузить сделки в Bitrix начиная с этой даты")]
        public DateTime Dfrom { get; set; }

        [Category("4. Интервал выгрузки сделок"), PropertyOrder(17), DisplayName(@"Выгрузить по:"), Description("Выгрузить сделки в Bitrix заканчивая этой датой")]
        public DateTime Dto { get; set; }
        #endregion
    }
}
