/*
 * Lets the user pick a set of entries of one record kind from ConditionData, chosen by the
 * DialogType passed to the constructor, and returns the choice through SelectedType and
 * SelectedIdList. The constructor builds the sort-order menu, and OnLoad tags the list columns,
 * drops the kana column for the cash-flow and financing kinds, and loads profile settings.
 * OnCreateControl then counts the records on offer, closes at once when there are none, and
 * otherwise sets up the radio buttons, combo box and title. On close, a Cancel result restores the
 * starting SelectedType, and OnClosed saves profile settings. ConditionData has to be set before
 * the dialog is created.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AccMultiSelectRefDialog : TormetoDialog
    {
        /// <summary>
        /// Profile keys; the three width keys are stored in column Tags by OnLoad before
        /// LoadProfileSettings runs.
        /// </summary>
        private const string KeyWindowSize = "WindowSize";
        private const string KeyColumnCodeWidth = "ColumnCodeWidth";
        private const string KeyColumnNameWidth = "ColumnNameWidth";
        private const string KeyColumnKanaWidth = "ColumnKanaWidth";
        private const string KeySortColumnIndex = "SortColumnIndex";
        private const string KeyIsContainPartly = "IsContainPartly";
        private bool m_IsInitializing = false;
        /// <summary>
        /// Not read or written anywhere in the code shown here.
        /// </summary>
        private int m_SearchTextCount;
        private bool m_IsNecessaryInit = true;
        /// <summary>
        /// Copied from the client process when ClientProcess is set; it keeps its old value if null
        /// is assigned.
        /// </summary>
        private DatabaseCollationType m_Collation;
        private OutputSpecifyListViewSorter m_ListViewSorter = new OutputSpecifyListViewSorter();
        private IClientProcess m_ClientProcess;
        /// <summary>
        /// The column the list is sorted by; it starts as the first column, matching the checked
        /// "code" menu item built in the constructor.
        /// </summary>
        private ColumnHeader m_SortColumn;
        /// <summary>
        /// Reset to the default cursor on every load.
        /// </summary>
        private Cursor m_PreCursor;
        private bool m_Bootup;
        private bool m_IsFirst;
        /// <summary>
        /// The SelectedType that OnFormClosing puts back when the dialog is cancelled.
        /// </summary>
        private SelectType m_BootupSelectType;
        private IContainer components;
        private TormetoMultiRadioButton MultiRadioButton;
        private TormetoListView ListView;
        private ToolStrip ToolStrip;
        private ToolStripDropDownButton ToolStripDropDownButtonSortOrder;
        private TormetoToolStripTextBox FindToolStripTextBox;
        private ColumnHeader ColumnHeaderCode;
        private ColumnHeader ColumnHeaderKana;
        private ColumnHeader ColumnHeaderName;
        private TormetoCheckBox CheckBoxContainPartly;
        private TableLayoutPanel tableLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabeledComboBox LabeledComboBoxReserveKmkHojoName;

        public AccMultiSelectRefDialog(OutputSpecifyDialogTypeEnum dialogType)
        {
            // The sort menu is built here, so the kana entry is left out for the two kinds whose
            // kana column OnLoad removes. For those kinds the menu has two items instead of three.
            this.InitializeComponent();
            this.m_IsFirst = true;
            this.DialogType = dialogType;
            this.SelectedIdList = new List<int>();
            this.SpecifyEnabledList = new List<bool>();
            this.IsShowGroup = false;
            // The code item starts checked because m_SortColumn is set to the first column at the
            // end of the constructor.
            ToolStripMenuItem item = new ToolStripMenuItem("コード");
            item.Tag = this.ColumnHeaderCode;
            item.Checked = true;
            this.ToolStripDropDownButtonSortOrder.DropDownItems.Add(item);
            if ((this.DialogType != OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify) && (this.DialogType != OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify))
            {
                item = new ToolStripMenuItem("ｶﾅ索引");
                item.Tag = this.ColumnHeaderKana;
                this.ToolStripDropDownButtonSortOrder.DropDownItems.Add(item);
            }
            item = new ToolStripMenuItem("名称");
            item.Tag = this.ColumnHeaderName;
            this.ToolStripDropDownButtonSortOrder.DropDownItems.Add(item);
            // When the search box signals a stop, its text is cleared.
            this.FindToolStripTextBox.TextBox.StopSearch += (sender, args) => this.FindToolStripTextBox.Text = string.Empty;
            this.m_SortColumn = this.ListView.Columns[0];
        }

        /// <summary>
        /// Reads the check box live each time, so it always reflects the current state of the
        /// partial-match option.
        /// </summary>
        private bool IsContainPartly
        {
            get
            {
                return this.CheckBoxContainPartly.Checked;
            }
        }

        public OutputSpecifyDialogTypeEnum DialogType { get; set; }

        /// <summary>
        /// Only the getter is public; the lists are created once in the constructor, so callers
        /// fill or read the same instances.
        /// </summary>
        public List<bool> SpecifyEnabledList { get; private set; }

        public SelectType SelectedType { get; set; }

        public List<int> SelectedIdList { get; private set; }

        public short SelectedReserveKmkNameOrderNumber { get; set; }

        public ConditionData ConditionData { get; set; }

        public bool IsCommonHojoMode { get; set; }

        public bool IsHojoSimpleMode { get; set; }

        public bool IsShowGroup { get; set; }

        /// <summary>
        /// Setting a client process also caches its collation in m_Collation. A null value is
        /// stored, but the cached collation is left unchanged.
        /// </summary>
        public IClientProcess ClientProcess
        {
            get
            {
                return this.m_ClientProcess;
            }

            set
            {
                this.m_ClientProcess = value;

                if (this.m_ClientProcess != null)
                {
                    this.m_Collation = this.m_ClientProcess.CallReceiver.Collation;
                }
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid. When set, these filters narrow the records
        /// counted in OnCreateControl, and only for their matching kinds.
        /// </summary>
        [Browsable(false)]
        public Predicate<BEKmk> PredicateKmk { get; set; }

        [Browsable(false)]
        public Predicate<BEBu> PredicateBu { get; set; }

        [Browsable(false)]
        public Predicate<BECashFlowItem> PredicateCashFlowItem { get; set; }

        [Browsable(false)]
        public Predicate<BEFinancingItem> PredicateFinancingItem { get; set; }

        /// <summary>
        /// Both lists are emptied before base.OnLoad, so a dialog that is shown again starts with
        /// no stale rows or groups.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.m_PreCursor = Cursors.Default;

            if (this.m_Bootup == false)
            {
                this.m_Bootup = true;
            }

            this.ListView.Groups.Clear();
            this.ListView.Items.Clear();
            base.OnLoad(e);
            // Columns are tagged before LoadProfileSettings is called at the end of this method.
            // Each tag is one of the width key constants.
            this.ListView.Columns[0].Tag = KeyColumnCodeWidth;

            // For the cash-flow and financing kinds the kana column is removed, which moves the
            // name column from index 2 to index 1. That is why the name key goes on Columns[1] in
            // that branch.
            if ((this.DialogType != OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify) && (this.DialogType != OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify))
            {
                this.ListView.Columns[1].Tag = KeyColumnKanaWidth;
                this.ListView.Columns[2].Tag = KeyColumnNameWidth;
            }
            else
            {
                this.ListView.Columns.Remove(this.ColumnHeaderKana);
                this.ListView.Columns[1].Tag = KeyColumnNameWidth;
            }

            // The owner's font is taken over only for resizable borders, and only when
            // GetBaseOwner finds an owner form.
            if ((this.FormBorderStyle == FormBorderStyle.Sizable) || (this.FormBorderStyle == FormBorderStyle.SizableToolWindow))
            {
                Form owner = this.GetBaseOwner();

                if (owner != null)
                {
                    this.Font = owner.Font;
                    this.ToolStrip.Font = owner.Font;
                }
            }

            this.LoadProfileSettings();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // The guard skips all work when the handle has not been created or the form is already
            // disposed.
            if ((this.IsHandleCreated == true) && (this.IsDisposed == false))
            {
                if (this.m_Bootup == false)
                {
                    this.m_Bootup = true;
                }

                // count stays 0 for any DialogType not handled below. Such a dialog therefore hits
                // the empty check and closes.
                int count = 0;
                List<BEBu> buList;
                List<BEKmk> kmkList;
                switch (this.DialogType)
                {
                    case OutputSpecifyDialogTypeEnum.BuOutputSpecify:
                        // With a filter set, only matching records count. For example, a filter
                        // that matches 3 of 10 entries in BuList gives a count of 3.
                        if (this.PredicateBu != null)
                        {
                            buList = this.ConditionData.BuList.FindAll(this.PredicateBu);
                            if (buList != null)
                            {
                                count = buList.Count;
                            }
                        }
                        else
                        {
                            count = this.ConditionData.BuList.Count;
                        }

                        break;
                    case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:
                        if (this.PredicateKmk != null)
                        {
                            kmkList = this.ConditionData.KmkList.FindAll(this.PredicateKmk);
                            if (kmkList != null)
                            {
                                count = kmkList.Count;
                            }
                        }
                        else
                        {
                            count = this.ConditionData.KmkList.Count;
                        }

                        break;
                    case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:
                    case OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo:
                        // Simple mode picks between the common and the regular simple lists. For
                        // example, IsHojoSimpleMode true with IsCommonHojoMode false counts
                        // HojoSimpleList. When simple mode is off, the full HojoList is counted.
                        if (this.IsHojoSimpleMode)
                        {
                            if (this.IsCommonHojoMode)
                            {
                                count = this.ConditionData.CommonHojoSimpleList.Count;
                            }
                            else
                            {
                                count = this.ConditionData.HojoSimpleList.Count;
                            }
                        }
                        else
                        {
                            count = this.ConditionData.HojoList.Count;
                        }

                        break;
                    case OutputSpecifyDialogTypeEnum.TransferSpecify:
                        count = this.ConditionData.TransferList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                        count = this.ConditionData.BuGroupList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                        count = this.ConditionData.RemList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                        count = this.ConditionData.AutoList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                        count = this.ConditionData.ReserveList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                        count = this.ConditionData.AllocationPatternList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                        count = this.ConditionData.JournalErrorMessageList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                        count = this.ConditionData.ForeignCurrencyList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                        if (this.PredicateCashFlowItem != null)
                        {
                            count = this.ConditionData.CashFlowItemList.FindAll(this.PredicateCashFlowItem).Count;
                        }
                        else
                        {
                            count = this.ConditionData.CashFlowItemList.Count;
                        }

                        break;
                    case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                        if (this.PredicateFinancingItem != null)
                        {
                            count = this.ConditionData.FinancingItemList.FindAll(this.PredicateFinancingItem).Count;
                        }
                        else
                        {
                            count = this.ConditionData.FinancingItemList.Count;
                        }

                        break;
                    case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                        count = this.ConditionData.AllocationCalculatedItemList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                        count = this.ConditionData.AllocationBasisList.Count;
                        break;
                    case OutputSpecifyDialogTypeEnum.TaxClassRefDialog:
                        count = this.ConditionData.TaxClassList.Count;
                        break;
                }

                // With nothing to show, the user gets an information message and the dialog
                // closes. The early return skips the initialisation and title below.
                if (count == 0)
                {
                    TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                    this.Close();
                    return;
                }

                // These two setups run only once at least one record exists.
                this.InitMultiRadioButton();
                this.InitializeReserveKmkHojoComboBox();

                // Kinds that share a title fall through to the same assignment. A kind with no
                // case here keeps its current Text.
                switch (this.DialogType)
                {
                    case OutputSpecifyDialogTypeEnum.BuOutputSpecify:
                        this.Text = "出力部門指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.KmkOutputSpecify:
                        this.Text = "出力科目指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.HojoOutputSpecify:
                        this.Text = "出力補助指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.HojoOutputSpecifyOnlyHojo:
                        this.Text = "出力補助指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.TransferSpecify:
                        this.Text = "出力振込先指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.BuGroupSpecify:
                        this.Text = "出力部門グループ指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.RemOutputSpecify:
                        this.Text = "出力摘要文指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.AutoOutputSpecify:
                        this.Text = "出力自動仕訳指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.ReserveOutputSpecify:
                        this.Text = "出力予約伝票指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.AllocationPatternOutputSpecofy:
                        this.Text = "出力配賦パターン指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.JournalErrorMessageOutputSpecify:
                        this.Text = "出力伝票エラーメッセージ指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.ForeignCurrencyOutputSpecify:
                        this.Text = "出力外貨指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.CashFlowItemOutputSpecify:
                    case OutputSpecifyDialogTypeEnum.FinancingItemOutputSpecify:
                        this.Text = "出力計算項目指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.AllocationCalculatedItemOutputSpecify:
                        this.Text = "出力実績計算項目指定";
                        break;
                    case OutputSpecifyDialogTypeEnum.AllocationBasisOutputSpecify:
                        this.Text = "出力部門配賦基準指定";
                        break;
                }

                // Focus starts on the radio buttons.
                this.MultiRadioButton.Focus();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A cancelled dialog gives back the selection type it started with, so any change the
            // user made is discarded.
            if (this.DialogResult == DialogResult.Cancel)
            {
                this.SelectedType = this.m_BootupSelectType;
            }

            base.OnFormClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Settings are saved whatever the dialog result, and before base.OnClosed runs.
            this.SetProfileSettings();
            base.OnClosed(e);
        }
    }
}
