/*
 * Edits one automatic journal master record: its code, name and kana header plus up to 999
 * debit/credit lines shown in a table. The form keeps a working entity, m_BEAuto, whose DataList
 * is padded to 999 entries so each table row index is also a list index. Loading clones the
 * incoming entity into it, and retrieval copies it back out. Picking an account cascades down: it
 * clears and refills the sub-account, department and tax class for that side, then recomputes the
 * row's line-content type. Per-row tax-mode and line-content settings decide whether those
 * automatic updates may overwrite the row. When the form is launched by the client, code entry
 * moves to a code-set control and list navigation commands are disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.A190ClientTools;
using TORMETO.Acc.Client.Ref;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A190
{
	public partial class InputForm : EntityInputForm
	{
		private string m_NextCellName = string.Empty;
		private bool m_IsUpKeyByFocusChanged;
		private bool m_IsDownKeyByFocusChanged;
		/// <summary>
		/// Its ConditionData.MgrList is refilled on every load with the unlocked managers only. Its
		/// MgrCondition carries the loaded entity's MgrId, and the object is then bound to
		/// CodeSetMgr.
		/// </summary>
		private ConditionEx m_ConditionEx = new ConditionEx();
		/// <summary>
		/// Read by ReflectInTran for IsAutoInTran, so it must be assigned before any account or
		/// sub-account is set on a row.
		/// </summary>
		private RefAndInputSetting m_RefAndInputSetting;

		#region Form Items
		private AccRefDialog<BETaxClass> m_RefDialogTax;
		private AccRefDialog<BEBuEx> m_RefDialogBu;
		private AccRefDialog<BERefEntityEx> m_RefDialogEx;
		private AccRefDialog<BERem> m_RefDialogRem;
		//消費税課税区分マスタ参照ダイアログ
		//部門マスタ参照ダイアログ
		//行内容マスタ等参照ダイアログ
		//摘要マスタ等参照ダイアログ
		private ValidatingCause m_ValidatingCause = ValidatingCause.EnterKey;
							//入力チェックタイミングフラグ

		private DisplaySlipStyle m_DisplaySlipStyle = DisplaySlipStyle.V12Style;
		private ToolStripMenuItem m_DisplayMenuItemStyle_V12 = new ToolStripMenuItem(string.Format("{0}(&V)", TermTool.V12形式));
		private ToolStripMenuItem m_DisplayMenuItemStyle_Normal = new ToolStripMenuItem("標準形式(&N)");

		/// <summary>
		/// One entry per table row; its IsManualSetting_Dr/Cr flags stop account and sub-account
		/// changes from resetting that side's tax calculation mode to Unknown.
		/// </summary>
		private readonly TaxCalcModeSettingInfoList m_TaxCalcModeSettingInfoList = new TaxCalcModeSettingInfoList();
		/// <summary>
		/// One entry per table row; Manual stops ReflectInTran from touching the row, and Existing
		/// is set on load for entries whose InTranType is not None.
		/// </summary>
		private readonly InTranSettings m_InTranSettings = new InTranSettings();

		private AccRefDialog<BEAuto> m_RefDialogAuto;
		/// <summary>
		/// Working copy of the record being edited; row-level edits write master IDs into
		/// DataList[row], so the list must hold at least as many entries as the table has rows.
		/// </summary>
		private BEAuto m_BEAuto;
		/// <summary>
		/// True only while InitializeFormItemValues runs; it is reset in a finally block, so it is
		/// also cleared after the early return and after exceptions.
		/// </summary>
		private bool m_IsInitializing;
		/// <summary>
		/// Shows the selected row as "current / 999", with the current row counted from 1.
		/// </summary>
		private ToolStripStatusLabel m_SelectedRowIndexLabel;

		private InputForm.AutoTableController m_TableController;
		private readonly IDrCrDefine m_DrDefine;
		private readonly IDrCrDefine m_CrDefine;

		#region 入力制御用
		private TormetoCommandItem m_CommandItemTaxDrNo;
		private TormetoCommandItem m_CommandItemTaxDrIn;
		private TormetoCommandItem m_CommandItemTaxDrOut;
		private TormetoCommandItem m_CommandItemTaxCrNo;
		private TormetoCommandItem m_CommandItemTaxCrIn;
		private TormetoCommandItem m_CommandItemTaxCrOut;

		private TormetoCommandItem m_CommandItemInputSetting;
		private TormetoCommandItem m_CommandItemInitBuSetting;
		private TormetoCommandItem m_CommandItemDisplayStyleNormal;
		private TormetoCommandItem m_CommandItemDisplayStyleV12;

		private TormetoCommandItem m_CommandItemTaxDrNoneSpecified;
		private TormetoCommandItem m_CommandItemTaxCrNoneSpecified;
		private TormetoCommandItem m_CommandItemLineDeleteByConfirming;
		private TormetoCommandItem m_CommandItemLabel;
		private TormetoCommandItem m_CommandItemInTran;
		private TormetoCommandItem m_CommandItemSelectAll;
		private TormetoCommandItem m_CommandItemLineCopy;
		private TormetoCommandItem m_CommandItemLinePaste;
		private TormetoCommandItem m_CommandItemLineInsert;
		private TormetoCommandItem m_CommandItemLineDelete;
		#endregion 入力制御用

		//明細項目の選択状態情報
		private FocusInfo m_FocusInfo;

		#region Designer Items
		private IContainer components;
		private TormetoPanel Panel;
		private TormetoFlowLayoutPanel FlowLayoutPanel;
		private TormetoLabeledTextBox LabeledTextBoxCode;
		private TormetoLabeledTextBox LabeledTextBoxTitle;
		private TormetoLabeledTextBox LabeledTextBoxKana;
		private TormetoTable Table;
		private ContextMenuStrip ContextMenuStripInput;
		private ToolStripMenuItem ContextMenuItemReload;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem ContextMenuItemLineCopy;
		private ToolStripMenuItem ContextMenuItemLinePaste;
		private ToolStripMenuItem ContextMenuItemSelectAll;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem ContextMenuItemLineInsert;
		private ToolStripMenuItem ContextMenuItemLineDel;
		private TormetoPanel PanelCondition;
		private TormetoLabel tormetoLabel1;
		private TormetoFlowLayoutPanel FlowLayoutPanelCode;
		private TormetoGuideLabel GuideLabelCode;
		private TormetoCodeSet CodeSetMasterList;
		private AccCalculateInfo CalculateInfo;
		private AccCodeSet CodeSetMgr;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem ContextMenuItemLineLabel;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem ContextMenuItemLineInTran;
		#endregion Designer Items
		#endregion Form Items

		#region Constructor
		public InputForm()
		{
			this.InitializeComponent();

			// The table has 999 data rows, and the per-row settings and the padded DataList use
			// the same 999, so row indexes line up across all of them.
			this.Table.DataRowCount = 999;
			this.Table.BufferRowCount = 999;

			this.InitializeControls();

			//各種設定情報の個数を初期化
			m_TaxCalcModeSettingInfoList.InitializeListItems(999);
			// Sized before any entity is loaded so that per-row lookups work on an empty form;
			// load and clear size them again from Table.DataRowCount.
			m_InTranSettings.Initialize(999);

			m_DrDefine = new ClTools.DrDefineClass();
			m_CrDefine = new ClTools.CrDefineClass();

			m_ConditionEx.ConditionData = new TORMETO.Acc.ClCommon.ConditionData();
		}
		#endregion Constructor

		/// <summary>
		/// Casts the base controller, so the form only works with an InputController attached; any
		/// other controller type throws InvalidCastException on first access.
		/// </summary>
		public new InputController Controller
		{
			get { return (InputController)base.Controller; }
		}

		/// <summary>
		/// Hides the base member with this form's slip style, which InitializeTable passes to the
		/// table controller.
		/// </summary>
		public new TORMETO.Acc.ClCommon.DisplaySlipStyle DisplayRowCountType
		{
			get { return this.m_DisplaySlipStyle; }
			set { this.m_DisplaySlipStyle = value; }
		}

		#region Overridable Methods

		/// <summary>
		/// InputFormのロード時の処理です
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// Clientから起動した場合は自動仕訳コードの入力欄にCodeSetButtonをセットする
			if( this.Controller.IsLaunchedByClient )
			{
				// Only one code entry control is visible at a time; load, clear and retrieve read
				// and write whichever one matches IsLaunchedByClient.
				this.LabeledTextBoxCode.Visible = false;
				this.CodeSetMasterList.Visible = true;
			}
			else
			{
				this.LabeledTextBoxCode.Visible = true;
				this.CodeSetMasterList.Visible = false;
			} 

			// The condition panel height is set to the flow panel height before the table
			// recomputes its layout, so the table lays out against the final panel size.
			this.PanelCondition.Height = this.FlowLayoutPanel.Height;
			this.Table.UpdateLayout();

			base.OnLoad(e);

			// Totals are recalculated after the base load has run.
			this.CalcMoney();
		}

		/// <summary>
		/// ＰＧ開始フォーカス設定
		/// </summary>
		public override void FocusFirst()
		{
			// 「追加」or「有コード修正時」には、自動仕訳コードにフォーカスをあてる
			base.FocusFirst();
			// In Add mode the code field gets focus; in Correct mode the code already exists, so
			// focus starts at the title. Other states keep the base class focus.
			if(this.LabelState == LabelStateType.Add)
			{
				Control control = this.GetCodeEditControl();
				control.Focus();
				this.ActiveControl = control;
			}
			else if (this.LabelState == LabelStateType.Correct)
			{
			    this.LabeledTextBoxTitle.Focus();
			    this.ActiveControl = this.LabeledTextBoxTitle;
			}
		}

		/// <summary>
		/// Formにフォーカスが移るときの処理です
		/// </summary>
		public override void GetCurrentFocus()
		{
			// Despite the method name, this saves the last focused control; SetCurrentFocus
			// restores it.
			this.BackupLastFocus();
		}

		/// <summary>
		/// Formからフォーカスが外れるときの処理です
		/// </summary>
		public override void SetCurrentFocus()
		{
			this.RestoreLastFocus();
		}

		/// <summary>
		/// デザイナで配置した画面項目の値を更新します。
		/// </summary>
		public override void RefreshRelationalFormItems()
		{
			base.RefreshRelationalFormItems();
			this.Controller.RefrectRefresh();
		}

		#region コード欄に関するメソッド
		/// <summary>
		/// コード欄にユーザーによる入力が可能かどうかを示す値を取得または設定します。
		/// </summary>
		public override bool CodeEnabled
		{
			// Reads and writes whichever code control GetCodeEditControl returns, so the property
			// follows the launch mode.
			get
			{
				return this.GetCodeEditControl().Enabled;
			}
			set
			{
				Control control = this.GetCodeEditControl();
				control.Enabled = value;
				// TabStop follows Enabled, so a disabled code field is also skipped by the Tab
				// key.
				control.TabStop = value;
			}
		}
		#endregion

		/// <summary>
		/// 画面フィールドに値を代入します。
		/// </summary>
		/// <typeparam name="T">保持するクラスの型</typeparam>
		/// <param name="initEntity">初期化情報</param>
		public override void InitializeFormItemValues<T>(T initEntity)
		{
			// The base call runs before the flag is raised, so only this form's own work counts as
			// initializing.
			base.InitializeFormItemValues(initEntity);
			try
			{
				m_IsInitializing = true;

				if( initEntity == null )
				{
					return;
				}

				// initEntity must be a BEAuto; any other non-null type makes auto null, and Clone
				// then throws.
				BEAuto auto = initEntity as BEAuto;
				m_BEAuto = auto.Clone();

				// Existing is marked only for the entries that were actually loaded; the blank
				// padding entries keep their default.
				m_InTranSettings.Initialize(this.Table.DataRowCount);
				for( int i = 0; i < m_BEAuto.DataList.Count; i++ )
				{
					m_InTranSettings[i].Existing = m_BEAuto.DataList[i].InTranType != InTranType.None;
				}

				// エンティティ内データは元が１行の場合もあるので、999件用意しておく
				int count = 999 - m_BEAuto.DataList.Count;
				for( int i = 0; i < count; i++ )
				{
					m_BEAuto.DataList.Add(new BEAutoEntry());
				}

				// Called after padding so that the added blank entries are numbered as well.
				m_BEAuto.SetEntryLineNumber();

				// 各操作欄に値を同期させる。
				if( this.Controller.IsLaunchedByClient )
				{
					this.CodeSetMasterList.CodeText = m_BEAuto.Code;
				}
				else
				{
					this.LabeledTextBoxCode.Text = m_BEAuto.Code;
				}
				this.LabeledTextBoxTitle.Text = m_BEAuto.Name;
				this.LabeledTextBoxKana.Text = m_BEAuto.Kana;

				// The label is 1-based: Y = 5 shows "6 / 999", while Y = 0 or any negative Y shows
				// "1 / 999".
				int selectedRowIndex = this.Table.SelectedArea.Y;
				if( selectedRowIndex > 0 )
				{
					m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", selectedRowIndex + 1, 999.ToString());
				}
				else
				{
					m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", "1", 999.ToString());
				}
				m_ConditionEx.ConditionData.MgrList.Clear();
				// Only managers whose MgrLockType is None can be chosen in the manager code set.
				List<BEMgr> mgrList = Controller.MgrList.FindAll(delegate(BEMgr mgr) { return mgr.MgrLockType == MasterLockType.None; });
				m_ConditionEx.ConditionData.MgrList.AddRange(mgrList);
				m_ConditionEx.MgrCondition = new MgrCondition() { MgrId = m_BEAuto.MgrId };
				this.CodeSetMgr.BindingEntity = m_ConditionEx;
				this.CodeSetMgr.ClientProcess = this.Controller.ClientInfo;

				// エンティティ値を画面値に同期させる。
				this.CodeSetMgr.BindData(DataBindingDirection.EntityToCodeSet);
				this.Table.RefreshCellValues();
				this.CalcMoney();
				this.RefreshCalcInfo();
			}
			finally
			{
				m_IsInitializing = false;
			}
		}

		/// <summary>
		/// 画面フィールドの値をクリアします。
		/// </summary>
		public override void ClearFormItemValues()
		{
			base.ClearFormItemValues();

			// テーブルのクリア
			this.Table.ClearCellValues(false);
			// Per-row settings go back to defaults for every table row, which drops any manual
			// tax-mode or line-content flags.
			m_TaxCalcModeSettingInfoList.InitializeListItems(this.Table.DataRowCount);
			m_InTranSettings.Initialize(this.Table.DataRowCount);

			// 表の１行目、１列目にカーソルを戻す
			if( this.Table.IsDisposed == false &&
				this.Table.Handle != IntPtr.Zero &&
				this.Table.BodyColumns.Count > 0 &&
				this.Table.DataRowCount > 0 )
			{
				// The scroll back to the first cell is skipped on a disposed table or on one with
				// no columns or rows.
				this.Table.EnsureColumnVisible(new System.Drawing.Point(0, 0));
			}

			// 表の行番号
			m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", "1", 999.ToString());

			// 一時的なデータ
			m_BEAuto = new BEAuto();
			int count = 999 - m_BEAuto.DataList.Count;
			for( int i = 0; i < count; i++ )
			{
				m_BEAuto.DataList.Add(new BEAutoEntry());
			}
			m_BEAuto.SetEntryLineNumber();

			// 各操作欄に値を同期させる。
			this.LabeledTextBoxCode.Clear();
			this.CodeSetMasterList.CodeText = string.Empty;
			this.LabeledTextBoxTitle.Clear();
			this.LabeledTextBoxKana.Clear();

			this.RefreshCalcInfo();
			this.GuideLabelCode.Visible = false;
		}

		// 自動仕訳マスタ入力画面値の取得
		/// <summary>
		/// 入力エンティティに対して画面項目の値を取得します。
		/// </summary>
		/// <typeparam name="T">入力エンティティの型</typeparam>
		/// <param name="inputEntity">エンティティ入力I/F</param>
		public override void RetrieveFormItemValues<T>(T inputEntity)
		{
			base.RetrieveFormItemValues(inputEntity);
			// Commits any row still being edited into the data before the header fields are read.
			this.Table.ValidateInputRow();

			//変更が検知できるように、再度バインディングする
			this.m_BEAuto.Code = this.Controller.IsLaunchedByClient ? this.CodeSetMasterList.CodeText : this.LabeledTextBoxCode.Text;
			this.m_BEAuto.Name = this.LabeledTextBoxTitle.Text;
			this.m_BEAuto.Kana = this.LabeledTextBoxKana.Text;
			// MgrId is taken from the controller, not from the CodeSetMgr binding.
			this.m_BEAuto.MgrId = this.Controller.MgrId;

			BEAuto auto = inputEntity as BEAuto;
			// inputEntity must be a BEAuto; the whole working copy, with all 999 entries, is
			// copied into it.
			this.m_BEAuto.CopyTo(auto);
		}

		/// <summary>
		/// 画面項目の値の妥当性を検証します。
		/// </summary>
		/// <returns>
		/// 入力チェックがOKの場合は"true"
		/// 入力チェックがNGの場合は"false"を返します。
		/// </returns>
		public override bool ValidateFormItemValues()
		{
			// 一時的なエンティティを生成する
			BEAuto autoEnt = new BEAuto();
			// Validation reads into a throwaway entity, so the caller's entity is not changed; the
			// header fields of m_BEAuto are still refreshed by this call.
			this.RetrieveFormItemValues<BEAuto>(autoEnt);

			// ヘッダーのチェック
			if( this.ValidateHeader(autoEnt ) == false )
			{
				return false;
			}

			// 自動仕訳マスタのチェック
			if( this.ValidateData(autoEnt ) == false )
			{
				return false;
			}

			// 仕訳エラーチェック
			if( this.CheckJournalErrorMessage(autoEnt ) == false )
			{
				return false;
			}

			return true;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			//会計ソフトから起動した場合
			if (this.Controller.IsLaunchedByClient)
			{
				// 別ウィンドウが開かれたときに前面に表示
				this.WakeupAndForeground();
			}
		}
		#endregion Overridable Methods

		/// <summary>
		/// コンテキストメニューの項目による状態更新
		/// </summary>
		/// <param name="commandItem"></param>
		protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
		{
			base.OnUpdateCommandUI(commandItem);

			// Clientから起動した場合に「次へ」と「前へ」を使用不可に設定する
			if( this.Controller.IsLaunchedByClient )
			{
				// For a client-launched form these three commands are forced off and the method
				// returns, so none of the tax-mode checks below run for them.
				if( commandItem.CommandName == "Previous" || commandItem.CommandName == "Next" || commandItem.CommandName == "ActivateList" ) 
				{
					commandItem.Enabled = false;
					return;
				}
			}

			// Each tax-mode command is enabled when at least one row is selected. It is checked
			// only when exactly one row is selected and that row's mode matches. Selecting three
			// rows (Height 3) enables the command but leaves it unchecked.
			if (commandItem == m_CommandItemTaxDrNoneSpecified)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].DrTaxCalcMode == TaxCalcMode.Unknown);
			}
			else if (commandItem == m_CommandItemTaxDrNo)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].DrTaxCalcMode == TaxCalcMode.NoTax);
			}
			else if (commandItem == m_CommandItemTaxDrIn)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].DrTaxCalcMode == TaxCalcMode.Inner);
			}
			else if (commandItem == m_CommandItemTaxDrOut)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].DrTaxCalcMode == TaxCalcMode.Separate);
			}
			else if (commandItem == m_CommandItemTaxCrNoneSpecified)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].CrTaxCalcMode == TaxCalcMode.Unknown);
			}
			else if (commandItem == m_CommandItemTaxCrNo)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].CrTaxCalcMode == TaxCalcMode.NoTax);
			}
			else if (commandItem == m_CommandItemTaxCrIn)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].CrTaxCalcMode == TaxCalcMode.Inner);
			}
			else if (commandItem == m_CommandItemTaxCrOut)
			{
				commandItem.Enabled = Table.SelectedArea.Height > 0;
				commandItem.Checked = (Table.SelectedArea.Height == 1)
										&& (m_BEAuto.DataList[Table.SelectedArea.Y].CrTaxCalcMode == TaxCalcMode.Separate);
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Runs only while the handle exists and the form is not disposed. The initial
			// department setting command is shown and enabled only when the company manages
			// departments.
			if (IsHandleCreated && !IsDisposed)
			{
				if (Controller.Comp.BuManageMode == BuManageMode.NotManage)
				{
					m_CommandItemInitBuSetting.Visible = false;
					m_CommandItemInitBuSetting.Enabled = false;
				}
				else
				{
					m_CommandItemInitBuSetting.Visible = true;
					m_CommandItemInitBuSetting.Enabled = true;
				}
			}
		}
		#region ProtectedMethods
		/// <summary>
		/// テーブルのカラム初期化
		/// </summary>
		internal void InitializeTable()
		{
			// Builds the column layout from the current slip style, then loads the row images from
			// the controller's label list before the table is refreshed.
			this.m_TableController = new AutoTableController(this.Table, InputProgramClass.Kokuyo, this.Controller);
			this.m_TableController.InitializeTable(this.DisplayRowCountType, false, false);

			this.m_TableController.InitializeTableImageList(this.Controller.LabelList);
			this.Table.UpdateTable();

			// Sub-account and tax class code cells are not editable. Department code cells are
			// disabled only when departments are managed.
			this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
			this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;
			this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
			this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;

			if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
			{
				Table.BodyColumns.GetCell("DrBuCode").Enabled = false;
				Table.BodyColumns.GetCell("CrBuCode").Enabled = false;
			}
		}
		/// <summary>
		/// 勘定科目の関連をマスタから割り出し、表示を行う
		/// </summary>
		/// <param name="row"></param>
		/// <param name="drCr"></param>
		/// <param name="kmk">NULLの場合、表示上の勘定科目は空になる。</param>
		/// <param name="setAutoHojo"></param>
		private void SetMasterKmk(int row, DrCrMode drCr, BEKmk kmk, bool setAutoHojo)
		{
			// Each side runs the same steps. First it clears the side's sub-account, department
			// and tax class. A null kmk then empties the account cells and sets the ID to 0,
			// resetting the tax mode unless it was set manually. Otherwise it writes code, name
			// and ID, applies the account's tax class for that side, and may fill in a sole
			// sub-account. Any drCr other than Dr or Cr skips straight to ReflectInTran.
			BETaxClass taxClass = null;

			if (drCr == DrCrMode.Dr)
			{
				// 補助科目をクリアする
				SetMasterHojo(row, drCr, null, false);

				// 部門をクリアする
				SetMasterBu(row, drCr, null, false, GetBuEnabled(kmk));

				// 消費税課税区分をクリアする
				SetMasterTaxClass(row, drCr, null);

				if (kmk == null)
				{
					// 勘定科目をクリアする
					this.Table.SetCellValue(row, "DrKmkCode", string.Empty);
					this.Table.SetCellValue(row, "DrKmkText", string.Empty);
					m_BEAuto.DataList[row].DrKmkId = 0;

					// マニュアル設定でないとき、税計算区分を未設定にする
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr == false)
					{
						ChangeTaxCalcMode(row, drCr, TaxCalcMode.Unknown, false);
					}
				}
				else
				{
					// 勘定科目をセットする
					this.Table.SetCellValue(row, "DrKmkCode", kmk.Code);
					this.Table.SetCellValue(row, "DrKmkText", kmk.Name);
					m_BEAuto.DataList[row].DrKmkId = kmk.Id;

					// 消費税課税区分タブのマスタを設定する。
					taxClass = Controller.JournalMasters.GetTaxClass(kmk.DrTaxClassId);
					SetMasterTaxClass(row, drCr, taxClass);

					// 勘定科目に補助科目が１つしかない場合は
					// 補助科目を自動的に設定する
					if (kmk.HojoCount == 1 && setAutoHojo)
					{
						// An account with exactly one sub-account gets it filled in automatically.
						// Failing that, an account with exactly one middle sub-account gets that
						// one, using the first Cyu entry from the list. The HojoCount test is
						// checked first.
						BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id)[0];
						SetMasterHojo(row, drCr, hojo, true);
					}
					else if (kmk.CyuCount == 1 && setAutoHojo)
					{
						BEHojoSimple cyu = Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id).FindAll(delegate(BEHojoSimple target) { return target.HojoType == HojoType.Cyu; })[0];
						SetMasterHojo(row, drCr, cyu, true);
					}
				}
			}
			else if (drCr == DrCrMode.Cr)
			{
				// 補助科目をクリアする
				SetMasterHojo(row, drCr, null, false);

				// 部門をクリアする
				SetMasterBu(row, drCr, null, false, GetBuEnabled(kmk));
				// 消費税課税区分をクリアする
				SetMasterTaxClass(row, drCr, null);

				if (kmk == null)
				{
					// 勘定科目をクリアする
					this.Table.SetCellValue(row, "CrKmkCode", String.Empty);
					this.Table.SetCellValue(row, "CrKmkText", String.Empty);
					m_BEAuto.DataList[row].CrKmkId = 0;

					// 手動設定でない場合に、消費税計算モードを未設定とする
					if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr == false)
					{
						ChangeTaxCalcMode(row, drCr, TaxCalcMode.Unknown, false);
					}
				}
				else
				{
					// 勘定科目をセットする
					this.Table.SetCellValue(row, "CrKmkCode", kmk.Code);
					this.Table.SetCellValue(row, "CrKmkText", kmk.Name);
					m_BEAuto.DataList[row].CrKmkId = kmk.Id;

					// 消費税課税区分タブのマスタを設定する。
					taxClass = Controller.JournalMasters.GetTaxClass(kmk.CrTaxClassId);
					SetMasterTaxClass(row, drCr, taxClass);

					// 勘定科目に補助科目が１つしかない場合は
					// 補助科目を自動的に設定する
					if (kmk.HojoCount == 1 && setAutoHojo)
					{
						BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id)[0];
						SetMasterHojo(row, drCr, hojo, true);
					}
					else if (kmk.CyuCount == 1 && setAutoHojo)
					{
						BEHojoSimple cyu = Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id).FindAll(delegate(BEHojoSimple target) { return target.HojoType == HojoType.Cyu; })[0];
						SetMasterHojo(row, drCr, cyu, true);
					}
				}
			}
			// Runs for every call, including clears, so the line-content type follows the latest
			// pair of debit and credit accounts.
			ReflectInTran(row);
		}

		/// <summary>
		/// Nothing happens for a row flagged Manual or when auto line-content input is off.
		/// Otherwise the type is derived from the debit and credit accounts looked up by their
		/// stored IDs. A row whose loaded entry already had a type keeps it when the new result is
		/// None. In any other case the new type is stored and the row icon is refreshed.
		/// </summary>
		private void ReflectInTran(int row)
		{
            // ソフト設定で「行内容自動入力」がOFFの場合は何もしない
            if (m_InTranSettings[row].Manual || !m_RefAndInputSetting.IsAutoInTran)
			{
				return;
			}

            // 行内容取得
            InTranType newIt = JournalCommonTools.GetInTran(Controller.Comp.BuManageMode, this.Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].DrKmkId, true), Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].CrKmkId, true));

			// 支払消費税論理があって、判断結果が無の場合は何もしない。
			if (m_InTranSettings[row].Existing == true && newIt == InTranType.None)
			{
				return;
			}
			m_BEAuto.DataList[row].InTranType = newIt;
			UpdateInTranIcon(row);
		}

		/// <summary>
		/// 補助科目の関連をマスタから割り出し、表示情報、算出される情報の更新を行う
		/// </summary>
		/// <param name="row">セルの行</param>
		/// <param name="drCr">DR/CR</param>
		/// <param name="hojo">関連付ける補助科目。NULLの場合、表示された補助科目の情報はすべし削除される。</param>
		/// <param name="setAutoSho"></param>
		private void SetMasterHojo(int row, DrCrMode drCr, BEHojoSimple hojo, bool setAutoSho)
		{
			//小補助科目を初期化
			SetMasterSho(row, drCr, null);
			BETaxClass taxClass = null;

			if (drCr == DrCrMode.Dr)
			{
				//入力されたコードなどがマスタに存在しない場合はすべてクリアして変更情報を格納し、
				//処理を終了する。
				if (hojo == null)
				{
					this.Table.SetCellValue(row, "DrHojoCode", String.Empty);
					this.Table.SetCellValue(row, "DrCyuCode", String.Empty);
					this.Table.SetCellValue(row, "DrHojoText", String.Empty);
					m_BEAuto.DataList[row].DrHojoId = 0;
					return;
				}

				if (m_BEAuto.DataList[row].DrHojoId != hojo.Id)
				{
					// Change tracking starts only when the sub-account ID actually differs from
					// the stored one.
					Controller.BeginChanged();
				}

				// 補助科目コードまたは中科目コードを表示する
				if (hojo.HojoType == HojoType.Hojo)
				{
					this.Table.SetCellValue(row, "DrHojoCode", hojo.Code);
				}
				else if (hojo.HojoType == HojoType.Cyu)
				{
					this.Table.SetCellValue(row, "DrCyuCode", hojo.Code);
				}

				this.Table.SetCellValue(row, "DrHojoText", hojo.Name);
				m_BEAuto.DataList[row].DrHojoId = hojo.Id;

				// 消費税課税区分設定
				taxClass = Controller.JournalMasters.GetTaxClass(hojo.DrTaxClassId);
				SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

				// マニュアル設定でないとき、税計算区分を未設定にする
				if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr == false)
				{
					ChangeTaxCalcMode(row, drCr, TaxCalcMode.Unknown, false);
				}

				// 追加要件-補助科目に小さい補助科目が１件の場合自動表示
				if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
				{
					if (setAutoSho == true)
					{
						List<BEHojoSimple> shoList = Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
						SetMasterSho(row, drCr, shoList[0]);
					}
				}

			}
			else if (drCr == DrCrMode.Cr)
			{

				//入力されたコードなどがマスタに存在しない場合はすべてクリアして変更情報を格納し、処理を終了する。
				if (hojo == null)
				{
					this.Table.SetCellValue(row, "CrHojoCode", String.Empty);
					this.Table.SetCellValue(row, "CrCyuCode", String.Empty);
					this.Table.SetCellValue(row, "CrHojoText", String.Empty);
					m_BEAuto.DataList[row].CrHojoId = 0;
					return;
				}

				// Same steps as the debit side, using the credit cells, the credit ID and the
				// credit tax class.
				if (m_BEAuto.DataList[row].CrHojoId != hojo.Id)
				{
					Controller.BeginChanged();
				}
				// 補助科目コードまたは中科目コードを表示する
				if (hojo.HojoType == HojoType.Hojo)
				{
					this.Table.SetCellValue(row, "CrHojoCode", hojo.Code);
				}
				else if (hojo.HojoType == HojoType.Cyu)
				{
					this.Table.SetCellValue(row, "CrCyuCode", hojo.Code);
				}

				this.Table.SetCellValue(row, "CrHojoText", hojo.Name);
				m_BEAuto.DataList[row].CrHojoId = hojo.Id;

				// 消費税課税区分設定
				taxClass = Controller.JournalMasters.GetTaxClass(hojo.CrTaxClassId);
				SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

				// マニュアル設定でないとき、税計算区分を未設定にする
				if (m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr == false)
				{
					ChangeTaxCalcMode(row, drCr, TaxCalcMode.Unknown, false);
				}

				// 追加要件-補助科目に小さい補助科目が１件の場合自動表示
				if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount == 1)
				{
					if (setAutoSho == true)
					{
						List<BEHojoSimple> shoList = Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
						SetMasterSho(row, drCr, shoList[0]);
					}
				}


			}
		}

		#endregion ProtectedMethods

	}
}
