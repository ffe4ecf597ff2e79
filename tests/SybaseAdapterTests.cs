/*
 * Exercises SybaseAdapter's static methods against one shared database. Each test writes through
 * the adapter, then reads the data back, either with the adapter's own getters or with Dapper
 * queries on the adapter's static connection. Some tests clear or seed tables with raw SQL first.
 * Others compare against a maximum ID or a row count taken just before the write, so their
 * assertions do not rest on rows left by other tests. One test closes the shared connection and
 * replaces it, so the tests must run one at a time, which the assembly attribute enforces.
 */
using System;
using System.Data;
using System.Linq;
using CfgAssistant.CALDEVIK;
using Dapper;
using iAnywhere.Data.AsaClient;
using Xunit;

// The tests share one database and SybaseAdapter's static connection.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CfgAssistant.Tests
{
    /// <summary>
    /// SybaseAdapter against the database stand-in (stubs/galtedor32/start.sh).
    /// </summary>
    public class SybaseAdapterTests
    {
        /// <summary>
        /// The property reads SybaseAdapter.Conn on every access instead of caching it, so once
        /// ConnectionIsCheckedAndReopened swaps the connection, later uses see the new one.
        /// </summary>
        private static AsaConnection Conn => SybaseAdapter.Conn;

        [Fact]
        public void CfgDictValuesAreSetAndReadBack()
        {
            // The date goes in as text and is expected back parsed into the matching DateTime.
            // GetCfgPswVal returns the same stored text as GetCfgDictCharVal.
            SybaseAdapter.SetCfgDictParam("TestParam", 42, "значение", "комментарий", "2026-03-05 14:07:09");

            Assert.Equal(42, SybaseAdapter.GetCfgDictIntVal("TestParam"));
            Assert.Equal("значение", SybaseAdapter.GetCfgDictCharVal("TestParam"));
            Assert.Equal("значение", SybaseAdapter.GetCfgPswVal("TestParam"));
            Assert.Equal((true, new DateTime(2026, 3, 5, 14, 7, 9)), SybaseAdapter.GetCfgDictDateTimeVal("TestParam"));

            var dt = new DateTime(2026, 12, 13, 8, 0, 0);
            SybaseAdapter.CfgDictUpdateDateTimeVal("TestParam", dt, "обновлено");
            Assert.Equal((true, dt), SybaseAdapter.GetCfgDictDateTimeVal("TestParam"));

            // Writing DateTime.MinValue clears the date, so the getter's flag turns false. The
            // integer 42 still reads back afterwards, which shows that the date update touches
            // only the date.
            SybaseAdapter.CfgDictUpdateDateTimeVal("TestParam", DateTime.MinValue);
            Assert.Equal((false, DateTime.MinValue), SybaseAdapter.GetCfgDictDateTimeVal("TestParam"));
            Assert.Equal(42, SybaseAdapter.GetCfgDictIntVal("TestParam"));
        }

        [Fact]
        public void SmtpSettingsAreSavedAndReadBack()
        {
            var smtp = new PropertySmtpServer { ServerHostIp = "smtp.example.org", ServerHostPort = 587, Loggin = "mailer", Psw = "secret", EnableSsl = true };
            // Only what GetSmtpServerInfo returns is checked. Comparing tuples lets one assertion
            // cover all five fields.
            SybaseAdapter.SaveSmtpServerParams(ref smtp);

            var back = SybaseAdapter.GetSmtpServerInfo();
            Assert.Equal(("smtp.example.org", 587, "mailer", "secret", true), (back.ServerHostIp, back.ServerHostPort, back.Loggin, back.Psw, back.EnableSsl));
        }

        [Fact]
        public void HotelAdvisorCredentialsAreSavedAndReadBack()
        {
            SybaseAdapter.SetAuthHotelAdvisor(new PropertyAuth { HotelAdvisorLogin = "hotel", HotelAdvisorPassword = "pa$$" });

            var back = SybaseAdapter.GetAuthHotelAdvisor();
            Assert.Equal(("hotel", "pa$$"), (back.HotelAdvisorLogin, back.HotelAdvisorPassword));

            // A password saved empty is stored as NULL: the login read before it stays.
            SybaseAdapter.SetAuthHotelAdvisor(new PropertyAuth { HotelAdvisorLogin = "only-login" });
            back = SybaseAdapter.GetAuthHotelAdvisor();
            Assert.Equal(("only-login", null), (back.HotelAdvisorLogin, back.HotelAdvisorPassword));
        }

        [Fact]
        public void BitrixSettingsAreSavedAndReadBack()
        {
            var from = new DateTime(2026, 1, 10, 9, 30, 0);
            var to = new DateTime(2026, 2, 20, 18, 0, 0);
            SybaseAdapter.SetAuthBitrix(new PropertyBitrix
            {
                BitrixLogin = "b-login", BitrixPassword = "b-psw", BitrixToken = "b-token",
                HotelToken_I = "t1", HotelToken_II = "t2", HotelToken_III = "t3", HotelToken_IV = "t4",
                HotelToken_V = "t5", HotelToken_VI = "t6", HotelToken_VII = "t7", HotelToken_VIII = "t8",
                Luid = "", OnlyMainPerson = true, UseInterval = true, Dfrom = from, Dto = to
            });

            var back = SybaseAdapter.GetAuthBitrix();
            Assert.Equal(("b-login", "b-psw", "b-token"), (back.BitrixLogin, back.BitrixPassword, back.BitrixToken));
            // The eight tokens are compared as arrays, so a value that lands in the wrong slot
            // fails the test just as a lost one would.
            Assert.Equal(new[] { "t1", "t2", "t3", "t4", "t5", "t6", "t7", "t8" },
                new[] { back.HotelToken_I, back.HotelToken_II, back.HotelToken_III, back.HotelToken_IV, back.HotelToken_V, back.HotelToken_VI, back.HotelToken_VII, back.HotelToken_VIII });
            Assert.Equal("00000000-0000-0000-0000-000000000000", back.Luid);
            Assert.True(back.OnlyMainPerson);
            // Both interval bounds must come back with their time of day intact, not just the
            // date.
            Assert.Equal((true, from, to), (back.UseInterval, back.Dfrom, back.Dto));
        }

        [Fact]
        public void QueuedCommandsLandAsRowsWithTheirCodes()
        {
            // Both queue tables are emptied first, so the rows read at the end are exactly those
            // the calls below create. The expected list also fixes the order in which the query
            // returns them.
            Conn.Execute("delete from INTERFACE_MESSAGE");
            Conn.Execute("delete from CRSExportData");
            var from = new DateTime(2026, 3, 1, 10, 30, 0);
            var to = new DateTime(2026, 3, 5);

            // Each call below queues one INTERFACE_MESSAGE row, except EcviCMInitialization, which
            // writes to CRSExportData instead.
            SybaseAdapter.SetBitrixUnloadAllGuestCmd();
            SybaseAdapter.SetBitrixUnloadAllCompanyCmd();
            SybaseAdapter.SetBitrixBatchContactCmd();
            SybaseAdapter.SetBitrixBatchCompaniesCmd();
            SybaseAdapter.SetBitrixBatchDealsCmd();
            SybaseAdapter.SetBitrixBatchPersonsCmd();
            SybaseAdapter.SetBitrixCheckCmd();
            SybaseAdapter.SetBitrixBatchDealsCmdFromTo(true, from, to);
            SybaseAdapter.SetBitrixBatchPersonsCmdFromTo(false, from, to);
            SybaseAdapter.WebArchUnloadAllInfo(5, 2, from, to);
            SybaseAdapter.EcviCMInitialization();

            // Each row becomes interface/code/opcode/check-in/check-out/status. Null columns
            // format as empty text, so a command without parameters reads like 83/3////-1. The
            // dates keep only their day.
            var rows = Conn.Query<(int, int, int?, DateTime?, DateTime?, int)>(
                    "select INTERFACEID, CODEID, OPERCODE, CHECKINDATE, CHECKOUTDATE, MESSAGESTATUS from INTERFACE_MESSAGE")
                .Select(r => $"{r.Item1}/{r.Item2}/{r.Item3}/{r.Item4:yyyy-MM-dd}/{r.Item5:yyyy-MM-dd}/{r.Item6}");
            // In the FromTo commands, the boolean is stored in OPERCODE as 1 or 0.
            // WebArchUnloadAllInfo(5, 2, …) puts 5 in CODEID and 2 in OPERCODE. Every queued row
            // starts with status -1.
            Assert.Equal(new[]
            {
                "83/3////-1", "83/4////-1", "83/7////-1", "83/8////-1", "83/16////-1", "83/22////-1", "83/19////-1",
                "83/16/1/2026-03-01/2026-03-05/-1", "83/22/0/2026-03-01/2026-03-05/-1", "86/5/2/2026-03-01/2026-03-05/-1"
            }, rows);
            // QuerySingle also fails unless exactly one row was written.
            Assert.Equal((99, 20, -1, "CfgAssistent: EcviCMInitialization()"),
                Conn.QuerySingle<(int, int, int, string)>("select WEBInterfaceCode, CmdCode, Status, CmdSource from CRSExportData"));
        }

        [Fact]
        public void AdminMessageStatusAndEventAreWritten()
        {
            // With IfNull, an empty table gives 0. The new message is then looked up at the next
            // ID, which expects IDs to be assigned one above the current maximum.
            var lastId = Conn.ExecuteScalar<int>("select IfNull(max(ID), 0) from USERMESSAGE");
            SybaseAdapter.SetAdminMessage("Тема", "Текст сообщения");
            Assert.Equal(("Тема", "Текст сообщения"),
                Conn.QuerySingle<(string, string)>("select Subject, MESSAGEText from USERMESSAGE where ID = ?", new { id = lastId + 1 }));

            // SetStatusCmd updates the row of CurrTblId, which nothing sets, so row 0.
            Conn.Execute("delete from INTERFACE_KEYCARD_MESSAGE");
            // Clearing the table and inserting a single row with ID 0 gives SetStatusCmd exactly
            // one target row.
            Conn.Execute("insert into INTERFACE_KEYCARD_MESSAGE (ID) values (0)");
            SybaseAdapter.SetStatusCmd(2, "Нет связи");
            Assert.Equal((2, "Нет связи"), Conn.QuerySingle<(int, string)>("select STATUSCODE, ErrorMessage from INTERFACE_KEYCARD_MESSAGE where ID = 0"));

            // A fresh GUID makes the ADDITIONAL text unique, so the event row can be found without
            // knowing its ID. GROUPMASTERID reads 0 because the call passes none.
            var additional = "event " + Guid.NewGuid();
            SybaseAdapter.GaltedorEvent(149, additional, userLogin: "admin", reservId: 12);
            Assert.Equal((149, "admin", 12, 0),
                Conn.QuerySingle<(int, string, int, int)>("select EVENTID, USERLOGIN, RESERVID, GROUPMASTERID from EVENTTABLE where ADDITIONAL = ?", new { additional }));
        }

        [Fact]
        public void LegalEntitiesAreLookedUp()
        {
            // This test relies on legal-entity rows already present in the database. They must
            // come back in this order, with the first as the default and the second having ID 2.
            Assert.Equal(new[] { "ООО \"Гостиница\"", "ООО \"Отель-Сервис\"", "ИП Петров" }, SybaseAdapter.GetJurPersonInfo());
            Assert.Equal("ООО \"Гостиница\"", SybaseAdapter.GetDefJuridicalPersonShortName());
            Assert.Equal(2, SybaseAdapter.GetJuridilPersonIdByShortName("ООО \"Отель-Сервис\""));
        }

        [Fact]
        public void ConnectionIsCheckedAndReopened()
        {
            // The version text must name the server the tests run against.
            Assert.Contains("MariaDB", SybaseAdapter.GetDbVersion());

            // After the adapter closes the connection, CheckConnection must reopen it and report
            // true.
            SybaseAdapter.AsaCloseConnection();
            Assert.Equal(ConnectionState.Closed, Conn.State);
            Assert.True(SybaseAdapter.CheckConnection());
            Assert.Equal(ConnectionState.Open, Conn.State);

            // Pointing the static connection at an unknown source makes CheckConnection return
            // false rather than throw. The finally block reconnects even if that assertion fails,
            // so later tests never inherit the broken connection.
            SybaseAdapter.Conn = new AsaConnection("Data Source = NoSuchDatabase");
            try { Assert.False(SybaseAdapter.CheckConnection()); }
            finally { SybaseAdapter.RecconnectToDb(); }
            Assert.True(SybaseAdapter.CheckConnection());
        }

        [Fact]
        public void NothingStoredGivesTheFallbacks()
        {
            // Deleting every HotelAdvisor and Bitrix setting forces the getters below onto their
            // defaults. Using replace leaves a title-only NullParam row whether or not an earlier
            // run already created one.
            Conn.Execute("delete from CfgDict where Title like 'HotelAdvisor%' or Title like 'Bitrix%'");
            Conn.Execute("replace into CfgDict (Title) values ('NullParam')");

            // A missing row and a row without text both give " - ". GetCfgPswVal, by contrast,
            // gives null for a missing row.
            Assert.Equal(" - ", SybaseAdapter.GetCfgDictCharVal("NoSuchParam"));
            Assert.Equal(" - ", SybaseAdapter.GetCfgDictCharVal("NullParam"));
            Assert.Null(SybaseAdapter.GetCfgPswVal("NoSuchParam"));
            Assert.Equal(0, SybaseAdapter.GetCfgDictIntVal("NullParam"));
            Assert.Equal((false, DateTime.MinValue), SybaseAdapter.GetCfgDictDateTimeVal("NoSuchParam"));
            Assert.Equal(0, SybaseAdapter.GetJuridilPersonIdByShortName("Нет такого"));

            // An unset date is stored as no date, not as year 1.
            SybaseAdapter.SetCfgDictParam("UnsetDate", 0, "", "", DateTime.MinValue.ToString(SybaseAdapter.DateTimeValFormat));
            Assert.False(SybaseAdapter.GetCfgDictDateTimeVal("UnsetDate").Item1);

            // With nothing stored, logins, passwords and the token all read the same placeholder
            // text, and BitrixUserId defaults to 1. The tokens, the interval flag and the dates
            // keep their unset values.
            var advisor = SybaseAdapter.GetAuthHotelAdvisor();
            Assert.Equal(("Не назначен!", "Не назначен!"), (advisor.HotelAdvisorLogin, advisor.HotelAdvisorPassword));
            var bitrix = SybaseAdapter.GetAuthBitrix();
            Assert.Equal(("Не назначен!", "Не назначен!", "Не назначен!", 1), (bitrix.BitrixLogin, bitrix.BitrixPassword, bitrix.BitrixToken, bitrix.BitrixUserId));
            Assert.Equal((null, false, DateTime.MinValue), (bitrix.HotelToken_I, bitrix.UseInterval, bitrix.Dfrom));
        }

        [Fact]
        public void DatabaseErrorsReachOnlyGaltedorEventsCaller()
        {
            // The test expects the 2000-character text to make the database reject the write.
            // GaltedorEvent passes that error on to its caller as an AsaException.
            var tooLong = new string('x', 2000);
            Assert.Throws<AsaException>(() => SybaseAdapter.GaltedorEvent(1, tooLong));

            var count = Conn.ExecuteScalar<int>("select count(*) from USERMESSAGE");
            // SetAdminMessage gets the same overlong subject but does not throw. The unchanged row
            // count shows that it wrote nothing.
            SybaseAdapter.SetAdminMessage(tooLong, "logged, not thrown");
            Assert.Equal(count, Conn.ExecuteScalar<int>("select count(*) from USERMESSAGE"));
        }
    }
}
