/*
 * Query pieces shared by the payee account gateways. AppendPaymentsFrom adds the joins from
 * payments to the payee, its account row and the company bank data. AppendKozaRange adds optional
 * bounds on the company account code. Callers append the select list, then the FROM clause, then
 * their WHERE, then the range, because the range begins with AND.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 支払先の口座の表（振込先口座・電子記録債権の口座：支払先ごとの会社口座と支払先の金融機関・支店・口座）のゲートウェイの基底です。
    /// 支払日の支払（PelrinixShiharaiTegata）を会社口座ごとに読む問い合わせの共通の部分を組み立てます。
    /// </summary>
    public abstract class PelrinixShiresakiKozaGatewayBase : TableGateway
    {
        /// <summary>
        /// 支払（t）に、支払先（m）・この表の支払先の口座（d）・会社口座（a）・その金融機関（b）・支店（br）を結んだ FROM 句を付けます。
        /// </summary>
        protected void AppendPaymentsFrom(StringBuilder query)
        {
            query.Append(" FROM PelrinixShiharaiTegata t");
            query.Append(" LEFT JOIN PelrinixShiresaki m ON m.ShiresakiCode = t.ShiharaisakiCode");
            // The payee account table is the derived gateway's own TableForArea, so the same joins
            // read transfer accounts or electronic-record accounts depending on the class.
            query.Append(" LEFT JOIN " + base.TableForArea + " d ON d.ShiresakiCode = t.ShiharaisakiCode");
            query.Append(" LEFT JOIN BankAccount a ON a.Code = d.KaisyaKozaCode");
            query.Append(" LEFT JOIN Bank b ON b.Id = a.BankId");
            query.Append(" LEFT JOIN BankBranch br ON br.Id = a.BankBranchId");
        }

        /// <summary>会社口座コードの範囲（空は指定なし）の条件を付けます。</summary>
        protected static void AppendKozaRange(StringBuilder query, List<IDbDataParameter> prms, string kozaFrom, string kozaTo)
        {
            // The bounds are inclusive string comparisons, and each is skipped when null or empty.
            // For example, kozaFrom "02" with an empty kozaTo adds only >= @KozaFrom. Because the
            // bounds test d, setting either one drops payments whose payee has no account row.
            if (!string.IsNullOrEmpty(kozaFrom))
            {
                prms.Add(DatabaseFactory.CreateParameter("@KozaFrom", DbType.String, kozaFrom));
                query.Append(" AND d.KaisyaKozaCode >= @KozaFrom");
            }
            if (!string.IsNullOrEmpty(kozaTo))
            {
                prms.Add(DatabaseFactory.CreateParameter("@KozaTo", DbType.String, kozaTo));
                query.Append(" AND d.KaisyaKozaCode <= @KozaTo");
            }
        }
    }
}
