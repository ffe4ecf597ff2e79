/*
 * Holds link-generation and webhook credentials for up to six hotels, plus one behaviour switch,
 * as properties for a descriptor-driven settings editor. Each hotel block has the same seven
 * members: a login and password for building links, a login and password for the webhook that
 * delivers scanned data, a tag used in the webhook URL, a legal-entity value and a multi-account
 * flag. PropertySorter orders the members by PropertyOrder. The numbers run 1 to 43 through the
 * whole class, so each hotel block takes seven consecutive slots after the one before it.
 */
using System.ComponentModel;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// PropertyOrder has no effect on its own; only PropertySorter.GetProperties reads it, and this
    /// TypeConverter attribute is what makes descriptor-based editors call that method for every
    /// instance.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public class PropertyEmis
    {
        #region Перечисление параметров Emis

        #region Учетные записи отеля I
        [Category("1. Hotel I"), PropertyOrder(1), DisplayName(@"Login"), Description("Логин для Hotel I для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelLogin_I { get; set; }

        /// <summary>
        /// Masked in display only; any code that reads the property gets the plain password.
        /// </summary>
        [Category("1. Hotel I"), PropertyOrder(2), DisplayName(@"Password"), PasswordPropertyText(true), Description("Пароль для Hotel I для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelPsw_I { get; set; }

        /// <summary>
        /// The webhook pair is separate from the link pair above, so a hotel can use different
        /// accounts for creating links and for receiving scanned data.
        /// </summary>
        [Category("1. Hotel I"), PropertyOrder(3), DisplayName(@"Login Webhook"), Description("Логин для Hotel I для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelLoginWebhook_I { get; set; }

        [Category("1. Hotel I"), PropertyOrder(4), DisplayName(@"Password Webhook"), PasswordPropertyText(true), Description("Пароль для Hotel I для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelPswWebhook_I { get; set; }

        /// <summary>
        /// Here the tag (5) comes before the legal entity (6). In Hotels II to VI the legal entity
        /// comes first because their orders are assigned the other way round, and the sorter
        /// follows the numbers, not the declaration order.
        /// </summary>
        [Category("1. Hotel I"), PropertyOrder(5), DisplayName(@"Tag"), Description("Используется в url web-hook Emis")]
        public string HotelTag_I { get; set; }

        /// <summary>
        /// Stored as a plain string, but editing goes through JuridicalPersonConverter instead of
        /// the default string converter.
        /// </summary>
        [Category("1. Hotel I"), PropertyOrder(6), DisplayName(@"Юр. лицо"), Description("Юр. для учетных данных Hotel I"), TypeConverter(typeof(JuridicalPersonConverter))]
        public string JurPerson_I { get; set; }

        /// <summary>
        /// A bool starts as false, so a hotel whose flag was never set counts as using a single
        /// account.
        /// </summary>
        [Category("1. Hotel I"), PropertyOrder(7), DisplayName(@"Несколько учетных записей"), Description("Если для одного юр.лица используется несколько учетных записей для генерации ссылки")]
        public bool MultiAccount_I { get; set; }
        #endregion

        #region Учетные записи отеля II
        /// <summary>
        /// Hotel II starts at order 8, directly after Hotel I's last slot, 7. The sorter handles
        /// the whole class as one list, so reusing a number would leave the relative position of
        /// the two properties to PropertyOrderPair's comparison.
        /// </summary>
        [Category("2. Hotel II"), PropertyOrder(8), DisplayName(@"Login"), Description("Логин для Hotel II для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelLogin_II { get; set; }

        [Category("2. Hotel II"), PropertyOrder(9), DisplayName(@"Password"), PasswordPropertyText(true), Description("Пароль  для Hotel II для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelPsw_II { get; set; }

        [Category("2. Hotel II"), PropertyOrder(10), DisplayName(@"Login Webhook"), Description("Логин для Hotel II для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelLoginWebhook_II { get; set; }

        [Category("2. Hotel II"), PropertyOrder(11), DisplayName(@"Password Webhook"), PasswordPropertyText(true), Description("Пароль  для Hotel II для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelPswWebhook_II { get; set; }

        /// <summary>
        /// Hotel II puts the legal entity at 12 and the tag at 13, matching the declaration order
        /// here and in every later block.
        /// </summary>
        [Category("2. Hotel II"), PropertyOrder(12), DisplayName(@"Юр. лицо"), Description("Юр. для учетных данных Hotel II"), TypeConverter(typeof(JuridicalPersonConverter))]
        public string JurPerson_II { get; set; }

        [Category("2. Hotel II"), PropertyOrder(13), DisplayName(@"Tag"), Description("Используется в url web-hook Emis")]
        public string HotelTag_II { get; set; }

        /// <summary>
        /// Order 14 is the last slot of the block, so the "2. Hotel II" group ends with this flag.
        /// </summary>
        [Category("2. Hotel II"), PropertyOrder(14), DisplayName(@"Несколько учетных записей"), Description("Если для одного юр.лица используется несколько учетных записей для генерации ссылки")]
        public bool MultiAccount_II { get; set; }
        #endregion

        #region Учетные записи отеля III
        /// <summary>
        /// Hotel III uses orders 15 to 21, that is 7×2+1 through 7×3.
        /// </summary>
        [Category("3. Hotel III"), PropertyOrder(15), DisplayName(@"Login"), Description("Логин для Hotel III для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelLogin_III { get; set; }

        [Category("3. Hotel III"), PropertyOrder(16), DisplayName(@"Password"), PasswordPropertyText(true), Description("Пароль для Hotel III для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelPsw_III { get; set; }

        [Category("3. Hotel III"), PropertyOrder(17), DisplayName(@"Login Webhook"), Description("Логин для Hotel III для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelLoginWebhook_III { get; set; }

        [Category("3. Hotel III"), PropertyOrder(18), DisplayName(@"Password Webhook"), PasswordPropertyText(true), Description("Пароль для Hotel III для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelPswWebhook_III { get; set; }

        [Category("3. Hotel III"), PropertyOrder(19), DisplayName(@"Юр. лицо"), Description("Юр. для учетных данных Hotel III"), TypeConverter(typeof(JuridicalPersonConverter))]
        public string JurPerson_III { get; set; }

        /// <summary>
        /// The tag at 20 follows the legal entity at 19, as in the other blocks after Hotel I.
        /// </summary>
        [Category("3. Hotel III"), PropertyOrder(20), DisplayName(@"Tag"), Description("Используется в url web-hook Emis")]
        public string HotelTag_III { get; set; }

        [Category("3. Hotel III"), PropertyOrder(21), DisplayName(@"Несколько учетных записей"), Description("Если для одного юр.лица используется несколько учетных записей для генерации ссылки")]
        public bool MultiAccount_III { get; set; }
        #endregion

        #region Учетные записи отеля IV
        /// <summary>
        /// Hotel IV uses orders 22 to 28. Category names start with their group number, which keeps
        /// the hotel groups in sequence when categories are listed alphabetically. A group named
        /// "10. ..." would sort before "2. ..." as text.
        /// </summary>
        [Category("4. Hotel IV"), PropertyOrder(22), DisplayName(@"Login"), Description("Логин для Hotel IV для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelLogin_IV { get; set; }

        [Category("4. Hotel IV"), PropertyOrder(23), DisplayName(@"Password"), PasswordPropertyText(true), Description("Пароль для Hotel IV для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelPsw_IV { get; set; }

        [Category("4. Hotel IV"), PropertyOrder(24), DisplayName(@"Login Webhook"), Description("Логин для Hotel IV для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelLoginWebhook_IV { get; set; }

        [Category("4. Hotel IV"), PropertyOrder(25), DisplayName(@"Password Webhook"), PasswordPropertyText(true), Description("Пароль для Hotel IV для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelPswWebhook_IV { get; set; }

        [Category("4. Hotel IV"), PropertyOrder(26), DisplayName(@"Юр. лицо"), Description("Юр. для учетных данных Hotel IV"), TypeConverter(typeof(JuridicalPersonConverter))]
        public string JurPerson_IV { get; set; }

        [Category("4. Hotel IV"), PropertyOrder(27), DisplayName(@"Tag"), Description("Используется в url web-hook Emis")]
        public string HotelTag_IV { get; set; }

        [Category("4. Hotel IV"), PropertyOrder(28), DisplayName(@"Несколько учетных записей"), Description("Если для одного юр.лица используется несколько учетных записей для генерации ссылки")]
        public bool MultiAccount_IV { get; set; }
        #endregion

        #region Учетные записи отеля V
        /// <summary>
        /// Hotel V uses orders 29 to 35.
        /// </summary>
        [Category("5. Hotel V"), PropertyOrder(29), DisplayName(@"Login"), Description("Логин для Hotel V для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelLogin_V { get; set; }

        [Category("5. Hotel V"), PropertyOrder(30), DisplayName(@"Password"), PasswordPropertyText(true), Description("Пароль для Hotel V для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelPsw_V { get; set; }

        [Category("5. Hotel V"), PropertyOrder(31), DisplayName(@"Login Webhook"), Description("Логин для Hotel V для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelLoginWebhook_V { get; set; }

        [Category("5. Hotel V"), PropertyOrder(32), DisplayName(@"Password Webhook"), PasswordPropertyText(true), Description("Пароль для Hotel V для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelPswWebhook_V { get; set; }

        [Category("5. Hotel V"), PropertyOrder(33), DisplayName(@"Юр. лицо"), Description("Юр. для учетных данных Hotel V"), TypeConverter(typeof(JuridicalPersonConverter))]
        public string JurPerson_V { get; set; }

        [Category("5. Hotel V"), PropertyOrder(34), DisplayName(@"Tag"), Description("Используется в url web-hook Emis")]
        public string HotelTag_V { get; set; }

        [Category("5. Hotel V"), PropertyOrder(35), DisplayName(@"Несколько учетных записей"), Description("Если для одного юр.лица используется несколько учетных записей для генерации ссылки")]
        public bool MultiAccount_V { get; set; }
        #endregion

        #region Учетные записи отеля VI
        /// <summary>
        /// Hotel VI uses orders 36 to 42, the last hotel block. A seventh hotel would need 43 to 49
        /// and would clash with the setting below unless that setting were renumbered.
        /// </summary>
        [Category("6. Hotel VI"), PropertyOrder(36), DisplayName(@"Login"), Description("Логин для Hotel VI для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelLogin_VI { get; set; }

        [Category("6. Hotel VI"), PropertyOrder(37), DisplayName(@"Password"), PasswordPropertyText(true), Description("Пароль для Hotel VI для формирования ссылки (используется если в базе несколько отелей)")]
        public string HotelPsw_VI { get; set; }

        [Category("6. Hotel VI"), PropertyOrder(38), DisplayName(@"Login Webhook"), Description("Логин для Hotel VI для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelLoginWebhook_VI { get; set; }

        [Category("6. Hotel VI"), PropertyOrder(39), DisplayName(@"Password Webhook"), PasswordPropertyText(true), Description("Пароль для Hotel VI для получении отсканированных данных (используется если в базе несколько отелей)")]
        public string HotelPswWebhook_VI { get; set; }

        [Category("6. Hotel VI"), PropertyOrder(40), DisplayName(@"Юр. лицо"), Description("Юр. для учетных данных Hotel VI"), TypeConverter(typeof(JuridicalPersonConverter))]
        public string JurPerson_VI { get; set; }

        [Category("6. Hotel VI"), PropertyOrder(41), DisplayName(@"Tag"), Description("Используется в url web-hook Emis")]
        public string HotelTag_VI { get; set; }

        [Category("6. Hotel VI"), PropertyOrder(42), DisplayName(@"Несколько учетных записей"), Description("Если для одного юр.лица используется несколько учетных записей для генерации ссылки")]
        public bool MultiAccount_VI { get; set; }
        #endregion

        /// <summary>
        /// The only setting outside the hotel blocks, at order 43, one past Hotel VI's last slot.
        /// As a bool it defaults to false, so blocking stays off until it is set.
        /// </summary>
        [Category("7. Дополнительно"), PropertyOrder(43), DisplayName(@"Блокировка автоматического закрытия карточки резервирования."), Description("Блокировать автоматическое закрытие КР после генерации ссылки")]
        public bool BlockingResDlgAutoClose { get; set; }

        #endregion
    }
}
