/*
 * Gives id-keyed select, insert, update and delete calls for the Label table, or for a table named
 * in the constructor, through TableGateway. Each row holds Id, Color, Name, Design and UpdateTime.
 * Insert and Update bind these with mixed types: Int32 for Id and Color, a sized string for Name,
 * Int16 for Design and DateTime for UpdateTime. Delete writes its own statement against
 * TableForArea.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class LabelGateway : TableGateway
    {

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LabelGateway()
            : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LabelGateway(string table)
            : base()
        {
            // Only a non-empty argument replaces the default table name "Label".
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }
        #endregion

        #region テーブルとカラム、キー
        // テーブル名
        private string m_Table = "Label";
        protected override String Table
        {
            get { return m_Table; }
        }
        // カラム名
        private static string[] s_Columns = new string[] {
            "Id",
            "Color",
            "Name",
            "Design",
            "UpdateTime"
            };
        /// <summary>
        /// Insert and Update add their five parameters in the same order as this array.
        /// </summary>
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

            // Runs the inherited SelectByKeysQuery with @Id bound as Int32 and returns the
            // resulting reader.
            return base.ExecuteReader(SelectByKeysQuery, parameters);

        }

        #endregion

        #region データを登録
        /// <summary>
        /// データを登録
        /// </summary>
        public virtual int Insert(
            object id,
            object color,
            object name,
            object design,
            object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@Color", DbType.Int32, color));
            // Name is the only parameter bound with an explicit size, 14, passed to this
            // four-argument CreateParameter overload together with DbType.String.
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            // Design is bound as the 16-bit DbType.Int16, unlike Color, which is bound as Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@Design", DbType.Int16, design));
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
            object color,
            object name,
            object design,
            object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Update repeats Insert's types and sizes, including size 14 for Name, so both lists
            // need to change together.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@Color", DbType.Int32, color));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 14, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Design", DbType.Int16, design));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Sends the five parameters with the inherited UpdateCommand and returns
            // ExecuteCommand's integer.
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

            // Deletes by key with "DELETE FROM " + TableForArea + " WHERE Id = @Id ".
            System.Text.StringBuilder commandText = new System.Text.StringBuilder(
                    "DELETE FROM " + TableForArea
                    + " WHERE " + "Id" + " = @Id "
                );

            return base.ExecuteCommand(commandText, parameters);

        }
        #endregion



    }
}
