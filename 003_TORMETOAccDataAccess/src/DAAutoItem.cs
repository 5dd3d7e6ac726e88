/*
 * Keeps automatic journal templates consistent when the master items they refer to change or are
 * removed. For each kind of item, the public method runs a header step and a line step in an order
 * chosen so that the second step can still find its rows. Header steps stamp UpdateTime on headers
 * whose lines refer to the given ids, and line steps set those references, and sometimes related
 * columns, to NULL. Long id lists are sent in batches of 2000 parameters, and each batch is one
 * command that may hold both a Dr and a Cr statement. Other methods delete lines left without a
 * Kmk reference and then headers left without lines, mark every row for resync, and rewrite tax
 * class ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 自動仕訳より更新する処理（２つのテーブル使うのでTransacctionマーク）
    /// </summary>
    internal partial class DAAuto : ContextBoundObject
    {
        #region 定義
        // ビジネス情報の定義
        private const string SyncLogFormat = "AutoId = {0}";
        #endregion

        #region メソッド implementation

        /// <summary>
        /// 自動仕訳側の科目コードを更新
        /// </summary>
        /// <param name="kmkIdList">更新対象の科目IDリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefKmkAuto(List<int> kmkIdList)
        {
            // The header update must run first. It finds headers through lines whose DrKmkId or
            // CrKmkId is in the list, and the line update below clears those columns, after which
            // the header subquery would match nothing.
            this.UpdateRefKmkAutoHeader(kmkIdList);
            this.UpdateRefKmkAutoEntry(kmkIdList);
        }

        /// <summary>
        /// 自動仕訳側ヘッダ部の科目コードを更新
        /// </summary>
        /// <param name="kmkIdList"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefKmkAutoHeader(List<int> kmkIdList)
        {
            // A null or empty list issues no command.
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return;
            }

            StringBuilder queryString = new StringBuilder();
            StringBuilder queryStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            //setするqueryのheaderを取得
            queryStringBase.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", AutoGateway.TableName);
            // One timestamp is taken before the loop, so every batch stamps the same UpdateTime.
            DateTime updateTime = DateTime.Now;

            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" Id IN (");
            queryStringBase.AppendFormat("SELECT DISTINCT AutoId FROM {0}", AutoEntryGateway.TableName);
            // The {0} placeholders are filled later by string.Format with the same parameter list,
            // so the ids appear twice in the statement text while each id is bound only once.
            queryStringBase.Append(" WHERE DrKmkId IN({0}) OR CrKmkId IN({0})");
            queryStringBase.Append(");");

            StringBuilder inParamString = new StringBuilder();
            // paramNumber is not reset between batches here, so names keep growing: @KmkId1 to
            // @KmkId2000 in the first batch, then @KmkId2001 onward in the next.
            int paramNumber = 0;

            //科目Id単位でパラメータセットします。@KmkId1, @KmkId2, @KmkId3...
            //parameterが2000を超えるとき（一回に変更する科目コードが多くなる時）
            //一回にupdateする件数を減らすためにパラメータを構築
            kmkIdList.ForEach(kmkId =>
            {
                paramNumber++;
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "KmkId", paramNumber);
                inParamString.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, kmkId));
                // The count includes only id parameters at this point, and @UpdateTime is added
                // after the check, so a full batch sends 2000 ids plus one timestamp. For 4500 ids
                // a command runs at 2000 and at 4000, and the last 500 go in the final command
                // below.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

                    Database dbClient = new Database();
                    dbClient.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                    // The placeholder text and the parameter list are replaced with new objects,
                    // not cleared, before the next batch starts.
                    inParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            // Sends the remainder, which is every id when there were fewer than 2000, or the tail
            // left after the full batches.
            if (inParamString.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), inParamString.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

                Database dbClient = new Database();
                dbClient.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側明細部の科目コードを更新
        /// </summary>
        /// <param name="kmkIdList"></param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefKmkAutoEntry(List<int> kmkIdList)
        {
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return;
            }

            StringBuilder queryString = null;
            StringBuilder queryStringBase = new StringBuilder();
            StringBuilder inParamStringBase = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            //setするqueryのheaderを取得
            queryStringBase.AppendFormat("UPDATE {0} SET ", AutoEntryGateway.TableName);
            // The template's placeholders are column names. {0} to {4} are the five columns set to
            // NULL, {0} again is the column tested in the WHERE, and {5} is the parameter list.
            // Filled once with the Dr columns and once with the Cr columns, it means clearing a
            // Kmk id also clears the Hojo, Sho, Bu and TaxClass columns on the same side of the
            // line.
            queryStringBase.Append("{0} = NULL, ");
            queryStringBase.Append("{1} = NULL, ");
            queryStringBase.Append("{2} = NULL, ");
            queryStringBase.Append("{3} = NULL, ");
            queryStringBase.Append("{4} = NULL");
            queryStringBase.Append(" WHERE");
            queryStringBase.Append(" {0} IN(");
            queryStringBase.Append("{5}");
            queryStringBase.Append(");");

            // Names run from @KmkId1 upward and, as in the header method, are not restarted
            // between batches.
            int paramNumber = 0;
            //科目Id単位でパラメータセットします。@KmkId1, @KmkId2, @KmkId3...
            //parameterが2000を超えるとき（一回に変更する科目コードが多くなる時）
            //一回にupdateする件数を減らすためにパラメータを構築
            kmkIdList.ForEach(kmkId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "KmkId", paramNumber);
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, kmkId));
                // Each batch puts the Dr and the Cr statement into one command text separated by a
                // line break. Both statements share the same parameter objects because they use
                // identical names.
                if (cmdParam.Count >= 2000)
                {
                    queryString = new StringBuilder();
                    queryString.AppendFormat(queryStringBase.ToString(), "DrKmkId", "DrHojoId", "DrShoId", "DrBuId", "DrTaxClassId", inParamStringBase.ToString());
                    queryString.AppendLine();
                    queryString.AppendFormat(queryStringBase.ToString(), "CrKmkId", "CrHojoId", "CrShoId", "CrBuId", "CrTaxClassId", inParamStringBase.ToString());

                    Database dbClient = new Database();
                    dbClient.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());

                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });

            if (inParamStringBase.Length > 0)
            {
                queryString = new StringBuilder();
                queryString.AppendFormat(queryStringBase.ToString(), "DrKmkId", "DrHojoId", "DrShoId", "DrBuId", "DrTaxClassId", inParamStringBase.ToString());
                queryString.AppendLine();
                queryString.AppendFormat(queryStringBase.ToString(), "CrKmkId", "CrHojoId", "CrShoId", "CrBuId", "CrTaxClassId", inParamStringBase.ToString());

                Database dbClient = new Database();
                dbClient.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳の関連項目削除
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteNotRefKmkAuto()
        {
             // Lines are deleted before headers because the header delete removes headers with no
             // remaining line, and the line delete is what can leave a header empty.
             this.DeleteNotRefKmkAutoEntry();
             this.DeleteNotExistsEntryAutoHeader();
        }

        /// <summary>
        /// 自動仕訳の関連科目削除
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotRefKmkAutoEntry()
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("DELETE FROM {0}", AutoEntryGateway.TableName);
            queryString.Append(" WHERE ");
            // Removes only lines that have neither a Dr nor a Cr Kmk id. A line that lost just one
            // side stays.
            queryString.Append("DrKmkId IS NULL AND CrKmkId IS NULL");

            Database dbClient = new Database();
            // cmdParam is empty because the statement has no parameters.
            dbClient.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
        }


        /// <summary>
        /// 自動仕訳側補助コードを更新
        /// </summary>
        /// <param name="hojoIdList">更新対象補助科目IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefHojoAuto(List<int> hojoIdList)
        {
            // Header first, for the same reason as the Kmk case: the header subquery looks for
            // lines still holding the Hojo ids that the line update then clears.
            this.UpdateRefHojoAutoHeader(hojoIdList);
            this.UpdateRefHojoAutoEntry(hojoIdList);
        }

        /// <summary>
        /// 自動仕訳側ヘッダ部を更新
        /// </summary>
        /// <param name="hojoIdList">更新対象補助科目IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefHojoAutoHeader(List<int> hojoIdList)
        {
            // Unlike the Kmk version there is no null or empty check. An empty list sends no
            // command, because the remainder step runs only when placeholders were built.
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            //setするqueryのheaderを取得
            queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", AutoGateway.TableName);
            DateTime updateTime = DateTime.Now;

            queryString.Append(" WHERE");
            queryString.Append(" Id IN (");
            queryString.AppendFormat("SELECT DISTINCT AutoId FROM {0}", AutoEntryGateway.TableName);
            queryString.Append(" WHERE (DrHojoId IN({0}) OR CrHojoId IN({0}))");
            queryString.Append(");");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;
            hojoIdList.ForEach(hojoId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "HojoId", paramNumber);
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, hojoId));
                if (cmdParam.Count >= 2000)
                {
                    // @UpdateTime joins the batch only after the size check, so a full batch
                    // carries 2000 id parameters plus the timestamp.
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    string inParam = inParamStringBase.ToString();
                    string query = string.Format(queryBase, inParam);

                    Database dbClient = new Database();

                    dbClient.ExecuteCommand(query, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    // Here paramNumber restarts at 0 after each batch, so every batch names its
                    // parameters from @HojoId1 again. That works because each batch is its own
                    // command.
                    paramNumber = 0;
                }
            });
            if (inParamStringBase.Length > 0)
            {
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string inParam = inParamStringBase.ToString();
                string query = string.Format(queryBase, inParam);

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側明細部を更新
        /// </summary>
        /// <param name="hojoIdList">更新対象補助科目IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefHojoAutoEntry(List<int> hojoIdList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            //setするqueryのheaderを取得
            queryString.AppendFormat("UPDATE {0} SET ", AutoEntryGateway.TableName);
            // {0} is both the first cleared column and the WHERE column, {1} is the second cleared
            // column and {2} is the parameter list. The Dr pass clears DrHojoId and DrShoId where
            // DrHojoId matches, and the Cr pass does the same on the Cr side.
            queryString.Append("{0} = NULL, ");
            queryString.Append("{1} = NULL");
            queryString.Append(" WHERE ");
            queryString.Append(" {0} IN ({2});");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            //補助科目Id単位でパラメータセットします。@HojoId1, @HojoId2, @HojoId3...
            //parameterが2000を超えるとき（一回に変更する科目コードが多くなる時）
            //一回にupdateする件数を減らすためにパラメータを構築
            int paramNumber = 0;
            hojoIdList.ForEach(hojoId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "HojoId", paramNumber);
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, hojoId));

                // When the 2000th id is added, both the Dr and Cr statements are sent as one
                // command, and the counters restart for the next batch.
                if (cmdParam.Count >= 2000)
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat(queryBase, "DrHojoId", "DrShoId", inParamStringBase.ToString());
                    query.AppendLine();
                    query.AppendFormat(queryBase, "CrHojoId", "CrShoId", inParamStringBase.ToString());

                    Database dbClient = new Database();

                    dbClient.ExecuteCommand(query.ToString(), cmdParam.ToArray());

                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });
            if (inParamStringBase.Length > 0)
            {
                StringBuilder query = new StringBuilder();
                query.AppendFormat(queryBase, "DrHojoId", "DrShoId", inParamStringBase.ToString());
                query.AppendLine();
                query.AppendFormat(queryBase, "CrHojoId", "CrShoId", inParamStringBase.ToString());

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側摘要コードを更新
        /// </summary>
        /// <param name="shoIdList">更新対象摘要IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefShoAuto(List<int> shoIdList)
        {
            // Header before lines, since the header subquery needs the Sho ids still present on
            // the lines.
            this.UpdateRefShoAutoHeader(shoIdList);
            this.UpdateRefShoAutoEntry(shoIdList);
        }

        /// <summary>
        /// 自動仕訳側ヘッダ部を更新
        /// </summary>
        /// <param name="shoIdList">更新対象摘要IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefShoAutoHeader(List<int> shoIdList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            //setするqueryのheaderを取得
            queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", AutoGateway.TableName);
            DateTime updateTime = DateTime.Now;

            queryString.Append(" WHERE");
            queryString.Append(" Id IN (");
            queryString.AppendFormat("SELECT DISTINCT AutoId FROM {0}", AutoEntryGateway.TableName);
            // The list fills both IN clauses, so a header is stamped if any of its lines has one
            // of the ids on either side.
            queryString.Append(" WHERE (DrShoId IN({0}) OR CrShoId IN({0}))");
            queryString.Append(");");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;
            shoIdList.ForEach(shoId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "ShoId", paramNumber);
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, shoId));
                if (cmdParam.Count >= 2000)
                {
                    // As in the other header updates, the single shared timestamp is appended
                    // after the 2000-id check.
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    string inParam = inParamStringBase.ToString();
                    string query = string.Format(queryBase, inParam);

                    Database dbClient = new Database();

                    dbClient.ExecuteCommand(query, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });
            if (inParamStringBase.Length > 0)
            {
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string inParam = inParamStringBase.ToString();
                string query = string.Format(queryBase, inParam);

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側明細部を更新
        /// </summary>
        /// <param name="shoIdList">更新対象摘要IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefShoAutoEntry(List<int> shoIdList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("UPDATE {0} SET ", AutoEntryGateway.TableName);
            // Only the Sho column itself is cleared. {0} is both the cleared and the tested
            // column, Dr in the first statement and Cr in the second, and {1} is the parameter
            // list.
            queryString.Append("{0} = NULL");
            queryString.Append(" WHERE ");
            queryString.Append(" {0} IN ({1});");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            //摘要Id単位でパラメータセットします。@ShoId1, @ShoId2, @ShoId3...
            //parameterが2000を超えるとき（一回に変更する科目コードが多くなる時）
            //一回にupdateする件数を減らすためにパラメータを構築
            int paramNumber = 0;
            shoIdList.ForEach(shoId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "ShoId", paramNumber);
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, shoId));

                if (cmdParam.Count >= 2000)
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendFormat(queryBase, "DrShoId", inParamStringBase.ToString());
                    query.AppendLine();
                    query.AppendFormat(queryBase, "CrShoId", inParamStringBase.ToString());

                    Database dbClient = new Database();

                    dbClient.ExecuteCommand(query.ToString(), cmdParam.ToArray());

                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });
            if (inParamStringBase.Length > 0)
            {
                StringBuilder query = new StringBuilder();
                query.AppendFormat(queryBase, "DrShoId", inParamStringBase.ToString());
                query.AppendLine();
                query.AppendFormat(queryBase, "CrShoId", inParamStringBase.ToString());

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側部門コードを更新
        /// </summary>
        /// <param name="buIdList">更新対象部門IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefBuAuto(List<int> buIdList)
        {
            // Header before lines, since the header subquery needs the Bu ids that the line update
            // then sets to NULL.
            this.UpdateRefBuAutoHeader(buIdList);
            this.UpdateRefBuAutoEntry(buIdList);
        }

        /// <summary>
        /// 自動仕訳側ヘッダ部を更新
        /// </summary>
        /// <param name="buIdList">更新対象部門IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefBuAutoHeader(List<int> buIdList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter > cmdParam = new List<IDbDataParameter>();

            //setするqueryのheaderを取得

            queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", AutoGateway.TableName);
            DateTime updateTime = DateTime.Now;

            queryString.Append(" WHERE");
            queryString.Append(" Id IN (");
            queryString.AppendFormat("SELECT DISTINCT AutoId FROM {0}", AutoEntryGateway.TableName);
            // A header is stamped when any of its lines has one of the listed Bu ids in DrBuId or
            // CrBuId.
            queryString.Append(" WHERE (DrBuId IN({0}) OR CrBuId IN({0}))");
            queryString.Append(");");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;
            buIdList.ForEach( buId =>
             {
                 paramNumber++;
                 if (inParamStringBase.Length > 0)
                 {
                     inParamStringBase.Append(", ");
                 }
                 string keyName = string.Format("@{0}{1}", "BuId", paramNumber);
                 inParamStringBase.Append(keyName);
                 cmdParam.Add(DatabaseFactory.CreateParameter (keyName ,DbType.Int32, buId));
                 if (cmdParam.Count >= 2000)
                 {
                     cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime (updateTime)));
                     string inParam = inParamStringBase.ToString();
                     string query = string.Format(queryBase, inParam);

                     Database dbClient = new Database();

                     dbClient.ExecuteCommand(query, cmdParam.ToArray());
                     inParamStringBase = new StringBuilder();
                     cmdParam = new List<IDbDataParameter>();
                     paramNumber = 0;
                 }
             });
            if (inParamStringBase.Length > 0)
            {
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string inParam = inParamStringBase.ToString();
                string query = string.Format(queryBase, inParam);

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側明細部を更新
        /// </summary>
        /// <param name="buIdList">更新対象部門IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefBuAutoEntry(List<int> buIdList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("UPDATE {0} SET ", AutoEntryGateway.TableName);
            // Only the Bu column on each side is cleared; the line's other references are left as
            // they are.
            queryString.Append("{0} = NULL");
            queryString.Append(" WHERE ");
            queryString.Append(" {0} IN ({1});");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            int paramNumber = 0;
            buIdList.ForEach( buId =>
             {
                 paramNumber++;
                 if (inParamStringBase.Length > 0)
                 {
                     inParamStringBase.Append(", ");
                 }
                 string keyName = string.Format("@{0}{1}", "BuId", paramNumber);
                 inParamStringBase.Append(keyName);
                 cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, buId));

                 // A batch of 2000 ids is sent as one command holding both the Dr and the Cr
                 // statement, then the placeholder text, parameters and numbering restart.
                 if (cmdParam.Count >= 2000)
                 {
                     StringBuilder query = new StringBuilder();
                     query.AppendFormat(queryBase, "DrBuId", inParamStringBase.ToString());
                     query.AppendLine();
                     query.AppendFormat(queryBase, "CrBuId", inParamStringBase.ToString());

                     Database dbClient = new Database();

                     dbClient.ExecuteCommand(query.ToString(), cmdParam.ToArray());

                     inParamStringBase = new StringBuilder();
                     cmdParam = new List<IDbDataParameter>();
                     paramNumber = 0;
                 }
             });
            if (inParamStringBase.Length > 0)
            {
                StringBuilder query = new StringBuilder();
                query.AppendFormat(queryBase, "DrBuId", inParamStringBase.ToString());
                query.AppendLine();
                query.AppendFormat(queryBase, "CrBuId", inParamStringBase.ToString());

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側管理コードを更新
        /// </summary>
        /// <param name="mgrIdList">更新対象管理IDのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateRefAutoMgr(List<int> mgrIdList)
        {
            // Lines are updated before headers here. The line update finds its rows through
            // headers whose MgrId is in the list, and the header update then sets MgrId to NULL,
            // after which that subquery would match nothing.
            this.UpdateRefMgrAutoEntry(mgrIdList);
            this.UpdateRefMgrAutoHeader(mgrIdList);
        }

        /// <summary>
        /// 自動仕訳側明細部を更新
        /// </summary>
        /// <param name="mgrIdList">更新対象管理コードのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefMgrAutoEntry(List<int> mgrIdList)
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("UPDATE {0} SET ", AutoEntryGateway.TableName);
            // Clears only the Bu columns of lines belonging to headers of the listed managers. The
            // Kmk, Hojo and Sho references are kept.
            queryString.Append("DrBuId = NULL, CrBuId = NULL");
            queryString.Append(" WHERE ");
            queryString.Append(" AutoId IN (");
            queryString.AppendFormat(" SELECT Id FROM {0}", AutoGateway.TableName);
            queryString.Append("  WHERE MgrId IN ({0}))");

            string queryBase = queryString.ToString();
            StringBuilder inParamStringBase = new StringBuilder();

            //管理Id単位でパラメータセットします。@MgrId1, @MgrId2, @MgrId3...
            //parameterが2000を超えるとき（一回に変更する管理コードが多くなる時）
            //一回にupdateする件数を減らすためにパラメータを構築
            int paramNumber = 0;
            // The lambda variable is named buId but holds each manager id from mgrIdList.
            mgrIdList.ForEach(buId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                string keyName = string.Format("@{0}{1}", "MgrId", paramNumber);
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, buId));

                if (cmdParam.Count >= 2000)
                {
                    // No @UpdateTime is bound here because this statement sets no timestamp, so a
                    // batch holds exactly the id parameters.
                    string query = string.Format(queryBase, inParamStringBase.ToString());

                    Database dbClient = new Database();

                    dbClient.ExecuteCommand(query, cmdParam.ToArray());

                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });
            if (inParamStringBase.Length > 0)
            {
                string query = string.Format(queryBase, inParamStringBase.ToString());

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳側ヘッダ部を更新
        /// </summary>
        /// <param name="mgrIdList">更新対象管理コードのリスト</param>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateRefMgrAutoHeader(List<int> mgrIdList)
        {
            DateTime updateTime = DateTime.Now;
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // Detaches the headers from the listed managers and stamps them. Headers already
            // without a manager are unaffected, because NULL never matches IN.
            queryString.AppendFormat("UPDATE {0} SET MgrId = NULL, UpdateTime = @UpdateTime", AutoGateway.TableName);
            queryString.Append(" WHERE MgrId In ({0});");

            StringBuilder inParamStringBase = new StringBuilder();
            int paramNumber = 0;

            string queryBase = queryString.ToString();
            //管理Id単位でパラメータセットします。@MgrId1, @MgrId2, @MgrId3...
            //parameterが2000を超えるとき（一回に変更する管理コードが多くなる時）
            //一回にupdateする件数を減らすためにパラメータを構築
            mgrIdList.ForEach(mgrId =>
            {
                paramNumber++;
                if (inParamStringBase.Length > 0)
                {
                    inParamStringBase.Append(", ");
                }
                // paramNumber.ToString() gives the same names as the other methods, @MgrId1
                // upward, restarting at 1 each batch.
                string keyName = string.Format("@{0}{1}", "MgrId", paramNumber.ToString());
                inParamStringBase.Append(keyName);
                cmdParam.Add(DatabaseFactory.CreateParameter(keyName, DbType.Int32, mgrId));

                if (cmdParam.Count >= 2000)
                {
                    string inParam = inParamStringBase.ToString();
                    string query = string.Format(queryBase, inParam);
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));

                    Database dbClient = new Database();

                    dbClient.ExecuteCommand(query, cmdParam.ToArray());
                    inParamStringBase = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                    paramNumber = 0;
                }
            });
            if (inParamStringBase.Length > 0)
            {
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                string inParam = inParamStringBase.ToString();
                string query = string.Format(queryBase, inParam);

                Database dbClient = new Database();

                dbClient.ExecuteCommand(query, cmdParam.ToArray());
            }
        }

        /// <summary>
        /// 自動仕訳より更新する処理（２つのテーブル使う）
        /// 自動仕訳の部門を更新します
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateBuAllAuto(int mgrId)
        {
            // Header first: the header update selects headers through lines that still point at
            // deletable Bu rows of the manager, and the line update then clears those columns.
            this.UpdateBuAllAutoHeader(mgrId);
            this.UpdateBuAllAutoEntry(mgrId);
        }

        /// <summary>
        /// Stamps UpdateTime on headers that have a line whose DrBuId or CrBuId points to a Bu row
        /// with this MgrId and Deletable = 1. The two statements, one per side, run as one command
        /// with shared parameters.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        private void UpdateBuAllAutoHeader(int mgrId)
        {
            List<IDbDataParameter> dbParamList = new List<IDbDataParameter>();

            StringBuilder queryString = new StringBuilder();

            queryString.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", AutoGateway.TableName);
            queryString.Append(" WHERE");
            queryString.Append(" Id IN (");
            queryString.AppendFormat("SELECT AutoId FROM {0} WHERE ", AutoEntryGateway.TableName);
            // {0} is the line column and {1} is the Bu table, and GROUP BY AutoId yields each
            // header id once. A header matching on both sides is stamped by both statements with
            // the same time.
            queryString.Append(" {0} IS NOT NULL AND {0} IN (SELECT Id FROM {1} WHERE MgrId = @MgrId AND Deletable = 1) GROUP BY AutoId)");

            // The timestamp is taken once and bound once, so both statements write the same value.
            dbParamList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));
            dbParamList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));

            string queryBase = queryString.ToString();

            StringBuilder query = new StringBuilder();
            query.AppendFormat(queryBase ,"DrBuId", "Bu");
            query.AppendLine();
            query.AppendFormat(queryBase, "CrBuId", "Bu");

            Database dbClient = new Database();

            dbClient.ExecuteCommand(query.ToString(),dbParamList.ToArray());
        }

        /// <summary>
        /// 自動仕訳より更新する処理（２つのテーブル使う）
        /// 自動仕訳の部門を更新します
        /// </summary>
        private void UpdateBuAllAutoEntry(int mgrId)
        {
            List<IDbDataParameter> dbParamList = new List<IDbDataParameter>();

            StringBuilder queryString = new StringBuilder();

            queryString.AppendFormat("UPDATE {0} SET", AutoEntryGateway.TableName);
            queryString.Append(" {0} = NULL");
            // A line is cleared only where the column is not already NULL and points at a
            // deletable Bu row of this manager. The Dr and Cr sides are handled by separate
            // statements in one command.
            queryString.Append(" WHERE {0} IS NOT NULL AND {0} IN (SELECT Id FROM {1} WHERE MgrId = @MgrId AND Deletable = 1)");

            dbParamList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            string queryBase = queryString.ToString();

            StringBuilder query = new StringBuilder();
            query.AppendFormat(queryBase, "DrBuId", "Bu");
            query.AppendLine();
            query.AppendFormat(queryBase, "CrBuId", "Bu");

            Database dbClient = new Database();

            dbClient.ExecuteCommand(query.ToString(), dbParamList.ToArray());
        }

        /// <summary>
        /// 自動仕訳より更新する処理（２つのテーブル使うので Transaction mark必要
        /// 明細のないヘッダを削除
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        private void DeleteNotExistsEntryAutoHeader()
        {
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            queryString.AppendFormat("DELETE FROM {0}", AutoGateway.TableName);
            queryString.Append(" WHERE ");
            // Correlates on the header table name and deletes every header that has no line at
            // all, not only those emptied by the line delete just before it.
            queryString.AppendFormat("NOT EXISTS(SELECT AutoId FROM {0} WHERE AutoId = {1}.Id)", AutoEntryGateway.TableName,AutoGateway.TableName);

            Database dbClient = new Database();
            dbClient.ExecuteCommand(queryString.ToString(), cmdParam.ToArray());
        }

        // カレントデータベースの全レコードを「要更新」にします。
        // 内部的には SyncLog テーブルにログを追加します。
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_AllRecordUpdate()
        {
            LocalDatabase dbLocalClient = new LocalDatabase();
            // Writes update entries whose criteria cover every positive key, lines before headers.
            // No data rows are changed.
            dbLocalClient.WriteSyncLog(AutoEntryGateway.TableName, SyncCommandType.Update, "AutoId > 0");
            dbLocalClient.WriteSyncLog(AutoGateway.TableName, SyncCommandType.Update, "Id > 0");
        }

        #endregion

        /// <summary>
        /// 8%適用日修正用処理
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Update8PercentTaxClass()
        {
            // Both the Dr and the Cr tax class columns of the lines are passed to the query
            // creator, together with both table and key names; the last argument is an empty
            // string.
            string[] updTaxClassColumn = new string[] { "DrTaxClassId", "CrTaxClassId" };

            StringBuilder queryString = new StringBuilder();

            queryString.Append(UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQueryWithEntry(AutoGateway.TableName,
                                                                                                      AutoEntryGateway.TableName,
                                                                                                      AutoGateway.KeyName,
                                                                                                      AutoEntryGateway.KeyName,
                                                                                                      updTaxClassColumn,
                                                                                                      string.Empty));

            var dbDatabase = new TORMETO.BaseFramework.DB.Database();
            // Returns the affected row count that ExecuteCommand reports for the generated
            // statement.
            return dbDatabase.ExecuteCommand(queryString.ToString());
        }
    }
}
