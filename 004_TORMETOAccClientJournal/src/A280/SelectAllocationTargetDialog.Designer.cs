using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦対象科目選択ダイアログクラスです。
    /// </summary>
    public class SelectAllocationTargetDialog : TormetoDialog
    {
        /// <summary>
        /// 選択可能な配賦対象科目の一覧を取得します。
        /// </summary>
        public List<SelectAllocationTargetEntity> SelectAllocationTargetEntityList { get; private set; }

        /// <summary>
        /// 選択された配賦対象科目の一覧を取得します。
        /// </summary>
        public List<AllocationKmkUniqueKey> SelectedAllocationKmkUniqueKeyList { get; private set; }

        /// <summary>
        /// クライアント処理情報
        /// </summary>
        ClientProcessInfo m_ClientInfo;

        /// <summary>
        /// マスター情報
        /// </summary>
        AllocationMasters m_Masters;

        /// <summary>
        /// 年度
        /// </summary>
        BEComp m_Comp;

        /// <summary>
        /// リストビュー情報
        /// </summary>
        ListViewInfoBase m_ListViewInfo;

        /// <summary>
        /// コンポーネントデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TormetoListView ListView;
        private System.Windows.Forms.ColumnHeader ColumnHeaderCode;
        private System.Windows.Forms.ColumnHeader ColumnHeaderName;
        private System.Windows.Forms.ColumnHeader ColumnHeaderTaxClassCode;
        private System.Windows.Forms.ColumnHeader ColumnHeaderFundTradeMode;
        private TormetoFlowLayoutPanel FlowLayoutPanelButton;
        private TormetoButton ButtonSelectAll;
        private TormetoButton ButtonReleaseAll;
        private System.Windows.Forms.ColumnHeader ColumnHeaderMoney;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SelectAllocationTargetDialog(ClientProcessInfo clientInfo, AllocationMasters masters, BEComp comp)
        {
            InitializeComponent();

            if (clientInfo == null || masters == null || comp == null)
            {
                throw new TormetoArgumentException(
                        "リストビューへの表示に必要なマスターが設定されていません。");
            }

            m_ClientInfo = clientInfo;
            m_Masters = masters;
            m_Comp = comp;

            this.SelectAllocationTargetEntityList = new List<SelectAllocationTargetEntity>();
            this.SelectedAllocationKmkUniqueKeyList = new List<AllocationKmkUniqueKey>();
        }

        /// <summary>
        /// フォーム表示時に実行される処理を実行します。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitializeListViewInfo();
            InitializeListView();
        }

        /// <summary>
        /// OKボタンをクリックした際の処理を行います。
        /// </summary>
        protected override void ClickOkButton()
        {
            if (!ValidateFormItemValues())
            {
                return;
            }

            RetrieveFormItemValues();

            base.ClickOkButton();
        }

        /// <summary>
        /// リストビュー情報を初期化します。
        /// </summary>
        private void InitializeListViewInfo()
        {
            switch (m_Comp.ProductType)
            {
                case NpcProductType.Jimuro:
                case NpcProductType.Sekisan:
                    // 事務郎 or 積算の場合
                    m_ListViewInfo = new ListViewInfoNotKoeki62();
                    break;

                case NpcProductType.Koeki62:
                    // 公益62の場合
                    m_ListViewInfo = new ListViewInfoKoeki62();
                    break;

                default:
                    // 上記以外は例外処理
                    throw new TormetoException(
                            "想定外の製品種別が指定されました。");
            }

            var selectedKeySet = new HashSet<AllocationKmkUniqueKey>(
                    this.SelectedAllocationKmkUniqueKeyList);

            m_ListViewInfo.InitializeListViewItemInfoList(
                    this.SelectAllocationTargetEntityList, selectedKeySet, m_Masters);
        }

        /// <summary>
        /// リストビューを初期化します。
        /// </summary>
        private void InitializeListView()
        {
            this.ListView.Columns.Clear();
            this.ListView.Columns.AddRange(m_ListViewInfo.Columns);

            this.ListView.BeginUpdate();

            this.ListView.Items.Clear();
            this.ListView.Items.AddRange(m_ListViewInfo.GetListViewItems());

            // DPI対応
            ControlTool.ScaleByDpi(this.ListView); 

            this.ListView.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);

            this.ListView.Select();
            this.ListView.Focus();
            this.ListView.TopItem.Selected = true;
            this.ListView.TopItem.EnsureVisible();

            this.ListView.EndUpdate();

            this.ListView.SetMarking(0, System.Windows.Forms.SortOrder.Ascending);
        }

        /// <summary>
        /// フォーム項目値の検証を行います。
        /// </summary>
        /// <returns>入力値が正常な場合はtrue、入力値が不正な場合はfalse</returns>
        private bool ValidateFormItemValues()
        {
            if (this.ListView.CheckedItems.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this,
                        "配賦対象科目を選択してください。",
                        m_ClientInfo.Caption);

                this.ListView.Select();
                this.ListView.Focus();

                this.DialogResult = System.Windows.Forms.DialogResult.None;

                return false;
            }

            return true;
        }

        /// <summary>
        /// フォーム項目値を取得します。
        /// </summary>
        private void RetrieveFormItemValues()
        {
            this.SelectedAllocationKmkUniqueKeyList.Clear();

            foreach (System.Windows.Forms.ListViewItem item in this.ListView.CheckedItems)
            {
                this.SelectedAllocationKmkUniqueKeyList.Add((AllocationKmkUniqueKey)item.Tag);
            }
        }

        /// <summary>
        /// リストビューの全アイテムのチェック状態を変更します。
        /// </summary>
        /// <param name="isChecked">チェック状態</param>
        private void ChangeAllCheckedState(bool isChecked)
        {
            foreach (System.Windows.Forms.ListViewItem item in this.ListView.Items)
            {
                item.Checked = isChecked;
            }
        }

        /// <summary>
        /// 「全選択」ボタンをクリックした際に発生する処理
        /// </summary>
        private void ButtonSelectAll_Click(object sender, EventArgs e)
        {
            ChangeAllCheckedState(true);
        }

        /// <summary>
        /// 「全解除」ボタンをクリックした際に発生する処理
        /// </summary>
        private void ButtonReleaseAll_Click(object sender, EventArgs e)
        {
            ChangeAllCheckedState(false);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ListView = new TormetoListView();
            this.ColumnHeaderCode = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderTaxClassCode = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderFundTradeMode = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderMoney = new System.Windows.Forms.ColumnHeader();
            this.FlowLayoutPanelButton = new TormetoFlowLayoutPanel();
            this.ButtonSelectAll = new TormetoButton();
            this.ButtonReleaseAll = new TormetoButton();
            this.FlowLayoutPanelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOk
            // 
            this.ButtonOK.Location = new System.Drawing.Point(262, 308);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(340, 308);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(340, 308);
            // 
            // ListView
            // 
            this.ListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.ListView.CheckBoxes = true;
            this.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderCode,
            this.ColumnHeaderName,
            this.ColumnHeaderTaxClassCode,
            this.ColumnHeaderFundTradeMode,
            this.ColumnHeaderMoney});
            this.ListView.DeactiveSelectionBackColor = System.Drawing.Color.Empty;
            this.ListView.FullRowSelect = true;
            this.ListView.HideSelection = false;
            this.ListView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ListView.Location = new System.Drawing.Point(12, 12);
            this.ListView.MultiSelect = false;
            this.ListView.Name = "ListView";
            this.ListView.SelectOnCheck = true;
            this.ListView.Size = new System.Drawing.Size(400, 281);
            this.ListView.SortMarkEnabled = true;
            this.ListView.TabIndex = 0;
            this.ListView.UseBaseOwnerDraw = true;
            this.ListView.UseCompatibleStateImageBehavior = false;
            this.ListView.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeaderCode
            // 
            this.ColumnHeaderCode.Text = "コード";
            // 
            // ColumnHeaderName
            // 
            this.ColumnHeaderName.Text = "科目名";
            // 
            // ColumnHeaderTaxClassCode
            // 
            this.ColumnHeaderTaxClassCode.Text = "税区分";
            // 
            // ColumnHeaderFundTradeMode
            // 
            this.ColumnHeaderFundTradeMode.Text = "資金区分";
            // 
            // ColumnHeaderMoney
            // 
            this.ColumnHeaderMoney.Text = "金額";
            this.ColumnHeaderMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FlowLayoutPanelButton
            // 
            this.FlowLayoutPanelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FlowLayoutPanelButton.AutoSize = true;
            this.FlowLayoutPanelButton.Controls.Add(this.ButtonSelectAll);
            this.FlowLayoutPanelButton.Controls.Add(this.ButtonReleaseAll);
            this.FlowLayoutPanelButton.Location = new System.Drawing.Point(12, 308);
            this.FlowLayoutPanelButton.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.FlowLayoutPanelButton.Name = "FlowLayoutPanelButton";
            this.FlowLayoutPanelButton.Size = new System.Drawing.Size(149, 22);
            this.FlowLayoutPanelButton.TabIndex = 1;
            // 
            // ButtonSelectAll
            // 
            this.ButtonSelectAll.Location = new System.Drawing.Point(0, 0);
            this.ButtonSelectAll.Name = "ButtonSelectAll";
            this.ButtonSelectAll.Size = new System.Drawing.Size(72, 22);
            this.ButtonSelectAll.TabIndex = 2;
            this.ButtonSelectAll.Text = "全選択";
            this.ButtonSelectAll.UseVisualStyleBackColor = true;
            this.ButtonSelectAll.Click += new System.EventHandler(this.ButtonSelectAll_Click);
            // 
            // ButtonReleaseAll
            // 
            this.ButtonReleaseAll.Location = new System.Drawing.Point(77, 0);
            this.ButtonReleaseAll.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ButtonReleaseAll.Name = "ButtonReleaseAll";
            this.ButtonReleaseAll.Size = new System.Drawing.Size(72, 22);
            this.ButtonReleaseAll.TabIndex = 3;
            this.ButtonReleaseAll.Text = "全解除";
            this.ButtonReleaseAll.UseVisualStyleBackColor = true;
            this.ButtonReleaseAll.Click += new System.EventHandler(this.ButtonReleaseAll_Click);
            // 
            // SelectAllocationTargetDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 342);
            this.Controls.Add(this.ListView);
            this.Controls.Add(this.FlowLayoutPanelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new System.Drawing.Size(440, 380);
            this.Name = "SelectAllocationTargetDialog";
            this.StatusBarVisible = false;
            this.Text = "配賦対象科目の選択";
            this.Controls.SetChildIndex(this.FlowLayoutPanelButton, 0);
            this.Controls.SetChildIndex(this.ListView, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanelButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
