/*
 * Builds and runs the SQL for a cash-flow journal check list. It first finds the header and line
 * id pairs that match a search condition, then reads the header rows and paired line rows for
 * those ids, and it can also answer a yes/no existence check for the same condition. Each query is
 * assembled in a StringBuilder from fixed SELECT, FROM and ORDER fragments, and AppendWherePhrase
 * writes the shared filters through a WhereQueryBuilder that also collects the parameters. The
 * BEJournalBookId list that SelectIdList returns is the input GetHeaderList and GetDetailList
 * take. When a department group expands past MaxBuCount ids, the id search filters departments in
 * memory and the existence check runs once per slice of departments; header and line lookups also
 * split their id lists so each statement carries a bounded number of parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlTypes;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 帳票における処理を実行するクラスです。
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DACashFlowJournalCheckList : ContextBoundObject
    {

        /// <summary>
        /// Department-count threshold and slice size. More than 2000 expanded department ids
        /// switches SelectIdList and IsExist to their over-limit paths, and both GetHeaderList and
        /// IsExistOverBuId use it as the slice length.
        /// </summary>
        protected const int MaxBuCount = 2000;

        #region コンストラクタ

        #endregion コンストラクタ

        #region プロパティ

        #endregion プロパティ

        #region メソッド

        #region 資金取引明細表（更新状況）抽出時に使用

        #region SELECT句

        /// <summary>
        /// ID取得用のSELECT句
        /// </summary>
        /// <returns>ID取得用SELECT句</returns>
        private static string SelectIdQuery()
        {
            // Three columns in this order: header id, JDDR line id, JDCR line id.
            // SetJournalBookIdListFromReader reads them by ordinals 0, 1 and 2.
            return string.Format("SELECT JH.Id, JDDR.Id, JDCR.Id ");
        }

        /// <summary>
        /// ID取得用のSELECT句（部門を含む）
        /// </summary>
        /// <returns>ID取得用SELECT句</returns>
        private static string SelectIdQueryWithBuId()
        {
            // Adds the four department columns after the three ids.
            // SetJournalBookIdListFromReaderWithBuId reads ordinals 3 to 6 into one set, so their
            // order among themselves does not matter, but they must stay after the ids.
            return "SELECT JH.Id, JDDR.Id, JDCR.Id, JDDR.BuId, JDCR.BuId, JDDR.MatchBuId, JDCR.MatchBuId ";
        }

        /// <summary>
        /// ヘッダ取得用のSELECT句
        /// </summary>
        /// <returns>ヘッダ取得用SELECT句</returns>
        private static string SelectHeaderListQuery()
        {
            // Column order must match CreateHeaderFromReader, which reads every field by position.
            // No WHERE is included here; GetHeaderListCore adds the Id filter after this text.
            return "SELECT Id, MgrId, Date, Number, JournalClass, InputDateTime, InputAreaUserId, InputProgramClass, InputMode, InputModuleName, Reserve1, Reserve2, Reserve3, ReserveMoney1, ReserveMoney2, ReserveMoney3, ReserveString1, ReserveString2, ReserveString3, UpdateTime FROM JournalHeader";
        }

        /// <summary>
        /// 明細取得用のSELECT句
        /// </summary>
        /// <param name="cfCalcType">出力形式</param>
        /// <returns>明細取得用SELECT句</returns>
        private static string SelectDetailListQuery(CFCalcType cfCalcType)
        {
            // Pairs the DrCrMode 1 and DrCrMode 2 rows of JournalData that share HeaderId and
            // LineNumber into one result row. It then joins the JournalRem row, the two
            // JournalShikin rows of the same line and the header. The SELECT list runs JDDR block,
            // JDCR block, JR block, then the JournalShikin fragment, 82 columns in all, and
            // CreateDetailFromReader reads them in exactly that order. All joins are inner, so a
            // line lacking any of these rows is not returned.
            return string.Format(
                  "SELECT JDDR.HeaderId, JDDR.LineNumber, JDDR.Id, JDDR.TaxCalcMode, JDDR.BuId, JDDR.KmkId, JDDR.HojoId, JDDR.ShoId, JDDR.TaxClassId, JDDR.TaxKmkId, JDDR.Money, JDDR.TaxMoney, JDDR.TaxOrgMoney, JDDR.Stamp, JDDR.BankTransferState, JDDR.LineType, JDDR.Reserve1, JDDR.Reserve2, JDDR.Reserve3, JDCR.Id, JDCR.TaxCalcMode, JDCR.BuId, JDCR.KmkId, JDCR.HojoId, JDCR.ShoId, JDCR.TaxClassId, JDCR.TaxKmkId, JDCR.Money, JDCR.TaxMoney, JDCR.TaxOrgMoney, JDCR.Stamp, JDCR.BankTransferState, JDCR.Reserve1, JDCR.Reserve2, JDCR.Reserve3, JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.InTranType, JR.Summary, "
                + SelectDetailListQueryFromJournalShikin(cfCalcType)
                + "FROM JournalData AS JDDR INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2)"
                + " INNER JOIN JournalRem AS JR ON (JR.HeaderId = JDDR.HeaderId) AND (JR.LineNumber = JDDR.LineNumber)"
                + " INNER JOIN JournalShikin AS JSDR ON (JDDR.HeaderId = JSDR.HeaderId) AND (JDDR.LineNumber = JSDR.LineNumber) AND (JSDR.DrCrMode = 1)"
                + " INNER JOIN JournalShikin AS JSCR ON (JDDR.HeaderId = JSCR.HeaderId) AND (JDDR.LineNumber = JSCR.LineNumber) AND (JSCR.DrCrMode = 2)"
                + " INNER JOIN JournalHeader AS JH ON (JDDR.HeaderId = JH.Id) ");
        }

        /// <summary>
        /// 出力形式ごとの明細取得用のSELECT句
        /// </summary>
        /// <param name="cfCalcType">出力形式</param>
        /// <returns>明細取得用SELECT句</returns>
        private static string SelectDetailListQueryFromJournalShikin(CFCalcType cfCalcType)
        {
            // Builds the JournalShikin part of the detail SELECT list: 11 JSDR columns (ending
            // with CfReplaceClass), 9 JSCR columns, 18 cash-flow columns and 2 flags, 40 in all
            // for either calculation type.
            StringBuilder sql = new StringBuilder();

            sql.Append("JSDR.ShikinReplaceClass, JSDR.ShikinKmkId, JSDR.ShikinCyuId, JSDR.ShikinShoId, JSDR.TaxShikinKmkId, JSDR.TaxShikinCyuId, JSDR.TaxShikinShoId, JSDR.ShomiId, JSDR.KikinId, JSDR.SubKikinId, JSDR.CfReplaceClass, ");
            sql.Append("JSCR.ShikinKmkId, JSCR.ShikinCyuId, JSCR.ShikinShoId, JSCR.TaxShikinKmkId, JSCR.TaxShikinCyuId, JSCR.TaxShikinShoId, JSCR.ShomiId, JSCR.KikinId, JSCR.SubKikinId, ");

            // Only the cash-flow id group differs between Direct and InDirect. The adjustment
            // columns are the same in both, and each branch emits 18 columns, so the reader
            // positions do not change with the type.
            switch (cfCalcType)
            {
                // 直接法のとき
                case CFCalcType.Direct:
                    sql.Append("JSDR.CfDirectKmkId, JSDR.CfDirectCyuId, JSDR.CfDirectShoId, JSDR.CfDirectTaxKmkId, JSDR.CfDirectTaxCyuId, JSDR.CfDirectTaxShoId, JSDR.CfAdjustmentKmkId, JSDR.CfAdjustmentCyuId, JSDR.CfAdjustmentShoId, JSCR.CfDirectKmkId, JSCR.CfDirectCyuId, JSCR.CfDirectShoId, JSCR.CfDirectTaxKmkId, JSCR.CfDirectTaxCyuId, JSCR.CfDirectTaxShoId, JSCR.CfAdjustmentKmkId, JSCR.CfAdjustmentCyuId, JSCR.CfAdjustmentShoId, ");
                    break;
                // 間接法のとき
                case CFCalcType.InDirect:
                    sql.Append("JSDR.CfIndirectKmkId, JSDR.CfIndirectCyuId, JSDR.CfIndirectShoId, JSDR.CfIndirectTaxKmkId, JSDR.CfIndirectTaxCyuId, JSDR.CfIndirectTaxShoId, JSDR.CfAdjustmentKmkId, JSDR.CfAdjustmentCyuId, JSDR.CfAdjustmentShoId, JSCR.CfIndirectKmkId, JSCR.CfIndirectCyuId, JSCR.CfIndirectShoId, JSCR.CfIndirectTaxKmkId, JSCR.CfIndirectTaxCyuId, JSCR.CfIndirectTaxShoId, JSCR.CfAdjustmentKmkId, JSCR.CfAdjustmentCyuId, JSCR.CfAdjustmentShoId, ");
                    break;
                // Any other CFCalcType value throws here, while the query text is being built and
                // before GetDetailListCore executes anything.
                default:
                    throw new TormetoDAException("予期せぬ出力形式が指定されました。");
            }

            // The trailing space separates this list from the FROM text that SelectDetailListQuery
            // appends next.
            sql.Append("JSDR.CfPLTradeMode, JSDR.CfAutoCalcTaxMode ");

            return sql.ToString();
        }

        /// <summary>
        /// 存在チェック用のSELECT句
        /// </summary>
        /// <returns>存在チェック用SELECT句</returns>
        protected virtual string SelectIsExistQuery()
        {
            // TOP 1 together with the shared FROM and WHERE lets IsExistCore decide from the first
            // matching row. The method is virtual, so a subclass can replace the existence query.
            return string.Format("SELECT TOP 1 JH.Id ");
        }
        #endregion SELECT句

        #region FROM句

        /// <summary>
        /// 資金取引明細表（更新状況）抽出用のFROM句との結合条件
        /// </summary>
        /// <returns>資金取引明細表（更新状況）抽出用FROM句</returns>
        protected static string FromQuery()
        {
            // Shared FROM clause for SelectIdListCore, SelectIdListCoreBuIdOver and IsExistCore,
            // so all three see the same row set. Like the detail query, it pairs the two
            // JournalData sides and their JournalShikin rows by HeaderId and LineNumber. Unlike
            // it, there is no JournalRem join, and Kmk is left-joined once per side, so a line
            // with no matching Kmk row is still kept.
            return string.Format(
                  "FROM JournalData AS JDDR INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) INNER JOIN JournalShikin AS JSDR ON (JDDR.HeaderId = JSDR.HeaderId) AND (JDDR.LineNumber = JSDR.LineNumber) AND (JSDR.DrCrMode = 1) INNER JOIN JournalShikin AS JSCR ON (JDDR.HeaderId = JSCR.HeaderId) AND (JDDR.LineNumber = JSCR.LineNumber) AND (JSCR.DrCrMode = 2)"
                + "INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) "
                + "LEFT JOIN Kmk AS DrKmk ON (JDDR.KmkId = DrKmk.Id) LEFT JOIN Kmk AS CrKmk ON (JDCR.KmkId = CrKmk.Id) ");
        }
        #endregion FROM句

        #region ORDER句

        /// <summary>
        /// ID取得用のORDER句
        /// </summary>
        /// <returns>ID取得用ORDER句</returns>
        private static string OrderIdQuery()
        {
            // Orders rows by date, header number and header id, then by JDDR.LineNumber. Each
            // header's pairs are therefore appended in line order when the reader rows are
            // grouped.
            return string.Format("ORDER BY Date ASC, JH.Number ASC, JH.Id ASC, JDDR.LineNumber ASC ");
        }

        /// <summary>
        /// ヘッダ取得用のORDER句
        /// </summary>
        /// <returns>ヘッダ取得用ORDER句</returns>
        private static string OrderHeaderListQuery()
        {
            // Same date, number and id order as OrderIdQuery, so within a slice the header rows
            // come back in the order of the id search.
            return string.Format("ORDER BY Date ASC, Number ASC, Id ASC ");
        }

        /// <summary>
        /// 明細取得用のORDER句
        /// </summary>
        /// <returns>明細取得用ORDER句</returns>
        private static string OrderDetailListQuery()
        {
            // Sorts lines by header date and number, then header id and line. GetDetailList runs
            // one query per slice, so this order holds only within a slice; the slices are
            // concatenated in the order they were cut.
            return string.Format("ORDER BY JH.Date ASC, JH.Number ASC, JDDR.HeaderId ASC, JDDR.LineNumber ASC ");
        }
        #endregion ORDER句

        #region 対象データ取得

        /// <summary>
        /// 対象データのIDリストを抽出する
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>対象となったIDリスト</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BEJournalBookId> SelectIdList(BEAccCondition beCondition)
        {
            // 該当のリストを返却用に用意
            if (IsBuIdOver(beCondition))
            {
                // More than MaxBuCount departments: the department filter moves out of SQL into
                // memory.
                return SelectIdListCoreBuIdOver(beCondition);
            }
            // Otherwise any department ids go into the WHERE clause as individual parameters.
            return SelectIdListCore(beCondition);
        }

        /// <summary>
        /// Single-query path. It runs the id search with the department ids, if any, as SQL
        /// parameters and groups the rows by header id.
        /// </summary>
        private List<BEJournalBookId> SelectIdListCore(BEAccCondition beCondition)
        {
            //--------------------------
            // -1.Query文字列作成用Builhder
            //--------------------------
            StringBuilder query = new StringBuilder();
            // The builder writes the WHERE text straight into query. The SELECT and FROM must
            // therefore be appended before AppendWherePhrase, and the ORDER clause after it.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // 抽出SQL
            query.Append(SelectIdQuery());
            query.Append(FromQuery());

            // Where文生成
            AppendWherePhrase(whereQuery, beCondition);

            // 抽出条件設定
            query.Append(OrderIdQuery());

            //--------------------------
            // 2.SQL実行
            //--------------------------

            Dictionary<int, JournalBookId> journalBookIdDic = new Dictionary<int, JournalBookId>();

            // The parameters the builder collected are passed alongside the text, and the reader
            // is disposed when the using block ends.
            using (IDataReader reader = new Database().ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Each row adds one id pair to the entry for the header in column 0, so
                    // several rows for one header collect into a single entry.
                    SetJournalBookIdListFromReader(reader, journalBookIdDic);
                }
            }

            // 戻り値生成
            List<BEJournalBookId> beJournalBookIdList = new List<BEJournalBookId>();
            // Produces one BEJournalBookId per header. Its pairs are copied into an array sized to
            // the working list's count.
            foreach (JournalBookId journalBookId in journalBookIdDic.Values)
            {
                BEJournalBookId beJournalBookId = new BEJournalBookId();
                beJournalBookId.HeaderId = journalBookId.Id;
                beJournalBookId.DrCrIdList = new DrCrId[journalBookId.DrCrIdList.Count];
                journalBookId.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
                beJournalBookIdList.Add(beJournalBookId);
            }

            return beJournalBookIdList;
        }

        /// <summary>
        /// 部門2,000件超のときの対象データのIDリストを抽出
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>対象となったIDリスト</returns>
        private List<BEJournalBookId> SelectIdListCoreBuIdOver(BEAccCondition beCondition)
        {
            // 抽出条件整備
            StringBuilder query = new StringBuilder();
            // Same builder pattern as SelectIdListCore, but the department test is applied to the
            // rows after the query instead of in SQL.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // Copy of the expanded department ids, taken before the condition's list is cleared
            // below; it drives the in-memory filter.
            List<int> targetBuIdList = new List<int>(beCondition.MgrBu.MgrGroup.ExpandIdList);
            // Dictionary used only as a fast lookup set. ToDictionary throws ArgumentException if
            // the same department id appears twice in the list.
            Dictionary<int, int> dicTargetBuId = targetBuIdList.ToDictionary(item => item);

            // SelectIdListCoreで使用する部門の分類を空にして初期化
            beCondition.MgrBu.MgrGroup.ExpandIdList.Clear();

            // 抽出SQL
            query.Append(SelectIdQueryWithBuId());
            // The condition's department list was emptied just above, so AppendWherePhrase emits
            // no department filter and the query returns rows for every department. The condition
            // object passed in keeps the emptied list after this method returns.
            query.Append(FromQuery());

            // Where文生成
            AppendWherePhrase(whereQuery, beCondition);

            // 抽出条件設定
            query.Append(OrderIdQuery());

            // SQL実行
            Dictionary<int, JournalBookIdWithBuId> journalBookIdDic = new Dictionary<int, JournalBookIdWithBuId>();

            // Executes like SelectIdListCore, except that each row also carries the four
            // department columns.
            using (IDataReader reader = new Database().ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    SetJournalBookIdListFromReaderWithBuId(reader, journalBookIdDic);
                }
            }

            // 戻り値生成
            List<BEJournalBookId> beJournalBookIdList = new List<BEJournalBookId>();
            foreach (KeyValuePair<int, JournalBookIdWithBuId> journalBookIdKeyValue in journalBookIdDic)
            {
                // Keeps a line pair when any of its department ids (JDDR.BuId, JDCR.BuId,
                // JDDR.MatchBuId, JDCR.MatchBuId) is in the target set. This mirrors the OR terms
                // AppendWherePhrase would have generated. Example: with target {5, 9}, a pair
                // whose set is {3, 9, 0} passes because of the 9.
                List<DrCrIdWithBuId> drCrList = journalBookIdKeyValue.Value.DrCrIdList.FindAll(item => item.BuIdList.Any(id => dicTargetBuId.ContainsKey(id)));
                // A header whose pairs all fall outside the target departments is left out of the
                // result entirely.
                if (drCrList.Count > 0)
                {
                    int drCrIdListCount = drCrList.Count;
                    BEJournalBookId beJournalBookId = new BEJournalBookId()
                    {
                        HeaderId = journalBookIdKeyValue.Value.Id,
                        DrCrIdList = new DrCrId[drCrIdListCount],
                    };
                    // Copies only the kept pairs into the result array, in their original order.
                    for (int i = 0; i < drCrIdListCount; i++)
                    {
                        beJournalBookId.DrCrIdList[i] = drCrList[i].DrCrId;
                    }
                    beJournalBookIdList.Add(beJournalBookId);
                }
            }

            return beJournalBookIdList;
        }

        /// <summary>
        /// メンバ変数各部門設定数を超過しているかどうか
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>true: 超過している</returns>
        private bool IsBuIdOver(BEAccCondition beCondition)
        {
            // True only for a MgrGroup condition with more than MaxBuCount expanded ids: exactly
            // 2000 stays on the single-query path, while 2001 switches. A null MgrBu returns false
            // before MgrGroup is touched.
            return (beCondition.MgrBu != null)
                && (beCondition.MgrBu.Type == MgrBuConditionType.MgrGroup)
                && (MaxBuCount < beCondition.MgrBu.MgrGroup.ExpandIdList.Count);
        }

        /// <summary>
        /// データリーダの情報をDictionary形式の仕訳のバインド情報に変換する
        /// </summary>
        /// <param name="reader">SQLExの戻り値</param>
        /// <param name="journalBookIdDic">仕訳のバインド情報</param>
        private void SetJournalBookIdListFromReader(IDataReader reader, Dictionary<int, JournalBookId> journalBookIdDic)
        {
            // Column 0 is the header id. Columns 1 and 2 are the JDDR and JDCR line ids, all read
            // through TableGateway.FromDBInt.
            int headerId = TableGateway.FromDBInt(reader, 0);

            JournalBookId journalBookId = null;
            // The first row for a header creates its entry and later rows reuse it, so the
            // dictionary holds one entry per header id.
            if (journalBookIdDic.ContainsKey(headerId))
            {
                journalBookId = journalBookIdDic[headerId];
            }
            else
            {
                journalBookId = new JournalBookId() { Id = headerId };
                journalBookIdDic.Add(headerId, journalBookId);
            }
            DrCrId drCrId = new DrCrId();
            drCrId.DrId = TableGateway.FromDBInt(reader, 1);
            drCrId.CrId = TableGateway.FromDBInt(reader, 2);
            journalBookId.DrCrIdList.Add(drCrId);
        }

        /// <summary>
        /// データリーダの情報をDictionary形式の仕訳のバインド情報（部門を含む）に変換する
        /// </summary>
        /// <param name="reader">SQLExの戻り値</param>
        /// <param name="journalBookIdDic">仕訳のバインド情報</param>
        private void SetJournalBookIdListFromReaderWithBuId(IDataReader reader, Dictionary<int, JournalBookIdWithBuId> journalBookIdDic)
        {
            // Reads ordinals 0 to 6 in SelectIdQueryWithBuId order. The fieldIndex++ calls inside
            // the initializers run in source order.
            int fieldIndex = 0;
            int headerId = TableGateway.FromDBInt(reader, fieldIndex++);
            DrCrId drCrId = new DrCrId()
            {
                DrId = TableGateway.FromDBInt(reader, fieldIndex++),
                CrId = TableGateway.FromDBInt(reader, fieldIndex++),
            };
            // The four department ids go into a set, so repeated values collapse. For example, if
            // the columns read 7, 7, 0, 0, the set is {7, 0}.
            HashSet<int> buIdList = new HashSet<int>()
            {
                TableGateway.FromDBInt(reader, fieldIndex++),
                TableGateway.FromDBInt(reader, fieldIndex++),
                TableGateway.FromDBInt(reader, fieldIndex++),
                TableGateway.FromDBInt(reader, fieldIndex++),
            };

            JournalBookIdWithBuId journalBookId = null;
            if (journalBookIdDic.ContainsKey(headerId))
            {
                journalBookId = journalBookIdDic[headerId];
            }
            else
            {
                journalBookId = new JournalBookIdWithBuId() { Id = headerId };
                journalBookIdDic.Add(headerId, journalBookId);
            }
            // Each pair keeps its own department set, so SelectIdListCoreBuIdOver can filter pair
            // by pair rather than per header.
            DrCrIdWithBuId drCrIdWithBuId = new DrCrIdWithBuId()
                                            {
                                                BuIdList = buIdList,
                                                DrCrId = drCrId,
                                            };
            journalBookId.DrCrIdList.Add(drCrIdWithBuId);
        }
        #endregion 対象データ取得

        #region Where句作成
        /// <summary>
        /// SQLExに渡すWhere句を作成する
        /// </summary>
        /// <param name="whereQuery">Where句作成ビルダー</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAccCondition beCondition)
        {
            #region 検索条件
            //伝票番号
            whereQuery.AppendRange("JH.Number", new BERangeCondition<int>(beCondition.JournalNumFrom, true, beCondition.JournalNumTo, true));

            //入力日
            DateTime start = (DateTime)beCondition.InputDateFrom;
            // InputDateFrom and InputDateTo are both cast to DateTime, so the casts throw when
            // either is null.
            DateTime end = (DateTime)beCondition.InputDateTo;
            // 以下の処理は伝票入力インターフェースと仕様を合わせるために実施しているので注意。
            end = end.AddDays(1).AddMilliseconds(-1);
            // Moves the To bound to one millisecond before the following midnight, so a To value
            // at midnight covers that whole day up to 23:59:59.999. This range uses the
            // two-argument BERangeCondition constructor, unlike the number and date-class ranges,
            // which pass true for both ends.
            whereQuery.AppendRange("JH.InputDateTime", new BERangeCondition<DateTime>(start, end));

            //状態
            whereQuery.Append("JDDR.State", JournalState.Registered);

            //日付区分
            int firstDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            // Each date-class bound is derived by BEJournalTool.GetDateClass from a calculation
            // date paired with its journal class. The bounds then filter JDDR.DateClass as an
            // inclusive range.
            int endDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);
            whereQuery.AppendRange("JDDR.DateClass", new BERangeCondition<int>(firstDateClass, true, endDateClass, true));

            #region 部門

            // A null MgrBu adds no department filter at all.
            if (beCondition.MgrBu != null)
            {
                // A Mgr condition with Id 0 adds no MgrId filter either.
                if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr && beCondition.MgrBu.Id != 0)
                {
                    whereQuery.Append("JDDR.MgrId", beCondition.MgrBu.Id);
                }
                else if (beCondition.MgrBu.Type == MgrBuConditionType.MgrGroup && 0 < beCondition.MgrBu.MgrGroup.ExpandIdList.Count)
                {
                    // JournalDataとJournalHeaderの二重のテーブルを見ているためその分条件が追加されている事に注意
                    // 2000件を超える場合は部門と部門を比較するように分岐している
                    //※移動部門はIDが比較に必要なので実施してません。
                    StringBuilder where = new StringBuilder();
                    // Adds one parameter per department, named by its index. Each adds a four-way
                    // OR over both sides' BuId and MatchBuId, and these terms are joined with OR.
                    // For ids [12, 40] this yields @BuId_0 = 12 and @BuId_1 = 40 and two such
                    // terms. The parameter count equals the list length; the over-limit paths
                    // clear or slice the list before this runs.
                    for (int i = 0; i < beCondition.MgrBu.MgrGroup.ExpandIdList.Count; i++)
                    {
                        string paramName = string.Format("@BuId_{0}", i);
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, beCondition.MgrBu.MgrGroup.ExpandIdList[i]));
                        if (i != 0)
                        {
                            where.Append(" OR ");
                        }
                        where.AppendFormat("((JDDR.BuId = {0} OR JDCR.BuId = {0}) OR (JDDR.MatchBuId = {0} OR JDCR.MatchBuId = {0})) ", paramName);
                    }
                    // The parameters were added straight to whereQuery.Parameters while the text
                    // goes in through AppendSubQuery, so the two must stay in step by index.
                    whereQuery.AppendSubQuery(where.ToString());
                }
            }
            #endregion 部門

            // Adds the cash-flow filter, where a line qualifies through either side's
            // JournalShikin flag. Direct with tax included checks only CfReplaceClass; Direct with
            // tax excluded adds CfAutoCalcTaxMode; InDirect with tax included adds CfPLTradeMode;
            // InDirect with tax excluded checks all three. Any other CFCalcType adds none of
            // these. OtherCondition is read in both branches, so it must be set for Direct and
            // InDirect.
            if (beCondition.CFCalcType == CFCalcType.Direct)
            {
                // 直接法のとき
                if (beCondition.OtherCondition.IsInTax)
                {
                    // 税込経理のとき、置換仕訳か損益取引フラグを条件とする。
                    whereQuery.AppendQuery("AND (JSDR.CfReplaceClass = 1 OR JSCR.CfReplaceClass = 1) ");
                }
                else
                {
                    // 税抜処理のとき、置換仕訳か損益取引か自動計算を条件とする。
                    whereQuery.AppendQuery("AND ((JSDR.CfReplaceClass = 1 OR JSCR.CfReplaceClass = 1) OR (JSDR.CfAutoCalcTaxMode = 1 OR JSCR.CfAutoCalcTaxMode = 1)) ");
                }
            }
            else if (beCondition.CFCalcType == CFCalcType.InDirect)
            {
                // 間接法のとき
                if (beCondition.OtherCondition.IsInTax)
                {
                    // 税込経理のとき、置換仕訳か損益取引の条件とする。
                    whereQuery.AppendQuery("AND ((JSDR.CfReplaceClass = 1 OR JSCR.CfReplaceClass = 1) OR (JSDR.CfPLTradeMode = 1 OR JSCR.CfPLTradeMode = 1)) ");
                }
                else
                {
                    // 税抜経理のとき、置換仕訳か損益取引か自動計算の条件とする。
                    whereQuery.AppendQuery("AND ((JSDR.CfReplaceClass = 1 OR JSCR.CfReplaceClass = 1) OR (JSDR.CfPLTradeMode = 1 OR JSCR.CfPLTradeMode = 1) OR (JSDR.CfAutoCalcTaxMode = 1 OR JSCR.CfAutoCalcTaxMode = 1)) ");
                }
            }

            #endregion 検索条件
        }
        #endregion Where句作成

        #region ヘッダ情報、明細情報取得

        /// <summary>
        /// 伝票IDリストから伝票ヘッダの情報を取得する
        /// </summary>
        /// <param name="journalBookIdList">伝票ID</param>
        /// <returns>伝票ヘッダ情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BECashFlowJournalCheckListHeader> GetHeaderList(List<BEJournalBookId> journalBookIdList)
        {
            // Sends header ids in slices of MaxBuCount and concatenates the results in slice
            // order. An empty input skips the loop and returns an empty list.
            List<BECashFlowJournalCheckListHeader> result = new List<BECashFlowJournalCheckListHeader>();
            for (int i = 0; i < journalBookIdList.Count; i += MaxBuCount)
            {
                List<BEJournalBookId> journalBookIdListWithBuId = null;
                // The last slice takes whatever remains. Example: 4500 ids give slices starting at
                // 0, 2000 and 4000 with lengths 2000, 2000 and 500.
                if (i + MaxBuCount >= journalBookIdList.Count)
                {
                    journalBookIdListWithBuId = journalBookIdList.GetRange(i, journalBookIdList.Count - i);
                }
                else
                {
                    journalBookIdListWithBuId = journalBookIdList.GetRange(i, MaxBuCount);
                }
                result.AddRange(GetHeaderListCore(journalBookIdListWithBuId));
            }
            return result;
        }

        /// <summary>
        /// 伝票ヘッダの情報を取得する（_GetHeaderList）
        /// </summary>
        /// <param name="journalBookIdList">伝票ID</param>
        /// <returns>伝票ヘッダ情報</returns>
        private static List<BECashFlowJournalCheckListHeader> GetHeaderListCore(List<BEJournalBookId> journalBookIdList)
        {
            //--------------------------
            // 0.処理SQL
            //--------------------------
            List<BECashFlowJournalCheckListHeader> headerList = new List<BECashFlowJournalCheckListHeader>();

            StringBuilder query = new StringBuilder();
            // The Id filter is written into query through the builder, so the ORDER clause must
            // come after AppendCollection. That clause goes through AppendFormat with no
            // arguments, so its text must contain no braces.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // 抽出系
            query.Append(SelectHeaderListQuery());

            // 指定条件系
            whereQuery.AppendCollection("Id",
                    journalBookIdList.ConvertAll<int>(
                        delegate(BEJournalBookId target) { return target.HeaderId; }
                ));

            // 抽出項目順
            query.AppendFormat(OrderHeaderListQuery());

            //--------------------------
            // 2.SQL実行
            //--------------------------
            using (IDataReader reader = new Database().ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                // Adds one header object per returned row; an id with no JournalHeader row simply
                // produces nothing.
                while (reader.Read())
                {
                    headerList.Add(CreateHeaderFromReader(reader));
                }
            }

            return headerList;
        }

        /// <summary>
        /// データリーダから伝票ヘッダ情報を生成する
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns>伝票ヘッダ</returns>
        private static BECashFlowJournalCheckListHeader CreateHeaderFromReader(IDataReader reader)
        {
            // Reads columns strictly in SelectHeaderListQuery order via fieldIndex++. The typed
            // getters fix the expected column types: Int32 for ids and reserves, Int16 for the
            // enum fields, Decimal for the money fields. Strings and date-times go through
            // TableGateway helpers.
            BECashFlowJournalCheckListHeader beHeader = new BECashFlowJournalCheckListHeader();
            int fieldIndex = 0;

            beHeader.JournalHeaderId = reader.GetInt32(fieldIndex++);
            beHeader.MgrId = reader.GetInt32(fieldIndex++);
            // Date is stored as an integer column and cast to IntDate.
            beHeader.Date = (IntDate)reader.GetInt32(fieldIndex++);
            beHeader.Number = reader.GetInt32(fieldIndex++);
            beHeader.JournalClass = (JournalClass)reader.GetInt16(fieldIndex++);
            beHeader.InputDateTime = TableGateway.FromDBDateTime(reader, fieldIndex++);
            beHeader.InputAreaUserId = reader.GetInt32(fieldIndex++);
            beHeader.InputProgramClass = (InputProgramClass)reader.GetInt16(fieldIndex++);
            beHeader.InputMode = (JournalInputMode)reader.GetInt16(fieldIndex++);
            beHeader.InputModuleName = TableGateway.FromDBString(reader, fieldIndex++);
            beHeader.Reserve1 = reader.GetInt32(fieldIndex++);
            beHeader.Reserve2 = reader.GetInt32(fieldIndex++);
            beHeader.Reserve3 = reader.GetInt32(fieldIndex++);
            beHeader.ReserveMoney1 = reader.GetDecimal(fieldIndex++);
            beHeader.ReserveMoney2 = reader.GetDecimal(fieldIndex++);
            beHeader.ReserveMoney3 = reader.GetDecimal(fieldIndex++);
            beHeader.ReserveString1 = TableGateway.FromDBString(reader, fieldIndex++);
            beHeader.ReserveString2 = TableGateway.FromDBString(reader, fieldIndex++);
            beHeader.ReserveString3 = TableGateway.FromDBString(reader, fieldIndex++);
            beHeader.UpdateTime = TableGateway.FromDBDateTime(reader, fieldIndex++);

            return beHeader;
        }

        /// <summary>
        /// 伝票IDリストから伝票明細の情報を取得する
        /// </summary>
        /// <param name="journalBookIdList">伝票ID</param>
        /// <param name="cfCalcType">出力形式</param>
        /// <returns>伝票明細情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public List<BECashFlowJournalCheckListDetail> GetDetailList(List<BEJournalBookId> journalBookIdList, CFCalcType cfCalcType)
        {
            // Returns at once for an empty input, before any query text is built for cfCalcType.
            List<BECashFlowJournalCheckListDetail> result = new List<BECashFlowJournalCheckListDetail>();
            if (journalBookIdList.Count == 0)
            {
                return result;
            }

            // 重複している明細IDは取得出来ないので重複を除外する
            List<DrCrId> drCrIdCollection = new List<DrCrId>();
            // Flattens all headers' pairs into one list in order of first appearance. It skips
            // pairs whose DrId or CrId is 0 and pairs already present. List.Contains uses DrCrId's
            // equality, so the duplicate test is exactly as strict as that type defines it.
            journalBookIdList.ForEach(delegate(BEJournalBookId beJournalBookId)
            {
                foreach (DrCrId drCrId in beJournalBookId.DrCrIdList)
                {
                    if (!drCrIdCollection.Contains(drCrId) && (drCrId.DrId != 0) && (drCrId.CrId != 0))
                    {
                        drCrIdCollection.Add(drCrId);
                    }
                }
            });

            // Uses 1000 pairs per query because GetDetailListCore filters on both the DrId and the
            // CrId lists, giving up to 2000 id values per statement. Example: 2300 pairs give
            // slices of 1000, 1000 and 300.
            const int maxCount = 1000;
            for (int i = 0; i < drCrIdCollection.Count; i += maxCount)
            {
                List<DrCrId> drCrIdCollectionWithBuId = null;
                // The last slice takes the remainder, as in GetHeaderList.
                if (i + maxCount >= drCrIdCollection.Count)
                {
                    drCrIdCollectionWithBuId = drCrIdCollection.GetRange(i, drCrIdCollection.Count - i);
                }
                else
                {
                    drCrIdCollectionWithBuId = drCrIdCollection.GetRange(i, maxCount);
                }
                result.AddRange(GetDetailListCore(drCrIdCollectionWithBuId, cfCalcType));
            }
            return result;
        }

        /// <summary>
        /// 伝票明細の情報を取得する（_GetDetailList）
        /// </summary>
        /// <param name="detailIdList">明細ID</param>
        /// <param name="cfCalcType">出力形式</param>
        /// <returns>伝票明細情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        private List<BECashFlowJournalCheckListDetail> GetDetailListCore(List<DrCrId> detailIdList, CFCalcType cfCalcType)
        {
            // Runs one detail query for a slice of id pairs and maps every row through
            // CreateDetailFromReader.
            List<BECashFlowJournalCheckListDetail> detailList = new List<BECashFlowJournalCheckListDetail>();

            //--------------------------
            // 0.処理SQL
            //--------------------------

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // 抽出系
            query.Append(SelectDetailListQuery(cfCalcType));

            // 指定条件系
            List<int> drList = detailIdList.Select(drCrId => drCrId.DrId).ToList();
            // Both lists come from the same pairs in the same order. They are passed as two
            // independent collection filters on JDDR.Id and JDCR.Id, not as pairs.
            List<int> crList = detailIdList.Select(drCrId => drCrId.CrId).ToList();
            whereQuery.AppendCollection("JDDR.Id", drList);
            whereQuery.AppendCollection("JDCR.Id", crList);

            // 抽出項目順
            query.AppendFormat(OrderDetailListQuery());

            //--------------------------
            // 2.SQL実行
            //--------------------------
            using (IDataReader reader = new Database().ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                // Rows arrive in OrderDetailListQuery order within this slice.
                while (reader.Read())
                {
                    detailList.Add(CreateDetailFromReader(reader));
                }
            }

            return detailList;
        }

        /// <summary>
        /// データリーダから伝票明細情報を生成する
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns>複合帳票・伝票明細</returns>
        private static BECashFlowJournalCheckListDetail CreateDetailFromReader(IDataReader reader)
        {
            // Reads the 82 columns of SelectDetailListQuery purely by position: JDDR block, JDCR
            // block, JournalRem block, JournalShikin block, then the cash-flow block. Any change
            // to the SELECT text must be mirrored here in the same order.
            BEInputSlipData slipData = new BEInputSlipData();
            BECashFlowJournalCheckListDetail beDetail = new BECashFlowJournalCheckListDetail() { SlipData = slipData };
            int fieldIndex = 0;

            // 借方明細
            // 伝票ID
            slipData.HeaderId = reader.GetInt32(fieldIndex++);
            // 行番号
            slipData.LineNumber = reader.GetInt32(fieldIndex++);
            // 明細ID(借方)
            slipData.DrId = reader.GetInt32(fieldIndex++);
            // 税計算モード(借方)
            slipData.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(fieldIndex++);
            // 部門ID(借方)
            slipData.DrBuId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 科目ID(借方)
            slipData.DrKmkId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 補助科目ID(借方)
            slipData.DrHojoId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 親科目ID(借方)
            slipData.DrShoId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 消費税区分ID(借方)
            slipData.DrTaxClassId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 消費税科目ID(借方)
            slipData.DrTaxKmkId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 金額(借方)
            slipData.DrMoney = reader.GetDecimal(fieldIndex++);
            // 消費税金額(借方)
            slipData.DrTaxMoney = reader.GetDecimal(fieldIndex++);
            // 消費税元金額(借方)
            slipData.DrTaxOrgMoney = reader.GetDecimal(fieldIndex++);
            // 印紙課税(借方)
            slipData.DrStamp = (StampMode)reader.GetInt16(fieldIndex++);
            // 銀行取引状態(借方)
            slipData.DrBankTransferState = (BankTransferState)reader.GetInt16(fieldIndex++);
            // 行種別
            slipData.LineType = (LineType)reader.GetInt16(fieldIndex++);
            // 予備数値1
            slipData.DrReserve1 = reader.GetInt32(fieldIndex++);
            // 予備数値2
            slipData.DrReserve2 = reader.GetInt32(fieldIndex++);
            // 予備数値3
            slipData.DrReserve3 = reader.GetInt32(fieldIndex++);

            // 貸方明細
            // 明細ID（貸方）
            slipData.CrId = reader.GetInt32(fieldIndex++);
            // 税計算モード（貸方）
            slipData.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(fieldIndex++);
            // 部門ID
            slipData.CrBuId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 科目ID（貸方）
            slipData.CrKmkId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 補助科目ID
            slipData.CrHojoId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 科目ID
            slipData.CrShoId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 消費税区分ID
            slipData.CrTaxClassId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 消費税科目ID
            slipData.CrTaxKmkId = TableGateway.FromDBInt(reader, fieldIndex++);
            // 金額
            slipData.CrMoney = reader.GetDecimal(fieldIndex++);
            // 消費税金額
            slipData.CrTaxMoney = reader.GetDecimal(fieldIndex++);
            // 消費税元金額
            slipData.CrTaxOrgMoney = reader.GetDecimal(fieldIndex++);
            // 印紙課税
            slipData.CrStamp = (StampMode)reader.GetInt16(fieldIndex++);
            // 銀行取引状態
            slipData.CrBankTransferState = (BankTransferState)reader.GetInt16(fieldIndex++);
            // 予備数値1
            slipData.CrReserve1 = reader.GetInt32(fieldIndex++);
            // 予備数値2
            slipData.CrReserve2 = reader.GetInt32(fieldIndex++);
            // 予備数値3
            slipData.CrReserve3 = reader.GetInt32(fieldIndex++);

            // 摘要情報
            slipData.RemId = reader.GetInt32(fieldIndex++);
            // Remark columns from JournalRem. The numbers and label text are read as strings, the
            // label id as an int, and InTranType as a smallint enum.
            slipData.Number1 = TableGateway.FromDBString(reader, fieldIndex++);
            slipData.Number2 = TableGateway.FromDBString(reader, fieldIndex++);
            slipData.LabelId = TableGateway.FromDBInt(reader, fieldIndex++);
            slipData.LabelString = TableGateway.FromDBString(reader, fieldIndex++);
            slipData.InTranType = (InTranType)reader.GetInt16(fieldIndex++);
            slipData.Summary = TableGateway.FromDBString(reader, fieldIndex++);

            // 資金決済情報
            // 借方資金取引区分
            slipData.ShikinReplaceClass = reader.GetInt16(fieldIndex++) == 0 ? false : true;
            // These nine JSDR values follow the ShikinReplaceClass flag read just above, where any
            // nonzero smallint maps to true.
            slipData.DrShikinKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.ShikinKmkId
            slipData.DrShikinCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.ShikinCyuId
            slipData.DrShikinShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.ShikinShoId
            slipData.DrTaxShikinKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.TaxShikinKmkId
            slipData.DrTaxShikinCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.TaxShikinCyuId
            slipData.DrTaxShikinShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.TaxShikinShoId
            slipData.DrShomiId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.ShomiId
            slipData.DrKikinId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.KikinId
            slipData.DrSubKikinId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.SubKikinId
            // 貸方資金取引区分
            slipData.CfReplaceClass = reader.GetInt16(fieldIndex++) == 0 ? false : true;
            // The flag read just above is JSDR.CfReplaceClass, which the SELECT places between the
            // JSDR and JSCR Shikin groups. The nine values here are the JSCR side.
            slipData.CrShikinKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.ShikinKmkId
            slipData.CrShikinCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.ShikinCyuId
            slipData.CrShikinShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.ShikinShoId
            slipData.CrTaxShikinKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.TaxShikinKmkId
            slipData.CrTaxShikinCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.TaxShikinCyuId
            slipData.CrTaxShikinShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.TaxShikinShoId
            slipData.CrShomiId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.ShomiId
            slipData.CrKikinId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.KikinId
            slipData.CrSubKikinId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.SubKikinId

            // 資金計算区分
            // 借方資金取引区分
            beDetail.DrCfKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfDirectKmkId or JSDR.CfIndirectKmkId
            // Whether these hold the direct or indirect ids depends on the cfCalcType used to
            // build the query. The positions are the same for both.
            beDetail.DrCfCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfDirectCyuId or JSDR.CfIndirectCyuId
            beDetail.DrCfShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfDirectShoId or JSDR.CfIndirectShoId
            beDetail.DrCfTaxKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfDirectTaxKmkId or JSDR.CfIndirectTaxKmkId
            beDetail.DrCfTaxCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfDirectTaxCyuId or JSDR.CfIndirectTaxCyuId
            beDetail.DrCfTaxShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfDirectTaxShoId or JSDR.CfIndirectTaxShoId
            beDetail.DrCfAdjustmentKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfAdjustmentKmkId
            beDetail.DrCfAdjustmentCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfAdjustmentCyuId
            beDetail.DrCfAdjustmentShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSDR.CfAdjustmentShoId
            // 貸方資金取引区分
            beDetail.CrCfKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfDirectKmkId or JSCR.CfIndirectKmkId
            // JSCR block, in the same nine-column layout as the JSDR block above.
            beDetail.CrCfCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfDirectCyuId or JSCR.CfIndirectCyuId
            beDetail.CrCfShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfDirectShoId or JSCR.CfIndirectShoId
            beDetail.CrCfTaxKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfDirectTaxKmkId or JSCR.CfIndirectTaxKmkId
            beDetail.CrCfTaxCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfDirectTaxCyuId or JSCR.CfIndirectTaxCyuId
            beDetail.CrCfTaxShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfDirectTaxShoId or JSCR.CfIndirectTaxShoId
            beDetail.CrCfAdjustmentKmkId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfAdjustmentKmkId
            beDetail.CrCfAdjustmentCyuId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfAdjustmentCyuId
            beDetail.CrCfAdjustmentShoId = TableGateway.FromDBInt(reader, fieldIndex++); // JSCR.CfAdjustmentShoId

            // Both flags come from the JSDR row only, and a nonzero value means true.
            beDetail.CfPLTradeMode = reader.GetInt16(fieldIndex++) == 0 ? false : true;
            beDetail.CfAutoCalcTaxMode = reader.GetInt16(fieldIndex++) == 0 ? false : true;

            return beDetail;
        }
        #endregion ヘッダ情報、明細情報取得

        #region 抽出状況テーブル関連

        /// <summary>
        /// 資金取引明細表（更新状況）抽出条件の存在チェック
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>該当データが存在するかどうか？？true:存在する</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public bool IsExist(BEAccCondition beCondition)
        {
            // Over-limit department groups are checked slice by slice instead of in one query.
            if (IsBuIdOver(beCondition))
            {
                return IsExistOverBuId(beCondition);
            }
            return IsExistCore(beCondition);
        }
        
        /// <summary>
        /// 資金取引明細表（更新状況）抽出条件の存在チェック
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>該当データが存在するかどうか？true:存在する</returns>
        protected virtual bool IsExistCore(BEAccCondition beCondition)
        {
            // A null condition skips AppendWherePhrase, so the query only asks whether any joined
            // row exists.
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // 抽出SQL
            query.Append(SelectIsExistQuery());
            query.Append(FromQuery());
            // Where文生成
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            //--------------------------
            // 2.SQL実行
            //--------------------------
            bool isResultExist = false;

            // Only the first Read is needed: the result is true as soon as the TOP 1 query returns
            // a row.
            using (IDataReader reader = new Database().ExecuteReader(
                    query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                // 該当データが存在するかどうかを取得して返す
                isResultExist = reader.Read();
            }
            return isResultExist;
        }

        /// <summary>
        /// 部門2,000件超のときの資金取引明細表（更新状況）抽出条件の存在チェック
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>該当データが存在するかどうか？true:存在する</returns>
        private bool IsExistOverBuId(BEAccCondition beCondition)
        {
            // Runs IsExistCore once per slice of at most MaxBuCount department ids by refilling
            // the condition's list for each slice. It returns true at the first slice with a
            // match. Example: 4500 ids are checked as 0–1999, 2000–3999 and 4000–4499, stopping
            // early on a hit.
            int i = 0;
            int count = beCondition.MgrBu.MgrGroup.ExpandIdList.Count;
            // Copy of the full list. The finally block assigns this copy back as the condition's
            // list whether the loop returns true, returns false or throws.
            List<int> targetBuIdList = new List<int>(beCondition.MgrBu.MgrGroup.ExpandIdList);

            try
            {
                for (; i * MaxBuCount < count; i++)
                {
                    // 抽出対象の明細数から重複しないように件数を調整して分割
                    beCondition.MgrBu.MgrGroup.ExpandIdList.Clear();
                    int start = i * MaxBuCount;
                    int lenth = MaxBuCount;
                    // Shortens the last slice so GetRange stays inside the list.
                    if (start + lenth > count)
                    {
                        lenth = count - start;
                    }
                    beCondition.MgrBu.MgrGroup.ExpandIdList.AddRange(targetBuIdList.GetRange(start, lenth));
                    if (IsExistCore(beCondition))
                    {
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                // 分割されたので処理終了時に戻す
                beCondition.MgrBu.MgrGroup.ExpandIdList = targetBuIdList;
            }
        }
        #endregion 抽出状況テーブル関連
        #endregion 資金取引明細表（更新状況）抽出時に使用
        #endregion メソッド

        #region 内部クラス

        /// <summary>
        /// 伝票IDと明細IDのバインド情報
        /// </summary>
        private class JournalBookId
        {
            /// <summary>
            /// Header id, also the key of the working dictionary.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Id pairs for the header's lines, in the order their rows arrived.
            /// </summary>
            public List<DrCrId> DrCrIdList { get; set; }

            /// <summary>
            /// Starts with an empty list so SetJournalBookIdListFromReader can add pairs without a
            /// null check.
            /// </summary>
            public JournalBookId()
            {
                DrCrIdList = new List<DrCrId>();
            }
        }

        /// <summary>
        /// 伝票IDと明細ID（部門を含む）のバインド情報
        /// </summary>
        private class JournalBookIdWithBuId
        {
            /// <summary>
            /// Header id, also the key of the working dictionary on the over-limit path.
            /// </summary>
            public int Id { get; set; }

            public List<DrCrIdWithBuId> DrCrIdList { get; set; }

            /// <summary>
            /// Empty list at construction, for the same reason as in JournalBookId.
            /// </summary>
            public JournalBookIdWithBuId()
            {
                DrCrIdList = new List<DrCrIdWithBuId>();
            }
        }

        /// <summary>
        /// 明細IDと部門IDのバインド情報
        /// </summary>
        private class DrCrIdWithBuId
        {
            /// <summary>
            /// Set of up to four department ids: the line's BuId and MatchBuId from both sides.
            /// </summary>
            public HashSet<int> BuIdList { get; set; }

            /// <summary>
            /// The id pair that is copied into the result when the department test passes.
            /// </summary>
            public DrCrId DrCrId { get; set; }

            public DrCrIdWithBuId()
            {
                // Default empty set; SetJournalBookIdListFromReaderWithBuId replaces it with the
                // filled set.
                BuIdList = new HashSet<int>();
            }
        }

        #endregion 内部クラス
    }
}
