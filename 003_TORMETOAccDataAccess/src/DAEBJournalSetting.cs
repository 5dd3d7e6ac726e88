/*
 * Reads and writes rows of the EBJournalSetting table through EBJournalSettingGateway, and each
 * method that touches the table creates its own gateway. Queries are built as SQL text in a
 * StringBuilder. A WhereQueryBuilder is bound to that builder and collects the parameters, so
 * every method appends its leading SELECT or UPDATE phrase before adding any condition. Both
 * Select overloads turn rows into BEEBJournalSetting objects through CreateFromReader, which
 * depends on the column order of the gateway's select phrase. The UpdateRef methods blank out
 * references to other records in batches of at most 2000 IDs, and UpdateRefBu can also clear every
 * reference that is not in a given list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Info and ErrCode below are the values handed to the ExceptionContext attribute, together
    /// with the DataAccess layer type; logging and session handling are also set by attribute
    /// rather than by code in the methods.
    /// </summary>
    [ExceptionContext(DAEBJournalSetting.Info, DAEBJournalSetting.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAEBJournalSetting : ContextBoundObject
    {
        /// <summary>
        /// Must stay a compile-time constant, as must ErrCode, because C# only allows constants as
        /// attribute arguments.
        /// </summary>
        internal const string Info = "入出金仕訳設定";
        internal const string ErrCode = "DAEBJ";

        #region Method

        /// <summary>
        /// 入出金仕訳設定の削除
        /// </summary>
        /// <param name="id">削除対象ID</param>
        /// <returns>影響を受けた行の数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 入出金仕訳設定の全件削除
        /// </summary>
        /// <returns>影響を受けた行の数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete()
        {
            // Builds no condition of its own and returns the row count reported by the gateway's
            // parameterless Delete unchanged.
            return new EBJournalSettingGateway().Delete();
        }
        #endregion

        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="payerMyNumber">振込依頼人番号</param>
        /// <param name="senderName">振込依頼人名</param>
        /// <param name="ediInformation">EDI情報</param>
        /// <param name="summary">摘要</param>
        /// <returns>リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEEBJournalSetting> Select(string payerMyNumber, string senderName, string ediInformation, string summary)
        {
            List<BEEBJournalSetting> ret = new List<BEEBJournalSetting>();

            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            StringBuilder sbSelect = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSelect);

            // The filters below must come after this phrase because the final SQL is only what
            // ends up in sbSelect, and the WhereQueryBuilder was bound to that builder.
            sbSelect.Append(gateway.SelectPhrase);

            // 振込依頼人番号
            whereQuery.AppendString(WhereQueryOperator.PartialMatchSearch, "PayerMyNumber", payerMyNumber, null, true, 13);
            // 振込依頼人名
            whereQuery.AppendString(WhereQueryOperator.PartialMatchSearch, "SenderName", senderName, null, true, 48);
            // EDI情報
            whereQuery.AppendString(WhereQueryOperator.PartialMatchSearch, "EDIInformation", ediInformation, null, true, 20);
            // 摘要
            whereQuery.AppendString(WhereQueryOperator.PartialMatchSearch, "Summary", summary, null, true, 50);

            // Each of the four filters is a partial-match search, and each call passes its own
            // last argument (13, 48, 20, 50). No ORDER BY is added, so rows come back in whatever
            // order the database returns them.
            using (IDataReader reader = gateway.ExecuteReader(sbSelect, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateFromReader(reader));
                }
            }

            return ret;
        }

        /// <summary>
        /// 科目の参照を破棄
        /// </summary>
        /// <param name="kmkIdList">科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefKmk(List<int> kmkIdList)
        {
            StringBuilder sbSql = null;
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            // The time is taken once, before the loop, so every batch stamps the same UpdateTime,
            // even when the update needs several statements.
            object dtNow = TableGateway.ToDBDateTime(DateTime.Now);
            const int N_REF_MAX = 2000;  // IDの件数限界

            // One UPDATE is sent per batch of up to N_REF_MAX IDs. With 4500 IDs the loop runs at
            // i = 0, 2000 and 4000, so three statements are sent. An empty list never enters the
            // loop, and nothing is sent.
            for (int i = 0; i < kmkIdList.Count; i += N_REF_MAX)
            {
                List<int> tmpList = null;
                // The last or only batch takes the remainder. At i = 4000 with 4500 IDs, 4000 +
                // 2000 >= 4500 gives GetRange(4000, 500). With exactly 4000 IDs, the second pass
                // meets 2000 + 2000 >= 4000 and takes the final 2000 here.
                if (i + N_REF_MAX >= kmkIdList.Count)
                {
                    tmpList = kmkIdList.GetRange(i, kmkIdList.Count - i);
                }
                else
                {
                    tmpList = kmkIdList.GetRange(i, N_REF_MAX);
                }

                sbSql = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSql);

                // Clearing KmkId also clears HojoId and ShoId in the same rows, so a matched row
                // never keeps a HojoId or ShoId after its KmkId is gone.
                sbSql.AppendFormat("UPDATE {0} SET KmkId = NULL, HojoId = NULL, ShoId = NULL, UpdateTime = @UpdateTime", "EBJournalSetting");
                whereQuery.AppendCollection<int>("KmkId", tmpList, true);

                var parameters = whereQuery.Parameters;
                // @UpdateTime goes into the same parameter collection the WHERE builder filled,
                // and that whole collection is passed to ExecuteCommand.
                parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dtNow));

                gateway.ExecuteCommand(sbSql, parameters);
            }
        }

        /// <summary>
        /// 補助科目の参照を破棄
        /// </summary>
        /// <param name="hojoIdList">補助科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefHojo(List<int> hojoIdList)
        {
            StringBuilder sbSql = null;
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            // Same timestamp and batching scheme as UpdateRefKmk.
            object dtNow = TableGateway.ToDBDateTime(DateTime.Now);
            const int N_REF_MAX = 2000;  // IDの件数限界

            for (int i = 0; i < hojoIdList.Count; i += N_REF_MAX)
            {
                List<int> tmpList = null;
                if (i + N_REF_MAX >= hojoIdList.Count)
                {
                    tmpList = hojoIdList.GetRange(i, hojoIdList.Count - i);
                }
                else
                {
                    tmpList = hojoIdList.GetRange(i, N_REF_MAX);
                }

                sbSql = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSql);

                // Clears HojoId and the ShoId beneath it but leaves KmkId alone, one level
                // narrower than UpdateRefKmk.
                sbSql.AppendFormat("UPDATE {0} SET HojoId = NULL, ShoId = NULL, UpdateTime = @UpdateTime", "EBJournalSetting");
                whereQuery.AppendCollection<int>("HojoId", tmpList, true);

                var parameters = whereQuery.Parameters;
                parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dtNow));

                gateway.ExecuteCommand(sbSql, parameters);
            }
        }

        /// <summary>
        /// 諸口の参照を破棄
        /// </summary>
        /// <param name="shoIdList">諸口IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefSho(List<int> shoIdList)
        {
            StringBuilder sbSql = null;
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            // Same timestamp and batching scheme as UpdateRefKmk.
            object dtNow = TableGateway.ToDBDateTime(DateTime.Now);
            const int N_REF_MAX = 2000;  // IDの件数限界

            for (int i = 0; i < shoIdList.Count; i += N_REF_MAX)
            {
                List<int> tmpList = null;
                if (i + N_REF_MAX >= shoIdList.Count)
                {
                    tmpList = shoIdList.GetRange(i, shoIdList.Count - i);
                }
                else
                {
                    tmpList = shoIdList.GetRange(i, N_REF_MAX);
                }

                sbSql = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSql);

                // Only ShoId is cleared, and the match is on ShoId alone.
                sbSql.AppendFormat("UPDATE {0} SET ShoId = NULL, UpdateTime = @UpdateTime", "EBJournalSetting");
                whereQuery.AppendCollection<int>("ShoId", tmpList, true);

                var parameters = whereQuery.Parameters;
                parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dtNow));

                gateway.ExecuteCommand(sbSql, parameters);
            }
        }

        /// <summary>
        /// 部門の参照を破棄
        /// </summary>
        /// <param name="mgrIdList">部門IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefMgr(List<int> mgrIdList)
        {
            StringBuilder sbSql = null;
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            // Same timestamp and batching scheme as UpdateRefKmk.
            object dtNow = TableGateway.ToDBDateTime(DateTime.Now);
            const int N_REF_MAX = 2000;  // IDの件数限界

            for (int i = 0; i < mgrIdList.Count; i += N_REF_MAX)
            {
                List<int> tmpList = null;
                if (i + N_REF_MAX >= mgrIdList.Count)
                {
                    tmpList = mgrIdList.GetRange(i, mgrIdList.Count - i);
                }
                else
                {
                    tmpList = mgrIdList.GetRange(i, N_REF_MAX);
                }

                sbSql = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSql);

                // Rows are matched on MgrId only, but BuId is cleared with it in the same rows.
                sbSql.AppendFormat("UPDATE {0} SET MgrId = NULL, BuId = NULL, UpdateTime = @UpdateTime", "EBJournalSetting");
                whereQuery.AppendCollection<int>("MgrId", tmpList, true);

                var parameters = whereQuery.Parameters;
                parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dtNow));

                gateway.ExecuteCommand(sbSql, parameters);
            }
        }

        /// <summary>
        /// 項目の参照を破棄
        /// </summary>
        /// <param name="buIdList">項目IDリスト</param>
        /// <param name="denial">trueの場合は否定論理・falseは肯定論理でUpdate実施</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefBu(List<int> buIdList, bool denial)
        {
            StringBuilder sbSql = null;
            WhereQueryBuilder whereQuery = null;
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            object dtNow = TableGateway.ToDBDateTime(DateTime.Now);
            const int N_REF_MAX = 2000;  // IDの件数限界

            // In denial mode buIdList holds the IDs to keep. A list of 2000 or fewer fits in one
            // statement, so only a larger list is first converted. For example, with 2500 IDs to
            // keep and 2600 distinct non-null BuId values in the table, the read below yields the
            // other 100 values, and those 100 are cleared in one positive pass.
            if (denial && buIdList.Count > N_REF_MAX)
            {
                // 否定論理で件数限界を超える場合は、破棄対象のIDを求めて肯定論理で実施
                HashSet<int> keepIds = new HashSet<int>(buIdList);
                List<int> clearList = new List<int>();
                StringBuilder sbSel = new StringBuilder();
                WhereQueryBuilder selQuery = new WhereQueryBuilder(sbSel);
                sbSel.AppendFormat("SELECT DISTINCT BuId FROM {0}", "EBJournalSetting");
                // The value is read with GetInt32 and no null check, so each row this query
                // returns must carry a BuId. Every distinct value is loaded into memory before any
                // update runs.
                selQuery.AppendNull("BuId", false);
                using (IDataReader reader = gateway.ExecuteReader(sbSel, selQuery.Parameters))
                {
                    while (reader.Read())
                    {
                        int buId = reader.GetInt32(0);
                        if (!keepIds.Contains(buId))
                        {
                            clearList.Add(buId);
                        }
                    }
                }
                // From here on the method works as a plain list of IDs to clear. If every distinct
                // BuId was in the keep list, clearList is empty and the loop below sends nothing.
                buIdList = clearList;
                denial = false;
            }

            // An empty buIdList sends no statement in either mode, including denial mode.
            for (int i = 0; i < buIdList.Count; i += N_REF_MAX)
            {
                List<int> tmpList = null;
                if (i + N_REF_MAX >= buIdList.Count)
                {
                    tmpList = buIdList.GetRange(i, buIdList.Count - i);
                }
                else
                {
                    tmpList = buIdList.GetRange(i, N_REF_MAX);
                }

                sbSql = new StringBuilder();
                whereQuery = new WhereQueryBuilder(sbSql);

                sbSql.AppendFormat("UPDATE {0} SET BuId = NULL, UpdateTime = @UpdateTime", "EBJournalSetting");
                // When denial is true, an AppendNull condition on BuId is added and the collection
                // condition is built with its flag false. When denial is false, only the
                // collection condition is added, with its flag true. A denial list over N_REF_MAX
                // was turned into a plain list above, so a denial list is never cut into chunks.
                if (denial)
                {
                    whereQuery.AppendNull("BuId", false);
                }
                whereQuery.AppendCollection<int>("BuId", tmpList, !denial);

                var parameters = whereQuery.Parameters;
                // Shared across all batches, like the other UpdateRef methods.
                parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dtNow));

                gateway.ExecuteCommand(sbSql, parameters);
            }
        }

        /// <summary>
        /// 手数料区分の参照を破棄
        /// </summary>
        /// <param name="feeClassIdList">手数料区分IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefFeeClass(List<int> feeClassIdList)
        {
            StringBuilder sbSql = null;
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            object dtNow = TableGateway.ToDBDateTime(DateTime.Now);
            const int N_REF_MAX = 2000;  // IDの件数限界

            for (int i = 0; i < feeClassIdList.Count; i += N_REF_MAX)
            {
                List<int> tmpList = null;
                if (i + N_REF_MAX >= feeClassIdList.Count)
                {
                    tmpList = feeClassIdList.GetRange(i, feeClassIdList.Count - i);
                }
                else
                {
                    tmpList = feeClassIdList.GetRange(i, N_REF_MAX);
                }

                sbSql = new StringBuilder();
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSql);

                // Besides clearing FeeClassId, the same statement resets FeeType to 0 through
                // @FeeType.
                sbSql.AppendFormat("UPDATE {0} SET FeeType = @FeeType, FeeClassId = NULL, UpdateTime = @UpdateTime", "EBJournalSetting");
                whereQuery.AppendCollection<int>("FeeClassId", tmpList, true);

                var parameters = whereQuery.Parameters;
                // Passed as Int16 to match the short that Insert and Update write for FeeType and
                // the GetInt16 read in CreateFromReader.
                parameters.Add(DatabaseFactory.CreateParameter("@FeeType", DbType.Int16, (short)0));
                parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dtNow));

                gateway.ExecuteCommand(sbSql, parameters);
            }
        }

        #region Helper methods
        /// <summary>
        /// Reads columns by fixed ordinal, 0 to 14, so the gateway's SelectPhrase must list them in
        /// exactly this order. PayerMyNumber is last, at 14. Id, both enum columns and FixedFee are
        /// read directly with no null conversion, so those columns must hold values. The nullable
        /// IDs, strings and UpdateTime go through the TableGateway FromDB helpers.
        /// </summary>
        protected static BEEBJournalSetting CreateFromReader(IDataReader reader)
        {
            BEEBJournalSetting item = new BEEBJournalSetting();

            int i = 0;
            item.Id = reader.GetInt32(i++);
            item.SenderName = TableGateway.FromDBString(reader, i++);
            item.EDIInformation = TableGateway.FromDBString(reader, i++);
            item.Summary = TableGateway.FromDBString(reader, i++);
            item.KmkId = TableGateway.FromDBInt(reader, i++);
            item.HojoId = TableGateway.FromDBInt(reader, i++);
            item.ShoId = TableGateway.FromDBInt(reader, i++);
            item.MgrId = TableGateway.FromDBInt(reader, i++);
            item.BuId = TableGateway.FromDBInt(reader, i++);
            item.MinusMoneyHandingType = (MinusMoneyHandingType)reader.GetInt16(i++);
            item.FeeType = (FeeType)reader.GetInt16(i++);
            item.FeeClassId = TableGateway.FromDBInt(reader, i++);
            item.FixedFee = reader.GetDecimal(i++);
            item.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            item.PayerMyNumber = TableGateway.FromDBString(reader, i++);
            return item;
        }

        /// <summary>
        /// A null condition returns at once and adds nothing, so the query covers every row. Both
        /// callers already skip the call on null. Otherwise each of the six columns is handed to
        /// whereQuery.Append with its operator, single value and collection, and the five
        /// reference-ID columns pass an extra 0 that Id does not.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEEBJournalSettingCondition beCondition)
        {
            // 条件が無指定の場合レコード全件を対象
            if (beCondition == null)
            {
                return;
            }

            // ID
            whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            // 呼出先科目ID
            whereQuery.Append(beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection, 0);
            // 呼出先補助科目ID
            whereQuery.Append(beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection, 0);
            // 呼出先諸口ID
            whereQuery.Append(beCondition.ShoIdOperator, "ShoId", beCondition.ShoId, beCondition.ShoIdCollection, 0);
            // 呼出先部門ID
            whereQuery.Append(beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection, 0);
            // 呼出先項目ID
            whereQuery.Append(beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection, 0);
        }

        #endregion Helper methods

        /// <summary>
        /// Optionally locks the selected rows for update and sorts on the four text columns. It
        /// shares its WHERE logic with SelectCount through AppendWherePhrase.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEEBJournalSetting> Select(BEEBJournalSettingCondition beCondition, bool withUpdlock)
        {
            List<BEEBJournalSetting> ret = new List<BEEBJournalSetting>();

            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            StringBuilder sbSelect = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSelect);

            sbSelect.Append(gateway.SelectPhrase);

            // The SQL Server hint is placed right after the select phrase, ahead of any WHERE or
            // ORDER BY. Its position differs from the PostgreSQL hint further down.
            if (withUpdlock)
            {
                sbSelect.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> lstSortKey = new List<string>();
            // A null condition counts as OrderByType.None, so no ORDER BY is added. Any other
            // OrderBy value sorts on all four columns together.
            if ((beCondition == null ? BEEBJournalSettingCondition.OrderByType.None : beCondition.OrderBy) != BEEBJournalSettingCondition.OrderByType.None)
            {
                // 振込依頼人番号 & 振込依頼人名 & EDI情報 & 摘要
                lstSortKey.AddRange(new string[] { "PayerMyNumber", "SenderName", "EDIInformation", "Summary" });
            }
            if (lstSortKey.Count > 0)
            {
                // 昇順またはNULL
                string ascdesc = (beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC";

                // Every key gets the same direction. With OrderByDirection false this yields "
                // ORDER BY PayerMyNumber DESC, SenderName DESC, EDIInformation DESC, Summary
                // DESC"; with true each key ends in " ASC".
                sbSelect.Append(" ORDER BY " + string.Join(", ", lstSortKey.ConvertAll<string>(
                    delegate(string s)
                    {
                        return s + ascdesc;
                    }
                )));
            }

            // The PostgreSQL hint goes at the very end, after ORDER BY. Whenever withUpdlock is
            // true, both hint helpers are called and their results appended.
            if (withUpdlock)
            {
                sbSelect.AppendFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Parameters come only from the WHERE builder, because neither lock hint nor the sort
            // adds any.
            using (IDataReader reader = gateway.ExecuteReader(sbSelect, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ret.Add(CreateFromReader(reader));
                }
            }

            return ret;
        }

        /// <summary>
        /// Same query without the lock hints.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEEBJournalSetting> Select(BEEBJournalSettingCondition beCondition)
        {
            return Select(beCondition, false);
        }

        /// <summary>
        /// Uses the gateway's count phrase with the same conditions as Select, so both see the same
        /// set of rows. No sort or lock is applied.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEEBJournalSettingCondition beCondition)
        {
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();
            StringBuilder sbSelectCount = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSelectCount);

            sbSelectCount.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            // Unboxing to int needs the scalar to arrive as a boxed Int32.
            return (int)gateway.ExecuteScalar(sbSelectCount, whereQuery.Parameters);
        }

        /// <summary>
        /// Fills Id and UpdateTime on the caller's object before writing, and returns that same
        /// object rather than a copy.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEEBJournalSetting Insert(BEEBJournalSetting beInsert)
        {
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();

            // The new Id comes from DAIdGenerator keyed by the table name, so this write never
            // uses an Id the caller set.
            beInsert.Id = new DAIdGenerator().New("EBJournalSetting");
            beInsert.UpdateTime = DateTime.Now;

            // Arguments follow the same column order CreateFromReader reads, with PayerMyNumber
            // last. The nullable fields go through the ToDB helpers, and the enums are cast to
            // short.
            gateway.Insert(beInsert.Id, TableGateway.ToDBString(beInsert.SenderName), TableGateway.ToDBString(beInsert.EDIInformation), TableGateway.ToDBString(beInsert.Summary), TableGateway.ToDBInt(beInsert.KmkId), TableGateway.ToDBInt(beInsert.HojoId), TableGateway.ToDBInt(beInsert.ShoId), TableGateway.ToDBInt(beInsert.MgrId), TableGateway.ToDBInt(beInsert.BuId), (short)beInsert.MinusMoneyHandingType, (short)beInsert.FeeType, TableGateway.ToDBInt(beInsert.FeeClassId), beInsert.FixedFee, TableGateway.ToDBDateTime(beInsert.UpdateTime), TableGateway.ToDBString(beInsert.PayerMyNumber));

            return beInsert;
        }

        /// <summary>
        /// Only beDelete.Id is used to pick the row; the other fields are ignored. Returns the
        /// gateway's affected-row count.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEEBJournalSetting beDelete)
        {
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();

            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// Stamps UpdateTime on the caller's object and returns that same object. The row count
        /// from the gateway comes back through updatedCount.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEEBJournalSetting Update(BEEBJournalSetting beUpdate, out int updatedCount)
        {
            EBJournalSettingGateway gateway = new EBJournalSettingGateway();

            // The new time is set in memory before the write, so it stays on the object even when
            // updatedCount comes back 0.
            beUpdate.UpdateTime = DateTime.Now;

            // Id is passed first, and the remaining arguments use the same order and conversions
            // as Insert.
            updatedCount = gateway.Update(beUpdate.Id, TableGateway.ToDBString(beUpdate.SenderName), TableGateway.ToDBString(beUpdate.EDIInformation), TableGateway.ToDBString(beUpdate.Summary), TableGateway.ToDBInt(beUpdate.KmkId), TableGateway.ToDBInt(beUpdate.HojoId), TableGateway.ToDBInt(beUpdate.ShoId), TableGateway.ToDBInt(beUpdate.MgrId), TableGateway.ToDBInt(beUpdate.BuId), (short)beUpdate.MinusMoneyHandingType, (short)beUpdate.FeeType, TableGateway.ToDBInt(beUpdate.FeeClassId), beUpdate.FixedFee, TableGateway.ToDBDateTime(beUpdate.UpdateTime), TableGateway.ToDBString(beUpdate.PayerMyNumber));

            return beUpdate;
        }
    }
}
