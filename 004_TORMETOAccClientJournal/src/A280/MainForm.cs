/*
 * A data-entry form that keeps, for each allocation key, a list of allocation detail rows. It can
 * replace a list wholesale or rebuild it from batch settings, then re-sorts it, renumbers it and
 * recalculates amounts by ratio. The constructor builds the controls, binds a new Controller to
 * the form and sets up the tab control. On load, the Controller is initialized before the base
 * form loads. The controls are then initialized and the new-entry state entered, but only when the
 * form is not launched by the client. Last, the minimum client size is computed layer by layer
 * from the inner panel outwards, and scrolling is forced when the panel is smaller than that size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClientProxy.LoginService;
using TORMETO.Acc.ClientProxy.AccountService;
using TORMETO.EBTool;
using TORMETO.OutputTools;
using AccountProxy = TORMETO.Acc.ClientProxy.AccountService;
using LoginProxy = TORMETO.Acc.ClientProxy.LoginService;
using JournalProxy = TORMETO.Acc.ClientProxy.JournalService;
using TORMETO.Acc.ClientProxy.JournalService;
using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A280
{
	/// <summary>
	/// [会計] 伝票: 伝票一覧
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		#region メンバ変数

		/// <summary>
		/// Starts as null; nothing in this part of the class assigns it.
		/// </summary>
		private BEInputSlipAllocationData m_InputtingData = null;//入力中の負担行

		/// <summary>
		/// 振替明細テーブルがフォーカスを持っているか否か(コントローラから設定される)
		/// </summary>
		private bool m_TableAllocationFocused = false;

		/// <summary>
		/// 画面の状態変更中Flag
		/// </summary>
		private bool m_IsStateChanging = false;

		/// <summary>
		/// Paired with the down-key flag below; both start false and are not changed in this part
		/// of the class.
		/// </summary>
		private bool m_IsUpKeyByFocusChanged = false;

		private bool m_IsDownKeyByFocusChanged = false;

		/// <summary>
		/// The default combines three validation causes (GotFocus, LostFocus and TabSelecting) as
		/// bit flags.
		/// </summary>
		private ValidatingCause m_ValidatingCause = ValidatingCause.GotFocus | ValidatingCause.LostFocus | ValidatingCause.TabSelecting;

		/// <summary>
		/// Being readonly, this field and the next can only be assigned in a constructor; the
		/// constructor sets them to the debit and credit definition objects.
		/// </summary>
		private readonly IDrCrDefine m_DrDefine = null;
		private readonly IDrCrDefine m_CrDefine = null;
		private string m_NextCellName = string.Empty;                // 受入伝票からの呼出時(F8)。次のセルに遷移を行う
		/// <summary>
		/// Both stamp indexes start at -1 and are not changed in this part of the class.
		/// </summary>
		private int m_EDocNoLinkStampIndex = -1;
		private int m_EDocLinkStampIndex = -1;
		private bool m_TabPageInitializing = false;// タブページの初期化中フラグ
		/// <summary>
		/// Starts as null and is not assigned in this part of the class.
		/// </summary>
		private TormetoTable m_FocusedTable = null;     // フォーカスを持っているテーブル



		#endregion

		#region コントロール

		/// <summary>
		/// Designer-managed container for the components created in InitializeComponent.
		/// </summary>
		private IContainer components;
		private TormetoCommandManager CommandManager;
		private TormetoCommandItem CommandItemSave;
		private TormetoCommandItem CommandItemBefore;
		private TormetoCommandItem CommandItemHojo;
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
		private TormetoCommandItem CommandItemSelectAll;
		private TormetoCommandItem CommandItemRef;
		private TormetoCommandItem CommandItemInputSetting;
		private TormetoCommandItem CommandItemMainMenu;
		private TormetoCommandItem CommandItemHelpIndex;
		private TormetoCommandItem CommandItemHelpSearch;
		private TormetoCommandItem CommandItemHelpKeyWord;
		private TormetoCommandItem CommandItemNew;
		private TormetoCommandItem CommandItemReverseOnlyNormal;
		private TormetoCommandItem CommandItemUpdateByConfirming;
		private TormetoCommandItem CommandItemContinuousInput;
		private TormetoCommandItem CommandItemMaster;
		private TormetoCommandItem CommandItemResult;
		private TormetoCommandItem CommandItemModify;
		private ToolStripDropDownButton ToolStripDropDownButtonJournalClass;
		private ToolStripSeparator ToolStripSeparator37;
		private ToolStripSeparator ToolStripSeparator21;
		private ToolStripSeparator ToolStripSeparator24;
		private ToolStripButton ToolStripButtonClose;
		private ToolStripSeparator ToolStripSeparator20;
		private ToolStripButton ToolStripButtonSave;
		private ToolStripButton ToolStripButtonReload;
		private ToolStripSeparator ToolStripSeparator22;
		private ToolStripButton ToolStripButtonNew;
		private ToolStripButton ToolStripButtonSerch;
		private ToolStripButton ToolStripButtonModify;
		private ToolStripSeparator ToolStripSeparator23;
		private ToolStripButton ToolStripButtonPattern;
		private ToolStripButton ToolStripButtonBefore;
		private ToolStripSeparator ToolStripSeparator51;
		private ToolStripMenuItem ContextMenuItemSelectAll;
		private ToolStripSeparator ToolStripSeparator34;
		private ToolStripMenuItem ContextMenuItemInsert;
		private ToolStripMenuItem ContextMenuItemLineCopy;
		private ToolStripMenuItem ContextMenuItemResultSetting;
		private ToolStripSeparator ToolStripSeparator52;
		private ToolStripButton ToolStripButtonLineDelete;
		private ToolStripButton ToolStripButtonJournalDelete;
		private ToolStripSeparator ToolStripSeparator50;
		private ToolStripButton ToolStripButtonInsert;
		private ToolStripSeparator ToolStripSeparator40;
		private ToolStripMenuItem EditMenuItemNew;
		private ToolStripMenuItem EditMenuItemModify;
		private ToolStripMenuItem EditMenuItemBefore;
		private ToolStripSeparator ToolStripSeparator41;
		private ToolStripMenuItem FileMenu;
		private ToolStripMenuItem FileMenuItemSave;
		private ToolStripSeparator ToolStripSeparator1;
		private ToolStripMenuItem FileMenuItemClose;
		private ToolStripMenuItem EditMenuItemReload;
		private ToolStripMenuItem EditMenu;
		private ToolStripSeparator ToolStripSeparator2;
		private ToolStripMenuItem EditMenuItemSerch;
		private ToolStripSeparator ToolStripSeparator48;
		private ToolStripMenuItem EditMenuItemMaster;
		private ToolStripSeparator ToolStripSeparator49;
		private ToolStripSeparator ToolStripSeparator4;
		private ToolStripMenuItem EditMenuItemInsert;
		private ToolStripMenuItem EditMenuItemLineDelete;
		private ToolStripMenuItem EditMenuItemJournalDelete;
		private ToolStripSeparator ToolStripSeparator5;
		private ToolStripMenuItem EditMenuItemCut;
		private ToolStripMenuItem EditMenuItemCopy;
		private ToolStripMenuItem EditMenuItemPaste;
		private ToolStripSeparator ToolStripSeparator6;
		private ToolStripMenuItem EditMenuItemLineCopy;
		private ToolStripSeparator ToolStripSeparator7;
		private ToolStripMenuItem EditMenuItemHojo;
		private ToolStripMenuItem EditMenuItemSelectAll;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripMenuItem EditMenuItemRef;
		private ToolStripStatusLabel StripStatusLabelInformation;
		private ContextMenuStrip ContextMenuStripMain;
		private ToolStripMenuItem ContextMenuItemSave;
		private ToolStripSeparator ToolStripSeparator32;
		private ToolStripMenuItem ContextMenuItemSerch;
		private ToolStripSeparator ToolStripSeparator33;
		private ToolStripMenuItem ContextMenuItemBefore;
		private ToolStripSeparator ToolStripSeparator36;
		private ToolStripMenuItem ContextMenuItemLineDelete;
		private ToolStrip ToolStrip;
		private ToolStripSeparator ToolStripSeparator31;
		private ToolStripButton ToolStripButtonHelp;
		private ToolStripStatusLabel StatusLabelDataCount;
		private MenuStrip MenuStrip;
		private ToolStripMenuItem SettingMenu;
		private ToolStripMenuItem SettingMenuItemInputSetting;
		private ToolStripSeparator ToolStripSeparator16;
		private ToolStripSeparator ToolStripSeparator42;
		private ToolStripMenuItem SettingMenuItemContinuousInput;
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
		private TormetoFunctionCommand FunctionCommandHojo;
		private TormetoFunctionCommand FunctionCommandMainMenu;
		private TormetoFunctionCommand FunctionCommandModify;
		private AccHeaderLabel HeaderLabel;
		private TormetoFunctionBar FunctionBar;
		private TormetoPanel Panel;
		private TormetoTabControl TabControl;
		private TabPage tabPage1;
		private TormetoPanel PanelTabPage;
		private TormetoFlowLayoutPanel FlowLayoutPanelInput;
		private AccLabeledDate LabeledDate;
		private TormetoLabeledTextBox LabeledTextBoxDenpNum;
		private TormetoTable TableAllocationDestination;
		private TabPage tabPage2;
		private TormetoCommandItem CommandItemReCalcAllocationMoney;
		private ToolStripMenuItem ContextMenuItemReCalcAllocationMoney;
		private ToolStripButton ToolStripButtonReCalcAllocationMoney;
		private ToolStripMenuItem EditMenuItemReCalcAllocationMoney;
		private TormetoCommandItem CommandItemBacthSetting;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem EditMenuItemBatchSetting;
		private TormetoPanel PanelConditionDirect;
		private TormetoView ViewAllocationSource;
		private TormetoPanel PanelHeader;
		private AccLabeledLabel LabeledLabelMgr;
		private AccCalculateInfo CalculateInfo_Direct;
		private TormetoFlowLayoutPanel FlowLayoutPanelAllocationSource;
		private AccLabeledLabel LabeledLabelOther_Direct;
		private AccLabeledLabel LabeledLabelAllocationBasis;
		private AccLabeledLabel LabeledLabelResultSetting;
		private AccLabeledLabel LabeledLabelTerm;
		private AccLabeledLabel LabeledLabelOther_Batch;
		private TormetoPanel PanelConditionBatch;
		private AccCalculateInfo CalculateInfo_Batch;
		private TormetoLabeledTextBox LabeledTextBoxBu;
		private TormetoLabel LabelBlank;
		private TormetoPanel PanelAllocationSource;
		private TormetoTable TableAllocation;
		private ToolStripMenuItem EditMenuItemCalcCondition;
		private ToolStripSeparator ToolStripSeparator8;
		private ToolStripMenuItem EditMenuItemChangeMoney;
		private ToolStripMenuItem SettingMenuItemChangeBuGroup;
		private ToolStripMenuItem SettingMenuItemInTran;
		private ToolStripSeparator ToolStripSeparator9;
		private ToolStripMenuItem SettingMenuItemTempKmk;
		private ToolStripSeparator ToolStripSeparator13;
		private ToolStripMenuItem SettingMenuItemJournalClass;
		private ToolStripMenuItem SettingMenuJournalClassMenuItemBegin;
		private ToolStripMenuItem SettingMenuJournalClassMenuItemNormal;
		private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing1;
		private ToolStripSeparator ToolStripSeparator11;
		private ToolStripMenuItem SettingMenuItemLabel;
		private ToolStripSeparator ToolStripSeparator10;
		private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing2;
		private ToolStripMenuItem SettingMenuJournalClassMenuItemClosing3;
		private ToolStripMenuItem SettingMenuItemSelectKmk;
		private ToolStripButton ToolStripButtonAllocationCondition;
		private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemBegin;
		private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemNormal;
		private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing1;
		private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing2;
		private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemClosing3;
		private ToolStripButton ToolStripButtonResultSetting;
		private ToolStripSeparator ToolStripSeparator14;
		private ToolStripButton ToolStripButtonLabel;
		private ToolStripSeparator ToolStripSeparator15;
		private ToolStripDropDownButton ToolStripDropDownButtonInTran;
		private TormetoCommandItem CommandItemJournalClassBegin;
		private TormetoCommandItem CommandItemJournalClassNormal;
		private TormetoCommandItem CommandItemJournalClassClosing1;
		private TormetoCommandItem CommandItemJournalClassClosing2;
		private TormetoCommandItem CommandItemJournalClassClosing3;
		private TormetoCommandItem CommandItemAllocationCondition;
		private TormetoCommandItem CommandItemInTran;
		private TormetoCommandItem CommandItemLabel;
		private TormetoCommandItem CommandItemJournalClass;
		private TormetoCommandItem CommandItemResultSetting;
		private TormetoCommandItem CommandItemSort;
		private ToolStripMenuItem ditMenuItemSort;
		private ToolStripSeparator toolStripSeparator17;
		private TormetoCommandItem CommandItemSelectTargetKmk;
		private TormetoFunctionCommand FunctionCommandSort;
		private TormetoFunctionCommand FunctionCommandCondition;
		private TormetoFunctionCommand FunctionCommandResultSetting;
		private TormetoFunctionCommand FunctionCommandSelectTargetKmk;
		private TormetoCommandItem CommandItemSetTempKmk;
		private TormetoFunctionCommand FunctionCommandBatchSetting;
		private ToolStripButton ToolStripButtonBatchSetting;
		private ToolStripSeparator toolStripSeparator19;
		private ToolStripMenuItem ContextMenuItemAllocationCondition;
		private ToolStripSeparator toolStripSeparator25;
		private ContextMenuStrip ContextMenuStripAllocationSource;
		private ToolStripMenuItem ContextMenuItemSaveAllocationSource;
		private ToolStripSeparator ContextMenuSeparatorSearchAllocationSource;
		private ToolStripMenuItem ContextMenuItemSearchAllocationSource;
		private ToolStripSeparator ContextMenuSeparatorBeforeAllocationSource;
		private ToolStripMenuItem ContextMenuItemBeforeAllocationSource;
		private ToolStripSeparator ContextMenuSeparatorLineCopyAllocationSource;
		private ToolStripMenuItem ContextMenuItemLineCopyAllocationSource;
		private TormetoCommandItem CommandItemLineCopySource;
		private ToolStripSeparator toolStripSeparator26;
		private ToolStripMenuItem ContextMenuItemLabel;
		private ToolStripSeparator toolStripSeparator27;
		private ToolStripMenuItem ContextMenuItemInTran;
		private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
		private TormetoCommandItem CommandItemChangeBuGroup;
		private TormetoCommandItem CommandItemCheckInputSlip;
		private ToolStripMenuItem EditMenuItemCheckInputSlip;
		private ToolStripButton ToolStripButtonCheckInputSlip;
		private ToolStripMenuItem SettingMenuItemIniBuSetting;
		private TormetoCommandItem CommandItemInitBuSetting;
		private ToolStripMenuItem SettingMenuItemIsAutoShowAllocationSetting;
		private ToolStripMenuItem EditMenuItemResultSetting;
		private TormetoCommandItem CommandItemChangeMoney;
		private ToolStripMenuItem ContextMenuItemChangeMoney;
		private TormetoCommandItem CommandItemJournalCopy;
		private ToolStripMenuItem EditMenuItemJournalCopy;
		private TormetoFunctionCommand FunctionCommandJournalCopy;
		private ToolStripButton ToolStripButtonJournalCopy;
		private TormetoCommandItem CommandItemTempKmkInTran;
		private ToolStripMenuItem ToolStripDropDownButtonJournalInTran;
		private ToolStripMenuItem ToolStripDropDownButtonTempKmkInTran;
		private ToolStripMenuItem SettingMenuItemJournalInTran;
		private ToolStripMenuItem SettingMenuItemTempKmkInTran;
		private ToolStripMenuItem ContextMenuItemJournalInTran;
		private ToolStripMenuItem ContextMenuItemTempKmkInTran;
		private TormetoCommandItem CommandItemChangeJournalNumber;
		private ToolStripMenuItem EditMenuItemChangeJournalNumber;

		#endregion

		#region プロパティ

		/// <summary>
		/// 分割明細List
		/// </summary>
		private List<BEInputSlipAllocationData> m_DataList
		{
			// The dictionary indexer throws KeyNotFoundException when the selected key has no
			// entry, so code that may run before that entry exists should check
			// SelectedDataListEnabled first.
			get
			{
				return DisplayEntityDictionary[Controller.SelectedAllocationKmkUniqueKey];
			}
		}

		/// <summary>
		/// コントローラ
		/// </summary>
		public Controller Controller
		{
			// Casts the base class's controller; the constructor stores a Controller there, so the
			// cast holds once construction has finished.
			get { return (Controller)base.Controller; }
		}

		/// <summary>
		/// 部門管理モード
		/// </summary>
		private BuManageMode BuManageMode
		{
			// Read through Controller.Comp on every access, so it follows the current value rather
			// than a copy taken at construction.
			get { return Controller.Comp.BuManageMode; }
		}

		/// <summary>
		/// 分割希望仕訳の明細データが表示できる状態か否か
		/// </summary>
		private bool SelectedDataListEnabled
		{
			get
			{
				AllocationKmkUniqueKey key = this.Controller.SelectedAllocationKmkUniqueKey;
				// The && short-circuits, so m_DataList, whose indexer would throw for a missing
				// key, is only evaluated after ContainsKey has confirmed the key.
				return DisplayEntityDictionary.ContainsKey(key) && this.m_DataList != null;
			}
		}

		/// <summary>
		/// 金額合計インフォメーション
		/// </summary>
		private AccCalculateInfo CalculateInfo
		{
			get
			{
				// Only ProgramId "A280" selects the batch panel's info; every other program id,
				// including "N220", gets the direct one.
				return ProgramId == "A280" ? CalculateInfo_Batch : CalculateInfo_Direct;
			}
		}

		/// <summary>
		/// その他ラベル
		/// </summary>
		private AccLabeledLabel LabelOther
		{
			get
			{
				// Uses the same program-id rule as CalculateInfo: "A280" gives the batch label and
				// anything else gives the direct label.
				return ProgramId == "A280" ? LabeledLabelOther_Batch : LabeledLabelOther_Direct;
			}
		}

        #endregion

        #region メンバ変数

        /// <summary>
        /// 分割希望仕訳の明細データのDictionary。
        /// 初回科目Validation時にセットする。
        /// 負担と分割科目が含まれている。
        /// </summary>
        private readonly Dictionary<AllocationKmkUniqueKey, List<BEInputSlipAllocationData>> DisplayEntityDictionary = new Dictionary<AllocationKmkUniqueKey, List<BEInputSlipAllocationData>>();

        #endregion

        #region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
			// When DesignMode is true the constructor returns at once, so no controls, Controller,
			// date range or debit and credit definitions are set up.
			if (this.DesignMode)
				return;

			InitializeComponent();

            // The Controller is created after InitializeComponent, so the controls already exist
            // when the form is handed to it.
            base.Controller = new Controller(this);

			// 最初にフォーカスをおくコントロールを設定しておく
            base.FirstFocusControl = this.LabeledDate;

            // 最大/小値を代入
            LabeledDate.AccTermTo = TormetoDate.SupportMaxDate;
            // The date control is opened up to the full supported range,
            // TormetoDate.SupportMinDate to SupportMaxDate.
            LabeledDate.AccTermFrom = TormetoDate.SupportMinDate;

            // ダイアログで選択された伝票区分を初期化
            base.SelectedJournalClass = BusinessEntity.JournalClass.DenpGen;

			// 借方・貸方の定義
			this.m_DrDefine = new DrDefineClass();
			// These assignments can only happen here because both fields are readonly.
			this.m_CrDefine = new CrDefineClass();

            // TabPageを初期化
            this.InitializeTabControl(null);
		}

		#endregion

		#region 分割明細の更新

		/// <summary>
		/// 分割明細を指定されたリストの内容に置き換える
		/// </summary>
		/// <param name="key">分割希望仕訳のキー</param>
		/// <param name="dataList">置き換える明細</param>
		public void UpdateDataList(AllocationKmkUniqueKey key, List<BEInputSlipAllocationData> dataList)
		{
			// A null list or an unregistered key leaves everything unchanged; this overload never
			// adds a new key to the dictionary.
			if (dataList == null || !DisplayEntityDictionary.ContainsKey(key))
				return;

			// The stored list is emptied and refilled in place rather than replaced, so any other
			// holder of the same List reference sees the new rows.
			List<BEInputSlipAllocationData> list = DisplayEntityDictionary[key];
			list.Clear();
			list.AddRange(dataList);
		}

		/// <summary>
		/// 一括設定の内容で分割明細を更新する
		/// </summary>
		/// <param name="key">分割希望仕訳のキー</param>
		/// <param name="eneityDict">管理区分・部門ごとの一括設定</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="shoId">小分類ID</param>
		public void UpdateDataList(AllocationKmkUniqueKey key, Dictionary<MgrBuUniqueKey, BatchSettingDataEntity> eneityDict, int kmkId, int hojoId, int shoId)
		{
			// An unregistered key is ignored, as in the other overload; the batch settings are
			// only applied to lists that already exist.
			if (!DisplayEntityDictionary.ContainsKey(key))
				return;

			List<BEInputSlipAllocationData> list = DisplayEntityDictionary[key];
			// Records which Mgr/Bu keys survived the removal pass, so the loop below can tell rows
			// to update apart from rows to create.
			HashSet<MgrBuUniqueKey> existingKeys = new HashSet<MgrBuUniqueKey>();

			// 一括設定に含まれない明細を削除
			list.RemoveAll(data =>
			{
				// With BuManageMode None the BuId is forced to 0. For example, a row with MgrId 3
				// and BuId 7 is matched against the key (3, 0), so settings are looked up per Mgr
				// only. Matching relies on MgrBuUniqueKey's equality.
				MgrBuUniqueKey dataKey = new MgrBuUniqueKey(data.MgrId, BuManageMode == BuManageMode.None ? 0 : data.BuId);
				if (eneityDict.ContainsKey(dataKey))
				{
					// A row whose key is in the settings is kept (false means do not remove) and
					// its key is noted; every other row is removed.
					existingKeys.Add(dataKey);
					return false;
				}
				return true;
			});

			// The settings dictionary drives the result: after this loop each applicable setting
			// key has at least one row, either updated or newly added.
			foreach (MgrBuUniqueKey settingKey in eneityDict.Keys)
			{
				// When BuManageMode is not None, settings with BuId 0 produce no row and update no
				// row.
				if (BuManageMode != BuManageMode.None && settingKey.BuId == 0)
					continue;

				// More than one row can share a Mgr/Bu pair, so every matching row in the list is
				// updated, not just the first.
				if (existingKeys.Contains(settingKey))
				{
					// 既存の明細は比率と摘要を更新
					foreach (BEInputSlipAllocationData data in list)
					{
						// This comparison mirrors the removal pass: MgrId must always match, and
						// BuId only matters when BuManageMode is not None.
						if (data.MgrId != settingKey.MgrId)
							continue;
						if (BuManageMode != BuManageMode.None && data.BuId != settingKey.BuId)
							continue;

						data.BuRatio = eneityDict[settingKey].Ratio;
						data.Summary = eneityDict[settingKey].Summary;
						// A zero BuRatio also forces KmkRatio to zero. For example, a setting with
						// Ratio 0 leaves that row with both ratios at 0 before CalcMoneyByRatio
						// runs.
						if (data.BuRatio == decimal.Zero)
							data.KmkRatio = decimal.Zero;
					}
					continue;
				}

				// 新しい明細を追加
				BEInputSlipAllocationData newData = new BEInputSlipAllocationData
				{
					MgrId = settingKey.MgrId,
					BuId = settingKey.BuId,
					MatchBuId = settingKey.BuId,
					BuRatio = eneityDict[settingKey].Ratio,
					Summary = eneityDict[settingKey].Summary
				};
				// New rows take the Kmk, Hojo and Sho ids passed by the caller, so all rows added
				// in one call share them; MatchBuId is set equal to BuId above.
				newData.KmkId = kmkId;
				newData.HojoId = hojoId;
				newData.ShoId = shoId;
				// Journal numbers are filled only when Controller.InputJournalNumber is on. The
				// current number depends on the key, the date in LabeledDate, the MgrId and the
				// BuId; the initial number depends on the same values without the date.
				if (Controller.InputJournalNumber)
				{
					newData.JournalNumber = Controller.GetJournalNumber(key, LabeledDate.IntDate, newData.MgrId, newData.BuId);
					newData.InitJournalNumber = Controller.GetInitJournalNumber(key, newData.MgrId, newData.BuId);
				}
				// Rows are appended at the end here; their final position comes from the sort
				// below.
				list.Add(newData);
			}

			if (list != null && list.Count > 0)
			{
				// The comparer is given the Mgr list, the Bu list and the client collation, so the
				// row order follows those lists and the collation rather than the order of
				// insertion.
				list.Sort(new InputSlipAllocationDataCompare(Controller.MgrList, Controller.BuList, Controller.ClientInfo.Collation));
				// Line numbers are assigned after sorting, so they follow the sorted order.
				Controller.SetDataLineNumber(list);
			}

			// Amounts are recalculated on every call, even when no row changed or the list is
			// empty.
			CalcMoneyByRatio(key);
		}

		#endregion

		#region IFormTemplateの実装
		/// <summary>
		/// OnCreateControl
		/// </summary>
		protected override void OnCreateControl()
		{
            // The row counts are set only when the handle exists and the form is not disposed, and
            // before base.OnCreateControl runs.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // For "N220" the Mgr label takes the TermTool text and the direct info shows 2
                // rows when AppId is "Psc20" and 3 otherwise. For "A280" the batch info shows 1 or
                // 2 rows by the same AppId test. Any other program id changes neither.
                if (ProgramId == "N220")
                {
                    this.LabeledLabelMgr.LabelText = BusinessEntity.TermTool.会計区分;
                    this.CalculateInfo_Direct.DataRowCount = ApplicationConfig.AppId == "Psc20" ? 2 : 3;
                }
                else if (ProgramId == "A280")
                {
                    this.CalculateInfo_Batch.DataRowCount = ApplicationConfig.AppId == "Psc20" ? 1 : 2;
                }
            }

			// The state label width is set after this base call.
			base.OnCreateControl();

            // 状態表示エリアは文言が変更することにより位置が変わるので、文言変更後に調整をかける
			if (IsHandleCreated && !IsDisposed)
			{
				ControlSizeUnit cs = new ControlSizeUnit(this.StateLabel);
				// The right text area is set to ten base-width units of the label's
				// ControlSizeUnit.
				this.StateLabel.RightTextLength = cs.BaseWidth * 10;
			}
		}

		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
            // コントローラ初期化
            Controller.Initialize();

            // 検索条件初期化
            Controller.InitSearchCondition();

			// Controller.Initialize and InitSearchCondition run before the base OnLoad, so the
			// Controller is set up before the base load logic executes.
			base.OnLoad(e);

            // When the form is launched by the client, control initialization and the switch to
            // the new state are skipped here.
            if (!Controller.IsLaunchedByClient)
            {
                InitializeControls();
                ChangeNewState();
            }

			// Layout adjustment runs on every load, whatever the launch path.
			AdjustControls();
		}

		/// <summary>
		/// コントロールの位置やサイズを調整
		/// </summary>
		private void AdjustControls()
		{
			// The early return needs the panel to be strictly larger than the minimum in both
			// width and height. If either side is equal or smaller, scrolling is turned on and the
			// table is resized.
			Size minimumSize = CalculateMinimumSize();
			if (Panel.Width > minimumSize.Width && Panel.Height > minimumSize.Height)
				return;

			// AutoScrollプロパティを有効化して、強制的に縦横方向にスクロールバーを表示する
			Panel.AutoScroll = true;

			// 最適サイズを提供するためのダミーラベルを追加
			Label label = new Label();
			// The label has no text; it sits at the visible condition panel's position with the
			// full minimum size. This enlarges the panel's scrollable area, so the scroll bars can
			// reach the whole minimum layout.
			this.Panel.Controls.Add(label);
			// The direct condition panel is used when it is visible; otherwise the batch condition
			// panel's location is used.
			label.Location = PanelConditionDirect.Visible ? PanelConditionDirect.Location : PanelConditionBatch.Location;
			label.Size = minimumSize;

			// 振替明細テーブルのサイズを調整
			TableAllocation.Width = CalculateTableAllocationMinimumWidth();
			// The table keeps its vertical position and is moved so its left edge meets the right
			// edge of the input flow panel.
			TableAllocation.Location = new Point(FlowLayoutPanelInput.Right, TableAllocation.Location.Y);
		}

		/// <summary>
		/// クライアント エリアの最小サイズを計算
		/// </summary>
		private Size CalculateMinimumSize()
		{
			// Each layer adds its own overhead on top of the inner layer's size: tab page, then
			// tab control, then the control's Top offset.
			Size tabControlSize = CalculateTabControlMinimumSize();

			// Only the height adds the tab control's Top offset; the width is the tab control's
			// width alone. For example, Top 40 and a tab control height of 500 give 540.
			int height = TabControl.Top + tabControlSize.Height;
			return new Size(tabControlSize.Width, height);
		}

		/// <summary>
		/// タブ コントロールの最小サイズを計算
		/// </summary>
		private Size CalculateTabControlMinimumSize()
		{
			// The page size is computed from the first tab page only.
			Size tabPageSize = CalculateTabPageMinimumSize();

			// Adds the tab header height from ItemSize. For example, a page height of 460 with
			// ItemSize.Height 24 gives 484.
			int height = TabControl.ItemSize.Height + tabPageSize.Height;
			return new Size(tabPageSize.Width, height);
		}

		/// <summary>
		/// タブ ページの最小サイズを計算
		/// </summary>
		private Size CalculateTabPageMinimumSize()
		{
			Size panelSize = CalculatePanelTabPageMinimumSize();
			// First() throws InvalidOperationException if the tab control has no pages.
			TabPage tabPage = TabControl.TabPages.Cast<TabPage>().First();

			// Width sums the page's padding and margin, the panel's left and right margins and the
			// panel's minimum width. For example, padding 3+3, margin 0+0, panel margin 3+3 and
			// panel width 800 give 812.
			int width = tabPage.Padding.Left + tabPage.Padding.Right
						+ tabPage.Margin.Left + tabPage.Margin.Right
						+ PanelTabPage.Margin.Left + PanelTabPage.Margin.Right
						+ panelSize.Width;
			// Height sums the page's padding and margin and the panel's height, but leaves out the
			// panel's top and bottom margins, unlike the width.
			int height = tabPage.Padding.Top + tabPage.Padding.Bottom
						+ tabPage.Margin.Top + tabPage.Margin.Bottom
						+ panelSize.Height;

			return new Size(width, height);
		}

		#endregion
	}
}
