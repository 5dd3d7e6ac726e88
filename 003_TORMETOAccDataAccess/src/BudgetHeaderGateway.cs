/*
 * Reads and writes rows of the BudgetHeader table keyed by Id. Each row holds MgrId, BuId,
 * NpcBudgetType, BudgetNumber, BudgetDate, input time and user, BudgetRegisterState, ApprovalRank,
 * five numbered approver id and approval time pairs, and UpdateTime. The table name, the
 * twenty-one column list and the single Id key reach the TableGateway base through overrides.
 * Select, Insert and Update wrap their arguments in named parameters and run statements supplied
 * by the base, while Delete writes its own SQL against TableForArea. Nothing is cached between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予算ヘッダGateway テーブルアクセスクラス
    /// </summary>
    internal class BudgetHeaderGateway : TableGateway
    {
        // 処理及びSQL用パラメータ定義
        private static String[] s_Columns = new String[] {
            "Id",
            "MgrId",
            "BuId",
            "NpcBudgetType",
            "BudgetNumber",
            "BudgetDate",
            "InputDateTime",
            "InputAreaUserId",
            "BudgetRegisterState",
            "ApprovalRank",
            "ApprovalAreaUserId1",
            "ApprovalAreaUserId2",
            "ApprovalAreaUserId3",
            "ApprovalAreaUserId4",
            "ApprovalAreaUserId5",
            "ApprovalDateTime1",
            "ApprovalDateTime2",
            "ApprovalDateTime3",
            "ApprovalDateTime4",
            "ApprovalDateTime5",
            "UpdateTime"
        };

        // キー定義
        private static String[] s_Keys = new String[] {
            "Id"
        };

        // テーブル名
        private String m_Table = "BudgetHeader";

        #region 初期化
        /// <summary>
        /// デフォルトテーブル名でのコンストラクタ
        /// </summary>
        public BudgetHeaderGateway()
        {
        }

        /// <summary>
        /// テーブル名指定でのコンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BudgetHeaderGateway(String table)
        {
            // A null or empty name keeps "BudgetHeader"; any other string is used exactly as
            // passed.
            if (!String.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
        }

        /// <summary>
        /// 処理用テーブル名
        /// </summary>
        protected override String Table
        {
            // Returns the name fixed in the constructor; no member here reassigns it.
            get  { return this.m_Table; }
        }

        /// <summary>
        /// 処理用カラムリスト
        /// </summary>
        protected override String[] Columns
        {
            // The same static array is shared by every instance and returned by reference, so its
            // contents must not be altered.
            get  { return s_Columns; }
        }

        /// <summary>
        /// 処理用キー
        /// </summary>
        protected override String[] Keys
        {
            // Id is the only key, so Select and Delete take a single Int32 and bind it as @Id.
            get  { return s_Keys; }
        }
        #endregion

        #region 処理メソッド
        /// <summary>
        /// SELECTメソッド（KeysTypeByECS）
        /// </summary>
        public virtual IDataReader Select(Int32 id)
        {
            // Only @Id is bound, matching s_Keys.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The reader is not closed here; as an IDataReader it is disposable, and the caller
            // owns it.
            return base.ExecuteReader(base.SelectByKeysQuery, parameters);
        }
        // <summary>
        /// INSERTメソッド（KeysType０）
        // </summary>
        public virtual Int32 Insert(
            Object id,
            Object mgrId,
            Object buId,
            Object npcBudgetType,
            Object budgetNumber,
            Object budgetDate,
            Object inputDateTime,
            Object inputAreaUserId,
            Object budgetRegisterState,
            Object approvalRank,
            Object approvalAreaUserId1,
            Object approvalAreaUserId2,
            Object approvalAreaUserId3,
            Object approvalAreaUserId4,
            Object approvalAreaUserId5,
            Object approvalDateTime1,
            Object approvalDateTime2,
            Object approvalDateTime3,
            Object approvalDateTime4,
            Object approvalDateTime5,
            Object updateTime)
        {
            // Parameters are added in s_Columns order, with each Object argument wrapped using its
            // column's DbType. Callers may pass DBNull.Value for columns they leave empty.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // The caller supplies Id; this method does not generate it.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            // NpcBudgetType and BudgetNumber bind as Int16, so their values must fit from -32768
            // to 32767.
            parameters.Add(DatabaseFactory.CreateParameter("@NpcBudgetType", DbType.Int16, npcBudgetType));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetNumber", DbType.Int16, budgetNumber));
            // BudgetDate binds as Int32, not DateTime, unlike InputDateTime on the next line.
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetDate", DbType.Int32, budgetDate));
            parameters.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime));
            // InputAreaUserId and the five approver ids bind as Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId));
            // BudgetRegisterState and ApprovalRank are the other two Int16 columns.
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetRegisterState", DbType.Int16, budgetRegisterState));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalRank", DbType.Int16, approvalRank));
            // Approver slots 1 to 5 pair by number with ApprovalDateTime1 to 5 below. Each id and
            // its time are separate parameters, so nothing here keeps a pair filled together.
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId1", DbType.Int32, approvalAreaUserId1));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId2", DbType.Int32, approvalAreaUserId2));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId3", DbType.Int32, approvalAreaUserId3));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId4", DbType.Int32, approvalAreaUserId4));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId5", DbType.Int32, approvalAreaUserId5));
            // The five approval times bind as DateTime.
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime1", DbType.DateTime, approvalDateTime1));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime2", DbType.DateTime, approvalDateTime2));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime3", DbType.DateTime, approvalDateTime3));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime4", DbType.DateTime, approvalDateTime4));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime5", DbType.DateTime, approvalDateTime5));
            // UpdateTime comes from the caller and is bound last, as it is listed last in
            // s_Columns.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Returns, unchanged, the Int32 from ExecuteCommand for the base insert command.
            return base.ExecuteCommand(base.InsertCommand, parameters);
        }
        /// <summary>
        /// UPDATEメソッド（KeysType０）
        // </summary>
        public virtual Int32 Update(
            Object id,
            Object mgrId,
            Object buId,
            Object npcBudgetType,
            Object budgetNumber,
            Object budgetDate,
            Object inputDateTime,
            Object inputAreaUserId,
            Object budgetRegisterState,
            Object approvalRank,
            Object approvalAreaUserId1,
            Object approvalAreaUserId2,
            Object approvalAreaUserId3,
            Object approvalAreaUserId4,
            Object approvalAreaUserId5,
            Object approvalDateTime1,
            Object approvalDateTime2,
            Object approvalDateTime3,
            Object approvalDateTime4,
            Object approvalDateTime5,
            Object updateTime)
        {
            // The same twenty-one bindings as Insert, in the same order and with the same types.
            // When a column changes, Insert, Update and s_Columns must all be edited together.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            parameters.Add(DatabaseFactory.CreateParameter("@NpcBudgetType", DbType.Int16, npcBudgetType));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetNumber", DbType.Int16, budgetNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetDate", DbType.Int32, budgetDate));
            parameters.Add(DatabaseFactory.CreateParameter("@InputDateTime", DbType.DateTime, inputDateTime));
            parameters.Add(DatabaseFactory.CreateParameter("@InputAreaUserId", DbType.Int32, inputAreaUserId));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetRegisterState", DbType.Int16, budgetRegisterState));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalRank", DbType.Int16, approvalRank));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId1", DbType.Int32, approvalAreaUserId1));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId2", DbType.Int32, approvalAreaUserId2));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId3", DbType.Int32, approvalAreaUserId3));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId4", DbType.Int32, approvalAreaUserId4));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalAreaUserId5", DbType.Int32, approvalAreaUserId5));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime1", DbType.DateTime, approvalDateTime1));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime2", DbType.DateTime, approvalDateTime2));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime3", DbType.DateTime, approvalDateTime3));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime4", DbType.DateTime, approvalDateTime4));
            parameters.Add(DatabaseFactory.CreateParameter("@ApprovalDateTime5", DbType.DateTime, approvalDateTime5));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Only the base command differs from Insert.
            return base.ExecuteCommand(base.UpdateCommand, parameters);
        }
        /// <summary>
        /// DELETEメソッド（KeysType１）
        // </summary>
        public virtual Int32 Delete(Int32 id)
        {
            // The id is bound, not joined into the SQL text.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The statement uses TableForArea rather than Table. For id 7 it runs "DELETE FROM
            // <TableForArea> WHERE Id = @Id " with @Id set to 7.
            StringBuilder commandText = new StringBuilder(
                "DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            // Returns the Int32 from ExecuteCommand as is.
            return base.ExecuteCommand(commandText, parameters);
        }
        #endregion
    }
}
