/*
 * Gives id-keyed select, insert, update and delete calls for the KmkWindLock table, or for a table
 * named in the constructor, through TableGateway. The table has four columns: Id, MgrId and KmkId
 * bound as Int32, and UpdateTime bound as DateTime. Select, Insert and Update use the inherited
 * query and command texts, while Delete writes its own statement against TableForArea.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class KmkWindLockGateway : TableGateway
    {

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KmkWindLockGateway()
            : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KmkWindLockGateway(string table)
            : base()
        {
            // An argument that is null or empty leaves the default name "KmkWindLock" in place.
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }
        #endregion

        #region テーブルとカラム、キー
        // テーブル名
        private string m_Table = "KmkWindLock";
        protected override String Table
        {
            get { return m_Table; }
        }
        // カラム名
        private static string[] s_Columns = new string[] {
            "Id",
            "MgrId",
            "KmkId",
            "UpdateTime"
            };
        protected override String[] Columns
        {
            get { return s_Columns; }
        }
        // キー
        private static string[] s_Keys = new string[] {
            "Id"
            };
        protected override String[] Keys
        {
            get { return s_Keys; }
        }
        #endregion

        #region 抽出条件を指定してデータを取得
        /// <summary>
        /// 抽出条件を指定してデータを取得
        /// </summary>
        public virtual IDataReader Select(int id)
        {
            IList<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Returns the reader produced by ExecuteReader for the inherited SelectByKeysQuery.
            return base.ExecuteReader(SelectByKeysQuery, parameters);

        }

        #endregion

        #region データを登録
        /// <summary>
        /// データを登録
        /// </summary>
        public virtual int Insert(
            object id,
            object mgrId,
            object kmkId,
            object updateTime)
        {
            // The arguments are objects and are passed to CreateParameter as given. The caller
            // supplies Id as well as the data columns.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(InsertCommand, parameters);
        }
        #endregion

        #region データを更新
        /// <summary>
        /// データを更新
        /// </summary>
        public virtual int Update(
            object id,
            object mgrId,
            object kmkId,
            object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Binds the same four parameters as Insert, including the key @Id, and runs the
            // inherited UpdateCommand.
            return base.ExecuteCommand(UpdateCommand, parameters);
        }
        #endregion
        #region  削除
        /// <summary>
        ///  削除
        /// </summary>
        public virtual int Delete(int id)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Produces "DELETE FROM " + TableForArea + " WHERE Id = @Id ", so it filters only by
            // the given id.
            System.Text.StringBuilder commandText = new System.Text.StringBuilder(
                    "DELETE FROM " + TableForArea
                    + " WHERE " + "Id" + " = @Id "
                );

            return base.ExecuteCommand(commandText, parameters);

        }
        #endregion


    }
}
