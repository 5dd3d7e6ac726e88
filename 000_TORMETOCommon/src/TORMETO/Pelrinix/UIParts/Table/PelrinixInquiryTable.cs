/*
 * Builds a UserControl filled by a SplitContainer, with a tree view and a top-docked title label
 * in the left panel and the ViewMain table in the right panel. Tree visibility, title and width
 * pass straight through to the split container and the label. FocusFirst gives focus to whichever
 * side is showing.
 */
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.UIParts.Table
{
    /// <summary>
    /// 照会画面の表です。左に項目のツリー、右に照会の表（ViewMain）を並べます。
    /// </summary>
    public class PelrinixInquiryTable : UserControl
    {
        private readonly SplitContainer m_Split = new SplitContainer();
        private readonly System.Windows.Forms.Label m_TreeViewTitle = new System.Windows.Forms.Label();

        /// <summary>コンストラクタ</summary>
        public PelrinixInquiryTable()
        {
            // 入力できる表（一覧表の画面は出力の印など、帳票が EditMode を入れたセルだけを入力します。ほかのセルは読むだけです）
            this.ViewMain = new TormetoTable() { Dock = DockStyle.Fill, InputCellsByDefault = false };
            this.TreeView = new TreeView() { Dock = DockStyle.Fill };
            this.m_TreeViewTitle.Dock = DockStyle.Top;
            this.m_Split.Dock = DockStyle.Fill;
            this.m_Split.Panel1.Controls.Add(this.TreeView);
            // The title is added after the tree, so the top-docked title is laid out first and the
            // fill-docked tree takes the space below it. Swapping the two Add calls would put the
            // title over the tree.
            this.m_Split.Panel1.Controls.Add(this.m_TreeViewTitle);
            this.m_Split.Panel2.Controls.Add(this.ViewMain);
            this.Controls.Add(this.m_Split);
        }

        /// <summary>照会の表</summary>
        public TormetoView ViewMain { get; private set; }

        /// <summary>項目のツリー</summary>
        public TreeView TreeView { get; private set; }

        /// <summary>ツリーを表示するなら true</summary>
        public bool TreeViewVisible
        {
            // Visibility is the inverse of Panel1Collapsed, so hiding the tree collapses the whole
            // left panel, title included.
            get { return !this.m_Split.Panel1Collapsed; }
            set { this.m_Split.Panel1Collapsed = !value; }
        }

        /// <summary>ツリーの見出し</summary>
        public string TreeViewTitle
        {
            get { return this.m_TreeViewTitle.Text; }
            set { this.m_TreeViewTitle.Text = value; }
        }

        /// <summary>ツリーの幅</summary>
        public int SplitterDistance
        {
            get { return this.m_Split.SplitterDistance; }
            set { this.m_Split.SplitterDistance = value; }
        }

        /// <summary>先頭の入力できる所（ツリーが見えればツリー、でなければ表）にフォーカスを移します。</summary>
        public void FocusFirst()
        {
            if (this.TreeViewVisible)
            {
                this.TreeView.Focus();
            }
            else
            {
                this.ViewMain.Focus();
            }
        }
    }
}
