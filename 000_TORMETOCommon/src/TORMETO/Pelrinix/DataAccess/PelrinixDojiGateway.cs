/*
 * Gateway for simultaneous-entry slips: the headers are in the area table and the lines are in
 * PelrinixDojiMeisai. It is a partial class, and its other parts add the sales-slip and ledger
 * queries. SelectForList joins headers, lines, and customer, billing and supplier names into one
 * flat row per line, and HeaderColumnCount and MeisaiColumnCount tell readers where each group
 * starts in that row. AddRange supplies the optional numeric range filters.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 同時入力伝票（PelrinixDoji）と、その明細（PelrinixDojiMeisai）のゲートウェイです。
    /// </summary>
    public partial class PelrinixDojiGateway : TableGateway
    {
        /// <summary>
        /// Header columns for the TableGateway base; the 24 entries match HeaderColumnCount and the
        /// first 24 list columns.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "DojiId", "DenpyoNo", "SyoriKubun", "Uriagebi", "Shirebi", "UriageNo",
            "ShireNo", "UriageNo2", "ShireNo2", "TokuisakiCode", "SeikyusakiCode", "ShiresakiCode",
            "ChokusosakiCode", "BunruiCode", "DenpyoKubun", "UriageTantosyaCode", "UriageBumonCode", "UriageTekiyoMei",
            "UriageProCode", "ShireTantosyaCode", "ShireBumonCode", "ShireTekiyoMei", "ShireProCode", "Fusen" };

        private static readonly string[] s_Keys = new string[] { "DojiId" };

        /// <summary>一覧で読む列（見出し、明細、得意先・請求先・仕入先の名称、明細の仕入の科目、見出しの消費税通知、明細の支払済の順）</summary>
        private static readonly string[] s_ListColumns = new string[] {
            "h.DojiId", "h.DenpyoNo", "h.SyoriKubun", "h.Uriagebi", "h.Shirebi", "h.UriageNo",
            "h.ShireNo", "h.UriageNo2", "h.ShireNo2", "h.TokuisakiCode", "h.SeikyusakiCode", "h.ShiresakiCode",
            "h.ChokusosakiCode", "h.BunruiCode", "h.DenpyoKubun", "h.UriageTantosyaCode", "h.UriageBumonCode", "h.UriageTekiyoMei",
            "h.UriageProCode", "h.ShireTantosyaCode", "h.ShireBumonCode", "h.ShireTekiyoMei", "h.ShireProCode", "h.Fusen",
            "m.UriageShireKubun", "m.UriageMasterKubun", "m.ShireMasterKubun", "m.Ku", "m.SyohinCode", "m.SyohinMei",
            "m.SyohinMei2", "m.KikakuKataban", "m.Color", "m.Size", "m.SokoCode", "m.SuryoKeta",
            "m.TankaKeta", "m.UriageTaniKubun", "m.UriageLotNo", "m.UriageLotLimit", "m.UriageIrisu", "m.UriageHakosu",
            "m.UriageSuryo", "m.UriageTani", "m.UriageTaniKubun1Suryo", "m.UriageTaniKubun1Tani", "m.UriageTanka", "m.UriageKingaku",
            "m.UriageZeigaku", "m.GenTanka", "m.BaiTanka", "m.ShireTaniKubun", "m.ShireLotNo", "m.ShireLotLimit",
            "m.ShireIrisu", "m.ShireHakosu", "m.ShireSuryo", "m.ShireTani", "m.ShireTaniKubun1Suryo", "m.ShireTaniKubun1Tani",
            "m.ShireTanka", "m.ShireKingaku", "m.ShireZeigaku", "m.SyohinKomoku1", "m.SyohinKomoku2", "m.SyohinKomoku3",
            "m.UriageKomoku1", "m.UriageKomoku2", "m.UriageKomoku3", "m.ShireKomoku1", "m.ShireKomoku2", "m.ShireKomoku3",
            "m.UriageBiko", "m.ShireBiko", "t.TokuisakiMei1", "t.TokuisakiMei2", "s.TokuisakiMei1", "s.TokuisakiMei2",
            "r.ShiresakiMei1", "r.ShiresakiMei2", "m.ShireKamoku", "h.SyohizeiTsuchi", "m.ShiharaiSumi" };

        protected override string Table { get { return "PelrinixDoji"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>見出しの列の数（一覧の列で、明細の列はこの位置から）</summary>
        public const int HeaderColumnCount = 24;

        /// <summary>明細の列の数（一覧の列で、名称の列は見出しと明細の後）</summary>
        public const int MeisaiColumnCount = 50;

        /// <summary>
        /// 範囲内の同時入力伝票の明細を、伝票No・伝票・行の順に読みます（列は s_ListColumns の順）。
        /// 範囲は 0 なら制限しません。処理区分は指定のものだけ（どちらもなければ読みません）。
        /// </summary>
        public virtual IDataReader SelectForList(int uriagebiFrom, int uriagebiTo, int shirebiFrom, int shirebiTo,
            int denpyoNoFrom, int denpyoNoTo, int uriageNoFrom, int uriageNoTo, int shireNoFrom, int shireNoTo,
            bool shiuri, bool uriage)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // The row layout follows s_ListColumns: indices 0–23 are header columns, 24–73 are the
            // 50 line columns, 74–79 are the customer, billing and supplier names, and 80–82 are
            // the account kind, tax notice and paid flag. Adding a column here means updating both
            // counts.
            query.Append("SELECT " + string.Join(", ", s_ListColumns) + " FROM " + base.TableForArea + " h");
            // The inner join drops headers that have no lines.
            query.Append(" INNER JOIN PelrinixDojiMeisai m ON m.DojiId = h.DojiId");
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = h.TokuisakiCode");
            // PelrinixTokuisaki is joined twice, as t for the customer and as s for the billing
            // party, so both names can appear in one row.
            query.Append(" LEFT JOIN PelrinixTokuisaki s ON s.TokuisakiCode = h.SeikyusakiCode");
            query.Append(" LEFT JOIN PelrinixShiresaki r ON r.ShiresakiCode = h.ShiresakiCode");
            // This always-true start lets every AddRange condition begin with AND.
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Uriagebi", uriagebiFrom, uriagebiTo);
            AddRange(query, prms, "Shirebi", shirebiFrom, shirebiTo);
            AddRange(query, prms, "DenpyoNo", denpyoNoFrom, denpyoNoTo);
            AddRange(query, prms, "UriageNo", uriageNoFrom, uriageNoTo);
            AddRange(query, prms, "ShireNo", shireNoFrom, shireNoTo);
            // An unselected kind is passed as -1, so the IN list matches only the selected kinds.
            // With both flags false, neither 1 nor 2 is in the list, and no rows come back unless
            // a header stores -1.
            prms.Add(DatabaseFactory.CreateParameter("@Shiuri", DbType.Int16, shiuri ? (short)1 : (short)-1));
            prms.Add(DatabaseFactory.CreateParameter("@Uriage", DbType.Int16, uriage ? (short)2 : (short)-1));
            query.Append(" AND h.SyoriKubun IN (@Shiuri, @Uriage)");
            // Putting DojiId between DenpyoNo and Gyo keeps lines of different slips that share a
            // number from interleaving.
            query.Append(" ORDER BY h.DenpyoNo, h.DojiId, m.Gyo");
            return base.ExecuteReader(query, prms);
        }

        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, int from, int to)
        {
            if (from != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "From", DbType.Int32, from));
                query.Append(" AND h." + column + " >= @" + column + "From");
            }
            if (to != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "To", DbType.Int32, to));
                query.Append(" AND h." + column + " <= @" + column + "To");
            }
        }
    }
}
