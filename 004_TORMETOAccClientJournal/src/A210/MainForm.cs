/*
 * A journal-slip entry form: a partial WinForms class, derived from JournalCommonClientBase, whose
 * shared state lives in the input slip m_BEInputSlip and the detail grid Table. The constructor
 * builds the controls, creates a Controller bound to this form and subscribes to its cell-enable
 * event. That event is the refresh path: it rebuilds the grid, recalculates the money totals, then
 * sets which controls are enabled. The overriding properties let the base class read the form's
 * state on demand. From the slip's rows they build auto-journal and reservation entities, pick
 * debit or credit from the focused grid cell, and return the selected row's summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Label;
using TORMETO.ClientProxy;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A210
{
	/// <summary>
	/// 「A210_資金転記メニュー」フォームクラスです。
	/// </summary>
	public partial class MainForm : JournalCommonClientBase 
    {
		#region フィールド
        /// <summary>NextCellNameバッファから値の取り出しを行う際に使用します。</summary>
        private string m_NextCellName = string.Empty;
        /// <summary>現在のポップアップウィンドウを表示するためのフォーカス移動処理のキー情報</summary>
        private ValidatingCause m_ValidatingCause = ValidatingCause.None;
        /// <summary>現在のポップアップウィンドウを表示するためのフォーカス移動処理の行位置</summary>
        private int m_ValidatingRow = -1;
        /// <summary>現在のポップアップウィンドウを表示するためのフォーカス移動処理のセル名</summary>
        private string m_ValidatingCellName = string.Empty;
        /// <summary>フォーカスがTableのUpキーによる移動であるか</summary>
        private bool m_IsUpKeyByFocusChanged = false;
        /// <summary>フォーカスがTableのDownキーによる移動であるか</summary>
        private bool m_IsDownKeyByFocusChanged = false;
        /// <summary>入力中伝票</summary>
        private BEInputSlip m_BEInputSlip = null;
        /// <summary>状態変更中を示すフラグ</summary>
        private bool m_IsStateChanging = false;
        /// <summary>明細テーブルコントローラ</summary>
        private JournalTableController m_TableController;
        /// <summary>借方定義</summary>
        private readonly IDrCrDefine m_DrDefine;
        /// <summary>貸方定義</summary>
        private readonly IDrCrDefine m_CrDefine;
        /// <summary>自動仕訳ウィンドウの表示を要求するのか？</summary>
        private bool m_NotShowAuto;
        /// <summary>税計算区分設定情報リスト</summary>
        private TaxCalcModeSettingInfoList m_TaxCalcModeSettingInfoList = new TaxCalcModeSettingInfoList();
        /// <summary>内部取引設定</summary>
        private readonly InTranSettings m_InTranSettings = new InTranSettings();
        /// <summary>電子文書未連携スタンプのインデックス</summary>
        private int m_EDocNoLinkStampIndex = -1;
        /// <summary>電子文書連携スタンプのインデックス</summary>
        private int m_EDocLinkStampIndex = -1;
        #endregion

        #region コントロール
        /// <summary>
        /// Container for the designer-created components that need disposal along with the form; it
        /// is filled by InitializeComponent in the other half of this partial class.
        /// </summary>
        private IContainer components;
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandItemSave;
        private TormetoCommandItem CommandItemBefore;
        private TormetoCommandItem CommandItemClose;
        private TormetoCommandItem CommandItemReload;
        private TormetoCommandItem CommandItemSeach;
        private TormetoCommandItem CommandItemInsert;
        private TormetoCommandItem CommandItemLineDelete;
        private TormetoCommandItem CommandItemJournalDelete;
        private TormetoCommandItem CommandItemJournalCopy;
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemLineCopy;
        private TormetoCommandItem CommandItemLinePaste;
        private TormetoCommandItem CommandItemSelectAll;
        private TormetoCommandItem CommandItemPrevious;
        private TormetoCommandItem CommandItemNext;
        private TormetoCommandItem CommandItemHojo;
        private TormetoCommandItem CommandItemNumber;
        private TormetoCommandItem CommandItemMaster;
        private TormetoCommandItem CommandItemRef;
        private TormetoCommandItem CommandItemInputSetting;
        private TormetoCommandItem CommandItemTaxDrNo;
        private TormetoCommandItem CommandItemTaxDrIn;
        private TormetoCommandItem CommandItemTaxDrOut;
        private TormetoCommandItem CommandItemTaxCrNo;
        private TormetoCommandItem CommandItemTaxCrIn;
        private TormetoCommandItem CommandItemTaxCrOut;
        private TormetoCommandItem CommandItemAuto;
        private TormetoCommandItem CommandItemLabel;
        private TormetoCommandItem CommandItemMainMenu;
        private TormetoCommandItem CommandItemHelpIndex;
        private TormetoCommandItem CommandItemHelpSearch;
        private TormetoCommandItem CommandItemHelpKeyWord;
        private TormetoCommandItem CommandItemReserve;
        private TormetoCommandItem CommandItemNew;
        private TormetoCommandItem CommandItemJournalClassBegin;
        private TormetoCommandItem CommandItemJournalClassClosing1;
        private TormetoCommandItem CommandItemJournalClassClosing2;
        private TormetoCommandItem CommandItemJournalClassClosing3;
        private TormetoCommandItem CommandItemUpdateByConfirming;
        private TormetoCommandItem CommandItemModify;
        private TormetoCommandItem CommandItemDisplaySlipStyle;
        private TormetoCommandItem CommandItemJournalClass;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemCrOut;
        private ToolStripSeparator ToolStripSeparator37;
        private ToolStripDropDownButton ToolStripDropDownButtonTax;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemDrNo;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemDrIn;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemDrOut;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemCrNo;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemCrIn;
        private ToolStripSeparator ToolStripSeparator39;
        private ToolStripSeparator ToolStripSeparator21;
        private ToolStripSeparator ToolStripSeparator24;
        private ToolStripButton ToolStripButtonClose;
        private ToolStripButton ToolStripButtonPrevious;
        private ToolStripSeparator ToolStripSeparator20;
        private ToolStripSeparator ToolStripSeparator29;
        private ToolStripButton ToolStripButtonSave;
        private ToolStripButton ToolStripButtonReload;
        private ToolStripButton ToolStripButtonMaster;
        private ToolStripSeparator ToolStripSeparator22;
        private ToolStripSeparator ToolStripSeparator26;
        private ToolStripButton ToolStripButtonNew;
        private ToolStripButton ToolStripButtonSerach;
        private ToolStripButton ToolStripButtonModify;
        private ToolStripButton ToolStripButtonNext;
        private ToolStripSeparator ToolStripSeparator23;
        private ToolStripButton ToolStripButtonBefore;
        private ToolStripSeparator ToolStripSeparator35;
        private ToolStripMenuItem ContextMenuItemSelectAll;
        private ToolStripSeparator ToolStripSeparator34;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private ToolStripMenuItem ContextMenuItemLabel;
        private ToolStripMenuItem ContextMenuItemInsert;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripButton ToolStripButtonLineDelete;
        private ToolStripButton ToolStripButtonJournalDelete;
        private ToolStripButton ToolStripButtonInsert;
        private ToolStripButton ToolStripButtonJournalCopy;
        private ToolStripSeparator ToolStripSeparator25;
        private ToolStripMenuItem SettingMenuItemLabel;
        private ToolStripButton ToolStripButtonAuto;
        private ToolStripSeparator ToolStripSeparator30;
        private ToolStripButton ToolStripButtonLabel;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileMenuItemSave;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem FileMenuItemClose;
        private ContextMenuStrip ContextMenuStripMain;
        private ToolStripMenuItem ContextMenuItemSave;
        private ToolStripSeparator ToolStripSeparator32;
        private ToolStripMenuItem ContextMenuItemSearch;
        private ToolStripSeparator ToolStripSeparator33;
        private ToolStripMenuItem ContextMenuItemBefore;
        private ToolStripSeparator ToolStripSeparator36;
        private ToolStripMenuItem ContextMenuItemLineDelete;
        private ToolStrip ToolStrip;
        private ToolStripSeparator ToolStripSeparator31;
        private ToolStripButton ToolStripButtonHelp;
        private MenuStrip MenuStrip;
        private ToolStripMenuItem SettingMenu;
        private ToolStripMenuItem SettingMenuItemInputSetting;
        private ToolStripSeparator ToolStripSeparator14;
        private ToolStripMenuItem SettingMenuItemAuto;
        private ToolStripSeparator ToolStripSeparator15;
        private ToolStripMenuItem SettingMenuItemReserve;
        private ToolStripSeparator ToolStripSeparator44;
        private ToolStripMenuItem SettingMenuItemJournalClass;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemBegin;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing1;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing2;
        private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing3;
        private ToolStripSeparator ToolStripSeparatorJournalClass;
        private ToolStripMenuItem SettingMenuItemTax;
        private ToolStripMenuItem SettingMenuTaxMenuItemDrNo;
        private ToolStripMenuItem SettingMenuTaxMenuItemDrIn;
        private ToolStripMenuItem SettingMenuTaxMenuItemDrOut;
        private ToolStripMenuItem SettingMenuTaxMenuItemCrNo;
        private ToolStripMenuItem SettingMenuTaxMenuItemCrIn;
        private ToolStripMenuItem SettingMenuTaxMenuItemCrOut;
        private ToolStripSeparator ToolStripSeparator42;
        private ToolStripMenuItem SettingMenuItemIsUpdateByConfirming;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewMenuItemMainMenu;
        private ToolStripSeparator toolStripSeparator45;
        private ToolStripMenuItem ViewMenuItemDisplaySlipStyle;
        private ToolStripMenuItem DisplayMenuItemStyle_V12;
        private ToolStripMenuItem DisplayMenuItemStyle_Normal;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpMenuItemIndex;
        private ToolStripMenuItem HelpMenuItemSerch;
        private ToolStripMenuItem HelpMenuItemKeyWord;
        private TormetoFunctionCommand FunctionCommandRef;
        private TormetoFunctionCommand FunctionCommandAuto;
        private TormetoFunctionCommand FunctionCommandBefore;
        private TormetoFunctionCommand FunctionCommandJournalCopy;
        private TormetoFunctionCommand FunctionCommandSave;
        private TormetoFunctionCommand FunctionCommandSearch;
        private TormetoFunctionCommand FunctionCommandClose;
        private TormetoFunctionCommand FunctionCommandHelp;
        private TormetoFunctionCommand FunctionCommandReload;
        private TormetoFunctionCommand FunctionCommandPrevious;
        private TormetoFunctionCommand FunctionCommandHojo;
        private TormetoFunctionCommand FunctionCommandNext;
        private TormetoFunctionCommand FunctionCommandNumber;
        private TormetoFunctionCommand FunctionCommandMainMenu;
        private TormetoFunctionCommand FunctionCommandModify;
        private AccHeaderLabel HeaderLabel;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel StripStatusLabelInformation;
        private ToolStripStatusLabel StatusLabelSelectRow;
        private TormetoFunctionBar FunctionBar;
        private TormetoPanel Panel;
        private TormetoPanel PanelCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccLabeledDate LabeledDate;
        private TormetoLabeledTextBox LabeledTextBoxDenpNum;
        private AccCalculateInfo CalculateInfo;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripDropDownButton ToolStripDropDownButtonJournalClass;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemBegin;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing1;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing2;
        private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing3;
        /// <summary>
        /// Unlike the other controls, this button is declared internal, so other types in the same
        /// assembly can reach it directly, not just this form.
        /// </summary>
        internal EDocLinkButton EDocLinkButton;
        private ToolStripMenuItem FileMenuItemPrint;
        private ToolStripSeparator ToolStripSeparator13;
        private TormetoCommandItem CommandItemPrint;
        private TormetoFunctionCommand FunctionCommandPrint;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton ToolStripButtonPrint;
        private TormetoCommandItem CommandItemPrintWhenClose;
        private TormetoCommandItem CommandItemPrintByConfirming;
        private ToolStripMenuItem SettingMenuItemPrintWhenClose;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem SettingMenuItemPrintByConfirming;
        private TormetoCommandItem CommandItemNextKickedJournal;
        private ToolStripMenuItem SettingMenuItemNextKickedJournal;
        private TormetoCommandItem CommandItemInputDifference;
        private TormetoFunctionCommand FunctionCommandInputDifference;
        private TormetoCommandItem CommandItemLineDeleteByConfirming;
        private ToolStripMenuItem SettingMenuItemLineDeleteByConfirming;
        private AccCodeSet CodeSetMgr;
        private TormetoFlowLayoutPanel FlowLayoutPanelJournal;
        private TormetoCommandItem CommandItemInitBuSetting;
        private TormetoCommandItem CommandItemBuGroup;
        private TormetoCommandItem CommandItemInTran;
        private TormetoCommandItem CommandItemZanInfo;
        private ToolStripMenuItem SettingMenuItemBuGroupChange;
        private ToolStripMenuItem SettingMenuItemInTran;
        private ToolStripSeparator toolStripSeparator40;
        private TormetoCommandItem CommandItemBatchSwitchingTax;
        private ToolStripMenuItem SettingMenuItemBatchSwitchingTax;
        private ToolStripSeparator toolStripSeparator41;
        private ToolStripMenuItem ViewMenuItemZanInfo;
        private ToolStripButton ToolStripButtonInTran;
        private ToolStripSeparator toolStripSeparator43;
        private ToolStripButton ToolStripButtonZanInfo;
        private ToolStripSeparator toolStripSeparator46;
        private ToolStripSeparator toolStripSeparator47;
        private ToolStripMenuItem ContextMenuItemInTran;
        private ToolStripSeparator ToolStripSeparator48;
        private ToolStripMenuItem ContextMenuItemZanInfo;
        private TormetoCommandItem CommandItemBuGroupChange;
        private ToolStripMenuItem SettingMenuItemIniBuSetting;
        private ToolStripMenuItem EditMenu;
        private ToolStripMenuItem EditMenuItemReload;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripMenuItem EditMenuItemNew;
        private ToolStripMenuItem EditMenuItemModify;
        private ToolStripMenuItem EditMenuItemBefore;
        private ToolStripSeparator ToolStripSeparator8;
        private ToolStripMenuItem EditMenuItemPrevious;
        private ToolStripMenuItem EditMenuItemNext;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem EditMenuItemSerach;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripMenuItem EditMenuItemInsert;
        private ToolStripMenuItem EditMenuItemLineDelete;
        private ToolStripMenuItem EditMenuItemJournalDelete;
        private ToolStripMenuItem EditMenuItemJournalCopy;
        private ToolStripSeparator ToolStripSeparator5;
        private ToolStripMenuItem EditMenuItemCut;
        private ToolStripMenuItem EditMenuItemCopy;
        private ToolStripMenuItem EditMenuItemPaste;
        private ToolStripSeparator ToolStripSeparator6;
        private ToolStripMenuItem EditMenuItemLineCopy;
        private ToolStripMenuItem EditMenuItemLinePaste;
        private ToolStripMenuItem EditMenuItemSelectAll;
        private ToolStripSeparator ToolStripSeparator7;
        private ToolStripMenuItem EditMenuItemHojo;
        private ToolStripMenuItem EditMenuItemNumber;
        private ToolStripMenuItem EditMenuItemInputDifference;
        private ToolStripSeparator ToolStripSeparator10;
        private ToolStripMenuItem EditMenuItemMaster;
        private ToolStripSeparator ToolStripSeparator11;
        private ToolStripMenuItem EditMenuItemRef;
        private TormetoFunctionCommand FunctionCommandBatchSwitchingTax;
        private TormetoCommandItem CommandItemPrintRefJournal;
        private ToolStripButton ToolStripButtonPrintRefJournal;
        private ToolStripMenuItem FileMenuItemPrintRefJournal;
        private TormetoFunctionCommand FunctionCommandPrintRefJournal;
        private TableLayoutPanel TableLayoutPanel;
        private TormetoPanel PanelInput;
        private BudgetBalanceView View;
        /// <summary>
        /// The detail grid. Its current InputName drives FocusDrCrMode, and its SelectedArea row
        /// drives ActiveSummary, so both properties read live grid state rather than anything
        /// cached here.
        /// </summary>
        private A210Table Table;
        #endregion

		#region コンストラクタ
        /// <summary>
        /// 「A210_資金転記メニュー」の新規インスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // Must run first, because every control used below, including Table and LabeledDate,
            // is created inside InitializeComponent; touching them earlier would dereference null
            // fields.
            this.InitializeComponent();

            // The date control is registered as the control that first receives focus, so entry on
            // a fresh form starts at the slip date rather than in the grid.
            this.FirstFocusControl = this.LabeledDate;

            // The grid starts with no data rows; rows appear only after a slip is loaded and the
            // table is initialised from it.
            this.Table.DataRowCount = 0;
            // Capacity of 999 buffered rows. The tax calculation settings and internal-transaction
            // settings below are also sized with 999, so the three line up row for row.
            this.Table.BufferRowCount = 999;
            // The controller receives this form, so it can only be created after the controls
            // exist. The subscription on the next line makes the controller's enable-change
            // request the trigger for refreshing the whole input area.
            this.Controller = new Controller(this);
            this.Controller.CellsEnableChangeRequired += Controller_CellsEnableChangeRequired;

            // Both definitions are readonly fields, so the constructor is the only place they can
            // be assigned. FocusDrCrMode compares the focused cell name against the credit
            // definition's body cell names.
            this.m_DrDefine = new DrDefineClass();
            this.m_CrDefine = new CrDefineClass();

            // Pre-creates one tax calculation setting entry per possible grid row, matching the
            // buffer size of 999 set above.
            this.m_TaxCalcModeSettingInfoList.InitializeListItems(999);
            // Internal-transaction settings are likewise prepared for 999 rows, one per buffered
            // grid row.
            this.m_InTranSettings.Initialize(999);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// セルの有効状態の変更要求を受けて、明細と金額と各コントロールの状態を更新します。
        /// </summary>
        private void Controller_CellsEnableChangeRequired(object sender, EventArgs e)
        {
            // Refresh order matters here. The table is rebuilt first, so the money calculation
            // that follows works on the current rows. The enabled states are set last, once the
            // data they depend on is in place.
            this.InitializeTable();
            // Recalculates the money figures from the rows just loaded into the table.
            this.CalcMoney();
            // Controls become editable only when both conditions hold: the controller reports the
            // current term's entity as selected, and the slip header's lock type is not Reference.
            // m_BEInputSlip starts null, so this line relies on a slip having been loaded before
            // the controller raises the event.
            this.ChangeControlsEnabled(this.Controller.ModifiableEntity,
                this.Controller.CurrentTermEntitySelected && this.m_BEInputSlip.Header.LockType != MasterLockType.Reference);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// お試し明細集計表を取得するためのプロパティです。
        /// </summary>
        public override BudgetBalanceView BudgetView
        {
            // Returns the BudgetBalanceView control placed on this form, so the base class works
            // with the same instance the user sees.
            get { return View; }
        }
        /// <summary>
        /// 選択行に対応した借方貸方モードを取得するプロパティです。
        /// </summary>
        protected override DrCrMode FocusDrCrMode
        {
            get
            {
                // The name of the grid cell that currently has input focus. Every decision below
                // is a plain string comparison against it.
                string focusInputName = this.Table.InputName;
                // Any body cell of the credit definition (money, tax money, account, sub-account,
                // tax class and the other code cells) means credit. For program ids A220 and A720
                // only, the RemCode, RemText, Number1 and Number2 cells also count as credit. For
                // example, focus on Number1 gives Cr under A720 but Dr under A210.
                if (focusInputName == this.m_CrDefine.BodyMoneyName
                    || focusInputName == this.m_CrDefine.BodyTaxMoneyName
                    || focusInputName == this.m_CrDefine.BodyKmkCodeName
                    || focusInputName == this.m_CrDefine.BodyHojoCodeName
                    || focusInputName == this.m_CrDefine.BodyCyuCodeName
                    || focusInputName == this.m_CrDefine.BodyShoCodeName
                    || focusInputName == this.m_CrDefine.BodyBuCodeName
                    || focusInputName == this.m_CrDefine.BodyTaxClassCodeName
                    || ((this.ProgramId == "A220" || this.ProgramId == "A720") &&
                        (focusInputName == "RemCode" || focusInputName == "RemText" || focusInputName == "Number1" || focusInputName == "Number2")))
                {//貸方入力欄にフォーカスがある場合は貸方        
                    // Credit mode is returned as soon as any one of the comparisons above matches.
                    return DrCrMode.Cr;
                }
                else
                {//それ以外であれば借方
                    // Debit is the fallback. Any cell name not matched above lands here, including
                    // an empty name when no grid cell has focus, and so do the remark and number
                    // cells outside A220 and A720.
                    return DrCrMode.Dr;
                }
            }
        }

        /// <summary>
        /// パネルの右下の座標（スクリーン座標）を取得するためのプロパティです。
        /// </summary>
        public Point PanelLowerRightPoint
        {
            // Panel.Right and Panel.Bottom are in the panel's parent coordinates. They are passed
            // to the form's PointToScreen, which treats them as form client coordinates and
            // returns the corner in screen pixels. This gives a screen point for placing windows
            // relative to the panel.
            get { return this.PointToScreen(new Point(this.Panel.Right, this.Panel.Bottom)); }
        }

        /// <summary>
        /// コントローラを取得するためのプロパティです。
        /// </summary>
        public Controller Controller { get; private set; }

        /// <summary>
        /// 自動仕訳データを作成します。
        /// </summary>
        public override BEAuto AutoEntity
        {
            get
            {
                // The check is needed only while the grid holds focus. Otherwise no cell is
                // mid-edit and the slip rows are already current.
                if (Table.ContainsFocus)
                {
                    // Validates the cell being edited before the rows are read, so a value typed
                    // but not yet confirmed is taken into the entity built below.
                    Table.ValidateInputCellValue();
                }

                // A new BEAuto is built on every read of this property. Callers get a snapshot of
                // the slip at that moment, not a live view.
                BEAuto beauto = new BEAuto();
                beauto.MgrId = this.Controller.MgrId;
                // Each slip row becomes one auto-journal entry, in the same order as the slip's
                // DataList. An empty slip produces an auto entity with no entries.
                beauto.DataList.AddRange(this.CreateEntries<BEAutoEntry>(this.m_BEInputSlip.DataList));

                return beauto;
            }
        }

        /// <summary>
        /// 仕訳予約呼出用データを作成します。
        /// </summary>
        public override BEReserve ReserveEntity
        {
            get
            {
                if (Table.ContainsFocus)
                {
                    Table.ValidateInputCellValue();
                }

                BEReserve reserve = new BEReserve();
                // The reservation type is left as None here; this form does not choose one.
                reserve.Type = ReserveJournalType.None;
                reserve.MgrId = this.Controller.MgrId;
                reserve.DataList.AddRange(this.CreateEntries<BEReserveEntry>(this.m_BEInputSlip.DataList));
                // The logged-on user is added as the reservation's single user, so the reservation
                // is tied to whoever is signed in when the property is read.
                reserve.ReserveUserList.Add(new BEReserveUser { AreaUserId = this.Controller.LogOnUser.Id });

                return reserve;
            }
        }

        /// <summary>
        /// BEInputSlipDataリストから指定データ型にキャストした汎用リストを取得します。
        /// </summary>
        /// <typeparam name="T">仕訳/訂正予約/自動仕訳/仕訳呼出リストデータ用のBE</typeparam>
        /// <param name="sources">変換元</param>
        /// <returns>汎用リスト</returns>
        private List<T> CreateEntries<T>(List<BEInputSlipData> sources)
        where T : IInputSlipData, new()
        {
            // この版の明細は借方・貸方の科目・補助・税区分・金額をそのまま持つので、明細ごとに同じ値の T を作ります
            // （別の版の課税対象金額の再計算・一時計算フラグはこの版の明細にありません）。
            List<T> entryList = new List<T>();
            // Walks the source rows in list order and appends one converted item per row, so the
            // result has exactly as many entries as sources. An empty list gives an empty result,
            // while a null list throws when ForEach is called on it.
            sources.ForEach(delegate(BEInputSlipData slip)
            {
                // The conversion is delegated to JournalCommonTools.CreateInputSlipData. The new()
                // constraint on T lets that shared helper create the target type, so auto,
                // reservation and other entry types all go through the same conversion.
                entryList.Add(JournalCommonTools.CreateInputSlipData<T>(slip));
            });

            return entryList;
		}

        /// <summary>
        /// アクティブ行の摘要名称を取得するプロパティです。
        /// </summary>
        /// <returns>摘要名称</returns>
        public override string ActiveSummary
        {
            get
            {
                // The Y value of the grid's selected area is taken as the row index into the
                // slip's DataList. Grid rows and slip rows must therefore stay aligned one to one.
                int row = Table.SelectedArea.Y; //入力時
                // A negative row means nothing is selected. In that case an empty string is
                // returned rather than indexing the list, which would throw.
                if (row < 0)
                {
                    return string.Empty;
                }

                // For a non-negative row, the row must exist in DataList, or List indexing throws
                // ArgumentOutOfRangeException. For example, row 2 needs at least three slip rows
                // and returns the third row's Summary.
                return m_BEInputSlip.DataList[row].Summary;
            }
        }
        #endregion
	}
}
