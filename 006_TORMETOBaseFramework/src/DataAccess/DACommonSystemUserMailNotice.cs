/*
 * Reads and writes the per-application mail notice settings. Each row carries a MailId, AppId,
 * NoticeType, Name and a comma-separated list of program IDs. Select has two paths. With
 * WithMailAccount set, it joins the notice table to the mail account table and the system user
 * table and fills MailAccount through DACommonSystemUserMailAccount.Read1Record, continuing at the
 * same column offset. Without it, it reads the notice columns only. AppendWherePhrase is shared by
 * Select and DeleteByCondition and can narrow the rows through a subquery on the mail account
 * table. The context attributes on the class attach exception, logging and session handling to
 * each public call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// システムユーザーメール通知設定
    /// </summary>
    [ExceptionContextAttribute(Subject, Code + "000900", ServerLayerType.DataAccess), LoggingContextAttribute, SessionContextAttribute(SessionMode.FullAuto)]
    internal class DACommonSystemUserMailNotice : ContextBoundObject
    {
        #region 定数

        /// <summary>
        /// Subject and Code go into the class's ExceptionContextAttribute; Code + "000900" yields
        /// "DASMN000900".
        /// </summary>
        internal const string Subject = "システムユーザーメール通知設定";
        internal const string Code = "DASMN";

        #region エラーコード

        internal const string PK_CommonSystemUserMailNotice = "PK_CommonSystemUserMailNotice";

        #endregion // エラーコード

        #endregion // 定数

        #region メンバ変数

        /// <summary>
        /// ゲートウェイ
        /// </summary>
        private readonly Common_Global_SystemUserMailNoticeGateway m_GlobalGateway;

        #endregion // メンバ変数

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DACommonSystemUserMailNotice()
            : this(new Common_Global_SystemUserMailNoticeGateway())
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="globalGateway">ゲートウェイ</param>
        internal DACommonSystemUserMailNotice(Common_Global_SystemUserMailNoticeGateway globalGateway)
        {
            // Checked here because every method uses the gateway without a null check of its own;
            // the public constructor always passes a new gateway.
            if (globalGateway == null) throw new ArgumentNullException("globalGateway");

            // Readonly, so all calls on one instance share the same gateway and the same
            // connection settings.
            this.m_GlobalGateway = globalGateway;
        }
        #endregion // コンストラクタ

        #region 一覧取得

        /// <summary>
        /// 1行読む
        /// </summary>
        protected BECommonSystemUserMailNotice Read1Record(IDataReader reader)
        {
            // Starts at column 0, which suits a reader whose first five columns are the notice
            // columns, as the plain Select produces.
            int offset = 0;
            return Read1Record(reader, ref offset);
        }

        /// <summary>
        /// 1行読む
        /// </summary>
        /// <param name="reader">データ読み取り用IDataReader</param>
        /// <param name="offset">データ読み取り位置</param>
        /// <returns>BECommonSystemUserMailNoticeのデータ</returns>
        private static BECommonSystemUserMailNotice Read1Record(IDataReader reader, ref int offset)
        {
            BECommonSystemUserMailNotice beMailNotice = new BECommonSystemUserMailNotice();
            // Reads five consecutive columns from offset in fixed order; the reader's column order
            // must match this order or the wrong fields are filled.
            int ordinal = offset;

            beMailNotice.MailId = reader.GetInt32(ordinal++);
            beMailNotice.AppId = TableGateway.FromDBString(reader, ordinal++);
            beMailNotice.NoticeType = TableGateway.FromDBString(reader, ordinal++);
            beMailNotice.Name = TableGateway.FromDBString(reader, ordinal++);
            // Program IDs are stored comma-separated: "A,B" becomes two entries and NULL becomes
            // none, but an empty string gives one empty entry, because Split always returns at
            // least one element.
            beMailNotice.ProgramIds.AddRange(TableGateway.FromDBString(reader, ordinal++)?.Split(',') ?? new string[0]);

            // Passes the next unread ordinal back to the caller. For example, offset 0 comes back
            // as 5, so a following reader such as the mail account one starts at column 5.
            offset = ordinal;
            return beMailNotice;
        }
        // メールアカウントの読取りを追加
        private BECommonSystemUserMailNotice Read1RecordWithMailAccount(IDataReader reader)
        {
            // Needs the joined column layout: the notice columns come first, then the mail account
            // columns starting where Read1Record stopped.
            int offset = 0;
            BECommonSystemUserMailNotice beMailNotice = Read1Record(reader, ref offset);
            // Hands over the advanced offset, so the account reader starts straight after the five
            // notice columns.
            beMailNotice.MailAccount = DACommonSystemUserMailAccount.Read1Record(reader, ref offset);
            return beMailNotice;
        }

        #endregion // 一覧取得

        #region Whereフレーズの追加

        /// <summary>
        /// WHERE句にAND条件の追加を行う
        /// </summary>
        /// <param name="whereQuery">WHERE句の組み立てを行うクエリ</param>
        /// <param name="beCondition">一覧取得条件</param>
        /// <param name="prefix">プレフィックス(テーブルのエイリアス)</param>
        internal static void AppendWherePhrase(WhereQueryBuilder whereQuery, BECommonSystemUserMailNoticeCondition beCondition, string prefix = null)
        {
            // Without a prefix the column names are unqualified; callers pass an alias such as
            // "NT." when the query needs one.
            WhereQueryBuilderHelper.Append<int>(whereQuery, prefix + "MailId", beCondition.MailId);
            WhereQueryBuilderHelper.AppendString(whereQuery, prefix + "AppId", beCondition.AppId);
            WhereQueryBuilderHelper.AppendString(whereQuery, prefix + "NoticeType", beCondition.NoticeType);

            // メールアカウントの条件
            if (beCondition.MailAccountCondition != null)
            {
                // A separate builder keeps the account conditions and their parameters apart until
                // the finished subquery text is appended to the outer builder.
                WhereQueryBuilder whereQueryMailAccount = new WhereQueryBuilder();
                DACommonSystemUserMailAccount.AppendWherePhrase(whereQueryMailAccount, beCondition.MailAccountCondition, "MA_SUB.");
                Common_Global_SystemUserMailAccountGateway mailAccountGateway = new Common_Global_SystemUserMailAccountGateway();

                StringBuilder sqlBuilder = new StringBuilder();
                // Filters the notices by account without a join: MailId must be one of the account
                // Ids that meet MailAccountCondition under the alias MA_SUB.
                sqlBuilder.Append(prefix + "MailId IN(");
                sqlBuilder.Append("SELECT MA_SUB.Id FROM " + mailAccountGateway.TableName + " AS MA_SUB ");
                // StringBuilder.Append(object) writes the builder's ToString text, so the
                // subquery's WHERE text ends up inside the parentheses.
                sqlBuilder.Append(whereQueryMailAccount);
                sqlBuilder.Append(") ");
                whereQuery.AppendSubQuery(sqlBuilder.ToString());
                // The subquery's parameters are copied into the outer builder, because only the
                // outer Parameters list goes to the reader or command that runs the SQL.
                whereQuery.Parameters.AddRange(whereQueryMailAccount.Parameters);
            }
        }

        #endregion // Whereフレーズの追加

        #region SQL発行処理
        #region Select
        /// <summary>
        /// システムユーザーメール通知設定 - SELECT から一覧の取得
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>SELECT結果</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        public virtual List<BECommonSystemUserMailNotice> Select(BECommonSystemUserMailNoticeCondition beCondition)
        {
            List<BECommonSystemUserMailNotice> lstBECommonSystemUserMailNotice = new List<BECommonSystemUserMailNotice>();

            // 紐づくメールアカウント情報を読み取る場合はDBの列指定でオブジェクトが作成できないためJoinして一覧を取得する。
            if (beCondition.WithMailAccount)
            {
                // These gateways are created only to get the table names and the column lists for
                // the join.
                Common_Global_SystemUserMailAccountGateway _mailAccountGateway = new Common_Global_SystemUserMailAccountGateway();
                Common_Global_SystemUserGateway _systemUserGateway = new Common_Global_SystemUserGateway();
                // SELECT文列
                List<string> _selectClomuns = m_GlobalGateway.ColumnList.Select(column => "NT." + column)
                    .Concat(_mailAccountGateway.ColumnList.Select(column => "MA." + column))
                    .Concat(new string[] { "US.Name" }).ToList();

                // The select list is NT columns, then MA columns, then US.Name.
                // Read1RecordWithMailAccount relies on this order through its running offset.
                StringBuilder _sb = new StringBuilder();
                // 結合先が取得できない場合を考慮し、内部結合しない
                _sb.Append("SELECT " + string.Join(", ", _selectClomuns) + " FROM " + m_GlobalGateway.TableName + " AS NT ");
                // 排他制御（SQLServer向け）
                if (beCondition.WithUpdateLock)
                {
                    // The SQL Server lock hint must follow the notice table name and come
                    // before the JOINs, while the PostgreSQL FOR UPDATE must come after ORDER BY; each
                    // factory call covers one database only.
                    _sb.Append(" " + DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate) + " ");
                }
                // Joined on NT.MailId = MA.Id. With a LEFT JOIN, a notice with no matching account
                // still gives one row, with NULL in the MA columns.
                _sb.Append("LEFT JOIN " + _mailAccountGateway.TableName + " AS MA ON NT.MailId = MA.Id ");
                // Joins the system user on the account's SystemUserId; it can only match when the
                // account join matched.
                _sb.Append("LEFT JOIN " + _systemUserGateway.TableName + " AS US ON MA.SystemUserId = US.UserId ");

                // The builder wraps _sb itself, so the WHERE text lands in _sb before the ORDER BY
                // that is appended next.
                WhereQueryBuilder _whereQuery = new WhereQueryBuilder(_sb);
                // No prefix is passed here, so MailId, AppId and NoticeType go into the WHERE text
                // unqualified.
                DACommonSystemUserMailNotice.AppendWherePhrase(_whereQuery, beCondition);

                // ORDERBY 区
                _sb.Append(" ORDER BY NT.AppId ASC, NT.NoticeType ASC, NT.MailId ASC ");

                // 排他制御（Postgre向け）
                if (beCondition.WithUpdateLock)
                {
                    // Appended after ORDER BY, which is the required place for the PostgreSQL FOR
                    // UPDATE clause.
                    _sb.Append(" " + DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                }

                // Runs the SQL through the notice gateway with the parameters gathered by the
                // builder, including any from the account subquery.
                using (IDataReader reader = this.m_GlobalGateway.ExecuteReader(_sb, _whereQuery.Parameters))
                {
                    while (reader.Read())
                    {
                        // Each row yields one notice, and the whole list comes back sorted by
                        // AppId, NoticeType and MailId.
                        lstBECommonSystemUserMailNotice.Add(Read1RecordWithMailAccount(reader));
                    }
                }
            }
            else
            {
                // SELECT区
                StringBuilder _sb = new StringBuilder(this.m_GlobalGateway.SelectPhrase);

                // 排他制御（SQLServer向け）
                if (beCondition.WithUpdateLock)
                {
                    // In this branch the hint follows SelectPhrase directly, because the query has
                    // no JOINs.
                    _sb.Append(" " + DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                }

                // As in the join branch, the WHERE text goes into _sb before ORDER BY is appended.
                WhereQueryBuilder _whereQuery = new WhereQueryBuilder(_sb);
                DACommonSystemUserMailNotice.AppendWherePhrase(_whereQuery, beCondition);

                // ORDERBY 区
                _sb.Append(" ORDER BY MailId ASC ");
                // 排他制御（Postgre向け）
                if (beCondition.WithUpdateLock)
                {
                    // Appended after ORDER BY for the same reason as in the join branch.
                    _sb.Append(" " + DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                }

                using (IDataReader reader = this.m_GlobalGateway.ExecuteReader(_sb, _whereQuery.Parameters))
                {
                    while (reader.Read())
                    {
                        // Read1Record starts at column 0, so SelectPhrase must put the five notice
                        // columns first, in the order Read1Record reads them.
                        lstBECommonSystemUserMailNotice.Add(Read1Record(reader));
                    }
                }
            }
            // Returns an empty list, not null, when no row matches.
            return lstBECommonSystemUserMailNotice;
        }
        #endregion //Select

        #region Insert
        /// <summary>
        /// システムユーザーメール通知設定 - INSERT
        /// </summary>
        /// <param name="beInsert">業務共通 - BECommonSystemUserMailNotice</param>
        /// <returns>業務共通 - BECommonSystemUserMailNotice</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        public virtual BECommonSystemUserMailNotice Insert(BECommonSystemUserMailNotice beInsert)
        {
            // The gateway's return value is ignored; success is judged only by the call completing
            // without an exception.
            this.m_GlobalGateway.Insert(
                  TableGateway.ToDBInt(beInsert.MailId)
                , TableGateway.ToDBString(beInsert.AppId)
                , TableGateway.ToDBString(beInsert.NoticeType)
                , TableGateway.ToDBString(beInsert.Name)
                // プログラムIDはカンマ区切りで保存する
                , TableGateway.ToDBString(string.Join(",", beInsert.ProgramIds.Select(programId => programId.Trim()).ToArray()))
                );

            // The caller gets back the same object it passed in, unchanged.
            return beInsert;
        }
        #endregion // Insert

        #region Delete
        /// <summary>
        /// システムユーザーメール通知設定 - DELETE
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>DELETEの結果</returns>
        [TransactionSupport(TransactionMode.Supported)]
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        public virtual int DeleteByCondition(BECommonSystemUserMailNoticeCondition beCondition)
        {
            // WHERE conditions come only from AppendWherePhrase, so the rows removed are those
            // that Select would return for the same condition.
            StringBuilder _sb = new StringBuilder();
            _sb.Append("DELETE FROM " + this.m_GlobalGateway.TableName);

            WhereQueryBuilder _whereQuery = new WhereQueryBuilder(_sb);
            DACommonSystemUserMailNotice.AppendWherePhrase(_whereQuery, beCondition);

            // Runs through the gateway's Database directly, with the builder's parameters as an
            // array, and returns the int from ExecuteCommand.
            return this.m_GlobalGateway.Database.ExecuteCommand(_sb.ToString(), _whereQuery.Parameters.ToArray());
        }
        #endregion
        #endregion // SQL発行処理
    }
}
