/*
 * A user control with a report index tree, a splitter and a collapse button, all docked left.
 * Controls added from outside fill the rest of the control. AddNode builds the tree from each
 * entry's row index and indent, and keeps the entry in the node's Tag, where every later lookup
 * casts it back. A click or Enter calls DecideNode, which raises PaperIndexDecided and then
 * focuses RelatedControl. UpdatePaperSelected selects a node by code while m_Selecting is set, and
 * DecideNode does nothing while that flag is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TreePanel
{
    /// <summary>
    /// 左に帳票の索引（ツリー）を出し、残りに載せたコントロール（帳票）を表示する WinForm部品です。
    /// <para>索引の項目をクリックするか Enter で決定すると PaperIndexDecided を発生させ、RelatedControl にフォーカスを移します。
    /// IsFixedSideBar が false のときは索引をたたみ、「索引」ボタンだけを出します（押すと索引を固定して出します）。</para>
    /// </summary>
    [DefaultEvent("PaperIndexDecided")]
    public class AccPaperIndexPanel : UserControlBase
    {
        private readonly TreeView m_TreeView = new TreeView();
        private readonly Splitter m_Splitter = new Splitter();
        private readonly TormetoButton m_ShowButton = new TormetoButton();
        private bool m_IsFixedSideBar = true;
        /// <summary>
        /// Kept equal to the tree's width. The setter and the splitter drag both update it.
        /// </summary>
        private int m_SplitterDistance = 160;
        /// <summary>
        /// True only inside UpdatePaperSelected's try block.
        /// </summary>
        private bool m_Selecting;

        public AccPaperIndexPanel()
        {
            m_TreeView.Dock = DockStyle.Left;
            m_TreeView.Width = m_SplitterDistance;
            m_TreeView.HideSelection = false;
            m_TreeView.ShowRootLines = false;
            m_TreeView.NodeMouseClick += (s, e) => this.DecideNode(e.Node);
            m_TreeView.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    this.DecideNode(m_TreeView.SelectedNode);
                    // Marks Enter as handled so the TreeView does not process the key further.
                    e.Handled = true;
                }
            };
            m_Splitter.Dock = DockStyle.Left;
            // After the user drags the splitter, the new tree width is recorded so
            // SplitterDistance reports it.
            m_Splitter.SplitterMoved += (s, e) => m_SplitterDistance = m_TreeView.Width;
            m_ShowButton.Text = "索引";
            m_ShowButton.Dock = DockStyle.Left;
            m_ShowButton.Width = 24;
            m_ShowButton.Visible = false;
            // Setting IsFixedSideBar to true shows the tree and splitter again and hides this
            // button.
            m_ShowButton.Click += (s, e) => this.IsFixedSideBar = true;
            // Docking runs from the back of the z-order forward, and each Add puts the control
            // behind earlier ones. So the button and tree take the left edge first and the
            // splitter sits to the tree's right. Changing this order moves the splitter.
            this.Controls.Add(m_Splitter);
            this.Controls.Add(m_TreeView);
            this.Controls.Add(m_ShowButton);
        }

        /// <summary>索引の項目が決定されたときに発生します。</summary>
        public event EventHandler<AccPaperIndexArgs> PaperIndexDecided;

        /// <summary>索引を固定して表示するか（false のときはたたんで「索引」ボタンだけを出します）</summary>
        [DefaultValue(true), Category("ACC")]
        public bool IsFixedSideBar
        {
            get { return m_IsFixedSideBar; }
            set
            {
                m_IsFixedSideBar = value;
                m_TreeView.Visible = value;
                m_Splitter.Visible = value;
                m_ShowButton.Visible = !value;
            }
        }

        /// <summary>索引の幅</summary>
        [DefaultValue(160), Category("ACC")]
        public int SplitterDistance
        {
            get { return m_SplitterDistance; }
            // The width goes straight to the tree with no range check.
            set { m_SplitterDistance = value; m_TreeView.Width = value; }
        }

        /// <summary>索引を決定したあとにフォーカスを移すコントロール</summary>
        [DefaultValue(null), Category("ACC")]
        public Control RelatedControl { get; set; }

        /// <summary>索引を空にします。</summary>
        public void ClearNode()
        {
            m_TreeView.Nodes.Clear();
        }

        /// <summary>索引に項目を 1 つ加えます。</summary>
        public void AddNode(int paperIndex, int rowIndex, IndentCount indent, string text)
        {
            this.AddNode(new AccPaperIndexInformation { PaperIndex = paperIndex, RowIndex = rowIndex, Indent = indent, TextWithoutIndent = text });
        }

        /// <summary>索引に項目をまとめて加えます。</summary>
        public void AddRangeNode(List<AccPaperIndexInformation> paperIndexInformationList)
        {
            m_TreeView.BeginUpdate();
            try
            {
                // Redraw is suspended while the entries are added, and finally resumes it even if
                // an add throws. A null list throws.
                paperIndexInformationList.ForEach(this.AddNode);
            }
            finally
            {
                m_TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// 帳票の行を含む索引の項目（その帳票の、行番号が rowIndex 以下で最も近いもの）を選択状態にして表示します。PaperIndexDecided は発生させません。
        /// </summary>
        public void UpdatePaperSelected(int paperIndex, int rowIndex)
        {
            TreeNode found = null;
            // AllNodes walks the tree depth-first, each parent before its children. Among entries
            // of the same report with RowIndex <= rowIndex, the largest wins, and the later node
            // wins a tie. Example: report 2 has rows -1, 3 and 10, and rowIndex 7 selects row 3.
            foreach (TreeNode node in this.AllNodes(m_TreeView.Nodes))
            {
                AccPaperIndexInformation info = (AccPaperIndexInformation)node.Tag;
                if (info.PaperIndex == paperIndex && info.RowIndex <= rowIndex
                    && (found == null || ((AccPaperIndexInformation)found.Tag).RowIndex <= info.RowIndex))
                {
                    found = node;
                }
            }
            m_Selecting = true;
            try
            {
                // With no match, found is null and the current selection is cleared.
                m_TreeView.SelectedNode = found;
                if (found != null)
                {
                    found.EnsureVisible();
                }
            }
            finally
            {
                m_Selecting = false;
            }
        }

        /// <summary>
        /// 項目を加えます。帳票そのもの（行番号 -1）は最上位に、行は最後の帳票の下に、字下げが深いものは直前の浅い項目の下に置きます。
        /// </summary>
        private void AddNode(AccPaperIndexInformation info)
        {
            TreeNode node = new TreeNode(info.TextWithoutIndent) { Tag = info };
            TreeNodeCollection parent = m_TreeView.Nodes;
            // Row entries (RowIndex >= 0) go under the last top-level node, which is taken to be
            // the latest report. A row added before any report stays at the top level.
            if (info.RowIndex >= 0 && m_TreeView.Nodes.Count > 0)
            {
                TreeNode paper = m_TreeView.Nodes[m_TreeView.Nodes.Count - 1];
                parent = paper.Nodes;
                if (paper.Nodes.Count > 0)
                {
                    TreeNode last = paper.Nodes[paper.Nodes.Count - 1];
                    // Nesting goes only one level below the report. An entry more indented than
                    // the report's last direct child goes under that child. Example: indents 0, 1,
                    // 2 put both the indent-1 and indent-2 entries under the indent-0 row.
                    if ((int)info.Indent > (int)((AccPaperIndexInformation)last.Tag).Indent)
                    {
                        parent = last.Nodes;
                    }
                }
            }
            parent.Add(node);
            if (node.Parent != null)
            {
                // The parent is expanded so the new entry is visible at once.
                node.Parent.Expand();
            }
        }

        private IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in this.AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private void DecideNode(TreeNode node)
        {
            // node is null when Enter is pressed with nothing selected.
            if (node == null || m_Selecting)
            {
                return;
            }
            m_TreeView.SelectedNode = node;
            // Handlers run before focus moves. If RelatedControl is hidden or disabled, CanFocus
            // is false and focus stays in the tree.
            this.PaperIndexDecided?.Invoke(this, new AccPaperIndexArgs((AccPaperIndexInformation)node.Tag));
            if (this.RelatedControl != null && this.RelatedControl.CanFocus)
            {
                this.RelatedControl.Focus();
            }
        }

        /// <summary>載せたコントロール（帳票）は索引の右の残りに置きます（ドッキングは前面のものほど後に決まるため前面に出します）。</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != m_TreeView && e.Control != m_Splitter && e.Control != m_ShowButton)
            {
                e.Control.BringToFront();
            }
        }
    }
}
