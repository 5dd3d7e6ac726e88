/*
 * Reads and writes rows of the BankAccountConnectionKmk table, one row per Id, which ties a
 * BankAccountId to Kmk, Hojo and Sho ids for the bank account, commission, commission paid and
 * miscellaneous income columns, plus a CommissionPaidType. The class hands its table name,
 * fourteen-entry column list and single Id key to the TableGateway base through three overrides.
 * Each public method packs its arguments into named IDbDataParameter objects. Select, Insert and
 * Update pass them to statements the base supplies, while Delete writes its own SQL against
 * TableForArea. Apart from the table name set in the constructor, no per-instance state is kept.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 銀行口座接続Gateway テーブルアクセスクラス
    /// </summary>
    internal class BankAccountConnectionKmkGateway : TableGateway
    {
        // 処理及びSQL用パラメータ定義
        private static String[] s_Columns = new String[] {
            "Id",
            "BankAccountId",
            "BankAccountKmkId",
            "CommissionKmkId",
            "CommissionPaidKmkId",
            "MiscellaneousIncomeKmkId",
            "BankAccountHojoId",
            "CommissionHojoId",
            "CommissionPaidHojoId",
            "MiscellaneousIncomeHojoId",
            "CommissionShoId",
            "CommissionPaidShoId",
            "MiscellaneousIncomeShoId",
            "CommissionPaidType"
        };

        // キー定義
        private static String[] s_Keys = new String[] {
            "Id"
        };

        // テーブル名
        private String m_Table = "BankAccountConnectionKmk";

        #region 初期化
        /// <summary>
        /// デフォルトテーブル名でのコンストラクタ
        /// </summary>
        public BankAccountConnectionKmkGateway()
        {
        }

        /// <summary>
        /// テーブル名指定でのコンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BankAccountConnectionKmkGateway(String table)
        {
            // A null or empty name keeps the default, so passing null or "" still targets
            // BankAccountConnectionKmk. Any other string replaces the default exactly as given,
            // with no check that such a table exists.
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
            // Returns the name chosen in the constructor; nothing in this class changes it
            // afterwards.
            get  { return this.m_Table; }
        }

        /// <summary>
        /// 処理用カラムリスト
        /// </summary>
        protected override String[] Columns
        {
            // The shared static array itself is returned, not a copy, so altering its contents
            // would change the column list for every instance.
            get  { return s_Columns; }
        }

        /// <summary>
        /// 処理用キー
        /// </summary>
        protected override String[] Keys
        {
            // Id is the only key, which is why Select and Delete each take a single Int32.
            get  { return s_Keys; }
        }
        #endregion

        #region 処理メソッド
        /// <summary>
        /// SELECTメソッド（KeysTypeByECS）
        /// </summary>
        public virtual IDataReader Select(Int32 id)
        {
            // Only @Id is bound, matching the one entry in s_Keys.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // This method does not close the reader; IDataReader is disposable, so the caller must
            // dispose it when done.
            return base.ExecuteReader(base.SelectByKeysQuery, parameters);
        }
        // <summary>
        /// INSERTメソッド（KeysType０）
        // </summary>
        public virtual Int32 Insert(
            Object id,
            Object bankAccountId,
            Object bankAccountKmkId,
            Object commissionKmkId,
            Object commissionPaidKmkId,
            Object miscellaneousIncomeKmkId,
            Object bankAccountHojoId,
            Object commissionHojoId,
            Object commissionPaidHojoId,
            Object miscellaneousIncomeHojoId,
            Object commissionShoId,
            Object commissionPaidShoId,
            Object miscellaneousIncomeShoId,
            Object commissionPaidType)
        {
            // Arguments are typed Object so callers can pass boxed values or DBNull.Value. Each
            // one is wrapped with the DbType of its column, in the same order as s_Columns.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            // Id comes from the caller and is bound like every other column; this method does not
            // generate it.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@BankAccountId", DbType.Int32, bankAccountId));
            parameters.Add(DatabaseFactory.CreateParameter("@BankAccountKmkId", DbType.Int32, bankAccountKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionKmkId", DbType.Int32, commissionKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidKmkId", DbType.Int32, commissionPaidKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@MiscellaneousIncomeKmkId", DbType.Int32, miscellaneousIncomeKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@BankAccountHojoId", DbType.Int32, bankAccountHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionHojoId", DbType.Int32, commissionHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidHojoId", DbType.Int32, commissionPaidHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MiscellaneousIncomeHojoId", DbType.Int32, miscellaneousIncomeHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionShoId", DbType.Int32, commissionShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidShoId", DbType.Int32, commissionPaidShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MiscellaneousIncomeShoId", DbType.Int32, miscellaneousIncomeShoId));
            // CommissionPaidType is the only column bound as Int16; the other thirteen are Int32.
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidType", DbType.Int16, commissionPaidType));

            // Returns, unchanged, the Int32 that ExecuteCommand produces for the base insert
            // command.
            return base.ExecuteCommand(base.InsertCommand, parameters);
        }
        /// <summary>
        /// UPDATEメソッド（KeysType０）
        // </summary>
        public virtual Int32 Update(
            Object id,
            Object bankAccountId,
            Object bankAccountKmkId,
            Object commissionKmkId,
            Object commissionPaidKmkId,
            Object miscellaneousIncomeKmkId,
            Object bankAccountHojoId,
            Object commissionHojoId,
            Object commissionPaidHojoId,
            Object miscellaneousIncomeHojoId,
            Object commissionShoId,
            Object commissionPaidShoId,
            Object miscellaneousIncomeShoId,
            Object commissionPaidType)
        {
            // The parameter list is the same fourteen bindings as Insert, Id included. If a column
            // is added or retyped, both lists must be changed together.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@BankAccountId", DbType.Int32, bankAccountId));
            parameters.Add(DatabaseFactory.CreateParameter("@BankAccountKmkId", DbType.Int32, bankAccountKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionKmkId", DbType.Int32, commissionKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidKmkId", DbType.Int32, commissionPaidKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@MiscellaneousIncomeKmkId", DbType.Int32, miscellaneousIncomeKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@BankAccountHojoId", DbType.Int32, bankAccountHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionHojoId", DbType.Int32, commissionHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidHojoId", DbType.Int32, commissionPaidHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MiscellaneousIncomeHojoId", DbType.Int32, miscellaneousIncomeHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionShoId", DbType.Int32, commissionShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidShoId", DbType.Int32, commissionPaidShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MiscellaneousIncomeShoId", DbType.Int32, miscellaneousIncomeShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@CommissionPaidType", DbType.Int16, commissionPaidType));

            // Only the command differs from Insert. The Int32 from ExecuteCommand is returned as
            // is.
            return base.ExecuteCommand(base.UpdateCommand, parameters);
        }
        /// <summary>
        /// DELETEメソッド（KeysType１）
        // </summary>
        public virtual Int32 Delete(Int32 id)
        {
            // Unlike Insert and Update, this method builds its own statement instead of using a
            // base command.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The table name comes from TableForArea, not Table, and is joined into the text,
            // while the id travels as a bound parameter. For id 5 this runs "DELETE FROM
            // <TableForArea> WHERE Id = @Id " with @Id set to 5.
            StringBuilder commandText = new StringBuilder(
                "DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            // The StringBuilder is passed straight to ExecuteCommand, and its Int32 result is
            // returned.
            return base.ExecuteCommand(commandText, parameters);
        }
        #endregion
    }
}
