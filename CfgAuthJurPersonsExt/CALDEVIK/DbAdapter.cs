using System.Collections.Generic;
using System.Linq;
using Dapper;
using iAnywhere.Data.AsaClient;

namespace CfgAuthJurPersonsExt.CALDEVIK
{
    /// <summary>
    /// The accounts of legal entities, on the connection string AuthJurPersonForm holds, so that a
    /// string passed to Applay takes effect.
    /// </summary>
    public static class DbAdapter
    {
        public static List<AuthJuridicalPersParams> GetAuthsParams()
        {
            const string sql = "select a.ID, a.INTERFACEID, a.JURIDICALPERSONID, j.ShortName as JuridicalShortName, a.USERLOGIN, a.USERPSW, a.TITLE " +
                               "from INTERFACE_JURIDICAL_AUTH a left join JURIDICAL_PERSONS j on j.ID = a.JURIDICALPERSONID order by a.ID";
            using (var conn = new AsaConnection(AuthJurPersonForm._connectionString))
            {
                return conn.Query<AuthJuridicalPersParams>(sql).ToList();
            }
        }

        /// <summary>
        /// Updates each account by its ID; the short name comes from JURIDICAL_PERSONS and is not written.
        /// </summary>
        public static void SaveAuthsParams(List<AuthJuridicalPersParams> authsParams)
        {
            const string sql = "update INTERFACE_JURIDICAL_AUTH set JURIDICALPERSONID = ?, USERLOGIN = ?, USERPSW = ?, TITLE = ? where ID = ?";
            using (var conn = new AsaConnection(AuthJurPersonForm._connectionString))
            {
                conn.Open();
                foreach (var p in authsParams)
                {
                    // Bound by position, so the members follow the placeholders' order.
                    conn.Execute(sql, new { p.JuridicalPersonId, p.UserLogin, p.UserPsw, p.Title, p.ID });
                }
            }
        }
    }
}
