using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 支払先の電子記録債権の口座（PelrinixShiresakiDensai：支払先ごとの会社口座、支払先の金融機関・支店・口座、でんさいネットの利用者番号）のゲートウェイです。
    /// </summary>
    public class PelrinixShiresakiDensaiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "ShiresakiCode", "KaisyaKozaCode", "KinyukikanCode", "KinyukikanMei", "KinyukikanKana", "MiseBango", "ShitenMei", "ShitenKana",
            "YokinSyumoku", "KozaBango", "DensaiNetUserNo", "ShiresakiKana" };

        private static readonly string[] s_Keys = new string[] { "ShiresakiCode" };

        protected override string Table { get { return "PelrinixShiresakiDensai"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 支払日が記録請求日の電子記録債務の支払（振替伝票を除く）を、支払先・支払期日ごとの合計にして読みます。
        /// 会社口座コードの範囲（空は指定なし）で絞り、会社口座・支払先・期日の順（振込金融機関順なら会社口座・支払先の金融機関・店番号・支払先・期日の順）です。
        /// 列：支払先コード、支払期日、金額、支払先名１、会社口座コード、金融機関コード・名・カナ、店番号、支店名・カナ、預金種目、口座番号、利用者番号、支払先名カナ、
        /// 会社口座ID・名、取扱金融機関コード・名・カナ、取扱支店コード・名・カナ、会社口座の預金種目・口座番号。
        /// </summary>
        public virtual IDataReader SelectKirokuSeikyu(int seikyubi, short densai, string kozaFrom, string kozaTo, bool byKinyukikan)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Seikyubi", DbType.Int32, seikyubi));
            prms.Add(DatabaseFactory.CreateParameter("@Densai", DbType.Int16, densai));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT t.ShiharaisakiCode, t.Kijitsu, SUM(t.Kingaku), MAX(m.ShiresakiMei1), MAX(d.KaisyaKozaCode),");
            query.Append(" MAX(d.KinyukikanCode), MAX(d.KinyukikanMei), MAX(d.KinyukikanKana), MAX(d.MiseBango), MAX(d.ShitenMei), MAX(d.ShitenKana),");
            query.Append(" MAX(d.YokinSyumoku), MAX(d.KozaBango), MAX(d.DensaiNetUserNo), MAX(d.ShiresakiKana),");
            query.Append(" MAX(a.Id), MAX(a.Name), MAX(b.Code), MAX(b.Name), MAX(b.Kana), MAX(br.Code), MAX(br.Name), MAX(br.Kana), MAX(a.AccountKind), MAX(a.AccountNumber)");
            query.Append(" FROM PelrinixShiharaiTegata t");
            query.Append(" LEFT JOIN PelrinixShiresaki m ON m.ShiresakiCode = t.ShiharaisakiCode");
            query.Append(" LEFT JOIN " + base.TableForArea + " d ON d.ShiresakiCode = t.ShiharaisakiCode");
            query.Append(" LEFT JOIN BankAccount a ON a.Code = d.KaisyaKozaCode");
            query.Append(" LEFT JOIN Bank b ON b.Id = a.BankId");
            query.Append(" LEFT JOIN BankBranch br ON br.Id = a.BankBranchId");
            query.Append(" WHERE t.Shiharaibi = @Seikyubi AND t.Syubetsu = @Densai AND t.Furikae = 0");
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
            query.Append(" GROUP BY t.ShiharaisakiCode, t.Kijitsu");
            query.Append(byKinyukikan ? " ORDER BY MAX(d.KaisyaKozaCode), MAX(d.KinyukikanCode), MAX(d.MiseBango), t.ShiharaisakiCode, t.Kijitsu" : " ORDER BY MAX(d.KaisyaKozaCode), t.ShiharaisakiCode, t.Kijitsu");
            return base.ExecuteReader(query, prms);
        }
    }
}
