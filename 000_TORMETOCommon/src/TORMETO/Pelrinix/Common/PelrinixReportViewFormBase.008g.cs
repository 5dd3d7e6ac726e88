using System.Drawing;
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

        /// <summary>
        /// 画面の最小の大きさを、ツリーと照会表が並んで見える今の配置の半分にします。
        /// </summary>
        protected void SetMinimumSize()
        {
            this.MinimumSize = new Size(this.Width / 2, this.Height / 2);
        }
    }
}
