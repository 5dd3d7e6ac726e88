/*
 * Describes the NotesStatementHfText table to the TableGateway base class: its fixed table name,
 * seven columns and single Id key. No query or command methods are added, so all reading and
 * writing of this table goes through the base class using these definitions.
 */
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルNotesStatementHfTextのゲートウェイクラス
    /// </summary>
    internal class NotesStatementHfTextGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "NotesStatementHfText";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            // Only the parameterless constructor exists, so this always returns
            // NotesStatementHfText.
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "Id", "NotesStatementHeaderId", "PaperDivType", "CaptionText", "HeaderText", "FooterText", "UpdateTime" };
        

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public NotesStatementHfTextGateway()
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
            get { return s_Keys; }
        }
    }
}
