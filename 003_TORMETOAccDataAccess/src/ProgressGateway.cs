/*
 * Keeps one progress row per progress type, with detail text, a percentage, a status and an update
 * time. The key is Type rather than a numeric Id. Select and Delete take a ProgressType value and
 * bind it as Int16, while Insert and Update accept the type as object. The overridden properties
 * give TableGateway the table name, five columns and the key. Delete writes its own statement
 * against TableForArea.
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class ProgressGateway : TableGateway
    {
        #region Field

        /// <summary>
        /// テーブル
        /// </summary>
        private string m_Table = "Progress";

        /// <summary>
        /// カラム一覧
        /// </summary>
        private static string[] s_Columns = new string[] { 
          "Type", 					//種別              
          "Details", 				//詳細              
          "Percentage", 				//進捗率              
          "Status", 				//ステータス              
          "UpdateTime", 				//更新日時          
        };

        /// <summary>
        /// キー一覧
        /// </summary>
        private static string[] s_Keys = new string[] { 
          "Type",                   //種別
        };

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgressGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public ProgressGateway(string table)
        {
            // A null or empty name keeps "Progress". Any other name replaces it for this instance.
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
                // Returns the shared static array of five columns, the same array for every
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
                // Type is the only key, so each progress type has at most one row addressed by
                // Select and Delete.
                return s_Keys;
            }
        }

        #endregion

        #region Method

        #region Public
        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="type">種別</param>
        /// <returns>データリーダ</returns>
        public virtual IDataReader Select(TORMETO.Acc.BusinessEntity.ProgressType type)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // The enum is boxed and declared DbType.Int16, the same type Insert and Update use for
            // @Type. A row written with a given type is therefore looked up with that same
            // declared type.
            paramList.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            // IDataReader is IDisposable, so the caller disposes the returned reader after
            // reading.
            return ExecuteReader(this.SelectByKeysQuery, paramList);
        }
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="type">種別</param>
        /// <param name="details">詳細</param>
        /// <param name="percentage">進捗率</param>
        /// <param name="status">ステータス</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object type, object details, object percentage, object status, object updateTime)
        {
            // Five parameters are added in s_Columns order, each named '@' plus its column.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Type arrives as object here, while Select and Delete take ProgressType. Either way
            // it is declared Int16.
            paramList.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            // Details is a variable-length string of size 256. No length check is made in this
            // method.
            paramList.Add(DatabaseFactory.CreateParameter("@Details", DbType.String, 256, details));
            // Percentage is declared Int32, so it is a whole number such as 42, not a fraction.
            paramList.Add(DatabaseFactory.CreateParameter("@Percentage", DbType.Int32, percentage));
            paramList.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, status));
            // UpdateTime comes from the caller. This method does not stamp the current time
            // itself.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Runs the base InsertCommand and returns the affected row count.
            return ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="type">種別</param>
        /// <param name="details">詳細</param>
        /// <param name="percentage">進捗率</param>
        /// <param name="status">ステータス</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object type, object details, object percentage, object status, object updateTime)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Builds the same five parameters, types and sizes as Insert, in the same order.
            paramList.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            paramList.Add(DatabaseFactory.CreateParameter("@Details", DbType.String, 256, details));
            paramList.Add(DatabaseFactory.CreateParameter("@Percentage", DbType.Int32, percentage));
            paramList.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, status));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Returns the affected row count, 0 when nothing changed.
            return ExecuteCommand(this.UpdateCommand, paramList);
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="type">種別</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete(TORMETO.Acc.BusinessEntity.ProgressType type)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Binds the ProgressType the same way as Select, as an Int16 parameter named @Type.
            paramList.Add(DatabaseFactory.CreateParameter("@Type", DbType.Int16, type));
            // Targets TableForArea rather than Table, filtering on the key column Type.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea
                + " WHERE Type = @Type ");
            // Returns the number of rows removed, 0 when no row exists for that type.
            return ExecuteCommand(sb, paramList);
        }
        #endregion

        #endregion
    }
}
