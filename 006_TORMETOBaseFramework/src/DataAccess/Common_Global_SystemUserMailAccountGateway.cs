/*
 * Maps the per-user mail account table, keyed by a single Int32 Id, onto the TableGateway base. It
 * holds SMTP server, port, encryption, authentication and account settings for each system user.
 * The class supplies the table, column and key lists; the base turns them into the InsertCommand,
 * UpdateCommand and DeleteCommand that the methods run. Every Insert and Update argument is an
 * Object and goes straight into a typed, sized parameter. Callers can build an instance on the
 * default connection, on a given IDatabaseReader, or on a given IDatabase.
 * DACommonSystemUserMailNotice creates one both to name this table in its joins and subqueries and
 * to read the account columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// ゲートウェイ操作クラス
    /// </summary>
    /// <remarks>
    /// 当クラスは自動生成されています。
    /// </remarks>
    internal class Common_Global_SystemUserMailAccountGateway : TableGateway
    {
        #region テーブル情報

        /// <summary>
        /// Table name used by the base statements, and read through TableName when other classes
        /// join to this table.
        /// </summary>
        private static string s_Table = "Common_Global_SystemUserMailAccount";

        /// <summary>
        /// テーブル名称
        /// </summary>
        protected override string Table
        {
            get { return s_Table; }
        }

        /// <summary>
        /// The order of these seventeen columns sets the order in which Insert and Update add their
        /// parameters. It is also the order DACommonSystemUserMailNotice gets when it selects "MA."
        /// plus each entry of ColumnList.
        /// </summary>
        private static string[] s_Columns = new string[] { "Id", "SystemUserId", "Address", "Name", "Status", "StatusMessage", "ReplyTo", "SmtpServer", "SmtpConnectionEncryptType", "SmtpPort", "SmtpAuthMode", "SmtpAuthMethod", "SmtpAccount", "SmtpPassword", "MaxAddressCountPerMail", "CreateTime", "UpdateTime" };
        /// <summary>
        /// 項目一覧
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        /// <summary>
        /// 主キー項目
        /// </summary>
        private static string[] s_Keys = { "Id" };

        /// <summary>
        /// 主キー項目
        /// </summary>
        protected override string[] Keys
        {
            // Id is the whole key, so UpdateCommand and DeleteCommand pick out a row by Id alone.
            get { return s_Keys; }
        }

        #endregion テーブル情報

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Common_Global_SystemUserMailAccountGateway() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="reader"></param>
        public Common_Global_SystemUserMailAccountGateway(IDatabaseReader reader)
            : this()
        {
            // Chained to the parameterless constructor first, then points the base at the reader
            // given, which the base's statements then use.
            this.DatabaseReader = reader;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="db"></param>
        public Common_Global_SystemUserMailAccountGateway(IDatabase db)
            : this()
        {
            // Chained to the parameterless constructor first, then points the base at the database
            // given, for example one that is already taking part in a transaction.
            this.Database = db;
        }
        #endregion コンストラクタ

        #region 各クエリ発行用メソッド

        /// <summary>
        /// 指定された引数で、INSERT文を実行して結果を返す
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="systemUserId">システムユーザーID</param>
        /// <param name="address">メールアドレス</param>
        /// <param name="name">差出人名</param>
        /// <param name="status">ステータス制御フラグ</param>
        /// <param name="statusMessage">モニタリングステータスメッセージ</param>
        /// <param name="replyTo">返信用アドレス</param>
        /// <param name="smtpServer">送信サーバー</param>
        /// <param name="smtpConnectionEncryptType">SMTP接続暗号化方式</param>
        /// <param name="smtpPort">SMTPポート番号</param>
        /// <param name="smtpAuthMode">SMTP認証要否</param>
        /// <param name="smtpAuthMethod">SMTP認証方式</param>
        /// <param name="smtpAccount">送信アカウント</param>
        /// <param name="smtpPassword">送信パスワード</param>
        /// <param name="maxAddressCountPerMail">最大送信可能数/メール</param>
        /// <param name="createTime">作成日時</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>INSERT結果</returns>
        public int Insert(Object id, Object systemUserId, Object address, Object name, Object status, Object statusMessage, Object replyTo, Object smtpServer, Object smtpConnectionEncryptType, Object smtpPort, Object smtpAuthMode, Object smtpAuthMethod, Object smtpAccount, Object smtpPassword, Object maxAddressCountPerMail, Object createTime, Object updateTime)
        {
            // All arguments are Object, so the types are set only here: Id, SmtpPort and
            // MaxAddressCountPerMail are Int32, and Status, SmtpConnectionEncryptType,
            // SmtpAuthMode and SmtpAuthMethod are Int16.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            // Id is bound here as well, so the caller supplies the key rather than leaving the
            // database to assign it.
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 50, systemUserId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Address", DbType.String, 254, address));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 100, name));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, status));
            // StatusMessage is the only parameter with size -1, while the other strings have fixed
            // lengths; -1 is the ADO.NET convention for MAX-length text.
            cmdParams.Add(DatabaseFactory.CreateParameter("@StatusMessage", DbType.String, -1, statusMessage));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ReplyTo", DbType.String, 1000, replyTo));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpServer", DbType.String, 256, smtpServer));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpConnectionEncryptType", DbType.Int16, smtpConnectionEncryptType));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpPort", DbType.Int32, smtpPort));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpAuthMode", DbType.Int16, smtpAuthMode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpAuthMethod", DbType.Int16, smtpAuthMethod));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpAccount", DbType.String, 254, smtpAccount));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpPassword", DbType.String, 128, smtpPassword));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MaxAddressCountPerMail", DbType.Int32, maxAddressCountPerMail));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, createTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Returns the int that ExecuteCommand reports for the base-built insert.
            return ExecuteCommand(this.InsertCommand, cmdParams);
        }

        /// <summary>
        /// 指定された引数で、UPDATE文を実行して結果を返す
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="systemUserId">システムユーザーID</param>
        /// <param name="address">メールアドレス</param>
        /// <param name="name">差出人名</param>
        /// <param name="status">ステータス制御フラグ</param>
        /// <param name="statusMessage">モニタリングステータスメッセージ</param>
        /// <param name="replyTo">返信用アドレス</param>
        /// <param name="smtpServer">送信サーバー</param>
        /// <param name="smtpConnectionEncryptType">SMTP接続暗号化方式</param>
        /// <param name="smtpPort">SMTPポート番号</param>
        /// <param name="smtpAuthMode">SMTP認証要否</param>
        /// <param name="smtpAuthMethod">SMTP認証方式</param>
        /// <param name="smtpAccount">送信アカウント</param>
        /// <param name="smtpPassword">送信パスワード</param>
        /// <param name="maxAddressCountPerMail">最大送信可能数/メール</param>
        /// <param name="createTime">作成日時</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>UPDATE結果</returns>
        public int Update(Object id, Object systemUserId, Object address, Object name, Object status, Object statusMessage, Object replyTo, Object smtpServer, Object smtpConnectionEncryptType, Object smtpPort, Object smtpAuthMode, Object smtpAuthMethod, Object smtpAccount, Object smtpPassword, Object maxAddressCountPerMail, Object createTime, Object updateTime)
        {
            // Binds the same seventeen parameters as Insert, with the same types and sizes; @Id
            // selects the row and the other sixteen carry the new values.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 50, systemUserId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Address", DbType.String, 254, address));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 100, name));
            cmdParams.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, status));
            cmdParams.Add(DatabaseFactory.CreateParameter("@StatusMessage", DbType.String, -1, statusMessage));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ReplyTo", DbType.String, 1000, replyTo));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpServer", DbType.String, 256, smtpServer));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpConnectionEncryptType", DbType.Int16, smtpConnectionEncryptType));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpPort", DbType.Int32, smtpPort));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpAuthMode", DbType.Int16, smtpAuthMode));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpAuthMethod", DbType.Int16, smtpAuthMethod));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpAccount", DbType.String, 254, smtpAccount));
            cmdParams.Add(DatabaseFactory.CreateParameter("@SmtpPassword", DbType.String, 128, smtpPassword));
            cmdParams.Add(DatabaseFactory.CreateParameter("@MaxAddressCountPerMail", DbType.Int32, maxAddressCountPerMail));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, createTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Runs the base's UpdateCommand with these values and returns the int that
            // ExecuteCommand reports.
            return ExecuteCommand(this.UpdateCommand, cmdParams);
        }

        /// <summary>
        /// 指定された引数で、DELETE文を実行して結果を返す
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>DELETE結果</returns>
        public virtual int Delete(Int32 id)
        {
            // Only @Id is bound, which matches the single-column key DeleteCommand is built on.
            System.Collections.ArrayList cmdParams = new System.Collections.ArrayList();
            cmdParams.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            return this.ExecuteCommand(this.DeleteCommand, cmdParams);
        }

        #endregion 各クエリ発行用メソッド
    }
}

#pragma warning restore 1591
