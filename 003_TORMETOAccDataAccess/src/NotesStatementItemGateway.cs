/*
 * Supplies the NotesStatementItem table's name, twelve columns and Id key to the TableGateway base
 * class. No methods of its own are added, so all access to this table goes through the base class
 * using these definitions.
 */
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルNotesStatementItemのゲートウェイクラス
    /// </summary>
    internal class NotesStatementItemGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "NotesStatementItem";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            // Only the parameterless constructor exists, so the name stays NotesStatementItem.
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "Id", "NotesStatementHeaderId", "PaperDivType", "Kind", "ItemNumber", "MgrId", "BuGroupId", "BuId", "KmkId", "HojoId", "ShoId", "UpdateTime"};
        

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public NotesStatementItemGateway()
        {
        }

        /// <summary>
        /// 主キー項目名
        /// </summary>
        private static string[] s_Keys = { "Id" };

        /// <summary>
        /// 主キー項目名
        /// </summary>
        protected override string[] Keys
        {
            // Id is the sole key, even though each row also carries NotesStatementHeaderId.
            get { return s_Keys; }
        }
    }
}
