using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 支払先の振込先口座（PelrinixShiresakiFurikomi：支払先ごとの会社口座、支払先の金融機関・支店・口座、受取人名カナ、送金方法、法人番号、手数料の負担）のゲートウェイです。
    /// </summary>
    public class PelrinixShiresakiFurikomiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "ShiresakiCode", "KaisyaKozaCode", "KinyukikanCode", "KinyukikanMei", "KinyukikanKana", "MiseBango", "ShitenMei", "ShitenKana",
            "YokinSyumoku", "KozaBango", "ShiresakiKana", "SokinHoho", "HojinBango", "TesuryoFutan" };

        private static readonly string[] s_Keys = new string[] { "ShiresakiCode" };

        protected override string Table { get { return "PelrinixShiresakiFurikomi"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 支払日が振込日の支払（振替伝票を除く）を支払先ごとに合計し、振込（種別 furikomi）のある支払先だけを読みます。
        /// 会社口座コードの範囲（空は指定なし）で絞り、会社口座・支払先の順（振込金融機関順なら会社口座・支払先の金融機関・店番号・支払先の順）です。
        /// 列：支払先コード、支払の合計、振込の額、手数料控除の額、支払先名１、会社口座コード、金融機関コード・名・カナ、店番号、支店名・カナ、預金種目、口座番号、
        /// 受取人名カナ、送金方法、支払先の法人番号、手数料の負担、会社口座ID・名、取扱金融機関コード・名・カナ、取扱支店コード・名・カナ、会社口座の預金種目・口座番号、委託者コード・名・カナ。
        /// </summary>
        public virtual IDataReader SelectFurikomi(int furikomibi, short furikomi, short feeKoujo, string kozaFrom, string kozaTo, bool byKinyukikan)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Furikomibi", DbType.Int32, furikomibi));
            prms.Add(DatabaseFactory.CreateParameter("@Furikomi", DbType.Int16, furikomi));
            prms.Add(DatabaseFactory.CreateParameter("@FeeKoujo", DbType.Int16, feeKoujo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT t.ShiharaisakiCode, SUM(t.Kingaku), SUM(CASE WHEN t.Syubetsu = @Furikomi THEN t.Kingaku ELSE 0 END),");
            query.Append(" SUM(CASE WHEN t.Syubetsu = @FeeKoujo THEN t.Kingaku ELSE 0 END), MAX(m.ShiresakiMei1), MAX(d.KaisyaKozaCode),");
            query.Append(" MAX(d.KinyukikanCode), MAX(d.KinyukikanMei), MAX(d.KinyukikanKana), MAX(d.MiseBango), MAX(d.ShitenMei), MAX(d.ShitenKana),");
            query.Append(" MAX(d.YokinSyumoku), MAX(d.KozaBango), MAX(d.ShiresakiKana), MAX(d.SokinHoho), MAX(d.HojinBango), MAX(d.TesuryoFutan),");
            query.Append(" MAX(a.Id), MAX(a.Name), MAX(b.Code), MAX(b.Name), MAX(b.Kana), MAX(br.Code), MAX(br.Name), MAX(br.Kana), MAX(a.AccountKind), MAX(a.AccountNumber),");
            query.Append(" MAX(a.ConsignmentNumber), MAX(a.ConsignmentName), MAX(a.ConsignmentKana)");
            query.Append(" FROM PelrinixShiharaiTegata t");
            query.Append(" LEFT JOIN PelrinixShiresaki m ON m.ShiresakiCode = t.ShiharaisakiCode");
            query.Append(" LEFT JOIN " + base.TableForArea + " d ON d.ShiresakiCode = t.ShiharaisakiCode");
            query.Append(" LEFT JOIN BankAccount a ON a.Code = d.KaisyaKozaCode");
            query.Append(" LEFT JOIN Bank b ON b.Id = a.BankId");
            query.Append(" LEFT JOIN BankBranch br ON br.Id = a.BankBranchId");
            query.Append(" WHERE t.Shiharaibi = @Furikomibi AND t.Furikae = 0");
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
            query.Append(" GROUP BY t.ShiharaisakiCode");
            query.Append(" HAVING SUM(CASE WHEN t.Syubetsu = @Furikomi THEN 1 ELSE 0 END) > 0");
            query.Append(byKinyukikan ? " ORDER BY MAX(d.KaisyaKozaCode), MAX(d.KinyukikanCode), MAX(d.MiseBango), t.ShiharaisakiCode" : " ORDER BY MAX(d.KaisyaKozaCode), t.ShiharaisakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
