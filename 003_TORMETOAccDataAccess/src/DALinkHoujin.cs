/*
 * Builds SQL text for several report data sets over the DateZan, PastZan, Kmk, KmkAttribute and
 * Hojo tables, runs it through Database.ExecuteReader and maps the rows into business entities.
 * SelectGaikyosyo and SelectGetsuji read balances summed per attribute link number, then fold each
 * row into a fixed list of output lines, negate credit-side lines and drop lines that end at zero.
 * SelectGetsuji first reads MonthRange, the table SelectOuterMonthly also reads, and writes one
 * month column per range into its query. SelectUchiwake picks one of four query shapes from
 * LinkHoujinCalcType, and the reader mapping follows the same choice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.Bank;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 法人関連付け表に出力するデータのデータアクセスクラス
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.Nothing)]
    class DALinkHoujin : ContextBoundObject
    {
        #region 共通
        /// <summary>
        /// 金額を計算するクエリを取得します
        /// </summary>
        /// <param name="isInTax">税込みフラグ</param>
        /// <returns>金額を計算するクエリ</returns>
        private static string GetCalculateMoneyQuery(bool isInTax)
        {
            // Returns a SQL fragment rather than a value, with a leading space so it can follow a
            // comma or keyword directly. The tax-inclusive form adds the tax debit-minus-credit to
            // the net debit-minus-credit. For example, DrMoney 1000, CrMoney 200, DrTaxMoney 80
            // and CrTaxMoney 0 give 880 with tax and 800 without. Every query in this class takes
            // its amount expression from here, either directly or through
            // GetCalculateMoneyQueryForGetsuji.
            if (isInTax)
            {
                return " (DrMoney - CrMoney) + (DrTaxMoney - CrTaxMoney)";
            }
            else
            {
                return " (DrMoney - CrMoney)";
            }
        }

        /// <summary>
        /// 計算終了日の条件クエリを取得します
        /// </summary>
        /// <param name="calcDateTo">計算終了日</param>
        /// <returns>計算終了日の条件クエリ。未指定のときは空文字</returns>
        protected static string GetCalcDateToQuery(IntDate calcDateTo)
        {
            // The fragment ends in AND, so callers must append another condition right after it.
            // Each caller here places it between "WHERE Date > 0 AND" and "ManageClass = 0". An
            // empty date yields an empty string, and the WHERE clause then reads straight through
            // with no upper bound.
            if (calcDateTo.IsEmpty())
            {
                return string.Empty;
            }
            else
            {
                // The IntDate is written as its integer value and compared with DateZan.Date using
                // <=, so the bound includes the given date itself.
                return string.Format(" Date <= {0} AND", (int)calcDateTo);
            }
        }
        #endregion

        #region 外周く月対応を取得するクエリ
        #region コア
        /// <summary>
        /// 外周く月対応のコアデータ
        /// </summary>
        protected class OuterMonthlyCore
        {
            /// <summary>
            /// Month is compared against the two digits that (value % 10000) / 100 takes from
            /// FromDate or ToDate, when SelectOuterMonthly has to choose which date supplies the
            /// year.
            /// </summary>
            public int Month { get; set; }
            /// <summary>
            /// FromDate and ToDate are integer dates. SelectOuterMonthly splits them with / 10000
            /// and % 10000, and GetGetsujiQuery uses them as the inclusive BETWEEN bounds of one
            /// month column.
            /// </summary>
            public int FromDate { get; set; }
            public int ToDate { get; set; }
        }
        #endregion

        /// <summary>
        /// 外周く月対応を取得します
        /// </summary>
        /// <returns></returns>
        [TransactionSupport(TransactionMode.Nothing)]  
        [MethodException(ExceptionVerbType.ReturnsMessage)]
        public virtual List<BEOuterMonthly> SelectOuterMonthly()
        {
            /// 外周月対応データを取得
            List<OuterMonthlyCore> outerMonthCoreList = SelectOuterMonthlyCore();  
            /// 外周く月対応のBEに詰めなおし
            List<BEOuterMonthly> collection = new List<BEOuterMonthly>();
            // Each MonthRange row yields at most one entry, in OrderNumber order. Rows whose year
            // cannot be worked out are skipped, so the result can be shorter than the list
            // SelectOuterMonthlyCore returns.
            outerMonthCoreList.ForEach(outerMonthlyCore =>
            {
                // The year comes from the / 10000 part of the dates. When FromDate and ToDate
                // share that part, it is used directly. Otherwise the date whose month digits
                // equal Month supplies it, and FromDate is checked first. For example, with year
                // parts Y and Y+1, a Month equal to FromDate's month digits picks Y and one equal
                // to ToDate's picks Y+1. When neither matches, year stays 0.
                int year = 0;    //対応する年
                /// 開始年月、終了年月からく月の年を取得。分からないとき(開始年月、終了年月に同じくMonthがないとき)は0
                if (outerMonthlyCore.FromDate / 10000 == outerMonthlyCore.ToDate / 10000)
                {
                    year = outerMonthlyCore.FromDate / 10000;
                }
                else if ((outerMonthlyCore.FromDate % 10000) / 100 == outerMonthlyCore.Month)
                {
                    year = outerMonthlyCore.FromDate / 10000;
                }
                else if ((outerMonthlyCore.ToDate % 10000) / 100 == outerMonthlyCore.Month)
                {
                    year = outerMonthlyCore.ToDate / 10000;
                }
                // The offset is applied even when year stayed 0, which turns it into -1988 so that
                // the check below drops it. A year part of 1990 gives 2. A year part of 1988 or
                // less gives 0 or below and is also dropped.
                year -= 1988;
                if (year > 0)   //yearが0から求まらないIndex(ここの違いは1年分しか情報がないため)はスキップ
                {
                    BEOuterMonthly beOuterMonthly = new BEOuterMonthly();
                    // WarekiYear receives the offset value, not the four-digit year part read from
                    // the dates.
                    beOuterMonthly.WarekiYear = year;
                    beOuterMonthly.OuterMonth = outerMonthlyCore.Month;
                    collection.Add(beOuterMonthly);
                }
            });
            return collection;
        }

        /// <summary>
        /// 外周く月対応のコアデータを取得します
        /// </summary>
        /// <returns>　外周く月対応のコアデータ　</returns>
        private static List<OuterMonthlyCore> SelectOuterMonthlyCore()
        {
            // Only rows with State = 1 are read, in OrderNumber order. That order decides which
            // Kingaku column each range fills in GetGetsujiQuery, and it also sets the order of
            // SelectOuterMonthly's result.
            StringBuilder q = new StringBuilder("SELECT Month, FromDate, ToDate FROM MonthRange");
            q.Append(" WHERE State = 1");   // 有効な項目のみ
            q.Append(" ORDER BY OrderNumber");
            // A new Database object is created on each call. The reader is disposed by the using
            // block once every row has been copied into plain objects, so callers never hold an
            // open reader.
            Database db = new Database();
            List<OuterMonthlyCore> collection = new List<OuterMonthlyCore>();
            using (IDataReader reader = db.ExecuteReader(q.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Columns are read by position, so the reads must follow the SELECT list order
                    // (Month, FromDate, ToDate), all as 32-bit integers.
                    int c = 0;
                    OuterMonthlyCore outerMonthlyCore = new OuterMonthlyCore();
                    outerMonthlyCore.Month = reader.GetInt32(c++);
                    outerMonthlyCore.FromDate = reader.GetInt32(c++);
                    outerMonthlyCore.ToDate = reader.GetInt32(c++);
                    collection.Add(outerMonthlyCore);
                }
            }
            return collection;
        }

        #endregion

        #region 概況書を取得するクエリ

        #region 抽出結果
        /// <summary>
        /// Holds one row of SelectGaikyosyo's grouped query: a balance summed per attribute link
        /// number and group type.
        /// </summary>
        private class GaikyosyoSelectResult
        {
            public int KmkAttributeLinkNumber { get; set; }
            /// <summary>
            /// Holds the KmkAttribute.GroupType bit mask, or 0 when the left join found no
            /// KmkAttribute row for the link number.
            /// </summary>
            public long KmkAttributeGroupType { get; set; }
            public decimal Kingaku { get; set; }
        }
        #endregion

        #region コア
        /// <summary>
        /// Represents one output line of the summary, with its matching rules and a running total.
        /// A result row is added when its link number is in KmkAttributeList, when it lies in the
        /// inclusive range held by the first two entries of KmkAttributeRangeList, or when it
        /// carries every bit of any value in KmkAttributeGroupList. Money starts at 0 and is built
        /// up only by CalculateGaikyosyo.
        /// </summary>
        private class BEGaikyosyoCore : BusinessEntityBase
        {
            public BEGaikyosyoCore()
            {
                // The lists start empty so the matching loop can run on every line without null
                // checks. An empty list never matches, so a line uses only the rules that
                // GetGaikyosyoCoreList replaces.
                KmkAttributeList = new List<int>();
                KmkAttributeRangeList = new List<int>();
                KmkAttributeGroupList = new List<long>();
            }
            public short Index { get; set; }
            public List<int> KmkAttributeList { get; set; }
            public List<int> KmkAttributeRangeList { get; set; }
            public List<long> KmkAttributeGroupList { get; set; }
            public DrCrMode DrCrMode { get; set; }
            public string Name { get; set; }
            public decimal Money { get; set; }
        }
        #endregion

        /// <summary>
        /// 概況書を取得します
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns></returns>
        [TransactionSupport(TransactionMode.Nothing)]
        [MethodException(ExceptionVerbType.ReturnsMessage)]
        public virtual List<BEGaikyosyo> SelectGaikyosyo(BEAccCondition beCondition)
        {
            StringBuilder q = new StringBuilder();
            q.Append("SELECT");
            // The outer query groups the unioned balances by link number and group type. Several
            // Kmk rows that share one attribute therefore arrive as a single row with one summed
            // Kingaku.
            q.Append(" Kmk.KmkAttributeLinkNumber AS KmkAttributeLinkNumber, KmkAttribute.GroupType AS KmkAttributeGroupType, SUM(Kingaku) AS Kingaku");
            q.Append(" FROM");
            // The first branch takes dated DateZan rows (Date above 0), cut at CalcDateTo when one
            // is given, and includes every BuId and HojoId.
            q.AppendFormat(" (SELECT DateZan.KmkId AS KmkId, {0}", GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
            q.Append(" AS Kingaku");
            q.Append(" FROM DateZan");
            q.Append(" WHERE Date > 0 AND");
            // The date fragment must sit between "AND" and the ManageClass condition, because it
            // ends with its own AND.
            q.Append(GetCalcDateToQuery(beCondition.CalcDateTo));
            q.Append(" ManageClass = 0");	// 共有科目
            // UNION ALL keeps duplicate rows, so equal amounts from both branches are each summed
            // rather than collapsed into one.
            q.Append(" UNION ALL");
            q.Append(" SELECT");
            q.AppendFormat(" DateZan.KmkId AS KmkId, {0}", GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
            q.Append(" AS Kingaku");
            q.Append(" FROM DateZan");
            // The second branch takes Date = 0 rows, and only those with no BuId and no HojoId.
            // Sub-entry and BuId balances at date 0 therefore do not enter the summary.
            q.Append(" WHERE Date = 0 AND BuId IS NULL AND HojoId IS NULL AND ManageClass = 0");
            q.Append(") AllDateZan");
            // The inner join drops balances whose KmkId has no Kmk row. The left join keeps rows
            // whose link number has no KmkAttribute entry, and those rows get a NULL GroupType.
            q.Append(" INNER JOIN Kmk ON AllDateZan.KmkId = Kmk.Id");
            q.Append(" LEFT OUTER JOIN KmkAttribute ON Kmk.KmkAttributeLinkNumber = KmkAttribute.LinkNumber");   // 科目属性
            q.Append(" GROUP BY Kmk.KmkAttributeLinkNumber, KmkAttribute.GroupType");
            // ★属性番号順に並び替え
            q.Append(" ORDER BY KmkAttributeLinkNumber");

            Database db = new Database();
            List<GaikyosyoSelectResult> listResult = new List<GaikyosyoSelectResult>();
            using (IDataReader reader = db.ExecuteReader(q.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    listResult.Add(CreateFromReaderGaikyosyo(reader));
                }
            }
            // Rows are copied into a list and the reader is closed before the calculation runs, so
            // CalculateGaikyosyo does no database work and sees the rows in link-number order.
            return CalculateGaikyosyo(listResult);
        }

        /// <summary>
        /// 概況書レコードクラスを作成します
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private GaikyosyoSelectResult CreateFromReaderGaikyosyo(IDataReader reader)
        {
            GaikyosyoSelectResult result = new GaikyosyoSelectResult();
            int c = 0;
            // Columns 0 to 2 must follow the SELECT list order. A NULL GroupType, which comes from
            // a missing KmkAttribute row, is stored as 0.
            result.KmkAttributeLinkNumber = reader.GetInt32(c++);
            result.KmkAttributeGroupType = reader.IsDBNull(c) ? 0 : reader.GetInt64(c);
            // The index is advanced on its own line because the line above reads column c twice,
            // once for IsDBNull and once for the value.
            c++;
            result.Kingaku = reader.GetDecimal(c++);
            return result;
        }

        /// <summary>
        /// 概況書コアを作成します
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private BEGaikyosyoCore CreateGaikyosyoCore(short index, string name, DrCrMode drCrMode)
        {
            // Only the index, name and side are set here. Callers then replace just the matching
            // lists they need, and the rest stay empty and never match.
            BEGaikyosyoCore gaikyosyoCore = new BEGaikyosyoCore();
            gaikyosyoCore.Index = index;
            gaikyosyoCore.Name = name;
            //借方か貸方か
            gaikyosyoCore.DrCrMode = drCrMode;
            return gaikyosyoCore;
        }

        /// <summary>
        /// 出力設定情報を取得します
        /// </summary>
        /// <returns></returns>
        private List<BEGaikyosyoCore> GetGaikyosyoCoreList()
        {
            // A new list is built on every call, and CalculateGaikyosyo adds into each line's
            // Money. Reusing one list across calls would carry totals over from the previous call.
            // The 40 lines get indices 0 to 39 in list order, and these become GaikyoIndex in the
            // output.
            List<BEGaikyosyoCore> collection = new List<BEGaikyosyoCore>();
            // A Cr line negates each matched amount, so a balance whose debit minus credit is
            // below zero comes out positive. A Dr line keeps the sign as read.
            BEGaikyosyoCore gaikyosyoCore = CreateGaikyosyoCore(0, "売上高", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                    KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SALES) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(1, "（製）外注加工費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 24500010 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(2, "（製）減価償却費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 25000190 };
            collection.Add(gaikyosyoCore);
            
            gaikyosyoCore = CreateGaikyosyoCore(3, "役員報酬", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 27001010, 27001015 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(4, "給料手当", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 27001020, 27001030, 27001070 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(5, "交際費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 27002140 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(6, "減価償却費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 27002270 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(7, "支払地代家賃＋租税公課", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 27002030, 27002130 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(8, "支払利息割引料", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 31200010 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(9, "P/Lの売上原価", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_COST_OF_SALES) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(10, "P/Lの売上原価（製品のみ）", DrCrMode.Dr);
            // A range list holds an inclusive lower bound at position 0 and an upper bound at
            // position 1. Here any link number from 23000000 to 26999999 matches.
            gaikyosyoCore.KmkAttributeRangeList = new List<int>() { 23000000, 26999999 };
            collection.Add(gaikyosyoCore);

            // This line has the same name as index 10 but a different matching rule. The two stay
            // separate output entries, each with its own index and total.
            gaikyosyoCore = CreateGaikyosyoCore(11, "P/Lの売上原価（製品のみ）", DrCrMode.Dr);    //重複だが必要
            gaikyosyoCore.KmkAttributeList = new List<int>() { 22200010, 22200040 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(12, "P/Lの期首商品棚卸高", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 22100010, 22200010, 22200020 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(13, "P/Lの仕入高", DrCrMode.Dr);
            // List and range rules are combined with OR. A link number that is in the list or
            // inside the range is added to this line once, never twice.
            gaikyosyoCore.KmkAttributeList = new List<int>() { 22100020, 22100030, 22100040, 22100050, 22100060 };
            gaikyosyoCore.KmkAttributeRangeList = new List<int>() { 23000000, 26999999 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(14, "P/Lの期末商品棚卸高", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 22100080, 22200040, 22200050 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(15, "P/Lの売上総利益", DrCrMode.Cr);
            // A row needs only one of these group values fully present in its GroupType. A row
            // that matches several of the groups is still added once, because the loop stops at
            // the first hit.
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SALES),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_COST_OF_SALES) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(16, "P/L営業損益", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SALES),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_COST_OF_SALES),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SELLING_GA_EXPENSE)                
            };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(17, "P/L税引前当期損益", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SALES),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_COST_OF_SALES),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SELLING_GA_EXPENSE),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_PROFIT_OR_LOSS_FROM_SECONDARY_OPERATIONS),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_IP_OUTSITDE),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SPECIAL_PROFIT),
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SPECIAL_LOSS)
            };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(18, "科目属性が現金預金", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeRangeList = new List<int>() { 11110000, 11119999 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(19, "B/S受取手形", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 11120010 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(20, "B/S売掛金", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 11120020 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(21, "科目属性が棚卸資産", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.ASSET_PRODUCT) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(22, "B/S短期貸付金＋長期貸付金", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 11150060, 11230070 };
            collection.Add(gaikyosyoCore);
            
            gaikyosyoCore = CreateGaikyosyoCore(23, "土地", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 11210100, 11220020 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(24, "支払手形", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 12110010 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(25, "買掛金", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 12110020 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(26, "B/S資本の部合計", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.LIABILITY_PERSONAL_FUNDS) };
            // A row is added if it carries the group bits or if its link number falls between
            // 20000000 and 39999999, inclusive.
            gaikyosyoCore.KmkAttributeRangeList = new List<int>() { 20000000, 39999999 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(27, "C/R当期材料費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_CR_COMP_MATERIAL_EXP) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(28, "C/R当期労務費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() {
                24000010, 24000015, 24000020, 24000030, 24000035, 24000040
            };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(29, "（製）燃料費", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 25000060 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(30, "（製）地代家賃＋（製）租税公課", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 25000110, 25000160 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(31, "B/S 資産の部合計", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.ASSET_TOTAL_ASSET) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(32, "未収利息", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 11150050 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(33, "B/S 負債の部合計", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.LIABILITY_LIABILITY_TOTAL) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(34, "個人借入金", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 
                12120025, 12120026, 12200045, 12200046
            };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(35, "その他借入金", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 12120010, 12120030, 12200040 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(36, "（製）地代家賃", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 25000110 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(37, "地代家賃", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeList = new List<int>() { 27002030 };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(38, "特別利益", DrCrMode.Cr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SPECIAL_PROFIT) };
            collection.Add(gaikyosyoCore);

            gaikyosyoCore = CreateGaikyosyoCore(39, "特別損失", DrCrMode.Dr);
            gaikyosyoCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SPECIAL_LOSS) };
            collection.Add(gaikyosyoCore);

            return collection;
        }

        /// <summary>
        /// DB抽出結果から出力するデータを計算します
        /// </summary>
        /// <param name="selectResultList">DB抽出結果</param>
        /// <returns></returns>
        private List<BEGaikyosyo> CalculateGaikyosyo(List<GaikyosyoSelectResult> selectResultList)
        {
            List<BEGaikyosyoCore> gaikyosyoCoreList = GetGaikyosyoCoreList();

            //合算
            selectResultList.ForEach(selectResult =>
            {
                // isAdd is reset for each line, so a match on one line does not carry into the
                // next.
                bool isAdd = false;
                gaikyosyoCoreList.ForEach(core =>
                {
                    //教えてたけにある科目属性a）
                    isAdd = false;
                    // The checks run in the order list, range, group, and each later check runs
                    // only if the earlier ones failed. The outcome is the same as an OR of the
                    // three rules, so reordering them changes nothing but the work done.
                    isAdd = core.KmkAttributeList.Contains(selectResult.KmkAttributeLinkNumber);
                    //教えてたけにある種別、又は范囲内で足し込むb），c）
                    if (!isAdd && core.KmkAttributeRangeList.Count > 0)
                    {
                        // Only positions 0 and 1 are read. The Count > 0 guard relies on every
                        // non-empty range list holding both bounds.
                        if (core.KmkAttributeRangeList[0] <= selectResult.KmkAttributeLinkNumber 
                            && selectResult.KmkAttributeLinkNumber <= core.KmkAttributeRangeList[1])
                        {
                            isAdd = true;
                        }
                    }
                    if (!isAdd)
                    {
                        foreach (long kmkAttributeGroup in core.KmkAttributeGroupList)
                        {
                            // This is a mask test: every bit of the group value must be set in the
                            // row's GroupType. With a group value of binary 0110, a GroupType of
                            // 1110 matches and one of 0100 does not.
                            if ((selectResult.KmkAttributeGroupType & kmkAttributeGroup) == kmkAttributeGroup)
                            {
                                //科目属性のグループ種別にヒットしてたとき
                                isAdd = true;
                                break;
                            }
                        }
                    }

                    if (isAdd)
                    {
                        // Kingaku is debit minus credit. A Dr line adds it as it is, and a Cr line
                        // adds its negation, so a Kingaku of -200 adds 200 to a Cr line. Any other
                        // DrCrMode value leaves Money unchanged even though the row matched.
                        switch (core.DrCrMode)
                        {
                            case DrCrMode.Dr:
                                core.Money += selectResult.Kingaku;
                                break;
                            case DrCrMode.Cr:
                                core.Money += selectResult.Kingaku * -1;
                                break;
                            default:
                                break;
                        }
                    }
                });
            });

            //ゼロを除く
            List<BEGaikyosyo> collection = new List<BEGaikyosyo>();
            // Only lines with a non-zero total are output, kept in the fixed list order. A line
            // whose matched amounts cancel out to exactly 0 is dropped as well, just like a line
            // that matched nothing.
            gaikyosyoCoreList.ForEach(core =>
            {
                if (!core.Money.Equals(0))
                {
                    BEGaikyosyo gaikyosyo = new BEGaikyosyo();
                    gaikyosyo.GaikyoIndex = core.Index;
                    gaikyosyo.GaikyoName = core.Name;
                    gaikyosyo.GaikyoKingaku = core.Money;
                    collection.Add(gaikyosyo);
                }
            });
            return collection;
        }
        #endregion

        #region く月表を取得するクエリ
        #region 抽出結果
        /// <summary>
        /// Holds one row of the monthly query. GetsujiKingaku0 carries the PastZan amount, columns
        /// 1 to 12 carry the per-range amounts, and GetsujiKingakuAll carries the whole dated
        /// amount.
        /// </summary>
        private class GetsujiSelectResult
        {
            public int KmkAttributeLinkNumber { get; set; }
            public long KmkAttributeGroupType { get; set; }
            public decimal GetsujiKingaku0 { get; set; }
            public decimal GetsujiKingaku1 { get; set; }
            public decimal GetsujiKingaku2 { get; set; }
            public decimal GetsujiKingaku3 { get; set; }
            public decimal GetsujiKingaku4 { get; set; }
            public decimal GetsujiKingaku5 { get; set; }
            public decimal GetsujiKingaku6 { get; set; }
            public decimal GetsujiKingaku7 { get; set; }
            public decimal GetsujiKingaku8 { get; set; }
            public decimal GetsujiKingaku9 { get; set; }
            public decimal GetsujiKingaku10 { get; set; }
            public decimal GetsujiKingaku11 { get; set; }
            public decimal GetsujiKingaku12 { get; set; }
            public decimal GetsujiKingakuAll { get; set; }
        }
        #endregion

        #region コア
        /// <summary>
        /// Monthly counterpart of BEGaikyosyoCore, with the same three matching rules. MoneyZen
        /// accumulates GetsujiKingaku0, Money1 to Money12 accumulate the range columns, and
        /// MoneyAll accumulates the total column.
        /// </summary>
        private class BEGetsujiCore
        {
            public BEGetsujiCore()
            {
                KmkAttributeList = new List<int>();
                KmkAttributeRangeList = new List<int>();
                KmkAttributeGroupList = new List<long>();
            }
            public short Index { get; set; }
            public List<int> KmkAttributeList { get; set; }
            public List<int> KmkAttributeRangeList { get; set; }
            public List<long> KmkAttributeGroupList { get; set; }
            public DrCrMode DrCrMode { get; set; }
            public string Name { get; set; }
            public decimal MoneyZen { get; set; }
            public decimal Money1 { get; set; }
            public decimal Money2 { get; set; }
            public decimal Money3 { get; set; }
            public decimal Money4 { get; set; }
            public decimal Money5 { get; set; }
            public decimal Money6 { get; set; }
            public decimal Money7 { get; set; }
            public decimal Money8 { get; set; }
            public decimal Money9 { get; set; }
            public decimal Money10 { get; set; }
            public decimal Money11 { get; set; }
            public decimal Money12 { get; set; }
            public decimal MoneyAll { get; set; }
        }
        #endregion

        /// <summary>
        /// く月表を取得します
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns></returns>
        [TransactionSupport(TransactionMode.Nothing)]
        [MethodException(ExceptionVerbType.ReturnsMessage)]
        public virtual List<BEGetsuji> SelectGetsuji(BEAccCondition beCondition)
        {
            // The MonthRange rows are read first because the query text itself contains one CASE
            // column per range. The SQL therefore changes whenever the active MonthRange rows
            // change.
            string query = GetGetsujiQuery(beCondition, SelectOuterMonthlyCore());  
            Database db = new Database();
            List<GetsujiSelectResult> listResult = new List<GetsujiSelectResult>();
            using (IDataReader reader = db.ExecuteReader(query, CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    listResult.Add(CreateFromReaderGetsuji(reader));
                }
            }
            // The reader is closed before CalculateGetsuji runs, which folds the rows into the
            // fixed line list.
            return CalculateGetsuji(listResult);
        }

        /// <summary>
        /// く月表の金額計算クエリを取得します
        /// </summary>
        /// <param name="isInTax">税込みフラグ</param>
        /// <returns>く月表の金額計算クエリ</returns>
        protected virtual string GetCalculateMoneyQueryForGetsuji(bool isInTax)
        {
            // By default this uses the shared expression. Because it is virtual, a derived class
            // can change the amount used in every monthly column without affecting the summary or
            // breakdown queries.
            return GetCalculateMoneyQuery(isInTax);
        }

        /// <summary>
        /// く月表を取得するクエリを取得します
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>く月表を取得するクエリ</returns>
        protected virtual string GetGetsujiQuery(BEAccCondition beCondition, List<OuterMonthlyCore> outerMonthCoreList)
        {
            #region クエリ作成
            StringBuilder queryString = new StringBuilder();
            queryString.Append("SELECT");
            // The outer SELECT always names Kingaku0 to Kingaku12 and KingakuAll. Both union
            // branches must therefore produce exactly these columns, in this order, with
            // MONEY-compatible types.
            queryString.Append(" Kmk.KmkAttributeLinkNumber AS KmkAttributeLinkNumber, KmkAttribute.GroupType AS KmkAttributeGroupType,");
            queryString.Append(" SUM(Kingaku0) AS GetsujiKingaku0, SUM(Kingaku1) AS GetsujiKingaku1, SUM(Kingaku2) AS GetsujiKingaku2, SUM(Kingaku3) AS GetsujiKingaku3, SUM(Kingaku4) AS GetsujiKingaku4,");
            queryString.Append(" SUM(Kingaku5) AS GetsujiKingaku5, SUM(Kingaku6) AS GetsujiKingaku6, SUM(Kingaku7) AS GetsujiKingaku7, SUM(Kingaku8) AS GetsujiKingaku8, SUM(Kingaku9) AS GetsujiKingaku9,");
            queryString.Append(" SUM(Kingaku10) AS GetsujiKingaku10, SUM(Kingaku11) AS GetsujiKingaku11, SUM(Kingaku12) AS GetsujiKingaku12, SUM(KingakuAll) AS GetsujiKingakuAll");
            queryString.Append(" FROM");
            //前年分の繰越金額
            queryString.AppendFormat(" (SELECT PastZan.KmkId AS KmkId, {0}", GetCalculateMoneyQueryForGetsuji(beCondition.OtherCondition.IsInTax));
            queryString.Append(" AS Kingaku0,");
            queryString.Append(" CAST(0 AS MONEY) AS Kingaku1, CAST(0 AS MONEY) AS Kingaku2, CAST(0 AS MONEY) AS Kingaku3, CAST(0 AS MONEY) AS Kingaku4,");
            queryString.Append(" CAST(0 AS MONEY) AS Kingaku5, CAST(0 AS MONEY) AS Kingaku6, CAST(0 AS MONEY) AS Kingaku7, CAST(0 AS MONEY) AS Kingaku8,");
            queryString.Append(" CAST(0 AS MONEY) AS Kingaku9, CAST(0 AS MONEY) AS Kingaku10, CAST(0 AS MONEY) AS Kingaku11, CAST(0 AS MONEY) AS Kingaku12, CAST(0 AS MONEY) AS KingakuAll");
            queryString.Append(" FROM PastZan");
            queryString.Append(" WHERE YearBefore = 1 AND Month > 0 AND ManageClass = 0 AND PastZan.HojoId IS NULL");   // 共有科目
            queryString.Append(" UNION ALL");
            //当期く月別金額
            queryString.Append(" SELECT");
            // The second branch takes dated DateZan rows. Kingaku0 is zero here, so carried-over
            // amounts and current-period amounts stay in separate columns.
            queryString.Append(" DateZan.KmkId AS KmkId, CAST(0 AS MONEY) AS Kingaku0,");
            // count holds the number of the next month column to be written, starting at 1.
            int count = 1;
            //く月別抽出金額
            outerMonthCoreList.ForEach(outerMonthlyCore =>
            {
                // A row adds its amount only to a column whose range contains its Date, inclusive
                // at both ends. If ranges overlapped, one row would count in each of them. With
                // three ranges this writes Kingaku1 to Kingaku3, and the loop below pads Kingaku4
                // to Kingaku12.
                queryString.AppendFormat(" CASE WHEN Date BETWEEN {0} AND {1} THEN {2} ELSE CAST(0 AS MONEY) END AS Kingaku{3},",
                    outerMonthlyCore.FromDate, outerMonthlyCore.ToDate, GetCalculateMoneyQueryForGetsuji(beCondition.OtherCondition.IsInTax), count++);
            });
            //0埋め
            while (count <= 12)
            {
                // Pads each month column that has no range with a MONEY zero, so the branch still
                // has 12 month columns. It matches the first branch only when MonthRange has at
                // most 12 active rows, because each extra range would add Kingaku13 and beyond.
                queryString.AppendFormat(" CAST(0 AS MONEY) AS Kingaku{0},", count++);
            }
            //年全体(WARNING:くの金額と合算してはいけない)
            queryString.AppendFormat(" {0} AS KingakuAll", GetCalculateMoneyQueryForGetsuji(beCondition.OtherCondition.IsInTax));
            queryString.Append(" FROM DateZan");
            // KingakuAll uses the same date filter as the month columns. It therefore also
            // includes dated rows that fall outside every range but on or before CalcDateTo.
            queryString.Append(" WHERE Date > 0 AND");
            queryString.Append(GetCalcDateToQuery(beCondition.CalcDateTo));
            queryString.Append(" ManageClass = 0"); // 共有科目
            queryString.Append(") AllDateZan");
            queryString.Append(" INNER JOIN Kmk ON AllDateZan.KmkId = Kmk.Id");
            queryString.Append(" LEFT OUTER JOIN KmkAttribute ON Kmk.KmkAttributeLinkNumber = KmkAttribute.LinkNumber");   // 科目属性
            queryString.Append(" GROUP BY Kmk.KmkAttributeLinkNumber, KmkAttribute.GroupType");
            // ★属性番号順に並び替え
            queryString.Append(" ORDER BY KmkAttributeLinkNumber");
            #endregion

            return queryString.ToString();
        }

        /// <summary>
        /// く月表レコードクラスを作成します
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private GetsujiSelectResult CreateFromReaderGetsuji(IDataReader reader)
        {
            GetsujiSelectResult result = new GetsujiSelectResult();
            int c = 0;
            result.KmkAttributeLinkNumber = reader.GetInt32(c++);
            // The same NULL rule applies as in the summary reader: a missing KmkAttribute row
            // gives GroupType 0. The remaining 14 amount columns are read in SELECT order.
            result.KmkAttributeGroupType = reader.IsDBNull(c) ? 0 : reader.GetInt64(c);
            c++;
            result.GetsujiKingaku0 = reader.GetDecimal(c++);
            result.GetsujiKingaku1 = reader.GetDecimal(c++);
            result.GetsujiKingaku2 = reader.GetDecimal(c++);
            result.GetsujiKingaku3 = reader.GetDecimal(c++);
            result.GetsujiKingaku4 = reader.GetDecimal(c++);
            result.GetsujiKingaku5= reader.GetDecimal(c++);
            result.GetsujiKingaku6 = reader.GetDecimal(c++);
            result.GetsujiKingaku7 = reader.GetDecimal(c++);
            result.GetsujiKingaku8 = reader.GetDecimal(c++);
            result.GetsujiKingaku9 = reader.GetDecimal(c++);
            result.GetsujiKingaku10 = reader.GetDecimal(c++);
            result.GetsujiKingaku11 = reader.GetDecimal(c++);
            result.GetsujiKingaku12 = reader.GetDecimal(c++);
            result.GetsujiKingakuAll = reader.GetDecimal(c++);
            return result;
        }

        /// <summary>
        /// く月表コアを作成します
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private BEGetsujiCore CreateGetsujiCore(short index, string name, DrCrMode drCrMode)
        {
            BEGetsujiCore getsujiCore = new BEGetsujiCore();
            getsujiCore.Index = index;
            getsujiCore.Name = name;
            getsujiCore.DrCrMode = drCrMode;

            return getsujiCore;
        }

        /// <summary>
        /// 出力設定情報を取得します
        /// </summary>
        /// <returns></returns>
        private List<BEGetsujiCore> GetGetsujiCoreList()
        {
            // The list is built fresh on every call for the same reason as the summary list. It
            // holds ten lines with indices 0 to 9.
            List<BEGetsujiCore> collection = new List<BEGetsujiCore>();
            BEGetsujiCore getsujiCore = CreateGetsujiCore(0, "売上高", DrCrMode.Cr);
            getsujiCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_SALES) };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(1, "仕入高", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 22100020, 22100030, 22100040, 22100050, 22100060 };
            getsujiCore.KmkAttributeRangeList = new List<int>() { 23000000, 26999999 };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(2, "材料仕入高(材料費)", DrCrMode.Dr);
            getsujiCore.KmkAttributeGroupList = new List<long>() { 
                KmkAttributeGroupTool.GetGroupType(1, KmkAttributeGroupType.DEFINITION_MATERIAL) };                
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(3, "燃料費", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 27002220 };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(4, "（製）外注加工費", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 24500010 };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(5, "外注加工費", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 27002010 };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(6, "旅費交通費", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 27002090 };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(7, "広告宣伝費", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 27000020 };
            collection.Add(getsujiCore);

            // A row with any of these 12 link numbers is added to this line once, even though the
            // list spans two separate number blocks.
            getsujiCore = CreateGetsujiCore(8, "人件費", DrCrMode.Dr);
            getsujiCore.KmkAttributeList = new List<int>() { 
                27001010, 27001015, 27001020, 27001030, 27001035, 27001070, 
                24000010, 24000015, 24000020, 24000030, 24000035, 24000040 };
            collection.Add(getsujiCore);

            getsujiCore = CreateGetsujiCore(9, "源泉徴収税額", DrCrMode.Cr);
            getsujiCore.KmkAttributeList = new List<int>() { 12120200 };
            collection.Add(getsujiCore);

            return collection;
        }

        /// <summary>
        /// DB抽出結果からく月表の出力リストを作成します
        /// </summary>
        /// <param name="selectResultList">DB抽出結果</param>
        /// <returns></returns>
        private List<BEGetsuji> CalculateGetsuji(List<GetsujiSelectResult> selectResultList)
        {
            List<BEGetsujiCore> getsujiCoreList = GetGetsujiCoreList();

            //合算
            selectResultList.ForEach(selectResult =>
            {
                bool isAdd = false;
                getsujiCoreList.ForEach(core =>
                {
                    //教えてたけにある科目属性a）
                    isAdd = false;
                    // Matching follows the same order and rules as CalculateGaikyosyo. The
                    // difference is that a match adds all 14 columns at once.
                    isAdd = core.KmkAttributeList.Contains(selectResult.KmkAttributeLinkNumber);
                    //教えてたけにある種別、又は范囲内で足し込むb），c）
                    if (!isAdd && core.KmkAttributeRangeList.Count > 0)
                    {
                        if (core.KmkAttributeRangeList[0] <= selectResult.KmkAttributeLinkNumber
                            && selectResult.KmkAttributeLinkNumber <= core.KmkAttributeRangeList[1])
                        {
                            isAdd = true;
                        }
                    }
                    if (!isAdd)
                    {
                        foreach (long kmkAttributeGroup in core.KmkAttributeGroupList)
                        {
                            if ((selectResult.KmkAttributeGroupType & kmkAttributeGroup) == kmkAttributeGroup)
                            {
                                //科目属性のグループ種別にヒットしてたとき
                                isAdd = true;
                                break;
                            }
                        }
                    }

                    if (isAdd)
                    {
                        // Each column is added or negated on its own. For a Cr line, a Kingaku3 of
                        // -50 and a Kingaku4 of 20 become +50 and -20.
                        switch (core.DrCrMode)
                        {
                            case DrCrMode.Dr:
                                core.MoneyZen += selectResult.GetsujiKingaku0;
                                core.Money1 += selectResult.GetsujiKingaku1;
                                core.Money2 += selectResult.GetsujiKingaku2;
                                core.Money3 += selectResult.GetsujiKingaku3;
                                core.Money4 += selectResult.GetsujiKingaku4;
                                core.Money5 += selectResult.GetsujiKingaku5;
                                core.Money6 += selectResult.GetsujiKingaku6;
                                core.Money7 += selectResult.GetsujiKingaku7;
                                core.Money8 += selectResult.GetsujiKingaku8;
                                core.Money9 += selectResult.GetsujiKingaku9;
                                core.Money10 += selectResult.GetsujiKingaku10;
                                core.Money11 += selectResult.GetsujiKingaku11;
                                core.Money12 += selectResult.GetsujiKingaku12;
                                core.MoneyAll += selectResult.GetsujiKingakuAll;
                                break;
                            case DrCrMode.Cr:
                                core.MoneyZen += selectResult.GetsujiKingaku0 * -1;
                                core.Money1 += selectResult.GetsujiKingaku1 * -1;
                                core.Money2 += selectResult.GetsujiKingaku2 * -1;
                                core.Money3 += selectResult.GetsujiKingaku3 * -1;
                                core.Money4 += selectResult.GetsujiKingaku4 * -1;
                                core.Money5 += selectResult.GetsujiKingaku5 * -1;
                                core.Money6 += selectResult.GetsujiKingaku6 * -1;
                                core.Money7 += selectResult.GetsujiKingaku7 * -1;
                                core.Money8 += selectResult.GetsujiKingaku8 * -1;
                                core.Money9 += selectResult.GetsujiKingaku9 * -1;
                                core.Money10 += selectResult.GetsujiKingaku10 * -1;
                                core.Money11 += selectResult.GetsujiKingaku11 * -1;
                                core.Money12 += selectResult.GetsujiKingaku12 * -1;
                                core.MoneyAll += selectResult.GetsujiKingakuAll * -1;
                                break;
                            default:
                                break;
                        }
                    }
                });
            });

            //ゼロを除く
            List<BEGetsuji> collection = new List<BEGetsuji>();
            getsujiCoreList.ForEach(core =>
            {
                // A line is output if any one of its 14 totals is non-zero. Only lines that are
                // zero in every column are dropped.
                if (!core.MoneyZen.Equals(0) || !core.Money1.Equals(0) || !core.Money2.Equals(0) || !core.Money3.Equals(0)
                    || !core.Money4.Equals(0) || !core.Money5.Equals(0) || !core.Money6.Equals(0) || !core.Money7.Equals(0)
                    || !core.Money8.Equals(0) || !core.Money9.Equals(0) || !core.Money10.Equals(0) || !core.Money11.Equals(0)
                    || !core.Money12.Equals(0) || !core.MoneyAll.Equals(0))
                {
                    BEGetsuji getsuji = new BEGetsuji();
                    getsuji.GetsujiIndex = core.Index;
                    getsuji.GetsujiName = core.Name;
                    getsuji.GetsujiKingaku0 = core.MoneyZen;
                    getsuji.GetsujiKingaku1 = core.Money1;
                    getsuji.GetsujiKingaku2 = core.Money2;
                    getsuji.GetsujiKingaku3 = core.Money3;
                    getsuji.GetsujiKingaku4 = core.Money4;
                    getsuji.GetsujiKingaku5 = core.Money5;
                    getsuji.GetsujiKingaku6 = core.Money6;
                    getsuji.GetsujiKingaku7 = core.Money7;
                    getsuji.GetsujiKingaku8 = core.Money8;
                    getsuji.GetsujiKingaku9 = core.Money9;
                    getsuji.GetsujiKingaku10 = core.Money10;
                    getsuji.GetsujiKingaku11 = core.Money11;
                    getsuji.GetsujiKingaku12 = core.Money12;
                    getsuji.GetsujiKingakuAll= core.MoneyAll;
                    collection.Add(getsuji);
                }
            });
            return collection;
        }
        #endregion

        #region 内訳表を取得するクエリ
        /// <summary>
        /// 法人関連付け支援ツールで内訳データ抽出の「法人番号」に該当する項目をSELECTに出力するクエリ
        /// </summary>
        /// <returns></returns>
        protected virtual string GetHojoAddressQuery()
        {
            // Must yield exactly one column followed by a comma, because every caller appends the
            // next column right after it and CreateFromReaderUchiwake reads HojoAddress by
            // position. ISNULL turns each missing address part into an empty string before the two
            // parts are joined.
            return " ISNULL(HojoUnion.Address1, '') + ISNULL(HojoUnion.Address2, '') AS HojoAddress,";
        }
        /// <summary>
        /// Selects Date = 0 balances that carry a HojoId. {0} receives the amount expression from
        /// GetCalculateMoneyQuery.
        /// </summary>
        private const string Query_Uchiwake_KmkHojoZan
            = " SELECT KmkId, HojoId, {0} AS AllMoney FROM DateZan WHERE Date = 0 AND BuId IS NULL AND HojoId IS NOT NULL AND ManageClass = 0";
        /// <summary>
        /// Selects Date = 0 balances with no HojoId, and only for accounts that have no Hojo rows
        /// at all. An account that has sub-entries contributes its Date = 0 amounts only through
        /// the HojoId branch.
        /// </summary>
        private const string Query_Uchiwake_KmkZan
            = " SELECT KmkId, HojoId, {0} AS AllMoney FROM DateZan WHERE Date = 0 AND BuId IS NULL AND HojoId IS NULL AND ManageClass = 0"
            + " AND NOT EXISTS (SELECT KmkId FROM Hojo WHERE DateZan.KmkId = Hojo.KmkId)";

        /// <summary>
        /// 内訳表を取得します
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns></returns>
        [TransactionSupport(TransactionMode.Nothing)]
        [MethodException(ExceptionVerbType.ReturnsMessage)]
        public virtual List<BEUchiwake> SelectUchiwake(BEAccCondition beCondition)
        {
            // The type in the condition drives both the query shape and the reader mapping.
            // Passing the same value to both keeps the column positions aligned.
            string query = GetUchiwakeQuery(beCondition);
            Database db = new Database();
            List<BEUchiwake> collection = new List<BEUchiwake>();
            using (IDataReader reader = db.ExecuteReader(query, CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    collection.Add(CreateFromReaderUchiwake(reader, beCondition.LinkHoujinCalcType));
                }
            }
            return collection;
        }

        /// <summary>
        /// 内訳表を取得するクエリを取得します
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns></returns>
        private string GetUchiwakeQuery(BEAccCondition beCondition)
        {
            #region クエリ作成
            StringBuilder q = new StringBuilder();
            // Each case produces a different column list. CreateFromReaderUchiwake uses the same
            // case grouping, so both switches must be changed together.
            switch (beCondition.LinkHoujinCalcType)
            {
                #region 補助①～種別四・補助⑨～取引先種別⑩以外
                case LinkHoujinCalcType.HojoTypeGroupByKmk1:
                case LinkHoujinCalcType.HojoTypeGroupByKmk2:
                case LinkHoujinCalcType.HojoTypeGroupByKmk3:
                case LinkHoujinCalcType.HojoTypeGroupByKmk4:
                    q.Append("SELECT");
                    q.Append(" Kmk.Code AS KmkCode, Kmk.Name AS KmkName, HojoUnion.Code AS HojoCode, HojoUnion.Name AS HojoName,");
                    q.Append(GetHojoAddressQuery());
                    // KmkIdから科目借方貸方を見て符号を調整して出力
                    q.Append(" (3-(2*Kmk.DrCrMode)) * AllMoney AS Kingaku, Kmk.FormalName AS KmkFormalName, HojoUnion.FormalName AS HojoFormalName");
                    q.Append(" FROM");
                    // Balances are summed per account and sub-entry across the three union
                    // branches before any filtering. The zero filter below therefore applies to
                    // the net amount.
                    q.Append(" (SELECT KmkId, HojoId, SUM(AllMoney) AS AllMoney"); //SelectAttribute[科目,補助]
                    q.Append(" FROM");
                    q.Append(" (");
                    // Dated rows come from GetCalculateZanQuery with HojoId selected, so their
                    // column list matches that of the two Date = 0 branches.
                    q.Append(GetCalculateZanQuery(beCondition, true));
                    q.Append(" UNION ALL");
                    q.AppendFormat(Query_Uchiwake_KmkHojoZan, GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    // In this shape, Date = 0 rows with a HojoId are further limited to accounts
                    // that have Hojo rows.
                    q.Append(" AND EXISTS (SELECT KmkId FROM Hojo WHERE DateZan.KmkId = Hojo.KmkId)");
                    q.Append(" UNION ALL");
                    q.AppendFormat(Query_Uchiwake_KmkZan, GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    q.Append(") AllDateZan");
                    q.Append(" GROUP BY KmkId, HojoId");
                    q.Append(") SumDateZan");
                    // The join conditions keep only the link numbers for this type and drop sums
                    // equal to 0. Both filters sit in the ON clause of an inner join, so they act
                    // like WHERE conditions.
                    q.Append(" INNER JOIN Kmk ON SumDateZan.KmkId = Kmk.Id AND"); //条件科目属性関係
                    q.Append(GetKmkAttributeLinkNumberQuery(beCondition.LinkHoujinCalcType));
                    q.Append(" AND AllMoney <> 0");
                    // The left joins keep account-only rows, whose Hojo and HojoUnion columns come
                    // back NULL and which sort last.
                    q.Append(" LEFT OUTER JOIN Hojo ON SumDateZan.HojoId = Hojo.Id AND SumDateZan.KmkId = Hojo.KmkId"); //内訳出力用
                    q.Append(" LEFT OUTER JOIN HojoUnion ON Hojo.HojoUnionId = HojoUnion.Id");
                    q.Append(" ORDER BY");
                    //補助IDを空の科目財を最後に持ってくる
                    q.Append(" CASE WHEN HojoId IS NULL THEN 1 ELSE 0 END, Kmk.Code, HojoUnion.Code");
                    break;
                #endregion

                #region 補助⑤～種別八
                case LinkHoujinCalcType.HojoGroupByHojoCodeTypeGroup1:
                case LinkHoujinCalcType.HojoGroupByHojoCodeTypeGroup2:
                    q.Append("SELECT");
                    q.Append(" HojoUnion.Code AS HojoCode, HojoUnion.Name AS HojoName,");
                    q.Append(GetHojoAddressQuery());
                    // The outer level sums per HojoUnion, so several Hojo rows that point to the
                    // same HojoUnion fold into one output line.
                    q.Append(" SUM(SumDateZan.Kingaku) AS Kingaku, HojoUnion.FormalName AS HojoFormalName");
                    q.Append(" FROM");
                    // KmkIdから科目借方貸方を見て符号を調整して出力
                    q.Append(" (SELECT HojoId, (3-(2 * Kmk.DrCrMode)) * SUM(AllMoney) AS Kingaku");	//SelectAttribute[補助,金額]
                    q.Append(" FROM");
                    q.Append(" (");
                    q.Append(GetCalculateZanQuery(beCondition, true));
                    q.Append(" UNION ALL");
                    q.AppendFormat(Query_Uchiwake_KmkHojoZan, GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    q.Append(" AND EXISTS (SELECT KmkId FROM Hojo WHERE DateZan.KmkId = Hojo.KmkId)");
                    q.Append(" UNION ALL");
                    q.AppendFormat(Query_Uchiwake_KmkZan, GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    q.Append(") AllDateZan");
                    q.Append(" INNER JOIN Kmk ON AllDateZan.KmkId = Kmk.Id AND ");	//条件科目属性
                    q.Append(GetKmkAttributeLinkNumberQuery(beCondition.LinkHoujinCalcType));
                    q.Append(" AND AllMoney <> 0");
                    q.Append(" GROUP BY HojoId, Kmk.DrCrMode");
                    q.Append(" ) SumDateZan");
                    q.Append(" LEFT OUTER JOIN Hojo ON SumDateZan.HojoId = Hojo.Id");
                    q.Append(" LEFT OUTER JOIN HojoUnion ON Hojo.HojoUnionId = HojoUnion.Id");
                    // HojoIds whose signed total is 0 are dropped before the per-HojoUnion sum.
                    // Rows with no Hojo match get NULL HojoUnion columns, are grouped together and
                    // sort last.
                    q.Append(" WHERE Kingaku <> 0");
                    q.Append(" GROUP BY HojoUnion.Code, HojoUnion.Name, HojoUnion.Address1, HojoUnion.Address2, HojoUnion.FormalName");
                    q.Append(" ORDER BY");
                    q.Append(" CASE WHEN HojoUnion.Code IS NULL THEN 1 ELSE 0 END, HojoUnion.Code, HojoUnion.Name");
                    break;
                #endregion

                #region 種別一～種別三・科目毎と種別五以外
                case LinkHoujinCalcType.ByKmkTypeGroup1:
                case LinkHoujinCalcType.ByKmkTypeGroup2:
                case LinkHoujinCalcType.ByKmkTypeGroup3:
                    q.Append("SELECT");
                    // No HojoId is selected at any level: the dated branch is built without it,
                    // and the Date = 0 branch takes only rows with no HojoId. The result has one
                    // line per account, in account code order.
                    q.Append(" Kmk.Code AS KmkCode, Kmk.Name AS KmkName, (3 - (2 * Kmk.DrCrMode)) * AllMoney AS Kingaku, Kmk.FormalName AS KmkFormalName");
                    //条件科目属性
                    q.Append(" FROM");
                    q.Append(" (SELECT KmkId, SUM(AllMoney) AS AllMoney");
                    q.Append(" FROM");
                    q.Append(" (");
                    q.Append(GetCalculateZanQuery(beCondition, false));
                    q.Append(" UNION ALL");
                    q.AppendFormat(" SELECT KmkId, {0} AS AllMoney", GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    q.Append(" FROM DateZan");
                    q.Append(" WHERE Date = 0 AND BuId IS NULL AND HojoId IS NULL AND ManageClass = 0"); // 共有科目のみ
                    q.Append(") AllDateZan");
                    q.Append(" GROUP BY KmkId");
                    q.Append(") SumDateZan");
                    q.Append(" INNER JOIN Kmk ON SumDateZan.KmkId = Kmk.Id AND");
                    q.Append(GetKmkAttributeLinkNumberQuery(beCondition.LinkHoujinCalcType));
                    q.Append(" AND AllMoney <> 0");
                    // ★科目コード順で並び替え
                    q.Append(" ORDER BY Kmk.Code");
                    break;
                #endregion

                #region 種別九
                case LinkHoujinCalcType.ByKmkTypeGroup4:
                    q.Append("SELECT");
                    q.Append(" Kmk.Code AS KmkCode, Kmk.Name AS KmkName,");
                    q.Append(" HojoUnion.Code AS HojoCode, HojoUnion.Name AS HojoName,");
                    q.Append(GetHojoAddressQuery());
                    // 銀行ID関係
                    q.Append(" Bank.Code AS BkBankCode, BankBranch.Code AS BkBlanchCode,");
                    q.Append(" Bank.Name AS BkBankName, BankBranch.Name AS BkBlanchName,");
                    q.Append(" BankAccount.AccountKind AS BkAccountClass, BankAccount.AccountNumber AS BkAccountNum,");
                    // KmkIdから科目借方貸方を見て符号を調整して出力
                    q.Append(" (3 - (2 * Kmk.DrCrMode)) * AllMoney AS Kingaku,");
                    q.Append(" Kmk.FormalName AS KmkFormalName, HojoUnion.FormalName AS HojoFormalName");
                    q.Append(" FROM");
                    q.Append(" (SELECT KmkId, HojoId, SUM(AllMoney) AS AllMoney");
                    q.Append(" FROM");
                    q.Append(" (");
                    // Unlike the first shape, the HojoId branch here is not limited by an EXISTS
                    // check on Hojo.
                    q.Append(GetCalculateZanQuery(beCondition, true));
                    q.Append(" UNION ALL");
                    q.AppendFormat(Query_Uchiwake_KmkHojoZan, GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    q.Append(" UNION ALL");
                    q.AppendFormat(Query_Uchiwake_KmkZan, GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
                    q.Append(") AllDateZan");
                    q.Append(" GROUP BY KmkId, HojoId");
                    q.Append(") SumDateZan");
                    q.Append(" INNER JOIN Kmk ON SumDateZan.KmkId = Kmk.Id AND");          //条件科目属性
                    q.Append(GetKmkAttributeLinkNumberQuery(beCondition.LinkHoujinCalcType));
                    q.Append(" AND AllMoney <> 0"); // 残高ゼロは除外
                    q.Append(" LEFT OUTER JOIN Hojo ON SumDateZan.HojoId = Hojo.Id AND SumDateZan.KmkId = Hojo.KmkId"); //内訳出力用
                    q.Append(" LEFT OUTER JOIN HojoUnion ON Hojo.HojoUnionId = HojoUnion.Id");
                    // These joins can fan out. A HojoUnion with several BankTransfer rows yields
                    // one output line per transfer row, each repeating the same balance. Rows
                    // without bank data keep NULL bank columns.
                    q.Append(" LEFT OUTER JOIN BankTransfer ON HojoUnion.Id = BankTransfer.HojoUnionId");
                    q.Append(" LEFT OUTER JOIN BankAccount ON BankTransfer.BankAccountId = BankAccount.Id");
                    q.Append(" LEFT OUTER JOIN Bank ON BankAccount.BankId = Bank.Id");
                    q.Append(" LEFT OUTER JOIN BankBranch ON BankAccount.BankBranchId = BankBranch.Id");
                    // ★銀行コード、支店コード、科目コード、補助コード順で並び替え
                    q.Append(" ORDER BY");
                    // ★銀行IDが空の行を最後に持ってくる
                    q.Append(" CASE WHEN Bank.Code IS NULL THEN 1 ELSE 0 END,");
                    // ★補助IDが空の行を最後に持ってくる
                    q.Append(" CASE WHEN HojoId IS NULL THEN 1 ELSE 0 END,");
                    q.Append(" Bank.Code, BankBranch.Code, Kmk.Code, HojoUnion.Code");
                    break;
                #endregion
                default:
                    // Any type not listed throws before a query is built, so an unlisted
                    // LinkHoujinCalcType never reaches the database.
                    throw new TormetoArgumentException("想定外のLinkHoujinCalcTypeが指定されました。");
            }
            #endregion

            return q.ToString();
        }

        /// <summary>
        /// 残高を計算するクエリを取得します
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="isSelectHojo">補助IDを出力する場合はTrue、しない場合はFalse</param>
        /// <returns></returns>
        private string GetCalculateZanQuery(BEAccCondition beCondition, bool isSelectHojo)
        {
            // Covers dated rows only, with the same optional CalcDateTo bound as the other
            // queries. isSelectHojo must match the column list of the branches it is unioned with:
            // KmkId, HojoId, AllMoney, or KmkId, AllMoney.
            StringBuilder q = new StringBuilder();
            q.Append("SELECT KmkId,");
            if (isSelectHojo)
            {
                q.Append(" HojoId,");
            }
            q.AppendFormat(" {0} AS AllMoney", GetCalculateMoneyQuery(beCondition.OtherCondition.IsInTax));
            q.Append(" FROM DateZan");
            q.Append(" WHERE Date > 0 AND");
            q.Append(GetCalcDateToQuery(beCondition.CalcDateTo));
            q.Append(" ManageClass = 0"); // 共有科目
            return q.ToString();
        }

        /// <summary>
        /// 条件科目属性リンク番号に関して、「コンマ区切りで繋げた」クエリを返します
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetKmkAttributeLinkNumberQuery(LinkHoujinCalcType type)
        {
            StringBuilder queryString = new StringBuilder();
            // For HojoTypeGroupByKmk1 this gives " Kmk.KmkAttributeLinkNumber IN (11120020,
            // 11150130)". Every supported type has at least two numbers, so the list is never
            // empty, and unsupported types throw inside GetKmkAttributeList.
            queryString.Append(" Kmk.KmkAttributeLinkNumber IN (");
            List<int> kmkAttributeList = GetKmkAttributeList(type);
            int count = 0;
            kmkAttributeList.ForEach(kmkAttributeLinkNumber =>
            {
                // count is the 1-based position of the current item. A separator follows every
                // item except the last.
                count ++;
                queryString.Append(kmkAttributeLinkNumber);
                if (count < kmkAttributeList.Count)
                {
                    queryString.Append(", ");
                }
            });
            queryString.Append(")");
            return queryString.ToString();
        }

        /// <summary>
        /// 抽出結果をBEに詰めます
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="type">集計単位</param>
        /// <returns></returns>
        private BEUchiwake CreateFromReaderUchiwake(IDataReader reader, LinkHoujinCalcType type)
        {
            // Reads by position, in exactly the order GetUchiwakeQuery selects for the same type.
            // Fields that a type does not select keep BEUchiwake's defaults.
            BEUchiwake uchiwake = new BEUchiwake();
            int c = 0;
            switch (type)
            {
                #region 補助①～種別四・補助⑨～取引先種別⑩以外
                case LinkHoujinCalcType.HojoTypeGroupByKmk1:
                case LinkHoujinCalcType.HojoTypeGroupByKmk2:
                case LinkHoujinCalcType.HojoTypeGroupByKmk3:
                case LinkHoujinCalcType.HojoTypeGroupByKmk4:
                    uchiwake.KmkCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.KmkName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoAddress = TableGateway.FromDBString(reader, c++);
                    uchiwake.Kingaku = reader.GetDecimal(c++);
                    uchiwake.KmkFormalName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoFormalName = TableGateway.FromDBString(reader, c++);
                    break;
                #endregion

                #region 補助⑤～種別八
                case LinkHoujinCalcType.HojoGroupByHojoCodeTypeGroup1:
                case LinkHoujinCalcType.HojoGroupByHojoCodeTypeGroup2:
                    // This shape selects only HojoUnion columns and the amount, so no account
                    // fields are filled.
                    uchiwake.HojoCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoAddress = TableGateway.FromDBString(reader, c++);
                    uchiwake.Kingaku = reader.GetDecimal(c++);
                    uchiwake.HojoFormalName = TableGateway.FromDBString(reader, c++);
                    break;
                #endregion

                #region 種別一～種別三・科目毎と種別五以外
                case LinkHoujinCalcType.ByKmkTypeGroup1:
                case LinkHoujinCalcType.ByKmkTypeGroup2:
                case LinkHoujinCalcType.ByKmkTypeGroup3:
                    uchiwake.KmkCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.KmkName = TableGateway.FromDBString(reader, c++);
                    uchiwake.Kingaku = reader.GetDecimal(c++);
                    uchiwake.KmkFormalName = TableGateway.FromDBString(reader, c++);
                    break;
                #endregion

                #region 種別九
                case LinkHoujinCalcType.ByKmkTypeGroup4:
                    uchiwake.KmkCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.KmkName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoAddress = TableGateway.FromDBString(reader, c++);
                    uchiwake.BkBankCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.BkBlanchCode = TableGateway.FromDBString(reader, c++);
                    uchiwake.BkBankName = TableGateway.FromDBString(reader, c++);
                    uchiwake.BkBlanchName = TableGateway.FromDBString(reader, c++);
                    // The account kind is read as a short and cast to AccountKind. It comes from
                    // the BankAccount left join.
                    uchiwake.BkAccountClass = (AccountKind)TableGateway.FromDBShort(reader, c++);
                    uchiwake.BkAccountNum = TableGateway.FromDBString(reader, c++);
                    uchiwake.Kingaku = reader.GetDecimal(c++);
                    uchiwake.KmkFormalName = TableGateway.FromDBString(reader, c++);
                    uchiwake.HojoFormalName = TableGateway.FromDBString(reader, c++);
                    break;
                #endregion

                default:
                    throw new TormetoArgumentException("想定外のLinkHoujinCalcTypeが指定されました。");
            }
            return uchiwake;
        }
        #endregion

        /// <summary>
        /// 集計単位によって使用する科目属性リンク番号を取得します
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private List<int> GetKmkAttributeList(LinkHoujinCalcType type)
        {
            // Maps each type to a fixed set of link numbers. GetKmkAttributeLinkNumberQuery is the
            // only caller, and it turns the list into the IN clause.
            List<int> kmkAttributeList = new List<int>();
            switch (type)
            {
                #region 補助①～種別四
                case LinkHoujinCalcType.HojoTypeGroupByKmk1:
                    kmkAttributeList.Add(11120020);
                    kmkAttributeList.Add(11150130);
                    break;
                case LinkHoujinCalcType.HojoTypeGroupByKmk2:
                    kmkAttributeList.Add(11150090);
                    kmkAttributeList.Add(11150020);
                    break;
                case LinkHoujinCalcType.HojoGroupByHojoCodeTypeGroup1:
                    kmkAttributeList.Add(11150060);
                    kmkAttributeList.Add(11150075);
                    kmkAttributeList.Add(11150076);
                    kmkAttributeList.Add(11230070);
                    kmkAttributeList.Add(11230080);
                    kmkAttributeList.Add(11230090);
                    break;
                case LinkHoujinCalcType.ByKmkTypeGroup1:
                    kmkAttributeList.Add(11140010);
                    kmkAttributeList.Add(11140020);
                    kmkAttributeList.Add(11140030);
                    kmkAttributeList.Add(11140040);
                    kmkAttributeList.Add(11140050);
                    kmkAttributeList.Add(11140060);
                    break;
                #endregion

                #region 補助⑤～種別八
                case LinkHoujinCalcType.HojoTypeGroupByKmk3:
                    kmkAttributeList.Add(12110020);
                    kmkAttributeList.Add(12120070);
                    kmkAttributeList.Add(12120150);
                    kmkAttributeList.Add(12200070);
                    kmkAttributeList.Add(12200130);
                    break;
                case LinkHoujinCalcType.HojoTypeGroupByKmk4:
                    kmkAttributeList.Add(12120410);
                    kmkAttributeList.Add(12120160);
                    kmkAttributeList.Add(12120180);
                    kmkAttributeList.Add(12120190);
                    kmkAttributeList.Add(12120200);
                    kmkAttributeList.Add(12120210);
                    kmkAttributeList.Add(12120220);
                    kmkAttributeList.Add(12120230);
                    kmkAttributeList.Add(12120240);
                    kmkAttributeList.Add(12200110);
                    break;
                case LinkHoujinCalcType.HojoGroupByHojoCodeTypeGroup2:
                    kmkAttributeList.Add(12120010);
                    kmkAttributeList.Add(12120025);
                    kmkAttributeList.Add(12120026);
                    kmkAttributeList.Add(12120030);
                    kmkAttributeList.Add(12200040);
                    kmkAttributeList.Add(12200045);
                    kmkAttributeList.Add(12200046);
                    break;
                case LinkHoujinCalcType.ByKmkTypeGroup2:
                    kmkAttributeList.Add(31100150);
                    kmkAttributeList.Add(32100020);
                    break;
                #endregion

                #region 補助⑨～取引先種別⑩
                case LinkHoujinCalcType.ByKmkTypeGroup3:
                    kmkAttributeList.Add(27002260);
                    kmkAttributeList.Add(31200060);
                    kmkAttributeList.Add(31200150);
                    kmkAttributeList.Add(32200020);
                    kmkAttributeList.Add(32200060);
                    break;
                #endregion

                #region 種別九
                case LinkHoujinCalcType.ByKmkTypeGroup4:
                    kmkAttributeList.Add(11111010);
                    kmkAttributeList.Add(11111020);
                    kmkAttributeList.Add(11111040);
                    kmkAttributeList.Add(11111050);
                    kmkAttributeList.Add(11111060);
                    kmkAttributeList.Add(11111070);
                    kmkAttributeList.Add(11111110);
                    kmkAttributeList.Add(11111120);
                    kmkAttributeList.Add(11112010);
                    kmkAttributeList.Add(11112020);
                    kmkAttributeList.Add(11112030);
                    kmkAttributeList.Add(11112040);
                    kmkAttributeList.Add(11112050);
                    kmkAttributeList.Add(11112060);
                    kmkAttributeList.Add(11130010);
                    kmkAttributeList.Add(11130020);
                    kmkAttributeList.Add(11130030);
                    break;
                #endregion

                // Types without a list throw here. Every listed case adds at least two numbers, so
                // the IN clause built from the result is never empty.
                default:
                    throw new TormetoArgumentException("想定外のLinkHoujinCalcTypeが指定されました。");
            }
            return kmkAttributeList;
        }
    }
}
