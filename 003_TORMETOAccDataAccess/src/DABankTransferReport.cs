/*
 * Reads registered journal entries for a bank-transfer report by building SQL text and running it
 * through the framework's Database reader. SelectBankTransferIdList gives the bank-transfer ids
 * ordered by union code. SelectJournalBookIdListForThisArea and
 * SelectJournalBookIdListForPreviousArea take those ids, or a list of union codes, split them into
 * blocks of 100, and group the matching debit/credit row-id pairs by journal header id.
 * GetHeaderList and GetDetailList then take that grouped key list and load, in blocks of 2000 ids,
 * the header rows and the paired debit/credit/remark detail rows. The class keeps no state between
 * calls, but the id-list methods write each block back into the caller's condition object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Runtime.InteropServices;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.ICommon;

namespace TORMETO.Acc.DataAccess
{
    [
    SessionContext(SessionMode.FullAuto)
    , ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)
    , LoggingContext()
    ]
    class DABankTransferReport : ContextBoundObject
    {
        #region SQL Query

        #region SELECT
        /// <summary>zsQuery="銀行振込伝票_検索_BankTransferId"の代替資源。</summary>
        private static string SelectBankTransferIdQuery()
        {
            // [SQL]
            // SELECT DISTINCT BankTransfer.Id ,HojoUnion.Code FROM BankTransfer INNER JOIN HojoUnion ON BankTransfer.HojoUnionId = HojoUnion.Id INNER JOIN Hojo ON HojoUnion.Id = Hojo.HojoUnionId

            return string.Format(
            "SELECT DISTINCT BankTransfer.Id "
            + ",HojoUnion.Code "
            + "FROM BankTransfer "
            + "INNER JOIN HojoUnion ON BankTransfer.HojoUnionId = HojoUnion.Id "
            + "INNER JOIN Hojo ON HojoUnion.Id = Hojo.HojoUnionId "
            );
        }
        /// <summary>zsQuery="銀行振込伝票_検索_仕訳IdList+日付種別(伝票日付)_BU"の代替資源。</summary>
        private static string SelectIdQuery()
        {
            // [SQL]
            // SELECT JH.Id, JDDR.Id, JDCR.Id
            // FROM JournalData AS JDDR 
            // INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) 
            // INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) 
            // LEFT JOIN Kmk AS DrKmk ON (JDDR.KmkId = DrKmk.Id) 
            // LEFT JOIN Kmk AS CrKmk ON (JDCR.KmkId = CrKmk.Id) 
            // LEFT JOIN Hojo AS DrHojo ON (JDDR.HojoId = DrHojo.Id) 
            // LEFT JOIN Hojo AS CrHojo ON (JDCR.HojoId = CrHojo.Id) 
            // LEFT JOIN HojoUnion AS DrHojoUnion ON (DrHojo.HojoUnionId = DrHojoUnion.Id) 
            // LEFT JOIN HojoUnion AS CrHojoUnion ON (CrHojo.HojoUnionId = CrHojoUnion.Id) 
            // LEFT JOIN BankTransfer AS DrBankTransfer ON (DrHojoUnion.Id = DrBankTransfer.HojoUnionId) 
            // LEFT JOIN BankTransfer AS CrBankTransfer ON (CrHojoUnion.Id = CrBankTransfer.HojoUnionId)
            // WHERE (JH.DateClass >= @JDateClassFrom) 
            // AND (JH.DateClass <= @JDateClassTo) 
            // AND (JH.State = 1) 
            // AND (JDDR.BuId = @BuId OR JDCR.BuId = @BuId) 
            // AND (DrBankTransfer.Id = @TransferId_0 OR CrBankTransfer.Id = @TransferId_0) 
            // AND (DrHojo.BankTransferMode = 1 OR CrHojo.BankTransferMode = 1) 
            // ORDER BY Date ASC, JH.Number ASC, JH.Id ASC, JDDR.LineNumber ASC

            return string.Format(
            "SELECT JH.Id, JDDR.Id, JDCR.Id "
            );
        }

        /// <summary>
        /// Only the SELECT and FROM part; GetHeaderListCore adds the JH.Id IN condition through
        /// WhereQueryBuilder and then OrderHeaderListQuery. CreateHeaderFromReader reads these
        /// seven columns by position, so the column order here and the read order there must change
        /// together.
        /// </summary>
        private static string SelectHeaderListQuery()
        {
            // [SQL]
            // SELECT JH.Id, JH.Date, JH.Number, JH.JournalClass, JH.InputDateTime, JH.InputProgramClass, JH.UpdateTime
            // FROM JournalHeader AS JH 
            // WHERE JH.Id IN (1,2,3,4,5,....) ORDER BY JH.Date ASC, JH.Number ASC, JH.Id ASC

            return string.Format(
            "SELECT JH.Id"
            + ", JH.Date"
            + ", JH.Number"
            + ", JH.JournalClass"
            + ", JH.InputDateTime"
            + ", JH.InputProgramClass"
            + ", JH.UpdateTime "
            + "FROM JournalHeader AS JH "
            );
        }

        /// <summary>
        /// Returns 45 columns: three leading columns, 18 for the debit row (JDDR), 18 for the
        /// credit row (JDCR) and 6 for the remark (JR). The credit row is found by matching
        /// HeaderId and LineNumber with DrCrMode 2, so each debit id passed in yields one paired
        /// line. CreateDetailFromReader reads the columns by position in exactly this order.
        /// </summary>
        private static string SelectDetailListQuery()
        {
            // [SQL]
            // SELECT JDDR.BankTransferState, JDDR.HeaderId, JDDR.LineNumber,

            // JDDR.Id, JDDR.TaxCalcMode, JDDR.BuId, JDDR.KmkId, JDDR.HojoId, JDDR.ShoId, JDDR.MatchKmkId, JDDR.MatchHojoId, JDDR.MatchShoId,

            // JDDR.TaxClassId, JDDR.TaxKmkId, JDDR.Money, JDDR.TaxMoney, JDDR.TaxOrgMoney, JDDR.Stamp, 

            // JDDR.Reserve1, JDDR.Reserve2, JDDR.Reserve3, 
            
            //JDCR.Id, JDCR.TaxCalcMode, JDCR.BuId, JDCR.KmkId, JDCR.HojoId, JDCR.ShoId, JDCR.MatchKmkId, JDCR.MatchHojoId, JDCR.MatchShoId, 

            //JDCR.TaxClassId, JDCR.TaxKmkId, JDCR.Money, JDCR.TaxMoney, JDCR.TaxOrgMoney, JDCR.Stamp, 

            //JDCR.Reserve1, JDCR.Reserve2, JDCR.Reserve3,
            
            // JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.Summary 
            
            //FROM JournalData AS JDDR 
            // INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) 
            // INNER JOIN JournalRem AS JR ON (JR.HeaderId = JDDR.HeaderId) AND (JR.LineNumber = JDDR.LineNumber) 
            // INNER JOIN JournalHeader AS JH ON (JDDR.HeaderId = JH.Id) 
            // WHERE JDDR.Id IN (1,2,3,4,...)
            // ORDER BY JH.Date ASC, JH.Number ASC, JDDR.HeaderId ASC, JDDR.LineNumber ASC

            return string.Format(
            "SELECT JDDR.BankTransferState, JDDR.HeaderId, JDDR.LineNumber"
            + ", JDDR.Id, JDDR.TaxCalcMode, JDDR.BuId, JDDR.KmkId, JDDR.HojoId, JDDR.ShoId, JDDR.MatchKmkId, JDDR.MatchHojoId, JDDR.MatchShoId"
            + ", JDDR.TaxClassId, JDDR.TaxKmkId, JDDR.Money, JDDR.TaxMoney, JDDR.TaxOrgMoney, JDDR.Stamp" 
            + ", JDDR.Reserve1, JDDR.Reserve2, JDDR.Reserve3"
            + ", JDCR.Id, JDCR.TaxCalcMode, JDCR.BuId, JDCR.KmkId, JDCR.HojoId, JDCR.ShoId, JDCR.MatchKmkId, JDCR.MatchHojoId, JDCR.MatchShoId"
            + ", JDCR.TaxClassId, JDCR.TaxKmkId, JDCR.Money, JDCR.TaxMoney, JDCR.TaxOrgMoney, JDCR.Stamp" 
            + ", JDCR.Reserve1, JDCR.Reserve2, JDCR.Reserve3" 
            + ", JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.Summary " 
            + "FROM JournalData AS JDDR " 
            + "INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) " 
            + "INNER JOIN JournalRem AS JR ON (JR.HeaderId = JDDR.HeaderId) AND (JR.LineNumber = JDDR.LineNumber) " 
            + "INNER JOIN JournalHeader AS JH ON (JDDR.HeaderId = JH.Id) "
            );
        }

        #endregion SELECT

        #region FROM
        /// <summary>zsQuery="FROM_銀行振込伝票_インナー"の代替資源。</summary>
        private static string FromQuery()
        {
            // [SQL]
            // FROM JournalData AS JDDR 
            // INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) 
            // INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) 
            // LEFT JOIN Kmk AS DrKmk ON (JDDR.KmkId = DrKmk.Id) 
            // LEFT JOIN Kmk AS CrKmk ON (JDCR.KmkId = CrKmk.Id) 
            // LEFT JOIN Hojo AS DrHojo ON (JDDR.HojoId = DrHojo.Id) 
            // LEFT JOIN Hojo AS CrHojo ON (JDCR.HojoId = CrHojo.Id) 
            // LEFT JOIN HojoUnion AS DrHojoUnion ON (DrHojo.HojoUnionId = DrHojoUnion.Id) 
            // LEFT JOIN HojoUnion AS CrHojoUnion ON (CrHojo.HojoUnionId = CrHojoUnion.Id) 
            // LEFT JOIN BankTransfer AS DrBankTransfer ON (DrHojoUnion.Id = DrBankTransfer.HojoUnionId) 
            // LEFT JOIN BankTransfer AS CrBankTransfer ON (CrHojoUnion.Id = CrBankTransfer.HojoUnionId)

            return string.Format(
            "FROM JournalData AS JDDR " 
            + "INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND " 
            + "(JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) " 
            + "INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) " 
            + "LEFT JOIN Kmk AS DrKmk ON (JDDR.KmkId = DrKmk.Id) "
            + "LEFT JOIN Kmk AS CrKmk ON (JDCR.KmkId = CrKmk.Id) "
            + "LEFT JOIN Hojo AS DrHojo ON  (JDDR.HojoId = DrHojo.Id) " 
            + "LEFT JOIN Hojo AS CrHojo ON  (JDCR.HojoId = CrHojo.Id) " 
            + "LEFT JOIN HojoUnion AS DrHojoUnion ON  (DrHojo.HojoUnionId = DrHojoUnion.Id) " 
            + "LEFT JOIN HojoUnion AS CrHojoUnion ON  (CrHojo.HojoUnionId = CrHojoUnion.Id) " 
            + "LEFT JOIN BankTransfer AS DrBankTransfer ON  (DrHojoUnion.Id = DrBankTransfer.HojoUnionId) " 
            + "LEFT JOIN BankTransfer AS CrBankTransfer ON  (CrHojoUnion.Id = CrBankTransfer.HojoUnionId)\t"
            );
        }
        #endregion FROM

        #region ORDER BY
        /// <summary>zsQuery="orderby_銀行振込伝票_Id"の代替資源。</summary>
        private static string OrderIdQuery()
        {
            // [SQL]
            // ORDER BY Date ASC, JH.Number ASC, JH.Id ASC, JDDR.LineNumber ASC

            return string.Format(
            "ORDER BY Date ASC, JH.Number ASC, JH.Id ASC, JDDR.LineNumber ASC "
            );
        }

        /// <summary>zsQuery="orderby_銀行振込伝票_伝票Header"の代替資源。</summary>
        private static string OrderHeaderListQuery()
        {
            // [SQL]
            // ORDER BY JH.Date ASC, JH.Number ASC, JH.Id ASC

            return string.Format(
            "ORDER BY JH.Date ASC, JH.Number ASC, JH.Id ASC "
            );
        }

        /// <summary>
        /// Sorts by date, then number, then header id, then line number, so the lines of one
        /// journal stay together and in line order. The sort applies within one block of at most
        /// 2000 ids, because GetDetailList runs one query per block.
        /// </summary>
        private static string OrderDetailListQuery()
        {
            // [SQL]
            // ORDER BY JH.Date ASC, JH.Number ASC, JDDR.HeaderId ASC, JDDR.LineNumber ASC

            return string.Format(
            "ORDER BY JH.Date ASC, JH.Number ASC, JDDR.HeaderId ASC, JDDR.LineNumber ASC "
            );
        }
        #endregion ORDER BY

        #endregion SQL Query

        #region Select

        /// <summary>
        /// すべてのId.BankTransfer.Idを返す。
        /// ただし、HojoUnionもソートしている。
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)
        , TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> SelectBankTransferIdList()
        {
            // The query has no parameters: it lists every bank transfer whose union has at least
            // one Hojo row. The INNER JOIN to Hojo drops unions that have none.
            StringBuilder query = new StringBuilder();
            query.Append(SelectBankTransferIdQuery());

            // HojoUnion.Code is also in the SELECT list. SQL Server requires ORDER BY items to
            // appear in the select list when DISTINCT is used.
            query.Append(" ORDER BY HojoUnion.Code ");

            List<int> bIdList = new List<int>();
            Database dbClass = new Database();
            using (IDataReader reader = dbClass.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Only column 0, the bank-transfer id, is kept; the code column is there only
                    // for the sort, so the list comes back in union-code order.
                    bIdList.Add(reader.GetInt32(0));
                }
            }

            return bIdList;
        }

        /// <summary>
        /// 当エリアのデータカーソルを生成・取得するための銀行振込伝票Idリストを取得
        /// </summary>
        /// <param name="beCondition">銀行振込伝票抽出条件</param>
        /// <returns>内部キー情報リスト</returns>
        [MethodException(ExceptionVerbType.Execute)
        , TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalBookId> SelectJournalBookIdListForThisArea(BEBankTransferReportCondition beCondition)
        {
            List<BEJournalBookId> bJournalBookIdList = new List<BEJournalBookId>();

            // This id list is usually the output of SelectBankTransferIdList. The condition's list
            // is replaced block by block below, so after the call beCondition.BankTransferIdList
            // holds the last block and not the full list.
            List<int> allBankTransferID = beCondition.BankTransferIdList;
            // With no ids no query runs and an empty list is returned.
            if (allBankTransferID.Count == 0)
            {
                return bJournalBookIdList;
            }

            // Blocks of 100 ids, each id becoming one @TransferId_n parameter. Example with 250
            // ids: i=0 and i=100 take 100 ids each; at i=200, 200+100 >= 250, so GetRange(200, 50)
            // takes the rest.
            for (int i = 0; i < allBankTransferID.Count; i += 100)
            {
                List<int> blockBankTransferID = null;

                if (i + 100 >= allBankTransferID.Count)
                {
                    blockBankTransferID = allBankTransferID.GetRange(i, allBankTransferID.Count - i);
                }
                else
                {
                    blockBankTransferID = allBankTransferID.GetRange(i, 100);
                }

                beCondition.BankTransferIdList = blockBankTransferID;
                // SelectJournalBookIdList builds a new dictionary on every call, so rows are
                // grouped by header only within one block. A header matched in two blocks appears
                // as two entries in the combined list.
                bJournalBookIdList.AddRange(SelectJournalBookIdList(beCondition));
            }

            return bJournalBookIdList;
        }

        /// <summary>
        /// 他エリアのデータカーソルを生成・取得するための銀行振込伝票Idリストを取得
        /// </summary>
        /// <param name="beCondition">銀行振込伝票抽出条件</param>
        /// <returns>内部キー情報リスト</returns>
        [MethodException(ExceptionVerbType.Execute)
        , TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEJournalBookId> SelectJournalBookIdListForPreviousArea(BEBankTransferReportCondition beCondition)
        {
            List<BEJournalBookId> bJournalBookIdList = new List<BEJournalBookId>();

            // Same blocking as SelectJournalBookIdListForThisArea, but over union codes; these
            // become @HojoCode_n parameters when beCondition.PreviousArea is true.
            List<string> allBankCode = beCondition.HojoCodeList;
            if (allBankCode.Count == 0)
            {
                // Unlike the other area method, an empty code list does not return early. The
                // query still runs once with the condition as given.
                return SelectJournalBookIdList(beCondition);
            }

            // Example with 150 codes: i=0 takes codes 0–99; at i=100, 100+100 >= 150, so
            // GetRange(100, 50) takes the rest.
            for (int i = 0; i < allBankCode.Count; i += 100)
            {
                List<string> blockBankCode = null;

                if (i + 100 >= allBankCode.Count)
                {
                    blockBankCode = allBankCode.GetRange(i, allBankCode.Count - i);
                }
                else
                {
                    blockBankCode = allBankCode.GetRange(i, 100);
                }

                // Writes the block back into the caller's condition, so after the loop
                // HojoCodeList holds only the last block.
                beCondition.HojoCodeList = blockBankCode;
                bJournalBookIdList.AddRange(SelectJournalBookIdList(beCondition));
            }

            return bJournalBookIdList;
        }

        /// <summary>
        /// 抽出条件からデータカーソル内で使用するID情報のリストを取得
        /// </summary>
        /// <param name="beCondition">銀行振込伝票抽出条件</param>
        /// <returns>ID情報リスト</returns>
        private List<BEJournalBookId> SelectJournalBookIdList(BEBankTransferReportCondition beCondition)
        {
            // 元帳ブック情報リスト
            List<BEJournalBookId> bJournalBookIdList = new List<BEJournalBookId>();

            // key：伝票ID、value：元帳ブック情報
            Dictionary<int, JournalBookId> journalBookIdDic = new Dictionary<int, JournalBookId>();
            
            // More than 100 BU ids are queried in blocks so each query stays within 100 BU
            // parameters. Exactly 100 still goes through a single query, because
            // IsOverParameterCount uses a strict greater-than.
            if (IsOverParameterCount(beCondition.BuIdList, 100))
            {
                SelectJournalBookIdListByBlockBu(beCondition, journalBookIdDic);
            }
            else
            {
                // Both paths fill the same dictionary, so rows for one header that come back from
                // different BU blocks are merged under one key.
                SelectJournalBookIdListCore(beCondition, journalBookIdDic);
            }

            // 伝票ID、借方IdPaire、貸方IdPaireで設定する
            foreach (JournalBookId journalBookId in journalBookIdDic.Values)
            {
                // Turns each grouped header into the public BEJournalBookId form: the header id
                // plus an array copy of its debit/credit id pairs, in the order the rows were
                // read.
                BEJournalBookId beJournalBookId = new BEJournalBookId();
                beJournalBookId.HeaderId = journalBookId.Id;
                beJournalBookId.DrCrIdList = new DrCrId[journalBookId.DrCrIdList.Count];
                journalBookId.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
                bJournalBookIdList.Add(beJournalBookId);
            }


            return bJournalBookIdList;
        }

        /// <summary>
        /// True only when the count is strictly above maxCount; for example 100 with a maxCount of
        /// 100 gives false.
        /// </summary>
        private bool IsOverParameterCount(List<int> buIdList, int maxCount)
        {
            return buIdList.Count > maxCount;
        }

        /// <summary>
        /// BUを分割して抽出条件からデータカーソル内で使用するID情報のリストを取得
        /// </summary>
        /// <param name="beCondition">銀行振込伝票抽出条件</param>
        /// <param name="journalBookIdDic">key：伝票ID、value：元帳ブック情報</param>
        private void SelectJournalBookIdListByBlockBu(BEBankTransferReportCondition beCondition,
            Dictionary<int, JournalBookId> journalBookIdDic)
        {
            // One clone is reused for every block. Only its BuIdList is replaced each time, so the
            // other filters (dates, bank-transfer ids, codes, area flag) stay the same for every
            // block.
            BEBankTransferReportCondition beConditionClone = beCondition.Clone();

            // パラメータ制限数ずつ分割して取得する
            for (int i = 0; i < beCondition.BuIdList.Count; i += 100)
            {
                List<int> blockBu = null;

                if (i + 100 >= beCondition.BuIdList.Count)
                {
                    blockBu = beCondition.BuIdList.GetRange(i, beCondition.BuIdList.Count - i);
                }
                else
                {
                    blockBu = beCondition.BuIdList.GetRange(i, 100);
                }
                // The clone's list is cleared and refilled rather than replaced with a new list.
                beConditionClone.BuIdList.Clear();
                beConditionClone.BuIdList.AddRange(blockBu);

                SelectJournalBookIdListCore(beConditionClone, journalBookIdDic);
            }
        }

        /// <summary>
        /// 抽出条件からデータカーソル内で使用するID情報のリストを取得(コア処理)
        /// </summary>
        /// <param name="beCondition">銀行振込伝票抽出条件</param>
        /// <param name="journalBookIdDic">key：伝票ID、value：元帳ブック情報</param>
        private void SelectJournalBookIdListCore(BEBankTransferReportCondition beCondition,
            Dictionary<int, JournalBookId> journalBookIdDic)
        {
            StringBuilder query = new StringBuilder();
            // WhereQueryBuilder is built over the same StringBuilder. Its conditions land after
            // the FROM clause and before the ORDER BY appended later, and its Parameters
            // collection supplies the values for the command.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // 取得カラム
            query.Append(SelectIdQuery());

            // from
            query.Append(FromQuery());

            // where
            if (beCondition != null)
            {
                // Adds, in order: the DateClass range, the state, the BU or manager filter, the
                // bank-transfer or code filter, and the BankTransferMode check.
                AppendWherePhraseSelectJournalBookIdList(whereQuery, beCondition);
            }

            // order by（抽出順が入力順指定の場合と年月日順の場合、で対応できない為、ここで固定する）
            query.Append(OrderIdQuery());

            // コマンド作成
            Database dbClass = new Database();
            // Each row has three columns, read by position: header id, debit row id, credit row
            // id.
            using (IDataReader reader = dbClass.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    SetJournalBookIdListFromReader(reader, journalBookIdDic);
                }
            }
        }

        /// <summary>
        /// 抽出条件からデータカーソル内で使用するWHERE句およびコマンドのパラメータを設定する
        /// </summary>
        /// <param name="whereQuery">where句作成クラス</param>
        /// <param name="beCondition">銀行振込伝票抽出条件</param>
        private static void AppendWherePhraseSelectJournalBookIdList(WhereQueryBuilder whereQuery,
            BEBankTransferReportCondition beCondition)
        {

            // 伝票日付（自）
            int intFromDate = Acc.BusinessEntity.BEJournalTool.GetDateClass(beCondition.CalcDateFrom,
                beCondition.JournalClassFrom);

            // 伝票日付（至）
            int intToDate = Acc.BusinessEntity.BEJournalTool.GetDateClass(beCondition.CalcDateTo,
                beCondition.JournalClassTo);

            // Both flags are true, so both bounds are inclusive, which matches the >= / <= form
            // shown in the SelectIdQuery comment.
            whereQuery.AppendRange<int>("JH.DateClass",
                new BERangeCondition<int>(intFromDate, true, intToDate, true));

            // 承認済み
            whereQuery.Append<JournalState>("JH.State", JournalState.Registered);

            // The manager filter is used only when no BU is given and MgrId is non-zero. If both
            // are empty or zero, no BU or manager condition is added.
            if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0)
            {
                whereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter("@MgrId", beCondition.MgrId));

                whereQuery.AppendSubQuery(
                    "(JDDR.MgrId = @MgrId OR JDCR.MgrId = @MgrId) ");
            }
                // 部門(1つ部門指定)
            else if (beCondition.BuIdList.Count == 1)
            {
                // A single BU uses one @BuId parameter, matched against either the debit or the
                // credit row, so a line matches when either side belongs to that BU.
                whereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter("@BuId", beCondition.BuIdList[0]));

                whereQuery.AppendSubQuery(
                    "(JDDR.BuId = @BuId OR JDCR.BuId = @BuId) ");
            }
                // 部門(複数ある場合)
            else if (beCondition.BuIdList.Count > 1)
            {
                // Two or more BUs: one IN list against the debit BU and a second against the
                // credit BU. The two are joined with OR by ConcatWhereQuery_OR, so a line matches
                // when either side's BU is in the list.
                WhereQueryBuilder buIdQuery1 = new WhereQueryBuilder();
                WhereQueryBuilderHelper.Append<int>(buIdQuery1, WhereQueryOperator.In, "JDDR.BuId", 0, beCondition.BuIdList);

                WhereQueryBuilder buIdQuery2 = new WhereQueryBuilder();
                WhereQueryBuilderHelper.Append<int>(buIdQuery2, WhereQueryOperator.In, "JDCR.BuId", 0, beCondition.BuIdList);

                ConcatWhereQuery_OR(whereQuery, buIdQuery1, buIdQuery2);
            }

            // 抽出条件：他エリアを含む
            if (!beCondition.PreviousArea)
            {
                // 銀行振込伝票のみを対象とする
                StringBuilder subWhere = new StringBuilder();
                // One parameter per id, named by its index. Example with ids [7, 9]: @TransferId_0
                // = 7 and @TransferId_1 = 9, giving "(DrBankTransfer.Id = @TransferId_0 OR
                // CrBankTransfer.Id = @TransferId_0) OR (DrBankTransfer.Id = @TransferId_1 OR
                // CrBankTransfer.Id = @TransferId_1)".
                for (int i = 0; i < beCondition.BankTransferIdList.Count; i++)
                {
                    string paramName = string.Format("@TransferId_{0}", i);
                    whereQuery.Parameters.Add(
                        DatabaseFactory.CreateParameter(paramName, beCondition.BankTransferIdList[i]));
                    if (i == 0)
                    {
                        // The first term has no leading OR and every later term starts with one,
                        // so the terms join into a single OR chain.
                        subWhere.AppendFormat("(DrBankTransfer.Id = {0} OR CrBankTransfer.Id = {0}) ", paramName);
                    }
                    else
                    {
                        subWhere.AppendFormat("OR (DrBankTransfer.Id = {0} OR CrBankTransfer.Id = {0}) ", paramName);
                    }
                }

                whereQuery.AppendSubQuery(subWhere.ToString());
            }
                
            else
            {
                StringBuilder subWhere = new StringBuilder();
                // Same pattern over union codes, matched against the debit or credit
                // HojoUnion.Code, with parameters @HojoCode_0, @HojoCode_1 and so on.
                for (int i = 0; i < beCondition.HojoCodeList.Count; i++)
                {
                    string paramName = string.Format("@HojoCode_{0}", i);
                    // Codes are sent as fixed-length strings of size 10, matching the parameter
                    // type to the code column's char form.
                    whereQuery.Parameters.Add(
                        DatabaseFactory.CreateParameter(paramName, DbType.StringFixedLength, 10, beCondition.HojoCodeList[i]));
                    if (i == 0)
                    {
                        subWhere.AppendFormat("(DrHojoUnion.Code = {0} OR CrHojoUnion.Code = {0}) ", paramName);           
                    }
                    else
                    {
                        subWhere.AppendFormat("OR (DrHojoUnion.Code = {0} OR CrHojoUnion.Code = {0}) ", paramName);
                    }
                }
                whereQuery.AppendSubQuery(subWhere.ToString());
            }

            // Always added, whatever branches ran above: at least one side of the line must have a
            // Hojo with BankTransferMode 1.
            whereQuery.AppendSubQuery("(DrHojo.BankTransferMode = 1 OR CrHojo.BankTransferMode = 1) ");
        }

        /// <summary>
        /// where句をOR接続したクエリを生成する
        /// </summary>
        /// <remarks>
        /// <para>FROM句が異なるクエリの場合は以下の方法で生成できない。</para>
        /// <para>例）</para>
        /// <para>１．FROM T1 WHERE T1.Id = 1 OR T1.Id = 2 </para>
        /// <para>２．FROM T2 WHERE T2.Id = 1 OR T2.Id = 1</para>
        /// <para>→FROM T1, T2 WHERE T1.Id = 1 OR T1.Id = 2 OR T2.Id = 1 OR T2.Id = 1</para>
        /// <para>同じFROM句の場合は２つのWHERE句を１つの括弧でくくってあればこの文字列変換でも生成できるが、</para>
        /// <para>そうしていないので別の方法が必要。</para>
        /// </remarks>
        /// <param name="putUpWhereQuery">統合するwhere句クエリを設定するWhereQueryBuilder</param>
        /// <param name="whereQuery1">where句クエリを設定してあるWhereQueryBuilder</param>
        /// <param name="whereQuery2">where句クエリを設定してあるWhereQueryBuilder</param>
        private static void ConcatWhereQuery_OR(WhereQueryBuilder putUpWhereQuery, WhereQueryBuilder whereQuery1, WhereQueryBuilder whereQuery2)
        {
            StringBuilder wherePhrase = new StringBuilder();
            // Takes each builder's text, removes the word WHERE (string.Replace removes every
            // occurrence in the text) and trims the leading space. For example, "WHERE JDDR.BuId
            // IN (...)" and "WHERE JDCR.BuId IN (...)" become "JDDR.BuId IN (...) OR JDCR.BuId IN
            // (...)".
            wherePhrase.Append(whereQuery1.ToString().Replace("WHERE", string.Empty).TrimStart());
            wherePhrase.Append(" OR ");
            wherePhrase.Append(whereQuery2.ToString().Replace("WHERE", string.Empty).TrimStart());
            putUpWhereQuery.AppendSubQuery(wherePhrase.ToString());

            // The parameters of both partial builders are copied into the main builder, so the
            // placeholders in the joined text have values when the command runs.
            putUpWhereQuery.Parameters.AddRange(whereQuery1.Parameters);
            putUpWhereQuery.Parameters.AddRange(whereQuery2.Parameters);
        }

        /// <summary>
        /// 「カーソル内で使用するID情報のリスト」をデータベースから取得してセット
        /// </summary>
        /// <param name="reader">Readerオブジェクト</param>
        /// <param name="journalBookIdDic">key：伝票ID、value：元帳ブック情報</param>
        private void SetJournalBookIdListFromReader(IDataReader reader,
            Dictionary<int, JournalBookId> journalBookIdDic)
        {
            int i = 0;
            // Column 0 is the header id. The counter i then moves on to the debit id (1) and the
            // credit id (2), in the same order as SelectIdQuery.
            int intHeaderId = TableGateway.FromDBInt(reader, i++);

            JournalBookId journalBookId = null;
            // Gets or creates one entry per header id, so several lines of the same journal end up
            // under one key.
            if (journalBookIdDic.ContainsKey(intHeaderId))
            {
                journalBookId = journalBookIdDic[intHeaderId];
            }
            else
            {
                journalBookId = new JournalBookId();
                journalBookId.Id = intHeaderId;
                journalBookIdDic.Add(intHeaderId, journalBookId);
            }

            // 借方貸方IdPaire
            DrCrId drCrIdPaire = new DrCrId();
            drCrIdPaire.DrId = TableGateway.FromDBInt(reader, i++);
            drCrIdPaire.CrId = TableGateway.FromDBInt(reader, i++);
            journalBookId.DrCrIdList.Add(drCrIdPaire);
        }

        #endregion Select


        #region データ取得

        /// <summary>
        /// 銀行振込伝票リストを取得する
        /// </summary>
        /// <remarks>
        /// <para>UIレイヤから値を受け取る箇所のため[TransactionSupport(TransactionMode.Supported)]が付けてある。</para>
        /// <para>ページング条件の設定タイミングにも同様に[TransactionSupport(TransactionMode.Supported)]を付与している。</para>
        /// <para>[TransactionSupport(TransactionMode.Requires)]にしてしまうとトランザクション分離レベルがデフォルトのまま(Read Committed)になり、
        /// 取得対象行のみにロックをかけるので(WITH(HOLDLOCK)を付与するまで範囲ロックをかけない)、リスト取得後、そのリストの削除時に指定がなくなっているという事態が発生する。</para>
        /// <para>リスト取得時からトランザクションを張っておくと、反応なし事象が発生するので、[TransactionSupport(TransactionMode.Supported)]にしている。</para>
        /// </remarks>
        /// <param name="journalBookIdList">データカーソルで使用するキー情報のリスト</param>
        /// <returns>できあがりの銀行振込伝票情報リスト</returns>
        [MethodException(ExceptionVerbType.Execute)
        , TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBankTransferReportHeader> GetHeaderList(List<BEJournalBookId> journalBookIdList)
        {
            List<BEBankTransferReportHeader> headerList = new List<BEBankTransferReportHeader>();

            // INの対象リストが長い場合はリストを分割して取得する
            for (int i = 0; i < journalBookIdList.Count; i += 2000)
            {
                // Header ids are queried in blocks of 2000 ids. Example with 4500 keys: blocks of
                // 2000, 2000 and 500, the last taken by GetRange(4000, 500).
                List<BEJournalBookId> blockJournalBookIdList = null;

                if (i + 2000 >= journalBookIdList.Count)
                {
                    blockJournalBookIdList = journalBookIdList.GetRange(i, journalBookIdList.Count - i);
                }
                else
                {
                    blockJournalBookIdList = journalBookIdList.GetRange(i, 2000);
                }

                // Each block is sorted by its own query, so the combined list is in date order
                // within each block but not across block boundaries.
                headerList.AddRange(GetHeaderListCore(blockJournalBookIdList));
            }

            return headerList;
        }

        /// <summary>
        /// 銀行振込伝票ヘッダリストを取得する
        /// </summary>
        /// <param name="journalBookIdList">データカーソルで使用するキー情報のリスト</param>
        /// <returns>できあがりの銀行振込伝票情報リスト</returns>
        private static List<BEBankTransferReportHeader> GetHeaderListCore(List<BEJournalBookId> journalBookIdList)
        {
            List<BEBankTransferReportHeader> headerList = new List<BEBankTransferReportHeader>();
            // With an empty key list no SQL is built and an empty list is returned.
            if (journalBookIdList.Count == 0)
            {
                return headerList;
            }

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // 取得カラム
            query.Append(SelectHeaderListQuery());
            // Only the HeaderId of each key is used here; the debit/credit pairs are ignored. The
            // builder adds a JH.Id condition with these ids between the FROM clause and the ORDER
            // BY.
            whereQuery.AppendCollection<int>("JH.Id", journalBookIdList.ConvertAll<int>(target => target.HeaderId));

            // order by
            query.AppendFormat(OrderHeaderListQuery());

            // コマンド作成
            Database dbClass = new Database();
            using (IDataReader reader = dbClass.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    headerList.Add(CreateHeaderFromReader(reader));
                }
            }

            return headerList;
        }

        /// <summary>
        /// データベースから取得した各項目を、銀行振込伝票情報に１つずつセットしていく。
        /// </summary>
        /// <param name="reader">Readerオブジェクト</param>
        /// <returns>できあがりの銀行振込伝票ヘッダデータ一つ分</returns>
        private static BEBankTransferReportHeader CreateHeaderFromReader(IDataReader reader)
        {
            BEBankTransferReportHeader header = new BEBankTransferReportHeader();
            int i = 0;

            // Positions 0 to 6 follow the column order of SelectHeaderListQuery.
            header.JournalHeaderId = reader.GetInt32(i++);
            header.Date = (IntDate)reader.GetInt32(i++);
            header.Number = reader.GetInt32(i++);
            // JournalClass and InputProgramClass are read as 16-bit values and cast to their
            // enums. Date is read as an int and cast to IntDate.
            header.JournalClass = (JournalClass)reader.GetInt16(i++);
            // The two date-time columns go through TableGateway.FromDBDateTime rather than a
            // direct reader call.
            header.InputDateTime = TableGateway.FromDBDateTime(reader, i++);
            header.InputProgramClass = (InputProgramClass)reader.GetInt16(i++);
            header.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            return header;
        }

        #endregion データ取得


        #region 明細行の取得

        /// <summary>
        /// 銀行振込伝票明細リストを取得する
        /// </summary>
        /// <remarks>
        /// <para>UIレイヤから値を受け取る箇所のため[TransactionSupport(TransactionMode.Supported)]が付けてある。</para>
        /// <para>ページング条件の設定タイミングにも同様に[TransactionSupport(TransactionMode.Supported)]を付与している。</para>
        /// <para>[TransactionSupport(TransactionMode.Requires)]にしてしまうとトランザクション分離レベルがデフォルトのまま(Read Committed)になり、
        /// 取得対象行のみにロックをかけるので(WITH(HOLDLOCK)を付与するまで範囲ロックをかけない)、リスト取得後、そのリストの削除時に指定がなくなっているという事態が発生する。</para>
        /// <para>リスト取得時からトランザクションを張っておくと、反応なし事象が発生するので、[TransactionSupport(TransactionMode.Supported)]にしている。</para>
        /// </remarks>
        /// <param name="journalBookIdList">データカーソルで使用するキー情報のリスト</param>
        /// <returns>できあがりの銀行振込伝票情報明細リスト</returns>
        [MethodException(ExceptionVerbType.Execute)
        , TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEBankTransferReportDetail> GetDetailList(List<BEJournalBookId> journalBookIdList)
        {
            List<BEBankTransferReportDetail> detailList = new List<BEBankTransferReportDetail>();
            // An empty key list returns before any id conversion or query.
            if (journalBookIdList.Count == 0)
            {
                return detailList;
            }

            // Flattens every key into a list of distinct debit row ids. The credit ids are not
            // needed because the detail query finds each credit row from its debit row.
            List<int> allDetailIdList = ConvertToIdList(journalBookIdList);

            // INの対象リストが長い場合はリストを分割して取得する
            for (int i = 0; i < allDetailIdList.Count; i += 2000)
            {
                List<int> blockDetailIdList = null;

                // Debit ids are queried in blocks of 2000; the sort holds within each block only,
                // as in GetHeaderList.
                if (i + 2000 >= allDetailIdList.Count)
                {
                    blockDetailIdList = allDetailIdList.GetRange(i, allDetailIdList.Count - i);
                }
                else
                {
                    blockDetailIdList = allDetailIdList.GetRange(i, 2000);
                }

                detailList.AddRange(GetDetailListCore(blockDetailIdList));
            }

            return detailList;
        }

        /// <summary>
        /// Repeated debit ids are kept once, in the order first seen. Example: keys holding pairs
        /// (10,11), (10,11) and (12,13) give [10, 12]. The check uses List.Contains, so the cost
        /// grows with the square of the number of pairs.
        /// </summary>
        public static List<int> ConvertToIdList(List<BEJournalBookId> journalBookIdList)
        {
            List<int> idCollection = new List<int>();
            journalBookIdList.ForEach(beJournalBookId =>
            {
                foreach (DrCrId drCrId in beJournalBookId.DrCrIdList)
                {
                    // 重複は省く
                    if (!idCollection.Contains(drCrId.DrId))
                    {
                        idCollection.Add(drCrId.DrId);
                    }
                }
            });

            return idCollection;
        }

        /// <summary>
        /// 銀行振込伝票情報明細リストを取得する(コア処理)
        /// </summary>
        /// <remarks>
        /// <para>UIレイヤから値を受け取る箇所のため[TransactionSupport(TransactionMode.Supported)]が付けてある。</para>
        /// </remarks>
        /// <param name="detailIdList">取得対象の明細ID</param>
        /// <returns>できあがりの銀行振込伝票明細リスト情報</returns>
        [MethodException(ExceptionVerbType.Execute)
        , TransactionSupport(TransactionMode.Supported)]
        private List<BEBankTransferReportDetail> GetDetailListCore(List<int> detailIdList)
        {
            List<BEBankTransferReportDetail> detailList = new List<BEBankTransferReportDetail>();
            // An empty id list returns before any SQL is built.
            if (detailIdList.Count == 0)
            {
                return detailList;
            }

            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // 取得カラム
            query.Append(SelectDetailListQuery());
            // The builder adds a JDDR.Id condition with these ids after the JOINs and before the
            // ORDER BY.
            whereQuery.AppendCollection<int>("JDDR.Id", detailIdList);

            // order by
            query.AppendFormat(OrderDetailListQuery());

            // コマンド作成
            Database dbClass = new Database();
            // Each row is one journal line: a debit row, its matching credit row and its remark
            // row.
            using (IDataReader reader = dbClass.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    detailList.Add(CreateDetailFromReader(reader));
                }
            }

            return detailList;
        }

        /// <summary>
        /// データベースから取得した各項目を、明細情報に１つずつセットしていく。
        /// </summary>
        /// <param name="reader">Readerオブジェクト</param>
        /// <returns>できあがりの銀行振込伝票明細情報</returns>
        private static BEBankTransferReportDetail CreateDetailFromReader(IDataReader reader)
        {
            BEInputSlipData beSlipData = new BEInputSlipData();
            BEBankTransferReportDetail beDetail = new BEBankTransferReportDetail();
            // The detail carries the slip-data object. Most columns go into the slip data; the
            // state and the three Match ids of each side go on the detail itself.
            beDetail.SlipData = beSlipData;

            int i = 0;

            // 銀行振込状態
            beDetail.BankTransferState = (BankTransferState)reader.GetInt16(i++);

            // Positions 1 and 2 are the header id and the line number. The debit block starts at
            // position 3, the credit block at 21 and the remark block at 39.
            beSlipData.HeaderId = reader.GetInt32(i++);
            beSlipData.LineNumber = reader.GetInt32(i++);

            // 借方
            beSlipData.DrId = reader.GetInt32(i++);
            beSlipData.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            // Columns read through TableGateway.FromDBInt use the framework helper, while the id,
            // money, stamp and reserve columns are read with direct typed reader calls.
            beSlipData.DrBuId = TableGateway.FromDBInt(reader, i++);
            beSlipData.DrKmkId = TableGateway.FromDBInt(reader, i++);
            beSlipData.DrHojoId = TableGateway.FromDBInt(reader, i++);
            beSlipData.DrShoId = TableGateway.FromDBInt(reader, i++);
            // The Match ids of each side are stored on the detail rather than on the slip data.
            beDetail.DrMatchKmkId = TableGateway.FromDBInt(reader, i++);
            beDetail.DrMatchHojoId = TableGateway.FromDBInt(reader, i++);
            beDetail.DrMatchShoId = TableGateway.FromDBInt(reader, i++);
            beSlipData.DrTaxClassId = TableGateway.FromDBInt(reader, i++);
            beSlipData.DrTaxKmkId = TableGateway.FromDBInt(reader, i++);
            // Amounts are read as decimal, and Stamp is read as a 16-bit value cast to StampMode.
            beSlipData.DrMoney = reader.GetDecimal(i++);
            beSlipData.DrTaxMoney = reader.GetDecimal(i++);
            beSlipData.DrTaxOrgMoney = reader.GetDecimal(i++);
            beSlipData.DrStamp = (StampMode)reader.GetInt16(i++);
            beSlipData.DrReserve1 = reader.GetInt32(i++);
            beSlipData.DrReserve2 = reader.GetInt32(i++);
            beSlipData.DrReserve3 = reader.GetInt32(i++);

            // 貸方
            beSlipData.CrId = reader.GetInt32(i++);
            // The credit block repeats the debit block column for column, from position 21.
            beSlipData.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            beSlipData.CrBuId = TableGateway.FromDBInt(reader, i++);
            beSlipData.CrKmkId = TableGateway.FromDBInt(reader, i++);
            beSlipData.CrHojoId = TableGateway.FromDBInt(reader, i++);
            beSlipData.CrShoId = TableGateway.FromDBInt(reader, i++);
            beDetail.CrMatchKmkId = TableGateway.FromDBInt(reader, i++);
            beDetail.CrMatchHojoId = TableGateway.FromDBInt(reader, i++);
            beDetail.CrMatchShoId = TableGateway.FromDBInt(reader, i++);
            beSlipData.CrTaxClassId = TableGateway.FromDBInt(reader, i++);
            beSlipData.CrTaxKmkId = TableGateway.FromDBInt(reader, i++);
            beSlipData.CrMoney = reader.GetDecimal(i++);
            beSlipData.CrTaxMoney = reader.GetDecimal(i++);
            beSlipData.CrTaxOrgMoney = reader.GetDecimal(i++);
            beSlipData.CrStamp = (StampMode)reader.GetInt16(i++);
            beSlipData.CrReserve1 = reader.GetInt32(i++);
            beSlipData.CrReserve2 = reader.GetInt32(i++);
            beSlipData.CrReserve3 = reader.GetInt32(i++);

            // 摘要
            beSlipData.RemId = reader.GetInt32(i++);
            // The remark text columns are read through TableGateway.FromDBString. The remark id at
            // position 39 is read directly as an int.
            beSlipData.Number1 = TableGateway.FromDBString(reader, i++);
            beSlipData.Number2 = TableGateway.FromDBString(reader, i++);
            beSlipData.LabelId = TableGateway.FromDBInt(reader, i++);
            beSlipData.LabelString = TableGateway.FromDBString(reader, i++);
            beSlipData.Summary = TableGateway.FromDBString(reader, i++);

            return beDetail;
        }

        #endregion


        #region 元帳Id

        /// <summary>
        /// 元帳ブック情報
        /// </summary>
        private class JournalBookId
        {
            /// <summary>
            /// Holds the journal header id that serves as the dictionary key in
            /// SelectJournalBookIdList.
            /// </summary>
            public int Id { get; set; }
            public List<DrCrId> DrCrIdList { get; set; }

            public JournalBookId()
            {
                // The list is created here so that SetJournalBookIdListFromReader can add pairs to
                // a new entry without checking for null.
                DrCrIdList = new List<DrCrId>();
            }
        }

        #endregion

    }
}
