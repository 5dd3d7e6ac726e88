/*
 * Builds parameterized SQL over journal headers, paired debit and credit lines, Hojo and HojoUnion
 * rows and bank transfers, and reads the results for a bank transfer request form. One group of
 * public methods returns ids: either bank transfer ids, or per-header lists of debit/credit line
 * id pairs filtered for the this area or the previous area. GetHeaderList and GetDetailList take
 * such header/pair lists and load the header rows and line details. Long id, code and Mgr/Bu lists
 * are cut into blocks of 100, 1000 or 2000, and each block runs its own query with the results
 * concatenated. Several block loops write each block into the condition object they were given, so
 * callers see that object changed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// The class has no instance state. Every query method creates its own StringBuilder,
    /// WhereQueryBuilder and Database for the call, so calls share nothing except the condition
    /// objects that callers pass in. Some of the block loops below overwrite lists inside those
    /// condition objects.
    /// </summary>
    [
        ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess),
        LoggingContext,
        SessionContext
    ]
    class DABankTransferRequestForm : ContextBoundObject
    {
        #region 定数
        /// <summary>SELECT文で取得する件数の最大値（ネスト数修正の為、都度定義）</summary>
        private const int SelectIdBlockMaxCount = 1000;     
        #endregion

        #region 入金予定表ヘッダの取得

        /// <summary>
        /// 仕訳帳IDリストを取得する対象の振込依頼書ヘッダのSELECT句を生成
        /// </summary>
        /// <returns>SELECT句</returns>
        private static string SelectBankTransferIdQuery()
        {
            // Selects bank transfer ids reachable through HojoUnion and Hojo. The Hojo join
            // repeats a BankTransfer row once for each Hojo in its union, and DISTINCT collapses
            // those repeats. HojoUnion.Code is selected so that SelectBankTransferIdListCore can
            // order by it; the reader uses only column 0. The text ends with a space so the WHERE
            // and ORDER BY text can follow directly.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
              "SELECT DISTINCT BankTransfer.Id " +
              ",HojoUnion.Code ");

            query.AppendFormat(
                "FROM BankTransfer " +
                "INNER JOIN HojoUnion " +
                "ON BankTransfer.HojoUnionId = HojoUnion.Id " +
                "INNER JOIN Hojo " +
                "ON HojoUnion.Id = Hojo.HojoUnionId ");

            return query.ToString();

        }

        /// <summary>
        /// 仕訳帳IDリストを取得するSELECT句を生成
        /// </summary>
        /// <returns>SELECT句</returns>
        private static string SelectIdQuery()
        {
            // Holds only the SELECT list; FromQuery supplies the FROM and joins that define JH,
            // JDDR and JDCR. SetJournalBookIdListFromReader reads the three columns by position as
            // header id, debit line id and credit line id, so reordering them here means changing
            // that reader too.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
                "SELECT JH.Id, JDDR.Id, JDCR.Id ");

            return query.ToString();
        }

        /// <summary>
        /// 仕訳帳ヘッダリストを取得するSELECT句を生成
        /// </summary>
        /// <returns>SELECT句</returns>
        private static string SelectHeaderListQuery()
        {
            // CreateHeaderFromReader reads these eight columns by index, so their order here fixes
            // the order there. GetHeaderListCore appends the JH.Id filter and OrderHeaderListQuery
            // after this text.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
                "SELECT JH.Id, JH.MgrId, JH.Date, JH.Number, JH.JournalClass, JH.InputDateTime, JH.InputProgramClass, JH.UpdateTime ");

            query.AppendFormat(
                "FROM JournalHeader AS JH ");

            return query.ToString();
        }

        /// <summary>
        /// 仕訳帳明細リストを取得するSELECT句を生成
        /// </summary>
        /// <returns>SELECT句</returns>
        private static string SelectDetailListQuery()
        {
            // Pairs each debit line with the credit line of the same header and line number, then
            // joins the remark row and the header. Because every join is INNER, a line that lacks
            // its opposite side, its JournalRem row or its header gives no row.
            // CreateDetailFromReader reads the 45 columns by position: 21 debit columns, 18 credit
            // columns and 6 remark columns.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
                "SELECT JDDR.BankTransferState, JDDR.HeaderId, JDDR.LineNumber, JDDR.Id, JDDR.TaxCalcMode, JDDR.BuId, JDDR.KmkId, JDDR.HojoId, JDDR.ShoId, JDDR.MatchKmkId, JDDR.MatchHojoId, JDDR.MatchShoId, JDDR.TaxClassId, JDDR.TaxKmkId, JDDR.Money, JDDR.TaxMoney, JDDR.TaxOrgMoney, JDDR.Stamp, JDDR.Reserve1, JDDR.Reserve2, JDDR.Reserve3" +
                ", JDCR.Id, JDCR.TaxCalcMode, JDCR.BuId, JDCR.KmkId, JDCR.HojoId, JDCR.ShoId, JDCR.MatchKmkId, JDCR.MatchHojoId, JDCR.MatchShoId, JDCR.TaxClassId, JDCR.TaxKmkId, JDCR.Money, JDCR.TaxMoney, JDCR.TaxOrgMoney, JDCR.Stamp, JDCR.Reserve1, JDCR.Reserve2, JDCR.Reserve3" +
                ", JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.Summary ");

            // DrCrMode.Dr and DrCrMode.Cr are formatted into {0} and {1} as integers, so JDDR only
            // matches debit rows and JDCR only matches credit rows of the same line.
            query.AppendFormat(
                "FROM JournalData AS JDDR " +
                "INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = {0}) AND (JDCR.DrCrMode = {1}) " +
                "INNER JOIN JournalRem AS JR ON (JR.HeaderId = JDDR.HeaderId) AND (JR.LineNumber = JDDR.LineNumber) " +
                "INNER JOIN JournalHeader AS JH ON (JDDR.HeaderId = JH.Id) ",
                (int)DrCrMode.Dr, (int)DrCrMode.Cr);

            return query.ToString();
        }

        /// <summary>
        /// FROM句を取得
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>条件に合ったFROM句</returns>
        private static string FromQuery(BEBankTransferRequestFormCondition beCondition)
        {
            // Uses the same debit/credit pairing as the detail query but without JournalRem. JH is
            // joined because both WHERE builders filter on JH.Date and JH.State and OrderIdQuery
            // sorts on JH columns.
            string fromJournal = "FROM JournalData AS JDDR " +
                "INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) " +
                "INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) ";

            // Each side gets its own chain of LEFT JOINs through Kmk, Hojo, HojoUnion and
            // BankTransfer, aliased with a Dr or Cr prefix. CreateExpressionCore forms column
            // names by putting Dr or Cr in front of paths such as Hojo.BankTransferMode, so these
            // aliases and that prefix must stay in step. A line without a Hojo is kept by the join
            // and then has NULL in those columns when the WHERE conditions test them.
            string fromBankTrasn = "LEFT JOIN Kmk AS DrKmk ON (JDDR.KmkId = DrKmk.Id) " +
                "LEFT JOIN Kmk AS CrKmk ON (JDCR.KmkId = CrKmk.Id) " +
                "LEFT JOIN Hojo AS DrHojo ON  (JDDR.HojoId = DrHojo.Id) " +
                "LEFT JOIN Hojo AS CrHojo ON  (JDCR.HojoId = CrHojo.Id) " +
                "LEFT JOIN HojoUnion AS DrHojoUnion ON  (DrHojo.HojoUnionId = DrHojoUnion.Id) " +
                "LEFT JOIN HojoUnion AS CrHojoUnion ON  (CrHojo.HojoUnionId = CrHojoUnion.Id) " +
                "LEFT JOIN BankTransfer AS DrBankTransfer ON  (DrHojoUnion.Id = DrBankTransfer.HojoUnionId) " +
                "LEFT JOIN BankTransfer AS CrBankTransfer ON  (CrHojoUnion.Id = CrBankTransfer.HojoUnionId)	";

            // Mgr, DrBu and CrBu are joined only for the previous area, because only the
            // previous-area conditions refer to Mgr.Code, DrBu.Code and CrBu.Code. Those
            // conditions would name unjoined aliases if they were used while PreviousArea is
            // false.
            string fromPreviousArea = "";
            if (beCondition.PreviousArea == true)
            {
                // 前回会計エリアの場合、管理IDと事業を取得するため結合
                fromPreviousArea = "LEFT JOIN Mgr ON (JH.MgrId = Mgr.Id) " +
                "LEFT JOIN Bu AS DrBu ON (JDDR.BuId = DrBu.Id) " +
                "LEFT JOIN Bu AS CrBu ON (JDCR.BuId = CrBu.Id) ";
            }

            // string.Format gets no arguments here, so the combined text is parsed as a format
            // string and must contain no braces.
            return string.Format(fromJournal + fromBankTrasn + fromPreviousArea);
        }

        /// <summary>
        /// ORDER BY を取得
        /// </summary>
        /// <returns></returns>
        private static string OrderIdQuery()
        {
            // Rows come back ordered by date, number, header id and then debit line number.
            // SetJournalBookIdListFromReader therefore sees each header's lines in line order and
            // appends their pairs in that order.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
                "ORDER BY Date ASC, JH.Number ASC, JH.Id ASC, JDDR.LineNumber ASC ");

            return query.ToString();
        }

        /// <summary>
        /// ヘッダーリスト用の ORDER BY を取得
        /// </summary>
        /// <returns></returns>
        private static string OrderHeaderListQuery()
        {
            // Uses the same keys as OrderIdQuery without the line number, because the header query
            // gives one row for each JH.Id.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
                "ORDER BY JH.Date ASC, JH.Number ASC, JH.Id ASC ");

            return query.ToString();
        }

        /// <summary>
        /// 明細リスト用の ORDER BY を取得
        /// </summary>
        /// <returns></returns>
        private static string OrderDetailListQuery()
        {
            // Sorts by header date and number, then JDDR.HeaderId and line number. This keeps each
            // header's detail rows together and in line order, but only within one block of
            // GetDetailList.
            StringBuilder query = new StringBuilder();

            query.AppendFormat(
                "ORDER BY JH.Date ASC, JH.Number ASC, JDDR.HeaderId ASC, JDDR.LineNumber ASC ");

            return query.ToString();
        }
        #endregion

        #region 入金予定表ヘッダの取得
        /// <summary>
        /// 入金予定表ヘッダーIDリストを取得します
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>仕訳帳IDリスト(伝票番号の昇順)</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        public virtual List<int> SelectBankTransferIdList(BEBankTransferRequestFormCondition condition)
        {
            // 検索した入金予定表ヘッダーIDリスト
            List<int> bankTransferIdList = new List<int>();

            // An empty TransferIdList means no id filter. One unblocked query runs, and
            // AppendWherePhraseSelectBankTransferIdList skips the IN clause.
            List<int> transferIdList = condition.TransferOutputCondition.TransferIdList;
            if (transferIdList.Count == 0)
            {
                return SelectBankTransferIdListCore(condition);
            }

            // Splits the ids into blocks of 2000. With 4500 ids, i=0 takes 0..1999 and i=2000
            // takes 2000..3999. At i=4000 the test 6000 >= 4500 holds, so the last block takes the
            // remaining 500.
            for (int i = 0; i < transferIdList.Count; i += 2000)
            {
                List<int> blockIdList = null;

                if ((i + 2000) >= transferIdList.Count)
                {
                    blockIdList = transferIdList.GetRange(i, transferIdList.Count - i);
                }
                else
                {
                    blockIdList = transferIdList.GetRange(i, 2000);
                }

                // ブロック単位で振込依頼書IDを設定し直す
                condition.TransferOutputCondition.TransferIdList = blockIdList;

                // Each block is written into the caller's condition, so after the loop
                // condition.TransferOutputCondition.TransferIdList holds only the last block.
                // Results are appended block by block, so the HojoUnion.Code order holds only
                // inside each block.
                bankTransferIdList.AddRange(SelectBankTransferIdListCore(condition));
            }

            return bankTransferIdList;
        }
        /// <summary>
        /// 入金予定表ヘッダリストID取得処理
        /// </summary>
        /// <param name="beCondition">振込依頼条件BE</param>
        /// <returns></returns>
        private List<int> SelectBankTransferIdListCore(BEBankTransferRequestFormCondition beCondition)
        {
            StringBuilder query = new StringBuilder();
            // WhereQueryBuilder wraps the same StringBuilder. The WHERE text it writes therefore
            // lands after the SELECT/FROM already in query and before the ORDER BY appended
            // afterwards, so the order of these appends is the order of the SQL clauses.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(SelectBankTransferIdQuery());

            // With a null condition no WHERE is written. The query then returns every bank
            // transfer whose HojoUnion has at least one Hojo row.
            if (beCondition != null)
            {
                // WHERE句
                AppendWherePhraseSelectBankTransferIdList(whereQuery, beCondition);
            }

            //ORDERは銀行コード
            query.Append(" ORDER BY HojoUnion.Code ");

            List<int> bankTransferIdList = new List<int>();

            // The parameters gathered by whereQuery go with the SQL. The using block disposes the
            // reader even if reading throws.
            using (IDataReader reader = new Database().ExecuteReader(
                query.ToString(),
                whereQuery.Parameters.ToArray(),
                CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Only BankTransfer.Id is read; the selected HojoUnion.Code is there for the
                    // ORDER BY.
                    bankTransferIdList.Add(reader.GetInt32(0));
                }
            }

            return bankTransferIdList;

        }


        /// <summary>
        /// ローン管理系振込帳票 入金予定表ヘッダーID取得時のWHERE句を生成します。
        /// </summary>
        /// <param name="whereQuery">クエリ・パラメータ情報</param>
        /// <param name="beCondition">検索条件</param>
        private static void AppendWherePhraseSelectBankTransferIdList(WhereQueryBuilder whereQuery, BEBankTransferRequestFormCondition beCondition)
        {
            // 振込依頼書番号があった場合
            if (beCondition.TransferOutputCondition.TransferIdList.Count > 0)
            {
                // When reached through SelectBankTransferIdList, this list is the current block
                // only, so it holds at most 2000 ids.
                whereQuery.AppendCollection("BankTransfer.Id", beCondition.TransferOutputCondition.TransferIdList);
            }

            //銀行銀行口座
            if (beCondition.BankAccount != 0)
            {
                // A BankAccount of 0 means no bank account filter; any other value, including a
                // negative one, filters BankTransfer.BankAccountId.
                whereQuery.Append("BankTransfer.BankAccountId", beCondition.BankAccount);
            }

            //締め日があった場合
            if (beCondition.CloseDay != -1)
            {
                // -1 is the no-filter value for CloseDay and PaymentDay, so 0 is applied as a real
                // filter here, unlike BankAccount.
                whereQuery.Append("HojoUnion.CloseDay", beCondition.CloseDay);
            }
            //支払日
            if (beCondition.PaymentDay != -1)
            {
                whereQuery.Append("HojoUnion.PayDay", beCondition.PaymentDay);
            }
        }
        #endregion

        #region 入金予定表IDリストの取得

        /// <summary>
        /// 入金予定表IDリストを取得 (今回エリア)
        /// </summary>
        /// <param name="beCondition">入金予約表抽出条件</param>
        /// <returns>仕訳帳IDリスト(伝票番号の昇順)</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        public virtual List<BEJournalBookId> SelectJournalBookIdListForThisArea(BEBankTransferRequestFormCondition beCondition)
        {
            List<BEJournalBookId> beJournalBookIdList = new List<BEJournalBookId>();

            List<int> transferIdList = beCondition.TransferOutputCondition.TransferIdList;
            // An empty TransferIdList runs a single query.
            // AppendWherePhraseSelectJournalBookIdList then builds an empty OR chain and adds no
            // @TransferId_n parameters.
            if (transferIdList.Count == 0)
            {
                return SelectJournalBookIdList(beCondition, null, null);
            }

            // Blocks of 100 transfer ids. Each id repeats the whole debit-or-credit expression in
            // the SQL with its own @TransferId_n parameter, so the block size limits both the
            // statement length and its parameter count. For example, 250 ids give blocks of 100,
            // 100 and 50.
            for (int i = 0; i < transferIdList.Count; i += 100)
            {
                List<int> blockList = null;

                if ((i + 100) >= transferIdList.Count)
                {
                    blockList = transferIdList.GetRange(i, transferIdList.Count - i);
                }
                else
                {
                    blockList = transferIdList.GetRange(i, 100);
                }

                // ブロック単位で集計コードリストを設定し直す
                beCondition.TransferOutputCondition.TransferIdList = blockList;

                // The caller's TransferIdList is overwritten with each block and ends up holding
                // the last one. Concatenation keeps date order only within each block, and a
                // header that matches ids in two blocks appears once per block.
                beJournalBookIdList.AddRange(SelectJournalBookIdList(beCondition, null, null));
            }

            return beJournalBookIdList;
        }

        /// <summary>
        /// 入金予定表IDリストを取得 (前回会計エリア)
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="beMgrCollection">管理エンティティコレクション</param>
        /// <param name="beBuCollection">事業エンティティコレクション</param>
        /// <returns>仕訳帳IDリスト(伝票番号の昇順)</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        public virtual List<BEJournalBookId> SelectJournalBookIdListForPreviousArea(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            List<BEJournalBookId> beJournalBookIdList = new List<BEJournalBookId>();

            List<string> hojoCodeList = beCondition.HojoCodeList;

            // The previous area blocks over HojoCodeList instead of transfer ids, because its
            // conditions match HojoUnion.Code against one @HojoCode_n parameter per code. An empty
            // list runs one query whose OR chain is empty.
            if (hojoCodeList.Count == 0)
            {
                return SelectJournalBookIdList(beCondition, beMgrCollection, beBuCollection);
            }

            // Uses the same 100-item blocking as the this-area method. SelectJournalBookIdList may
            // split each block again when the Mgr/Bu expansion has more than 100 ids.
            for (int i = 0; i < hojoCodeList.Count; i += 100)
            {
                List<string> blockList = null;

                if ((i + 100) >= hojoCodeList.Count)
                {
                    blockList = hojoCodeList.GetRange(i, hojoCodeList.Count - i);
                }
                else
                {
                    blockList = hojoCodeList.GetRange(i, 100);
                }

                // ブロック単位で集計コードリストを設定し直す
                beCondition.HojoCodeList = blockList;

                // HojoCodeList in the caller's condition is left holding the last block.
                beJournalBookIdList.AddRange(SelectJournalBookIdList(beCondition, beMgrCollection, beBuCollection));
            }

            return beJournalBookIdList;
        }


        /// <summary>
        /// 入金予定表リストを取得
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection"></param>
        /// <param name="beBuCollection"></param>
        /// <returns></returns>
        private List<BEJournalBookId> SelectJournalBookIdList(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // 取得対象が区間事業だった場合
            if (IsOverParameterCount(beCondition.MgrBu, 100))
            {
                // Only MgrGroup and BuGroup can exceed the limit, because IsOverParameterCount
                // returns false for every other type; the else branch therefore always receives a
                // BuGroup. Expansions of 100 or fewer ids go straight to
                // SelectJournalBookIdListCore.
                if (beCondition.MgrBu.Type == MgrBuConditionType.MgrGroup)
                {
                    return SelectJournalBookIdListByBlockBu_MgrGroup(beCondition, beMgrCollection, beBuCollection);
                }
                else
                {
                    return SelectJournalBookIdListByBlockBu_BuGroup(beCondition, beMgrCollection, beBuCollection);
                }
            }
            // 取得対象が区間事業じゃない場合
            else
            {
                return SelectJournalBookIdListCore(beCondition, beMgrCollection, beBuCollection);
            }
        }

        /// <summary>
        ///管理IDまたは事業IDの展開数が指定した件数を超えているか確認
        /// </summary>
        /// <param name="mgrBuCondition"></param>
        /// <param name="maxCount"></param>
        /// <returns></returns>
        private bool IsOverParameterCount(MgrBuCondition mgrBuCondition, int maxCount)
        {
            // The test is strictly greater than, so exactly maxCount expanded ids still run as one
            // query. Mgr and Bu conditions carry a single id and always give false.
            if (mgrBuCondition.Type == MgrBuConditionType.MgrGroup)
            {
                return mgrBuCondition.MgrGroup.ExpandIdList.Count > maxCount;
            }
            else if (mgrBuCondition.Type == MgrBuConditionType.BuGroup)
            {
                return mgrBuCondition.BuGroup.ExpandIdList.Count > maxCount;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 管理グループ条件で区分事業のブロック版（ID取得）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="beMgrCollection"></param>
        /// <param name="beBuCollection"></param>
        /// <returns></returns>
        private List<BEJournalBookId> SelectJournalBookIdListByBlockBu_MgrGroup(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            List<BEJournalBookId> idCollection = new List<BEJournalBookId>();
            // Loop bounds and GetRange read from beCondition, while only blockCondition's
            // ExpandIdList is cleared and refilled. This depends on Clone giving blockCondition
            // its own list; a shared list would be emptied by Clear while it is still being
            // sliced.
            BEBankTransferRequestFormCondition blockCondition = beCondition.Clone();

            // Blocks of 100 ids. With 230 expanded ids the blocks are 0..99, 100..199 and
            // 200..229, and each block becomes the Mgr/Bu filter of one query.
            for (int i = 0; i < beCondition.MgrBu.MgrGroup.ExpandIdList.Count; i += 100)
            {
                List<int> blockByBuIdList = null;

                if ((i + 100) >= beCondition.MgrBu.MgrGroup.ExpandIdList.Count)
                {
                    blockByBuIdList = beCondition.MgrBu.MgrGroup.ExpandIdList.GetRange(i, beCondition.MgrBu.MgrGroup.ExpandIdList.Count - i);
                }
                else
                {
                    blockByBuIdList = beCondition.MgrBu.MgrGroup.ExpandIdList.GetRange(i, 100);
                }

                // Clearing and then adding leaves blockCondition holding exactly the current
                // block; beCondition is only read here.
                blockCondition.MgrBu.MgrGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.MgrGroup.ExpandIdList.AddRange(blockByBuIdList);

                // Block results are concatenated without merging, so a header whose lines fall
                // under business ids in different blocks appears once per block.
                idCollection.AddRange(SelectJournalBookIdListCore(blockCondition, beMgrCollection, beBuCollection));
            }

            return idCollection;
        }

        /// <summary>
        /// 事業グループ条件で区分事業のブロック版（ID取得）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="beMgrCollection"></param>
        /// <param name="beBuCollection"></param>
        /// <returns></returns>
        private List<BEJournalBookId> SelectJournalBookIdListByBlockBu_BuGroup(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            List<BEJournalBookId> idCollection = new List<BEJournalBookId>();
            // Uses the same clone-and-refill scheme over BuGroup.ExpandIdList. BuGroup.MgrId stays
            // as it is on the clone, and CreateMgrBuCodeListForBuGroup uses it to find the single
            // manager code for the previous area.
            BEBankTransferRequestFormCondition blockCondition = beCondition.Clone();

            for (int i = 0; i < beCondition.MgrBu.BuGroup.ExpandIdList.Count; i += 100)
            {
                List<int> blockByBuIdList = null;

                if ((i + 100) >= beCondition.MgrBu.BuGroup.ExpandIdList.Count)
                {
                    blockByBuIdList = beCondition.MgrBu.BuGroup.ExpandIdList.GetRange(i, beCondition.MgrBu.BuGroup.ExpandIdList.Count - i);
                }
                else
                {
                    blockByBuIdList = beCondition.MgrBu.BuGroup.ExpandIdList.GetRange(i, 100);
                }

                blockCondition.MgrBu.BuGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.BuGroup.ExpandIdList.AddRange(blockByBuIdList);

                idCollection.AddRange(SelectJournalBookIdListCore(blockCondition, beMgrCollection, beBuCollection));
            }

            return idCollection;
        }

        /// <summary>
        /// 入金予定表IDリストを取得
        /// </summary>
        /// <param name="beCondition">入金予定表条件BE</param>
        /// <param name="beMgrCollection">管理エンティティコレクション</param>
        /// <param name="beBuCollection">事業エンティティコレクション</param>
        /// <returns>仕訳帳IDリスト(伝票番号の昇順)</returns>
        private List<BEJournalBookId> SelectJournalBookIdListCore(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(SelectIdQuery());
            // FromQuery reads beCondition.PreviousArea, so beCondition has to be non-null by this
            // point.
            query.Append(FromQuery(beCondition));

            if (beCondition != null)
            {
                // WHERE句
                AppendWherePhraseSelectJournalBookIdList(whereQuery, beCondition, beMgrCollection, beBuCollection);
            }


            query.Append(OrderIdQuery());


            // Rows are grouped by header id, and each row adds one debit/credit pair to its
            // header's entry. For example, a header with three matching lines produces one
            // BEJournalBookId with three pairs.
            Dictionary<int, JournalBookId> journalBookIdDic = new Dictionary<int, JournalBookId>();

            using (IDataReader reader = new Database().ExecuteReader(
                    query.ToString(),
                    whereQuery.Parameters.ToArray(),
                    CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    SetJournalBookIdListFromReader(reader, journalBookIdDic);
                }
            }

            // ヘッダー ID、ボディ ID 貸借IDリスト群
            List<BEJournalBookId> beJournalBookIdList = new List<BEJournalBookId>();
            // JournalBookId is private, so each entry is copied into a public BEJournalBookId,
            // with its pairs moved into an array of exactly the collected count.
            foreach (JournalBookId journalBookId in journalBookIdDic.Values)
            {
                BEJournalBookId id = new BEJournalBookId();
                id.HeaderId = journalBookId.Id;
                id.DrCrIdList = new DrCrId[journalBookId.DrCrIdList.Count];
                journalBookId.DrCrIdList.CopyTo(id.DrCrIdList);

                beJournalBookIdList.Add(id);
            }

            return beJournalBookIdList;
        }

        /// <summary>
        /// ローン管理系振込帳票で使用する仕訳帳ID取得時のWHERE句を生成します。
        /// </summary>
        /// <param name="whereQuery">クエリ・パラメータ情報</param>
        /// <param name="beCondition">検索条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        private static void AppendWherePhraseSelectJournalBookIdList(WhereQueryBuilder whereQuery, BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {	
            // Both ends of the date range are inclusive (the two true flags), and CalcDateFrom and
            // CalcDateTo are cast to int to compare with JH.Date; only registered journals pass.
            whereQuery.AppendRange("JH.Date", new BERangeCondition<int>((int)beCondition.CalcDateFrom, true, (int)beCondition.CalcDateTo, true));
            whereQuery.Append("JH.State", JournalState.Registered);

            //@BankTransferStateは常に検索条件とする
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BankTransferState", BankTransferState.NotCalc));

            //今回エリアの場合
            if (beCondition.PreviousArea == false)
            {
                // 管理IDと事業の取得条件の作成
                List<IDbDataParameter> tempDebitCreditPattern = CreateMgrBuParameters(beCondition);

                // SQLパラメータ構築
                whereQuery.Parameters.AddRange(tempDebitCreditPattern);

                // SQL構築
                string format = CreateConditionExpressionFormatSelectJournalBookIdList(beCondition, tempDebitCreditPattern);

                // For each transfer id, one copy of the format is appended with {0} replaced by
                // @TransferId_n, and the copies are joined with OR. With ids 7 and 9 the chain is
                // ((…DrBankTransfer.Id = @TransferId_0…) OR (…CrBankTransfer.Id = @TransferId_0…))
                // OR ((…@TransferId_1…) OR (…)). The Mgr/Bu parameters were added once above and
                // are referenced by name in every copy.
                StringBuilder subQuery = new StringBuilder();

                for (int cnt = 0; cnt < beCondition.TransferOutputCondition.TransferIdList.Count; cnt++)
                {
                    // Names restart at 0 for each statement, so every block's query numbers its
                    // @TransferId_n from 0.
                    string formatKey = string.Format("@TransferId_{0}", cnt);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(formatKey, beCondition.TransferOutputCondition.TransferIdList[cnt]));

                    subQuery.Append(cnt == 0 ? "" : " OR ");

                    subQuery.AppendFormat(format, formatKey);
                }

                // When TransferIdList is empty, the string passed here is empty.
                whereQuery.AppendSubQuery(subQuery.ToString());

            }
            //前回エリアの場合
            else
            {

                // 管理と事業の取得条件の作成
                List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> tempDebitCreditPattern = CreatePreviousAreaMgrBuParameters(beCondition, beMgrCollection, beBuCollection);

                // Each manager code parameter is added, followed by its business code parameters.
                // The names come from CreatePreviousAreaMgrBuParameters and appear in every copy
                // of the format.
                tempDebitCreditPattern.ForEach(mgrBuParam =>
                {
                    whereQuery.Parameters.Add(mgrBuParam.Key);
                    whereQuery.Parameters.AddRange(mgrBuParam.Value);
                });


                // SQL構築
                string format = CreatePreviousAreaConditionExpressionFormatSelectJournalBookIdList(tempDebitCreditPattern);

                StringBuilder subQuery = new StringBuilder();

                // Builds the same OR chain keyed by @HojoCode_n, which is bound as a fixed-length
                // string of size 10 and compared with DrHojoUnion.Code or CrHojoUnion.Code.
                for (int cnt = 0; cnt < beCondition.HojoCodeList.Count; cnt++)
                {
                    string formatKey = string.Format("@HojoCode_{0}", cnt);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(formatKey, DbType.StringFixedLength, 10, beCondition.HojoCodeList[cnt]));

                    subQuery.Append(cnt == 0 ? "" : " OR ");

                    subQuery.AppendFormat(format, formatKey);

                }

                whereQuery.AppendSubQuery(subQuery.ToString());
            }
        }

        /// <summary>
        /// 今回会計エリアの場合の書式
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="mgrBuParameters">借方管理、事業パターン</param>
        /// <returns>CreateConditionExpressionに渡す書式</returns>
        private static string CreateConditionExpressionFormatSelectJournalBookIdList(BEBankTransferRequestFormCondition beCondition, List<IDbDataParameter> mgrBuParameters)
        {
            // Produces a format with one placeholder, {0}, used twice: once on the debit side
            // against DrBankTransfer.Id and once on the credit side against CrBankTransfer.Id. A
            // line passes when either side has the state bound to @BankTransferState, that
            // transfer id, and a Hojo whose BankTransferMode equals 1. The text must contain no
            // braces other than {0}, because AppendFormat parses it.
            StringBuilder expression = new StringBuilder();

            expression.Append("((");
            expression.Append(
@"JDDR.BankTransferState = @BankTransferState AND DrBankTransfer.Id = {0} AND DrHojo.BankTransferMode = 1");
            // Appends " AND JDDR.BuId IN (…)" (or MgrId for a single manager), or nothing. It
            // reuses the names in mgrBuParameters, so the text matches the parameters the caller
            // already added.
            expression.Append(CreateMgrBuCondtionExpression(beCondition, mgrBuParameters, DrCrMode.Dr));
            expression.Append(") OR (");

            expression.Append(
@"JDCR.BankTransferState = @BankTransferState AND CrBankTransfer.Id = {0} AND CrHojo.BankTransferMode = 1");
            expression.Append(CreateMgrBuCondtionExpression(beCondition, mgrBuParameters, DrCrMode.Cr));

            expression.Append("))");

            return expression.ToString();
        }

        /// <summary>
        /// 前回エリアの場合の書式
        /// </summary>
        /// <param name="mgrBuParameters">借方管理、事業パターン</param>
        /// <returns>CreateConditionExpressionに渡す書式</returns>
        private static string CreatePreviousAreaConditionExpressionFormatSelectJournalBookIdList(List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> mgrBuParameters)
        {
            // Works like the this-area format but matches the HojoUnion code instead of the
            // BankTransfer id, and takes its Mgr/Bu group from
            // CreatePreviousAreaMgrBuCondtionExpression. @BankTransferState is always referenced
            // here, which matches the parameter that AppendWherePhraseSelectJournalBookIdList
            // always adds.
            StringBuilder expression = new StringBuilder();

            expression.Append("((");
            expression.Append(
@"JDDR.BankTransferState = @BankTransferState AND DrHojoUnion.Code = {0} AND DrHojo.BankTransferMode = 1");
            expression.Append(CreatePreviousAreaMgrBuCondtionExpression(mgrBuParameters, DrCrMode.Dr));
            expression.Append(") OR (");

            expression.Append(
@"JDCR.BankTransferState = @BankTransferState AND CrHojoUnion.Code = {0} AND CrHojo.BankTransferMode = 1");
            expression.Append(CreatePreviousAreaMgrBuCondtionExpression(mgrBuParameters, DrCrMode.Cr));

            expression.Append("))");

            return expression.ToString();
        }

        #endregion

        #region 入金予定表IDリストの取得

        /// <summary>
        /// 入金予定表IDリストを取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>仕訳帳IDリスト(伝票番号の昇順)</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        public virtual List<BEJournalBookId> SelectIdList(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // 取得対象が区間事業だった場合
            if (IsOverParameterCount(beCondition.MgrBu, SelectIdBlockMaxCount))
            {
                // The threshold here is SelectIdBlockMaxCount (1000), while
                // SelectJournalBookIdList uses 100. The block methods below cut the expansion into
                // pieces of that size.
                if (beCondition.MgrBu.Type == MgrBuConditionType.MgrGroup)
                {
                    // 管理グループで取得対象が区間事業かつ、展開数が指定件数を超えている場合
                    return SelectIdListByBlockBu_MgrGroup(beCondition, beMgrCollection, beBuCollection);
                }
                else
                {
                    // 事業グループで取得対象が区間事業かつ、展開数が指定件数を超えている場合
                    return SelectIdListByBlockBu_BuGroup(beCondition, beMgrCollection, beBuCollection);
                }
            }
            else
            {

                // 取得対象が区間事業だが、展開数が指定件数以下のとき
                // もしくは、取得対象が区間事業でない場合
                return SelectIdListCore(beCondition, beMgrCollection, beBuCollection);
            }
        }

        /// <summary>
        /// 管理グループ条件で区分事業のブロック版（ID取得）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="beMgrCollection"></param>
        /// <param name="beBuCollection"></param>
        /// <returns></returns>
        private List<BEJournalBookId> SelectIdListByBlockBu_MgrGroup(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            List<BEJournalBookId> idCollection = new List<BEJournalBookId>();
            BEBankTransferRequestFormCondition blockCondition = beCondition.Clone();

            // Uses the same clone-and-refill scheme as SelectJournalBookIdListByBlockBu_MgrGroup,
            // with SelectIdBlockMaxCount per block. For example, 2500 expanded ids run as 1000,
            // 1000 and 500.
            for (int i = 0; i < beCondition.MgrBu.MgrGroup.ExpandIdList.Count; i += SelectIdBlockMaxCount)
            {
                List<int> blockByBuIdList = null;

                if ((i + SelectIdBlockMaxCount) >= beCondition.MgrBu.MgrGroup.ExpandIdList.Count)
                {
                    blockByBuIdList = beCondition.MgrBu.MgrGroup.ExpandIdList.GetRange(i, beCondition.MgrBu.MgrGroup.ExpandIdList.Count - i);
                }
                else
                {
                    blockByBuIdList = beCondition.MgrBu.MgrGroup.ExpandIdList.GetRange(i, SelectIdBlockMaxCount);
                }

                blockCondition.MgrBu.MgrGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.MgrGroup.ExpandIdList.AddRange(blockByBuIdList);

                idCollection.AddRange(SelectIdListCore(blockCondition, beMgrCollection, beBuCollection));
            }

            return idCollection;
        }

        /// <summary>
        /// 事業グループ条件で区分事業のブロック版（ID取得）
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="beMgrCollection"></param>
        /// <param name="beBuCollection"></param>
        /// <returns></returns>
        private List<BEJournalBookId> SelectIdListByBlockBu_BuGroup(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            List<BEJournalBookId> idCollection = new List<BEJournalBookId>();
            BEBankTransferRequestFormCondition blockCondition = beCondition.Clone();

            // Does the same over BuGroup.ExpandIdList; the clone keeps BuGroup.MgrId for the
            // previous-area code lookup.
            for (int i = 0; i < beCondition.MgrBu.BuGroup.ExpandIdList.Count; i += SelectIdBlockMaxCount)
            {
                List<int> blockByBuIdList = null;

                if ((i + SelectIdBlockMaxCount) >= beCondition.MgrBu.BuGroup.ExpandIdList.Count)
                {
                    blockByBuIdList = beCondition.MgrBu.BuGroup.ExpandIdList.GetRange(i, beCondition.MgrBu.BuGroup.ExpandIdList.Count - i);
                }
                else
                {
                    blockByBuIdList = beCondition.MgrBu.BuGroup.ExpandIdList.GetRange(i, SelectIdBlockMaxCount);
                }

                blockCondition.MgrBu.BuGroup.ExpandIdList.Clear();
                blockCondition.MgrBu.BuGroup.ExpandIdList.AddRange(blockByBuIdList);

                idCollection.AddRange(SelectIdListCore(blockCondition, beMgrCollection, beBuCollection));
            }

            return idCollection;
        }

        /// <summary>
        /// 指定した抽出条件を満たす仕訳帳のIDリストを取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>仕訳帳IDリスト(伝票番号の昇順)</returns>
        private List<BEJournalBookId> SelectIdListCore(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // Follows the same pipeline as SelectJournalBookIdListCore and differs only in its
            // WHERE builder. AppendWherePhrase honours the optional filters and
            // UseBankTransferState instead of always binding BankTransferState.NotCalc.
            query.Append(SelectIdQuery());
            query.Append(FromQuery(beCondition));

            if (beCondition != null)
            {
                // WHERE句
                AppendWherePhrase(whereQuery, beCondition, beMgrCollection, beBuCollection);
            }


            query.Append(OrderIdQuery());


            Dictionary<int, JournalBookId> journalBookIdDic = new Dictionary<int, JournalBookId>();

            using (IDataReader reader = new Database().ExecuteReader(
                    query.ToString(),
                    whereQuery.Parameters.ToArray(),
                    CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    SetJournalBookIdListFromReader(reader, journalBookIdDic);
                }
            }

            // ヘッダー ID、ボディ ID 貸借IDリスト群
            List<BEJournalBookId> beJournalBookIdList = new List<BEJournalBookId>();
            foreach (JournalBookId journalBookId in journalBookIdDic.Values)
            {
                BEJournalBookId id = new BEJournalBookId();
                id.HeaderId = journalBookId.Id;
                id.DrCrIdList = new DrCrId[journalBookId.DrCrIdList.Count];
                journalBookId.DrCrIdList.CopyTo(id.DrCrIdList);

                beJournalBookIdList.Add(id);
            }

            return beJournalBookIdList;
        }

        /// <summary>
        /// ローン管理系振込帳票で使用する仕訳帳ID取得時のWHERE句を生成します。
        /// </summary>
        /// <param name="whereQuery">クエリ・パラメータ情報</param>
        /// <param name="beCondition">検索条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        private static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // The date range is inclusive at both ends, as in
            // AppendWherePhraseSelectJournalBookIdList.
            whereQuery.AppendRange("JH.Date", new BERangeCondition<int>((int)beCondition.CalcDateFrom, true, (int)beCondition.CalcDateTo, true));
            // After the registered-state filter, the branch adds either the this-area expression
            // or the previous-area OR chain. For the this area, the text
            // (CreateConditionExpression) and the parameters (CreateParameters) are built
            // separately from the same condition, so both must use the same parameter names.
            whereQuery.Append("JH.State", JournalState.Registered);

            //今回エリアの場合
            if (beCondition.PreviousArea == false)
            {
                // 条件
                whereQuery.AppendSubQuery(CreateConditionExpression(beCondition));

                // パラメータ値
                whereQuery.Parameters.AddRange(CreateParameters(beCondition));
            }
            //前回エリアの場合
            else
            {
                // With an empty HojoCodeList the previous area adds nothing more, so only the date
                // and state filters apply and there is no Mgr/Bu restriction.
                if (beCondition.HojoCodeList.Count > 0)
                {
                    // 管理IDと事業の取得条件の作成
                    List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> tempDebitCreditPattern = CreatePreviousAreaMgrBuParameters(beCondition, beMgrCollection, beBuCollection);

                    // SQLパラメータ構築
                    tempDebitCreditPattern.ForEach(mgrBuParam =>
                    {
                        whereQuery.Parameters.Add(mgrBuParam.Key);
                        whereQuery.Parameters.AddRange(mgrBuParam.Value);
                    });

                    StringBuilder subQuery = new StringBuilder();

                    // SQL構築
                    string format = CreatePreviousAreaConditionExpressionFormat(beCondition, tempDebitCreditPattern);

                    if (beCondition.UseBankTransferState)
                    {
                        // ローン管理系の場合のみ
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BankTransferState", beCondition.BankTransferState));
                    }

                    // 協会コード
                    for (int cnt = 0; cnt < beCondition.HojoCodeList.Count; cnt++)
                    {
                        // Each Hojo code gets @HojoCode_n, with n counted from 0 within this
                        // statement, and one copy of the format joined by OR.
                        string formatKey = string.Format("@HojoCode_{0}", cnt);
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(formatKey, DbType.StringFixedLength, 10, beCondition.HojoCodeList[cnt]));

                        subQuery.Append(cnt == 0 ? "" : " OR ");

                        subQuery.AppendFormat(format, formatKey);

                    }

                    whereQuery.AppendSubQuery(subQuery.ToString());
                }

            }
        }

        /// <summary>
        /// 今回会計エリアの場合の書式
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>CreateConditionExpressionに渡す書式</returns>
        private static string CreateConditionExpression(BEBankTransferRequestFormCondition beCondition)
        {
            // Builds the debit and credit conjunctions and joins them as ((debit) OR (credit)).
            // string.Format gets no arguments, so neither piece may contain braces.
            string debit = CreateWhereConditionExpressionCore(beCondition, DrCrMode.Dr);
            string credit = CreateWhereConditionExpressionCore(beCondition, DrCrMode.Cr);

            return string.Format(
  @"(" + "(" + debit + ")" +
    " OR " +
  "(" + credit + "))");
        }


        /// <summary>
        /// 貸借別書式作成
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private static string CreateWhereConditionExpressionCore(BEBankTransferRequestFormCondition beCondition, DrCrMode drCrMode)
        {
            // Each helper receives builder and checks builder.Length before its own text is
            // appended, so the first non-empty piece gets no " AND ". Example with
            // UseBankTransferState false, BankAccount 3 and every other filter off:
            // "DrHojo.BankTransferMode = 1 AND DrBankTransfer.BankAccountId = @BankAccountId".
            StringBuilder builder = new StringBuilder();

            builder.Append(CreateBankTransferStateExpression(builder, beCondition, drCrMode));
            builder.Append(CreateBankTransferModeExpression(builder, drCrMode));
            builder.Append(CreateBankTransferIdExpression(builder, beCondition, drCrMode));
            builder.Append(CreateBankAccountIdExpression(builder, beCondition, drCrMode));
            builder.Append(CreateCloseDayExpression(builder, beCondition, drCrMode));
            builder.Append(CreatePayDayExpression(builder, beCondition, drCrMode));
            // The Mgr/Bu piece always begins with " AND " and depends on the BankTransferMode
            // piece before it, which is never empty. CreateMgrBuParameters is called here only for
            // its names; the parameter objects sent to the database come from CreateParameters.
            builder.Append(CreateMgrBuCondtionExpression(beCondition, CreateMgrBuParameters(beCondition), drCrMode));

            return builder.ToString();
        }
		

		private static string CreateBankTransferStateExpression(StringBuilder query, BEBankTransferRequestFormCondition beCondition, DrCrMode drCrMode)
		{
			// This piece names the journal line alias (JDDR or JDCR) directly instead of going
			// through CreateExpressionCore, because BankTransferState is a JournalData column, not
			// a column on the Dr/Cr joined tables.
			if (!beCondition.UseBankTransferState)
			{
				return String.Empty;
			}

			string conjunction = query.Length == 0 ? String.Empty : " AND ";
			string table = (drCrMode == DrCrMode.Dr) ? "JDDR" : "JDCR";

			return String.Format(conjunction + table + ".BankTransferState = @BankTransferState");
		}

        private static string CreateBankTransferModeExpression(StringBuilder query, DrCrMode drCrMode)
        {
            // This piece is always present, so every this-area side requires its Hojo's
            // BankTransferMode to equal 1. It also makes sure builder is non-empty for the pieces
            // that follow.
            return CreateExpressionCore(query, "Hojo.BankTransferMode = 1", drCrMode);
        }

        private static string CreateBankTransferIdExpression(StringBuilder query, BEBankTransferRequestFormCondition beCondition, DrCrMode drCrMode)
        {
            // A BankTransferId of 0 means no bank transfer id filter on either side.
            if (beCondition.BankTransferId == 0)
            {
                return String.Empty;
            }

            return CreateExpressionCore(query, "BankTransfer.Id = @BankTransferId", drCrMode);
        }

        private static string CreateBankAccountIdExpression(StringBuilder query, BEBankTransferRequestFormCondition beCondition, DrCrMode drCrMode)
        {
            if (beCondition.BankAccount == 0)
            {
                return String.Empty;
            }

            return CreateExpressionCore(query, "BankTransfer.BankAccountId = @BankAccountId", drCrMode);
        }


        private static string CreateCloseDayExpression(StringBuilder query, BEBankTransferRequestFormCondition beCondition, DrCrMode drCrMode)
        {
            // A CloseDay of -1 skips the filter; CreateParameters uses the same test for
            // @CloseDay.
            if (beCondition.CloseDay == -1)
            {
                return String.Empty;
            }

            return CreateExpressionCore(query, "HojoUnion.CloseDay = @CloseDay", drCrMode);
        }

        private static string CreatePayDayExpression(StringBuilder query, BEBankTransferRequestFormCondition beCondition, DrCrMode drCrMode)
        {
            // A PaymentDay of -1 skips the filter; CreateParameters uses the same test for
            // @PayDay.
            if (beCondition.PaymentDay == -1)
            {
                return String.Empty;
            }

            return CreateExpressionCore(query, "HojoUnion.PayDay = @PayDay", drCrMode);
        }


        private static string CreateExpressionCore(StringBuilder query, string expression, DrCrMode drCrMode)
        {
            // Puts Dr or Cr in front of a column path so that it hits the side-specific aliases
            // from FromQuery. For example, "HojoUnion.CloseDay = @CloseDay" on the credit side
            // becomes "CrHojoUnion.CloseDay = @CloseDay", preceded by " AND " when query already
            // has text.
            string table = (drCrMode == DrCrMode.Dr) ? "Dr" : "Cr";

            return (query.Length == 0 ? String.Empty : " AND ") + table + expression;
        }


        /// <summary>
        /// 管理ID、事業IDのSQL作成
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="parameters"></param>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private static string CreateMgrBuCondtionExpression(BEBankTransferRequestFormCondition beCondition, List<IDbDataParameter> parameters, DrCrMode drCrMode)
        {
            // A MgrBu.Id of 0 means no Mgr/Bu filter. Otherwise parameters must hold at least one
            // entry, because Last() is called on it.
            if (beCondition.MgrBu.Id == 0)
            {
                return string.Empty;
            }

            string table = (drCrMode == DrCrMode.Dr) ? "JDDR" : "JDCR";

            StringBuilder expression = new StringBuilder();

            expression.Append(" AND ");

            // Only the single-manager type filters on MgrId. Bu, BuGroup and MgrGroup all filter
            // on BuId, so a MgrGroup's ExpandIdList is treated as business ids here, as it is in
            // CreateMgrBuCodeListForMgrGroup.
            if (beCondition.MgrBu.Type == MgrBuConditionType.Mgr)
            {
                expression.AppendFormat(table + ".MgrId IN ");
            }
            else
            {
                expression.AppendFormat(table + ".BuId IN ");
            }

            // The separator is chosen by comparing each name with the last one, which works
            // because all names in the list are distinct. For example, three group ids give " AND
            // JDDR.BuId IN (@BuId_0, @BuId_1, @BuId_2)".
            string lastParameterName = parameters.Last().ParameterName;

            expression.Append("(");
            parameters.ForEach(param =>
            {
                expression.Append(param.ParameterName);

                if (lastParameterName != param.ParameterName)
                {
                    expression.Append(", ");
                }
            });
            expression.Append(")");

            return expression.ToString();
        }

        /// <summary>
        /// 抽出条件に応じたパラメータ値を作成します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>パラメータ値コレクション</returns>
        private static IEnumerable<IDbDataParameter> CreateParameters(BEBankTransferRequestFormCondition beCondition)
        {
            // This method runs lazily as an iterator, and the AddRange call in AppendWherePhrase
            // enumerates it. @BankTransferState, @BankAccountId, @CloseDay and @PayDay are yielded
            // under the same tests their expression helpers use.
            if (beCondition.UseBankTransferState)
            {
                // ローン管理系の場合のみ
                yield return DatabaseFactory.CreateParameter("@BankTransferState", beCondition.BankTransferState);
            }

            if (beCondition.BankTransferId > 0)
            {
                yield return DatabaseFactory.CreateParameter("@BankTransferId", beCondition.BankTransferId);
            }

            if (beCondition.BankAccount != 0)
            {
                yield return DatabaseFactory.CreateParameter("@BankAccountId", beCondition.BankAccount);
            }
            if (beCondition.CloseDay != -1)
            {
                yield return DatabaseFactory.CreateParameter("@CloseDay", beCondition.CloseDay);
            }

            if (beCondition.PaymentDay != -1)
            {
                yield return DatabaseFactory.CreateParameter("@PayDay", beCondition.PaymentDay);
            }

            // The Mgr/Bu parameters come last, with the same names that
            // CreateMgrBuCondtionExpression writes into both the debit and credit halves; they are
            // added once and referenced twice.
            foreach (IDbDataParameter param in CreateMgrBuParameters(beCondition))
            {
                yield return param;
            }
        }

        /// <summary>
        /// 管理ID、事業IDのパラメータ作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>管理ID、事業IDのパラメータ</returns>
        private static List<IDbDataParameter> CreateMgrBuParameters(BEBankTransferRequestFormCondition beCondition)
        {
            // An Id of 0 gives an empty list, and CreateMgrBuCondtionExpression then returns empty
            // text for the same condition.
            if (beCondition.MgrBu.Id == 0)
            {
                return new List<IDbDataParameter>();
            }

            switch (beCondition.MgrBu.Type)
            {
                case MgrBuConditionType.Mgr:
                    return new List<IDbDataParameter>()
                    {
                        DatabaseFactory.CreateParameter("@MgrId", beCondition.MgrBu.Id)
                    };

                // Group types get one parameter per expanded id, named by position: ids [12, 40]
                // become @BuId_0=12 and @BuId_1=40. Names restart at 0 on every call, so repeated
                // calls for the same condition produce the same names.
                case MgrBuConditionType.MgrGroup:
                    return beCondition.MgrBu.MgrGroup.ExpandIdList.Select((int id, int i) => DatabaseFactory.CreateParameter(string.Format("@BuId_" + i), id)).ToList();
                case MgrBuConditionType.Bu:
                    return new List<IDbDataParameter>()
                    {
                        DatabaseFactory.CreateParameter("@BuId", beCondition.MgrBu.Id)
                    };

                case MgrBuConditionType.BuGroup:
                    return beCondition.MgrBu.BuGroup.ExpandIdList.Select((int id, int i) => DatabaseFactory.CreateParameter(string.Format("@BuId_" + i), id)).ToList();
                default:
                    // Any other type value is rejected with an exception.
                    throw new TormetoArgumentException("不正な会計区分+事業の設定情報が設定されました。");
            }
        }

        /// <summary>
        /// 前回会計エリアの管理、事業パラメータを作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>MgrBuParamter</returns>
        private static List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> CreatePreviousAreaMgrBuParameters(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // 管理IDと事業の紐付け
            List<KeyValuePair<string, List<string>>> tempDebitCreditPattern = CreateMgrBuCodeList(beCondition, beMgrCollection, beBuCollection);

            // Turns each manager code and its business codes into parameters. The lambdas capture
            // mgrIndex and buIndex, and buIndex never resets, so business names stay unique across
            // managers. For example, [("A",[x,y]),("B",[z])] gives @MgrCode_0 with @BuCode_0 and
            // @BuCode_1, then @MgrCode_1 with @BuCode_2.
            List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> parameters = new List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>>();

            int mgrIndex = 0;
            int buIndex = 0;

            tempDebitCreditPattern.ForEach(mgrBuCode =>
            {
                // Manager codes are bound as fixed-length strings of size 3, and the business
                // codes below as size 6.
                KeyValuePair<IDbDataParameter, List<IDbDataParameter>> pair = new KeyValuePair<IDbDataParameter, List<IDbDataParameter>>(
                    DatabaseFactory.CreateParameter(string.Format("@MgrCode_" + mgrIndex), DbType.StringFixedLength, 3, mgrBuCode.Key), new List<IDbDataParameter>());

                mgrBuCode.Value.ForEach(buCode =>
                {
                    pair.Value.Add(DatabaseFactory.CreateParameter(string.Format("@BuCode_" + buIndex), DbType.StringFixedLength, 6, buCode));
                    buIndex++;
                });

                parameters.Add(pair);
                mgrIndex++;
            });

            return parameters;
        }

        /// <summary>
        /// 管理コードと事業コードの紐付けを作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>管理コードと事業コードリストの組</returns>
        private static List<KeyValuePair<string, List<string>>> CreateMgrBuCodeList(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // An Id of 0 gives an empty list. CreatePreviousAreaMgrBuParameters then adds no
            // parameters and CreatePreviousAreaMgrBuCondtionExpression adds no text.
            if (beCondition.MgrBu.Id == 0)
            {
                return new List<KeyValuePair<string, List<string>>>();
            }

            switch (beCondition.MgrBu.Type)
            {
                case MgrBuConditionType.Mgr:
                    return CreateMgrBuCodeListForMgr(beCondition, beMgrCollection);

                case MgrBuConditionType.MgrGroup:
                    return CreateMgrBuCodeListForMgrGroup(beCondition, beMgrCollection, beBuCollection);

                case MgrBuConditionType.Bu:
                    return CreateMgrBuCodeListForBu(beCondition, beMgrCollection, beBuCollection);

                case MgrBuConditionType.BuGroup:
                    return CreateMgrBuCodeListForBuGroup(beCondition, beMgrCollection, beBuCollection);

                default:
                    throw new InvalidOperationException("想定外のエンティティ種類が設定されています。");
            }
        }

        /// <summary>
        /// 管理条件の場合の管理コードと事業コードの紐付けを作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <returns>管理コードと事業コードリストの組</returns>
        private static List<KeyValuePair<string, List<string>>> CreateMgrBuCodeListForMgr(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection)
        {
            // First throws InvalidOperationException when beMgrCollection has no manager with this
            // id, so the collection must contain it. The empty business list makes
            // AppendBuCodeCollection add nothing, which leaves only the Mgr.Code test for this
            // pair.
            BEMgr beMgr = beMgrCollection.First(target => target.Id == beCondition.MgrBu.Id);

            return new List<KeyValuePair<string, List<string>>>()
            {
                new KeyValuePair<string, List<string>>(beMgr.Code, new List<string>())
            };
        }

        /// <summary>
        /// 管理グループ条件の場合の管理コードと事業コードの紐付けを作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>管理コードと事業コードリストの組</returns>
        private static List<KeyValuePair<string, List<string>>> CreateMgrBuCodeListForMgrGroup(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            List<KeyValuePair<string, List<string>>> mgrBuCodeList = new List<KeyValuePair<string, List<string>>>();

            // Keeps only the businesses whose id is in the expanded list and groups them by MgrId,
            // in the order their first business appears in beBuCollection. Expanded ids with no
            // business in the collection are dropped without error. ToDictionary throws if two
            // managers share an id, and mgrDict[...] throws if a business points to a manager
            // missing from beMgrCollection.
            HashSet<int> buIdSet = new HashSet<int>(beCondition.MgrBu.MgrGroup.ExpandIdList);
            Dictionary<int, BEMgr> mgrDict = beMgrCollection.ToDictionary(beMgr => beMgr.Id);

            // 管理ごとに事業をまとめる
            foreach (IGrouping<int, BEBu> buGroup in beBuCollection.Where(beBu => buIdSet.Contains(beBu.Id)).GroupBy(beBu => beBu.MgrId))
            {
                mgrBuCodeList.Add(new KeyValuePair<string, List<string>>(mgrDict[buGroup.Key].Code, buGroup.Select(beBu => beBu.Code).ToList()));
            }

            return mgrBuCodeList;
        }

        /// <summary>
        /// 事業条件の場合の管理コードと事業コードの紐付けを作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>管理コードと事業コードリストの組</returns>
        private static List<KeyValuePair<string, List<string>>> CreateMgrBuCodeListForBu(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // Looks up the business and then its manager through MgrId; both First calls throw
            // when nothing matches. The result is one manager code with exactly one business code.
            BEBu beBu = beBuCollection.First(target => target.Id == beCondition.MgrBu.Id);
            BEMgr beMgr = beMgrCollection.First(target => target.Id == beBu.MgrId);

            return new List<KeyValuePair<string, List<string>>>()
            {
                new KeyValuePair<string, List<string>>(beMgr.Code, new List<string>() { beBu.Code })
            };
        }

        /// <summary>
        /// 事業グループ条件の場合の管理コードと事業コードの紐付けを作成
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <param name="beMgrCollection">管理エンティティ</param>
        /// <param name="beBuCollection">事業エンティティ</param>
        /// <returns>管理コードと事業コードリストの組</returns>
        private static List<KeyValuePair<string, List<string>>> CreateMgrBuCodeListForBuGroup(BEBankTransferRequestFormCondition beCondition, IEnumerable<BEMgr> beMgrCollection, IEnumerable<BEBu> beBuCollection)
        {
            // The manager comes from BuGroup.MgrId, not from each business, so every expanded
            // business is placed under that one manager code. buDict[buId] throws
            // KeyNotFoundException for an expanded id missing from beBuCollection, and
            // ToDictionary throws on duplicate business ids.
            BEMgr beMgr = beMgrCollection.First(target => target.Id == beCondition.MgrBu.BuGroup.MgrId);
            Dictionary<int, BEBu> buDict = beBuCollection.ToDictionary(beBu => beBu.Id);

            KeyValuePair<string, List<string>> mgrBuCode = new KeyValuePair<string, List<string>>(beMgr.Code, new List<string>());

            beCondition.MgrBu.BuGroup.ExpandIdList.ForEach(buId =>
            {
                mgrBuCode.Value.Add(buDict[buId].Code);
            });

            return new List<KeyValuePair<string, List<string>>>() { mgrBuCode };
        }

        /// <summary>
        /// 前回会計エリアの書式文字作成
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="mgrBuParameters">管理、事業パラメータ</param>
        /// <returns>CreateConditionExpressionに渡す書式</returns>
		private static string CreatePreviousAreaConditionExpressionFormat(BEBankTransferRequestFormCondition beCondition, List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> mgrBuParameters)
		{
			// Works like CreatePreviousAreaConditionExpressionFormatSelectJournalBookIdList, but
			// each side gets the state test only when UseBankTransferState is set. Without it, a
			// side reads "DrHojoUnion.Code = {0} AND DrHojo.BankTransferMode = 1" followed by the
			// Mgr/Bu group.
			StringBuilder expression = new StringBuilder();

			expression.Append("((");

			if (beCondition.UseBankTransferState)
			{
			    // ローン管理系のみ
                expression.Append("JDDR.BankTransferState = @BankTransferState AND ");
			}

			expression.Append("DrHojoUnion.Code = {0} AND DrHojo.BankTransferMode = 1");
            expression.Append(CreatePreviousAreaMgrBuCondtionExpression(mgrBuParameters, DrCrMode.Dr));
			expression.Append(") OR (");

			if (beCondition.UseBankTransferState)
			{
			    // ローン管理系のみ
                expression.Append("JDCR.BankTransferState = @BankTransferState AND ");
			}

			expression.Append("CrHojoUnion.Code = {0} AND CrHojo.BankTransferMode = 1");
            expression.Append(CreatePreviousAreaMgrBuCondtionExpression(mgrBuParameters, DrCrMode.Cr));

			expression.Append("))");

		    return expression.ToString();
		}

		private static string CreatePreviousAreaMgrBuCondtionExpression(List<KeyValuePair<IDbDataParameter, List<IDbDataParameter>>> parameters, DrCrMode drCrMode)
		{
			// Mgr.Code is the same for both sides, because Mgr is joined through JH.MgrId; only
			// the business alias changes with the side. Example for one manager with two
			// businesses on the debit side: " AND ((Mgr.Code = @MgrCode_0 AND DrBu.Code IN
			// (@BuCode_0, @BuCode_1)))".
			string buTable = (drCrMode == DrCrMode.Dr) ? "DrBu" : "CrBu";

			StringBuilder builder = new StringBuilder();

            // The manager pairs are ORed inside one " AND (...)" group on the side, in list order.
            // An empty list adds nothing.
            parameters.ForEach( mgrBuPrama =>
            {
                builder.Append(builder.Length == 0 ? " AND (" : " OR ");
                builder.Append("(");
                builder.AppendFormat("Mgr.Code = " + mgrBuPrama.Key.ParameterName);
                AppendBuCodeCollection(builder, mgrBuPrama.Value, buTable);
                builder.Append(")");            
            }
            );

            // Closes the " AND (" group opened for the first manager.
            if (builder.Length > 0)
            {
                builder.Append(")");
            }

			return builder.ToString();
		}

        /// <summary>
        /// 事業SQL作成
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="parameters"></param>
        /// <param name="table"></param>
        private static void AppendBuCodeCollection(StringBuilder builder, List<IDbDataParameter> parameters, string table)
        {
            // A manager with no business codes (the single-manager case) adds nothing here, so
            // that pair tests Mgr.Code alone.
            if (parameters.Count == 0)
            {
                return;
            }

            // Code判定（パラメーター渡し）
            builder.AppendFormat(" AND " + table + ".Code IN (");
            // A comma goes before every name except the first, found by comparing with the first
            // name; this works because the names are unique.
            parameters.ForEach(buParam =>
            {
                if (parameters.First().ParameterName != buParam.ParameterName)
                {
                    builder.Append(", ");
                }
                builder.Append(buParam.ParameterName);
            });

            builder.Append(")");
        }

        /// <summary>
        /// 仕訳帳IDリストをReaderからセットします。
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="journalBookIdDic">仕訳帳IDリスト</param>
        private void SetJournalBookIdListFromReader(IDataReader reader, Dictionary<int, JournalBookId> journalBookIdDic)
        {
            // Reads columns 0, 1 and 2 as header id, debit line id and credit line id, in the
            // order SelectIdQuery lists them. The first row of a header creates its entry; later
            // rows for the same header only append another pair.
            int i = 0;

            //HeaderId
            int headerId = TableGateway.FromDBInt(reader, i++);

            JournalBookId journalBookId = null;

            if (journalBookIdDic.ContainsKey(headerId))
            {
                journalBookId = journalBookIdDic[headerId];
            }
            else
            {
                journalBookId = new JournalBookId();
                journalBookId.Id = headerId;

                journalBookIdDic.Add(headerId, journalBookId);
            }

            // 借貸IDリスト群へヘッダ、ボディID追加
            DrCrId drCrIdList = new DrCrId();

            //DrId
            drCrIdList.DrId = TableGateway.FromDBInt(reader, i++);

            //CrId
            drCrIdList.CrId = TableGateway.FromDBInt(reader, i++);
            // Pairs are appended in row order, which OrderIdQuery sets to ascending debit line
            // number within each header.
            journalBookId.DrCrIdList.Add(drCrIdList);
        }
        #endregion

        #region 入金予定表ヘッダ取得

        /// <summary>
        /// 入金予定表ヘッダを取得
        /// </summary>
        /// <param name="journalBookIdList">仕訳帳ID</param>
        /// <returns>入金予定表ヘッダリスト</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        public virtual List<BEBankTransferRequestFormHeader> GetHeaderList(List<BEJournalBookId> journalBookIdList)
        {
            List<BEBankTransferRequestFormHeader> detailList = new List<BEBankTransferRequestFormHeader>();

            // Blocks of 2000 entries, each contributing only its HeaderId; an empty input skips
            // the loop and returns an empty list. For example, 2500 entries run as 2000 and 500,
            // and the header order holds within each block.
            for (int i = 0; i < journalBookIdList.Count; i += 2000)
            {
                List<BEJournalBookId> blockList = null;

                if ((i + 2000) >= journalBookIdList.Count)
                {
                    blockList = journalBookIdList.GetRange(i, journalBookIdList.Count - i);
                }
                else
                {
                    blockList = journalBookIdList.GetRange(i, 2000);
                }

                detailList.AddRange(GetHeaderListCore(blockList));
            }

            return detailList;
        }

        /// <summary>
        /// 入金予定表ヘッダを取得
        /// </summary>
        /// <param name="journalBookIdList">仕訳帳ID</param>
        /// <returns>入金予定表ヘッダリスト</returns>
        private static List<BEBankTransferRequestFormHeader> GetHeaderListCore(List<BEJournalBookId> journalBookIdList)
        {
            // ヘッダーリスト
            List<BEBankTransferRequestFormHeader> beHeaderList = new List<BEBankTransferRequestFormHeader>();

            // Returns before any SQL is built, so no query runs for an empty block.
            if (journalBookIdList.Count == 0)
            {
                return beHeaderList;
            }

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);


            query.Append(SelectHeaderListQuery());

            // Filters JH.Id by the block's header ids; the ORDER BY is appended after this WHERE
            // text.
            whereQuery.AppendCollection("JH.Id", journalBookIdList.ConvertAll<int>(target => target.HeaderId));

            query.AppendFormat(OrderHeaderListQuery());

            using (IDataReader reader = new Database().ExecuteReader(
                query.ToString(),
                whereQuery.Parameters.ToArray(),
                CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // リードできた仕訳データをListに格納する
                    beHeaderList.Add(CreateHeaderFromReader(reader));
                }
            }

            return beHeaderList;
        }

        /// <summary>
        /// 入金予定表ヘッダ作成（Reader）
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>        
        private static BEBankTransferRequestFormHeader CreateHeaderFromReader(IDataReader reader)
        {
            // Column indexes follow SelectHeaderListQuery. JournalClass and InputProgramClass are
            // read with GetInt16 before the enum cast, and Date is read as an int and cast to
            // IntDate.
            BEBankTransferRequestFormHeader beHeader = new BEBankTransferRequestFormHeader();

            int i = 0;

            //仕訳帳ID
            beHeader.JournalHeaderId = reader.GetInt32(i++);

            //管理ID
            beHeader.MgrId = reader.GetInt32(i++);

            //伝票日付 
            beHeader.Date = (IntDate)reader.GetInt32(i++);

            //伝票番号
            beHeader.Number = reader.GetInt32(i++);

            //入力区分
            beHeader.JournalClass = (JournalClass)reader.GetInt16(i++);

            //入力日時
            beHeader.InputDateTime = TableGateway.FromDBDateTime(reader, i++);

            //入力プログラム区分
            beHeader.InputProgramClass = (InputProgramClass)reader.GetInt16(i++);

            //更新日
            beHeader.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return beHeader;
        }
        #endregion

        #region 入金予定表明細取得

        /// <summary>
        /// 入金予定表明細取得
        /// </summary>
        /// <param name="journalBookIdList">仕訳帳ID</param>
        /// <returns>入金予定表明細リスト</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        public virtual List<BEBankTransferRequestFormDetail> GetDetailList(List<BEJournalBookId> journalBookIdList)
        {
            List<BEBankTransferRequestFormDetail> detailList = new List<BEBankTransferRequestFormDetail>();

            // Empty input returns at once. Otherwise the header/pair list is flattened to distinct
            // debit line ids, which are queried in blocks of 2000. The credit side of each line
            // comes back through the self-join in SelectDetailListQuery.
            if (journalBookIdList.Count == 0)
            {
                return detailList;
            }

            List<int> detailIdList = ConvertToIdList(journalBookIdList);

            for (int i = 0; i < detailIdList.Count; i += 2000)
            {
                List<int> blockList = null;

                if ((i + 2000) >= detailIdList.Count)
                {
                    blockList = detailIdList.GetRange(i, detailIdList.Count - i);
                }
                else
                {
                    blockList = detailIdList.GetRange(i, 2000);
                }

                detailList.AddRange(GetDetailListCore(blockList));
            }

            return detailList;
        }

        /// <summary>
        /// 仕訳帳ヘッダ+ボディインスタンスを仕訳帳ID用リストへ変換
        /// </summary>
        /// <param name="journalBookIdList">仕訳帳ヘッダー+ボディインスタンスリスト</param>
        /// <returns>仕訳帳IDリスト</returns>
        public static List<int> ConvertToIdList(List<BEJournalBookId> journalBookIdList)
        {
            // Collects only DrId values, skipping any already seen, in first-seen order: pairs
            // (10,11), (12,13), (10,11) give [10, 12]. Each Contains call scans the list built so
            // far.
            List<int> idCollection = new List<int>();

            journalBookIdList.ForEach(beJournalBookId =>
            {
                foreach (DrCrId beJounalId in beJournalBookId.DrCrIdList)
                {
                    if (!idCollection.Contains(beJounalId.DrId))
                    {
                        idCollection.Add(beJounalId.DrId);
                    }
                }
            });

            return idCollection;
        }

        /// <summary>
        /// 入金予定表明細取得
        /// </summary>
        /// <param name="detailIdList">仕訳帳明細ID</param>
        /// <returns>入金予定表明細リスト</returns>
        [
            MethodExceptionAttribute,
            TransactionSupport(TransactionMode.Supported)
        ]
        private List<BEBankTransferRequestFormDetail> GetDetailListCore(List<int> detailIdList)
        {
            // 精算書明細リスト
            List<BEBankTransferRequestFormDetail> detailList = new List<BEBankTransferRequestFormDetail>();

            // No query runs for an empty block.
            if (detailIdList.Count == 0)
            {
                return detailList;
            }

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);


            query.Append(SelectDetailListQuery());

            // Filters on the debit line id only; each matching row already carries its credit line
            // through the join on header and line number.
            whereQuery.AppendCollection("JDDR.Id", detailIdList);

            query.AppendFormat(OrderDetailListQuery());

            using (IDataReader reader = new Database().ExecuteReader(
                query.ToString(),
                whereQuery.Parameters.ToArray(),
                CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // リードできた仕訳データをListに格納する
                    detailList.Add(CreateDetailFromReader(reader));
                }
            }

            return detailList;
        }

        /// <summary>
        /// 入金予定表明細作成（Reader）
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static BEBankTransferRequestFormDetail CreateDetailFromReader(IDataReader reader)
        {
            // Reads the 45 columns by position in SelectDetailListQuery order: debit columns at
            // 0–20, credit at 21–38 and remark at 39–44. The Match ids go onto beDetail and
            // everything else onto beData, which beDetail holds as SlipData from construction.
            BEInputSlipData beData = new BEInputSlipData();
            BEBankTransferRequestFormDetail beDetail = new BEBankTransferRequestFormDetail() { SlipData = beData };

            int i = 0;

            //入金予定表状態
            beDetail.BankTransferState = (BankTransferState)reader.GetInt16(i++);

            //ヘッダID
            beData.HeaderId = reader.GetInt32(i++);

            //行番号
            beData.LineNumber = reader.GetInt32(i++);

            //借方ID
            beData.DrId = reader.GetInt32(i++);

            //借方課税形態
            beData.DrTaxCalcMode = (TaxCalcMode)(reader.GetInt16(i++));

            //借方部門ID
            beData.DrBuId = TableGateway.FromDBInt(reader, i++);

            //借方科目ID
            beData.DrKmkId = TableGateway.FromDBInt(reader, i++);

            //借方補助ID
            beData.DrHojoId = TableGateway.FromDBInt(reader, i++);

            // 借方相手枝番ID
            beData.DrShoId = TableGateway.FromDBInt(reader, i++);

            //借方開散科目ID
            beDetail.DrMatchKmkId = TableGateway.FromDBInt(reader, i++);

            //借方開散補助ID
            beDetail.DrMatchHojoId = TableGateway.FromDBInt(reader, i++);

            // 借方開散相手枝番ID
            beDetail.DrMatchShoId = TableGateway.FromDBInt(reader, i++);

            //借方税区分ID
            beData.DrTaxClassId = TableGateway.FromDBInt(reader, i++);

            //借方税科目ID
            beData.DrTaxKmkId = TableGateway.FromDBInt(reader, i++);

            //借方金額
            beData.DrMoney = reader.GetDecimal(i++);

            //借方税金額
            beData.DrTaxMoney = reader.GetDecimal(i++);

            //借方原始税金額
            beData.DrTaxOrgMoney = reader.GetDecimal(i++);

            //借方印区分
            beData.DrStamp = (StampMode)(reader.GetInt16(i++));

            //借方貸借金額予備1
            beData.DrReserve1 = reader.GetInt32(i++);

            //借方貸借金額予備2
            beData.DrReserve2 = reader.GetInt32(i++);

            //借方貸借金額予備3
            beData.DrReserve3 = reader.GetInt32(i++);

            //貸方ID
            beData.CrId = reader.GetInt32(i++);

            //貸方課税形態
            beData.CrTaxCalcMode = (TaxCalcMode)(reader.GetInt16(i++));

            //貸方部門ID
            beData.CrBuId = TableGateway.FromDBInt(reader, i++);

            //貸方科目ID
            beData.CrKmkId = TableGateway.FromDBInt(reader, i++);

            //貸方補助ID
            beData.CrHojoId = TableGateway.FromDBInt(reader, i++);

            // 貸方相手枝番ID
            beData.CrShoId = TableGateway.FromDBInt(reader, i++);

            //貸方開散科目ID
            beDetail.CrMatchKmkId = TableGateway.FromDBInt(reader, i++);

            //貸方開散補助ID
            beDetail.CrMatchHojoId = TableGateway.FromDBInt(reader, i++);

            // 貸方開散相手枝番ID
            beDetail.CrMatchShoId = TableGateway.FromDBInt(reader, i++);

            //貸方税区分ID
            beData.CrTaxClassId = TableGateway.FromDBInt(reader, i++);

            //貸方税科目ID
            beData.CrTaxKmkId = TableGateway.FromDBInt(reader, i++);

            //貸方金額
            beData.CrMoney = reader.GetDecimal(i++);

            //貸方税金額
            beData.CrTaxMoney = reader.GetDecimal(i++);

            //貸方原始税金額
            beData.CrTaxOrgMoney = reader.GetDecimal(i++);

            //貸方印区分
            beData.CrStamp = (StampMode)(reader.GetInt16(i++));

            //貸方貸借金額予備1
            beData.CrReserve1 = reader.GetInt32(i++);

            //貸方貸借金額予備2
            beData.CrReserve2 = reader.GetInt32(i++);

            //貸方貸借金額予備3
            beData.CrReserve3 = reader.GetInt32(i++);


            //明細挿入、修正で使用。UIでは未使用
            //備考ID
            beData.RemId = reader.GetInt32(i++);

            //汎用文字列１
            beData.Number1 = TableGateway.FromDBString(reader, i++);

            //汎用文字列２
            beData.Number2 = TableGateway.FromDBString(reader, i++);

            //ラベルID
            beData.LabelId = TableGateway.FromDBInt(reader, i++);

            //任意ラベル
            beData.LabelString = TableGateway.FromDBString(reader, i++);

            //摘要
            beData.Summary = TableGateway.FromDBString(reader, i++);

            return beDetail;
        }

        #endregion

        #region 仕訳帳IDクラス

        /// <summary>
        /// 仕訳帳IDへのアクセスを可能とするインターナルクラスです。
        /// </summary>
        private class JournalBookId
        {
            /// <summary>
            /// This is the header id and also the dictionary key in SetJournalBookIdListFromReader.
            /// </summary>
            public int Id { get; set; }

            public List<DrCrId> DrCrIdList { get; set; }

            public JournalBookId()
            {
                // The list is created in the constructor so that SetJournalBookIdListFromReader
                // can append pairs to a new entry without a null check.
                DrCrIdList = new List<DrCrId>();
            }
        }
        #endregion

    }
}
