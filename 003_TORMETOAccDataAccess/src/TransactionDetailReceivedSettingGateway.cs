/*
 * Stores a settings table with two columns, LogPerBankAccount and UpdateTime, and declares no key
 * columns to the base class. Insert and Update send both values as typed parameters through the
 * base class's prepared commands. Delete writes its own statement and clears the whole table.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルTransactionDetailReceivedSettingのゲートウェイクラス
    /// </summary>
    internal class TransactionDetailReceivedSettingGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "TransactionDetailReceivedSetting";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "LogPerBankAccount", "UpdateTime" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public TransactionDetailReceivedSettingGateway()
        {
        }

        /// <summary>
        /// A null or empty name keeps TransactionDetailReceivedSetting as the table.
        /// </summary>
        public TransactionDetailReceivedSettingGateway(string table)
        {
            if (true == string.IsNullOrEmpty(table))
                return;

            this.m_Table = table;
        }

        /// <summary>
        /// 主キー項目名
        /// </summary>
        private static string[] s_Keys = {  };

        /// <summary>
        /// 主キー項目名
        /// </summary>
        protected override string[] Keys
        {
            // No key column is declared, so Delete below takes no arguments and removes all rows.
            get { return s_Keys; }
        }

        /// <summary>
        /// 新しいレコードをINSERTコマンドを使用して、挿入します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object logPerBankAccount, object updateTime)
        {
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            // LogPerBankAccount is sent as a 16-bit integer and UpdateTime as a DateTime.
            cmdParams.Add(DatabaseFactory.CreateParameter("@LogPerBankAccount", DbType.Int16, logPerBankAccount));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(InsertCommand, cmdParams);
        }

        /// <summary>
        /// 現在のレコードをUPDATEコマンドを使用して更新します。
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object logPerBankAccount, object updateTime)
        {
            // Uses the same two parameters, with the same types, as Insert.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            cmdParams.Add(DatabaseFactory.CreateParameter("@LogPerBankAccount", DbType.Int16, logPerBankAccount));
            cmdParams.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(UpdateCommand, cmdParams);
        }

        /// <summary>
        /// テーブル中の全レコードを削除するDELETEコマンドを実行します
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete()
        {
            // The list stays empty because the statement has no placeholders; an empty list is
            // passed rather than null.
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            // There is no WHERE clause, so every row in the table named by TableForArea is
            // deleted, and the return value is how many rows there were.
            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea);

            return base.ExecuteCommand(cmd, cmdParams);
        }
    }
}
