/*
 * Holds the service address, user name and masked password used to log in to one external fee
 * service, listed by PropertySorter in orders 1 to 3.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyResortFee
    {
        #region Перечисление параметров для Курортного сбора
        /// <summary>
        /// Stored as free text with no URL check here; the example in the description is a full
        /// address that includes the https scheme.
        /// </summary>
        [Category("1. Курортный Сбор"), PropertyOrder(1), DisplayName(@"Адрес сервиса АИС КС"), Description("Адрес сервиса АИС КС. Например: АИС \"Курортный сбор Санкт-Петербурга\" https://spbtursbor.visit-petersburg.ru")]
        public string ResortFeeHost { get; set; }

        [Category("1. Курортный Сбор"), PropertyOrder(2), DisplayName(@"Пользователь АИС КС"), Description("Используется при авторизации в АИС КС")]
        public string ResortFeeUserName { get; set; }

        [Category("1. Курортный Сбор"), PropertyOrder(3), DisplayName(@"Пароль пользователя в АИС КС"), Description("Используется при авторизации в АИС КС"), PasswordPropertyText(true)]
        public string ResortFeePassword { get; set; }
        #endregion
    }
}
