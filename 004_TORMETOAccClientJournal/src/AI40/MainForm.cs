///************************************************************/
///*      システム名　　：帳票出力(仕訳日記帳)                */
///*      プログラム名　：AC4000_帳票出力(仕訳日記帳)[AC4000]　*/
///************************************************************/
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;
using TORMETO.ClientTemplates;
using TORMETO.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.ClientProxy.DS.ReferCond;
using TORMETO.Acc.Client;
using TORMETO.Acc.ClientProxy.DS.Classify;
using TORMETO.OutputTools;
using TORMETO.Services;
using System.Linq;




namespace TORMETO.Acc.Client.Journal.AI40
{
    public sealed partial class MainForm :
        ReportOutputMainFormBase, ICursorOwner
    {
        #region 定数定義

        /// <summary>入力をクリアするメッセージ</summary>
        private const string UndoInputSlipMessage = "既に入力されているデータは削除しますがよろしいですか？";
        #endregion

        #region メンバ変数

        /// <summary> ステータスエリアメッセージ </summary>
        private ToolStripStatusLabel m_StatusMessage = new ToolStripStatusLabel();
        /// <summary> ステータスエリアデータ </summary>
        private ToolStripStatusLabel m_StatusListItemCount = new ToolStripStatusLabel();

        /// <summary> 呼び出したビュー検索回数 </summary>
        private int m_CheckCount;
        /// <summary> 呼び出し回数の上限 </summary>
        private const int LimitCheckCount = 1000;

        /// <summary> 画面初期化 </summary>
        private bool m_IsInitializing;

        /// <summary>次のボタンへのフォーカス移動先</summary>
        private string m_NextCellName = string.Empty;

        /// <summary>仲介処理用データマネージャ</summary>
        private TableDenpManager m_TableDenpManager;

        /// <summary>摘要行と入力雛型行の取得シートメソッドクラス</summary>
        private TORMETO.Acc.ClCommon.RefAndInputSetting m_RefAndInputSetting;

        #region AccRefDialogのためのメンバ

        /// <summary>税区分のダイアログのインスタンス</summary>
        private TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.BusinessEntity.BETaxClass> m_RefDialogTax;
        /// <summary>部門のダイアログのインスタンス</summary>
        private TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BEBuEx> m_RefDialogBu;
        /// <summary>内部補助科目参照ボタンのダイアログのインスタンス</summary>
        private TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx> m_RefDialogEx;
        /// <summary>摘要参照ボタンのダイアログのインスタンス</summary>
        private TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.BusinessEntity.BERem> m_RefDialogRem;
        /// <summary>自動仕訳参照ボタンのダイアログのインスタンス</summary>
        private TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.BusinessEntity.BEAuto> m_RefDialogAuto;
        #endregion

        /// <summary>
        /// Shared in-tran settings object; the constructor calls Initialize(999) on it before the
        /// form is used, and the field is readonly, so the same instance lives for the whole form.
        /// </summary>
        private readonly InTranSettings m_InTranSettings = new InTranSettings();
        /// <summary>
        ///仕訳グリッドの行移動に使用
        /// </summary>
        /// <remarks>行移動（方向キー押下）時の左右キー押下の入力操作を無視させるために</remarks>
        private FocusInfo m_FocusInfo;

        /// <summary> 条件設定(呼び出し条件、シート用の帳票グリッド)</summary>
        private ConditionEx m_ConditionEx = new ConditionEx();

        /// <summary> 税計算モード設定選択リスト</summary>
        private TaxCalcModeSettingInfoList m_TaxCalcModeSettingInfoList = new TaxCalcModeSettingInfoList();

        /// <summary> 電子帳簿ロック情報スタンプインデックス </summary>
        private int m_EDocLinkStampIndex;
        /// <summary> 二重入力チェック警告スタンプインデックス </summary>
        private int m_DuplicateStampIndex;
        /// <summary> インボイスロック情報スタンプインデックス</summary>
        private int m_InvoiceStampIndex;
        /// <summary>
        /// シート表示状態
        /// </summary>
        private DisplaySlipStyle m_DisplaySlipStyle;
        /// <summary>アクティブビュー：アクティブビュー表示色変更：true /非アクティブビュー表示色変更：false </summary>
        private bool m_IsActiveView = true;

        /// <summary>仕訳グリッド表示後に実行するポップアップ表示処理</summary>
        private Action m_ShowPopupAction;
        /// <summary>データ取得中に再取得が要求されたか</summary>
        private bool m_IsMultiplyGettingData;

        /// <summary>
        /// 選択したヘッダデータを格納します<br/>
        /// 未選択の場合は値が格納されていない事を確認して使用してください
        /// </summary>
        public BEDealData SelectedListViewData = new BEDealData();

        #endregion

        #region コントロール

        /// <summary>
        /// Component container created by InitializeComponent; the constructor hands it to the
        /// ReportController so the controller works with the same container as the designer-created
        /// components.
        /// </summary>
        private IContainer components;
        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileItemExecute;
        private ToolStripSeparator FileItemCloseSeparator;
        private ToolStripMenuItem FileItemClose;
        private ToolStripMenuItem EditMenu;
        private ToolStripMenuItem EditItemCondition;
        private ToolStripSeparator EditItemRowDeleteSeparator;
        private ToolStripMenuItem EditItemRowDelete;
        private ToolStripMenuItem EditItemSwitch;
        private ToolStripSeparator EditItamReferenceSeparator;
        private ToolStripMenuItem EditItemReference;
        private ToolStripMenuItem SettingMenu;
        private ToolStripMenuItem SettingItemLabel;
        private ToolStripMenuItem SettingItemInTranSetting;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewItemActiveMenu;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpItemContents;
        private ToolStripMenuItem HelpItemSearch;
        private ToolStripMenuItem HelpItemKeyword;
        private ToolStrip ToolBar;
        private ToolStripButton ToolItemClose;
        private ToolStripSeparator ToolItemExecuteSeparator;
        private ToolStripButton ToolItemExecute;
        private ToolStripSeparator ToolItemConditionSeparator;
        private ToolStripButton ToolItemCondition;
        private ToolStripSeparator ToolItemDeleteSeparator;
        private ToolStripButton ToolItemRowDelete;
        private ToolStripSeparator ToolItemLabelSeparator;
        private ToolStripSeparator ToolItemAutoSeparator;
        private ToolStripSeparator ToolItemIntranSeparator;
        private ToolStripButton ToolItemLabel;
        private ToolStripSeparator ToolItemDisplayLineModeSeparator;
        private ToolStripDropDownButton ToolStripDropDownTransmitDiv;
        private ToolStripMenuItem ToolItemTransmit;
        private ToolStripMenuItem ToolItemDoNotTransmit;
        private ToolStripMenuItem ToolItemHaveTransmitted;
        private ToolStripSeparator ToolItemHelpSeparator;
        private ToolStripButton ToolItemHelp;
        /// <summary>
        /// Background worker that reloads data for the selected list row; the constructor enables
        /// cancellation on it, DoWork does the fetch off the UI thread, and RunWorkerCompleted
        /// rebuilds the journal grid.
        /// </summary>
        private BackgroundWorker SelectedViewWorker;
        private TormetoFunctionCommand FunctionItemHelp;
        private TormetoFunctionCommand FunctionItemCondition;
        private TormetoFunctionCommand FunctionItemPrevious;
        private TormetoFunctionCommand FunctionItemNext;
        private TormetoFunctionCommand FunctionItemAuto;
        private TormetoFunctionCommand FunctionItemSwitch;
        private TormetoFunctionCommand FunctionItemExecute;
        private TormetoFunctionCommand FunctionItemClose;
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandClose;
        private TormetoCommandItem CommandCondition;
        private TormetoCommandItem CommandTotal;
        private TormetoCommandItem CommandModify;
        private TormetoCommandItem CommandCopy;
        private TormetoCommandItem CommandRowCopy;
        private TormetoCommandItem CommandRowPaste;
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemRef;
        private TormetoCommandItem CommandAllSelect;
        private TormetoCommandItem CommandChange;
        private TormetoCommandItem CommandLabel;
        private TormetoCommandItem CommandIntran;
        private TormetoCommandItem CommandTax;
        private TormetoCommandItem CommandTaxDrNo;
        private TormetoCommandItem CommandTaxDrIn;
        private TormetoCommandItem CommandTaxDrOut;
        private TormetoCommandItem CommandTaxCrNo;
        private TormetoCommandItem CommandTaxCrIn;
        private TormetoCommandItem CommandTaxCrOut;
        private TormetoCommandItem CommandAuto;
        private TormetoCommandItem CommandSwitch;
        private TormetoCommandItem CommandRemarks;
        private TormetoCommandItem CommandExecute;
        private TormetoCommandItem CommandDisplayAllRow;
        private TormetoCommandItem CommandDisplayExecuteRow;
        private TormetoCommandItem CommandDisplayNoExecuteRow;
        private TormetoCommandItem CommandHelpContents;
        private TormetoCommandItem CommandHelpSearch;
        private TormetoCommandItem CommandHelpKeyword;
        private TormetoCommandItem CommandActiveMenu;
        private TormetoCommandItem CommandRowDelete;
        private TormetoCommandItem CommandRowDeleteByConfirming;
        private TormetoCommandItem CommandNextDealData;
        private TormetoCommandItem CommandPreviousDealData;
        private TormetoCommandItem CommandRowInsert;
        private TormetoCommandItem CommandTransmitDiv;
        private TormetoCommandItem CommandTransmit;
        private TormetoCommandItem CommandDoNotTransmit;
        private TormetoCommandItem CommandHaveTransmitted;
        private TormetoCommandItem CommandItemInitBuSetting;
        private TormetoCommandItem CommandItemBuGroupChange;
        private TormetoCommandItem CommandDetail;
        private TormetoCommandItem CommandOkDenp;
        private TormetoCommandItem CommandTotalCompany;
        private TormetoCommandItem CommandHappendDate;
        private TormetoCommandItem CommandNumber;
        private TormetoCommandItem CommandNull;
        private TormetoCommandItem CommandSelectJournal;
        private TormetoCommandItem CommandAmountBreakdown;
        private TormetoCommandItem CommandStatusMessage;
        private TormetoCommandItem CommandStatusListItemCount;
        private ContextMenuStrip ContextMenuDenp;
        private ContextMenuStrip ContextMenuList;
        private ToolStripMenuItem ContextItemRowDelete;
        private ToolStripSeparator ContextItemDenpLabelSeparator;
        private ToolStripMenuItem ContextItemDenpLabel;
        private ToolStripSeparator ContextItemInTranSettingSeparator;
        private ToolStripMenuItem ContextItemInTranSetting;
        private ToolStripSeparator ContextItemDenpRowModeSeparator;
        private TormetoFunctionBar FunctionBar;
        private TormetoSplitContainer SplitContainer;
        private TormetoLine BorderLine;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel;
        /// <summary>
        /// Header list view; MainTormetoView returns it as the print target, and its selected row
        /// index picks the evidence dialog row after a reload.
        /// </summary>
        private TormetoView ViewList;
        private TormetoPanel PanelButton;
        private TormetoFlowLayoutPanel FlowLayoutPanelButtonAlls;
        private TormetoButton ButtonAllSelect;
        private TormetoButton ButtonAllCancel;
        private TormetoPanel PanelDenpInfo;
        /// <summary>
        /// Together with RadioDuplicateData this radio decides ListMode and which status label the
        /// constructor shows; ListMode reads only this radio's Checked state.
        /// </summary>
        private TormetoRadioButton RadioDataList;
        private TormetoRadioButton RadioDuplicateData;
        /// <summary>
        /// Journal grid that FinishTableDenp clears and rebuilds and SetTableDenpRowStyle locks row
        /// by row; IsSingleSelect reads its SelectedArea.
        /// </summary>
        private AI40Table TableDenp;
        private ToolStripMenuItem EditItemTotal;
        private ToolStripSeparator EditItemRowModeSeparator;
        private ToolStripMenuItem EditItemTransmitDiv;
        private ToolStripMenuItem EditDropDownItemTransmit;
        private ToolStripMenuItem EditDropDownItemDoNotTransmit;
        private ToolStripMenuItem EditDropDownItemHaveTransmitted;
        private ToolStripMenuItem SettingMenuItemIniBuSetting;
        private ToolStripMenuItem SettingMenuItemBuGroupChange;
        private ToolStripMenuItem SettingItemDetail;
        private ToolStripSeparator SettingSeparator;
        private ToolStripButton ToolItemTotal;
        private ToolStripSeparator ToolItemDetailSeparator;
        private ToolStripButton ToolItemDetail;
        private TormetoFunctionCommand FunctionItemDetail;
        private TormetoFunctionCommand FunctionItemMenu;
        private TormetoFunctionCommand FunctionItemTotal;
        private TormetoFunctionCommand FunctionItemReference;
        private ToolStripSeparator ContextItemDenpDeleteSeparator;
        private ToolStripMenuItem ContextItemDenpTransmitDiv;
        private ToolStripMenuItem ContextItemTransmit;
        private ToolStripMenuItem ContextItemDoNotTransmit;
        private ToolStripMenuItem ContextItemHaveTransmitted;
        private ToolStripSeparator SettingRowDeleteByConfirming;
        private ToolStripMenuItem SettingItemRowDeleteByConfirming;
        private TormetoButton SelectButton;
        private TormetoPanel PanelDate;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private AccRangeDate HappendRangeDate;
        private AccRangeDate InputRangeDate;
        private AccCalculateInfo CalculateInfo;
        private ToolStripMenuItem ContextItemTotal;
        private ToolStripMenuItem ContextListItemTotal;
        private TormetoLabel TransferInfoLabel;
        private TormetoCommandItem CommandViewListResize;
        private TormetoGuideLabel SameDataGuideLabel;
        private AccCodeSet CodeSetMgr;
        private ToolStripSeparator EditItemActiveSwitchSeparator;
        private ToolStripSeparator EditItemNextPreviousSeparator;
        private ToolStripMenuItem EditItemPreviousDealData;
        private ToolStripMenuItem EditItemNextDealData;
        private ToolStripMenuItem EditItemRowInsert;
        private ToolStripMenuItem EditMenuItemCut;
        private ToolStripMenuItem EditMenuItemCopy;
        private ToolStripMenuItem EditMenuItemPaste;
        private ToolStripSeparator ToolStripSeparator6;
        private ToolStripMenuItem EditMenuItemLineCopy;
        private ToolStripMenuItem EditMenuItemLinePaste;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator SettingSeparator2;
        private ToolStripMenuItem SettingMenuItemAuto;
        private ToolStripSeparator SettingItemTax;
        private ToolStripMenuItem SettingMenuItemTax;
        private ToolStripMenuItem SettingMenuTaxMenuItemDrNo;
        private ToolStripMenuItem SettingMenuTaxMenuItemDrIn;
        private ToolStripMenuItem SettingMenuTaxMenuItemDrOut;
        private ToolStripMenuItem SettingMenuTaxMenuItemCrNo;
        private ToolStripMenuItem SettingMenuTaxMenuItemCrIn;
        private ToolStripMenuItem SettingMenuTaxMenuItemCrOut;
        private ToolStripSeparator ToolItemNextPreviousSeparator;
        private ToolStripButton ToolButtonPreviousDealData;
        private ToolStripButton ToolButtonNextDealData;
        private ToolStripButton ToolStripButtonInsert;
        private ToolStripButton ToolItemButtonInTran;
        private ToolStripSeparator SettingSeparator4;
        private ToolStripMenuItem ContextItemRowInsert;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private ToolStripSeparator ToolItemTaxSeparator;
        private ToolStripDropDownButton ToolStripDropDownButtonTax;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemDrNo;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemDrIn;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemDrOut;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemCrNo;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemCrIn;
        private ToolStripMenuItem ToolStripDropDownButtonTaxItemCrOut;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton ToolItemButtonAuto;
        /// <summary>
        /// Image list whose current image count is the first index CreateImageList hands out to the
        /// three stamp images.
        /// </summary>
        private ImageList EDocImageList;
        private TormetoFlowLayoutPanel TormetoFlowLayoutPanel;
        private TormetoButton AmountBreakdownButton;
        private TormetoLabel TaxBreakdownTormetoLabel;

        #endregion

        #region 列名(Key) 列幅(Value)を関連付けたディクショナリを作成

        /// <summary>
        /// 列名(Key)に列幅(Value)を関連付けたディクショナリを作成
        /// </summary>
        /// <returns>ディクショナリ</returns>
        private Dictionary<string, float> CreateColumnWidthDictionary()
        {
            // A new dictionary is built on every call, so a caller can change the returned widths
            // without affecting later calls; a duplicate key in this initializer would throw
            // ArgumentException at run time, so each column name must appear once.
            Dictionary<string, float> widthDictionary = new Dictionary<string, float>
                {
                    { "Date", 18f},                          // 入力日
                    { "ImportDateTime", 18f },               // 取込日時
                    { "Customer", 28f},                      // 取引先
                    { "Money", 21f},                         // 金額
                    { "IncomeExpenditureType", 11f},         // 区分
                    { "Bu", 15f},                            // 部門
                    { "Item",  12f},                         // 科目
                    { "Number" , 12f},                       // 伝票No
                    { "Summary", 44f},                       // 摘要
                    { "URL", 44f },                          // 摘要URL
                    { "Text1", 44f},                         // 摘要欄1
                    { "Text2", 44f},                         // 摘要欄2
                    { "Text3", 44f},                         // 摘要欄3
                    { "Text4", 44f},                         // 摘要欄4
                    { "Text5", 44f},                         // 摘要欄5
                    { "Number1", 22f},
                    { "Number2", 22f},
                    { "Number3", 22f},
                    { "Number4", 22f},
                    { "Number5", 22f},
                    { "RegistrationNumber", 20f},            // 登録番号
                    { "Source",  26f},                       // 仕訳作成元
                };

            // Returns the widths keyed by column name; the numbers are relative float widths, e.g.
            // "Summary" at 44f is twice as wide as "Money" at 21f plus a little.
            return widthDictionary;
        }


        /// <summary>
        /// 起動完了後の処理
        /// </summary>
        protected override void OnShownForLaunch()
        {
            // コールバック処理
            Controller.ClientInfo.CallbackClient(null);


            // The client callback above runs with a null argument before the base launch handling,
            // so it has finished by the time the base class completes its shown-for-launch steps.
            base.OnShownForLaunch();
        }


        /// <summary>
        /// スタンプ画像リストを作成
        /// </summary>
        private List<Bitmap> CreateImageList()
        {
            // 追加するスタンプ画像
            var stamp = new List<Bitmap>();

            // 追加先の開始インデックス
            int stampIndex = this.EDocImageList.Images.Count;

            // 電子帳簿ロック情報スタンプ
            stamp.Add(TORMETO.EDocIntegration.PublicResource.Link_s20);
            // Indices start at the image list's current count, so if EDocImageList already holds 2
            // images the stamps get 2, 3 and 4; they only line up if the returned bitmaps are
            // appended to that list in this order with nothing added in between.
            this.m_EDocLinkStampIndex = stampIndex;
            stampIndex++;

            // インボイスロック情報スタンプ
            stamp.Add(Journal.Properties.Resources.EInvoice_List);
            // The invoice stamp comes right after the electronic-ledger stamp, one index higher.
            this.m_InvoiceStampIndex = stampIndex;
            stampIndex++;

            // 二重入力チェック警告スタンプ
            stamp.Add(Journal.Properties.Resources.List_警告);
            // The duplicate-entry warning stamp takes the third index; stampIndex is still
            // incremented after it so that another stamp appended here would get the next free
            // slot.
            m_DuplicateStampIndex = stampIndex;
            stampIndex++;


            // The bitmaps are returned, not added, so the three index fields above describe
            // positions the caller must create by appending the list as is.
            return stamp;
        }


        #endregion

        #region 条件画面制御

        /// <summary>
        /// 条件画面を表示
        /// </summary>
        public override void ShowCondition()
        {
            // 条件画面を表示
            base.ShowCondition();

            //条件設定の内容を画面に反映
            // 期間
            HappendRangeDate.FromIntDate = (((AccOutputControllerBase)Controller).Condition).DealDataCondition.DatePeriodFrom ? (((AccOutputControllerBase)Controller).Condition).DealDataCondition.DateFrom : IntDate.Empty;
            // Each date bound is copied only when its period flag is set; a cleared flag puts
            // IntDate.Empty in the control, so an open-ended range shows an empty From or To box.
            HappendRangeDate.ToIntDate = (((AccOutputControllerBase)Controller).Condition).DealDataCondition.DatePeriodTo ? (((AccOutputControllerBase)Controller).Condition).DealDataCondition.DateTo : IntDate.Empty;
            // 入力期間
            InputRangeDate.FromIntDate = (((AccOutputControllerBase)Controller).Condition).DealDataCondition.ImportDateTimePeriodFrom ? (((AccOutputControllerBase)Controller).Condition).DealDataCondition.ImportDateTimeFrom : IntDate.Empty;
            // Same rule for the input (import) period: a flag that is false leaves the matching
            // bound as IntDate.Empty instead of the stored date.
            InputRangeDate.ToIntDate = (((AccOutputControllerBase)Controller).Condition).DealDataCondition.ImportDateTimePeriodTo ? (((AccOutputControllerBase)Controller).Condition).DealDataCondition.ImportDateTimeTo : IntDate.Empty;
            // 二重入力のみ表示 
            RadioDuplicateData.Visible = (((AccOutputControllerBase)Controller).Condition).DealDataCondition.OtherRepeat;
        }


        /// <summary>
        /// Initial focus goes to the occurrence date range, the first editable condition on the
        /// form.
        /// </summary>
        protected override void FocusFirst()
        {
            // Focus lands on the range date control itself rather than on one of its inner boxes.
            HappendRangeDate.Focus();
        }

        /// <summary>
        /// ツールバーへフォーカス移動
        /// </summary>
        public void FocusOut()
        {
            // Select makes the toolbar the active control before Focus gives it keyboard focus,
            // moving input away from the grids.
            this.ToolBar.Select();
            this.ToolBar.Focus();
        }
        /// <summary>
        ///  シート表示状態
        /// </summary>
        public override DisplaySlipStyle DisplaySlipStyle
        {
            // Returns the stored style; it starts at the enum's default value until the setter is
            // called.
            get { return m_DisplaySlipStyle; }
            // The setter is protected, so only this class and derived classes can change the style
            // through it.
            protected set
            {
                // Whatever value is assigned, the field is set to DisplaySlipStyle.OnlyData; the
                // incoming value is not read.
                m_DisplaySlipStyle = DisplaySlipStyle.OnlyData;
            }
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 印刷対象である一覧ビューコントロール(必須のオーバーライド)
        /// </summary>
        protected override TORMETO.Controls.TormetoView MainTormetoView
        {
            // The list view, not the journal grid, is what the base report form prints.
            get { return this.ViewList; }
        }

        /// <summary>
        /// 帳票出力画面コントローラ
        /// </summary>
        private ReportController Controller
        {
            // Narrows the base controller to ReportController with a direct cast, which throws
            // InvalidCastException if the base holds any other controller type.
            get
            {
                return ((ReportController)base.Controller);
            }
            set
            {
                // The constructor assigns a new ReportController through this setter, so it is
                // stored in the base class field.
                base.Controller = value;
            }
        }

        /// <summary>
        /// ドキュメントデータ
        /// </summary>
        private ViewDocument ViewDocument
        {
            // Direct cast of the base document; a null base document comes back as null, which
            // RunWorkerCompleted checks before touching the grids.
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// (リストモード)一覧／二重入力チェック
        /// </summary>
        [Browsable(false)]
        public ListMode ListMode
        {
            get
            {
                // Only RadioDataList is read: when it is unchecked the mode is DuplicateData, even
                // if neither radio is checked.
                if (RadioDataList.Checked)
                    return ListMode.DataList;
                else
                    return ListMode.DuplicateData;
            }
            set
            {
                // Both radios are set so exactly one ends up checked; assigning DuplicateData
                // clears RadioDataList and checks RadioDuplicateData.
                RadioDataList.Checked = (ListMode.DataList == value);
                RadioDuplicateData.Checked = (ListMode.DataList != value);
            }
        }

        private BEComp Comp
        {
            get
            {
                // Read-only shortcut to the company entity held by the controller's XComp; it is
                // fetched anew on each access.
                return Controller.XComp.Comp;
            }
        }

        #endregion

        /// <summary>
        /// 仕訳グリッドで単一行が選択されているか
        /// </summary>
        private bool IsSingleSelect
        {
            // SelectedArea.Y of -1 means no row is selected, so the answer is false without
            // checking the height.
            get
            {
                if (TableDenp.SelectedArea.Y != -1)
                {
                    // A selection starting at row 3 with height 1 gives true; rows 3 to 5 have
                    // height 3 and give false.
                    if (TableDenp.SelectedArea.Height == 1)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The constructor order matters: controls must exist before the controller is created, and
        /// the status labels must be added and set up before the visibility checks below.
        /// </summary>
        public MainForm()
        {
            // InitializeComponent must run first, because every control used below, including
            // components, is created here.
            InitializeComponent();
            // The controller gets this form and the designer's component container.
            Controller = new ReportController(this, components);

            // The two status labels created as fields are appended to the base form's status bar
            // in this order: message first, count second.
            StatusBar.Items.AddRange(new ToolStripItem[] { m_StatusMessage, m_StatusListItemCount });

            // Registers the status command items and gives both labels their initial name, size
            // and text before visibility is decided.
            InitalizeStatusItems();

            // 一覧ステータスメッセージの表示初期化
            if (RadioDataList.Checked == true)
            {
                // List mode shows the message label with zero counts and hides the item-count
                // label, but still resets the hidden count to 0.
                m_StatusMessage.Visible = true;
                this.SetStatusMessage("0", "0");
                m_StatusListItemCount.Visible = false;
                this.UpdateStatusListItemCount(0);
            }

            // 二重入力チェックステータスメッセージの表示初期化
            if (RadioDuplicateData.Checked == true)
            {
                // Duplicate-check mode is the reverse: the count label is visible and reset to 0,
                // and the hidden message label still gets its zero text.
                m_StatusListItemCount.Visible = true;
                this.UpdateStatusListItemCount(0);
                m_StatusMessage.Visible = false;
                this.SetStatusMessage("0", "0");
            }
            // カーソル管理
            this.CreateCursorManager();

            // Fills the tax calculation mode choice list at construction, before any condition or
            // grid work uses it.
            m_TaxCalcModeSettingInfoList.InitializeListItems(999);

            m_InTranSettings.Initialize(999);

            // Gives the condition object a fresh ConditionData so it is never null when the
            // conditions are read later.
            this.m_ConditionEx.ConditionData = new ConditionData();

            // WorkerSupportsCancellation must be true for CancelAsync on this worker; without it
            // BackgroundWorker throws InvalidOperationException on a cancel request.
            this.SelectedViewWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Sets up both status labels; each command item is registered with the command manager
        /// with a null target before its label is set up.
        /// </summary>
        private void InitalizeStatusItems()
        {

            // メッセージ
            CommandManager.SetCommandItem(this.CommandStatusMessage, null);
            // The message label shows text only and starts with a single space rather than empty
            // text.
            m_StatusMessage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            m_StatusMessage.Name = "StatusMessage";
            m_StatusMessage.Size = new System.Drawing.Size(10, 18);
            m_StatusMessage.Text = " ";

            // 件数
            CommandManager.SetCommandItem(this.CommandStatusListItemCount, null);
            // The count label starts as "0件", matching the zero count the constructor sets.
            m_StatusListItemCount.DisplayStyle = ToolStripItemDisplayStyle.Text;
            m_StatusListItemCount.Name = "StatusListItemCount";
            m_StatusListItemCount.Size = new System.Drawing.Size(10, 18);
            m_StatusListItemCount.Text = "0件";
        }

        #region フォームクローズ制御
        /// <summary>
        /// 待機ダイアログ表示中は画面を閉じれないように制御する
        /// </summary>
        protected override bool BeforeClosing()
        {
            // Closing is refused while any owned form is a WaitDialog, so the form cannot close in
            // the middle of a wait operation.
            if (this.OwnedForms.Any(form => form is WaitDialog))
                return false;

            // With no wait dialog among the owned forms, closing goes ahead.
            return true;
        }

        /// <summary>
        /// The profile is saved before base.OnClosed runs, while SplitContainer and the
        /// controller's settings are still readable.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Stores the current splitter position so SetSplitterDistance can restore it later.
            Controller.SaveProfile(SplitContainer.SplitterDistance);
            // Saves whether row deletion asks for confirmation, read from the controller.
            JournalProfile.SetConfirmLineDelete(Controller.ClientInfo, Controller.IsLineDeleteByConfirming);
            base.OnClosed(e);
            // The evidence dialog is disposed last, after the base close handling has run.
            Controller.DisposeEvidenceDialog();
        }
        #endregion

        internal void SetSplitterDistance(int splitterDistance)
        {
            // Values below Panel1MinSize are ignored: with a minimum of 100 a stored distance of
            // 80 leaves the splitter where it is, while 150 is applied.
            if (SplitContainer.Panel1MinSize <= splitterDistance)
                SplitContainer.SplitterDistance = splitterDistance;
        }

        void SelectedViewWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs on the worker's background thread, so the data fetch for the selected list row
            // happens off the UI thread.
            this.SelectedAreaChangedViewList(e.Cancel);
        }


        void SelectedViewWorker_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // If the document is gone there is nothing to show, so the result is dropped.
            if (ViewDocument == null)
                return;
            // A reload asked for while the last one was running: the flag is cleared and the
            // worker is started again, so the now outdated result is never shown and only the
            // latest request fills the grid.
            if (m_IsMultiplyGettingData)
            {
                m_IsMultiplyGettingData = false;
                SelectedViewWorker.RunWorkerAsync();
                return;
            }

            // On a failed fetch an information message with the error text is shown and the grid
            // is left as it was.
            if (e.Error != null)
            {
                TormetoMessageBox.ShowInformation(this, "データの取得に失敗しました。" + Environment.NewLine + e.Error.Message, Controller.ClientInfo.Caption);
                return;
            }

            // Rebuilds the journal grid from the fetched data before any popup or evidence dialog
            // is shown.
            FinishTableDenp();

            if (m_ShowPopupAction != null)
            {
                // A local copy is taken before the null check and the call.
                var act = m_ShowPopupAction;
                if (act != null)
                {
                    // BeginInvoke posts the action to the UI thread when called from another
                    // thread; otherwise it runs at once.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(act);
                    }
                    else
                    {
                        act();
                    }
                }
                // The action is cleared after use, so each queued popup runs at most once.
                m_ShowPopupAction = null;
            }
            else
            {
                // With no pending popup, the evidence dialog follows the row currently selected in
                // the list view.
                var rowindex = ViewList.SelectedArea.Y;
                this.ShowEvidenceDialog(rowindex);
            }
        }

        #region ICursorOwner メンバ
        /// <summary>
        /// カーソルマネージャを作成し、画面からマウス操作完了イベントを捕まえ、
        /// アクティブなグリッドを保持する
        /// </summary>
        private void CreateCursorManager()
        {
            // The cursor manager is tied to this form, and its two events switch the grids'
            // context menus.
            this.CursorManager = new CursorManager(this);
            // Initialized puts the context menus back; Changed, wired on the next line, removes
            // them.
            this.CursorManager.MouseCursorInitialized += new EventHandler(this.CursorManager_MouseCursorInitialized);
            this.CursorManager.MouseCursorChanged += new EventHandler(this.CursorManager_MouseCursorChanged);
        }
        /// <summary>
        /// カーソルマネージャのイベント「MouseCursorInitialize」ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// セルにフォーカスが来た時のみ、対象のセルでのみ右クリックが可能にする
        /// </remarks>
        void CursorManager_MouseCursorInitialized(object sender, EventArgs e)
        {
            // Each grid gets its own menu: the list view gets ContextMenuList and the journal grid
            // gets ContextMenuDenp.
            this.ViewList.ContextMenuStrip = this.ContextMenuList;
            this.TableDenp.ContextMenuStrip = ContextMenuDenp;
        }
        /// <summary>
        /// カーソルマネージャのイベント「MouseCursorChanged」ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// セルにフォーカスが来た時のみ、対象のセルでのみ右クリックが可能にする
        /// </remarks>
        void CursorManager_MouseCursorChanged(object sender, EventArgs e)
        {
            // Both menus are detached, so right-click opens nothing until the initialized event
            // assigns them again.
            this.ViewList.ContextMenuStrip = null;
            this.TableDenp.ContextMenuStrip = null;
        }
        #endregion

        #region 一覧（ビュー）制御

        /// <summary>
        /// 仕訳グリッド表示処理、グリッドの行モード、計算情報、を反映
        /// </summary>
        private void FinishTableDenp()
        {
            // When IsSingleLineSelect is false, nothing here runs, including the active-view
            // colour and breakdown steps at the end.
            if (!IsSingleLineSelect)
                return;

            // The grid is rebuilt only when both the slip data list and the selected header exist;
            // otherwise the "no data" message is shown.
            if (ViewDocument.InputSlipDataList != null
                && SelectedHeader != null)
            {

                // Cell values, data row count and rows are cleared before InitializeTableDenp, so
                // no rows from the previous slip are left behind.
                TableDenp.ClearCellValues();
                TableDenp.DataRowCount = 0;
                TableDenp.Rows.Clear();
                this.InitializeTableDenp();
                // Cell values are refreshed after setup so the grid shows the newly loaded slip
                // data.
                TableDenp.RefreshCellValues();
                // The total, the code sets, the department group, the calc info and the reflected
                // code sets are applied in this order, after the grid has its cell values.
                DisplayTotalMoney();
                this.InitializeMgr();
                this.ReflectBuGroup(Controller.DataSource);
                this.RefreshCalcInfo();
                this.ReflectMgr();
                // The grid is made a tab stop again only once it holds data.
                TableDenp.TabStop = true;

                InitRefDialogItem();               //マスタ参照ダイアログの初期化処理
                // Row locks are applied last, since they replace rows created by the setup above.
                SetTableDenpRowStyle();
            }
            else
            {
                // Shown when either the slip list or the selected header is null.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", Controller.ClientInfo.Caption);
            }

            if (m_IsActiveView == false)
            {
                // The rebuild restores the normal colours, so the inactive-view back colour is
                // applied again when the view is marked inactive.
                ChangeBackColorActiveView(false);
            }

            // The breakdown info is refreshed whether or not data was found.
            ShowBreakdownInfo();
        }

        private void SetTableDenpRowStyle()
        {
            // One lock flag from the document decides every row; it only takes effect on rows
            // whose data sets a code.
            var locked = ViewDocument.ExistsLockMaster;
            int rowIndex = 0;

            // Rows are replaced in list order, so slip item n always gets grid row n.
            ViewDocument.InputSlipDataList.ForEach(target =>
            {
                TormetoRow row = new TormetoRow();
                // A row is locked only if its main or matching side has a nonzero account or
                // department id; for example KmkId 0 and BuId 5 on the matching side locks it when
                // the master is locked, while all four ids at 0 leave it unlocked.
                if (target.MainElements.KmkId != 0 || target.MatchElements.KmkId != 0 || target.MainElements.BuId != 0 || target.MatchElements.BuId != 0) row.Locked = locked;
                // Each slip row gets a new TormetoRow, so any earlier row settings are replaced,
                // not merged.
                TableDenp.Rows[rowIndex] = row;
                rowIndex++;
            });

            // The footer row is created if missing so its lock can be set.
            if (TableDenp.FootRow == null)
            {
                TableDenp.FootRow = new TormetoRow();
            }
            // The footer always takes the master lock flag, with no check on its contents.
            TableDenp.FootRow.Locked = locked;
        }
        #endregion

    }
}
