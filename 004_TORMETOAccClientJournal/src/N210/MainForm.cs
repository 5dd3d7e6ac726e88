/*
 * Builds the entry screen for allocation slips and moves allocation data between a controller and
 * its controls. The constructor creates a Controller bound to this form, which the Controller
 * property later casts back. On load, the form sets the journal class and initializes the
 * controller. It then either locks cells for a slip opened from a client or prepares a new slip,
 * and finally fits the scrollable panel to the table's minimum height. After the form is shown, it
 * may open the allocation condition dialog and, for a new slip, the destination dialog.
 * InitializeFormItemValues copies an allocation entity into the date, a cloned detail list and the
 * table, locking and masking everything for temporary slips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.EBTool;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Date;

namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// 配賦伝票入力画面
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// In design mode the constructor returns at once, so no components, controller or
        /// definition objects are created. Otherwise it builds the controls and turns off the base
        /// focus-on-shown flag, because OnShown calls FocusFirst itself and only for a new slip. It
        /// marks LabeledDate as the first control to focus and then creates the controller and the
        /// two definition objects.
        /// </summary>
        public MainForm()
        {
            if (DesignMode) return;

            InitializeComponent();
            IsFocusFirstByShown = false;
            FirstFocusControl = LabeledDate;

            // The Controller property casts base.Controller back to Controller, so this assignment
            // must come before any use of that property, including the calls in OnLoad.
            base.Controller = new Controller( this );
            // Both readonly definition fields are assigned only here, one instance of each class,
            // so they live as long as the form.
            m_DrDefine = new DrDefineClass();
            m_CrDefine = new CrDefineClass();

        }

        #region ■プロパティーおよびフィールド定義

        /// <summary>
        /// Holds the allocation detail rows on screen. InitializeFormItemValues clears it and
        /// refills it with the results of Clone on each of the entity's items, so the entity's own
        /// item objects are not placed here. Its Count becomes the destination table's
        /// DataRowCount.
        /// </summary>
        private List<BEInputSlipAllocationData> m_DataList
            = new List<BEInputSlipAllocationData>();
        private string m_NextCellName
            = string.Empty;
        /// <summary>
        /// The three flags are combined with bitwise OR, so the initial value carries all three
        /// causes at once.
        /// </summary>
        private ValidatingCause m_ValidatingCause
            = ValidatingCause.CommandEventArgs | ValidatingCause.CommandItemOpenEventArgs | ValidatingCause.JournalClassChange;
        private bool m_NotShowAuto; //入力支援表示なし状態の判定に用いる
        private readonly IDrCrDefine m_DrDefine;
        private readonly IDrCrDefine m_CrDefine;
        private bool m_IsUpKeyByFocusChanged;
        private bool m_IsDownKeyByFocusChanged;

        // 画面部品
        private System.ComponentModel.IContainer components;
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandItemSave;
        private TormetoCommandItem CommandItemBefore;
        private TormetoCommandItem CommandItemClose;
        private TormetoCommandItem CommandItemReload;
        private TormetoCommandItem CommandItemSeach;
        private TormetoCommandItem CommandItemInsert;
        private TormetoCommandItem CommandItemLineDelete;
        private TormetoCommandItem CommandItemJournalDelete;
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemLineCopy;
        private TormetoCommandItem CommandItemLinePaste;
        private TormetoCommandItem CommandItemSelectAll;
        private TormetoCommandItem CommandItemHojo;
        private TormetoCommandItem CommandItemRef;
        private TormetoCommandItem CommandItemInputSetting;
        private TormetoCommandItem CommandItemLabel;
        private TormetoCommandItem CommandItemInTran;
        private TormetoCommandItem CommandItemMainMenu;
        private TormetoCommandItem CommandItemHelpIndex;
        private TormetoCommandItem CommandItemHelpSearch;
        private TormetoCommandItem CommandItemHelpKeyWord;
        private TormetoCommandItem CommandItemNew;
        private TormetoCommandItem CommandItemJournalClass;
        private TormetoCommandItem CommandItemJournalClassBegin;
        private TormetoCommandItem CommandItemJournalClassClosing1;
        private TormetoCommandItem CommandItemJournalClassClosing2;
        private TormetoCommandItem CommandItemJournalClassClosing3;
        private TormetoCommandItem CommandItemUpdateByConfirming;
        private TormetoCommandItem CommandItemModify;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel StripStatusLabelInformation;
        private TormetoFunctionBar FunctionBar;
        private MenuStrip MenuStrip;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileMenuItemSave;
        private ToolStripSeparator MenuStripSeparatorClose;
        private ToolStripMenuItem FileMenuItemClose;
        private ToolStripMenuItem EditMenu;
        private ToolStripMenuItem EditMenuItemReload;
        private ToolStripSeparator MenuStripSeparatorNew;
        private ToolStripMenuItem EditMenuItemNew;
        private ToolStripMenuItem EditMenuItemModify;
        private ToolStripMenuItem EditMenuItemBefore;
        private ToolStripSeparator MenuStripSeparatorSearch;
        private ToolStripMenuItem EditMenuItemSerch;
        private ToolStripSeparator MenuStripSeparatorInseart;
        private ToolStripMenuItem EditMenuItemInsert;
        private ToolStripMenuItem EditMenuItemLineDelete;
        private ToolStripMenuItem EditMenuItemJournalDelete;
        private ToolStripSeparator MenuStripSeparatorCut;
        private ToolStripMenuItem EditMenuItemCut;
        private ToolStripMenuItem EditMenuItemCopy;
        private ToolStripMenuItem EditMenuItemPaste;
        private ToolStripSeparator MenuStripSeparatorLineCopy;
        private ToolStripMenuItem EditMenuItemLineCopy;
        private ToolStripMenuItem EditMenuItemLinePaste;
        private ToolStripMenuItem EditMenuItemSelectAll;
        private ToolStripSeparator MenuStripSeparatorHojo;
        private ToolStripMenuItem EditMenuItemHojo;
        private ToolStripSeparator MenuStripSeparatorRef;
        private ToolStripMenuItem EditMenuItemRef;
        private ToolStripMenuItem SettingMenu;
        private ToolStripMenuItem SettingMenuItemInputSetting;
        private ToolStripMenuItem SettingMenuItemLabel;
        private ToolStripSeparator MenuStripSeparatorInTran;
        private ToolStripMenuItem SettingMenuItemInTran;
        private ToolStripSeparator MenuStripSeparatorContinuousInput;
        private ToolStripMenuItem SettingMenuItemJournalClass;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemBegin;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing1;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing2;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing3;
        private ToolStripSeparator MenuStripSeparatorJournalClass;
        private ToolStripMenuItem SettingMenuItemIsUpdateByConfirming;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewMenuItemMainMenu;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpMenuItemIndex;
        private ToolStripMenuItem HelpMenuItemSearch;
        private ToolStripMenuItem HelpMenuItemKeyWord;
        private ToolStrip ToolStrip;
        private ToolStripButton ToolStripButtonClose;
        private ToolStripSeparator ToolStripSeparatorSave;
        private ToolStripButton ToolStripButtonSave;
        private ToolStripSeparator ToolStripSeparatorReload;
        private ToolStripButton ToolStripButtonReload;
        private ToolStripSeparator ToolStripSeparatorNew;
        private ToolStripButton ToolStripButtonNew;
        private ToolStripButton ToolStripButtonModify;
        private ToolStripButton ToolStripButtonBefore;
        private ToolStripSeparator ToolStripSeparatorSearch;
        private ToolStripButton ToolStripButtonSearch;
        private ToolStripSeparator ToolStripSeparatorInsert;
        private ToolStripButton ToolStripButtonInsert;
        private ToolStripButton ToolStripButtonLineDelete;
        private ToolStripButton ToolStripButtonJournalDelete;
        private ToolStripSeparator ToolStripSeparatorAllocationBasis;
        private ToolStripDropDownButton ToolStripDropDownButtonJournalClass;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemBegin;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing1;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing2;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing3;
        private ToolStripSeparator ToolStripSeparatorLabel;
        private ToolStripButton ToolStripButtonLabel;
        private ToolStripSeparator ToolStripSeparatorInTran;
        private ToolStripButton ToolStripButtonInTran;
        private ToolStripSeparator ToolStripSeparatorHelp;
        private ToolStripButton ToolStripButtonHelp;
        private AccHeaderLabel HeaderLabel;
        private ToolStripSeparator MenuStripSeparatorAllocationBasis;
        private ToolStripMenuItem EditMenuItemAllocationBasis;
        private ToolStripSeparator MenuStripSeparatorChangeResultSetting;
        private ToolStripMenuItem EditMenuItemChangeResultSetting;
        private ToolStripSeparator MenuStripSeparatorAllocationDestination;
        private ToolStripMenuItem EditMenuItemAllocationDestination;
        private ToolStripSeparator MenuStripSeparatorAllocationCondition;
        private ToolStripMenuItem EditMenuItemAllocationCondition;
        private ToolStripSeparator MenuStripSeparatorLabel;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemNormal;
        private ToolStripMenuItem SettingMenuItemContinuousInput;
        private ToolStripButton ToolStripButtonAllocationBasis;
        private ToolStripSeparator ToolStripSeparatorAllocationCondition;
        private ToolStripButton ToolStripButtonAllocationCondition;
        private ToolStripButton ToolStripButtonChangeResultSetting;
        private ToolStripSeparator ToolStripSeparatorJournalClass;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemNormal;
        private TormetoFunctionCommand FunctionCommandHelp;
        private TormetoFunctionCommand FunctionCommandAllocationCondition;
        private TormetoFunctionCommand FunctionCommandHojo;
        private TormetoFunctionCommand FunctionCommandMainMenu;
        private TormetoFunctionCommand FunctionCommandReload;
        private TormetoFunctionCommand FunctionCommandSearch;
        private TormetoFunctionCommand FunctionCommandModify;
        private TormetoFunctionCommand FunctionCommandBefore;
        private TormetoFunctionCommand FunctionCommandRef;
        private TormetoFunctionCommand FunctionCommandSave;
        private TormetoFunctionCommand FunctionCommandClose;
        private TormetoCommandItem CommandItemJournalClassNormal;
        private TormetoCommandItem CommandItemAllocationBasis;
        private TormetoCommandItem CommandItemAllocationCondition;
        private TormetoCommandItem CommandItemAllocationDestination;
        /// <summary>
        /// Panel is the container whose AutoScroll AdjustControls can switch on. TabControl,
        /// TabPage, FlowLayoutPanelAllocationDestination and TableAllocationDestination supply the
        /// heights that the minimum-height calculation adds up.
        /// </summary>
        private TormetoPanel Panel;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationSource;
        private AccCalculateInfo CalculateInfo;
        private AccLabeledLabel LabeledLabelMgr;
        private AccLabeledLabel LabeledLabelAnother;
        private TormetoTabControl TabControl;
        private TabPage TabPage;
        private TormetoPanel PanelAllocationSource;
        private TormetoTable TableAllocationDestination;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationDestination;
        private AccLabeledLabel LabeledLabelAllocationBasis;
        private AccLabeledLabel LabeledLabelResultSetting;
        private AccLabeledDate LabeledDate;
        private ContextMenuStrip ContextMenuStripMain;
        private ToolStripMenuItem ContextMenuItemSave;
        private ToolStripSeparator ContextMenuSeparatorSearch;
        private ToolStripMenuItem ContextMenuItemSearch;
        private ToolStripSeparator ContextMenuSeparatorBefore;
        private ToolStripMenuItem ContextMenuItemBefore;
        private ToolStripSeparator ContextMenuSeparatorAllocationCondition;
        private ToolStripMenuItem ContextMenuItemAllocationCondition;
        private ToolStripMenuItem ContextMenuItemReCalcAllocationMoney;
        private ToolStripSeparator ContextMenuSeparatorInsert;
        private ToolStripMenuItem ContextMenuItemInsert;
        private ToolStripMenuItem ContextMenuItemLineDelete;
        private ToolStripSeparator ContextMenuSeparatorCopy;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private ToolStripMenuItem ContextMenuItemSelectAll;
        private ToolStripSeparator ContextMenuSeparatorLabel;
        private ToolStripMenuItem ContextMenuItemLabel;
        private ToolStripSeparator ContextMenuSeparatorInTran;
        private ToolStripMenuItem ContextMenuItemInTran;
        private TormetoPanel PanelHeader;
        private TormetoView ViewAllocationSource;
        private ToolStripMenuItem EditMenuItemReCalcAllocationMoney;
        private ToolStripButton ToolStripButtonReCalcAllocationMoney;
        private ToolStripSeparator ToolStripSeparatorChangeResultSetting;
        private TormetoCommandItem CommandItemReCalcAllocationMoney;
        private TormetoCommandItem CommandItemChangeResultSetting;
        private ToolStripSeparator ContextMenuSeparatorChangeAllocationBasis;
        private ToolStripMenuItem ContextMenuItemChangeResultSetting;
        private TormetoFunctionCommand FunctionCommandChangeResultSetting;
        private ContextMenuStrip ContextMenuStripAllocationSource;
        private ToolStripMenuItem ContextMenuItemSaveAllocationSource;
        private ToolStripSeparator ContextMenuSeparatorSearchAllocationSource;
        private ToolStripMenuItem ContextMenuItemSearchAllocationSource;
        private ToolStripSeparator ContextMenuSeparatorBeforeAllocationSource;
        private ToolStripMenuItem ContextMenuItemBeforeAllocationSource;
        private ToolStripSeparator ContextMenuSeparatorLineCopyAllocationSource;
        private ToolStripMenuItem ContextMenuItemLineCopyAllocationSource;
        private TormetoCommandItem CommandItemContinuousInput;
        private TormetoCommandItem CommandItemSortDataList;
        private ToolStripSeparator ToolStripSeparatorAllocationDestination;
        private ToolStripButton ToolStripButtonAllocationDestination;
        private ToolStripSeparator MenuStripSeparatorSortDataList;
        private ToolStripMenuItem EditMenuItemSortDataList;
        private TormetoFunctionCommand FunctionCommandSortDataList;
        private TormetoFunctionCommand FunctionCommandAllocationDestination;
        private TormetoCommandItem CommandItemBuGroupChange;
        private ToolStripMenuItem SettingMenuItemBuGroupChange;
        private TormetoCommandItem CommandItemAllocationSourceCopy;
        private ToolStripButton ToolStripButtonCheckInputSlip;
        private TormetoCommandItem CommandItemCheckInputSlip;
        private ToolStripMenuItem EditMenuItemCheckInputSlip;
        private ToolStripMenuItem SettingMenuItemIsAutoShowAllocationSetting;
        private TormetoCommandItem CommandItemIsAutoShowAllocationSetting;
        private TormetoCommandItem CommandItemJournalCopy;
        private ToolStripButton ToolStripButtonJournalCopy;
        private ToolStripMenuItem EditMenuItemJournalCopy;
        private TormetoFunctionCommand FunctionCommandJournalCopy;

        /// <summary>
        /// コントローラー
        /// </summary>
        public new Controller Controller
        {
            // The cast throws InvalidCastException if base.Controller holds anything other than a
            // Controller; the constructor always stores one.
            get { return (Controller)base.Controller; }
        }
        /// <summary>
        /// 部門管理の有効／無効の判定プロパティ
        /// </summary>
        private bool IsBuManage
        {
            // Any nonzero BuManageMode counts as managed. Only zero makes this false, which hides
            // the extra label and flow panel in OnCreateControl and skips masking that label for
            // temporary slips.
            get { return this.Controller.Comp.BuManageMode != 0; }
        }
        #endregion

        #region ■Form内メソッドオーバーライド
        /// <summary>
        /// 画面ロード時の処理です。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // The form enters the Normal journal class before the controller is initialized.
            // InitializeFormItemValues later switches it to the entity's own class.
            OnJournalClass(JournalClass.Normal);
            // The controller and its search condition are prepared before base.OnLoad raises the
            // Load event, so Load handlers see an initialized controller.
            Controller.Initialize();

            Controller.InitSearchCondition();

            base.OnLoad(e);

            //クライアントから呼び出し
            if (Controller.IsLaunchedByClient)
            {
                // When a client opened a slip that may not be modified, every cell in every body
                // column of the destination table is disabled. The footer is only touched further
                // when the slip is also temporary.
                if ( !Controller.ModifiableEntity )
                {
                    foreach ( TormetoColumn column in TableAllocationDestination.BodyColumns )
                    {
                        foreach ( TormetoCell cell in column.Cells )
                        {
                            cell.Enabled = false;
                        }
                    }
                    //仮伝票は集計行を隠す
                    if ( Controller.SlipState == SlipState.Temporary )
                    {
                        // The footer row is created if absent so that the loop below always has a
                        // row whose cells can be locked.
                        if ( TableAllocationDestination.FootRow == null )
                        {
                            TableAllocationDestination.FootRow = new TormetoRow();
                        }
                        foreach ( TormetoRowColumn rowColumn in TableAllocationDestination.FootRow.Columns )
                        {
                            foreach ( TormetoRowCell rowCell in rowColumn.Cells )
                            {
                                rowCell.Locked = true;
                            }
                        }
                    }
                }
            }
            //クライアントからではない
            else
            {
                // For a standalone launch, the table is prepared before the form is switched to
                // the new-slip state.
                InitializeTable();
                ChangeNewState();
            }

            // AdjustControls runs in both branches, after the table layout is settled, because it
            // reads the table's current head, body and foot heights.
            AdjustControls();
        }
        /// <summary>
        /// コントロールを調整する
        /// </summary>
        private void AdjustControls()
        {
            // If the panel is no taller than the required minimum, AutoScroll is enabled and an
            // empty label of that height is placed at PanelAllocationSource's location. The label
            // extends past the visible area, which makes the panel show a vertical scrollbar. For
            // example, with a panel height of 400 and a minimum of 444, the label reaches y =
            // location.Y + 444 and the panel scrolls. Each call that meets the condition adds one
            // more label.
            int min = CalculateMinimumHeight();
            if ( this.Panel.Height <= min )
            {
                this.Panel.AutoScroll = true;

                //空のラベルを配置して、パネルに縦のスクロールバーを設ける
                Label label = new Label();
                this.Panel.Controls.Add( label );
                label.Location = this.PanelAllocationSource.Location;
                label.Height = min;
            }
        }
        /// <summary>
        /// パネルの最低限必要な高さを算出する
        /// </summary>
        /// <returns>最低限必要な高さ</returns>
        private int CalculateMinimumHeight()
        {
            // The minimum is the sum along the chain TabControl.Top, the tab header, the page
            // padding, the flow panel, then the table and its scrollbar. For example, with Top
            // 100, header 20, padding 3+3, flow panel 30, and a table of 40+200+25 plus margins
            // 3+3 and scrollbar 17, the result is 100+20+6+30+288 = 444.
            return
                this.TabControl.Top +
                CalculateTabControlMinimumHeight();
        }
        /// <summary>
        /// 表示伝票タブの最低限必要な高さを算出する
        /// </summary>
        /// <returns>最低限必要な高さ</returns>
        private int CalculateTabControlMinimumHeight()
        {
            // ItemSize.Height is the height of the tab header strip, which sits above the page
            // content.
            return
                this.TabControl.ItemSize.Height +
                CalculateTabPageMinimumHeight();
        }
        /// <summary>
        /// タブページの最低限必要な高さを算出する
        /// </summary>
        /// <returns>最低限必要な高さ</returns>
        private int CalculateTabPageMinimumHeight()
        {
            // Both vertical paddings of the page are counted, plus the flow layout panel that sits
            // above the destination table.
            return
                this.TabPage.Padding.Top +
                this.TabPage.Padding.Bottom +
                this.FlowLayoutPanelAllocationDestination.Height +
                CalculateTableAllocationDestinationMinimumHeight();
        }
        /// <summary>
        /// 表の最低限必要な高さを算出する
        /// </summary>
        /// <returns>最低限必要な高さ</returns>
        private int CalculateTableAllocationDestinationMinimumHeight()
        {
            // The table's height includes head, body and foot rows, its vertical margins and one
            // horizontal scrollbar height from DpiAdjustTool.
            return
                this.TableAllocationDestination.HeadHeight +
                this.TableAllocationDestination.BodyHeight +
                this.TableAllocationDestination.FootHeight +
                this.TableAllocationDestination.Margin.Top +
                this.TableAllocationDestination.Margin.Bottom +
                DpiAdjustTool.ScrollBarHeight; //スクロールバーの高さ
        }

        /// <summary>
        /// 画面表示後の処理です。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnShown(EventArgs e)
        {
            // base.OnShown runs first, so the Shown event is raised before any dialog opens.
            base.OnShown(e);

            // 配賦条件の自動表示=falseで起動した場合、
            // 配賦先条件の自動表示を実行しない
            bool isEnabledConformDestination = false;
            // The condition dialog opens only for a standalone launch, on the AllocationCondition
            // tab. Its return value decides whether the destination dialog may follow. For a
            // client launch the flag stays false, so the destination dialog never opens
            // automatically.
            if ( !Controller.IsLaunchedByClient )
            {
                // 配賦条件をコールバックで最初に表示する
                isEnabledConformDestination = this.Controller.ShowConditionDialog(
                    AllocationConditionTabPageName.AllocationCondition, true );
            }

            //新規状態の時
            if (Controller.State == JournalClientState.New)
            {
                // Focus is set here only in the New state, because the constructor turned off the
                // base focus-on-shown flag. The destination dialog opens only when the condition
                // dialog returned true and the controller's auto-show setting is also on.
                FocusFirst();

                // 配賦先条件が表示可能でかつ設定値をみて自動表示なら
                if(isEnabledConformDestination && this.Controller.IsAutoShowAllocationSetting)
                {
                    // 配賦先条件の表示
                    ShowAllocationDestination();
                }
            }
        }
        /// <summary>
        /// 表示部品を初期化
        /// </summary>
        protected override void OnCreateControl()
        {
            // DataRowCount is set before base.OnCreateControl, while the remaining settings come
            // after it. Each block runs only when the handle exists and the form is not disposed.
            // An AppId of Psc20 gives 2 rows; any other AppId gives 3.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.CalculateInfo.DataRowCount =
                    ApplicationConfig.AppId == "Psc20" ? 2 : 3;
            }

            base.OnCreateControl();

            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //基本会計のラベル
                this.LabeledLabelMgr.LabelText = TermTool.会計区分;

                // The BuGroupChange command is both enabled and visible only when AppId is Ssc20.
                // Every other AppId disables and hides it.
                if( ApplicationConfig.AppId != "Ssc20" )
                {
                    CommandItemBuGroupChange.Enabled = false;
                    CommandItemBuGroupChange.Visible = false;
                }
                else
                {
                    CommandItemBuGroupChange.Enabled = true;
                    CommandItemBuGroupChange.Visible = true;
                }

                // 配賦設定の自動表示のチェック状態を同期
                this.SettingMenuItemIsAutoShowAllocationSetting.Checked =
                    this.Controller.IsAutoShowAllocationSetting;

                // 編集状態ラベルの右文字数を調整
                ControlSizeUnit unit = new ControlSizeUnit( this.StateLabel );
                // The right-hand text area of StateLabel is set to ten base widths measured from
                // that label. For example, a BaseWidth of 7 gives 70.
                this.StateLabel.RightTextLength = unit.BaseWidth * 10;

                //部門管理がなしの場合は
                if( !this.IsBuManage )
                {
                    //部門と件名ラベルとフレックスパネルを非表示にする
                    this.LabeledLabelAnother.Visible = false;
                    // Hiding a control keeps its Height value, so the source panel is shrunk
                    // explicitly by the flow panel's height minus the label's height. For example,
                    // with a flow panel of 60 and a label of 24, the panel loses 36.
                    this.FlowLayoutPanelAllocationSource.Visible = false;
                    //コントロールの表示調整
                    this.PanelAllocationSource.Height -=
                        this.FlowLayoutPanelAllocationSource.Height - this.LabeledLabelAnother.Height;
                }
            }
        }

        /// <summary>
        /// Base initialization runs first, and then the entity is read as a BEInputAllocation.
        /// Because the as cast yields null for any other type, every later member access requires
        /// the entity to be that type.
        /// </summary>
        public override void InitializeFormItemValues<T>( T entity )
        {
            base.InitializeFormItemValues( entity );

            #region ◆データ設定処理

            BEInputAllocation allocation = entity as BEInputAllocation;

            //日付
            this.LabeledDate.AccTermTo = (DateTime) this.Controller.Comp.EndDate;
            this.LabeledDate.AccTermFrom = (DateTime) this.Controller.Comp.StartDate;
            this.LabeledDate.CalendarStyle = this.Controller.Comp.KoyomiMode == KoyomiMode.Gengou ? CalendarStyle.Wareki : CalendarStyle.Seireki;
            // The displayed date is chosen in order: the entity's date if set, else the
            // controller's DefaultDate if set, else the company's StartDate. For example, an empty
            // entity date with a DefaultDate shows DefaultDate. If both are empty, StartDate is
            // shown.
            if ( allocation.Date == IntDate.Empty )
            {
                //初期表示時の日付の設定
                if ( this.Controller.DefaultDate == IntDate.Empty )
                {
                    this.LabeledDate.IntDate = this.Controller.Comp.StartDate;
                }
                else
                {
                    this.LabeledDate.IntDate = this.Controller.DefaultDate;
                }
            }
            else
            {
                this.LabeledDate.IntDate = allocation.Date;
            }

            //伝票区分
            OnJournalClass( allocation.JournalClass );
            UpdateBuGroup();

            // 配賦明細データをデータリストに格納する。
            this.m_DataList.Clear();
            this.m_DataList.AddRange(
                allocation.DataList.ConvertAll<BEInputSlipAllocationData>(
                    delegate( BEInputSlipAllocationData data ) { return data.Clone(); } ) );

            // Line numbers are assigned to the detail rows before the source input items are built
            // from them.
            SetDataLineNumber();
            this.SetViewAllocationSourceItems();                // 配賦元入力項目を未入力の行数分だけ設定
            InitializeAllocationSourceItemValue();              // 配賦元入力項目の項目のValueを初期化

            // 表の行数設定
            this.TableAllocationDestination.DataRowCount = m_DataList.Count;        // 配賦明細の行数を代入
            // A temporary slip replaces the source view's first row with a new locked row and
            // locks every destination row. A row that is null is created already locked. The
            // footer is then created if absent and its cells locked, the date is disabled, and the
            // label names are masked. DataRowCount is set just above, so that Rows[i] covers every
            // detail row.
            if ( allocation.SlipState == SlipState.Temporary )
            {
                this.ViewAllocationSource.Rows[ 0 ] =
                    new TormetoRow() { Locked = true };

                for ( int i = 0; i < this.TableAllocationDestination.DataRowCount; i++ )
                {
                    if ( this.TableAllocationDestination.Rows[ i ] == null )
                    {
                        this.TableAllocationDestination.Rows[ i ] =
                            new TormetoRow() { Locked = true };
                    }
                    else
                    {
                        this.TableAllocationDestination.Rows[ i ].Locked = true;
                    }
                }
                if ( TableAllocationDestination.FootRow == null )
                {
                    TableAllocationDestination.FootRow = new TormetoRow();
                }
                foreach ( TormetoRowColumn rowColumn in TableAllocationDestination.FootRow.Columns )
                {
                    foreach ( TormetoRowCell rowCell in rowColumn.Cells )
                    {
                        rowCell.Locked = true;
                    }
                }

                // 日付を非活性にする
                this.LabeledDate.Enabled = false;

                #region ◆伏字

                // 会計区分、部門、件名、配賦基準、金額表示単位を表示しないようにする
                this.LabeledLabelMgr.NameText =
                    TextDefine.GetLockString( 40 );

                if ( this.IsBuManage )
                {
                    this.LabeledLabelAnother.NameText =
                        TextDefine.GetLockString( this.LabeledLabelAnother.NameTextLength - 2 );
                }

                this.LabeledLabelAllocationBasis.NameText =
                    TextDefine.GetLockString( this.LabeledLabelAllocationBasis.NameTextLength - 2 );

                this.LabeledLabelResultSetting.NameText =
                    TextDefine.GetLockString( this.LabeledLabelResultSetting.NameTextLength - 2 );

                #endregion
            }
            else
            {
                // A non-temporary slip runs the same loops with Locked set to false. This clears
                // any lock set on these same row objects when a temporary slip was shown earlier,
                // and the date is enabled again.
                for ( int i = 0; i < this.TableAllocationDestination.DataRowCount; i++ )
                {
                    if ( this.TableAllocationDestination.Rows[ i ] == null )
                    {
                        this.TableAllocationDestination.Rows[ i ] =
                            new TormetoRow() { Locked = false };
                    }
                    else
                    {
                        this.TableAllocationDestination.Rows[ i ].Locked = false;
                    }
                }
                if ( TableAllocationDestination.FootRow == null )
                {
                    TableAllocationDestination.FootRow = new TormetoRow();
                }
                foreach ( TormetoRowColumn rowColumn in TableAllocationDestination.FootRow.Columns )
                {
                    foreach ( TormetoRowCell rowCell in rowColumn.Cells )
                    {
                        rowCell.Locked = false;
                    }
                }
                // 日付を活性にする
                this.LabeledDate.Enabled = true;
            }

            //表のセル値を更新
            this.TableAllocationDestination.RefreshCellValues();

            //仮伝票以外の時
            if ( allocation.SlipState != SlipState.Temporary )
            {
                //以下の処理はOnJournalClass内の網掛け処理の後でやらないと表示が崩れるので
                //ここで行う
                RefreshRows( GlayOutCell.Both );
            }

            // Totals are recalculated last, after the detail list, rows and locks are in place,
            // for both temporary and non-temporary slips.
            CalcTotalMoney();

            #endregion
        }

        #endregion
    }
}
