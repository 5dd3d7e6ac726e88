/*
 * Maintains allocation destination rows. Each row ties a pattern ID and a source ID to manager,
 * department, account, sub-account and nature-type account IDs, plus a Ratio. The class derives
 * from AllocationDestinationGatewayBase, overrides only Table and Keys, and exposes the column
 * names as constants in a nested Columns class. Insert and Update pass eight typed parameters to
 * the base InsertCommand and UpdateCommand. The two delete methods write their own statements
 * against TableForArea: one filters by pattern and the other has no filter.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Collections;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class AllocationDestinationGateway : AllocationDestinationGatewayBase
    {
        #region Field

        /// <summary>
        /// テーブル
        /// </summary>
        private string m_Table = "AllocationDestination";
        /// <summary>
        /// Declared with new, so it hides any inherited member named TableName. It equals the
        /// default m_Table, but the two are separate values, so changing one leaves the other as it
        /// is.
        /// </summary>
        public new const string TableName = "AllocationDestination";
        /// <summary>
        /// Also declared with new. The constants give callers the eight names from s_Columns
        /// without string literals, listed alphabetically rather than in table order.
        /// </summary>
        public new static class Columns
        {
            public const string AllocationPatternId = "AllocationPatternId";
            public const string AllocationSourceId = "AllocationSourceId";
            public const string BuId = "BuId";
            public const string HojoId = "HojoId";
            public const string KmkId = "KmkId";
            public const string MgrId = "MgrId";
            public const string Ratio = "Ratio";
            public const string ShoId = "ShoId";
        }

        /// <summary>
        /// カラム一覧
        /// </summary>
        internal static string[] s_Columns = new string[] { 
          "AllocationPatternId",         //配賦パターンID              
          "AllocationSourceId",          //ソースID              
          "MgrId",                       //管理者ID              
          "BuId",                        //部門ID              
          "KmkId",                       //科目ID              
          "HojoId",                      //補助ID              
          "ShoId",                       //性質別科目ID              
          "Ratio",                       //比率              
        };

        /// <summary>
        /// キー一覧
        /// </summary>
        private static string[] s_Keys = new string[] { 
        };

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationDestinationGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public AllocationDestinationGateway(string table)
        {
            // A null or empty name keeps "AllocationDestination". Any other name replaces it for
            // this instance.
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
                // Returns the name fixed by the constructor. This class overrides Table and Keys
                // but not Columns.
                return m_Table;
            }
        }


        /// <summary>
        /// キー一覧
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                // Returns a zero-length array because no key column is declared. No method here
                // selects or deletes by a single key.
                return s_Keys;
            }
        }

        #endregion

        #region Method

        #region Public
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="patternId">配賦パターンID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int DeleteByPatternId(int patternId)
        {
            // Collects the parameter in a non-generic ArrayList and uses the CreateParameter
            // overload that takes no DbType. Insert and Update instead use a typed
            // List<IDbDataParameter> with an explicit DbType.
            var paramList = new ArrayList();
            paramList.Add(DatabaseFactory.CreateParameter("@AllocationPatternId", patternId));
            // Removes every destination row of one pattern in one statement, however many sources
            // and destinations it has.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea 
                + " WHERE AllocationPatternId = @AllocationPatternId ");
            // Returns how many rows were removed, 0 when the pattern had none.
            return ExecuteCommand(sb, paramList);
        }
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="allocationPatternId">配賦パターンID</param>
        /// <param name="allocationSourceId">ソースID</param>
        /// <param name="mgrId">管理者ID</param>
        /// <param name="buId">部門ID</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="shoId">性質別科目ID</param>
        /// <param name="ratio">比率</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object allocationPatternId, object allocationSourceId, object mgrId, object buId, object kmkId, object hojoId, object shoId, object ratio)
        {
            // Eight parameters, one per entry in s_Columns, each named '@' plus its column and
            // added in the same order.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AllocationPatternId", DbType.Int32, allocationPatternId));
            paramList.Add(DatabaseFactory.CreateParameter("@AllocationSourceId", DbType.Int32, allocationSourceId));
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            // Ratio is the only non-integer value and is declared DbType.Currency. That is a
            // fixed-point type accurate to four decimal places, so a ratio such as 0.25 is sent
            // without floating-point rounding.
            paramList.Add(DatabaseFactory.CreateParameter("@Ratio", DbType.Currency, ratio));
            // Runs the base InsertCommand and returns the affected row count.
            return ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="allocationPatternId">配賦パターンID</param>
        /// <param name="allocationSourceId">ソースID</param>
        /// <param name="mgrId">管理者ID</param>
        /// <param name="buId">部門ID</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="shoId">性質別科目ID</param>
        /// <param name="ratio">比率</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object allocationPatternId, object allocationSourceId, object mgrId, object buId, object kmkId, object hojoId, object shoId, object ratio)
        {
            // Uses the same parameters, types and order as Insert.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@AllocationPatternId", DbType.Int32, allocationPatternId));
            paramList.Add(DatabaseFactory.CreateParameter("@AllocationSourceId", DbType.Int32, allocationSourceId));
            paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            paramList.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            paramList.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            paramList.Add(DatabaseFactory.CreateParameter("@Ratio", DbType.Currency, ratio));
            // Returns the affected row count, 0 when nothing changed.
            return ExecuteCommand(this.UpdateCommand, paramList);
        }

        #endregion

        /// <summary>
        /// 全件削除
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete()
        {
            // Nothing is added because the statement below has no placeholders.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // The statement has no WHERE clause, so every row in TableForArea is removed.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea);
            // The count returned is the number of rows the table held, 0 if it was already empty.
            return ExecuteCommand(sb, paramList);
        }
        #endregion
    }
}
