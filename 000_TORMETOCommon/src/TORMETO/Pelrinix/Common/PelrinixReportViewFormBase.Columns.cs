using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>利用者が列の中のセルを狭められる最小の幅（文字数）</summary>
        protected const float MinColumnWidth = 5f;

        private TormetoFunctionCommand m_ReferCommand;

        /// <summary>
        /// 「参照」（選んだ行の元の伝票などを開く、ファンクションキー F3）を出すなら true です。
        /// </summary>
        public bool ReferVisible
        {
            get
            {
                return this.m_ReferCommand != null && this.m_ReferCommand.Visible;
            }
            set
            {
                if (this.m_ReferCommand == null)
                {
                    this.m_ReferCommand = new TormetoFunctionCommand() { FunctionKey = FunctionKey.F3, Text = "参照" };
                    this.m_ReferCommand.Click += (sender, e) =>
                    {
                        if (this.GetZoomEnabled())
                        {
                            this.ExecuteZoom(this.PelrinixInquiryTable.ViewMain.SelectedArea.Y);
                        }
                    };
                    this.FunctionBar.Commands.Add(this.m_ReferCommand);
                }
                this.m_ReferCommand.Visible = value;
            }
        }

        /// <summary>左のツリーで選んでいる節（入れると選び直して MainForm_TreeViewAfterSelect が呼ばれます）</summary>
        public TreeNode TreeViewSelectedNode
        {
            get { return this.PelrinixInquiryTable.TreeView.SelectedNode; }
            set { this.PelrinixInquiryTable.TreeView.SelectedNode = value; }
        }

        /// <summary>左寄せの文字を表示するセルを作ります。</summary>
        protected TormetoCell CreateCellText(string name)
        {
            return this.CreateCellText(name, StringAlignment.Near);
        }

        /// <summary>右寄せの数値を表示するセルを作ります。</summary>
        protected TormetoCell CreateCellNumber(string name)
        {
            return this.CreateCellNumber(name, StringAlignment.Far);
        }

        /// <summary>
        /// 利用者が列の幅を変えたとき、列の中の最後（右端）のセルを同じだけ広げ（狭め）ます。
        /// セルが MinColumnWidth より狭くならないように、狭める幅を e.IncreasedWidth で抑えます。
        /// </summary>
        protected void AdjustColumnResize(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            if (column == null || column.Cells.Count == 0)
            {
                return;
            }
            TormetoCell cell = column.Cells[column.Cells.Count - 1];
            if (cell.TextWidth + e.IncreasedWidth < MinColumnWidth)
            {
                e.IncreasedWidth = MinColumnWidth - cell.TextWidth;
            }
            cell.TextWidth += e.IncreasedWidth;
        }

        /// <summary>合計の列の幅を、利用者が変えた列に合わせます（最後のセルを同じだけ広げます）。</summary>
        protected void AdjustColumnResizeForFoot(TormetoColumn column, ColumnUserResizedEventArgs e)
        {
            if (column == null || column.Cells.Count == 0)
            {
                return;
            }
            column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;
        }
    }
}
