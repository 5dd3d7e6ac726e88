/*
 * Maps one table of log-on cookie rows, keyed by AppId, WebAppUri and WebAppClient, onto the
 * shared TableGateway base. The class supplies only the table name, the column list and the key
 * list. The base class turns these into SelectByKeysQuery, InsertCommand, UpdateCommand and the
 * delete commands. Each public method builds a list of named, typed and sized parameters and hands
 * it with one of those statements to ExecuteReader or ExecuteCommand. Any change to a column
 * therefore has to be made in s_Columns or s_Keys and in every method that binds that column.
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
    /// 手直しを行わないで下さい。
    /// </remarks>
    internal class Common_App_LogOnCookieGateway : TableGateway
    {
        #region テーブル情報

        /// <summary>
        /// Table name the base class uses when it builds its SQL statements.
        /// </summary>
        private static string s_Table = "Common_App_LogOnCookie";

        /// <summary>
        /// テーブル名称
        /// </summary>
        protected override string Table
        {
            get { return s_Table; }
        }

        /// <summary>
        /// Column order matters: the ten Insert and Update parameters are added in this same order,
        /// one per column, each named "@" plus the column name.
        /// </summary>
        private static string[] s_Columns = new string[] { "AppId", "WebAppUri", "WebAppClient", "WebAppName", "CertCookie", "UserId", "LogOnId", "CreateTime", "UpdateTime", "ExpiryTime" };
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
        private static string[] s_Keys = { "AppId", "WebAppUri", "WebAppClient" };

        /// <summary>
        /// 主キー項目
        /// </summary>
        protected override string[] Keys
        {
            // The three keys, in this order, are the parameters Select and the three-argument
            // Delete bind; AppId, the first entry, is also the only parameter of Delete(string).
            get { return s_Keys; }
        }

        #endregion テーブル情報

        #region 各クエリ発行用メソッド

        /// <summary>
        /// 主キー情報を指定して、SELECT文を実行し、結果をDataReaderとして取得する
        /// </summary>
        /// <param name="AppId">アプリケーションID</param>
        /// <param name="WebAppUri">WebアプリケーションURL</param>
        /// <param name="WebAppClient">Webアプリクライアント</param>        /// <returns>SELECT結果のDataReader</returns>
        public virtual IDataReader Select(string AppId, string WebAppUri, string WebAppClient)
        {
            // The parameter sizes here must be the same as in Insert and Update: AppId 10,
            // WebAppUri 128 and WebAppClient 63.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppUri", DbType.String, 128, WebAppUri));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppClient", DbType.String, 63, WebAppClient));
            // The returned reader is open and belongs to the caller, who has to dispose it after
            // reading the matching row.
            return this.ExecuteReader(this.SelectByKeysQuery, cmdParams);
        }

        /// <summary>
        /// 指定された引数で、INSERT文を実行し結果を返す
        /// </summary>
        /// <param name="AppId">アプリケーションID</param>
        /// <param name="WebAppUri">WebアプリケーションURL</param>
        /// <param name="WebAppClient">Webアプリクライアント</param>
        /// <param name="WebAppName">Webアプリケーション名称</param>
        /// <param name="CertCookie">認証Cookie</param>
        /// <param name="UserId">システムユーザーID</param>
        /// <param name="LogOnId">ログオンID</param>
        /// <param name="CreateTime">作成日時</param>
        /// <param name="UpdateTime">更新日時</param>
        /// <param name="ExpiryTime">有効期限</param>        /// <returns>INSERT結果</returns>
        public virtual int Insert(string AppId, string WebAppUri, string WebAppClient, Object WebAppName, string CertCookie, string UserId, byte[] LogOnId, System.DateTime CreateTime, System.DateTime UpdateTime, System.DateTime ExpiryTime)
        {
            // Binds every column, keys included, so a new row receives a value for all ten columns
            // listed in s_Columns.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppUri", DbType.String, 128, WebAppUri));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppClient", DbType.String, 63, WebAppClient));
            // WebAppName is typed Object, unlike the other text arguments, so the value goes to
            // CreateParameter unconverted and is still bound as a String of size 128.
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppName", DbType.String, 128, WebAppName));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CertCookie", DbType.String, 16, CertCookie));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
            // LogOnId is the only binary column; it is bound with a size of 16 bytes.
            cmdParams.Add(DatabaseFactory.CreateParameter("@LogOnId", DbType.Binary, 16, LogOnId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, CreateTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ExpiryTime", DbType.DateTime, ExpiryTime));
            // Returns the int that ExecuteCommand reports for the base's InsertCommand.
            return this.ExecuteCommand(InsertCommand, cmdParams);
        }

        /// <summary>
        /// 指定された引数で、UPDATE文を実行し結果を返す
        /// </summary>
        /// <param name="AppId">アプリケーションID</param>
        /// <param name="WebAppUri">WebアプリケーションURL</param>
        /// <param name="WebAppClient">Webアプリクライアント</param>
        /// <param name="WebAppName">Webアプリケーション名称</param>
        /// <param name="CertCookie">認証Cookie</param>
        /// <param name="UserId">システムユーザーID</param>
        /// <param name="LogOnId">ログオンID</param>
        /// <param name="CreateTime">作成日時</param>
        /// <param name="UpdateTime">更新日時</param>
        /// <param name="ExpiryTime">有効期限</param>        /// <returns>UPDATE結果</returns>
        public virtual int Update(string AppId, string WebAppUri, string WebAppClient, Object WebAppName, string CertCookie, string UserId, byte[] LogOnId, System.DateTime CreateTime, System.DateTime UpdateTime, System.DateTime ExpiryTime)
        {
            // Binds the same ten parameters as Insert: the three key values pick the row and the
            // other seven carry the new values.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppUri", DbType.String, 128, WebAppUri));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppClient", DbType.String, 63, WebAppClient));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppName", DbType.String, 128, WebAppName));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CertCookie", DbType.String, 16, CertCookie));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@LogOnId", DbType.Binary, 16, LogOnId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@CreateTime", DbType.DateTime, CreateTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));
            cmdParams.Add(DatabaseFactory.CreateParameter("@ExpiryTime", DbType.DateTime, ExpiryTime));
            // UpdateCommand comes from the base class; the result is the int that ExecuteCommand
            // reports.
            return this.ExecuteCommand(UpdateCommand, cmdParams);
        }

        /// <summary>
        /// 指定された引数で、DELETE文を実行し結果を返す
        /// </summary>
        /// <param name="AppId">アプリケーションID</param>
        /// <param name="WebAppUri">WebアプリケーションURL</param>
        /// <param name="WebAppClient">Webアプリクライアント</param>        /// <returns>DELETE結果</returns>
        public virtual int Delete(string AppId, string WebAppUri, string WebAppClient)
        {
            // Binds all three key parts, so DeleteCommand targets one row by its full key.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppUri", DbType.String, 128, WebAppUri));
            cmdParams.Add(DatabaseFactory.CreateParameter("@WebAppClient", DbType.String, 63, WebAppClient));
            return this.ExecuteCommand(DeleteCommand, cmdParams);
        }

        /// <summary>
        /// 指定された引数で、DELETE文を実行し結果を返す
        /// </summary>
        /// <param name="AppId">アプリケーションID</param>        /// <returns>DELETE結果</returns>
        public virtual int Delete(string AppId)
        {
            // Binds AppId alone for DeleteByFirstKeyCommand, so every row under that AppId is
            // matched, whatever its WebAppUri or WebAppClient.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
            return this.ExecuteCommand(DeleteByFirstKeyCommand, cmdParams);
        }

        /// <summary>
        /// DELETE文を実行し結果を返す
        /// </summary>
        /// <returns>DELETE結果</returns>
        public virtual int Delete()
        {
            // Runs the base's DeleteAllCommand with no parameters, so no key narrows the
            // statement.
            return this.ExecuteCommand(DeleteAllCommand);
        }

        #endregion 各クエリ発行用メソッド
    }
}

#pragma warning restore 1591
