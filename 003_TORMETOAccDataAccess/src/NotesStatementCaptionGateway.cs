/*
 * Declares the NotesStatementCaption table to TableGateway by its name, six columns and the key
 * Id, with no methods of its own.
 */
using TORMETO.BaseFramework.DB;


namespace TORMETO.Acc.DataAccess {
    #region NotesStatementCaptionGateway
	internal class NotesStatementCaptionGateway : TableGateway {
		protected override string Table {
			get { return m_Table; }
		}
		
		protected override string[] Columns {
			get { return s_Columns; }
		}
		
		/// <summary>
		/// No constructor takes a table name, so Table always returns this value.
		/// </summary>
		private string m_Table = "NotesStatementCaption";
		
		public NotesStatementCaptionGateway() : base() {
		}

		private static string[] s_Columns = 
				{"Id", "NotesStatementHeaderId", "CaptionNumber", "Text", "DisplayMode", "UpdateTime"};

		protected override string[] Keys {
			get { return s_Keys; }
		}

		private static string[] s_Keys = 
				{"Id"};
	}
    #endregion	
}
