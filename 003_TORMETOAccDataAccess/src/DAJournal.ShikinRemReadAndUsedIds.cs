/*
 * Part of the journal data-access class: it maps data-reader rows to journal entities, builds and
 * runs select and delete queries for remark and journal data rows, lists master IDs referenced by
 * the journal tables, and checks header counts and area-user use. The reader mappers read columns
 * by position from 0, so each select phrase must list its columns in exactly the order the mapper
 * reads them. Query methods build SQL in a StringBuilder while a WhereQueryBuilder appends
 * conditions and collects parameters, then run it through a gateway or Database object. Where lock
 * or row-limit hints are needed, the SQL Server helper goes before the WHERE clause and the
 * PostgreSQL helper after it. The two nested comparers let journal rows be sorted and
 * deduplicated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BusinessComponent;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>仕訳データアクセスクラスです。</summary>
    internal partial class DAJournal : ContextBoundObject
    {
        #region 変数

        /// <summary>仕訳行クラスの比較子です。</summary>
        sealed class BEJournalRowComparer : IComparer<BEJournalRow>
        {

            /// <summary>
            /// 指定されたオブジェクトの順序を比較します。
            /// </summary>
            /// <param name="x">比較するオブジェクト</param>
            /// <param name="y">比較するオブジェクト</param>
            public int Compare(BEJournalRow x, BEJournalRow y)
            {
                // Compares header date first, then header number, then header ID, then debit line
                // number; a later key is consulted only when every earlier key ties. For example,
                // two rows with the same date and header numbers 5 and 7 are decided at the number
                // step and never reach the ID or line number.
                int result;

                result = x.JournalHeader.Date.CompareTo(y.JournalHeader.Date);
                if (result != 0)
                {
                    return result;
                }

                result = x.JournalHeader.Number.CompareTo(y.JournalHeader.Number);
                if (result != 0)
                {
                    return result;
                }

                // Header ID breaks ties between different headers that share a date and number, so
                // the order stays stable when numbers repeat.
                result = x.JournalHeader.Id.CompareTo(y.JournalHeader.Id);
                if (result != 0)
                {
                    return result;
                }

                return x.DrJournalData.LineNumber.CompareTo(y.DrJournalData.LineNumber); // 借方の行番号は貸方の行番号と一致するので、貸方の行番号は不要
            }
        }
        
        /// <summary>仕訳行クラスの比較子です。</summary>
        sealed class BEJournalRowEqualityComparer : IEqualityComparer<BEJournalRow>
        {
            /// <summary>
            /// 指定されたオブジェクトが等しいかどうかを比較します。
            /// </summary>
            /// <param name="x">比較するオブジェクト</param>
            /// <param name="y">比較するオブジェクト</param>
            public bool Equals(BEJournalRow x, BEJournalRow y)
            {
                // Two rows are equal only when all four IDs match: header, debit data, credit data
                // and remark.
                return x.JournalHeader.Id == y.JournalHeader.Id &&
                    x.DrJournalData.Id == y.DrJournalData.Id &&
                    x.CrJournalData.Id == y.CrJournalData.Id &&
                    x.JournalRem.Id == y.JournalRem.Id;
            }
            public int GetHashCode(BEJournalRow obj)
            {
                // XOR of the four ID hashes, so rows that Equals treats as equal always get equal
                // hashes. XOR ignores order, so rows with the same IDs in different slots share a
                // hash, and Equals then tells them apart. For int IDs, whose hash is the value,
                // IDs 1, 2, 3, 4 give 1^2=3, 3^3=0, 0^4=4.
                return obj.JournalHeader.Id.GetHashCode() ^ 
                    obj.DrJournalData.Id.GetHashCode() ^ 
                    obj.CrJournalData.Id.GetHashCode() ^ 
                    obj.JournalRem.Id.GetHashCode();
            }
        }
        #endregion

        #region 資金繰り情報
        /// <summary>
        /// データ リーダから資金繰り情報を返します。
        /// </summary>
        /// <param name="reader">列挙型オブジェクトのアクセサ メソッドへのアクセスを提供するデータ リーダ</param>
        /// <returns>現在のレコードの情報</returns>
        protected static BEJournalShikin CreateShikinFromReader(IDataReader reader)
        {
            // Reads 42 columns by position, from index 0 to 41, and index++ moves one column per
            // field. Inserting or reordering a column in the select phrase shifts every later
            // field. The four IDs and the line number at the start are read with GetInt32/GetInt16
            // directly, and the remaining ID columns go through TableGateway.FromDBInt.
            BEJournalShikin item = new BEJournalShikin();
            int index = 0;
            item.Id = reader.GetInt32(index++);
            item.HeaderId = reader.GetInt32(index++);
            item.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            item.LineNumber = reader.GetInt32(index++);
            // Flag columns are stored as 16-bit integers, and any nonzero value becomes true, so 1
            // and -1 both map to true and only 0 maps to false.
            item.ShikinReplaceClass = (reader.GetInt16(index++) != 0) ? true : false;
            item.ShikinKmkId = TableGateway.FromDBInt(reader, index++);
            item.ShikinCyuId = TableGateway.FromDBInt(reader, index++);
            item.ShikinShoId = TableGateway.FromDBInt(reader, index++);
            // The Match* columns sit between the shikin IDs and the tax shikin IDs in this layout,
            // which is why the tax IDs are at positions 11 to 13 here.
            item.MatchShikinKmkId = TableGateway.FromDBInt(reader, index++);
            item.MatchShikinCyuId = TableGateway.FromDBInt(reader, index++);
            item.MatchShikinShoId = TableGateway.FromDBInt(reader, index++);
            item.TaxShikinKmkId = TableGateway.FromDBInt(reader, index++);
            item.TaxShikinCyuId = TableGateway.FromDBInt(reader, index++);
            item.TaxShikinShoId = TableGateway.FromDBInt(reader, index++);
            // The second flag is at position 14, right after the three tax shikin ID columns.
            item.CfReplaceClass = (reader.GetInt16(index++) != 0) ? true : false;
            item.CfDirectKmkId = TableGateway.FromDBInt(reader, index++);
            item.CfDirectCyuId = TableGateway.FromDBInt(reader, index++);
            item.CfDirectShoId = TableGateway.FromDBInt(reader, index++);
            item.MatchCfDirectKmkId = TableGateway.FromDBInt(reader, index++);
            item.MatchCfDirectCyuId = TableGateway.FromDBInt(reader, index++);
            item.MatchCfDirectShoId = TableGateway.FromDBInt(reader, index++);
            item.CfDirectTaxKmkId = TableGateway.FromDBInt(reader, index++);
            item.CfDirectTaxCyuId = TableGateway.FromDBInt(reader, index++);
            item.CfDirectTaxShoId = TableGateway.FromDBInt(reader, index++);
            item.CfIndirectKmkId = TableGateway.FromDBInt(reader, index++);
            item.CfIndirectCyuId = TableGateway.FromDBInt(reader, index++);
            item.CfIndirectShoId = TableGateway.FromDBInt(reader, index++);
            item.MatchCfIndirectKmkId = TableGateway.FromDBInt(reader, index++);
            item.MatchCfIndirectCyuId = TableGateway.FromDBInt(reader, index++);
            item.MatchCfIndirectShoId = TableGateway.FromDBInt(reader, index++);
            item.CfIndirectTaxKmkId = TableGateway.FromDBInt(reader, index++);
            item.CfIndirectTaxCyuId = TableGateway.FromDBInt(reader, index++);
            item.CfIndirectTaxShoId = TableGateway.FromDBInt(reader, index++);
            item.CfAdjustmentKmkId = TableGateway.FromDBInt(reader, index++);
            item.CfAdjustmentCyuId = TableGateway.FromDBInt(reader, index++);
            item.CfAdjustmentShoId = TableGateway.FromDBInt(reader, index++);
            item.ShomiId = TableGateway.FromDBInt(reader, index++);
            item.KikinId = TableGateway.FromDBInt(reader, index++);
            item.SubKikinId = TableGateway.FromDBInt(reader, index++);
            // Two more flag columns at positions 39 and 40 use the same nonzero-is-true rule as
            // the flags above.
            item.CfPLTradeMode = (reader.GetInt16(index++) != 0) ? true : false;
            item.CfAutoCalcTaxMode = (reader.GetInt16(index++) != 0) ? true : false;
            // UpdateTime is the last column, at index 41, so the reader must supply at least 42
            // columns.
            item.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return item;
        }

        /// <summary>
        /// データ リーダから資金繰り情報を返します。
        /// </summary>
        /// <param name="reader">列挙型オブジェクトのアクセサ メソッドへのアクセスを提供するデータ リーダ</param>
        /// <returns>現在のレコードの情報</returns>
        protected static BEJournalShikin CreateShikinFromReaderTyobo(IDataReader reader)
        {
            // Reduced layout of 11 columns: the first eight match CreateShikinFromReader, and then
            // the tax shikin IDs follow directly at positions 8 to 10, with no Match columns
            // between them. This reader cannot be used on rows shaped for the full layout, and
            // every property not read here keeps whatever value a new BEJournalShikin starts with.
            BEJournalShikin item = new BEJournalShikin();
            int index = 0;
            item.Id = reader.GetInt32(index++);
            item.HeaderId = reader.GetInt32(index++);
            item.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            item.LineNumber = reader.GetInt32(index++);
            // The replace flag becomes true for any nonzero value, as in the full reader.
            item.ShikinReplaceClass = (reader.GetInt16(index++) != 0) ? true : false;
            item.ShikinKmkId = TableGateway.FromDBInt(reader, index++);
            item.ShikinCyuId = TableGateway.FromDBInt(reader, index++);
            item.ShikinShoId = TableGateway.FromDBInt(reader, index++);
            // Tax IDs are read at positions 8 to 10, not 11 to 13 as in the full layout.
            item.TaxShikinKmkId = TableGateway.FromDBInt(reader, index++);
            item.TaxShikinCyuId = TableGateway.FromDBInt(reader, index++);
            item.TaxShikinShoId = TableGateway.FromDBInt(reader, index++);
            return item;
        }
        #endregion

        #region 摘要情報
        /// <summary>
        /// データ リーダから摘要情報を返します。
        /// </summary>
        /// <param name="reader">列挙型オブジェクトのアクセサ メソッドへのアクセスを提供するデータ リーダ</param>
        /// <returns>現在のレコードの情報</returns>
        protected static BEJournalRem CreateRemFromReader(IDataReader reader)
        {
            // Starts reading at column 0 and discards the end position, so it suits rows that
            // contain only remark columns.
            int index = 0;
            return CreateRemFromReader(reader, 0, out index);
        }
        /// <summary>
        /// データ リーダから摘要情報を返します。
        /// </summary>
        /// <param name="reader">列挙型オブジェクトのアクセサ メソッドへのアクセスを提供するデータ リーダ</param>
        /// <param name="index">現在読み込んでいるインデックス番号</param>
        /// <param name="lastIndex">最終的な読み込んだインデックス番号</param>
        /// <returns>現在のレコードの情報</returns>
        private static BEJournalRem CreateRemFromReader(IDataReader reader, int index, out int lastIndex)
        {
            BEJournalRem item = new BEJournalRem();
            // Reading from a given start offset lets a caller take the ten remark columns out of a
            // wider joined row. For example, index 5 reads columns 5 to 14 and sets lastIndex to
            // 15, the first column after the remark.
            int i = index;
            item.Id = reader.GetInt32(i++);
            item.HeaderId = reader.GetInt32(i++);
            item.LineNumber = reader.GetInt32(i++);
            item.Number1 = TableGateway.FromDBString(reader, i++);
            item.Number2 = TableGateway.FromDBString(reader, i++);
            item.LabelId = TableGateway.FromDBInt(reader, i++);
            item.LabelString = TableGateway.FromDBString(reader, i++);
            // The transaction type is cast straight from a 16-bit column, and a value with no
            // matching InTranType member still casts without error.
            item.InTranType = (InTranType)reader.GetInt16(i++);
            item.Summary = TableGateway.FromDBString(reader, i++);
            item.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            // lastIndex is always index + 10, because exactly ten columns are consumed.
            lastIndex = i;
            return item;
        }

        /// <summary>
        /// 検索条件部を WhereQuery に追加します。
        /// </summary>
        /// <param name="whereQuery">構築中の WhereQuery オブジェクト</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhraseRem(WhereQueryBuilder whereQuery, BEJournalRemCondition beCondition)
        {
            // A null condition adds nothing, so the query keeps no WHERE restriction from this
            // method.
            if (beCondition == null)
            {
                return;
            }

            // ID条件設定
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // ヘッダID条件設定
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.HeaderIdOperator, "HeaderId", beCondition.HeaderId, beCondition.HeaderIdCollection);

            // 行番号条件設定
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.LineNumberOperator, "LineNumber", beCondition.LineNumber, beCondition.LineNumberCollection);
        }

        /// <summary>
        /// 摘要情報を返します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <returns>摘要情報のリスト</returns>
        private List<BEJournalRem> SelectRemCore(BEJournalRemCondition beCondition, bool withUpdlock)
        {
            // Builds one SELECT over the remark table, adds lock hints when withUpdlock is true,
            // and maps each row with CreateRemFromReader from column 0. SelectRem calls it once,
            // or once per chunk of header IDs.
            List<BEJournalRem> remList = new List<BEJournalRem>();

            JournalRemGateway gateway = new JournalRemGateway();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
            // The gateway's select phrase must list the ten remark columns in the order
            // CreateRemFromReader reads them.
            commandText.Append(gateway.SelectPhrase);

            if (withUpdlock == true)
            {
                // The SQL Server update-lock hint is appended right after the select phrase,
                // before any WHERE text is added.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                // This null check repeats the one inside AppendWherePhraseRem, so removing either
                // one alone does not change behaviour.
                AppendWherePhraseRem(whereQuery, beCondition);
            }

            if (withUpdlock == true)
            {
                // The PostgreSQL hint is appended after the WHERE conditions, so this order
                // matters. Moving it above AppendWherePhraseRem would put it before the WHERE
                // clause.
                commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed when the block exits, even if mapping a row throws. The
            // parameters collected by whereQuery are passed with the text they belong to.
            using (IDataReader reader = gateway.ExecuteReader(commandText, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    remList.Add(CreateRemFromReader(reader));
                }
            }

            return remList;
        }

        /// <summary>
        /// 摘要情報を返します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">更新ロック</param>
        /// <returns>摘要情報のリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        protected virtual List<BEJournalRem> SelectRem(BEJournalRemCondition beCondition, bool withUpdlock)
        {
            // When the condition filters HeaderId with IN and has a collection, the IDs are sent
            // in chunks of at most 2000, with one query per chunk. Any other condition, including
            // null, runs as a single query.
            List<BEJournalRem> remList = new List<BEJournalRem>();

            // 2000件ごとに処理を行うため
            if (beCondition != null &&
                beCondition.HeaderIdOperator == WhereQueryOperator.In &&
                beCondition.HeaderIdCollection != null)
            {
                // One clone is reused for every chunk. Only its HeaderIdCollection is rewritten
                // each pass, so all other filters stay the same across chunks.
                BEJournalRemCondition deepCopyCondition = beCondition.Clone();

                // Example with 4500 IDs: startPoint is 0, 2000 and 4000, giving chunks of 2000,
                // 2000 and 500. An empty collection skips the loop and returns an empty list
                // without querying the database.
                for (int startPoint = 0; startPoint < beCondition.HeaderIdCollection.Count; startPoint += 2000)
                {
                    List<int> targetRange = null;
                    // The last chunk takes whatever remains. With 4000 IDs at startPoint 2000,
                    // 2000+2000>=4000 selects this branch and takes 2000 items, the same count the
                    // else branch would take.
                    if (startPoint + 2000 >= beCondition.HeaderIdCollection.Count)
                    {
                        targetRange = beCondition.HeaderIdCollection.GetRange(startPoint, beCondition.HeaderIdCollection.Count - startPoint);
                    }
                    else
                    {
                        targetRange = beCondition.HeaderIdCollection.GetRange(startPoint, 2000);
                    }
                    // Clearing before AddRange keeps each chunk from carrying the previous chunk's
                    // IDs.
                    deepCopyCondition.HeaderIdCollection.Clear();
                    deepCopyCondition.HeaderIdCollection.AddRange(targetRange);

                    // Results are concatenated in chunk order, not re-sorted across chunks. With
                    // withUpdlock, each chunk query takes its own lock hint.
                    remList.AddRange(this.SelectRemCore(deepCopyCondition, withUpdlock));
                }
                return remList;
            }
            else
            {
                // Null conditions and non-IN header filters go straight to one query.
                return this.SelectRemCore(beCondition, withUpdlock);
            }
        }
        #endregion

        #region 経理情報
        /// <summary>
        /// データ リーダから経理情報を返します。
        /// </summary>
        /// <param name="reader">列挙型オブジェクトのアクセサ メソッドへのアクセスを提供するデータ リーダ</param>
        /// <returns>現在のレコードの情報</returns>
        protected static BEJournalKeiri CreateKeiriFromReader(IDataReader reader)
        {
            // Reads six columns by position from 0 to 5. The two enum fields are cast from 16-bit
            // integers without checking that the value is defined.
            BEJournalKeiri item = new BEJournalKeiri();
            int index = 0;
            item.Id = reader.GetInt32(index++);
            item.HeaderId = reader.GetInt32(index++);
            item.DetailInputStyle = (DetailInputStyle)reader.GetInt16(index++);
            item.Remarks = TableGateway.FromDBString(reader, index++);
            item.VoucherMode = (VoucherMode)reader.GetInt16(index++);
            item.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return item;
        }
        #endregion

        #region 仕訳データ情報
        #region 削除
        /// <summary>
        /// 仕訳データ情報を削除します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        protected virtual int DeleteData(BEJournalDataCondition beCondition)
        {
            // Builds a DELETE on JournalData with conditions from AppendWherePhraseData. When
            // beCondition is null no WHERE text is added here, so the statement covers the whole
            // table.
            JournalDataGateway gateway = new JournalDataGateway();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.Append("DELETE FROM JournalData");

            if (beCondition != null)
            {
                AppendWherePhraseData(whereQuery, beCondition);
            }

            // Returns the row count reported by ExecuteCommand, which the summary describes as the
            // number of rows deleted.
            return gateway.ExecuteCommand(commandText, whereQuery.Parameters);
        }
        #endregion

        #region 削除
        /// <summary>
        /// 摘要情報を削除します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        protected virtual int DeleteRem(BEJournalRemCondition beCondition)
        {
            // Same shape as DeleteData, for the remark table. A null condition leaves the DELETE
            // without conditions from AppendWherePhraseRem, so every remark row is deleted.
            JournalRemGateway gateway = new JournalRemGateway();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            commandText.Append("DELETE FROM JournalRem");

            if (beCondition != null)
            {
                AppendWherePhraseRem(whereQuery, beCondition);
            }

            // The parameters built by AppendWherePhraseRem are passed together with the command
            // text.
            return gateway.ExecuteCommand(commandText, whereQuery.Parameters);
        }
        #endregion
        #endregion

        #region 各種使用データ取得
        #region 勘定科目
        /// <summary>
        /// 勘定科目マスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedKmkList()
        {
            // Joins ten single-column subqueries, one JournalData column and nine JournalShikin
            // columns, with UNION ALL inside a derived table. The outer GROUP BY then folds
            // repeated IDs into one row each, in ascending order.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT MasterId FROM (");

            // 1.仕訳データ
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalData", "KmkId");
            // UNION ALL keeps duplicates between branches, and the outer GROUP BY is what removes
            // them. An ID used in both KmkId and ShikinKmkId appears once in the result.
            query.Append(" UNION ALL");
            // 2.仕訳資金繰り
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "ShikinKmkId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "TaxShikinKmkId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfDirectKmkId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfDirectTaxKmkId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfIndirectKmkId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfIndirectTaxKmkId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfAdjustmentKmkId");
            query.Append(" UNION ALL");
            // ShomiId, KikinId and SubKikinId are counted among the account-level references in
            // this list as well.
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "ShomiId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "KikinId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "SubKikinId");

            // The derived table needs an alias before GROUP BY can apply, which is why the closing
            // parenthesis is followed by UsedKmk.
            query.Append(")UsedKmk GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Only column 0 is read, and it must be a 32-bit integer for GetInt32 to
                    // succeed.
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion

        #region 中科目
        /// <summary>
        /// 中科目マスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedCyuList()
        {
            // Same union-and-group pattern as GetUsedKmkList. The JournalData branch reads HojoId,
            // followed by seven JournalShikin Cyu columns.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT MasterId FROM (");

            // 1.仕訳データ
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalData", "HojoId");
            query.Append(" UNION ALL");
            // 2.仕訳資金繰り
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "ShikinCyuId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "TaxShikinCyuId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfDirectCyuId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfDirectTaxCyuId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfIndirectCyuId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfIndirectTaxCyuId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfAdjustmentCyuId");

            // Grouping on MasterId removes IDs repeated across the eight branches and sorts the
            // rest ascending.
            query.Append(")UsedCyu GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion

        #region 小科目
        /// <summary>
        /// 小科目マスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedShoList()
        {
            // Same pattern, for JournalData.ShoId and seven JournalShikin Sho columns, grouped and
            // sorted by MasterId.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT MasterId FROM (");

            // 1.仕訳データ
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalData", "ShoId");
            query.Append(" UNION ALL");
            // 2.仕訳資金繰り
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "ShikinShoId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "TaxShikinShoId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfDirectShoId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfDirectTaxShoId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfIndirectShoId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfIndirectTaxShoId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalShikin", "CfAdjustmentShoId");

            // The UsedSho alias names the derived table so that the outer GROUP BY can read from
            // it.
            query.Append(")UsedSho GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion

        #region 補助科目
        /// <summary>
        /// 補助科目マスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedHojoList()
        {
            // Runs one subquery with no outer GROUP BY. Whether repeated HojoId values come back
            // more than once depends on SelectUsedIdListQueryFormat, and the sort is by HojoId.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalData", "HojoId");
            query.Append(" ORDER BY HojoId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion

        #region 管理先
        /// <summary>
        /// 管理先マスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedMgrList()
        {
            // Combines two JournalHeader columns, MgrId and InputUserMgrId, so a manager ID used
            // in either column is returned once.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT MasterId FROM (");
            // 1.仕訳ヘッダ
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalHeader", "MgrId");
            query.Append(" UNION ALL");
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalHeader", "InputUserMgrId");

            query.Append(")UsedMgr GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion

        #region 部門
        /// <summary>
        /// 部門マスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedBuList()
        {
            // Like GetUsedHojoList, this is a single JournalData subquery ordered by BuId, with no
            // outer grouping here.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalData", "BuId");
            query.Append(" ORDER BY BuId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion

        #region 部門グループ
        /// <summary>
        /// 部門グループマスタの使用済みのリストを返します。
        /// </summary>
        /// <returns>マスタIDのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<int> GetUsedBuGroupList()
        {
            // A single branch is still wrapped in the derived table so that the outer GROUP BY and
            // ORDER BY on MasterId apply as in the multi-branch methods.
            List<int> idList = new List<int>();
            Database db = new Database();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT MasterId FROM (");
            // 1.仕訳ヘッダ
            query.AppendFormat(SelectUsedIdListQueryFormat, "JournalHeader", "InputUserBuGroupId");

            query.Append(")UsedBuGroup GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = db.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    idList.Add(reader.GetInt32(0));
                }
            }

            return idList;
        }
        #endregion
        #endregion

        #region 確認

        #region 件数

        /// <summary>
        /// ヘッダ情報の件数を返します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>ID一致した、ヘッダ情報の件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectHeaderCount(BEJournalHeaderCondition beCondition)
        {
            // Counts headers using the gateway's count phrase and the header conditions. A null
            // condition counts every header.
            JournalHeaderGateway gateway = new JournalHeaderGateway();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhraseHeader(whereQuery, beCondition);
            }

            // The unboxing cast requires ExecuteScalar to return a boxed Int32, and a scalar of
            // another type makes the cast throw.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }
        #endregion

        #region 利用状況
        /// <summary>
        /// 仕訳情報で利用されているかを返します。
        /// </summary>
        /// <param name="areaUserId">エリア利用者ID</param>
        /// <returns>利用の有無</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual bool ContainsAreaUserId(int areaUserId)
        {
            // Returns true when any journal header names the area user in any of seven user
            // columns: input, delete, or one of the five approval slots.
            bool result = false;

            Database db = new Database();
            StringBuilder commandText = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

            // SQLサーバー用（TOP 1 Idでなく、1 * FROM は、性能劣化するので注意）
            commandText.AppendFormat("SELECT {0} Id FROM {1} ", DatabaseFactory.GetTopForSqlServer(1), "JournalHeader");
            // The seven ORs share one parameter name, so a single value is matched against every
            // column.
            whereQuery.AppendQuery("WHERE InputAreaUserId = @AreaUserId OR DeleteAreaUserId = @AreaUserId OR ApprovalAreaUserId1 = @AreaUserId OR ApprovalAreaUserId2 = @AreaUserId OR ApprovalAreaUserId3 = @AreaUserId OR ApprovalAreaUserId4 = @AreaUserId OR ApprovalAreaUserId5 = @AreaUserId ");
            // The parameter is added once, and every @AreaUserId reference in the WHERE text uses
            // it.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));
            // PostgreSQL用
            commandText.AppendFormat("{0} ", DatabaseFactory.GetTopForPostgeSql(1));

            // The parameter list is converted to an array for this Database.ExecuteReader
            // overload.
            using (IDataReader reader = db.ExecuteReader(commandText.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                // One Read decides the answer: true if at least one row exists, false on an empty
                // result. The limit helpers keep the query to a single row.
                result = reader.Read();
            }

            return result;
        }
        #endregion
        #endregion

    }
}
