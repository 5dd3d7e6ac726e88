/*
 * Declares the NotesStatementClass table to TableGateway by its name, five columns and the key Id,
 * with no methods of its own.
 */
using TORMETO.BaseFramework.DB;


namespace TORMETO.Acc.DataAccess {
    #region NotesStatementClassGateway
	internal class NotesStatementClassGateway : TableGateway {
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		/// <summary>
		/// No constructor takes a table name, so Table always returns this value.
		/// </summary>
		private string m_Table = "NotesStatementClass";
		
		public NotesStatementClassGateway() : base() {
		}

		private static string[] s_Columns = 
				{"Id", "NotesStatementHeaderId", "Code", "Name", "UpdateTime"};

		protected override string[] Keys {
			get { return s_Keys; }
		}

		private static string[] s_Keys = 
				{"Id"};
	}
    #endregion	
}
