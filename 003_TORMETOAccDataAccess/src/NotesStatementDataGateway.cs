/*
 * Declares the NotesStatementData table to TableGateway by its name, fourteen columns and the key
 * Id, with no methods of its own.
 */
using TORMETO.BaseFramework.DB;


namespace TORMETO.Acc.DataAccess {
    #region NotesStatementDataGateway
	internal class NotesStatementDataGateway : TableGateway {
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		/// <summary>
		/// No constructor takes a table name, so Table always returns this value.
		/// </summary>
		private string m_Table = "NotesStatementData";
		
		public NotesStatementDataGateway() : base() {
		}

		/// <summary>
		/// Along with NotesStatementHeaderId, each row carries MgrId, BuGroupId and BuId columns
		/// and holds Numeric, Money and Text columns.
		/// </summary>
		private static string[] s_Columns = 
				{"Id", "NotesStatementHeaderId", "LineType", "PaperDivType", "LineNumber", "ColumnNumber", "DataType", "MgrId", "BuGroupId", "BuId", "Numeric", "Money", "Text", "UpdateTime"};

		protected override string[] Keys {
			get { return s_Keys; }
		}

		private static string[] s_Keys = 
				{"Id"};
	}
    #endregion	
}
