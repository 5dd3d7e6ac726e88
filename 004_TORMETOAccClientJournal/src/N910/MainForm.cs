/*
 * Main form of the budget report input screen; this partial holds the designer controls, the
 * option flags and the base-form lifecycle overrides. InitializeControlsCore runs InitControls and
 * queues focus and launch-time locking until masters load. RetrieveCondition copies the date and
 * budget number into Controller.Condition, and ValidateConditionControls checks the
 * management/department codes. FinishSetting picks a tab and row for a launch-specified item,
 * rebuilds the table through InitializeMainView, fills it from ViewDocument and warns about
 * mismatched items. BeforeClosing offers to save and checks divert amounts, and OnClosed calls
 * back the launching client and saves the profile. TargetCellNames and GetRowCopyData supply
 * row-copy text using GetNormalRowCopyData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Services;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 予算報告書入力画面（科目別入力）メインフォームの表示機能を提供します。
    /// </summary>
    public partial class MainForm : TORMETO.Acc.ClTools.ReportOutputMainFormBase
    {
        /// <summary>
        /// 入力ロック時のメッセージ用文言です。
        /// </summary>
        private const string InputLockMessage = "この{0}に対する入力権限がないため編集できません。";

        /// <summary>
        /// 各科目が入力可能か判断を行う際のメッセージ用文言です。
        /// </summary>
        private const string ExistValidInputLockMessage = "入力権限がない{0}が存在するため編集できません。";

        /// <summary>
        /// 承認済みのロック時のメッセージ用文言です。
        /// </summary>
        private const string ApprovalLockMessage = "この予算は承認済みのため編集・削除できません。";

        /// <summary>
        /// 部門に条件がない時に、予算金額が編集不可の場合のメッセージ文言です。
        /// </summary>
        private const string NotMgrBuCalcMessage = "{0}を指定しない集計では予算金額の入力は行えません。備考の入力は行えます。";

        /// <summary>
        /// 部門に集約条件がある時に、予算金額が編集不可の場合のメッセージ文言です。
        /// </summary>
        private const string MgrBuGroupCalcMessage = "{0}を指定した集計では予算金額の入力は行えません。備考の入力は行えます。";

        /// <summary>
        /// 次ページと前ページを表す番兵文字列
        /// </summary>
        private const string PaperIndexNodeText_出力レイアウト対象外 = "※出力レイアウト対象外";

        /// <summary>
        /// Control fields assigned by InitializeComponent. Several of them (menu items, function
        /// commands, the NV tab) are removed at run time by the initialization partial, depending
        /// on program and product type.
        /// </summary>
        private TORMETO.Controls.TormetoPanel PanelMain;
        private TORMETO.Controls.TormetoTabControl TabControl;
        private System.Windows.Forms.TabPage TabPageNV;
        private TORMETO.Acc.UIParts.TreeTable.AccTreeTable TreeTable;
        private System.Windows.Forms.TabPage TabPageIE;
        private TORMETO.Controls.TormetoPanel PanelCondition;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxNumber;
        private TORMETO.Acc.UIParts.Date.AccLabeledDate DateBudget;
        private TORMETO.Controls.TormetoButton ButtonTotal;
        private TORMETO.Acc.UIParts.Label.AccHeaderLabel HeaderLabel;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolItemClose;
        private System.Windows.Forms.ToolStripSeparator ToolItemSaveSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemSave;
        private System.Windows.Forms.ToolStripSeparator ToolItemPrintSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemPrint;
        private System.Windows.Forms.ToolStripSeparator ToolItemTotalSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemTotal;
        private System.Windows.Forms.ToolStripSeparator ToolItemNotesSettingSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemNotesSetting;
        private System.Windows.Forms.ToolStripButton ToolItemMonthlyBudgetInput;
        private System.Windows.Forms.ToolStripSeparator ToolItemHelpSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemHelp;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem FileItemSave;
        private System.Windows.Forms.ToolStripSeparator FileItemPrintSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileItemPrint;
        private System.Windows.Forms.ToolStripSeparator FileItemCloseSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditItemTotal;
        private System.Windows.Forms.ToolStripSeparator EditItemStringSearchSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemStringSearch;
        private System.Windows.Forms.ToolStripSeparator EditItemDeleteSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemDelete;
        private System.Windows.Forms.ToolStripSeparator EditItemDistributionModeSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemDistributionMode;
        private System.Windows.Forms.ToolStripMenuItem EditItemAverage;
        private System.Windows.Forms.ToolStripMenuItem EditItemSeason;
        private System.Windows.Forms.ToolStripSeparator EditItemBudgetAutoCopySeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemBudgetAutoCopy;
        private System.Windows.Forms.ToolStripSeparator EditItemBudgetAllCopySeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemBudgetAllCopy;
        private System.Windows.Forms.ToolStripSeparator EditItemCutSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemPaste;
        private System.Windows.Forms.ToolStripSeparator EditItemRowCopySeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemRowCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemAll;
        private System.Windows.Forms.ToolStripSeparator EditItemReferenceSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemReference;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewItemActiveMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpItemKeyword;
        private System.Windows.Forms.ContextMenuStrip ContextMenuMain;
        private System.Windows.Forms.ToolStripMenuItem ContextItemRowCopy;
        private System.Windows.Forms.ToolStripMenuItem ContextItemAll;
        private System.Windows.Forms.ToolStripSeparator ContextItemDeleteSeparator;
        private System.Windows.Forms.ToolStripMenuItem ContextItemDelete;
        private System.Windows.Forms.ToolStripSeparator ContextItemNotesSettingSeparator;
        private System.Windows.Forms.ToolStripMenuItem ContextItemNotesSetting;
        private System.Windows.Forms.ToolStripMenuItem ContextItemMonthlyBudgetInput;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private TORMETO.Controls.TormetoCommandItem CommandSave;
        private TORMETO.Controls.TormetoCommandItem CommandPrint;
        private TORMETO.Controls.TormetoCommandItem CommandClose;
        private TORMETO.Controls.TormetoCommandItem CommandRefresh;
        private TORMETO.Controls.TormetoCommandItem CommandCut;
        private TORMETO.Controls.TormetoCommandItem CommandCopy;
        private TORMETO.Controls.TormetoCommandItem CommandPaste;
        private TORMETO.Controls.TormetoCommandItem CommandRowCopy;
        private TORMETO.Controls.TormetoCommandItem CommandSelectAll;
        private TORMETO.Controls.TormetoCommandItem CommandRefer;
        private TORMETO.Controls.TormetoCommandItem CommandVerticalMovement;
        private TORMETO.Controls.TormetoCommandItem CommandHorizontalMovement;
        private TORMETO.Controls.TormetoCommandItem CommandActiveMenu;
        private TORMETO.Controls.TormetoCommandItem CommandHelpContents;
        private TORMETO.Controls.TormetoCommandItem CommandHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandHelpKeyword;
        private TORMETO.Controls.TormetoCommandItem CommandDistributionMode;
        private TORMETO.Controls.TormetoCommandItem CommandAverage;
        private TORMETO.Controls.TormetoCommandItem CommandSeason;
        private TORMETO.Controls.TormetoCommandItem CommandTotal;
        private System.Windows.Forms.ToolStripMenuItem SettingItemMonthlyBudgetInput;
        private System.Windows.Forms.ToolStripSeparator EditItemChangeBudgetDateSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemChangeBudgetDate;
        private System.Windows.Forms.ToolStripMenuItem EditItemNvToIe;
        private System.Windows.Forms.ToolStripMenuItem EditItemIeToNv;
        private System.Windows.Forms.ToolStripMenuItem EditItemNone;
        private System.Windows.Forms.ToolStripSeparator EditItemBudgetCopySeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemBudgetCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemFirstBudgetCopy;
        private System.Windows.Forms.ToolStripMenuItem EditItemFinalBudgetCopy;
        private System.Windows.Forms.ToolStripSeparator ToolItemStringSearchSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemStringSearch;
        private System.Windows.Forms.ToolStripSeparator ToolItemDeleteSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemDelete;
        private TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting LabeledCodeSettingMgrBu;
        private TORMETO.Controls.TormetoCommandItem CommandStringSearch;
        private TORMETO.Controls.TormetoCommandItem CommandDelete;
        private TORMETO.Controls.TormetoCommandItem CommandDistributionNone;
        private TORMETO.Controls.TormetoCommandItem CommandBudgetCopy;
        private TORMETO.Controls.TormetoCommandItem CommandFirstBudgetCopy;
        private TORMETO.Controls.TormetoCommandItem CommandFinalBudgetCopy;
        private TORMETO.Controls.TormetoCommandItem CommandBudgetAutoCopy;
        private TORMETO.Controls.TormetoCommandItem CommandNvToIe;
        private TORMETO.Controls.TormetoCommandItem CommandIeToNv;
        private TORMETO.Controls.TormetoCommandItem CommandBudgetAllCopy;
        private TORMETO.Controls.TormetoCommandItem CommandChangeBudgetDate;
        private TORMETO.Controls.TormetoCommandItem CommandNotesSetting;
        private TORMETO.Controls.TormetoCommandItem CommandNotesCopy;
        private TORMETO.Controls.TormetoCommandItem CommandMonthlyBudgetInput;
        private TORMETO.Controls.TormetoFunctionCommand FunctionHelpContents;
        private TORMETO.Controls.TormetoFunctionCommand FunctionChangeBudgetDate;
        private TORMETO.Controls.TormetoFunctionCommand FunctionBudgetMonthlyInput;
        private TORMETO.Controls.TormetoFunctionCommand FunctionActiveMenu;
        private TORMETO.Controls.TormetoFunctionCommand FunctionRefresh;
        private TORMETO.Controls.TormetoFunctionCommand FunctionDelete;
        private TORMETO.Controls.TormetoFunctionCommand FunctionReference;
        private TORMETO.Controls.TormetoFunctionCommand FunctionPrint;
        private TORMETO.Controls.TormetoFunctionCommand FunctionSave;
        private TORMETO.Controls.TormetoFunctionCommand FunctionClose;
        private TORMETO.Acc.UIParts.TreePanel.AccPaperIndexPanel PaperIndexPanel;
        private TORMETO.Controls.TormetoPanel PanelSub;
        private System.Windows.Forms.ToolStripSeparator EditItemNotesSettingSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditItemNotesSetting;
        private System.Windows.Forms.ToolStripMenuItem EditItemNotesCopy;
        private TORMETO.Controls.TormetoCommandItem CommandDetailsShow;
        private System.Windows.Forms.ToolStripSeparator ViewItemDetailsShowSeparator;
        private System.Windows.Forms.ToolStripMenuItem ViewItemDetailsShow;
        private TORMETO.Controls.TormetoCommandItem CommandIsDistributionModeChangeByConfirming;
        private System.Windows.Forms.ToolStripSeparator SettingItemIsDistributionModeChangeByConfirmingSeparator;
        private System.Windows.Forms.ToolStripMenuItem SettingItemIsDistributionModeChangeByConfirming;

        /// <summary>
        /// 明細表示フラグを設定、取得するプロパティを取得、設定します。
        /// </summary>
        public bool DetailsShow
        {
            get
            {
                return this.m_DetailsShow;
            }
            set
            {
                // The value is written only when it changes, and the command's check mark follows
                // it. The table is not rebuilt here, so callers must rebuild the view for the
                // details column to appear or disappear.
                if (this.DetailsShow != value)
                {
                    this.m_DetailsShow = value;
                    this.CommandDetailsShow.Checked = value;
                }
            }
        }

        /// <summary>
        /// 明細表示フラグです。
        /// </summary>
        private bool m_DetailsShow;

        /// <summary>
        /// 除外科目転送確認を行うか設定、取得するプロパティを取得、設定します。
        /// </summary>
        public bool IsDistributionModeChangeByConfirming
        {
            get
            {
                return this.m_IsDistributionModeChangeByConfirming;
            }
            set
            {
                // The same change-only pattern keeps the confirmation flag and its command check
                // mark in step.
                if (this.IsDistributionModeChangeByConfirming != value)
                {
                    this.m_IsDistributionModeChangeByConfirming = value;
                    this.CommandIsDistributionModeChangeByConfirming.Checked = value;
                }
            }
        }

        /// <summary>
        /// 除外科目転送確認を行うか否か
        /// </summary>
        private bool m_IsDistributionModeChangeByConfirming = true;

        /// <summary>
        /// 表示呼び出し時に再描画を行うかのフラグです。
        /// </summary>
        private bool m_IsRefresh;

        /// <summary>
        /// コントローラーをこの画面用にキャストして取得、設定します。
        /// </summary>
        public new Controller Controller
        {
            get
            {
                // A direct cast, so a base controller of another type throws InvalidCastException
                // instead of returning null.
                return (Controller)base.Controller;
            }
            set
            {
                base.Controller = value;
            }
        }
        public bool ItemizeCopyRem { get; set; }
        public bool FirstCopyDistribution { get; set; }
        public bool FirstCopyItemize { get; set; }
        public bool FirstCopyNotes { get; set; }
        public bool FinalCopyDistribution { get; set; }
        public bool FinalCopyItemize { get; set; }
        public bool FinalCopyNotes { get; set; }

        /// <summary>
        /// 選択されている予算番号情報を取得します。
        /// </summary>
        private BEBudgetGetNumberDate SelectedBudgetGetNumberDate
        {
            get
            {
                // Returns null when nothing is selected. Selected items are expected to be
                // BudgetGetNumberDateInfo, and any other item type fails the cast.
                if (this.ComboBoxNumber.SelectedItem == null)
                {
                    return null;
                }
                return ((BudgetGetNumberDateInfo)this.ComboBoxNumber.SelectedItem).BudgetGetNumberDate;
            }
        }

        /// <summary>
        /// 値が変更されたかを取得、設定します。
        /// </summary>
        private bool IsChangedValue { get; set; }

        /// <summary>
        /// 前の行へ移動するかを取得、設定します。
        /// </summary>
        private bool IsMovePreviousLine { get; set; }

        /// <summary>
        /// 部門部コードセット用のコントロールを取得します。
        /// </summary>
        protected override TORMETO.Acc.UIParts.CondSetting.AccLabeledCodeSetting MgrBuLabeledCodeSetting
        {
            get
            {
                return this.LabeledCodeSettingMgrBu;
            }
        }

        /// <summary>
        /// タブコントロールを取得します。
        /// </summary>
        protected override TORMETO.Controls.TormetoTabControl MainTabControl
        {
            get
            {
                return this.TabControl;
            }
        }

        /// <summary>
        /// ビュードキュメントをこの画面用にキャストして取得します。
        /// </summary>
        protected new ViewDocument ViewDocument
        {
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// この画面のメインビューを取得するプロパティを実装します。
        /// </summary>
        protected override TORMETO.Controls.TormetoView MainTormetoView
        {
            get
            {
                return this.TreeTable;
            }
        }

        /// <summary>
        /// この画面のコマンドマネージャを取得するプロパティを実装します。
        /// </summary>
        protected override TORMETO.Controls.TormetoCommandManager MainCommandManager
        {
            get
            {
                return this.CommandManager;
            }
        }

        /// <summary>
        /// 予算報告書入力画面フォームを表示する新しいインスタンスを生成します。
        /// </summary>
        public MainForm()
            : base()
        {
            this.InitializeComponent();

            // The controller is created after InitializeComponent, once the components container
            // it receives exists.
            this.Controller = new Controller(this, this.components);
        }

        /// <summary>
        /// 一括のメニューコマンドを指定された時の動作を実装します。
        /// </summary>
        public override void OnEditTotal()
        {
            // Any edit in progress is ended and the date is disabled before the base bulk-edit
            // handling starts.
            this.Controller.EndModify();
            this.DateBudget.Enabled = false;
            base.OnEditTotal();
        }

        /// <summary>
        /// 最初のフォーカス位置の設定処理を実装します。
        /// </summary>
        protected override void FocusFirst()
        {
            this.MgrBuLabeledCodeSetting.Focus();
            this.MgrBuLabeledCodeSetting.Select();
        }

        /// <summary>
        /// 最初にフォーカスを設定すべきコントロールを初期設定します。
        /// </summary>
        private void InitializeFocusFirst()
        {
            // Picks the first focus in priority order: the department code when departments are
            // used, then the number combo box for revision/divert programs, and otherwise the
            // total button.
            if (this.Controller.UseBu)
            {
                this.MgrBuLabeledCodeSetting.SetFocus(CodeSetTypeEnum.Bu);

                return;
            }

            if (this.Controller.IsRevisionAndDivert)
            {
                this.ComboBoxNumber.Focus();
                this.ComboBoxNumber.Select();

                return;
            }

            this.ButtonTotal.Focus();
        }

        /// <summary>
        /// 画面の初期設定が完了した際の仕上げの動作処理を実装します。
        /// </summary>
        protected override void FinishSetting()
        {
            base.FinishSetting();

            // -1 means no launch-specified row was found; index is later used as the row of the
            // initial input frame.
            int index = -1;
            if (this.Controller.IsLaunchedByClient)
            {
                // When launched by another client with an item id triple, the NV list is searched
                // first and the IE list only if NV had no match. The tab is switched to the list
                // that matched, and this must happen before InitializeMainView because the layout
                // depends on the selected tab.
                if ((this.Controller.Condition).Kmk != 0
                    || (this.Controller.Condition).Hojo != 0
                    || (this.Controller.Condition).Sho != 0)
                {
                    var report = this.ViewDocument.BudgetReport;

                    if (report.NvBudgetKmkList != null)
                    {
                        index = report.NvBudgetKmkList.FindIndex(target => target.KmkId == (this.Controller.Condition).Kmk
                                                                    && target.CyuId == (this.Controller.Condition).Hojo
                                                                    && target.ShoId == (this.Controller.Condition).Sho);
                        if (0 <= index && (!ReferenceEquals(this.MainTabControl.SelectedTab, this.TabPageNV)))
                        {
                            this.MainTabControl.SelectedTab = this.TabPageNV;
                        }
                    }
                    if (index < 0 && report.IeBudgetKmkList != null)
                    {
                        index = report.IeBudgetKmkList.FindIndex(target => target.KmkId == (this.Controller.Condition).Kmk
                                                                        && target.CyuId == (this.Controller.Condition).Hojo
                                                                        && target.ShoId == (this.Controller.Condition).Sho);
                        if (0 <= index && (!ReferenceEquals(this.MainTabControl.SelectedTab, this.TabPageIE)))
                        {
                            this.MainTabControl.SelectedTab = this.TabPageIE;
                        }
                    }

                    // 科目の指定を再度行うとタブ移動で科目が絞り込めないので、科目ＩＤは0でクリアして再検索しない。
                    (this.Controller.Condition).Kmk = (this.Controller.Condition).Hojo = (this.Controller.Condition).Sho = 0;
                }
                else if (!string.IsNullOrEmpty((this.Controller.Condition).RemString1))
                {
                    var report = this.ViewDocument.BudgetReport;

                    if (report.NvBudgetKmkList != null)
                    {
                        // The name search uses the same NV-then-IE order, matching ItemName
                        // exactly against RemString1.
                        index = report.NvBudgetKmkList.FindIndex(target => target.ItemName.Equals((this.Controller.Condition).RemString1));
                        if (0 <= index && (!ReferenceEquals(this.MainTabControl.SelectedTab, this.TabPageNV)))
                        {
                            this.MainTabControl.SelectedTab = this.TabPageNV;
                        }
                    }
                    if (index < 0 && report.IeBudgetKmkList != null)
                    {
                        index = report.IeBudgetKmkList.FindIndex(target => target.ItemName.Equals((this.Controller.Condition).RemString1));
                        if (0 <= index && (!ReferenceEquals(this.MainTabControl.SelectedTab, this.TabPageIE)))
                        {
                            this.MainTabControl.SelectedTab = this.TabPageIE;
                        }
                    }

                    // 科目の指定を再度行うとタブ移動で科目が絞り込めないので、科目名はemptyでクリアして再検索しない。
                    (this.Controller.Condition).RemString1 = String.Empty;
                }
            }

            //目次ボタンの作成
            this.CreatePaperIndexNode(false);

            // The view is rebuilt after the tab has been chosen, because colours, the N930 footer
            // and IsIeBudgetKmk all depend on the selected tab.
            this.InitializeMainView();
            // This flag tells CreateDisplayTreeData which list (IE or NV) to turn into tree rows.
            this.ViewDocument.IsIeBudgetKmk = (object)this.MainTabControl.SelectedTab == (object)this.TabPageIE;
            this.TreeTable.TreeItems.AddRange(this.ViewDocument.CreateDisplayTreeData().ToArray());
            this.TreeTable.TabStop = true;
            this.TreeTable.InputFrameMode = true;
            // The input frame is set only when rows exist. It starts at the found row when one was
            // located, and at row 0 otherwise.
            if (this.TreeTable.DataRowCount > 0)
            {
                if ((this.Controller.IsLaunchedByClient) && (0 <= index))
                {
                    this.TreeTable.InputFrame = new Point(0, index);
                }
                else
                {
                    this.TreeTable.InputFrame = new Point(0, 0);
                }
            }

            this.TreeTable.Focus();
            this.TreeTable.Select();

            if (!this.Controller.IsLocked)
            {
                this.HeaderLabel.State = TORMETO.Acc.UIParts.Label.LabelStateType.Edit;
            }
            else
            {
                this.HeaderLabel.State = TORMETO.Acc.UIParts.Label.LabelStateType.EditModeLocked;
            }

            // Runs after the table is populated and the header state is set, so the budget number
            // display reflects the loaded data.
            this.UpdateBudgetNumber();

            // 費用科目で、見出科目に違う金額が入っているデータをメッセージ表示する
            var mismatchKmkList = this.ViewDocument.GetMismatchKmkList();
            // Items whose heading amounts disagree are listed in a single warning after loading;
            // loading itself is not stopped.
            if (0 < mismatchKmkList.Count)
            {
                string message = ExclamationMessage.GetMismatchKmk(mismatchKmkList, this.Controller.XComp.Comp.KmkCodeLength);
                TormetoMessageBox.ShowExclamation(this, message, this.Controller.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// 画面を消去する際の表示クリアを行う動作を実装します。
        /// </summary>
        protected override void ClearData()
        {
            base.ClearData();

            // The dirty flag is reset first, so clearing the screen cannot trigger the
            // unsaved-changes prompt in BeforeClosing.
            this.IsChangedValue = false;

            this.Controller.EndModify();
            // The edit session is ended and the lock released before the rows are removed, so
            // nothing stays locked for a cleared screen.
            this.Controller.Unlock();
            this.TreeTable.TabStop = false;
            this.TreeTable.TreeItems.Clear();
            this.HeaderLabel.LeftText = string.Empty;
            this.HeaderLabel.State = TORMETO.Acc.UIParts.Label.LabelStateType.None;
        }

        /// <summary>
        /// 表示時に抽出条件を表示する場合のコード取得条件設定処理を上書きします。
        /// </summary>
        public override void ShowCondition()
        {
            base.ShowCondition();

            // After the base shows the condition, the management/department code control is
            // refreshed from the selected data.
            this.SetSelectedDataMgrBuCodeSetting();
        }

        /// <summary>
        /// 画面のコントロールの初期設定処理を上書きします。
        /// </summary>
        protected override void InitializeControlsCore()
        {
            base.InitializeControlsCore();

            // 抽出項目の設定
            this.InitControls();

            // Queued until masters complete, because focus targets and enabled states depend on
            // controller settings that are only ready then. A client-launched screen locks its
            // condition controls so the passed condition cannot be changed.
            Action startPageAction = () =>
            {
                // 起動項目による画面制御
                if (this.Controller.IsLaunchedByClient)
                {
                    this.MgrBuLabeledCodeSetting.Enabled = false;
                    this.ComboBoxNumber.Enabled = false;
                    this.DateBudget.Enabled = false;
                }

                this.InitializeFocusFirst();
            };

            base.MasterCompletedAcion(startPageAction);
        }

        /// <summary>
        /// メインビューの表示を初期化する動作を上書きします。
        /// </summary>
        protected override void InitializeMainView()
        {
            // All four column collections and the custom rows are cleared before rebuilding. The
            // order base, header, body, footer, custom rows is followed by UpdateTable to apply
            // the new layout.
            base.InitializeMainView();

            this.TreeTable.CustomRows.Clear();
            this.TreeTable.HeadColumns.Clear();
            this.TreeTable.BodyColumns.Clear();
            this.TreeTable.FootColumns.Clear();

            this.InitializeTreeTableBase();

            this.InitializeTreeTableHeader();

            this.InitializeTreeTableBody();

            this.InitializeTreeTableFooter();

            this.InitializeCustomRow();

            this.TreeTable.UpdateTable();
        }

        /// <summary>
        /// 抽出条件の取得設定を行う処理を上書きします。
        /// </summary>
        protected override void RetrieveCondition()
        {
            base.RetrieveCondition();

            // 抽出条件クラスへのバインド
            this.BindBudgetControlToEntity();
        }

        /// <summary>
        /// コントロールの抽出条件クラスへのバインド処理を行うメソッドを実装します。
        /// </summary>
        private void BindBudgetControlToEntity()
        {
            // 指定年月
            this.Controller.Condition.BudgetDate = (IntDate)this.DateBudget.Date;
            // The budget number is taken from the combo box only for revision/divert programs with
            // a selection; otherwise the condition's previous number is kept.
            if(this.Controller.IsRevisionAndDivert && this.SelectedBudgetGetNumberDate != null)
            {
                this.Controller.Condition.BudgetNumber = this.SelectedBudgetGetNumberDate.BudgetNumber;
            }
        }

        /// <summary>
        /// 対象となるコントロールの設定値のバリデーション処理を実装します。
        /// </summary>
        /// <returns>バリデーション処理の結果（true:設定値正常、false:設定値異常）を返します。</returns>
        protected override bool ValidateConditionControls()
        {
            // Validation is skipped for client launches, because the condition controls are
            // disabled and the condition comes from the caller.
            if (this.Controller.IsLaunchedByClient)
            {
                return true;
            }

            if (!base.ValidateConditionControls())
            {
                return false;
            }

            // On an invalid management/department code, focus goes back to the code control so the
            // user can correct it.
            if (!this.Controller.ValidateMgrBu(this, this.MgrBuLabeledCodeSetting.MgrCodeText, this.MgrBuLabeledCodeSetting.BuCodeText))
            {
                this.MgrBuLabeledCodeSetting.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 画面を閉じる直前に表示を行う処理を上書きします。（true:表示、false:キャンセルを返します）
        /// </summary>
        /// <returns>表示を行わない場合（true:表示、false:キャンセル）を返します。</returns>
        protected override bool BeforeClosing()
        {
            // With unsaved changes, Yes saves and keeps the form open if the save fails, No closes
            // without saving, and Cancel keeps it open.
            if (this.IsChangedValue)
            {
                switch (TormetoMessageBox.Show(this, "編集中の内容は未登録です。登録してもよろしいですか？", this.Controller.ClientInfo.Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // 「はい(Y)」を押された場合には保存を行う
                        if (!this.Save())
                        {
                            return false;
                        }
                        break;
                    case DialogResult.No:
                        // 「いいえ(I)」を押された場合には何も行わない
                        break;
                    case DialogResult.Cancel:
                        // 「中止」を押された場合には閉じない
                        return false;
                }
            }

            // 科目振替範囲のチェック
            if (this.CheckDivertMoney())
            {
                return false;
            }

            return base.BeforeClosing();
        }

        /// <summary>
        /// フォームが閉じられた後に発生するイベントの発火部を上書きします。
        /// </summary>
        /// <param name="e">イベント引数の値</param>
        protected override void OnClosed(EventArgs e)
        {
            // コールバック関数の呼び出し
            if (this.Controller.IsLaunchedByClient)
            {
                // The launching client is called back with KickConditionEx only when the form was
                // client-launched and a callback is configured. The profile is saved after
                // base.OnClosed.
                if (this.Controller.IsCallbackClient)
                {
                    this.Controller.ClientInfo.CallbackClient(this.Controller.KickConditionEx);
                }
            }

            base.OnClosed(e);
            this.Controller.SaveProfile();
        }

        /// <summary>
        /// 行が選択されたときに伝票タイトルにコピーする対象のセル名を取得する。
        /// </summary>
        /// <returns>対象のセル名</returns>
        protected override List<string> TargetCellNames()
        {
            // The order must match the body column order for each program. For example, N920
            // yields CellName, CellCode, CellBeforeMoney, CellMoney, CellAfterMoney,
            // CellDistributionType, then CellDetails if shown, then CellNotes.
            List<string> copyCellNames = new List<string>();

            copyCellNames.Add("CellName");
            copyCellNames.Add("CellCode");
            if (this.Controller.ClientInfo.ProgramId == "N910")
            {
                copyCellNames.Add("CellMoney");
            }
            else if (this.Controller.ClientInfo.ProgramId == "N940")
            {
                copyCellNames.Add("CellMoney");
                copyCellNames.Add("CellBeforeMoney");
                copyCellNames.Add("CellAfterMoney");
            }
            else
            {
                copyCellNames.Add("CellBeforeMoney");
                copyCellNames.Add("CellMoney");
                copyCellNames.Add("CellAfterMoney");
            }
            copyCellNames.Add("CellDistributionType");

            // 明細表示している場合
            if (this.DetailsShow)
            {
                copyCellNames.Add("CellDetails");
            }

            // 備考
            copyCellNames.Add("CellNotes");

            return copyCellNames;
        }

        /// <summary>
        /// 行複写押下時の共通処理
        /// </summary>
        /// <param name="rowIndex">行位置</param>
        /// <param name="targetCellNames">複写対象の列情報</param>
        /// <returns>複写対象の列ごとの値(string型)のリスト</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Returns an empty list when the row is not an open tree item or its Tag is not a
            // BEBudgetKmk. Otherwise it returns one string per requested cell, in the order given.
            List<string> result = new List<string>();

            AccTreeData item = this.TreeTable.GetOpenTreeData(rowIndex);
            if (item == null)
            {
                return result;
            }

            BEBudgetKmk budget = item.Tag as BEBudgetKmk;
            if (budget == null)
            {
                return result;
            }

            targetCellNames.ForEach(cellName =>
            {
                KeyValuePair<string, int> normalRowCopyData = GetNormalRowCopyData(rowIndex, cellName, budget);

                string copyText = normalRowCopyData.Key;
                // Value is the mask width from GetNormalRowCopyData, not a decimal count. For a
                // reference-locked row, CellMoney copies as twelve asterisks.
                int decimalCount = normalRowCopyData.Value;

                copyText = AdjustCopyData(budget, copyText, decimalCount);

                // The indent text is added after masking, so even a masked name keeps its
                // indentation prefix.
                if (cellName == "CellName")
                {
                    copyText = string.Format("{0}{1}"
                                             , TermTool.GetEnumFieldText(budget.IndentCount.GetType(), budget.IndentCount)
                                             , copyText);
                }
                result.Add(copyText);
            });
            return result;
        }
    }
}
