/*
 * Manages rows of the MasterLock table, or of a table named in the constructor. Each row ties an
 * AreaUserId to a lock on a Kmk, Mgr or Bu id, with a LockType and an UpdateTime. The table
 * defines no key, so there is no Select, and the overloaded Delete methods build their own WHERE
 * clauses. Each filtering overload treats a zero id as not given and filters on at most one lock
 * id, checked in the order Kmk, Mgr, Bu. Insert and Update bind all six columns and run the
 * inherited InsertCommand and UpdateCommand.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class MasterLockGateway : TableGateway
    {
        #region 会計ユーザ指定で削除
        /// <summary>
        /// 会計ユーザ指定で削除
        /// </summary>
        public virtual int Delete(int areaUserId, int lockKmkId, int lockMgrId, int lockBuId)
        {
            // Uses an ArrayList and the CreateParameter overload without a DbType, unlike the
            // typed List used by Insert and Update.
            ArrayList param = new ArrayList();

            // パラメータを追加
            param.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));

            //SQL編集
            StringBuilder sb = new StringBuilder("DELETE FROM " + TableForArea);
            // Every call filters by AreaUserId. The trailing space lets an AND clause be appended
            // directly.
            sb.Append(" WHERE AreaUserId = @AreaUserId ");

            // Only the first non-zero lock id is used. For example, (5, 0, 7, 9) adds "AND
            // LockMgrId = @LockMgrId" with @LockMgrId bound to 7, and LockBuId 9 is ignored. With
            // all three lock ids at zero, every row for AreaUserId 5 is matched.
            if (lockKmkId != 0) {
                param.Add(DatabaseFactory.CreateParameter("@LockKmkId", lockKmkId));
                sb.Append("AND LockKmkId = @LockKmkId ");
            }
            else if (lockMgrId != 0) {
                param.Add(DatabaseFactory.CreateParameter("@LockMgrId", lockMgrId));
                sb.Append("AND LockMgrId = @LockMgrId ");
            }
            else if (lockBuId != 0) {
                param.Add(DatabaseFactory.CreateParameter("@LockBuId", lockBuId));
                sb.Append("AND LockBuId = @LockBuId ");
            }

            // Returns the integer that ExecuteCommand returns for the assembled statement.
            return base.ExecuteCommand(sb, param);
        }
        /// <summary>
        /// ロック対象指定で削除
        /// </summary>
        public virtual int Delete(int lockKmkId, int lockMgrId, int lockBuId)
        {
            // This overload ignores AreaUserId and matches rows of every user by the chosen lock
            // id.
            ArrayList param = new ArrayList();

            //SQL編集
            StringBuilder sb = new StringBuilder("DELETE FROM " + TableForArea);

            // The same Kmk, Mgr, Bu priority applies. If all three are zero, no WHERE clause is
            // appended, the parameter list stays empty and the statement covers every row in the
            // table.
            if (lockKmkId != 0) {
                param.Add(DatabaseFactory.CreateParameter("@LockKmkId", lockKmkId));
                sb.Append(" WHERE LockKmkId = @LockKmkId ");
            }
            else if (lockMgrId != 0) {
                param.Add(DatabaseFactory.CreateParameter("@LockMgrId", lockMgrId));
                sb.Append(" WHERE LockMgrId = @LockMgrId ");
            }
            else if (lockBuId != 0) {
                param.Add(DatabaseFactory.CreateParameter("@LockBuId", lockBuId));
                sb.Append(" WHERE LockBuId = @LockBuId ");
            }

            // Sends the built text and zero or one parameter to ExecuteCommand.
            return base.ExecuteCommand(sb, param);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MasterLockGateway()
            : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MasterLockGateway(string table)
            : base()
        {
            // A null or empty argument keeps the default table name "MasterLock".
            if (!string.IsNullOrEmpty(table)) m_Table = table;
        }
        #endregion

        #region テーブルとカラム、キー
        // テーブル名
        private string m_Table = "MasterLock";
        protected override String Table
        {
            get { return m_Table; }
        }
        // カラム名
        private static string[] s_Columns = new string[] {
            "AreaUserId",
            "LockKmkId",
            "LockMgrId",
            "LockBuId",
            "LockType",
            "UpdateTime"
            };
        protected override String[] Columns
        {
            get { return s_Columns; }
        }
        // キー
        private static string[] s_Keys = new string[] {
            };
        /// <summary>
        /// Returns an empty array, so the table has no key column listed for the base class.
        /// </summary>
        protected override String[] Keys
        {
            get { return s_Keys; }
        }
        #endregion

        #region データを登録
        /// <summary>
        /// データを登録
        /// </summary>
        public virtual int Insert(
            object areaUserId,
            object lockKmkId,
            object lockMgrId,
            object lockBuId,
            object lockType,
            object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // All four id columns are bound as Int32 from object arguments, with no check for
            // zero.
            parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockKmkId", DbType.Int32, lockKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockMgrId", DbType.Int32, lockMgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockBuId", DbType.Int32, lockBuId));
            // LockType is bound as the 16-bit DbType.Int16, and UpdateTime is bound as DateTime.
            parameters.Add(DatabaseFactory.CreateParameter("@LockType", DbType.Int16, lockType));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(InsertCommand, parameters);
        }
        #endregion

        #region データを更新
        /// <summary>
        /// データを更新
        /// </summary>
        public virtual int Update(
            object areaUserId,
            object lockKmkId,
            object lockMgrId,
            object lockBuId,
            object lockType,
            object updateTime)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Binds the same six parameters as Insert, since Keys gives no separate key column.
            parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", DbType.Int32, areaUserId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockKmkId", DbType.Int32, lockKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockMgrId", DbType.Int32, lockMgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockBuId", DbType.Int32, lockBuId));
            parameters.Add(DatabaseFactory.CreateParameter("@LockType", DbType.Int16, lockType));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Runs the inherited UpdateCommand with those parameters and returns ExecuteCommand's
            // integer.
            return base.ExecuteCommand(UpdateCommand, parameters);
        }
        #endregion
        #region  削除
        /// <summary>
        ///  削除
        /// </summary>
        public virtual int Delete()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();


            // No WHERE clause is added, so this overload covers every row of the table named by
            // TableForArea, with an empty parameter list.
            System.Text.StringBuilder commandText = new System.Text.StringBuilder(
                    "DELETE FROM " + TableForArea + ""
                );

            return base.ExecuteCommand(commandText, parameters);

        }
        #endregion


    }
}
