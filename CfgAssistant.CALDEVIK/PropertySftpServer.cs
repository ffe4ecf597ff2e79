/*
 * Holds settings for uploading files from a local directory to a directory on an SFTP server, with
 * optional fields for key-based authentication, listed by PropertySorter in orders 1 to 8. There
 * is no password field; the only masked value is the private key passphrase.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    [TypeConverter(typeof(PropertySorter))]
    public class PropertySftpServer
    {
        #region Учетная запись 

        [PropertyOrder(1), Category("1. Настройки SFTP сервера"), DisplayName(@"Адрес сервера")]
        public string HostName { get; set; }

        [PropertyOrder(2), Category("1. Настройки SFTP сервера"), DisplayName(@"Имя пользователя")]
        public string UserName { get; set; }

        /// <summary>
        /// Initialized to 22, the standard SSH port, so a server on the default port needs no
        /// entry; every string member starts as null.
        /// </summary>
        [PropertyOrder(3), Category("1. Настройки SFTP сервера"), DisplayName(@"Порт")]
        public int Port { get; set; } = 22;

        [PropertyOrder(4), Category("1. Настройки SFTP сервера"), DisplayName(@"Директория загрузки"), Description("Директория на SFTP сервере в которую будут выгружаться файлы")]
        public string UploadPath { get; set; }

        [PropertyOrder(5), Category("1. Настройки SFTP сервера"), DisplayName(@"Локальная директория"), Description("Директория из которой будут выгружаться файлы")]
        public string LocalPath { get; set; }

        /// <summary>
        /// Masked in display only. It goes with the private key path below and stays null when the
        /// key has no passphrase.
        /// </summary>
        [PropertyOrder(6), Category("1. Настройки SFTP сервера"), DisplayName(@"Кодовая фраза"), Description("Следует указать, если использовалась при создании сертификата"), PasswordPropertyText(true)]
        public string PrivateKeyPassphrase { get; set; }

        [PropertyOrder(7), Category("1. Настройки SFTP сервера"), DisplayName(@"Путь к приватному ключу"), Description("Следует указать, если для авторизации используются сертификаты")]
        public string SshPrivateKeyPath { get; set; }

        [PropertyOrder(8), Category("1. Настройки SFTP сервера"), DisplayName(@"Подпись ключа сервера"), Description("Следует указать, если для авторизации используются сертификаты")]
        public string SshHostKeyFingerprint { get; set; }
        
        #endregion
    }
}
