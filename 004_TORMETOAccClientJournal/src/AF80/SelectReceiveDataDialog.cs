/*
 * Shows a picker dialog that lists the receive-data items the caller supplies in a four-column
 * list view, lets the user choose one row, and exposes that choice afterward. The caller fills
 * DisplayDataItemList before the form is shown. OnCreateControl then builds the rows, sorts them
 * by the first column in ascending order, and preselects the first row. Pressing OK, or left
 * double-clicking a row, checks that a row is selected and copies that row's Tag into SelectedData
 * before the base closes the dialog. A static helper formats an eight-digit integer date for
 * display.
 */
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AF80
{
    /// <summary>
    /// Class SelectReceiveDataDialog
    /// </summary>
    class SelectReceiveDataDialog : TormetoDialog
    {
        /// <summary>The m_ selected data</summary>
        SelectReceiveDataItem m_SelectedData = new SelectReceiveDataItem();
        /// <summary>Gets the selected data.</summary>
        public SelectReceiveDataItem SelectedData { get { return m_SelectedData; } }
        /// <summary>Gets or sets the display data item list.</summary>
        public List<SelectReceiveDataItem> DisplayDataItemList { get; set; }

        /// <summary>Initializes a new instance of the <see cref="SelectReceiveDataDialog"/> class.</summary>
        public SelectReceiveDataDialog()
        {
            InitializeComponent();

            //dpi非依存にするためコードで設定
            ControlTool.ScaleByDpi(ListView);

            // Starts as an empty list, so InitializeListView builds zero rows if the caller never
            // assigns one.
            this.DisplayDataItemList = new List<SelectReceiveDataItem>();
        }

        #region protected method

        /// <summary>Handles the CreateControl event of the control.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Skips building when there is no window handle or the form is already disposed.
            if (this.IsHandleCreated == false || this.IsDisposed == true)
                return;

            // Rows must exist before the sort and the selection below can work.
            InitializeListView();

            // ソート記号の表示
            this.ListView.SortMarkEnabled = true;
            // Column 0 is the code column, so rows end up ordered by code.
            this.ListView.SetMarking(0, SortOrder.Ascending);
            // ソート
            this.ListView.Sort();

            //フォーカス先制御
            this.ListView.Items[0].Selected = true;
            // Items[0] is read after Sort, so the preselected row is the first in sorted order,
            // not the first item of the input list.
            this.ListView.Select();
        }

        /// <summary>Initializes the list view.</summary>
        private void InitializeListView()
        {
            // Clearing first means a second pass rebuilds the rows instead of duplicating them.
            this.ListView.Items.Clear();

            ListViewItem viewItem = null;
            this.DisplayDataItemList.ForEach(dataItem =>
                {
                    // Cell order matches the header order of code, name, date and file name.
                    // JournalDate is shown as the item already holds it.
                    string[] itemData = { dataItem.CompCode, dataItem.CompName, dataItem.JournalDate, dataItem.FileName };
                    viewItem = new ListViewItem(itemData);
                    // The Tag keeps the source item, so ClickOkButton can return that object
                    // itself rather than rebuild it from cell text.
                    viewItem.Tag = dataItem;

                    this.ListView.Items.Add(viewItem);
                });
        }

        /// <summary>Clicks the ok button.</summary>
        protected override void ClickOkButton()
        {
            //入力チェック
            if (ValidateSelectedData() == false)
            {
                // Setting None keeps the dialog open after a failed check.
                this.DialogResult = DialogResult.None;
                return;
            }

            // MultiSelect is false, so index 0 is the single selected row, and the cast yields the
            // item stored in InitializeListView.
            m_SelectedData = this.ListView.SelectedItems[0].Tag as SelectReceiveDataItem;

            // The base call comes after the assignment, so SelectedData is already set when the
            // dialog closes.
            base.ClickOkButton();
        }

        private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // PerformClick sends the double-click through the same validation as the OK button.
            this.ButtonOK.PerformClick();
        }
        #endregion

        #region validate method

        /// <summary>Validates the selected data.</summary>
        /// <returns><c>true</c> if [is validate selected data], <c>false</c>.</returns>
        private bool ValidateSelectedData()
        {
            //選択されているかチェック
            if (this.ListView.SelectedItems.Count > 0)
            {
                return true;
            }


            //選択されていなければ警告
            TormetoMessageBox.ShowExclamation(this, "受け入れるファイルを選択してください。", this.Text);

            //フォーカス先制御
            this.ListView.Items[0].Selected = true;
            // Reselects the first row and returns focus to the list, so the user can confirm
            // straight away.
            this.ListView.Select();

            return false;
        }
        #endregion

        /// <summary>YYYYMMDDを日付文字列に変換する</summary>
        /// <param name="date">日付</param>
        /// <returns>日付文字列</returns>
        public static string ConvertToViewDate(int date)
        {
            // Only values whose text is eight characters long are formatted. For example, 1234567
            // has seven digits and returns an empty string.
            if (date.ToString().Length != 8)
            {
                return string.Empty;
            }

            IntDate wDate = new IntDate(date);
            // PadLeft(2) pads with a space, not a zero, so a month of 3 is shown as " 3".
            return string.Format("{0}年{1}月{2}日", wDate.Year, wDate.Month.ToString().PadLeft(2), wDate.Day.ToString().PadLeft(2));
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel = new TORMETO.Controls.TormetoPanel();
            this.ListView = new TORMETO.Controls.TormetoListView();
            this.ColumnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(348, 194);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(348, 0, 3, 12);
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(426, 194);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 12);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(426, 194);
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.ListView);
            this.Panel.Controls.Add(this.ButtonOK);
            this.Panel.Controls.Add(this.ButtonCancel);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Margin = new System.Windows.Forms.Padding(0);
            this.Panel.Name = "Panel";
            this.Panel.Padding = new System.Windows.Forms.Padding(0);
            this.Panel.Size = new System.Drawing.Size(510, 228);
            this.Panel.TabIndex = 8;
            this.Panel.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Panel.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Panel.Controls.SetChildIndex(this.ListView, 0);
            // 
            // ListView
            // 
            this.ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderCode,
            this.ColumnHeaderName,
            this.ColumnHeaderDate,
            this.ColumnHeaderFileName});
            this.ListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListView.FullRowSelect = true;
            this.ListView.HideSelection = false;
            this.ListView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ListView.Location = new System.Drawing.Point(12, 12);
            this.ListView.Margin = new System.Windows.Forms.Padding(12);
            this.ListView.MultiSelect = false;
            this.ListView.Name = "ListView";
            this.ListView.Size = new System.Drawing.Size(486, 170);
            this.ListView.SortMarkEnabled = true;
            this.ListView.TabIndex = 0;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            this.ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseDoubleClick);
            // 
            // ColumnHeaderCode
            // 
            this.ColumnHeaderCode.Text = "法人コード";
            this.ColumnHeaderCode.Width = 82;
            // 
            // ColumnHeaderName
            // 
            this.ColumnHeaderName.Text = "法人名";
            this.ColumnHeaderName.Width = 170;
            // 
            // ColumnHeaderDate
            // 
            this.ColumnHeaderDate.Text = "伝票日付";
            this.ColumnHeaderDate.Width = 100;
            // 
            // ColumnHeaderFileName
            // 
            this.ColumnHeaderFileName.Text = "ファイル名";
            this.ColumnHeaderFileName.Width = 110;
            // 
            // SelectReceiveDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 228);
            this.Controls.Add(this.Panel);
            this.HelpVisible = false;
            this.Name = "SelectReceiveDataDialog";
            this.OkText = "OK";
            this.ShowIcon = false;
            this.StatusBarVisible = false;
            this.Text = "給与データの選択";
            this.Controls.SetChildIndex(this.Panel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;        
        private Controls.TormetoPanel Panel;
        /// <summary>
        /// The designer wires this list's MouseDoubleClick event to ListView_MouseDoubleClick in
        /// InitializeComponent.
        /// </summary>
        private Controls.TormetoListView ListView;                
        private ColumnHeader ColumnHeaderCode;
        private ColumnHeader ColumnHeaderName;
        private ColumnHeader ColumnHeaderDate;
        private ColumnHeader ColumnHeaderFileName;
        #endregion
    }
}
