/*
 * Stores the public keys registered per system user, one row per user, SID and computer ID, on top
 * of the inherited table gateway. Table, Columns and Keys feed the base class, which builds the
 * key select, insert, update and delete commands; each method here binds named parameters and runs
 * one of them. Deletion comes in three widths: one key row, all rows of a user through the first
 * key column, or the whole table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// システムユーザー毎に登録、管理される公開鍵情報へのアクセサです。<para />
    /// 物理テーブル名：Common_Global_SystemUserPublicKey
    /// </summary>
    internal class Common_Global_SystemUserPublicKeyGateway : TableGateway
    {
        /// <summary>
        /// Static table name shared by all instances and returned by Table.
        /// </summary>
        private static string s_Table = "Common_Global_SystemUserPublicKey";

        #region コンストラクタ

        /// <summary>
        /// Common_Global_SystemUserPublicKeyテーブルへのアクセサの初期化を行います。
        /// </summary>
        public Common_Global_SystemUserPublicKeyGateway()
        {
        }

        public Common_Global_SystemUserPublicKeyGateway(IDatabaseReader reader)
            : this()
        {
            this.DatabaseReader = reader;
        }

        public Common_Global_SystemUserPublicKeyGateway(IDatabase db)
            : this()
        {
            this.Database = db;
        }

        #endregion

        #region テーブルアクセスメソッドの継承
        ///CommonDB の場合、オーバーライドしない
        ///AreaDB の場合、オーバーライドする
        ///よっていじらないで
        protected override string Table
        {
            get { return s_Table; }
        }
        // テーブル上のカラム情報を配列で取得します。
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        // テーブル上の主キーカラム情報を配列で取得します。
        protected override string[] Keys
        {
            // SystemUserId must stay first in s_Keys, because Delete(string) runs
            // DeleteByFirstKeyCommand and binds only @SystemUserId.
            get { return s_Keys; }
        }

        #endregion


        #region テーブル定義情報
        /// <summary>
        /// Six columns; the three after the keys, KeyName, PublicKey and Exclusion, are the data
        /// that Insert and Update write.
        /// </summary>
        private static string[] s_Columns = new string[] { "SystemUserId",  
                                                           "SID",
                                                           "ComputerId",
                                                           "KeyName", 
                                                           "PublicKey",
                                                           "Exclusion" };

        // <summary>
        // テーブル上の主キーカラム情報を配列で取得します。</summary>
        private static string[] s_Keys = new string[] { "SystemUserId", "SID", "ComputerId" };

        #endregion

        //Table 内部でしか使われていないプロパティなので、非表示

        public virtual System.Data.IDataReader Select(string SystemUserId, string SID, string ComputerId)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Sizes 90, 256 and 64 are repeated in Insert, Update and both key Deletes, so a
            // length change must be made in every method.
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, SystemUserId));
            paramList.Add(DatabaseFactory.CreateParameter("@SID", DbType.String, 256, SID));
            paramList.Add(DatabaseFactory.CreateParameter("@ComputerId", DbType.String, 64, ComputerId));
            // Returns an open reader over the rows matching all three keys; the caller must
            // dispose it.
            return ExecuteReader(SelectByKeysQuery, paramList);
        }

        #region Insert
        /// <summary>
        /// 指定したパラメータで、テーブルにデータを挿入するコマンドを実行します。戻り値は影響を受けた行数です。
        /// </summary>
        public virtual int Insert( string SystemUserId
                                  , string SID
                                  , string ComputerId
                                  , string KeyName
                                  , string PublicKey
                                  , object Exclusion )
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, SystemUserId));
            paramList.Add(DatabaseFactory.CreateParameter("@SID", DbType.String, 256, SID));
            paramList.Add(DatabaseFactory.CreateParameter("@ComputerId", DbType.String, 64, ComputerId));
            paramList.Add(DatabaseFactory.CreateParameter("@KeyName", DbType.String, 256, KeyName));
            // PublicKey is given size -1 rather than a fixed length, unlike every other string
            // parameter here.
            paramList.Add(DatabaseFactory.CreateParameter("@PublicKey", DbType.String, -1, PublicKey));
            // Exclusion is the only argument typed object; whatever the caller passes is bound as
            // Int16.
            paramList.Add(DatabaseFactory.CreateParameter("@Exclusion", DbType.Int16, Exclusion));
            return ExecuteCommand(InsertCommand, paramList);
        }
        #endregion

        #region Update
        /// <summary>
        /// 指定した特定列のパラメータで、テーブルのデータを更新するコマンドを実行します。
        /// 戻り値は影響を受けた行数です。
        /// </summary>
        public virtual int Update(  string SystemUserId
                                  , string SID
                                  , string ComputerId
                                  , string KeyName
                                  , string PublicKey
                                  , object Exclusion )
        {
            // Binds the same six parameters with the same sizes as Insert; the inherited
            // UpdateCommand decides which of them select the row.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, SystemUserId));
            paramList.Add(DatabaseFactory.CreateParameter("@SID", DbType.String, 256, SID));
            paramList.Add(DatabaseFactory.CreateParameter("@ComputerId", DbType.String, 64, ComputerId));
            paramList.Add(DatabaseFactory.CreateParameter("@KeyName", DbType.String, 256, KeyName));
            paramList.Add(DatabaseFactory.CreateParameter("@PublicKey", DbType.String, -1, PublicKey));
            paramList.Add(DatabaseFactory.CreateParameter("@Exclusion", DbType.Int16, Exclusion));
            return ExecuteCommand(UpdateCommand, paramList);
        }
        #endregion

        /// <summary>
        /// 単一レコードdelete
        /// </summary>
        /// <param name="SystemUserId"></param>
        /// <param name="SID"></param>
        /// <param name="ComputerId"></param>
        /// <returns></returns>
        public virtual int Delete(string SystemUserId, string SID, string ComputerId)
        {
            // All three keys are bound, so the command targets a single key row; the result is the
            // affected row count.
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, SystemUserId));
            paramList.Add(DatabaseFactory.CreateParameter("@SID", DbType.String, 256, SID));
            paramList.Add(DatabaseFactory.CreateParameter("@ComputerId", DbType.String, 64, ComputerId));
            return ExecuteCommand(DeleteCommand, paramList);
        }

        /// <summary>
        /// ユーザーのkeyを削除する
        /// </summary>
        public virtual int Delete(string SystemUserId)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Only the user ID is bound, so every key of that user is removed regardless of SID or
            // computer.
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, SystemUserId));
            return ExecuteCommand(DeleteByFirstKeyCommand, paramList);
        }

        /// <summary>
        /// 全レコードdelete
        /// </summary>
        /// <returns></returns>
        public virtual int Delete()
        {
            // Runs without parameters and clears the whole table; the result is the number of rows
            // removed.
            return ExecuteCommand(DeleteAllCommand);
        }
    }
}
