/*
 * Provides the base dialog for choosing report output items: a check list inside a group box, OK,
 * cancel and hidden help buttons, and an optional status bar. Derived dialogs fill and read the
 * list by key through the protected wrappers, react to check changes by overriding
 * OnCheckedChanged, and may override ClickOkButton to check choices before closing.
 * InitializeComponent holds the default title, size and button positions and is not called by the
 * constructor, so a derived dialog calls it itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 帳票の出力項目を選ぶ画面です。項目はチェックリストにキーで並べ、OK で閉じます。
    /// </summary>
    public partial class PelrinixItemSelectDialog : Form
    {
        /// <summary>出力項目の枠</summary>
        protected TormetoGroupBox tormetoGroupBox;

        /// <summary>出力項目のチェックリスト</summary>
        protected PelrinixCheckedListBox pelrinixCheckedListBox1;

        /// <summary>ボタンを置くパネル</summary>
        protected FlowLayoutPanel ButtonPanel;

        /// <summary>OK ボタン</summary>
        protected TormetoButton ButtonOK;

        /// <summary>キャンセルボタン</summary>
        protected TormetoButton ButtonCancel;

        /// <summary>ヘルプボタン</summary>
        protected TormetoButton ButtonHelp;

        /// <summary>
        /// Hidden until StatusBarVisible is set; the label springs to fill the bar's width.
        /// </summary>
        private readonly StatusStrip m_StatusBar = new StatusStrip() { Visible = false };
        private readonly ToolStripStatusLabel m_StatusLabel = new ToolStripStatusLabel() { Spring = true, TextAlign = ContentAlignment.MiddleLeft };

        /// <summary>コンストラクタ</summary>
        public PelrinixItemSelectDialog()
        {
            this.tormetoGroupBox = new TormetoGroupBox() { Text = "出力項目(&A)", Location = new Point(12, 12), Size = new Size(228, 178) };
            this.pelrinixCheckedListBox1 = new PelrinixCheckedListBox() { Dock = DockStyle.Fill };
            // Passes only the changed item on to the virtual OnCheckedChanged.
            this.pelrinixCheckedListBox1.CheckedChanged += (sender, e) => this.OnCheckedChanged(e.ChangedItem);
            this.tormetoGroupBox.Controls.Add(this.pelrinixCheckedListBox1);
            this.ButtonOK = new TormetoButton() { Text = "OK" };
            // Cancel closes through its DialogResult and the form's CancelButton, so Esc also
            // cancels; OK has no DialogResult and closes only through ClickOkButton.
            this.ButtonCancel = new TormetoButton() { Text = "キャンセル", DialogResult = DialogResult.Cancel };
            this.ButtonHelp = new TormetoButton() { Text = "ヘルプ(&H)", Visible = false };
            this.ButtonOK.Click += (sender, e) => this.ClickOkButton();
            // The buttons are children of the form, not of this panel, so their positions come
            // from InitializeComponent or derived code.
            this.ButtonPanel = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 34 };
            this.m_StatusBar.Items.Add(this.m_StatusLabel);
            this.Controls.Add(this.tormetoGroupBox);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.ButtonPanel);
            // Added last, so it docks first and takes the bottom edge, with the button panel
            // docked above it.
            this.Controls.Add(this.m_StatusBar);
            this.CancelButton = this.ButtonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>表示する項目の数</summary>
        public int MaxItemCount
        {
            // Passes through to the check list; CheckedListBoxHeight reads the same value.
            get { return this.pelrinixCheckedListBox1.MaxItemCount; }
            set { this.pelrinixCheckedListBox1.MaxItemCount = value; }
        }

        /// <summary>状態バーのメッセージ</summary>
        public string StatusMessage
        {
            get { return this.m_StatusLabel.Text; }
            set { this.m_StatusLabel.Text = value; }
        }

        /// <summary>状態バーを表示するなら true</summary>
        public bool StatusBarVisible
        {
            get { return this.m_StatusBar.Visible; }
            set { this.m_StatusBar.Visible = value; }
        }

        /// <summary>画面の見出しと大きさの既定を入れます。</summary>
        protected void InitializeComponent()
        {
            this.Text = "出力項目の選択";
            this.ClientSize = new Size(252, 236);
            this.ButtonOK.Location = new Point(12, 202);
            this.ButtonCancel.Location = new Point(90, 202);
            this.ButtonHelp.Location = new Point(168, 202);
        }

        /// <summary>項目を加えます。</summary>
        protected void AddRangeListBoxItems(PelrinixListBoxItem[] items)
        {
            this.pelrinixCheckedListBox1.AddRangeListBoxItems(items);
        }

        /// <summary>項目を加えます。</summary>
        protected void AddListBoxItem(PelrinixListBoxItem item)
        {
            this.pelrinixCheckedListBox1.AddListBoxItem(item);
        }

        /// <summary>項目をすべて消します。</summary>
        protected void ClearListBoxItems()
        {
            this.pelrinixCheckedListBox1.ClearListBoxItems();
        }

        /// <summary>キーの項目のチェックを変えます。</summary>
        protected void UpdateItem(string key, bool isChecked)
        {
            // Reads the item's current enabled state first so that only the check changes.
            this.pelrinixCheckedListBox1.UpdateItem(key, isChecked, this.pelrinixCheckedListBox1.GetItemEnabled(key));
        }

        /// <summary>キーの項目のチェックと使用可否を変えます。</summary>
        protected void UpdateItem(string key, bool isChecked, bool enabled)
        {
            this.pelrinixCheckedListBox1.UpdateItem(key, isChecked, enabled);
        }

        /// <summary>チェックしている項目</summary>
        protected PelrinixListBoxItem[] CheckedItems
        {
            get { return this.pelrinixCheckedListBox1.CheckedItems; }
        }

        /// <summary>キーの項目をチェックしているなら true</summary>
        protected bool GetItemChecked(string key)
        {
            return this.pelrinixCheckedListBox1.GetItemChecked(key);
        }

        /// <summary>キーの項目のチェックを変えられるなら true</summary>
        protected bool GetItemEnabled(string key)
        {
            return this.pelrinixCheckedListBox1.GetItemEnabled(key);
        }

        /// <summary>項目のチェックが変わったら呼ばれます。</summary>
        public virtual void OnCheckedChanged(PelrinixListBoxItem item)
        {
        }

        /// <summary>OK が押されたら OK で閉じます。</summary>
        protected virtual void ClickOkButton()
        {
            // Setting DialogResult closes a modal dialog; an override can check the choices first
            // and skip this to keep the dialog open.
            this.DialogResult = DialogResult.OK;
        }
    }
}
