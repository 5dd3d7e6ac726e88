/*
 * Reads and writes the settings rows of a system information table, by default SystemInfo. No key
 * column is declared, so there is no Select here and Delete empties the table. Insert and Update
 * each bind one parameter per column, named '@' plus the column name, and return ExecuteCommand's
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class SystemInfoGateway : TableGateway
    {
        /// <summary>
        /// Insert and Update add their parameters in this same order.
        /// </summary>
        private static string[] s_Columns = new string[] {
				"Licence",
				"DataFolderPath",
				"DatabaseCertifyType",
				"ApplicationCertifyType",
				"LogOnUserInputType",
				"RegExtJournalInterval"};

        protected override string Table
        {
            get { return this.m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        private string m_Table = "SystemInfo";

        public SystemInfoGateway()
            : base()
        {
        }

        /// <summary>
        /// A null or empty name keeps SystemInfo as the table.
        /// </summary>
        public SystemInfoGateway(string table)
            : base()
        {
            if ( !string.IsNullOrEmpty( table ) )
                this.m_Table = table;
        }

        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        /// <summary>
        /// Empty, so no column identifies a row. Compare DealTaxBreakdownGateway, whose Update
        /// appends its own WHERE instead.
        /// </summary>
        private static string[] s_Keys = new string[] {
		};


        /// <summary>
        /// Licence is fixed length 32 and DataFolderPath is variable length up to 254. The four
        /// type and interval settings all go as Int16.
        /// </summary>
        public virtual int Insert(object licence, object dataFolderPath, object databaseCertifyType, object applicationCertifyType, object logOnUserInputType, object regExtJournalInterval)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Licence", DbType.StringFixedLength, 32, licence));
            _list.Add(DatabaseFactory.CreateParameter("@DataFolderPath", DbType.String, 254, dataFolderPath));
            _list.Add(DatabaseFactory.CreateParameter("@DatabaseCertifyType", DbType.Int16, databaseCertifyType));
            _list.Add(DatabaseFactory.CreateParameter("@ApplicationCertifyType", DbType.Int16, applicationCertifyType));
            _list.Add(DatabaseFactory.CreateParameter("@LogOnUserInputType", DbType.Int16, logOnUserInputType));
            _list.Add(DatabaseFactory.CreateParameter("@RegExtJournalInterval", DbType.Int16, regExtJournalInterval));

            int _ret = this.ExecuteCommand(this.InsertCommand, _list);
            return _ret;
        }


        /// <summary>
        /// Binds the same six parameters as Insert and appends nothing to the inherited
        /// UpdateCommand. Which rows change is therefore left to that command and the empty key
        /// list.
        /// </summary>
        public virtual int Update(object licence, object dataFolderPath, object databaseCertifyType, object applicationCertifyType, object logOnUserInputType, object regExtJournalInterval)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Licence", DbType.StringFixedLength, 32, licence));
            _list.Add(DatabaseFactory.CreateParameter("@DataFolderPath", DbType.String, 254, dataFolderPath));
            _list.Add(DatabaseFactory.CreateParameter("@DatabaseCertifyType", DbType.Int16, databaseCertifyType));
            _list.Add(DatabaseFactory.CreateParameter("@ApplicationCertifyType", DbType.Int16, applicationCertifyType));
            _list.Add(DatabaseFactory.CreateParameter("@LogOnUserInputType", DbType.Int16, logOnUserInputType));
            _list.Add(DatabaseFactory.CreateParameter("@RegExtJournalInterval", DbType.Int16, regExtJournalInterval));

            int _ret = this.ExecuteCommand(this.UpdateCommand, _list);
            return _ret;
        }

        public virtual int Delete()
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();

            // No WHERE clause, so every row in TableForArea is deleted.
            StringBuilder _command = new StringBuilder("DELETE FROM " + this.TableForArea);

            int _ret = this.ExecuteCommand(_command, _list);
            return _ret;
        }
    }
}
