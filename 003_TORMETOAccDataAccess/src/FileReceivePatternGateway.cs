/*
 * Reads and writes file receive pattern rows keyed by a single integer Id, each with a Type, a
 * Name and an UpdateTime. The overridden Table, Columns and Keys properties feed TableGateway.
 * Select, Insert and Update pass parameter lists to the base SelectByKeysQuery, InsertCommand and
 * UpdateCommand, and Delete builds its own statement against TableForArea. Delete touches only
 * this table. Entries stored through FileReceivePatternEntryGateway under the same pattern ID are
 * removed by that gateway's own Delete(int).
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class FileReceivePatternGateway : TableGateway
    {
        #region Field

        /// <summary>
        /// テーブル
        /// </summary>
        private string m_Table = "FileReceivePattern";

        /// <summary>
        /// カラム一覧
        /// </summary>
        private static string[] s_Columns = new string[] { 
          "Id",              //ID              
          "Type",            //領収書計上パターン区分              
          "Name",            //パターン名              
          "UpdateTime",      //更新日時              
        };

        /// <summary>
        /// キー一覧
        /// </summary>
        private static string[] s_Keys = new string[] { 
          "Id",                     //ID
        };

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileReceivePatternGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public FileReceivePatternGateway(string table)
        {
            // A null or empty name keeps "FileReceivePattern". Any other name replaces it for this
            // instance.
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// テーブル
        /// </summary>
        protected override string Table
        {
            get
            {
                // Returns whichever name the constructor settled on.
                return m_Table;
            }
        }

        /// <summary>
        /// カラム一覧
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                // Returns the shared static array of four columns, the same array for every
                // instance.
                return s_Columns;
            }
        }

        /// <summary>
        /// キー一覧
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                // Id is the only key, so Select and Delete each take one integer.
                return s_Keys;
            }
        }

        #endregion

        #region Method

        #region Public
        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>データリーダ</returns>
        public virtual IDataReader Select(int id)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Only @Id is bound, matching the single entry in s_Keys.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // IDataReader is IDisposable, so the caller disposes the returned reader after
            // reading.
            return ExecuteReader(this.SelectByKeysQuery, paramList);
        }
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="type">領収書計上パターン区分</param>
        /// <param name="name">パターン名</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object type, object name, object updateTime)
        {
            // Four parameters are added in s_Columns order, each named '@' plus its column.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Type is declared Int16, so its value has to fit in -32768 to 32767.
            paramList.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            // Name is a variable-length string of size 40, the same size used for the name in
            // BankTransferGateway. No length check is made here.
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            // UpdateTime comes from the caller. This method does not set the current time.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Runs the base InsertCommand and returns the affected row count.
            return ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="type">領収書計上パターン区分</param>
        /// <param name="name">パターン名</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object type, object name, object updateTime)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Builds the same four parameters, types and sizes as Insert, in the same order.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Returns the affected row count, 0 when nothing changed.
            return ExecuteCommand(this.UpdateCommand, paramList);
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete(int id)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Targets TableForArea rather than Table, and binds the id as @Id instead of joining
            // it into the text.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea
                + " WHERE Id = @Id ");
            // Returns the number of rows removed, 0 when no pattern has that Id.
            return ExecuteCommand(sb, paramList);
        }
        #endregion

        #endregion
    }
}
