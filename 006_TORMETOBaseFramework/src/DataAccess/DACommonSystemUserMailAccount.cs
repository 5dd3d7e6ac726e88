/*
 * Data-access layer for per-user SMTP mail account settings, mapping BECommonSystemUserMailAccount
 * objects to rows through Common_Global_SystemUserMailAccountGateway. Select builds a query that
 * joins the user table for the display name, filters it with AppendWherePhrase and turns each row
 * into an object with Read1Record. Both helpers are internal static and take a column prefix or
 * start offset, so they also work inside larger queries. Insert draws a new Id and stamps both
 * times, while Update stamps only UpdateTime. Both encrypt the SMTP password with TripleDES, which
 * Read1Record reverses on the way out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;
using TORMETO.Common;
using TORMETO.Mail;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// システムユーザーごとのメールアカウント情報を格納するためのアクセスです。
    /// 物理テーブル名：Common_Global_SystemUserMailAccount
    /// </summary>
    [ExceptionContext("システムユーザーメールアカウント", "DASMA000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    internal class DACommonSystemUserMailAccount : System.ContextBoundObject
    {
        internal const string Subject = "システムユーザーメールアカウント";
        internal const string Code = "DASMA";
        /// <summary>
        /// Passed to DAIdGenerator by the two-argument constructor, so new Ids are drawn under this
        /// unit.
        /// </summary>
        internal const string UnitId = "System";    // 自動採番対象の管理単位ID

        #region プロパティ

        private readonly Common_Global_SystemUserMailAccountGateway m_GlobalGateway;
        /// <summary>
        /// Source of new Ids for Insert; it can be supplied through the internal constructor.
        /// </summary>
        private readonly IDAIdGenerator m_IdGenerator;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DACommonSystemUserMailAccount()
            : this(new Common_Global_SystemUserMailAccountGateway())
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal DACommonSystemUserMailAccount(Common_Global_SystemUserMailAccountGateway globalGateway)
            : this(globalGateway, new DAIdGenerator(UnitId))
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal DACommonSystemUserMailAccount(Common_Global_SystemUserMailAccountGateway globalGateway, IDAIdGenerator idGenerator)
        {
            // Null dependencies are rejected up front, so neither field is null in the methods
            // below.
            if (globalGateway == null)
            {
                throw new ArgumentNullException("globalGateway");
            }
            if (idGenerator == null)
            {
                throw new ArgumentNullException("idGenerator");
            }
            m_GlobalGateway = globalGateway;
            m_IdGenerator = idGenerator;
        }

        #endregion

        #region Read1Record

        /// <summary>
        /// IDataReaderから、BECommonSystemUserMailAccountにデータを設定します。
        /// </summary>
        private BECommonSystemUserMailAccount Read1Record(IDataReader reader)
        {
            var offset = 0;
            // Starts at column 0 and discards the advanced offset, for rows whose first column is
            // this account's Id.
            return Read1Record(reader, ref offset);
        }

        /// <summary>
        /// IDataReaderから、BECommonSystemUserMailAccountにデータを設定します。
        /// </summary>
        internal static BECommonSystemUserMailAccount Read1Record(IDataReader reader, ref int offset)
        {
            #region 格納データ型定義

            var bean = new BECommonSystemUserMailAccount();

            // Reads 18 consecutive columns starting at offset: the 17 account columns in table
            // order, then the user name. With offset 0, columns 0 to 17 are read and offset
            // becomes 18, so a caller reading a wider joined row can continue from there.
            var index = offset;
            bean.Id = TableGateway.FromDBInt(reader, index++);
            bean.SystemUserId = TableGateway.FromDBString(reader, index++);
            bean.Address = TableGateway.FromDBString(reader, index++);
            bean.Name = TableGateway.FromDBString(reader, index++);
            // Status and the SMTP enum fields are stored as small integers and cast straight to
            // their enum types; a number with no named member becomes an unnamed enum value rather
            // than an error.
            bean.Status = (SystemUserMailAccountStatus)TableGateway.FromDBShort(reader, index++);
            bean.StatusMessage = TableGateway.FromDBString(reader, index++);
            bean.ReplyTo = TableGateway.FromDBString(reader, index++);
            bean.SmtpServer = TableGateway.FromDBString(reader, index++);
            bean.SmtpConnectionEncryptType = (SmtpConnectionEncryptType)TableGateway.FromDBShort(reader, index++);
            bean.SmtpPort = reader.GetInt32(index++);
            bean.SmtpAuthMode = (SmtpAuthMode)TableGateway.FromDBShort(reader, index++);
            bean.SmtpAuthMethod = (SmtpAuthMethod)TableGateway.FromDBShort(reader, index++);
            bean.SmtpAccount = TableGateway.FromDBString(reader, index++);
            // The stored password is TripleDES text and is decrypted here; null or empty values
            // are left as read.
            bean.SmtpPassword = FromDBTripleDESString(reader, index++);
            bean.MaxAddressCountPerMail = TableGateway.FromDBInt(reader, index++);
            bean.CreateTime = TableGateway.FromDBDateTime(reader, index++);
            bean.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            //システムユーザー名
            bean.SystemUserName = TableGateway.FromDBString(reader, index++);

            // Writes back the position after the last column read, so the caller can continue from
            // it.
            offset = index;

            #endregion

            return bean;
        }

        #endregion

        #region AppendWherePhrase

        /// <summary>
        /// WHERE句条件部を生成します。
        /// </summary>
        internal static void AppendWherePhrase(WhereQueryBuilder whereQuery, BECommonSystemUserMailAccountCondition beCondition, string prefix = null)
        {
            // 自動採番ID
            WhereQueryBuilderHelper.Append(whereQuery, prefix + "Id", beCondition.Id);

            // システムユーザーID
            WhereQueryBuilderHelper.AppendString(whereQuery, prefix + "SystemUserId", beCondition.SystemUserId);

            // 状態
            WhereQueryBuilderHelper.Append(whereQuery, prefix + "Status", beCondition.Status);

            // A notice condition becomes a subquery that keeps only accounts whose Id appears as
            // MailId in a matching notice row. With prefix "MA." the text is MA.Id IN(SELECT
            // NT_SUB.MailId FROM <notice table> AS NT_SUB <notice conditions>).
            if (beCondition.NoticeCondition != null)
            {
                var noticeQuery = new WhereQueryBuilder();
                // The NT_SUB. prefix qualifies the notice columns so they do not clash with the
                // outer query's columns.
                DACommonSystemUserMailNotice.AppendWherePhrase(noticeQuery, beCondition.NoticeCondition, "NT_SUB.");
                var noticeGateway = new Common_Global_SystemUserMailNoticeGateway();

                var sb = new StringBuilder();
                sb.Append(prefix + "Id IN(");
                sb.Append("SELECT NT_SUB.MailId FROM " + noticeGateway.TableName + " AS NT_SUB ");
                sb.Append(noticeQuery);
                sb.Append(") ");

                whereQuery.AppendSubQuery(sb.ToString());
                // The subquery's parameters must be copied to the outer builder, or its
                // placeholders would have no values when the outer query runs.
                whereQuery.Parameters.AddRange(noticeQuery.Parameters);
            }

            // A user condition keeps only accounts whose SystemUserId is among the user IDs
            // returned by joining the global user table with the per-app user table.
            if (beCondition.SystemUserCondition != null)
            {
                BECommonSystemUserCondition userCondition = beCondition.SystemUserCondition;
                var userQuery = new WhereQueryBuilder();
                userQuery.Append("SU_SUB.AppCertify", userCondition.AppCertify);            // アプリ認証区分
                userQuery.AppendString("SUAPP_SUB.AppId", userCondition.AppId, 10);         // アプリケーションID
                var userGateway = new Common_Global_SystemUserGateway();
                var userAppGateway = new Common_App_SystemUserGateway();


                var sb = new StringBuilder();
                sb.Append(prefix + "SystemUserId IN(");
                sb.Append("SELECT SU_SUB.UserId FROM " + userGateway.TableName + " SU_SUB ");
                // With AppUserRequired, the INNER JOIN drops users that have no app row; otherwise
                // LEFT OUTER keeps them, with null SUAPP_SUB columns.
                sb.Append((userCondition.AppUserRequired ? "INNER" : "LEFT OUTER") + " JOIN " + userAppGateway.TableName + " SUAPP_SUB ");
                sb.Append("ON (SU_SUB.UserId = SUAPP_SUB.UserId)");
                sb.Append(userQuery);
                sb.Append(") ");

                whereQuery.AppendSubQuery(sb.ToString());
                whereQuery.Parameters.AddRange(userQuery.Parameters);
            }
        }

        #endregion

        /// <summary>
        /// パラメータで指定した条件でテーブルの情報を取得します。
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonSystemUserMailAccount> Select(BECommonSystemUserMailAccountCondition beCondition)
        {
            var beans = new List<BECommonSystemUserMailAccount>();

            // Only its TableName is used, for the join that supplies the user name.
            var systemUserGateway = new Common_Global_SystemUserGateway();    // システムユーザー情報を参照するため


            #region SQL文

            // Selects every account column prefixed with MA. and then US.Name, which is the column
            // order Read1Record expects.
            var sbQuery = new StringBuilder();

            // カラム
            sbQuery.Append(
                "SELECT "
                + string.Join(", ", m_GlobalGateway.ColumnList.Select(col => "MA." + col).ToArray())
                + ", US.Name"   // システムユーザー名
                + " FROM " + m_GlobalGateway.TableName + " AS MA ");

            // The LEFT JOIN keeps accounts with no matching user; their SystemUserName then comes
            // from a null column.
            sbQuery.Append("LEFT JOIN " + systemUserGateway.TableName + " AS US ON MA.SystemUserId = US.UserId "); // システムユーザー
            
            var whereQuery = new WhereQueryBuilder(sbQuery);

            // The MA. prefix is needed because both joined tables have a Name column.
            AppendWherePhrase(whereQuery, beCondition, "MA.");

            // Appended after the WHERE conditions so that ORDER BY ends the statement; accounts
            // sort by user name, then by account name.
            sbQuery.Append(" ORDER BY US.Name ASC, MA.Name ASC ");

            #endregion

            // データベースからデータを取得
            using (var reader = m_GlobalGateway.ExecuteReader(sbQuery, whereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    beans.Add(Read1Record(reader));
                }
            }

            return beans;
        }

        /// <summary>
        /// パラメータで指定したテーブルの情報を新規に挿入します。 <para />
        /// AUTO_INCREMENT対象値の場合は返却を行います。<para />
        /// <para>登録内容：以下のプロパティ</para>
        /// SystemUserId
        /// Address
        /// Name
        /// Status
        /// StatusMessage
        /// ReplyTo
        /// SmtpServer
        /// SmtpConnectionEncryptType
        /// SmtpPort
        /// SmtpAuthMode
        /// SmtpAuthMethod
        /// SmtpAccount
        /// SmtpPassword
        /// MaxAddressCountPerMail
        /// <para>更新内容：以下のプロパティ</para>
        /// Id
        /// CreateTime
        /// UpdateTime
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonSystemUserMailAccount Insert(BECommonSystemUserMailAccount beInsert)
        {
            // The Id comes from the generator, keyed by table name, before the row is written; the
            // caller's object is updated in place and returned.
            beInsert.Id = m_IdGenerator.New(m_GlobalGateway.TableName);
            beInsert.CreateTime = DateTime.Now;
            // Two separate DateTime.Now calls are made, so CreateTime and UpdateTime can differ by
            // a few ticks; both are local time.
            beInsert.UpdateTime = DateTime.Now;

            
            // Enums are cast to short, and the password goes through ToDBTripleDESString, so only
            // encrypted text is stored.
            m_GlobalGateway.Insert(
                  TableGateway.ToDBInt(beInsert.Id)
                , TableGateway.ToDBString(beInsert.SystemUserId)
                , TableGateway.ToDBString(beInsert.Address)
                , TableGateway.ToDBString(beInsert.Name)
                , (short)beInsert.Status
                , TableGateway.ToDBString(beInsert.StatusMessage)
                , TableGateway.ToDBString(beInsert.ReplyTo)
                , TableGateway.ToDBString(beInsert.SmtpServer)
                , (short)beInsert.SmtpConnectionEncryptType
                , beInsert.SmtpPort
                , (short)beInsert.SmtpAuthMode
                , (short)beInsert.SmtpAuthMethod
                , TableGateway.ToDBString(beInsert.SmtpAccount)
                , ToDBTripleDESString(beInsert.SmtpPassword)
                , TableGateway.ToDBInt(beInsert.MaxAddressCountPerMail)
                , TableGateway.ToDBDateTime(beInsert.CreateTime)
                , TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        /// <summary>
        /// パラメータで指定したテーブルの情報を更新します。
        /// <para>更新内容：以下のプロパティ</para>
        /// Id
        /// SystemUserId
        /// Address
        /// Name
        /// Status
        /// StatusMessage
        /// ReplyTo
        /// SmtpServer
        /// SmtpConnectionEncryptType
        /// SmtpPort
        /// SmtpAuthMode
        /// SmtpAuthMethod
        /// SmtpAccount
        /// SmtpPassword
        /// MaxAddressCountPerMail
        /// CreateTime
        /// UpdateTime
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonSystemUserMailAccount Update(BECommonSystemUserMailAccount beUpdate)
        {
            // Only UpdateTime is refreshed; CreateTime is written back from the object, so the
            // caller must carry the value originally read or it will be overwritten.
            beUpdate.UpdateTime = DateTime.Now;
            // The password is encrypted again from plain text, so beUpdate.SmtpPassword must hold
            // the decrypted value that Read1Record returns.
            m_GlobalGateway.Update(
                  TableGateway.ToDBInt(beUpdate.Id)
                , TableGateway.ToDBString(beUpdate.SystemUserId)
                , TableGateway.ToDBString(beUpdate.Address)
                , TableGateway.ToDBString(beUpdate.Name)
                , (short)beUpdate.Status
                , TableGateway.ToDBString(beUpdate.StatusMessage)
                , TableGateway.ToDBString(beUpdate.ReplyTo)
                , TableGateway.ToDBString(beUpdate.SmtpServer)
                , (short)beUpdate.SmtpConnectionEncryptType
                , beUpdate.SmtpPort
                , (short)beUpdate.SmtpAuthMode
                , (short)beUpdate.SmtpAuthMethod
                , TableGateway.ToDBString(beUpdate.SmtpAccount)
                , ToDBTripleDESString(beUpdate.SmtpPassword)
                , TableGateway.ToDBInt(beUpdate.MaxAddressCountPerMail)
                , TableGateway.ToDBDateTime(beUpdate.CreateTime)
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // Returns the same object with its new UpdateTime; the gateway's row count is not
            // returned.
            return beUpdate;
        }

        /// <summary>
        /// パラメータで指定した条件（主キー）を使用して、テーブルのデータを削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(BECommonSystemUserMailAccount beSystemUserMailAccount)
        {
            // Only the Id is used to pick the row; the other properties are ignored.
            return m_GlobalGateway.Delete(beSystemUserMailAccount.Id);
        }

        #region Private Methods

        #region SMTP パスワード用 TripleDES メソッド

        /// <summary>
        /// TripleDES で暗号化された文字列を返します
        /// </summary>
        private static object ToDBTripleDESString(string value)
        {
            // Null and empty passwords are not encrypted and pass to ToDBString unchanged; any
            // other value is replaced by its TripleDES text.
            if (string.IsNullOrEmpty(value) == false)
            {
                value = Tool.EncodeByTripleDES(value);
            }

            return TableGateway.ToDBString(value);
        }

        /// <summary>
        /// TripleDES で暗号化された文字列を復号化します
        /// </summary>
        private static string FromDBTripleDESString(IDataRecord record, int index)
        {
            // Mirrors ToDBTripleDESString: a null or empty column stays as read, and any other
            // text is decrypted.
            var value = TableGateway.FromDBString(record, index);
            if (string.IsNullOrEmpty(value) == false)
            {
                value = Tool.DecodeByTripleDES(value);
            }

            return value;
        }

        #endregion

        #endregion
    }
}
