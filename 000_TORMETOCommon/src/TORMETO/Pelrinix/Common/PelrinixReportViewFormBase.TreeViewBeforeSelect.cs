/*
 * Forwards BeforeSelect handlers straight to the table's tree; unlike TreeViewAfterSelect, they
 * also run while the tree is being cleared.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>照会表のツリーの選択が変わる前に起きます。</summary>
        public event TreeViewCancelEventHandler TreeViewBeforeSelect
        {
            add { this.PelrinixInquiryTable.TreeView.BeforeSelect += value; }
            remove { this.PelrinixInquiryTable.TreeView.BeforeSelect -= value; }
        }
    }
}
