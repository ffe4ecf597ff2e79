/*
 * Holds the SMTP server host, port, login, masked password and an SSL flag for a settings editor,
 * ordered by PropertySorter.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertySmtpServer
    {
        #region Перечисление данных SMTP сервера

        /// <summary>
        /// This member has no PropertyOrder, so the sorter gives it 0, below the 2 to 5 used by the
        /// other members.
        /// </summary>
        [Category("1. Настройки SMTP сервера"),DisplayName(@"IP адрес")]
        public string ServerHostIp { get; set; }

        /// <summary>
        /// An int with no initializer, so it is 0 until set, unlike the SFTP port's default of 22.
        /// </summary>
        [PropertyOrder(2), Category("1. Настройки SMTP сервера"), DisplayName(@"Порт")]
        public int ServerHostPort { get; set; }

        [PropertyOrder(3), Category("1. Настройки SMTP сервера"), DisplayName(@"Логин")]
        public string Loggin { get; set; }

        [Category("1. Настройки SMTP сервера"), DisplayName(@"Пароль"), Description("Пароль учетной записи на smtp сервере"), PropertyOrder(4), PasswordPropertyText(true)]
        public string Psw { get; set; }

        [Category("1. Настройки SMTP сервера"), DisplayName(@"Использовать SSL"), PropertyOrder(5), TypeConverter(typeof(BooleanTypeConverter))]
        public bool EnableSsl { get; set; }

        #endregion
    }
}
