/*
 * A WinForms form that edits a BEInputSlip through a Controller built around the form. OnLoad sets
 * up the controller, fills the tables and their totals, and locks the form for read-only slips.
 * InitializeFormItemValues spreads the slip into display-entity lists, one per table, plus the
 * header controls. RetrieveFormItemValues rebuilds slip.DataList from those lists. The product
 * type decides which tables are used: Table is always used, TableSyushi for Npc and NpcKyodan, and
 * TableCfDirect and TableCfIndirect only for Npc. The same check recurs in every method that
 * touches the tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using EBTool = TORMETO.EBTool;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 社内取引仕訳のメインクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region　変数

        /// <summary>
        /// 社内取引仕訳のコントローラーです。
        /// </summary>
        private Controller m_Controller;

        /// <summary>
        /// 消費税の計算書式です。
        /// </summary>
        private TaxCalcMode m_TaxCalcMode = TaxCalcMode.ClassicTax;

        /// <summary>
        /// 連続入力か否かを返します。
        /// </summary>
        private bool m_ContinuousMoneyInp = false;

        /// <summary>
        /// 借方金額の入力セルのインデックスを返します。
        /// </summary>
        private int m_DrMoneyColumnIndex = 0;

        /// <summary>
        /// 貸方金額の入力セルのインデックスを返します。
        /// </summary>
        private int m_CrMoneyColumnIndex = 0;

        /// <summary>
        /// 新規移行時の入力伝票行数
        /// </summary>
        private int m_BlankNum = 0;

        /// <summary>
        /// 部門採用区分で 「部門表示項目の記入条件設定モード」が選択された時の部門Id の記録
        /// </summary>
        private int m_BuId = 0;
        private decimal m_ShikinFundTotal;
        private decimal m_CfFundTotal;
        private decimal m_ShomiTotal;
        /// <summary>
        /// These are the row sources of Table, TableSyushi, TableCfDirect and TableCfIndirect, in
        /// that order. InitializeFormItemValues sets each table's DataRowCount from its list's
        /// Count. The two cash-flow lists are cleared and refilled on every call, so they never
        /// hold rows from an earlier slip.
        /// </summary>
        private readonly List<A270DisplayEntity> m_DisplayEntityList = new List<A270DisplayEntity>();
        private readonly List<A270DisplayEntity> m_SyushiDisplayEntityList = new List<A270DisplayEntity>();
        private readonly List<A270DisplayEntity> m_CfDirectDisplayEntityList = new List<A270DisplayEntity>();
        private List<A270DisplayEntity> m_CfIndirectDisplayEntityList = new List<A270DisplayEntity>();

        /// <summary>
        /// しまち入力支援を表示するために使用します。
        /// </summary>
        private int m_JumpToRow = -1;

        /// <summary>
        /// 消費税コードフィールドへ移動するために使用します。
        /// </summary>
        private string m_NextCellName = string.Empty;

        /// <summary>
        /// 「次回も金額を入力する」が選択された時に表示する新規作成状態の行
        /// </summary>
        private int m_NextInputRow = -1;

        /// <summary>
        /// 最終移動移動大項目
        /// </summary>
        private ValidatingCause m_ValidatingCause = ValidatingCause.PressRedKey;

        #endregion

        #region コントロール

        /// <summary>
        /// These controls are created in InitializeComponent. Among them, Table, TableSyushi,
        /// TableCfDirect and TableCfIndirect are the journal grids, and their use depends on the
        /// controller's ProductType.
        /// </summary>
        private IContainer components;
        private TormetoCommandManager CommandManager;
        private TormetoCommandItem CommandItemSave;
        private TormetoCommandItem CommandItemBefore;
        private TormetoCommandItem CommandItemClose;
        private TormetoCommandItem CommandItemReload;
        private TormetoCommandItem CommandItemSeach;
        private TormetoCommandItem CommandItemJournalDelete;
        private TormetoCommandItem CommandItemCut;
        private TormetoCommandItem CommandItemCopy;
        private TormetoCommandItem CommandItemPaste;
        private TormetoCommandItem CommandItemRef;
        private TormetoCommandItem CommandItemInputSetting;
        private TormetoCommandItem CommandItemMainMenu;
        private TormetoCommandItem CommandItemHelpIndex;
        private TormetoCommandItem CommandItemHelpSearch;
        private TormetoCommandItem CommandItemHelpKeyWord;
        private TormetoCommandItem CommandItemVersion;
        private TormetoCommandItem CommandItemNew;
        private TormetoCommandItem CommandItemTaxBothNo;
        private TormetoCommandItem CommandItemTaxBothIn;
        private TormetoCommandItem CommandItemTaxBothOut;
        private TormetoCommandItem CommandItemUpdateByConfirming;
        private TormetoCommandItem CommandItemModify;
        private ToolStripSeparator ToolStripSeparator37;
        private ToolStripSeparator ToolStripSeparator21;
        private ToolStripSeparator ToolStripSeparator24;
        private ToolStripButton ToolStripButtonClose;
        private ToolStripSeparator ToolStripSeparator20;
        private ToolStripSeparator ToolStripSeparator29;
        private ToolStripButton ToolStripButtonSave;
        private ToolStripButton ToolStripButtonReload;
        private ToolStripSeparator ToolStripSeparator22;
        private ToolStripButton ToolStripButtonNew;
        private ToolStripButton ToolStripButtonSerch;
        private ToolStripButton ToolStripButtonModify;
        private ToolStripSeparator ToolStripSeparator23;
        private ToolStripButton ToolStripButtonBefore;
        private ToolStripButton ToolStripButtonJournalDelete;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripMenuItem EditMenuItemNew;
        private ToolStripMenuItem EditMenuItemModify;
        private ToolStripMenuItem EditMenuItemBefore;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem FileMenuItemSave;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripMenuItem FileMenuItemClose;
        private ToolStripMenuItem EditMenuItemReload;
        private ToolStripMenuItem EditMenu;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripMenuItem EditMenuItemSerch;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripMenuItem EditMenuItemJournalDelete;
        private ToolStripSeparator ToolStripSeparator5;
        private ToolStripMenuItem EditMenuItemCut;
        private ToolStripMenuItem EditMenuItemCopy;
        private ToolStripMenuItem EditMenuItemPaste;
        private ToolStripSeparator ToolStripSeparator13;
        private ToolStripMenuItem EditMenuItemRef;
        private ToolStripStatusLabel StripStatusLabelInformation;
        private ContextMenuStrip ContextMenuStripMain;
        private ToolStripMenuItem ContextMenuItemSave;
        private ToolStripSeparator ToolStripSeparator32;
        private ToolStripMenuItem ContextMenuItemSerch;
        private ToolStripSeparator ToolStripSeparator33;
        private ToolStripMenuItem ContextMenuItemBefore;
        private ToolStrip ToolStrip;
        private ToolStripButton ToolStripButtonHelp;
        private MenuStrip MenuStrip;
        private ToolStripMenuItem SettingMenu;
        private ToolStripMenuItem SettingMenuItemInputSetting;
        private ToolStripSeparator ToolStripSeparator17;
        private ToolStripMenuItem SettingMenuItemTaxBoth;
        private ToolStripMenuItem SettingMenuTaxBothItemNo;
        private ToolStripMenuItem SettingMenuTaxBothItemIn;
        private ToolStripMenuItem SettingMenuTaxBothItemOut;
        private ToolStripSeparator ToolStripSeparator42;
        private ToolStripMenuItem SettingMenuItemIsUpdateByConfirming;
        private ToolStripMenuItem ViewMenu;
        private ToolStripMenuItem ViewMenuItemMainMenu;
        private ToolStripMenuItem HelpMenu;
        private ToolStripMenuItem HelpMenuItemIndex;
        private ToolStripMenuItem HelpMenuItemSerch;
        private ToolStripMenuItem HelpMenuItemKeyWord;
        private StatusStrip StatusStrip;
        private TormetoFunctionCommand FunctionCommandRef;
        private TormetoFunctionCommand FunctionCommandBefore;
        private TormetoFunctionCommand FunctionCommandSave;
        private TormetoFunctionCommand FunctionCommandSearch;
        private TormetoFunctionCommand FunctionCommandClose;
        private TormetoFunctionCommand FunctionCommandHelp;
        private TormetoFunctionCommand FunctionCommandReload;
        private TormetoFunctionCommand FunctionCommandMainMenu;
        private TormetoFunctionCommand FunctionCommandModify;
        private TORMETO.Acc.UIParts.Label.AccHeaderLabel HeaderLabel;
        private TormetoFunctionBar FunctionBar;
        private TormetoTable Table;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Acc.UIParts.Date.AccLabeledDate LabeledDate;
        private TormetoLabeledTextBox LabeledTextBoxDenpNum;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetBu;
        private TORMETO.Acc.UIParts.CodeSet.AccRemCodeSet EditCodeSetRem;
        private TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo CalculateInfo;
        private TormetoTabControl TabControl;
        private TabPage TabPageJournal;
        private TabPage TabPageJournalSyushi;
        private TormetoTable TableSyushi;
        private TabPage TabPageJournalCfDirect;
        private TormetoFunctionCommand FunctionCommandCalculateOutputSyushiAndCashFlow;
        private ToolStripButton ToolStripButtonCalculateOutputSyushiAndCashFlow;
        private ToolStripMenuItem EditMenuItemCalculateOutputSyushiAndCashFlow;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem SettingMenuItemBuGroupChange;
        private TormetoTable TableCfDirect;
        private TORMETO.Acc.UIParts.CodeSet.AccCodeSet CodeSetMgr;
        private TormetoCommandItem CommandItemCalculateOutputSyushiAndCashFlow;
        private TormetoCommandItem CommandItemBuGroupChange;
        private TormetoPanel PanelCondition;
        private TormetoPanel PanelTable;
        private TabPage TabPageJournalCfIndirect;
        private TormetoTable TableCfIndirect;

        #endregion

        #region プロパティ

        /// <summary>
        /// コントローラーを取得します。
        /// </summary>
        public Controller Controller
        {
            // Returns the controller created in the constructor, so it is set for the whole life
            // of the form.
            get { return m_Controller; }
        }

        #endregion

        #region システム

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MainForm()
        {
            // InitializeComponent has to run first, because the next lines set properties on
            // LabeledDate and EditCodeSetRem, which it creates.
            InitializeComponent();
            base.FirstFocusControl = this.LabeledDate;

            // The summary editor accepts up to 256 characters.
            EditCodeSetRem.EditTextLimitLength = 256;

            //コントローラーのメンバをインスタンス化
            this.m_Controller = new Controller(this);
        }

        /// <summary>
        /// 社内取引仕訳画面の Load ハンドラです。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Only the Ssc20 application id gets a second data row in the calculate-info area.
            // InitializeFormItemValues writes the attached Bu group text into row 0 for that same
            // id.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                CalculateInfo.DataRowCount = 2;
            }
            else
            {
                CalculateInfo.DataRowCount = 1;
            }

            // The controller is initialized and its search condition prepared before base.OnLoad
            // runs. The checks below read controller state such as IsLaunchedByClient and
            // ProductType.
            this.m_Controller.Initialize();
            this.m_Controller.InitSearchCondition();

            base.OnLoad(e);

            // 起動パラメータ無しで起動された場合は新規で処理を行なう。
            if (false == this.m_Controller.IsLaunchedByClient)
            {
                // A form started without a client launch begins in the new-entry state.
                ChangeNewState();
            }

            // The tables are built before any totals, as the note below requires.
            InitializeTable();

            //NOTE:　計算はテーブル作成後でないと出来ない。
            CalcMoney(JournalTabPageName.Journal);
            // Totals follow the same product gating as the tables. For example, with NpcKyodan,
            // Journal and Syushi are totalled and both cash-flow tabs are skipped.
            if (m_Controller.ProductType == NpcProductType.Npc
                || m_Controller.ProductType == NpcProductType.NpcKyodan)
            {
                CalcMoney(JournalTabPageName.JournalSyushi);
            }
            if (m_Controller.ProductType == NpcProductType.Npc)
            {
                CalcMoney(JournalTabPageName.JournalCfDirect);
                CalcMoney(JournalTabPageName.JournalCfIndirect);
            }

            // Only a slip opened from a client can be read-only. A form that started in the new
            // state never enters this block.
            if (this.m_Controller.IsLaunchedByClient)
            {
                if (false == this.m_Controller.ModifiableEntity)
                {
                    // All editable controls are disabled when the controller reports the entity as
                    // not modifiable.
                    ChangeControlsEnabled(false);

                    // A slip that is already in the deleted state when the form opens also
                    // gets the foot row of every shown table locked. These are the same tables the
                    // edition builds.
                    if (this.m_Controller.SlipState == SlipState.Deleted) //起動初めから削除データの場合はテーブルをロック
                    {
                        LockFootRow(Table);
                        if (m_Controller.ProductType == NpcProductType.Npc
                           || m_Controller.ProductType == NpcProductType.NpcKyodan)
                        {
                            LockFootRow(TableSyushi);
                        }
                        if (m_Controller.ProductType == NpcProductType.Npc)
                        {
                            LockFootRow(TableCfDirect);
                            LockFootRow(TableCfIndirect);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// If a table has no foot row, an empty TormetoRow is assigned first. Every cell of every
        /// column in the foot row is then set Locked, so after this call the table always has a
        /// foot row.
        /// </summary>
        private void LockFootRow(TormetoTable table)
        {
            if (table.FootRow == null) table.FootRow = new TormetoRow();
            foreach (TormetoRowColumn column in table.FootRow.Columns)
            {
                foreach (TormetoRowCell cell in column.Cells)
                {
                    cell.Locked = true;
                }
            }
        }

        /// <summary>
        /// サイズ変更通知イベントを発生させます。
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Resize events can arrive before the window handle exists or after disposal, so the
            // widths are synced only in between.
            if (IsHandleCreated && IsDisposed == false)
            {
                // The summary editor and the calculate-info strip are kept as wide as the table
                // panel.
                this.EditCodeSetRem.Width = this.PanelTable.Width;
                this.CalculateInfo.Width = this.PanelTable.Width;
            }
        }

        #endregion

        #region ビジネスロジック

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        /// <typeparam name="T">明細データ</typeparam>
        public override void InitializeFormItemValues<T>(T entity)
        {
            // The base class fills its share of the form first, and the form-specific values below
            // build on it.
            base.InitializeFormItemValues<T>(entity);

            // The menu check mirrors the controller's IsUpdateByConfirming flag each time a slip
            // is loaded.
            SettingMenuItemIsUpdateByConfirming.Checked = this.m_Controller.IsUpdateByConfirming;

            // The entity must be a BEInputSlip; with any other type, this cast gives null and the
            // Header access below throws.
            BEInputSlip slip = entity as BEInputSlip;

            InitializeDisplayEntity(slip);
            // The main table shows one data row per display entity.
            Table.DataRowCount = this.m_DisplayEntityList.Count;
            
            if (m_Controller.ProductType == NpcProductType.Npc
                || m_Controller.ProductType == NpcProductType.NpcKyodan)
            {
                // The Syushi list is built from the same slip, restricted by the controller's
                // SyushiKmkList.
                InitializeDisplayEntity(slip, this.m_SyushiDisplayEntityList, this.m_Controller.SyushiKmkList);
                TableSyushi.DataRowCount = m_SyushiDisplayEntityList.Count;
            }
            if (m_Controller.ProductType == NpcProductType.Npc)
            {
                // Cash-flow entries are first collected in a temporary list and then split. An
                // entry goes to the indirect list when its debit Kmk, or failing that its credit
                // Kmk, is an indirect cash-flow Kmk; otherwise it goes to the direct list. For
                // example, a direct debit with an indirect credit lands in the indirect list.
                var cfEntityList = new List<A270DisplayEntity>();
                m_CfDirectDisplayEntityList.Clear();
                m_CfIndirectDisplayEntityList.Clear();
                InitializeDisplayEntity(slip, cfEntityList, this.m_Controller.CashFlowKmkList);
                cfEntityList.ForEach(dent=> {
                    if (m_Controller.IsIndirectCashFlowKmk(dent.DrKmkId))
                    {
                        m_CfIndirectDisplayEntityList.Add(dent);
                    }
                    else if (m_Controller.IsIndirectCashFlowKmk(dent.CrKmkId))
                    {
                        m_CfIndirectDisplayEntityList.Add(dent);
                    }
                    else
                    {
                        m_CfDirectDisplayEntityList.Add(dent);
                    }
                });
                // Both cash-flow tables are sized after the split, so their row counts match their
                // lists.
                this.TableCfDirect.DataRowCount = m_CfDirectDisplayEntityList.Count;
                this.TableCfIndirect.DataRowCount = m_CfIndirectDisplayEntityList.Count;
            }
            // The date control is limited to the company's accounting term. It uses the BS
            // calendar only when KoyomiMode is BS.
            LabeledDate.AccTermTo = this.m_Controller.XComp.Comp.EndDate;
            LabeledDate.AccTermFrom = this.m_Controller.XComp.Comp.StartDate;
            LabeledDate.CalendarStyle = this.m_Controller.XComp.Comp.KoyomiMode == KoyomiMode.BS ? CalendarStyle.BS : CalendarStyle.AD;
            // A header date equal to IntDate.Empty is shown as the controller's DefaultDate.
            LabeledDate.IntDate = slip.Header.Date == IntDate.Empty ? this.m_Controller.DefaultDate : slip.Header.Date;

            // The code sets are bound before they are selected below. The binding step returns
            // without binding when the form was not launched by a client.
            InitializeCodeSetItems();

            //「部門IDが０の場合は部門採用区分に従って初期表示する」
            if (slip.Header.MgrId == 0) CodeSetMgr.SetSelectedData(this.m_Controller.LogOnUser.InitMgrId, false);
            else CodeSetMgr.SetSelectedData(slip.Header.MgrId, false);
            
            // The common Bu is looked up from the header MgrId, or from the logged-on user's
            // InitMgrId when that is 0. buId stays 0 when no common Bu is found.
            BEBu commonBu = this.m_Controller.JournalMasters.GetCommonBu((slip.Header.MgrId != 0 ? slip.Header.MgrId : this.m_Controller.LogOnUser.InitMgrId), true);
            int buId = (commonBu != null ? commonBu.Id : 0);

            // The Bu is chosen in this order: for a slip with no lines, m_BuId if nonzero, else
            // buId. In AllKmk mode, it is the first suitable debit line's Bu. Otherwise it is the
            // first line's debit Bu, then its credit Bu, then buId.
            if (slip.DataList.Count == 0) CodeSetBu.SetSelectedData((m_BuId != 0 ? m_BuId : buId), false);
            else if (this.m_Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // The predicate assigns buId2 as a side effect, only for lines that pass the
                // attribute and HasBuFromKmk checks. A line with DrBuId 0 sets buId2 to 0 and
                // fails, so the search moves on. For example, with qualifying lines whose DrBuId
                // is 0 and then 5, buId2 ends as 5 and Bu 5 is selected.
                int buId2 = 0;
                // Only debit accounts whose attribute flags include every bit of kmkAttribute
                // count here: Journal for Npc, CashFlow for other editions.
                JournalKmkAttribute kmkAttribute = m_Controller.ProductType == NpcProductType.Npc ? JournalKmkAttribute.Journal : JournalKmkAttribute.CashFlow;
                if (slip.DataList.Find(
                    data => (kmkAttribute & m_Controller.JournalMasters.GetKmkAttribute(data.DrKmkId)) == kmkAttribute
                        && m_Controller.JournalMasters.HasBuFromKmk(data.DrKmkId) == true
                        && (buId2 = data.DrBuId) != 0
                    ) == null || buId2 == 0)
                {
                    CodeSetBu.SetSelectedData(buId, false);
                }
                else
                {
                    CodeSetBu.SetSelectedData(buId2, false);
                }
            }
            else
            {
                // When not in AllKmk mode, only the first line is consulted: its debit Bu if
                // nonzero, then its credit Bu, then the common Bu.
                if (slip.DataList[0].DrBuId != 0) CodeSetBu.SetSelectedData(slip.DataList[0].DrBuId, false);
                else if (slip.DataList[0].CrBuId != 0) CodeSetBu.SetSelectedData(slip.DataList[0].CrBuId, false);
                else CodeSetBu.SetSelectedData(buId, false);
            }

            // The summary comes from the first line, unless the slip has no lines or is in the
            // deleted state. In both of those cases the summary is left blank.
            if (slip.DataList.Count > 0 && slip.SlipState != SlipState.Deleted)
            {
                EditCodeSetRem.EditText = slip.DataList[0].Summary;
            }
            else
            {
                EditCodeSetRem.EditText = string.Empty;
            }

            //NOTE: 定型伝票もしくは修正モードかもしれないので伝票番号は固定しない。
            if (slip.Header.Number != 0)
            {
                // A nonzero number is shown and stored in the controller. A zero number leaves
                // both the text box and JournalNumber as they were.
                this.LabeledTextBoxDenpNum.Text = slip.Header.Number.ToString();
                this.m_Controller.JournalNumber = slip.Header.Number;
            }

            //（社内取引仕訳）科目欄名称変換
            TabPageJournalSyushi.Text = AccCommonTableDefine.HeaderString.JournalSyushiText;
            // The menu caption is built from a shared term, a fixed suffix and the &J mnemonic.
            EditMenuItemCalculateOutputSyushiAndCashFlow.Text = string.Format("{0}の読み替え(&J)", TermTool.収支_キャッシュ_フロー仕訳);

            // 'Ssc20'時の案件系情報をセット
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // The Mgr whose Id matches the one selected in CodeSetMgr is looked up; the result
                // is null when the list has no such entry. Its attached Bu group text goes into
                // row 0 of the calculate-info area.
                BEMgr selectedMgr = this.m_Controller.MgrList.Find(mg => mg.Id == CodeSetMgr.Id);
                CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(selectedMgr, this.m_Controller.BuGroup));
            }
            // 消費税計算書式取得
            TaxCalcMode taxCalcMode = this.m_Controller.XComp.Comp.TaxCalcMode;
            
            slip.DataList.Exists(dData => { return dData.TaxClassCode != string.Empty; });

            // 消費税計算書式設定
            OnTaxBoth(taxCalcMode, false);

            // Lock state is applied per tab, using the same product gating as the tables.
            InitializeTableLock(slip, JournalTabPageName.Journal);
            if (m_Controller.ProductType == NpcProductType.Npc
                || m_Controller.ProductType == NpcProductType.NpcKyodan)
            {
                InitializeTableLock(slip, JournalTabPageName.JournalSyushi);
            }
            if (m_Controller.ProductType == NpcProductType.Npc)
            {
                InitializeTableLock(slip, JournalTabPageName.JournalCfDirect);
                InitializeTableLock(slip, JournalTabPageName.JournalCfIndirect);
            }
        }

        /// <summary>
        /// 入力項目の値を取得します。
        /// </summary>
        public override void RetrieveFormItemValues<T>(T entity)
        {
            // Pending table cell input is validated before any value is read back into the slip.
            ValidateInputCellValue();

            // Only the date or number box that currently holds focus is finalized here.
            if (this.LabeledDate.ContainsFocus)
            {
                // 金額欄で後置伝票日付欄へ移動後に、戻ると金額自動計算が未実行になっている。
                // 大項目フィールドの長さ以内で入力された時の挙動を初期表示状態と同じにする
                this.LabeledDate.Complete();
            }
            else if (this.LabeledTextBoxDenpNum.ContainsFocus)
            {
                this.LabeledTextBoxDenpNum.Validate();
            }

            BEInputSlip slip = entity as BEInputSlip;

            // The Mgr code set is checked, but the header's MgrId is taken from the controller's
            // MgrId.
            this.CodeSetMgr.CheckItem(false);
            int mgrId = this.m_Controller.MgrId;
            slip.Header.MgrId = mgrId;
            slip.Header.Date = this.LabeledDate.IntDate;

            // A blank or non-numeric number becomes 0, because TryParse writes 0 on failure. For
            // example, "105" gives 105 and "12a" gives 0. The controller and the header then both
            // take that value.
            int inputNumber = 0;
            if (false == string.IsNullOrEmpty(this.LabeledTextBoxDenpNum.Text))
            {
                int.TryParse(LabeledTextBoxDenpNum.Text, out inputNumber);
            }
            this.m_Controller.JournalNumber = inputNumber;

            slip.Header.Number = this.m_Controller.JournalNumber;
            // Every slip saved from this form is stored with the Normal journal class and the
            // Normal auxiliary input mode.
            slip.Header.JournalClass = JournalClass.Normal;
            slip.Header.AuxiliaryInputMode = AuxiliaryInputMode.Normal;

            this.EditCodeSetRem.CheckItem(false);

            this.CodeSetBu.CheckItem(false);
            // buId is 0 when nothing is selected, or when the selection is not a BEBuEx wrapping a
            // BEBu.
            BEBuEx buEx = this.CodeSetBu.SelectedData as BEBuEx;
            BEBu buObj = (buEx != null ? buEx.Target as BEBu : null);
            int buId = (buObj != null ? buObj.Id : 0);

            // DataList is rebuilt from scratch. Journal rows come first, then Syushi rows (Npc and
            // NpcKyodan), then the cash-flow rows (Npc). Every line gets the same Bu, Mgr and
            // summary text.
            slip.DataList.Clear();
            slip.DataList.AddRange(ConvertDisplayEntityToSlip(buId, mgrId, this.EditCodeSetRem.EditText, GetDisplayEntityList(JournalTabPageName.Journal)));

            if (m_Controller.ProductType == NpcProductType.Npc
                || m_Controller.ProductType == NpcProductType.NpcKyodan)
            {
                slip.DataList.AddRange(ConvertDisplayEntityToSlip(buId, mgrId, this.EditCodeSetRem.EditText, GetDisplayEntityList(JournalTabPageName.JournalSyushi)));
            }

            if (m_Controller.ProductType == NpcProductType.Npc)
            {
                // Union merges the direct and indirect lists and drops repeated entities under
                // default equality, so an entity found in both lists yields one slip line.
                var combination = this.GetDisplayEntityList(JournalTabPageName.JournalCfDirect).Union(GetDisplayEntityList(JournalTabPageName.JournalCfIndirect)).ToList();
                slip.DataList.AddRange(ConvertDisplayEntityToSlip(buId, mgrId, this.EditCodeSetRem.EditText, combination));
            }
            // Line numbers are set after every table has been appended, so they cover the full
            // list.
            slip.SetDataLineNumber();
        }

        /// <summary>
        /// 画面上に表示されている項目を検証します。
        /// </summary>
        /// <typeparam name="T">明細データ。</typeparam>
        /// <param name="entity">ビジネスエンティティです。</param>
        /// <returns>成功であれば true 失敗であれば false</returns>
        public override bool ValidateFormItemValues<T>(T entity)
        {
            // The same BEInputSlip cast requirement applies here. Data is validated only if the
            // header passes.
            BEInputSlip slip = entity as BEInputSlip;

            // 画面上のヘッダーを検証
            if (false == this.ValidateHeader(slip)) return false;
            // 画面上のデータを検証
            if (false == this.ValidateData(slip)) return false;

            return true;
        }

        /// <summary>
        /// 画面クリア
        /// </summary>
        public override void ClearFormItemValues()
        {
            // Only the tables used by the current product are cleared. The date and code-set
            // selections are left as they are; only the number box is emptied.
            this.Table.ClearCellValues(false);
            if (m_Controller.ProductType == NpcProductType.Npc
                || m_Controller.ProductType == NpcProductType.NpcKyodan)
            {
                TableSyushi.ClearCellValues(false);
            }
            if (m_Controller.ProductType == NpcProductType.Npc)
            {
                TableCfDirect.ClearCellValues(false);
                TableCfIndirect.ClearCellValues(false);
            }

            this.LabeledTextBoxDenpNum.Text = string.Empty;
        }

        /// <summary>
        /// 検索用ポップアップをバインドします。
        /// </summary>
        public override void InitializeCodeSetItems()
        {
            // Without a client launch, nothing is bound, not even the base-class items.
            if (this.m_Controller.IsLaunchedByClient == false) return;

            base.InitializeCodeSetItems();

            // A single ConditionEx feeds both the Mgr and Bu code sets.
            var miniComp = new ConditionEx();
            miniComp.ConditionData = new ConditionData();
            // Managers, departments and department groups marked Reference are left out of the
            // selectable lists.
            miniComp.ConditionData.MgrList.AddRange(m_Controller.MgrList.FindAll(mgr => { return mgr.MgrLockType != MasterLockType.Reference; }));
            miniComp.ConditionData.BuList.AddRange(m_Controller.BuList.FindAll(bu => { return bu.BuLockType != MasterLockType.Reference; }));
            miniComp.ConditionData.BuGroupList.AddRange(m_Controller.BuGroupList.FindAll(buGroup => { return buGroup.BuLockType != MasterLockType.Reference; }));
            miniComp.ConditionData.Comp = m_Controller.Comp;
            // Area users are copied without filtering, unlike the three lists above.
            miniComp.ConditionData.AreaUserList.AddRange(m_Controller.AreaUserList);
            // The Mgr code set is always bound when this point is reached.
            this.CodeSetMgr.PredicateMgr = this.PredicateMgr;
            this.CodeSetMgr.BindingEntity = miniComp;
            this.CodeSetMgr.ClientProcess = this.m_Controller.ClientInfo;
            this.CodeSetMgr.BindData();

            // The Bu code set is bound only when the company manages Bu. With NotManage, it keeps
            // no binding from this method.
            if (m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                this.CodeSetBu.PredicateBu = this.PredicateBu;
                this.CodeSetBu.ClientProcess = this.m_Controller.ClientInfo;
                this.CodeSetBu.BindingEntity = miniComp;
                this.CodeSetBu.BindData();
            }
        }
        #endregion

    }
}
