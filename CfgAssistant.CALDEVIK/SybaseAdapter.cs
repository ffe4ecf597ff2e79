/*
 * Wraps one shared static Asa database connection and provides static helpers built on it. The
 * helpers read and write settings rows in CfgDict, queue command rows in INTERFACE_MESSAGE and
 * CRSExportData, log events and look up juridical persons. The static constructor opens Conn once
 * before first use, and every helper then runs its SQL on that same Conn, some through raw
 * AsaCommand objects with positional ? markers and some through Dapper extension methods. Most
 * helpers catch and log errors through LoadConfig._log and carry on, returning a fallback value
 * where they return one. CheckConnection, TryRecconnectToDb and RecconnectToDb reopen or replace
 * Conn when it drops, and since Conn is shared, a replacement affects every later call.
 */
using Dapper;
using iAnywhere.Data.AsaClient;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// Holds no instance state: every member is static, so all callers in the process share Conn
    /// and CurrTblId.
    /// </summary>
    public class SybaseAdapter
    {
        /// <summary>
        /// Connection used by every query in the class. RecconnectToDb replaces it with a new
        /// object, and so does TryRecconnectToDb when it is null or open, so code that kept a
        /// reference to an earlier instance can end up holding a disposed connection.
        /// </summary>
        public static AsaConnection Conn;
        /// <summary>
        /// Format SetAuthBitrix uses to turn dates into text for SetCfgDictParam. For example,
        /// DateTime.MinValue formats to "0001-01-01 00:00:00", the exact string SetCfgDictParam
        /// blanks out before saving.
        /// </summary>
        public static string DateTimeValFormat;
        /// <summary>
        /// ID of the INTERFACE_KEYCARD_MESSAGE row that SetStatusCmd updates; it is private and
        /// starts at 0.
        /// </summary>
        static int CurrTblId { get; set; }

        /// <summary>
        /// Runs once, before the first access to any member of the class, and tries to create Conn
        /// from LoadConfig.GetConnectionString and open it. Failures are only logged, so afterwards
        /// Conn may be null or closed, and CheckConnection or the reconnect methods must bring it
        /// back.
        /// </summary>
        static SybaseAdapter()
        {
            DateTimeValFormat = "yyyy-MM-dd HH:mm:ss";
            LoadConfig._log.Information("  +++++++++++++++++++++ GaltedorSybaseAdapter +++++++++++++++++++++ ");
            try
            {
                if (Conn == null)
                {
                    Conn = GetPmsConnection();
                    if (Conn.State == ConnectionState.Open) return;
                    Conn.Open();
                    LoadConfig._log.Information("Соединение с БД установлено!");
                }
                else
                {
                    if (Conn.State == ConnectionState.Open) return;
                    Conn.Open();
                    LoadConfig._log.Information("Соединение с БД восстановлено!");
                }
            }
            catch (Exception e)
            {
                // Logging instead of rethrowing lets type initialization complete, so later calls
                // do not fail with a type initialization error and simply see whatever Conn was
                // set to.
                LoadConfig._log.Error("AsaException!  {Message}", e.Message);
            }
        }

        /// <summary>
        /// Adds one USERMESSAGE row from user 1 to user 0, with CreateDate, ToldDate and DoneDate
        /// all set to the server's current time. The new ID is computed inside the same insert as
        /// max(ID)+1. An empty table gets ID 1, and a table whose highest ID is 41 gets 42.
        /// </summary>
        public static void SetAdminMessage(string subject, string text)
        {
            try
            {
                var command = new AsaCommand
                {

                    CommandText =
                        "insert into USERMESSAGE(ID,FromUserID, ToUserID, CreateDate, ToldDate, DoneDate, Subject, MESSAGEText) " +
                        "values ((select IsNull(max(ID),0)+1 from USERMESSAGE), 1,0, current time, current time,current time, ?, ?)",
                    Connection = Conn
                };

                // The SQL uses ? markers, so these parameters bind by position and subject must be
                // added before text. The names only serve to look the parameters up when their
                // values are set below.
                command.Parameters.Add(new AsaParameter("Subject", AsaDbType.VarChar));
                command.Parameters.Add(new AsaParameter("MESSAGEText", AsaDbType.VarChar));

                command.Parameters["Subject"].Value = subject;
                command.Parameters["MESSAGEText"].Value = text;

                command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                // Only AsaException is caught here; any other exception reaches the caller.
                LoadConfig._log.Error("Ошика при SetAdminMessage: {Message}", e.Message);
            }
        }

        /// <summary>
        /// Writes the status code and message into the INTERFACE_KEYCARD_MESSAGE row whose ID is
        /// CurrTblId. If no row has that ID, the update changes nothing and raises no error.
        /// </summary>
        public static void SetStatusCmd(int stCode, string stMsg)
        {
            try
            {
                var command = new AsaCommand
                {
                    CommandText = "update INTERFACE_KEYCARD_MESSAGE set STATUSCODE = ?, ErrorMessage = ? where ID = ?",
                    Connection = Conn
                };
                // Added in the order of the ? markers: status code, message, then the row ID.
                command.Parameters.Add(new AsaParameter("STATUSCODE", AsaDbType.Integer)).Value = stCode;
                command.Parameters.Add(new AsaParameter("ErrorMessage", AsaDbType.VarChar)).Value = stMsg;
                command.Parameters.Add(new AsaParameter("ID", AsaDbType.Integer)).Value = CurrTblId;

                command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("Ошибка при SetStatusCmd: {Message}", e.Message);
            }
        }
        /// <summary>
        /// Inserts one EVENTTABLE row. Optional arguments that are left out are stored as empty
        /// strings and zeros, not NULL. There is no try/catch, so a database error reaches the
        /// caller.
        /// </summary>
        public static void GaltedorEvent(int eventId, string additional, string foreignAdditional = "", string userLogin = "", string userName = "", string guestName = "",
            int reservId = 0, int groupMasterId = 0, int banqreservId = 0)
        {
            var sql = "insert into EVENTTABLE (EVENTID, ADDITIONAL, ForeignADDITIONAL, USERLOGIN, USERNAME, GUESTNAME, RESERVID, GROUPMASTERID, BANQRESERVID ) values (?, ?, ?, ?, ?, ?, ?, ?, ?)";
            var command = new AsaCommand(sql) { CommandType = CommandType.Text, Connection = Conn };
            // The nine parameters follow the column order of the insert, which is what the
            // positional ? markers bind to. Reordering these lines would shift values into the
            // wrong columns.
            command.Parameters.Add(new AsaParameter("EVENTID", AsaDbType.Integer));
            command.Parameters.Add(new AsaParameter("ADDITIONAL", AsaDbType.VarChar));
            command.Parameters.Add(new AsaParameter("ForeignADDITIONAL", AsaDbType.VarChar));
            command.Parameters.Add(new AsaParameter("USERLOGIN", AsaDbType.VarChar));
            command.Parameters.Add(new AsaParameter("USERNAME", AsaDbType.VarChar));
            command.Parameters.Add(new AsaParameter("GUESTNAME", AsaDbType.VarChar));
            command.Parameters.Add(new AsaParameter("RESERVID", AsaDbType.Integer));
            command.Parameters.Add(new AsaParameter("GROUPMASTERID", AsaDbType.Integer));
            command.Parameters.Add(new AsaParameter("BANQRESERVID", AsaDbType.Integer));
            command.Parameters["EVENTID"].Value = eventId;
            command.Parameters["ADDITIONAL"].Value = additional;
            command.Parameters["ForeignADDITIONAL"].Value = foreignAdditional;
            command.Parameters["USERLOGIN"].Value = userLogin;
            command.Parameters["USERNAME"].Value = userName;
            command.Parameters["GUESTNAME"].Value = guestName;
            command.Parameters["RESERVID"].Value = reservId;
            command.Parameters["GROUPMASTERID"].Value = groupMasterId;
            command.Parameters["BANQRESERVID"].Value = banqreservId;


            command.ExecuteScalar();
        }

        /// <summary>
        /// Calls the stored procedure GetSMTPConfiguration through Dapper, which maps result
        /// columns to PropertySmtpServer properties by name. With no rows, a default
        /// PropertySmtpServer is returned. With several rows, the loop leaves the last one in res.
        /// Errors are not caught here.
        /// </summary>
        public static PropertySmtpServer GetSmtpServerInfo()
        {
            var res = new PropertySmtpServer();

            const string sql = "GetSMTPConfiguration";
            // A buffered query reads all rows before returning, so the result can be walked twice,
            // once by Any and once by the foreach.
            const bool buffered = true;

            IEnumerable<PropertySmtpServer> propertySmtpServer = Conn.Query<PropertySmtpServer>(sql, null, null, buffered, null, CommandType.StoredProcedure);
            if (propertySmtpServer == null || !propertySmtpServer.Any()) return res;
            foreach (PropertySmtpServer smtpParam in propertySmtpServer)
            {
                res = smtpParam;
            }

            return res;
        }

        /// <summary>
        /// Passes host, port, login, password and SSL flag to the database function
        /// SaveSmtpServerParams, listed in the order of its five arguments. Any exception is logged
        /// and swallowed, so the caller gets no signal that the save failed.
        /// </summary>
        public static void SaveSmtpServerParams(ref PropertySmtpServer param)
        {
            try
            {
                const string sql = "SELECT SaveSmtpServerParams(?, ?, ?, ?, ?)";
                var parameter = new
                {
                    param.ServerHostIp,
                    param.ServerHostPort,
                    param.Loggin,
                    param.Psw,
                    param.EnableSsl
                };
                const bool buffered = true;

                Conn.Query(sql, parameter, null, buffered, null, CommandType.Text);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при сохранении параметров smpt сервера!");
            }
        }



        /// <summary>
        /// GetCfgPswVal
        /// </summary>
        public static string GetCfgPswVal(string aTitle)
        {
            // Starts as null and stays null when no row has this title, when CharVal is NULL or
            // when the query fails. Unlike GetCfgDictCharVal, there is no " - " placeholder, which
            // is why GetAuthBitrix checks the value it reads for null or empty.
            string res = null;

            try
            {
                const string sql = "select CharVal from CfgDict  where Title = ?";
                var parameter = new { ATitle = aTitle };

                res = Conn.ExecuteScalar<string>(sql, parameter, null, null, CommandType.Text);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Не удалось получить Psw поле.");
            }

            return res;
        }

        /// <summary>
        /// Returns CharVal for the title, or " - " when no row matches. A NULL CharVal comes back
        /// as DBNull, the string cast then throws InvalidCastException, and the catch logs it and
        /// still returns " - ".
        /// </summary>
        public static string GetCfgDictCharVal(string aTitle)
        {
            string res = " - ";

            try
            {
                var command = new AsaCommand
                {
                    CommandText = "select CharVal from CfgDict  where Title = ?",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("aTitle", AsaDbType.VarChar)).Value = aTitle;

                object queryRes = command.ExecuteScalar();
                // ExecuteScalar gives null, not DBNull, when no row matches, and that is the case
                // this check covers.
                if (queryRes != null) res = (string)queryRes;
            }
            catch (Exception e)
            {
                LoadConfig._log.Error("SQL req: select CharVal from CfgDict  where Title = {aTitle}. Exception: {Message}", aTitle, e.Message);
            }

            return res;
        }

        /// <summary>
        /// Returns (true, value) only when a non-NULL DateTimeVal is found; a missing row or a NULL
        /// column gives (false, DateTime.MinValue). The "first" keyword makes the query yield one
        /// row even if several rows share the title. Only AsaException is caught.
        /// </summary>
        public static (bool, DateTime) GetCfgDictDateTimeVal(string aTitle)
        {
            (bool isOk, DateTime dt) res = (false, DateTime.MinValue);
            try
            {
                var command = new AsaCommand
                {
                    CommandText = "select first DateTimeVal from CfgDict where Title = ? ",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("aTitle", AsaDbType.VarChar)).Value = aTitle;

                var queryRes = command.ExecuteScalar();
                // Both checks are needed: null means no row, while DBNull means the row exists but
                // its DateTimeVal is empty.
                if (queryRes != null && !(queryRes is DBNull))
                {
                    res.isOk = true;
                    res.dt = (DateTime)queryRes;
                }
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error(e, "Сбой при получении параметра DateTimeVal!");
            }

            return res;
        }

        /// <summary>
        /// Эти параметры хранятся в базе как Integer
        /// </summary>
        public static int GetCfgDictIntVal(string aTitle)
        {
            // Yields 0 both for a missing row and on any error. A NULL IntVal comes back as
            // DBNull, the int cast throws, and the catch leaves res at 0. Callers such as
            // GetAuthBitrix compare the result with 1, so both cases count as false there.
            int res = 0;

            try
            {
                var command = new AsaCommand
                {
                    CommandText = "select IntVal from CfgDict  where Title = ?",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("aTitle", AsaDbType.VarChar)).Value = aTitle;

                object queryRes = command.ExecuteScalar();
                if (queryRes != null)
                    res = (int)queryRes;
                else
                    res = 0;
            }
            catch (Exception e)
            {
                LoadConfig._log.Error("SQL req: select IntVal from CfgDict  where Title = {ATitle}. Exception: {Message}", aTitle, e.Message);
            }

            return res;
        }

        /// <summary>
        /// Сохранение данных о настройках Bitrix
        /// </summary>
        public static void SetCfgDictParam(string aTitle, int aIntVal, string aCharVal, string aComment = "", string aDateTimeVal = "")
        {
            // Blanks the date when it is the text of DateTime.MinValue in DateTimeValFormat, so an
            // unset date from SetAuthBitrix is sent as an empty string. A null aDateTimeVal makes
            // the Length check throw NullReferenceException, which the catch below logs.
            try
            {
                if (aDateTimeVal.Length > 0 && aDateTimeVal.Equals("0001-01-01 00:00:00")) aDateTimeVal = "";
                var command = new AsaCommand
                {
                    CommandText = "select SetCfgDictParam(?, ?, ?, ?, ?)",
                    Connection = Conn
                };
                // The five values bind by position to the database function's arguments: title,
                // int, char, comment, then date text.
                command.Parameters.Add(new AsaParameter("aTitle", AsaDbType.VarChar)).Value = aTitle;
                command.Parameters.Add(new AsaParameter("aIntVal", AsaDbType.Integer)).Value = aIntVal;
                command.Parameters.Add(new AsaParameter("aCharVal", AsaDbType.VarChar)).Value = aCharVal;
                command.Parameters.Add(new AsaParameter("aComment", AsaDbType.VarChar)).Value = aComment;
                command.Parameters.Add(new AsaParameter("aDateTime", AsaDbType.VarChar)).Value = aDateTimeVal;

                command.ExecuteScalar();
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(
                    "SQL req: select SetCfgDictParam('{Title}', {IntVal}, '{CharVal}', '{Comment}'). Exception: {Message}",
                    aTitle, aIntVal, aCharVal, aComment, e.Message);
            }
        }

        /// <summary>
        /// Updates DateTimeVal and Comments of the CfgDict row with this title; DateTime.MinValue
        /// clears the date to NULL instead of storing year 1. The two SQL variants have different
        /// marker counts, so the date parameter is added only in the second branch, ahead of the
        /// shared comment and title parameters.
        /// </summary>
        public static void CfgDictUpdateDateTimeVal(string aTitle, DateTime aDt, string aComment = "")
        {
            try
            {
                AsaCommand command;
                if (aDt == DateTime.MinValue)
                {
                    command = new AsaCommand
                    {
                        CommandText = "update CfgDict set DateTimeVal = NULL, Comments = ? where Title = ?",
                        Connection = Conn
                    };
                }
                else
                {
                    command = new AsaCommand
                    {
                        CommandText = "update CfgDict set DateTimeVal = ?, Comments = ? where Title = ?",
                        Connection = Conn
                    };
                    command.Parameters.Add(new AsaParameter("DateTimeVal", AsaDbType.DateTime)).Value = aDt;
                }

                // Added after the branch so that in both variants the comment and the title fill
                // the last two ? markers. Binding goes by position, not by the repeated parameter
                // name.
                command.Parameters.Add(new AsaParameter("DateTimeVal", AsaDbType.VarChar)).Value = aComment;
                command.Parameters.Add(new AsaParameter("DateTimeVal", AsaDbType.VarChar)).Value = aTitle;

                command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error(e, "Сбой при обновлении параметра DateTimeVal!");
            }
        }

        /// <summary>
        /// Получение данных о логине и пароле для сервиса HotelAdvisor
        /// </summary>
        public static PropertyAuth GetAuthHotelAdvisor()
        {
            // Reads the login row and then the password row with one reused command; a missing row
            // gives the text "Не назначен!". A NULL CharVal makes the string cast throw
            // InvalidCastException, which is caught. If that happens on the login, the password is
            // never read and keeps its default.
            var authData = new PropertyAuth();

            try
            {
                var command = new AsaCommand
                {
                    CommandText = "select CharVal from CfgDict  where Title = 'HotelAdvisorLogin'",
                    Connection = Conn
                };

                object queryRes = command.ExecuteScalar();
                if (queryRes != null)
                    authData.HotelAdvisorLogin = (string)queryRes;
                else
                    authData.HotelAdvisorLogin = "Не назначен!";

                command.CommandText = "select CharVal from CfgDict  where Title = 'HotelAdvisorPassword'";
                queryRes = command.ExecuteScalar();
                if (queryRes != null)
                    authData.HotelAdvisorPassword = (string)queryRes;
                else
                    authData.HotelAdvisorPassword = "Не назначен!";
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("SQL req Auth params; AsaException: {Message}", e.Message);
            }
            catch (InvalidCastException e)
            {
                LoadConfig._log.Error("SQL req Auth params; InvalidCastException: {Message}", e.Message);
            }

            return authData;
        }

        /// <summary>
        /// Задание логина и пароля для HotelAdvisor
        /// </summary>
        public static void SetAuthHotelAdvisor(PropertyAuth authData)
        {
            // Sends login and password to a database function in that order. The error log below
            // writes the login but replaces the password with a fixed mask.
            try
            {
                var command = new AsaCommand
                {
                    CommandText = "select SetAuthHotelAdvisor(?, ?)",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("aLogin", AsaDbType.VarChar)).Value = authData.HotelAdvisorLogin;
                command.Parameters.Add(new AsaParameter("aPassword", AsaDbType.VarChar)).Value = authData.HotelAdvisorPassword;

                command.ExecuteScalar();
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(
                    "SQL req: select SetAuthHotelAdvisor('{HotelAdvisorLogin}', 'xxxxx'). Exception: {Message}",
                    authData.HotelAdvisorLogin, e.Message);
            }
        }

        /// <summary>
        /// Получение данных о логине и пароле для Bitrix
        /// </summary>
        public static PropertyBitrix GetAuthBitrix()
        {
            // Fills res in a fixed order: login, password and token with a placeholder when
            // missing, user ID defaulting to 1, then the flags, eight hotel tokens, the log ID and
            // the date range. The "is string" and "is int" tests treat both a missing row and
            // DBNull as absent without throwing. An AsaException from the first four queries skips
            // everything after it, leaving later fields at their defaults; the helper calls catch
            // their own errors.
            var res = new PropertyBitrix();

            try
            {
                #region bitrix авторизация 

                var command = new AsaCommand {CommandText = "select CharVal from CfgDict  where Title = 'BitrixLogin'", Connection = Conn};

                object queryRes = command.ExecuteScalar();
                if (queryRes is string s)
                    res.BitrixLogin = s;
                else
                    res.BitrixLogin = "Не назначен!";

                command.CommandText = "select CharVal from CfgDict  where Title = 'BitrixPassword'";
                queryRes = command.ExecuteScalar();
                if (queryRes is string s1)
                    res.BitrixPassword = s1;
                else
                    res.BitrixPassword = "Не назначен!";

                command.CommandText = "select CharVal from CfgDict  where Title = 'BitrixToken'";
                queryRes = command.ExecuteScalar();
                if (queryRes is string s2)
                    res.BitrixToken = s2;
                else
                    res.BitrixToken = "Не назначен!";

                command.CommandText = "select IntVal from CfgDict  where Title = 'BitrixUserId'";
                queryRes = command.ExecuteScalar();
                // A missing or NULL user ID falls back to 1, not 0.
                if (queryRes is int i)
                    res.BitrixUserId = i;
                else
                    res.BitrixUserId = 1;

                // только основная персона
                res.OnlyMainPerson = GetCfgDictIntVal("BitrixOnlyMainPerson") == 1;


                #endregion

                #region bitrix - HotelTokens 
                // GetCfgPswVal returns null for an absent token, so these fields can be null,
                // unlike the login fields above.
                res.HotelToken_I = GetCfgPswVal("BitrixToken_I");
                res.HotelToken_II = GetCfgPswVal("BitrixToken_II");
                res.HotelToken_III = GetCfgPswVal("BitrixToken_III");
                res.HotelToken_IV = GetCfgPswVal("BitrixToken_IV");
                res.HotelToken_V = GetCfgPswVal("BitrixToken_V");
                res.HotelToken_VI = GetCfgPswVal("BitrixToken_VI");
                res.HotelToken_VII = GetCfgPswVal("BitrixToken_VII");
                res.HotelToken_VIII = GetCfgPswVal("BitrixToken_VIII");

                // LUID for logging
                res.Luid = GetCfgPswVal("BitrixLuid");
                // The log ID falls back to a fixed text when its row is missing, NULL or empty.
                if (string.IsNullOrEmpty(res.Luid)) res.Luid = "00000000-0000-0000-0000-000000000000";
                #endregion

                #region bitrix - Интервал выгрузки данных
                // Выгрузить сделки в Битрикс по датам, иначе - все.
                res.UseInterval = GetCfgDictIntVal("BitrixUseInterval") == 1;

                // Диапазон выгрузки
                (bool isOk, DateTime dt) cfgMemberVal;
                // From
                cfgMemberVal = GetCfgDictDateTimeVal("BitrixIntrvalFrom");
                // Dfrom and Dto keep the default value PropertyBitrix gives them unless a non-NULL
                // date is stored for the key.
                if (cfgMemberVal.isOk) res.Dfrom = cfgMemberVal.dt;
                // To
                cfgMemberVal = GetCfgDictDateTimeVal("BitrixIntrvalTo");
                if (cfgMemberVal.isOk) res.Dto = cfgMemberVal.dt;
                #endregion
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("SQL req Auth params; AsaException: {Message}", e.Message);
            }

            return res;
        }

        /// <summary>
        /// Запись в таблицу INTERFACE_MESSAGE сообщения на выгрузку всех гостей
        /// </summary>
        public static void SetBitrixUnloadAllGuestCmd()
        {
            // Queues one INTERFACE_MESSAGE row with INTERFACEID 83, CODEID 3 and MESSAGESTATUS -1,
            // bound by position in that order. The short command methods below insert the same row
            // shape and differ only in CODEID.
            try
            {
                var command = new AsaCommand
                {
                    CommandText = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("INTERFACEID", AsaDbType.Integer)).Value = 83;
                command.Parameters.Add(new AsaParameter("CODEID", AsaDbType.Integer)).Value = 3;
                command.Parameters.Add(new AsaParameter("MESSAGESTATUS", AsaDbType.Integer)).Value = -1;

                command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("Ошика при SetAdminMessage: {Message}", e.Message);
            }
        }

        public static void SetBitrixBatchContactCmd()
        {
            try
            {
                // This formatted string is only written to the debug log; the insert below uses
                // parameters carrying the same three values.
                var cmd = string.Format("insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values ({0}, {1}, {2})", 83, 7, -1);
                LoadConfig._log.Debug(cmd);

                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)";
                // PARAM_1, PARAM_2 and status fill the three ? markers in order, which gives
                // CODEID 7 here.
                var parameter = new { PARAM_1 = 83, PARAM_2 = 7, status = -1 };

                // Dapper's Execute returns the number of affected rows, which is 1 when the insert
                // succeeds.
                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат постановки команды на выгрузку контактов: {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 7);
            }
        }

        /// <summary>
        /// Queues CODEID 8 for interface 83 with MESSAGESTATUS -1, in the same way as
        /// SetBitrixBatchContactCmd.
        /// </summary>
        public static void SetBitrixBatchCompaniesCmd()
        {
            try
            {
                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)";
                var parameter = new { PARAM_1 = 83, PARAM_2 = 8, status = -1 };

                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат insert команды выгрузки : {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 8);
            }
        }
        /// <summary>
        /// Queues CODEID 16 for interface 83. SetBitrixBatchDealsCmdFromTo queues the same code
        /// with a date range and an OPERCODE.
        /// </summary>
        public static void SetBitrixBatchDealsCmd()
        {
            try
            {
                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)";
                var parameter = new { PARAM_1 = 83, PARAM_2 = 16, status = -1 };
                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат ExecuteAsync SetBitrixBatchDealsCmd: {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 8);
            }
        }
        /// <summary>
        /// Queues CODEID 22 for interface 83. SetBitrixBatchPersonsCmdFromTo is the variant that
        /// adds a date range.
        /// </summary>
        public static void SetBitrixBatchPersonsCmd()
        {
            try
            {
                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)";
                var parameter = new { PARAM_1 = 83, PARAM_2 = 22, status = -1 };
                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат ExecuteAsync SetBitrixBatchPersonsCmd: {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch для гостей из резервирований contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 8);
            }
        }
        /// <summary>
        /// Проверка обработки кода 7 и 16
        /// </summary>
        public static void SetBitrixCheckCmd()
        {
            // Queues CODEID 19 for interface 83; the affected row count is neither checked nor
            // logged.
            try
            {
                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)";
                var parameter = new { PARAM_1 = 83, PARAM_2 = 19, status = -1 };
                Conn.Execute(sql, parameter, null, null, CommandType.Text);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 19);
            }
        }

        /// <summary>
        /// Queues CODEID 16 with OPERCODE 1 when useInterval is set and 0 otherwise, and stores
        /// from and to in CHECKINDATE and CHECKOUTDATE. The six values follow the column order of
        /// the insert. For example, useInterval = true gives the row (83, 16, 1, from, to, -1).
        /// </summary>
        public static void SetBitrixBatchDealsCmdFromTo(bool useInterval, DateTime from, DateTime to)
        {
            try
            {
                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, OPERCODE, CHECKINDATE, CHECKOUTDATE, MESSAGESTATUS) values (?, ?, ?, ?, ?, ?)";
                var parameter = new
                {
                    PARAM_1 = 83,
                    PARAM_2 = 16,
                    PARAM_3 = useInterval ? 1 : 0,
                    from,
                    to,
                    status = -1
                };

                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат insert: {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 8);
            }
        }
        /// <summary>
        /// Same as SetBitrixBatchDealsCmdFromTo but with CODEID 22. The dates are stored even when
        /// useInterval is false, in which case OPERCODE is 0.
        /// </summary>
        public static void SetBitrixBatchPersonsCmdFromTo(bool useInterval, DateTime from, DateTime to)
        {
            try
            {
                const string sql = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, OPERCODE, CHECKINDATE, CHECKOUTDATE, MESSAGESTATUS) values (?, ?, ?, ?, ?, ?)";
                var parameter = new
                {
                    PARAM_1 = 83,
                    PARAM_2 = 22,
                    PARAM_3 = useInterval ? 1 : 0,
                    from,
                    to,
                    status = -1
                };

                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат insert SetBitrixBatchPersonsCmdFromTo: {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды batch для гостей из резервирований contact.add [INTERFACEID = {I} CODEID = {C}]", 83, 8);
            }
        }

        /// <summary>
        /// Запись в таблицу INTERFACE_MESSAGE сообщения на выгрузку всех компаний
        /// </summary>
        public static void SetBitrixUnloadAllCompanyCmd()
        {
            // Queues CODEID 4 for interface 83 through a raw AsaCommand; only AsaException is
            // caught.
            try
            {
                var command = new AsaCommand
                {
                    CommandText = "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, MESSAGESTATUS) values (?, ?, ?)",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("INTERFACEID", AsaDbType.Integer)).Value = 83;
                command.Parameters.Add(new AsaParameter("CODEID", AsaDbType.Integer)).Value = 4;
                command.Parameters.Add(new AsaParameter("MESSAGESTATUS", AsaDbType.Integer)).Value = -1;

                command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("Ошика при SetAdminMessage: {Message}", e.Message);
            }
        }

        /// <summary>
        /// Задание данных о логине и пароле для Bitrix
        /// </summary>
        public static void SetAuthBitrix(PropertyBitrix authData)
        {
            // Saves login, password and token in one database function call, then writes each
            // remaining setting as its own CfgDict row through SetCfgDictParam, using the same
            // keys GetAuthBitrix reads back. SetCfgDictParam logs and swallows its own errors, so
            // one failed key does not stop the rest. A failure of the first call skips them all.
            try
            {
                var command = new AsaCommand
                {
                    CommandText = "select SetAuthBitrix(?, ?, ?)",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("aLogin", AsaDbType.VarChar)).Value = authData.BitrixLogin;
                command.Parameters.Add(new AsaParameter("aPassword", AsaDbType.VarChar)).Value = authData.BitrixPassword;
                command.Parameters.Add(new AsaParameter("aToken", AsaDbType.VarChar)).Value = authData.BitrixToken;

                command.ExecuteScalar();

                // token
                SetCfgDictParam("BitrixToken_I", 0, authData.HotelToken_I, "Hotel token for Hotel I");
                SetCfgDictParam("BitrixToken_II", 0, authData.HotelToken_II, "Hotel token for Hotel II");
                SetCfgDictParam("BitrixToken_III", 0, authData.HotelToken_III, "Hotel token for Hotel III");
                SetCfgDictParam("BitrixToken_IV", 0, authData.HotelToken_IV, "Hotel token for Hotel IV");
                SetCfgDictParam("BitrixToken_V", 0, authData.HotelToken_V, "Hotel token for Hotel V");
                SetCfgDictParam("BitrixToken_VI", 0, authData.HotelToken_VI, "Hotel token for Hotel VI");
                SetCfgDictParam("BitrixToken_VII", 0, authData.HotelToken_VII, "Hotel token for Hotel VII");
                SetCfgDictParam("BitrixToken_VIII", 0, authData.HotelToken_VIII, "Hotel token for Hotel VIII");

                // LUID for logging
                SetCfgDictParam("BitrixLuid", 0, authData.Luid, "LUID for logging.");

                // интервал выгрузки
                SetCfgDictParam("BitrixUseInterval", authData.UseInterval ? 1 : 0, "", "Использовать интервал дат для выгрузки информации в Bitrix по сделкам");

                // выгрузка только основной персоны
                SetCfgDictParam("BitrixOnlyMainPerson", authData.OnlyMainPerson ? 1 : 0, "", "Выгружать только главную персону из бронирования");

                // Both bounds travel as text through the aDateTimeVal argument, so the database
                // function parses them; an unset bound arrives as an empty string.
                SetCfgDictParam("BitrixIntrvalFrom", 0, "", "Выгрузить сделки в Bitrix начиная с этой даты", authData.Dfrom.ToString(DateTimeValFormat));
                SetCfgDictParam("BitrixIntrvalTo", 0, "", "Выгрузить сделки в Bitrix заканчивая этой датой", authData.Dto.ToString(DateTimeValFormat));

            }
            catch (Exception e)
            {
                // The log writes only the login and masks both the password and the token.
                LoadConfig._log.Error(
                    "SQL req: select SetBitrixAdvisor('{BitrixLogin}', 'xxxxx', 'xxxxx'). Exception: {Message}",
                    authData.BitrixLogin, e.Message);
            }
        }

        /// <summary>
        /// Queues a row for INTERFACEID 86 with the caller's code and operation code, and stores
        /// the two dates in CHECKINDATE and CHECKOUTDATE. MESSAGESTATUS is -1, as in the interface
        /// 83 commands. The six parameters are added in column order to match the positional
        /// markers.
        /// </summary>
        public static void WebArchUnloadAllInfo(int codeId, int operCode, DateTime from, DateTime to)
        {
            try
            {
                var command = new AsaCommand
                {
                    CommandText =
                        "insert into INTERFACE_MESSAGE (INTERFACEID, CODEID, OPERCODE, CHECKINDATE, CHECKOUTDATE, MESSAGESTATUS) values (?, ?, ?, ?, ?, ?)",
                    Connection = Conn
                };
                command.Parameters.Add(new AsaParameter("INTERFACEID", AsaDbType.Integer)).Value = 86;
                command.Parameters.Add(new AsaParameter("CODEID", AsaDbType.Integer)).Value = codeId;
                command.Parameters.Add(new AsaParameter("OPERCODE", AsaDbType.Integer)).Value = operCode;
                command.Parameters.Add(new AsaParameter("CHECKINDATE", AsaDbType.Date)).Value = from;
                command.Parameters.Add(new AsaParameter("CHECKOUTDATE", AsaDbType.Date)).Value = to;
                command.Parameters.Add(new AsaParameter("MESSAGESTATUS", AsaDbType.Integer)).Value = -1;

                command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("Ошибка при WebArchUnloadAllGuests: {Message}", e.Message);
            }
        }

        /// <summary>
        /// Краткие названия (аббревиатуры) всех юр. лиц из базы
        /// </summary>
        public static List<string> GetJurPersonInfo()
        {
            // No error handling: a query failure reaches the caller, and an empty table gives an
            // empty list.
            return Conn.Query<string>("select ShortName from JURIDICAL_PERSONS").ToList();
        }

        /// <summary>
        /// Получить краткое наименование юр. лица с ID = 1.
        /// </summary>
        public static string GetDefJuridicalPersonShortName()
        {
            // Returns the short name of the row with the smallest ID, whatever that ID is.
            // Dapper's ExecuteScalar<string> gives null when the table is empty, and res stays ""
            // when the query fails.
            string res = "";

            try
            {
                const string sql = "select first shortname from JURIDICAL_PERSONS order by ID asc";
                res = Conn.ExecuteScalar<string>(sql);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при попытке получить юр. лица по-умолчанию.");
            }

            return res;
        }

        /// <summary>
        /// Получить ID юр. лица по его аббревиатуре
        /// </summary>
        public static int GetJuridilPersonIdByShortName(string shortName)
        {
            // isnull(MAX(ID), 0) makes the query return 0 instead of NULL when no row has this
            // short name, and with duplicate names the highest ID wins. Errors also leave 0, so
            // callers cannot tell a missing name from a failure.
            int res = 0;
            try
            {
                const string sql = "select isnull(MAX(ID), 0) from JURIDICAL_PERSONS where ShortName = ?";
                var parameter = new { PARAM_1 = shortName };

                res = Conn.ExecuteScalar<int>(sql, parameter);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при попытке получить Id юр. лица для = (" + shortName + ")");
            }

            return res;
        }

        /// <summary>
        /// Выгрузить все данные в Ecvi CM
        /// </summary>
        public static void EcviCMInitialization()
        {
            // Queues a command in CRSExportData rather than INTERFACE_MESSAGE, with
            // WEBInterfaceCode 99, CmdCode 20, Status -1 and a fixed CmdSource text naming this
            // method. The three ? markers take the anonymous object's values in order.
            try
            {
                const string sql = "insert into CRSExportData (WEBInterfaceCode,CmdCode,Status,CmdSource) values (?, ?, ?,'CfgAssistent: EcviCMInitialization()')";
                var parameter = new
                {
                    PARAM_1 = 99,
                    PARAM_2 = 20,
                    status = -1,
                };

                int result = Conn.Execute(sql, parameter, null, null, CommandType.Text);
                LoadConfig._log.Debug("Результат постановки команды первичной выгрузки данных в Ecvi CM: {R}", result);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error(e, "Сбой при назначении команды первичной выгрузки данных в Ecvi CM [INTERFACEID = {I} CODEID = {C}]", 99, 20);
            }
        }

        /// <summary>
        /// Returns a new, unopened connection; each caller opens it.
        /// </summary>
        private static AsaConnection GetPmsConnection()
        {
            return new AsaConnection(LoadConfig.GetConnectionString());
        }

        /// <summary>
        /// Закрыть текущее соединение с БД в Сайбейзе
        /// </summary>
        public static void AsaCloseConnection()
        {
            // Closes only an open Conn and keeps the object, so TryRecconnectToDb can later reopen
            // it in place instead of building a new one.
            if (Conn.State == ConnectionState.Open) Conn.Close();
        }
        public static bool CheckConnection()
        {
            bool res = false;
            try
            {
                // Reconnects only when needed, then runs a trivial query. GetDbVersion catches its
                // own errors and answers "" when the server did not answer, so res is false then.
                if (Conn == null || Conn.State != ConnectionState.Open) TryRecconnectToDb();
                res = !string.IsNullOrEmpty(GetDbVersion());
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("AsaException! Native error: {NativeError} message: {Message}", e.NativeError, e.Message);
                // An AsaException that gets this far triggers one more reconnect attempt, and
                // false is returned even if that attempt succeeds.
                TryRecconnectToDb();
            }
            return res;
        }

        public static void TryRecconnectToDb()
        {
            try
            {
                // If the connection exists but is closed, it is reopened. Otherwise, including
                // when Conn is already open, the old connection is disposed and replaced by a new one.
                if (Conn != null && Conn.State != ConnectionState.Open)
                {
                    Conn.Open();
                    LoadConfig._log.Information("Соединение с БД восстановлено!");
                }
                else
                {
                    Conn?.Dispose();
                    Conn = GetPmsConnection();
                    Conn.Open();
                    LoadConfig._log.Information("Соединение с БД восстановлено!");
                }
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("{Message}", e.Message);
            }
        }

        public static void RecconnectToDb()
        {
            try
            {
                // Always replaces Conn, disposing the old one, and, unlike TryRecconnectToDb, rethrows
                // as AppException so the caller must handle a failed connection.
                Conn?.Dispose();
                Conn = GetPmsConnection();
                Conn.Open();
                LoadConfig._log.Information("Переподключение к БД выполнено!");
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("{Message}", e.Message);
                // The AsaException is kept as the inner exception, so callers can still see the
                // provider's error.
                throw new AppException("Не удается подключиться к базе. ", e);
            }
        }
        public static string GetDbVersion()
        {
            string res = "";
            try
            {
                var command = new AsaCommand("SELECT @@version")
                {
                    CommandType = CommandType.Text,
                    Connection = Conn
                };
                res = (string)command.ExecuteScalar();
            }
            catch (AsaException e)
            {
                LoadConfig._log.Error("{Message}", e.Message);
            }
            catch (Exception e)
            {
                LoadConfig._log.Error("{Message}", e.Message);
            }
            return res;
        }
    }
}
