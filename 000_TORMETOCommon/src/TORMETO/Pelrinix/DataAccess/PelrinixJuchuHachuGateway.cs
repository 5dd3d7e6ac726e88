/*
 * Reads combined order-and-purchase slips for a list view. SelectForList joins each header to its
 * detail rows and to the customer and supplier masters. It filters by optional numeric ranges
 * through AddRange and by the chosen processing kinds, then returns a reader. The three overrides
 * give the base TableGateway the table, write columns and key, while the list query uses its own
 * column array. Callers read that result by position, so s_ListColumns, HeaderColumnCount and
 * MeisaiColumnCount must change together.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 受注・発注の同時入力伝票（PelrinixJuchuHachu）と、その明細（PelrinixJuchuHachuMeisai）のゲートウェイです。
    /// </summary>
    public class PelrinixJuchuHachuGateway : TableGateway
    {
        /// <summary>
        /// Header columns in table order; the list query repeats these same 22 names, with the h.
        /// prefix, at its start.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "DojiId", "DenpyoNo", "SyoriKubun", "Juchubi", "Hachubi", "JuchuNo",
            "ChumonNo", "JuchuNo2", "ChumonNo2", "TokuisakiCode", "HachusakiCode", "JuchuChokusosakiCode",
            "HachuChokusosakiCode", "JuchuTantosyaCode", "JuchuBumonCode", "JuchuTekiyoMei", "JuchuProCode", "HachuTantosyaCode",
            "HachuBumonCode", "HachuTekiyoMei", "HachuProCode", "Fusen" };

        /// <summary>
        /// DojiId alone identifies a header, and the detail rows are joined on it.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "DojiId" };

        /// <summary>一覧で読む列（見出し、明細、得意先・発注先の名称の順）</summary>
        private static readonly string[] s_ListColumns = new string[] {
            "h.DojiId", "h.DenpyoNo", "h.SyoriKubun", "h.Juchubi", "h.Hachubi", "h.JuchuNo",
            "h.ChumonNo", "h.JuchuNo2", "h.ChumonNo2", "h.TokuisakiCode", "h.HachusakiCode", "h.JuchuChokusosakiCode",
            "h.HachuChokusosakiCode", "h.JuchuTantosyaCode", "h.JuchuBumonCode", "h.JuchuTekiyoMei", "h.JuchuProCode", "h.HachuTantosyaCode",
            "h.HachuBumonCode", "h.HachuTekiyoMei", "h.HachuProCode", "h.Fusen", "m.JuchuHachuKubun", "m.JuchuMasterKubun",
            "m.HachuMasterKubun", "m.Ku", "m.SyohinCode", "m.SyohinMei", "m.SyohinMei2", "m.KikakuKataban",
            "m.Color", "m.Size", "m.SokoCode", "m.SuryoKeta", "m.TankaKeta", "m.JuchuTaniKubun",
            "m.JuchuLotNo", "m.JuchuLotLimit", "m.JuchuIrisu", "m.JuchuHakosu", "m.JuchuSuryo", "m.JuchuTani",
            "m.JuchuTaniKubun1Suryo", "m.JuchuTaniKubun1Tani", "m.JuchuTanka", "m.JuchuKingaku", "m.JuchuZeigaku", "m.GenTanka",
            "m.BaiTanka", "m.HachuTaniKubun", "m.HachuIrisu", "m.HachuHakosu", "m.HachuSuryo", "m.HachuTani",
            "m.HachuTaniKubun1Suryo", "m.HachuTaniKubun1Tani", "m.HachuTanka", "m.HachuKingaku", "m.HachuZeigaku", "m.SyohinKomoku1",
            "m.SyohinKomoku2", "m.SyohinKomoku3", "m.UriageKomoku1", "m.UriageKomoku2", "m.UriageKomoku3", "m.ShireKomoku1",
            "m.ShireKomoku2", "m.ShireKomoku3", "m.JuchuBiko", "m.HachuBiko", "t.TokuisakiMei1", "t.TokuisakiMei2",
            "r.ShiresakiMei1", "r.ShiresakiMei2" };

        protected override string Table { get { return "PelrinixJuchuHachu"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>見出しの列の数（一覧の列で、明細の列はこの位置から）</summary>
        public const int HeaderColumnCount = 22;

        /// <summary>明細の列の数（一覧の列で、名称の列は見出しと明細の後）</summary>
        public const int MeisaiColumnCount = 48;

        /// <summary>
        /// 範囲内の同時入力伝票の明細を、伝票No・伝票・行の順に読みます（列は s_ListColumns の順）。
        /// 範囲は 0 なら制限しません。処理区分は指定のものだけ（どちらもなければ読みません）。
        /// </summary>
        public virtual IDataReader SelectForList(int juchubiFrom, int juchubiTo, int hachubiFrom, int hachubiTo,
            int denpyoNoFrom, int denpyoNoTo, int juchuNoFrom, int juchuNoTo, int chumonNoFrom, int chumonNoTo,
            bool hachuJuchu, bool juchuHachu)
        {
            // Conditions are appended as text while their values go into prms, so each placeholder
            // written below or by AddRange has a matching parameter.
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // The select list is 74 columns: 22 header, then 48 detail, then customer names at
            // ordinals 70 and 71 and supplier names at 72 and 73.
            query.Append("SELECT " + string.Join(", ", s_ListColumns) + " FROM " + base.TableForArea + " h");
            // The INNER JOIN returns one row per detail line with the header columns repeated, and
            // a header with no detail lines is not returned.
            query.Append(" INNER JOIN PelrinixJuchuHachuMeisai m ON m.DojiId = h.DojiId");
            // The LEFT JOIN keeps the row when the code has no master record; the name columns are
            // then null.
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = h.TokuisakiCode");
            query.Append(" LEFT JOIN PelrinixShiresaki r ON r.ShiresakiCode = h.HachusakiCode");
            // The always-true condition lets every filter below begin with AND whether or not an
            // earlier one was added.
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Juchubi", juchubiFrom, juchubiTo);
            AddRange(query, prms, "Hachubi", hachubiFrom, hachubiTo);
            AddRange(query, prms, "DenpyoNo", denpyoNoFrom, denpyoNoTo);
            AddRange(query, prms, "JuchuNo", juchuNoFrom, juchuNoTo);
            AddRange(query, prms, "ChumonNo", chumonNoFrom, chumonNoTo);
            // A flag that is false passes -1 in its slot, so with both flags false only rows whose
            // SyoriKubun is -1 can match; with both true, kinds 1 and 2 are read.
            prms.Add(DatabaseFactory.CreateParameter("@Shiuri", DbType.Int16, hachuJuchu ? (short)1 : (short)-1));
            prms.Add(DatabaseFactory.CreateParameter("@Uriage", DbType.Int16, juchuHachu ? (short)2 : (short)-1));
            query.Append(" AND h.SyoriKubun IN (@Shiuri, @Uriage)");
            // DojiId after DenpyoNo keeps the lines of one slip contiguous, and Gyo orders them
            // within it.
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
