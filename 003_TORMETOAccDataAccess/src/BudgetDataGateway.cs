/*
 * Writes and clears rows of the BudgetData table, whose rows carry a BudgetHeaderId, KmkId, CyuId
 * and ShoId, type, line and month fields, debit and credit money, a summary and two quantity/unit
 * pairs. The key list is empty, so there is no Select by key. Insert and Update bind all eighteen
 * columns in s_Columns order and run the base insert and update commands. Delete takes no argument
 * and has no WHERE clause, so one call removes every row of the table named by TableForArea.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 予算データGateway テーブルアクセスクラス
    /// </summary>
    internal class BudgetDataGateway : TableGateway
    {
        // 処理及びSQL用パラメータ定義
        private static String[] s_Columns = new String[] {
            "BudgetHeaderId",
            "KmkId",
            "CyuId",
            "ShoId",
            "BudgetDataType",
            "LineNumber",
            "Month",
            "DistributionMode",
            "MonthBudgetDate",
            "DrMoney",
            "CrMoney",
            "Summary",
            "Price",
            "Quantity1",
            "Unit1",
            "Quantity2",
            "Unit2",
            "InTranType"
        };

        // キー定義
        private static String[] s_Keys = new String[0];

        // テーブル名
        private String m_Table = "BudgetData";

        #region 初期化
        /// <summary>
        /// デフォルトテーブル名でのコンストラクタ
        /// </summary>
        public BudgetDataGateway()
        {
        }

        /// <summary>
        /// テーブル名指定でのコンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BudgetDataGateway(String table)
        {
            // A null or empty name keeps "BudgetData"; anything else becomes the table name
            // unchanged.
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
            // Returns the name fixed at construction.
            get  { return this.m_Table; }
        }

        /// <summary>
        /// 処理用カラムリスト
        /// </summary>
        protected override String[] Columns
        {
            // The static array is shared by every instance and returned by reference.
            get  { return s_Columns; }
        }

        /// <summary>
        /// 処理用キー
        /// </summary>
        protected override String[] Keys
        {
            // An empty array rather than null, so code reading Keys sees zero entries and never a
            // null.
            get  { return s_Keys; }
        }
        #endregion

        #region 処理メソッド
        /// <summary>
        /// INSERTメソッド（KeysType０）
        // </summary>
        public virtual Int32 Insert(
            Object budgetHeaderId,
            Object kmkId,
            Object cyuId,
            Object shoId,
            Object budgetDataType,
            Object lineNumber,
            Object month,
            Object distributionMode,
            Object monthBudgetDate,
            Object drMoney,
            Object crMoney,
            Object summary,
            Object price,
            Object quantity1,
            Object unit1,
            Object quantity2,
            Object unit2,
            Object inTranType)
        {
            // No Id column appears; rows hold only the values bound here, starting with the
            // BudgetHeaderId they belong to.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@BudgetHeaderId", DbType.Int32, budgetHeaderId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CyuId", DbType.Int32, cyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            // BudgetDataType and LineNumber bind as Int16, so their values must fit from -32768 to
            // 32767.
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetDataType", DbType.Int16, budgetDataType));
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int16, lineNumber));
            // Month and MonthBudgetDate bind as Int32, not DateTime, so callers pass integers for
            // both.
            parameters.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
            parameters.Add(DatabaseFactory.CreateParameter("@DistributionMode", DbType.Int16, distributionMode));
            parameters.Add(DatabaseFactory.CreateParameter("@MonthBudgetDate", DbType.Int32, monthBudgetDate));
            // DrMoney, CrMoney, Price and both quantities all bind as DbType.Currency, so
            // quantities share the money type.
            parameters.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
            // Summary is sized 36, and Unit1 and Unit2 are sized 4 each.
            parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 36, summary));
            parameters.Add(DatabaseFactory.CreateParameter("@Price", DbType.Currency, price));
            parameters.Add(DatabaseFactory.CreateParameter("@Quantity1", DbType.Currency, quantity1));
            parameters.Add(DatabaseFactory.CreateParameter("@Unit1", DbType.String, 4, unit1));
            parameters.Add(DatabaseFactory.CreateParameter("@Quantity2", DbType.Currency, quantity2));
            parameters.Add(DatabaseFactory.CreateParameter("@Unit2", DbType.String, 4, unit2));
            // InTranType is the last of the four Int16 columns.
            parameters.Add(DatabaseFactory.CreateParameter("@InTranType", DbType.Int16, inTranType));

            // Returns the Int32 from ExecuteCommand for the base insert command.
            return base.ExecuteCommand(base.InsertCommand, parameters);
        }
        /// <summary>
        /// UPDATEメソッド（KeysType０）
        // </summary>
        public virtual Int32 Update(
            Object budgetHeaderId,
            Object kmkId,
            Object cyuId,
            Object shoId,
            Object budgetDataType,
            Object lineNumber,
            Object month,
            Object distributionMode,
            Object monthBudgetDate,
            Object drMoney,
            Object crMoney,
            Object summary,
            Object price,
            Object quantity1,
            Object unit1,
            Object quantity2,
            Object unit2,
            Object inTranType)
        {
            // The bindings are identical to Insert, one for one. With s_Keys empty, none of them
            // is set apart as a key.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@BudgetHeaderId", DbType.Int32, budgetHeaderId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CyuId", DbType.Int32, cyuId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            parameters.Add(DatabaseFactory.CreateParameter("@BudgetDataType", DbType.Int16, budgetDataType));
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int16, lineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
            parameters.Add(DatabaseFactory.CreateParameter("@DistributionMode", DbType.Int16, distributionMode));
            parameters.Add(DatabaseFactory.CreateParameter("@MonthBudgetDate", DbType.Int32, monthBudgetDate));
            parameters.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 36, summary));
            parameters.Add(DatabaseFactory.CreateParameter("@Price", DbType.Currency, price));
            parameters.Add(DatabaseFactory.CreateParameter("@Quantity1", DbType.Currency, quantity1));
            parameters.Add(DatabaseFactory.CreateParameter("@Unit1", DbType.String, 4, unit1));
            parameters.Add(DatabaseFactory.CreateParameter("@Quantity2", DbType.Currency, quantity2));
            parameters.Add(DatabaseFactory.CreateParameter("@Unit2", DbType.String, 4, unit2));
            parameters.Add(DatabaseFactory.CreateParameter("@InTranType", DbType.Int16, inTranType));

            // Only the base command differs from Insert.
            return base.ExecuteCommand(base.UpdateCommand, parameters);
        }
        /// <summary>
        /// DELETEメソッド（KeysType無）
        // </summary>
        public virtual Int32 Delete()
        {
            // The list stays empty because the statement has no placeholders. It is still passed
            // because ExecuteCommand takes a parameter list.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // No WHERE clause is appended, so if the table holds 500 rows, one call removes all
            // 500. To clear one header's lines only, a caller needs a different statement.
            StringBuilder commandText = new StringBuilder(
                "DELETE FROM " + base.TableForArea);
            // The Int32 from ExecuteCommand is returned unchanged.
            return base.ExecuteCommand(commandText, parameters);
        }
        #endregion
    }
}
