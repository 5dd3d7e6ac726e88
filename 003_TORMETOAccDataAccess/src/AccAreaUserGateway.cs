/*
 * Reads and writes area user rows keyed by a single integer Id. Each row holds a manager ID, a
 * department group ID, eight Int16 right and notice flags, two Int32 restriction bounds and an
 * initial manager ID. The overridden Table, Columns and Keys properties give TableGateway the
 * table name, the fourteen columns and the key. Select, Insert and Update build parameter lists
 * and pass them to the base members SelectByKeysQuery, InsertCommand and UpdateCommand. Delete
 * writes its own DELETE text against TableForArea. The table name chosen at construction is the
 * only instance state, so the calls need no particular order.
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class AccAreaUserGateway : TableGateway
    {
        #region Field

        /// <summary>
        /// テーブル
        /// </summary>
        private string m_Table = "AccAreaUser";

        /// <summary>
        /// カラム一覧
        /// </summary>
        private static string[] s_Columns = new string[] { 
          "Id",                              //ID              
          "MgrId",                           //管理者ID              
          "BuGroupId",                       //部門グループID              
          "AlterRight",                      //管理者権限              
          "ApprovalRight",                   //承認権限              
          "JournalLockRight",                //仕訳ロック権限              
          "YosanApprovalRight",              //予算承認権限              
          "UkagaiApprovalRight",             //伺承認権限              
          "UkagaiOperationRight",            //伺作成権限              
          "UkagaiTransferRight",             //伺振替処理権限              
          "ReserveAnnounce",                 //予約取消通知              
          "JournalRestrictionStartDate",     //日連の制限期間(自)              
          "JournalRestrictionEndDate",       //日連の制限期間(至)              
          "InitMgrId",                       //初期管理者ID              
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
        public AccAreaUserGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public AccAreaUserGateway(string table)
        {
            // A null or empty name keeps the default "AccAreaUser", so new AccAreaUserGateway("")
            // acts exactly like the parameterless constructor. Any other string replaces the
            // default for the life of the instance.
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
                // Returns the shared static array itself, so every instance sees the same column
                // list. Changing its contents would affect all gateways of this type at once.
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
                // Id is the only key, which is why Select and Delete each take a single integer.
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
            // Only @Id is bound here, matching the one entry in s_Keys.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Returns a reader rather than loaded values. IDataReader is IDisposable, so the
            // caller disposes it after reading the row, if any.
            return ExecuteReader(this.SelectByKeysQuery, paramList);
        }
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="mgrId">管理者ID</param>
        /// <param name="buGroupId">部門グループID</param>
        /// <param name="alterRight">管理者権限</param>
        /// <param name="approvalRight">承認権限</param>
        /// <param name="journalLockRight">仕訳ロック権限</param>
        /// <param name="yosanApprovalRight">予算承認権限</param>
        /// <param name="ukagaiApprovalRight">伺承認権限</param>
        /// <param name="ukagaiOperationRight">伺作成権限</param>
        /// <param name="ukagaiTransferRight">伺振替処理権限</param>
        /// <param name="reserveAnnounce">予約取消通知</param>
        /// <param name="journalRestrictionStartDate">日連の制限期間(自)</param>
        /// <param name="journalRestrictionEndDate">日連の制限期間(至)</param>
        /// <param name="initMgrId">初期管理者ID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object mgrId, object buGroupId, object alterRight, object approvalRight, object journalLockRight, object yosanApprovalRight, object ukagaiApprovalRight, object ukagaiOperationRight, object ukagaiTransferRight, object reserveAnnounce, object journalRestrictionStartDate, object journalRestrictionEndDate, object initMgrId)
        {
            // Every argument is typed object, so callers may pass boxed values of any type. The
            // DbType set on each parameter below, not the argument's runtime type, is the type
            // declared for it.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Fourteen parameters are added in the same order as s_Columns, and each is named '@'
            // plus its column. A column added to or removed from s_Columns should be mirrored here
            // and in Update.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            paramList.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            // The eight columns from AlterRight through ReserveAnnounce are all declared Int16, so
            // each value has to fit in -32768 to 32767.
            paramList.Add(DatabaseFactory.CreateParameter("@AlterRight", DbType.Int16, alterRight));
            paramList.Add(DatabaseFactory.CreateParameter("@ApprovalRight", DbType.Int16, approvalRight));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalLockRight", DbType.Int16, journalLockRight));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRight", DbType.Int16, yosanApprovalRight));
            paramList.Add(DatabaseFactory.CreateParameter("@UkagaiApprovalRight", DbType.Int16, ukagaiApprovalRight));
            paramList.Add(DatabaseFactory.CreateParameter("@UkagaiOperationRight", DbType.Int16, ukagaiOperationRight));
            paramList.Add(DatabaseFactory.CreateParameter("@UkagaiTransferRight", DbType.Int16, ukagaiTransferRight));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveAnnounce", DbType.Int16, reserveAnnounce));
            // Both bounds of the restriction period are declared Int32 rather than DateTime, so
            // the caller supplies them already as integers.
            paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionStartDate", DbType.Int32, journalRestrictionStartDate));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionEndDate", DbType.Int32, journalRestrictionEndDate));
            paramList.Add(DatabaseFactory.CreateParameter("@InitMgrId", DbType.Int32, initMgrId));
            // Runs the base InsertCommand with the list. Per the doc comment the result is the
            // affected row count, for example 1 for one inserted row.
            return ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="mgrId">管理者ID</param>
        /// <param name="buGroupId">部門グループID</param>
        /// <param name="alterRight">管理者権限</param>
        /// <param name="approvalRight">承認権限</param>
        /// <param name="journalLockRight">仕訳ロック権限</param>
        /// <param name="yosanApprovalRight">予算承認権限</param>
        /// <param name="ukagaiApprovalRight">伺承認権限</param>
        /// <param name="ukagaiOperationRight">伺作成権限</param>
        /// <param name="ukagaiTransferRight">伺振替処理権限</param>
        /// <param name="reserveAnnounce">予約取消通知</param>
        /// <param name="journalRestrictionStartDate">日連の制限期間(自)</param>
        /// <param name="journalRestrictionEndDate">日連の制限期間(至)</param>
        /// <param name="initMgrId">初期管理者ID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object mgrId, object buGroupId, object alterRight, object approvalRight, object journalLockRight, object yosanApprovalRight, object ukagaiApprovalRight, object ukagaiOperationRight, object ukagaiTransferRight, object reserveAnnounce, object journalRestrictionStartDate, object journalRestrictionEndDate, object initMgrId)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // The same fourteen parameters as Insert, with the same names, types and order. Id is
            // included because it is the row's key.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            paramList.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            paramList.Add(DatabaseFactory.CreateParameter("@AlterRight", DbType.Int16, alterRight));
            paramList.Add(DatabaseFactory.CreateParameter("@ApprovalRight", DbType.Int16, approvalRight));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalLockRight", DbType.Int16, journalLockRight));
            paramList.Add(DatabaseFactory.CreateParameter("@YosanApprovalRight", DbType.Int16, yosanApprovalRight));
            paramList.Add(DatabaseFactory.CreateParameter("@UkagaiApprovalRight", DbType.Int16, ukagaiApprovalRight));
            paramList.Add(DatabaseFactory.CreateParameter("@UkagaiOperationRight", DbType.Int16, ukagaiOperationRight));
            paramList.Add(DatabaseFactory.CreateParameter("@UkagaiTransferRight", DbType.Int16, ukagaiTransferRight));
            paramList.Add(DatabaseFactory.CreateParameter("@ReserveAnnounce", DbType.Int16, reserveAnnounce));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionStartDate", DbType.Int32, journalRestrictionStartDate));
            paramList.Add(DatabaseFactory.CreateParameter("@JournalRestrictionEndDate", DbType.Int32, journalRestrictionEndDate));
            paramList.Add(DatabaseFactory.CreateParameter("@InitMgrId", DbType.Int32, initMgrId));
            // Returns the affected row count, so 0 means no row was changed.
            return ExecuteCommand(this.UpdateCommand, paramList);
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete(int id)
        {
            // This statement is built here instead of coming from the base class.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Targets TableForArea rather than Table. The id is bound as @Id and never joined into
            // the SQL text.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea
                + " WHERE Id = @Id ");
            // Returns the number of rows removed, 0 when no row has that Id.
            return ExecuteCommand(sb, paramList);
        }
        #endregion

        #endregion
    }
}
