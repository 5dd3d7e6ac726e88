/*
 * Reads and writes per-user backup code rows, keyed by user ID plus code, through the inherited
 * table gateway. The base class builds its key select, insert and update commands from the Table,
 * Columns and Keys values given here, and each method binds named parameters and hands them to one
 * of those commands. Delete instead builds its own statement so it can filter on the user alone.
 * Used is stored as a small integer flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;

namespace TORMETO.BaseFramework.DataAccess
{
    //システムユーザーが使用可能なバックアップコードを表すテーブルへのアクセサです。
    internal class Common_Global_SystemUserBackupCodeGateway : TableGateway
    {
        /// <summary>
        /// Table name returned by Table and used by the inherited commands; it is set once here and
        /// never reassigned.
        /// </summary>
        private string m_Table = "Common_Global_SystemUserBackupCode";

        /// <summary>
        /// データベースからデータを取得するメソッドを実行するTableGatewayオブジェクトを、
        /// 初期化します。
        /// </summary>
        public Common_Global_SystemUserBackupCodeGateway()
        {

        }
        public Common_Global_SystemUserBackupCodeGateway(IDatabaseReader reader)
            : this()
        {
            // Construction only stores the connection on the base class; no query runs until a
            // method is called.
            this.DatabaseReader = reader;
        }
        public Common_Global_SystemUserBackupCodeGateway(IDatabase db)
            : this()
        {
            this.Database = db;
        }

        //プロパティで内部でしか使われていないプロパティ
        protected override string Table
        {
            get
            {
                return this.m_Table;
            }
        }
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        // テーブル上の主キーカラム情報を配列で取得します。
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        /// <summary>
        /// 指定したパラメータを使用して、テーブルのデータを選択するコマンドを
        /// 実行します。
        /// </summary>
        public virtual IDataReader Select(string systemUserId, string code)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            // Parameter names and sizes (90 for the user ID, 8 for the code) must match the two
            // Keys entries that the inherited key query filters on.
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, systemUserId));
            paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 8, code));
            return ExecuteReader(SelectByKeysQuery, paramList);
        }

        /// <summary>
        /// 指定したデータを行として挿入するコマンドを実行します。
        /// 戻り値は影響を受けた行数です。
        /// </summary>
        public virtual int Insert(object systemUserId, object code, object used)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, systemUserId));
            paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 8, code));
            // Used is bound as Int16; DACommonSystemUserBackupCode passes 1 for true and 0 for
            // false.
            paramList.Add(DatabaseFactory.CreateParameter("@Used", DbType.Int16, used));
            return ExecuteCommand(InsertCommand, paramList);
        }

        /// <summary>
        /// 指定した条件を使用して、テーブルのデータを更新するコマンドを実行します。
        /// 戻り値は影響を受けた行数です。
        /// </summary>
        public virtual int Update(object systemUserId, object code, object used)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, systemUserId));
            // Binds exactly as Insert does; which values select the row and which are written is
            // decided by the inherited UpdateCommand from Columns and Keys.
            paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 8, code));
            paramList.Add(DatabaseFactory.CreateParameter("@Used", DbType.Int16, used));
            return ExecuteCommand(UpdateCommand, paramList);
        }

        /// <summary>
        /// システムユーザーに割り当てられたコードをすべて削除します。
        /// </summary>
        public virtual int Delete(string systemUserId)
        {
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@SystemUserId", DbType.String, 90, systemUserId));
            // Filters on SystemUserId alone, so all codes of that user are removed in one
            // statement, and the result is the number of codes deleted, which is 0 when the user
            // had none.
            StringBuilder SB = new StringBuilder("DELETE FROM " + this.TableForArea
                                               + " WHERE SystemUserId = @SystemUserId ");
            return ExecuteCommand(SB, paramList);
        }

        // テーブル上のカラム情報を配列で取得します。
        private static string[] s_Columns = new string[] 
            {"SystemUserId", "Code", "Used"};

        // テーブル上の主キーカラム情報を配列で取得します。
        private static string[] s_Keys = new string[]
                {"SystemUserId", "Code"};

    }

}
