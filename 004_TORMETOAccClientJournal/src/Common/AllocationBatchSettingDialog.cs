/*
 * Runs one dialog in several modes that edits a BatchSettingEntity the caller assigns before
 * showing it. The constructor picks the mode from the program id: a table-only destination mode, a
 * ratio-setting mode, or the default mode with date and remark. A non-null CopyFromMgrBuEntry at
 * load adds a copy mode. OnLoad builds the controls first, then the virtual table. The table pulls
 * every cell through Table_DemandCellData from BatchSettingDataEntityList, and its edit handlers
 * write straight back into that list. On OK a clone of the entity is filled from the controls and
 * validated, and it replaces BatchSettingEntity only when it passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.UITools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.Client.Journal.A280;

namespace TORMETO.Acc.Client.Journal.Common {
	/// <summary>
	/// 配賦先一括設定ダイアログクラス
	/// </summary>
	internal partial class AllocationBatchSettingDialog : TormetoDialog {

		#region 定数定義

		/// <summary>配賦先設定ダイアログタイトル</summary>
		public const string AllocationSettingTitle = "配賦先設定";

		/// <summary>配賦先一括設定ダイアログタイトル</summary>
		public const string AllocationBatchSettingTitle = "配賦内容の一括設定";

		/// <summary>配賦先一括複写ダイアログタイトル</summary>
		public const string AllocationBatchCopyTitle = "設定科目の一括複写";

		/// <summary>配賦先テーブルのチェックボックスセル名</summary>
		private const string BodyCellNameCheckBox = "CheckBox";
		/// <summary>配賦元{0}</summary>
		private const string AllocationSourceFormat = "配賦元{0}";
		/// <summary>配賦先{0}</summary>
		private const string AllocationDestinationFormat = "配賦先{0}";
		/// <summary>配賦先{0}／配賦先{1}</summary>
		private const string MgrBuFormat = "配賦先{0}／配賦先{1}";
		/// <summary>複写先{0}</summary>
		private const string CopyToFormat = "複写先{0}";
		/// <summary>複写先{0}／複写先{1}</summary>
		private const string CopyToMgrBuFormat = "複写先{0}／複写先{1}";
		/// <summary>を一括設定する</summary>
		private const string BatchSetting = "を一括設定する";
		/// <summary>摘要</summary>
		private const string Rem = "摘要";
		/// <summary>配賦摘要</summary>
		private const string AllocationRem = "配賦摘要";
		/// <summary>{0}を入力してください。</summary>
		private const string InputRequiredFormat = "{0}を入力してください。";
		/// <summary>設定する{0}を指定してください。</summary>
		private const string DestinationRequiredFormat = "設定する{0}を指定してください。";
		#endregion

		#region 内部変数
		/// <summary>空欄の数</summary>
		private int m_BlankNum = 0;

		/// <summary>プログラム名</summary>
		private string m_ProgramName;

		/// <summary>検索条件(部門チェック用)</summary>
		private TORMETO.Acc.ClCommon.ConditionEx m_ConditionEx;

		/// <summary>摘要参照ダイアログ</summary>
		private AccRefDialog<BERem> m_RefDialogRem;

		/// <summary>残高試算表パターンのエンティティ</summary>
		public BETrialBalancePattern m_TrialBalancePattern;

		/// <summary>クライアントプロセス</summary>
		private ClientProcessInfo m_ClientInfo = null;
		/// <summary>配賦マスター共通処理クラスのインスタンス</summary>
		private AllocationMasters m_Masters;
		/// <summary>参照・入力設定クラス</summary>
		private RefAndInputSetting m_RefAndInputSetting;
		/// <summary>比率一括設定ダイアログフラグ</summary>
		private bool m_OnlyRatioSetting;
		/// <summary>配賦テーブルのみ表示するダイアログフラグ</summary>
		private bool m_OnlyMgrBuSetting;
		/// <summary>一括複写ダイアログフラグ</summary>
		private bool m_IsSettingCopyFromMgrBuEntry;
		/// <summary>初期化中フラグ</summary>
		private bool m_IsInitializing;
		/// <summary>テーブルの列幅の合計</summary>
		private int m_TableWidth;
		#endregion

		#region プロパティ
		/// <summary>ダイアログ設定値格納用クラスプロパティ</summary>
		public BatchSettingEntity BatchSettingEntity {
			// Must be assigned before the dialog loads, because OnLoad, the table handlers and the
			// layout code read it without a null check; ClickOkButton swaps in the validated
			// clone.
			get;
			set;
		}

		/// <summary>会社エンティティ</summary>
		public BEComp Comp {
			// Returns null when either the condition or its company is missing; callers such as
			// UpdateLayout and InitializeTable dereference it directly, so the condition passed in
			// must carry a company.
			get {
				if (m_ConditionEx == null || m_ConditionEx.ConditionData.Comp == null) {
					return null;
				}
				return m_ConditionEx.ConditionData.Comp;
			}
		}

		/// <summary>摘要エンティティのリスト</summary>
		public List<BERem> RemList {
			// Filled in the constructor from the condition's remark list, and copied into the
			// remark reference dialog's items each time that dialog opens.
			get;
			private set;
		}

		/// <summary>配賦区分</summary>
		private AllocationBasis AllocationBasis {
			// In ratio mode the live radio selection decides the basis, so table columns follow
			// the user's choice; the other two branches both return the stored entity value. The
			// cast relies on InitializeControls having put an AllocationBasis value into
			// SelectedValue.
			get {
				if (this.m_OnlyMgrBuSetting) {
					return this.BatchSettingEntity.SelectedAllocationBasis;
				}
				else if (this.m_OnlyRatioSetting) {
					return (AllocationBasis)this.MultiRadioButtonAllocationBasis.SelectedValue;
				}
				else {
					return this.BatchSettingEntity.SelectedAllocationBasis;
				}
			}
		}

		/// <summary>複写先配賦設定エンティティ格納用プロパティ</summary>
		public BEAllocationBasisEntry CopyFromMgrBuEntry { get; set; }

		/// <summary>配賦基準機能を利用する会社かどうか</summary>
		public bool UseAllocationBasis { get; set; }

		/// <summary>BS科目を利用するかどうか</summary>
		public bool IsBSKmk { get; set; }

		/// <summary>配賦区分「配賦率入力」が有効かどうか</summary>
		private bool IsManual {
			// Outside ratio mode there is no radio choice, so this reports true; in ratio mode it
			// is true only while the radio holds Manual.
			get {
				if (!this.m_OnlyRatioSetting) return true;
				return ((AllocationBasis)this.MultiRadioButtonAllocationBasis.SelectedValue == AllocationBasis.Manual);
			}
		}
		#endregion

		/// <summary>
		/// One instance is reused for the whole dialog, so its SelectedTrialBalanceBase carries the
		/// last choice and AdjustBatchSettingEntityWhenRetrieve reads it on OK.
		/// </summary>
		private ResultRefDialog m_RefDialogResult = new ResultRefDialog();
		/// <summary>
		/// Records the cause of the last cell validation; Table_GotCellFocus copies the previous
		/// row's remark only when this is CodeChanged.
		/// </summary>
		private ValidatingCause m_ValidatingCause = ValidatingCause.Tab | ValidatingCause.SpecialKey;

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="clientInfo"></param>
		/// <param name="masters">配賦マスター共通処理クラスのインスタンス</param>
		/// <param name="refAndInputSetting">参照・入力設定クラス</param>
		/// <param name="programName">プログラム名</param>
		/// <param name="condition">検索条件(部門チェック用)</param>
		/// <param name="pattern">残高試算表パターンのエンティティ</param>
		public AllocationBatchSettingDialog(ClientProcessInfo clientInfo, AllocationMasters masters, RefAndInputSetting refAndInputSetting, string programName, TORMETO.Acc.ClCommon.ConditionEx condition, BETrialBalancePattern pattern = null) {
			// Runs first so every designer control exists before the fields below are assigned.
			InitializeComponent();

			this.m_ProgramName = programName;
			this.m_ClientInfo = clientInfo;
			this.m_ConditionEx = condition;
			this.m_Masters = masters;
			this.m_RefAndInputSetting = refAndInputSetting;
			this.m_TrialBalancePattern = pattern;
			// Three program ids select the mode that shows only the destination table.
			m_OnlyMgrBuSetting = m_ClientInfo.ProgramId == "A1G0" || m_ClientInfo.ProgramId == "N210" || m_ClientInfo.ProgramId == "N220";

			// A single program id selects the ratio-setting mode; a program matching neither check
			// gets the default date-and-remark mode.
			this.m_OnlyRatioSetting = m_ClientInfo.ProgramId == "A160";

			// Copied into a new list, so later changes to RemList do not alter the condition's
			// list; the condition must not be null here.
			this.RemList = new List<BERem>(this.m_ConditionEx.ConditionData.RemList);
		}
		#endregion

		#region オーバーライド

		/// <summary>
		/// The steps below run in a fixed order: controls, then table, then row checks and total,
		/// then enablement and layout.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Keeps CodeSetAllocationBasis_SelectedDataChanged from resetting entity values while
			// InitializeControls calls SetSelectedData.
			this.m_IsInitializing = true;
			// Copy mode is decided only here, so CopyFromMgrBuEntry has to be set before the
			// dialog is shown.
			this.m_IsSettingCopyFromMgrBuEntry = CopyFromMgrBuEntry != null;

			// Must run before InitializeTable: in ratio mode AllocationBasis reads the radio,
			// which this call sets, and the ratio column exists only for Manual.
			this.InitializeControls();
			this.InitializeTable();

			// The checkbox cells are written only after InitializeTable has set DataRowCount.
			this.UpdateTableRowChecked();
			this.UpdateTotalRatio();
			// In table-only mode the table is always editable; in ratio mode it is locked when the
			// company uses allocation bases; otherwise it follows the destination batch flag.
			if (this.m_OnlyMgrBuSetting) this.Table.Enabled = true;
			else if (this.m_OnlyRatioSetting) this.Table.Enabled = !this.UseAllocationBasis && this.BatchSettingEntity.BatchReflectBuDestination;
			else this.Table.Enabled = this.BatchSettingEntity.BatchReflectBuDestination;
			// Setting the checkboxes' Checked inside UpdateLayout fires their CheckedChanged
			// handlers whenever the value changes, so CheckBoxBuDestination_CheckedChanged can
			// recompute Table.Enabled after the line above.
			this.UpdateLayout();

			// Runs after InitializeResultKmk has already filled the result name, so it changes
			// only the stored basis and not the text on screen.
			this.AdjustBatchSettingEntityWhenBootup();

			this.m_IsInitializing = false;
		}

		/// <summary>
		/// Puts focus on the first row's checkbox in table-only mode when the table has rows; in
		/// default mode it widens the remark input to the table's width.
		/// </summary>
		protected override void OnShown(EventArgs e) {
			base.OnShown(e);

			if (this.m_OnlyMgrBuSetting) {
				var vRowCount = this.Table.DataRowCount;
				if (vRowCount > 0) this.Table.SetCellFocus(0, BodyCellNameCheckBox);
			}
			else if (this.IsHandleCreated && !this.IsDisposed && !this.m_OnlyRatioSetting) this.CodeSetAllocationRem.Width = this.Table.Width;
		}

		/// <summary>
		/// The table is anchored on four sides, so after each resize the remark input is set to the
		/// table's new width; table-only mode has no remark input to adjust.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			if (m_OnlyMgrBuSetting) {
				return;
			}
			if (this.IsHandleCreated && !this.IsDisposed && !m_OnlyRatioSetting) this.CodeSetAllocationRem.Width = this.Table.Width;
		}

		/// <summary>
		/// Saves the window size and the branch-order choice; UpdateLayout reads both back the next
		/// time the dialog opens.
		/// </summary>
		protected override void OnClosed(EventArgs e) {
			JournalProfile.SetAllocationBatchSettingWindowSize(this.m_ClientInfo, this.Size);
			ClCommonProfile.SetBuGroupOrderShow(this.m_ClientInfo, this.CheckBoxBuGroup.Checked);

			base.OnClosed(e);
		}

		/// <summary>
		/// Works on a clone so a failed validation leaves BatchSettingEntity as it was.
		/// </summary>
		protected override void ClickOkButton() {

			var vEntity = this.BatchSettingEntity.Clone();
			this.RetrieveDialogValues(vEntity);

			if (!this.ValidateEntity(vEntity)) {
				// DialogResult.None keeps the dialog open after a rejected OK.
				this.DialogResult = DialogResult.None;
				return;
			}

			// Only a clone that passed validation, and in copy mode was confirmed, reaches the
			// caller.
			this.BatchSettingEntity = vEntity;

			base.ClickOkButton();
		}
		#endregion

		#region 画面初期化
		/// <summary>
		/// 各種コントロール初期化処理
		/// </summary>
		private void InitializeControls() {
			// Copy mode hides the main input panel and shows the source account division and
			// business read-only above the table.
			if (this.m_IsSettingCopyFromMgrBuEntry) {

				this.Text = AllocationBatchCopyTitle;
				this.FlowLayoutPanelMain.Enabled = false;
				this.FlowLayoutPanelMain.Visible = false;

				this.FlowLayoutPanelBatchCopy.Enabled = true;
				this.FlowLayoutPanelBatchCopy.Visible = true;
				this.LabeledLabelMgr.LabelText = TermTool.会計区分;
				// When the master lookup finds nothing, the name label stays blank instead of
				// failing.
				var vMgr = m_Masters.GetMgr(CopyFromMgrBuEntry.MgrId, false);
				if (vMgr != null) {
					LabeledLabelMgr.NameText = string.Format("{0} {1}", vMgr.Code, vMgr.Name);
				}
				this.LabeledLabelBu.LabelText = TermTool.事業;
				var vBu = m_Masters.GetBu(CopyFromMgrBuEntry.BuId, false);
				if (vBu != null) {
					LabeledLabelBu.NameText = string.Format("{0} {1}", vBu.Code, vBu.Name);
				}

				// The branch-order checkbox is offered only for the listed application id and only
				// when the company manages businesses.
				if ((ApplicationConfig.AppId == "Ssc20") && (Comp.BuManageMode != BuManageMode.NotManage)) {
					this.CheckBoxBuGroup.Enabled = true;
					this.CheckBoxBuGroup.Visible = true;
				}
			}
			else {

				// Table-only mode returns before the remark controls and the remark reference
				// dialog are set up, so m_RefDialogRem stays null and ShowRemRefDialog returns
				// Cancel.
				if (this.m_OnlyMgrBuSetting) {
					this.Text = AllocationSettingTitle;
					this.FlowLayoutPanelMain.Enabled = false;
					this.FlowLayoutPanelMain.Visible = false;
					return;
				}
				this.Text = AllocationBatchSettingTitle;
				// Ratio mode hides the date and sets up the basis, the result account and the
				// allocation source controls.
				if (this.m_OnlyRatioSetting) {

					this.CheckBoxDate.Visible = false;
					this.LabeledDate.Visible = false;
					this.FlowLayoutPanelMain.SetTopBlank(this.CheckBoxAllocationBasis, 0);
					//参照ダイアログのインスタンスの生成
					m_RefDialogResult.StartPosition = FormStartPosition.Manual;
					m_RefDialogResult.AutoStartPosition = false;
					// Gives the reference dialog the stored basis before any result item is looked
					// up.
					m_RefDialogResult.SelectedAllocationBasis = this.BatchSettingEntity.SelectedAllocationBasis;

					// 配賦実績科目参照ダイアログ用科目データのセット
					m_RefDialogResult.InitializeEntities(Comp, m_ConditionEx.ConditionData.KmkList,
							m_ConditionEx.ConditionData.HojoSimpleList, m_ConditionEx.ConditionData.PaperTitleList, this.m_TrialBalancePattern);
					// The checkbox label depends on whether the company uses allocation basis
					// masters.
					this.CheckBoxAllocationBasis.Text = this.UseAllocationBasis ? "配賦基準を一括設定する" : "配賦区分を一括設定する";

					// 配賦基準CodeSetの初期化
					this.InitializeCodeSet(this.CodeSetAllocationBasis, this.m_ConditionEx);
					// Runs while m_IsInitializing is true, so the selection-changed handler does
					// not overwrite the entity's result fields.
					this.CodeSetAllocationBasis.SetSelectedData(this.BatchSettingEntity.AllocationBasisId, false);
					this.CodeSetAllocationBasis.Enabled = this.BatchSettingEntity.BatchReflectAllocationBasis;
					this.CodeSetAllocationBasis.Visible = this.UseAllocationBasis;

					// 配賦区分の初期化
					this.MultiRadioButtonAllocationBasis.RadioButtons[0].AutoEllipsis = true;
					this.MultiRadioButtonAllocationBasis.RadioButtons[1].AutoEllipsis = true;
					// The Tags carry the enum values that AllocationBasis and IsManual later read
					// through SelectedValue.
					this.MultiRadioButtonAllocationBasis.ItemList[0].Tag = AllocationBasis.Manual;
					this.MultiRadioButtonAllocationBasis.ItemList[1].Tag = AllocationBasis.Kmk;
					// Every basis other than Manual is shown as the Kmk option, so the radio
					// offers only two choices.
					this.MultiRadioButtonAllocationBasis.SelectedValue = this.BatchSettingEntity.SelectedAllocationBasis == AllocationBasis.Manual ? AllocationBasis.Manual : AllocationBasis.Kmk;
					this.MultiRadioButtonAllocationBasis.Enabled = this.BatchSettingEntity.BatchReflectAllocationBasis;

					// 実績科目の初期化
					this.InitializeResultKmk(this.BatchSettingEntity.SelectedAllocationBasis, this.BatchSettingEntity.CalcKmkId, this.BatchSettingEntity.CalcHojoId, this.BatchSettingEntity.CalcShoId,
															this.BatchSettingEntity.CalculationCode);
					// The result account picker only makes sense for a result-based basis, so
					// Manual leaves it disabled.
					this.AllocationResultSetting.Enabled = this.BatchSettingEntity.BatchReflectAllocationBasis && this.BatchSettingEntity.SelectedAllocationBasis != AllocationBasis.Manual;

					// 事業の初期化
					this.InitializeLabeledCodeSettingMgrBu();
					// 配賦摘要の初期化
					this.CheckBoxAllocationRem.Text = "摘要を一括設定する";
					this.CodeSetAllocationRem.LabelText = Rem + "(&R)";
					// A company that uses allocation bases cannot pick destinations here;
					// CheckBoxBuDestination_CheckedChanged keeps the table locked for the same
					// reason.
					this.CheckBoxBuDestination.Enabled = !this.UseAllocationBasis;
				}
				else {

					// Default mode shows only the date, remark and destination controls.
					this.CheckBoxAllocationBasis.Visible = false;
					this.CodeSetAllocationBasis.Visible = false;
					this.MultiRadioButtonAllocationBasis.Visible = false;
					this.AllocationResultSetting.Visible = false;
					this.CheckBoxBuSource.Visible = false;
					this.LabeledCodeSettingAllocationSourceBu.Visible = false;

					// 伝票日付の初期化
					this.LabeledDate.AccTermTo = this.Comp.EndDate;
					this.LabeledDate.AccTermFrom = this.Comp.StartDate;
					this.LabeledDate.CalendarStyle = this.Comp.KoyomiMode == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;
					this.LabeledDate.IntDate = this.BatchSettingEntity.Date;
					this.LabeledDate.Enabled = this.BatchSettingEntity.BatchReflectDate;

					// 配賦摘要の初期化
					this.CheckBoxAllocationRem.Text = "配賦摘要を一括設定する";
					this.CodeSetAllocationRem.LabelText = AllocationRem + "(&R)";
					// At start-up the basis and destination batch flags exclude each other's
					// checkbox; the CheckedChanged handlers do not keep this rule once the user
					// changes them.
					this.CheckBoxAllocationBasis.Enabled = !this.BatchSettingEntity.BatchReflectBuDestination;
					this.CheckBoxBuDestination.Enabled = !this.BatchSettingEntity.BatchReflectAllocationBasis;
				}
				// 配賦摘要CodeSetの初期化設定
				this.CodeSetAllocationRem.ClientProcess = this.m_ClientInfo;
				// Overrides the designer's code length of 7 with 6 for both ratio and default
				// modes.
				this.CodeSetAllocationRem.CodeMaxTextLength = 6;
				this.CodeSetAllocationRem.EditTextLimitLength = 256;
				this.CodeSetAllocationRem.BindingEntity = this.m_ConditionEx;
				// Binds from the condition before EditText is set, so the stored batch remark is
				// what ends up in the control.
				this.CodeSetAllocationRem.BindData(DataBindingDirection.EntityToControl);
				this.CodeSetAllocationRem.EditText = this.BatchSettingEntity.RemBatchAllocation;
				this.CodeSetAllocationRem.Enabled = this.BatchSettingEntity.BatchReflectAllocationRem;

				// 摘要ダイアログの初期化設定
				this.m_RefDialogRem = new AccRefDialog<BERem>(this.m_ClientInfo);
				this.m_RefDialogRem.SortColumnType = RefColumnType.Code;
				this.m_RefDialogRem.StartPosition = FormStartPosition.Manual;
				this.m_RefDialogRem.AutoStartPosition = false;
			}
		}

		/// <summary>
		/// 配賦区分、配賦基準、実績科目コード、計算式コードから実績科目を初期化します。
		/// </summary>
		private void InitializeResultKmk(AllocationBasis allocationBasis, int calcKmkId, int calcHojoId, int calcShoId, string calculationCode) {
			// With no account id and no calculation code, the name shows the "指定なし" text and the
			// reference dialog's selection is left as it was.
			var vNoAssignedText = "指定なし";
			if (calcKmkId == 0 && string.IsNullOrEmpty(calculationCode)) {
				this.AllocationResultSetting.NameText = vNoAssignedText;
				return;
			}
			this.m_RefDialogResult.SelectedAllocationBasis = allocationBasis;
			BETrialBalanceItem vItem = null;
			// A result-account basis looks the item up by account, sub-account and detail ids; any
			// other basis looks it up by calculation code.
			if (AllocationPatternTool.IsAllocationBasisKmk(allocationBasis)) {
				vItem = this.m_Masters.GetTrialBalanceBase(calcKmkId, calcHojoId, calcShoId);
				if (vItem != null) {
					vNoAssignedText = this.m_Masters.GetResultKmkItemName(vItem);
				}
			}
			else {
				vItem = this.m_Masters.GetTrialBalanceBase(calculationCode);
				if (vItem != null) {
					vNoAssignedText = this.m_Masters.GetResultCalculationItemName(vItem);
				}
			}
			// A failed lookup stores null here, while the name keeps the "指定なし" text.
			this.m_RefDialogResult.SelectedTrialBalanceBase = vItem;
			this.AllocationResultSetting.NameText = vNoAssignedText;
		}

		/// <summary>
		/// 画面のレイアウトを調整します。
		/// </summary>
		private void UpdateLayout() {
			// テーブルをパネルの中央に配置する
			var vWidthBlank = this.Table.Left;
			// The table's left offset is used as the margin on both sides. For example, a 524-wide
			// panel holding a 500-wide table at left 12 gives 524 - 500 - 24 = 0, so the width
			// stays the same.
			var vWidth = this.PanelMain.Width - this.Table.Width - vWidthBlank * 2;
			// The table starts right under the auto-sized input panel and stretches down to one
			// margin above the OK button.
			this.Table.Top = this.FlowLayoutPanelMain.Bottom;
			var vHeight = this.ButtonOK.Top - this.Table.Bottom - vWidthBlank;

			this.Table.Width += vWidth;
			this.Table.Height += vHeight;
			// Shrinks or grows the panel so it ends where the table ends.
			this.PanelMain.Height = this.Table.Bottom;
			var vSize = new Size();

			// Copy mode relabels OK as the copy action and stacks the source panel at the top with
			// the table filling the rest of the panel.
			if (this.m_IsSettingCopyFromMgrBuEntry) {
				this.ButtonOK.Text = "複写(F5)";
				this.FlowLayoutPanelBatchCopy.Location = new Point(12, 12);
				this.Table.Location = new Point(this.Table.Location.X, this.FlowLayoutPanelBatchCopy.Location.Y + this.FlowLayoutPanelBatchCopy.Height);
				this.Table.Height = this.PanelMain.Height - this.FlowLayoutPanelBatchCopy.Height - this.FlowLayoutPanelBatchCopy.Location.Y;
				// DPI-scaled default size, used only when no saved size exists.
				vSize = new Size(ControlTool.GetPixelByDpi(550), ControlTool.GetPixelByDpi(450));
			}
			else if (m_OnlyMgrBuSetting) {
				// Table-only mode shows nothing but the table, so it fills the panel.
				this.Table.Dock = DockStyle.Fill;
				vSize = new Size(ControlTool.GetPixelByDpi(550), ControlTool.GetPixelByDpi(350));
			}
			else {

				// Pushes the entity's batch flags into the checkboxes; each change fires its
				// CheckedChanged handler and updates the enablement of the matching input.
				this.CheckBoxDate.Checked = this.BatchSettingEntity.BatchReflectDate;
				this.CheckBoxAllocationBasis.Checked = this.BatchSettingEntity.BatchReflectAllocationBasis;
				this.CheckBoxAllocationRem.Checked = this.BatchSettingEntity.BatchReflectAllocationRem;
				this.CheckBoxBuSource.Checked = this.BatchSettingEntity.BatchReflectBuSource;
				this.CheckBoxBuDestination.Checked = this.BatchSettingEntity.BatchReflectBuDestination;
				vSize = new Size(ControlTool.GetPixelByDpi(574), ControlTool.GetPixelByDpi(600));
			}
			this.CheckBoxBuGroup.Top = this.ButtonOK.Top;
			// Shown only for the listed application id when the company manages businesses.
			this.CheckBoxBuGroup.Visible =
				ApplicationConfig.AppId == "Ssc20" && this.Comp.BuManageMode != BuManageMode.NotManage;
			// Enabled only when the table itself can be edited.
			this.CheckBoxBuGroup.Enabled = this.CheckBoxBuGroup.Visible && this.Table.Enabled;
			// Restoring the saved choice fires CheckBoxBuGroup_CheckedChanged, which sorts, when
			// the value changes; the explicit sort below covers the case where it does not change.
			this.CheckBoxBuGroup.Checked = ApplicationConfig.AppId == "Ssc20" ? ClCommonProfile.GetBuGroupOrderShow(this.m_ClientInfo) : false;

			// Rows are ordered by code here, after the branch-order choice is known.
			this.SortBatchSettingDataList();

			// Uses the saved size, or vSize when none has been stored.
			this.Size = JournalProfile.GetAllocationBatchSettingWindowSize(this.m_ClientInfo, vSize);

			// The minimum width is the widest visible control plus the frame width outside
			// PanelMain; the minimum height is the default height of the current mode.
			this.MinimumSize = new Size(this.GetMinimumWidthByControl(this).Max() + (this.Width - this.PanelMain.Width), vSize.Height);
			// Centres the dialog over its owner, using the size set above.
			if (this.Owner != null) {
				int vX = this.Owner.Left + (this.Owner.Width - this.Width) / 2;
				int vY = this.Owner.Top + (this.Owner.Height - this.Height) / 2;
				this.Location = new Point(vX, vY);
			}
		}

		/// <summary>
		/// ダイアログ内の最小幅を取得します
		/// </summary>
		/// <param name="parent">取得対象親コントロール</param>
		/// <returns>コントロールごとの最小幅一覧</returns>
		private IEnumerable<int> GetMinimumWidthByControl(Control parent) {
			// Yields one width per visible control except the three dialog buttons. Each width
			// adds twice the control's X offset, so the margin on the left is repeated on the
			// right, and children of any Panel are searched with the panel's own offset added on
			// top.
			foreach (var vControl in parent.Controls.Cast<Control>().Where(control => control.Visible && control != this.ButtonOK && control != this.ButtonCancel && control != this.ButtonHelp)) {
				if (vControl is Panel) {
					// For example, a 456-wide child at X 0 inside a panel at X 12 yields 456 + 0 +
					// 24 = 480.
					foreach (var vControlWidth in this.GetMinimumWidthByControl(vControl)) yield return vControlWidth + vControl.Location.X * 2;
					continue;
				}
				// The table counts as its total column width recorded by InitializeTableHeader
				// plus a vertical scroll bar, not as its stretched width.
				if (vControl == this.Table) yield return this.m_TableWidth + SystemInformation.VerticalScrollBarWidth + this.Table.Location.X * 2;
				else yield return vControl.Width + vControl.Location.X * 2;
			}
		}

		/// <summary>
		/// タイトルを設定します
		/// </summary>
		/// <param name="title">タイトル</param>
		public void SetTitle(string title) {
			// Lets the caller replace the title chosen in InitializeControls.
			this.Text = title;
		}

		/// <summary>
		/// テーブルの初期化処理
		/// </summary>
		private void InitializeTable() {
			// The table is virtual: it holds one row per list entry and asks Table_DemandCellData
			// for every cell value.
			this.Table.DataRowCount = this.BatchSettingEntity.BatchSettingDataEntityList.Count;

			// The destination column is sized from the company's business code length plus fixed
			// room for the name; for example, a code length of 4 gives 4 + 54 = 58.
			float vColumnWidth = this.Comp.BuCodeLength + 40 + 3 + 11;
			// Runs over the whole list, because the non-short-circuit & below evaluates it even
			// for other application ids.
			var vBuGroup = this.BatchSettingEntity.BatchSettingDataEntityList.Any(entity => {
				var vBu = this.m_Masters.GetBu(entity.BuId, false);
				return vBu != null && vBu.BuGroup != null;
			});
			// Only the listed application id widens the column for branch group codes, and only
			// when some row's business has a group.
			if (ApplicationConfig.AppId == "Ssc20" & vBuGroup) {
				vColumnWidth += this.Comp.BuGroupCodeLength + 40 + 7;
			}
			// The columns are cleared first because the radio handler calls this method again to
			// rebuild the table.
			if (this.Table.HeadColumns != null) this.Table.HeadColumns.Clear();
			this.InitializeTableHeader(vColumnWidth);
			if (this.Table.BodyColumns != null) this.Table.BodyColumns.Clear();
			this.InitializeTableBody(vColumnWidth);
			if (this.Table.FootColumns != null) this.Table.FootColumns.Clear();
			this.InitializeTableFooter(vColumnWidth);

			this.Table.UpdateTable();
		}
		#endregion

		#region テーブル処理
		/// <summary>
		/// テーブルヘッダー部分の初期化処理
		/// </summary>
		/// <param name="columnWidth">列幅(設定内容に応じて拠点欄の幅が変わる)</param>
		private void InitializeTableHeader(float columnWidth) {
			this.Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
			this.Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

			var vColumn = new TormetoColumn("AllocationDestination", columnWidth);
			// The destination column can be resized only in ratio and table-only modes.
			vColumn.CanResize = this.m_OnlyRatioSetting || this.m_OnlyMgrBuSetting;
			TormetoCell vCell;
			// The heading names the account division alone when MgrOnly is set, otherwise division
			// and business; copy mode uses the copy-target wording.
			if (this.BatchSettingEntity.MgrOnly) {
				vCell = new TormetoCell(string.Format(this.m_IsSettingCopyFromMgrBuEntry ? CopyToFormat : AllocationDestinationFormat, TermTool.会計区分), CellType.Label);
			}
			else {
				vCell = new TormetoCell(string.Format(this.m_IsSettingCopyFromMgrBuEntry ? CopyToMgrBuFormat : MgrBuFormat, TermTool.会計区分, TermTool.事業), CellType.Label);
			}
			vCell.CellStyle.Alignment = StringAlignment.Center;
			vCell.CellStyle.LineAlignment = StringAlignment.Center;
			vColumn.Cells.Add(vCell);
			this.Table.HeadColumns.Add(vColumn);
			// vTableWidth adds up the header columns; GetMinimumWidthByControl uses the total as
			// the table's minimum width.
			var vTableWidth = vColumn.Width;

			// The ratio column exists only for the Manual basis, matching the body and footer.
			if (this.AllocationBasis == AllocationBasis.Manual) {
				vColumn = new TormetoColumn("SettingValue", 17);
				vCell = new TormetoCell("比率", CellType.Label);
				vCell.CellStyle.Alignment = StringAlignment.Center;
				vCell.CellStyle.LineAlignment = StringAlignment.Center;
				vColumn.Cells.Add(vCell);
				this.Table.HeadColumns.Add(vColumn);
				vTableWidth += vColumn.Width;
			}

			// The remark column appears only in the default mode.
			if (!this.m_OnlyRatioSetting && !this.m_OnlyMgrBuSetting) {
				vColumn = new TormetoColumn("Rem", 24);
				vColumn.CanResize = true;
				vCell = new TormetoCell("摘\u3000\u3000\u3000\u3000\u3000要", CellType.Label);
				vCell.CellStyle.Alignment = StringAlignment.Center;
				vCell.CellStyle.LineAlignment = StringAlignment.Center;
				vColumn.Cells.Add(vCell);
				this.Table.HeadColumns.Add(vColumn);
				vTableWidth += vColumn.Width;
			}
			this.m_TableWidth = (int)vTableWidth;
		}

		/// <summary>
		/// テーブルボディ部分の初期化処理
		/// </summary>
		/// <param name="columnWidth">列幅(設定内容に応じて拠点欄の幅が変わる)</param>
		private void InitializeTableBody(float columnWidth) {
			this.Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
			this.Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
			this.Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
			this.Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

			var vColumn = new TormetoColumn("AllocationDestination", columnWidth);
			vColumn.CanResize = this.m_OnlyRatioSetting || this.m_OnlyMgrBuSetting;
			// Every row starts with this editable checkbox cell; its value comes from the row's
			// BatchReflect through Table_DemandCellData.
			var vCell = new TormetoCell(BodyCellNameCheckBox, CellType.CheckBox);
			vCell.EditMode = true;
			vCell.TextWidth = 4;
			vCell.DefaultValue = false;
			vColumn.Cells.Add(vCell);
			// Built with a fixed code length of 3.
			vCell = this.CreateBodyCell_MgrCode("MgrCode", 4, 0, 3);//拠点コードname、左、上、コードの幅
			vColumn.Cells.Add(vCell);
			vCell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", 10, 0);
			vCell.CanResize = true;
			// The partner link to the ratio cell is set only when the ratio cell exists, which is
			// only under the Manual basis.
			if (this.AllocationBasis == AllocationBasis.Manual) vCell.Partner = "Raito";
			vColumn.Cells.Add(vCell);
			vCell = JournalCommonTools.CreateBodyCell_BuText("BuName", 10, 0);
			// Takes the column's text width plus 4.
			vCell.TextWidth = vColumn.TextWidth - 3 + 4 + 3;
			vCell.CanResize = true;
			if (this.AllocationBasis == AllocationBasis.Manual) vCell.Partner = "Raito";
			vColumn.Cells.Add(vCell);
			this.Table.BodyColumns.Add(vColumn);

			if (this.AllocationBasis == AllocationBasis.Manual) {
				vColumn = new TormetoColumn("SettingValue", 17);
				vCell = JournalCommonTools.CreateBodyCell_Rate("Raito", 0, 0);
				vCell.EditMode = true;
				// The ratio cell links to RemCode in the default mode, and back to the checkbox in
				// ratio mode where no remark cells exist.
				vCell.Partner = this.m_OnlyRatioSetting ? BodyCellNameCheckBox : "RemCode";
				vCell.AllowMinus = true;
				vCell.MinusLimitLength = 11;
				vColumn.Cells.Add(vCell);
				// m_BlankNum is never reset, so rebuilding the table gives each blank cell a name
				// no earlier build used.
				vCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum.ToString(), 0, 0);
				this.m_BlankNum++;
				vCell.Partner = "Raito";
				vColumn.Cells.Add(vCell);
				this.Table.BodyColumns.Add(vColumn);
			}

			if (!this.m_OnlyRatioSetting && !m_OnlyMgrBuSetting) {
				vColumn = new TormetoColumn("Rem", 24);
				vColumn.CanResize = true;

				// The remark code cell sits one text height down, under the remark text.
				vCell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, this.Table.BodyTextHeight - 1);
				vCell.CellStyle.Border = BorderStyle.None;
				vColumn.Cells.Add(vCell);

				vCell = JournalCommonTools.CreateBodyCell_RemText("RemText", 6, 0, this.Table.BodyTextHeight);
				// Remark text wraps within its cell.
				vCell.TextWrap = true; 
				vCell.TextWrapLength = 0;
				vColumn.Cells.Add(vCell);

				vCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum.ToString(), 0, 0);
				vCell.Partner = "RemCode";
				vCell.TextWidth = 6f;
				this.m_BlankNum++;
				vCell.CanResize = true;
				vColumn.Cells.Add(vCell);
				this.Table.BodyColumns.Add(vColumn);
			}
		}

		/// <summary>
		/// テーブルの会計区分コードセル初期化処理
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="x">X位置</param>
		/// <param name="y">Y位置</param>
		/// <param name="mgrCodeLength">会計区分コードの桁数</param>
		/// <returns>会計区分コードのセル</returns>
		private TormetoCell CreateBodyCell_MgrCode(string cellName, float x, float y, short mgrCodeLength) {
			// Builds a read-only code cell two characters wider than the code length plus one; for
			// example, a length of 3 gives a width of 6.
			TormetoCell vCell = new TormetoCell(cellName, CellType.Text, x, y);
			vCell.EditMode = false;
			vCell.Partner = "Raito";
			vCell.TextHeight = 1;
			vCell.TextWidth = mgrCodeLength + 3;
			vCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Right;
			vCell.CellStyle.Alignment = StringAlignment.Near;
			vCell.CellStyle.LineAlignment = StringAlignment.Center;
			vCell.AllowTextFlags = AllowTextFlags.AlphaNumeric;
			vCell.ImeMode = ImeMode.Off;
			vCell.TrimEndMode = true;
			vCell.TrimStartMode = true;
			// Codes are trimmed at both ends and zero-filled up to LimitLength.
			vCell.FillZeroFlag = true;
			vCell.LimitLength = mgrCodeLength;

			return vCell;
		}
		/// <summary>
		/// テーブルフッター部分の初期化処理
		/// </summary>
		/// <param name="columnWidth">列幅(設定内容に応じて拠点欄の幅が変わる)</param>
		private void InitializeTableFooter(float columnWidth) {

			// Copy mode and any basis other than Manual hide the footer by setting its height to
			// 0, since there is no ratio total to show.
			if (this.m_IsSettingCopyFromMgrBuEntry) {
				this.Table.FootTextHeight = 0;
				return;
			}
			else if (this.AllocationBasis != AllocationBasis.Manual) {
				this.Table.FootTextHeight = 0;
				return;
			}
			else {
				this.Table.FootTextHeight = 1;
			}

			this.Table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
			this.Table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

			var vColumn = new TormetoColumn("AllocationDestination", columnWidth);
			vColumn.CanResize = this.m_OnlyRatioSetting || this.m_OnlyMgrBuSetting;
			// Label cell for the total; the matching TotalSettingValue cell is filled by
			// UpdateTotalRatio.
			var vCell = new TormetoCell("合\u3000\u3000計", CellType.Label);
			vCell.CellStyle.Alignment = StringAlignment.Center;
			vCell.CellStyle.LineAlignment = StringAlignment.Center;
			vColumn.Cells.Add(vCell);
			this.Table.FootColumns.Add(vColumn);

			vColumn = new TormetoColumn("SettingValue", 17);
			vColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			vColumn.Gradient = GradientEnabled.Row;
			// UpdateTotalRatio writes the ratio total into this cell by its name.
			vCell = JournalCommonTools.CreateFooterCell_Rate("TotalSettingValue", 0, 0);
			vColumn.Cells.Add(vCell);

			this.Table.FootColumns.Add(vColumn);
		}
		/// <summary>
		/// 摘要の参照ボタンクリック時の処理
		/// </summary>
		/// <param name="calledByTable">テーブルから呼び出すフラグ</param>
		/// <param name="row">テーブル内の行</param>
		/// <param name="remCodeSet">摘要CodeSetコントロール</param>
		/// <returns>ダイアログ終了結果</returns>
		private DialogResult ShowRemRefDialog(bool calledByTable, int row, AccRemCodeSet remCodeSet) {
			// Returns Cancel when the dialog is missing, when a code set call has no control, or
			// when there is nothing to show.
			var vResult = DialogResult.Cancel;

			if (this.m_RefDialogRem == null) {
				return vResult;
			}

			InputControlState vState = null;
			if (calledByTable) {
				// The popup opens next to whichever reference button was pressed.
				this.m_RefDialogRem.Location = ClCommon.ClTool.GetPopupLocation(this.Table.RefButton);
			}
			else {
				if (remCodeSet == null) {
					return vResult;
				}
				this.m_RefDialogRem.Location = ClCommon.ClTool.GetPopupLocation(remCodeSet.ReferButton);
				// The code set's input state is captured before the dialog opens, so AdjastRemText
				// can merge the chosen name into the existing text.
				vState = remCodeSet.GetInputControlState();
			}

			this.m_RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
			this.m_RefDialogRem.Items.Clear();
			// The items are refilled from RemList each time, so the dialog always lists the
			// current remarks.
			this.m_RefDialogRem.Items.AddRange(this.RemList);
			if (!this.m_RefDialogRem.HasDisplayItems) {
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.Text);
				return vResult;
			}
			// Clears any earlier selection so that an OK without a choice can be detected below.
			this.m_RefDialogRem.SelectedItem = null;

			vResult = this.m_RefDialogRem.ShowDialog(this);

			// OK without a selected item counts as Cancel.
			if (this.m_RefDialogRem.DialogResult == DialogResult.OK) {
				var vItem = this.m_RefDialogRem.SelectedItem;
				if (vItem == null) {
					return DialogResult.Cancel;
				}
				if (calledByTable) {
					// A table call goes through SetMasterRem(int, BERem), whose result depends on
					// which cell is being edited.
					this.SetMasterRem(row, vItem);
				}
				else {
					var vRemText = ClCommon.ClTool.AdjastRemText(vState, vItem.Name);
					remCodeSet.EditText = vRemText;
				}
				return vResult;
			}
			return vResult;
		}

		/// <summary>
		/// 摘要検証処理
		/// </summary>
		/// <param name="row">テーブル内の行</param>
		/// <param name="code">摘要コードセルの値</param>
		/// <returns>マスター検索の成否</returns>
		private bool ValidateRem(int row, string code) {
			// Always returns true; an unknown code leaves the row's remark unchanged.
			var vEntity = this.m_Masters.GetRem(code);
			if (vEntity != null) {
				this.SetMasterRem(row, vEntity);
			}
			return true;
		}

		/// <summary>
		/// 配賦比率をセットする
		/// </summary>
		/// <param name="row">テーブル内の行</param>
		/// <param name="ratio">配賦比率</param>
		private void SetRatio(int row, decimal ratio) {
			// Writes both the cell and the entity row; callers call UpdateTotalRatio themselves.
			this.Table.SetCellValue(row, "Raito", ratio);

			this.BatchSettingEntity.BatchSettingDataEntityList[row].Ratio = ratio;
		}

		/// <summary>
		/// テーブルセルに摘要のマスター値をセットする
		/// </summary>
		/// <param name="row">テーブル内の行</param>
		/// <param name="remText">摘要文</param>
		private void SetMasterRem(int row, string remText) {
			// Shorthand that also writes the table cell.
			this.SetMasterRem(row, remText, true);
		}

		/// <summary>
		/// テーブルセルに摘要のマスター値をセットする
		/// </summary>
		/// <param name="row">テーブル内の行</param>
		/// <param name="remText">摘要文</param>
		/// <param name="isSetCellValue">テーブルセルも書き換えるかどうか</param>
		private void SetMasterRem(int row, string remText, bool isSetCellValue) {
			// Null becomes an empty string, so Summary never stores null here.
			var vRemText = string.IsNullOrEmpty(remText) ? string.Empty : remText;

			// Table_ValidatingCell passes false because the cell already holds the text being
			// committed.
			if (isSetCellValue) {
				this.Table.SetCellValue(row, "RemText", vRemText);
			}
			this.BatchSettingEntity.BatchSettingDataEntityList[row].Summary = vRemText;
		}

		/// <summary>
		/// テーブルセルに摘要のマスター値をセットする
		/// </summary>
		/// <param name="row">テーブル内の行</param>
		/// <param name="rem">摘要エンティティ</param>
		private void SetMasterRem(int row, BERem rem) {
			// A null remark clears both the cell and the row's Summary.
			if (rem == null) {
				this.Table.SetCellValue(row, "RemText", string.Empty);
				this.BatchSettingEntity.BatchSettingDataEntityList[row].Summary = string.Empty;
			}
			else {
				var vRemText = string.Empty;
				// When the code cell is being edited, the remark name is appended to the text
				// already in the row; for example, existing text "A" and remark name "B" give
				// "AB". When no remark cell is being edited, vRemText stays empty and the row's
				// remark is cleared.
				if (this.Table.InputName == "RemCode") {
					var vBefRemText = this.Table.GetCellValue(row, "RemText");
					vRemText = vBefRemText != null ? vBefRemText.ToString() + rem.Name : rem.Name;
				}
				else if (Table.InputName == "RemText") {
					// When the text cell is being edited, AdjastRemText merges the name with the
					// cell's current input state.
					vRemText = ClCommon.ClTool.AdjastRemText(Table.GetInputCellState(), rem.Name);
				}
				this.Table.SetCellValue(row, "RemText", vRemText);
				this.BatchSettingEntity.BatchSettingDataEntityList[row].Summary = vRemText;
			}
		}

		/// <summary>
		/// テーブル内のデータをソートする
		/// </summary>
		private void SortBatchSettingDataList() {
			// 再描画後に呼び出し前のフォーカス位置に移動する為、
			// 呼び出し前の拠点関連情報を保持するローカル変数
			var vMgrId = 0;
			var vBuGroupId = 0;
			var vBuId = 0;
			// InputFrame.Y is -1 when no cell is selected, as CheckBoxBuDestination_CheckedChanged
			// sets it, and then no position is restored.
			var vRow = this.Table.InputFrame.Y;
			if (vRow >= 0) {
				vMgrId = this.BatchSettingEntity.BatchSettingDataEntityList[vRow].MgrId;
				vBuGroupId = this.BatchSettingEntity.BatchSettingDataEntityList[vRow].BuGroupId;
				vBuId = this.BatchSettingEntity.BatchSettingDataEntityList[vRow].BuId;
			}

			// The comparer orders rows by account division and business codes, grouped by branch
			// group when the checkbox is ticked.
			this.BatchSettingEntity.BatchSettingDataEntityList.Sort(new BatchSettingEntityCompare(this.m_Masters, this.m_ClientInfo.Collation, this.CheckBoxBuGroup.Checked));
			// The table is redrawn from the sorted list, which also picks up the business text
			// that GetBuText builds from the checkbox state.
			this.Table.UpdateTable();
			this.UpdateTotalRatio();

			if (vRow >= 0) {	// ソート前のフォーカス位置に移動
				// The row is found again by its ids, because sorting moves it to a new index.
				var vResultRow = this.BatchSettingEntity.BatchSettingDataEntityList.FindIndex(target => target.MgrId == vMgrId && target.BuGroupId == vBuGroupId && target.BuId == vBuId);
				this.Table.InputFrame = new Point(0, vResultRow);
			}
		}

		/// <summary>
		/// 配賦比率の合計をフッターに表示する
		/// </summary>
		private void UpdateTotalRatio() {
			// The total exists only for Manual; other bases have no footer.
			if (this.AllocationBasis != AllocationBasis.Manual) {
				return;
			}
			var vTotalRatio = 0m;
			if (this.BatchSettingEntity != null && this.BatchSettingEntity.BatchSettingDataEntityList != null) {
				// Adds up every row, checked or not; for example, rows of 30 and 70 show 100.
				vTotalRatio = this.BatchSettingEntity.BatchSettingDataEntityList.Sum(data => data.Ratio);
			}
			this.Table.SetFootCellValue("TotalSettingValue", vTotalRatio);
		}

		/// <summary>
		/// 各行のチェック状態をテーブルに反映する
		/// </summary>
		private void UpdateTableRowChecked() {
			// Copies each row's BatchReflect into its checkbox cell.
			var vList = this.BatchSettingEntity.BatchSettingDataEntityList;
			for (var vIndex = 0; vIndex < vList.Count; vIndex++) {
				this.Table.SetCellValue(vIndex, BodyCellNameCheckBox, vList[vIndex].BatchReflect);
			}
		}

		/// <summary>
		/// 指定行のチェック状態をセットする
		/// </summary>
		/// <param name="rowIndex">テーブル内の行</param>
		/// <param name="checkedState">チェック状態</param>
		private void SetCellCheckedState(int rowIndex, bool checkedState) {
			// Keeps the checkbox cell and the entity flag the same for one row.
			this.Table.SetCellValue(rowIndex, BodyCellNameCheckBox, checkedState);
			this.BatchSettingEntity.BatchSettingDataEntityList[rowIndex].BatchReflect = checkedState;
		}

		/// <summary>
		/// チェック状態の変更を会計区分行と事業行に連動させる
		/// </summary>
		/// <param name="rowIndex">テーブル内の行</param>
		/// <param name="checkedState">チェック状態</param>
		private void UpdateCellCheckedState(int rowIndex, bool checkedState) {
			// Changes only the entity list, then redraws the table from it with RefreshCellValues.
			var vList = this.BatchSettingEntity.BatchSettingDataEntityList;
			vList[rowIndex].BatchReflect = checkedState;
			var vMgrId = vList[rowIndex].MgrId;

			// A row with BuId 0 is an account division row. Its state goes to the rows right after
			// it with the same MgrId, so this relies on the sort putting a division row directly
			// before its business rows.
			if (vList[rowIndex].BuId == 0) {
				// 会計区分行の場合は配下の事業行を同じ状態にする
				for (var vIndex = rowIndex + 1; vIndex < vList.Count; vIndex++) {
					if (vList[vIndex].MgrId != vMgrId) {
						break;
					}
					vList[vIndex].BatchReflect = checkedState;
				}
			}
			else {
				// 配下の事業行がすべてチェックされている場合のみ会計区分行をチェックする
				var vMgrRow = vList.FindIndex(target => target.MgrId == vMgrId && target.BuId == 0);
				// The division row ends up checked only when this change is a check and no
				// business row of that division is still unchecked. For example, with two of three
				// rows checked, checking the third checks the division row.
				var vAllChecked = checkedState && !vList.Exists(target => target.MgrId == vMgrId && target.BuId != 0 && !target.BatchReflect);
				vList[vMgrRow].BatchReflect = vAllChecked;
			}
			this.Table.RefreshCellValues();
			this.UpdateTotalRatio();
		}

		/// <summary>
		/// 事業欄の表示文字列を取得する
		/// </summary>
		/// <param name="rowIndex">テーブル内の行</param>
		/// <returns>事業欄の表示文字列</returns>
		private string GetBuText(int rowIndex) {
			var vBu = this.m_Masters.GetBu(this.BatchSettingEntity.BatchSettingDataEntityList[rowIndex].BuId, false);
			if (vBu == null) {
				return string.Empty;
			}
			// The listed application id, and a business without a group, show "(code) name"; for
			// example, code 001 gives "(001) Name".
			if (ApplicationConfig.AppId == "Psc20" || vBu.BuGroup == null) {
				return string.Format("({0}) {1}", vBu.Code, vBu.Name);
			}
			// With branch order on, the group comes first; for example, group G1 and business 001
			// give "[G1]-(001) GroupName - Name".
			if (this.CheckBoxBuGroup.Checked) {
				return string.Format("[{0}]-({1}) {2} - {3}", vBu.BuGroup.Code, vBu.Code, vBu.BuGroup.Name, vBu.Name);
			}
			// Otherwise the group is added after the name; for example, "(001)
			// Name[G1:GroupName]".
			var vGroupText = string.Format("[{0}:{1}]", vBu.BuGroup.Code, vBu.BuGroup.Name);
			return string.Format("({0}) {1}", vBu.Code, vBu.Name + vGroupText);
		}

		/// <summary>
		/// 比率・摘要セルが入力可能な行かどうか
		/// </summary>
		/// <param name="rowIndex">テーブル内の行</param>
		/// <returns>入力可能な場合、true</returns>
		private bool IsEnabledCell_Ratio_Rem(int rowIndex) {
			// Rows beyond the list are treated as not editable instead of throwing.
			var vData = this.BatchSettingEntity.BatchSettingDataEntityList.ElementAtOrDefault(rowIndex);
			if (vData == null) {
				return false;
			}
			// Division rows accept ratio and remark only when the table lists divisions alone.
			return this.BatchSettingEntity.MgrOnly || vData.BuId != 0;
		}
		#endregion

		#region 入力値の取得と検証
		/// <summary>
		/// 入力内容の検証処理
		/// </summary>
		/// <param name="batchSettingEntity">検証対象の一括設定エンティティ</param>
		/// <returns>検証に成功した場合、true</returns>
		private bool ValidateEntity(BatchSettingEntity batchSettingEntity) {
			// The checks run in a fixed order and each later one runs only while the result is
			// still valid, so only the first failing group reports.
			var vIsValid = true;
			var vMessage = string.Empty;
			Control vFocusControl = null;
			// 一括設定する項目が指定されているかどうか
			var vHasTarget = batchSettingEntity.BatchReflectDate;

			if (batchSettingEntity.BatchReflectAllocationBasis) {
				vHasTarget = true;
				if (this.UseAllocationBasis && batchSettingEntity.AllocationBasisId == 0) {
					vMessage = string.Format(InputRequiredFormat, "配賦基準");
					vIsValid = false;
					vFocusControl = this.CodeSetAllocationBasis;
				}
				// When both basis checks fail, this later check wins, so its message and focus are
				// shown.
				if (this.AllocationBasis != AllocationBasis.Manual && batchSettingEntity.CalcKmkId == 0 && string.IsNullOrEmpty(batchSettingEntity.CalculationCode)) {
					vMessage = string.Format(InputRequiredFormat, "実績科目");
					vIsValid = false;
					vFocusControl = this.AllocationResultSetting;
				}
			}

			if (vIsValid && batchSettingEntity.BatchReflectAllocationRem) {
				vHasTarget = true;
				if (string.IsNullOrEmpty(batchSettingEntity.RemBatchAllocation)) {
					vMessage = string.Format(InputRequiredFormat, this.m_OnlyRatioSetting ? "摘要文" : AllocationRem);
					vIsValid = false;
					vFocusControl = this.CodeSetAllocationRem;
				}
			}

			if (vIsValid && batchSettingEntity.BatchReflectBuSource) {
				vHasTarget = true;
				// An account division is always required as the source; a business is also
				// required unless the table lists divisions alone.
				if (batchSettingEntity.MgrId == 0) {
					vMessage = string.Format(InputRequiredFormat, BEMgr.MasterName);
					vIsValid = false;
					this.LabeledCodeSettingAllocationSourceBu.SetFocus(CodeSetTypeEnum.Mgr);
				}
				else if (!batchSettingEntity.MgrOnly && batchSettingEntity.BuId == 0) {
					vMessage = string.Format(InputRequiredFormat, BEBu.MasterName);
					vIsValid = false;
					this.LabeledCodeSettingAllocationSourceBu.SetFocus(CodeSetTypeEnum.Bu);
				}
			}

			// Names the destination either as account division or as business, to match the table.
			var vDestinationName = string.Format(AllocationDestinationFormat, batchSettingEntity.MgrOnly ? TermTool.会計区分 : TermTool.事業);
			if (vIsValid && batchSettingEntity.BatchReflectBuDestination) {
				vHasTarget = true;
				// At least one destination row must be checked, otherwise focus goes to the first
				// checkbox cell.
				if (!batchSettingEntity.BatchSettingDataEntityList.Exists(target => target.BatchReflect)) {
					vMessage = this.m_IsSettingCopyFromMgrBuEntry ? "複写先を選択してください。" : string.Format(DestinationRequiredFormat, vDestinationName);
					vIsValid = false;
					this.Table.SetCellFocus(0, BodyCellNameCheckBox);
				}
			}

			// Table-only mode needs a checked row even though it has no destination checkbox.
			if (vIsValid && this.m_OnlyMgrBuSetting && !this.m_IsSettingCopyFromMgrBuEntry) {
				vHasTarget = true;
				if (!batchSettingEntity.BatchSettingDataEntityList.Exists(target => target.BatchReflect)) {
					vMessage = string.Format(DestinationRequiredFormat, vDestinationName);
					vIsValid = false;
					this.Table.SetCellFocus(0, BodyCellNameCheckBox);
				}
			}

			// Shows the message, if any, and moves focus to the offending control before
			// rejecting.
			if (!vIsValid) {
				if (!string.IsNullOrEmpty(vMessage)) {
					TormetoMessageBox.ShowExclamation(this, vMessage, this.m_ProgramName);
				}
				if (vFocusControl != null) {
					vFocusControl.Focus();
				}
				return false;
			}
			if (!vHasTarget) {
				TormetoMessageBox.ShowExclamation(this, "一括設定する内容を指定してください。", this.m_ProgramName);
				return false;
			}
			// Outside copy mode a valid entity is accepted with no confirmation.
			if (!this.m_IsSettingCopyFromMgrBuEntry) {
				return true;
			}

			// 一括複写の確認
			string vConfirmMessage;
			// A company that manages businesses on profit-and-loss accounts, copying balance sheet
			// accounts to any non-common business row, gets a warning that only non-balance-sheet
			// accounts are copied to those rows.
			if (this.Comp.BuManageMode == BuManageMode.PLKmk && this.IsBSKmk
				&& batchSettingEntity.BatchSettingDataEntityList.Exists(target => target.BatchReflect && target.BuId != 0 && !this.IsCommonBu(target))) {
				vConfirmMessage = string.Format("{0}が「貸借対照表以外」のため、{1}以外と貸借対照表科目の組み合わせは指定できません。{2}{1}以外へは貸借対照表科目以外のみ複写します。",
					TermTool.事業管理, TermTool.一般事業, Environment.NewLine);
			}
			else {
				vConfirmMessage = string.Format("選択された複写先{0}に設定科目を複写します。", batchSettingEntity.MgrOnly ? TermTool.会計区分 : TermTool.事業);
			}
			// The user's answer to the question becomes the validation result, so declining keeps
			// the dialog open.
			return TormetoMessageBox.ShowQuestion(this, string.Format("{0}{1}よろしいですか？", vConfirmMessage, Environment.NewLine), this.m_ProgramName, true);
		}

		/// <summary>
		/// 画面の入力値をエンティティに取得する
		/// </summary>
		/// <param name="batchSettingEntity">格納先の一括設定エンティティ</param>
		private void RetrieveDialogValues(BatchSettingEntity batchSettingEntity) {
			// A cell still being edited is committed first, so its Table_ValidatingCell runs
			// before the values are read.
			if (this.Table.ContainsFocus) {
				this.Table.ValidateInputCellValue();
			}
			// Adjusts the basis and result fields before the flags are read.
			this.AdjustBatchSettingEntityWhenRetrieve(batchSettingEntity);

			batchSettingEntity.BatchReflectDate = this.CheckBoxDate.Checked;
			batchSettingEntity.BatchReflectAllocationBasis = this.CheckBoxAllocationBasis.Checked;
			batchSettingEntity.BatchReflectAllocationRem = this.CheckBoxAllocationRem.Checked;
			batchSettingEntity.BatchReflectBuSource = this.CheckBoxBuSource.Checked;
			// Table-only mode has no destination checkbox, so the flag is forced on and
			// ValidateEntity checks the table.
			batchSettingEntity.BatchReflectBuDestination = this.CheckBoxBuDestination.Checked || this.m_OnlyMgrBuSetting;

			// Table-only mode reads nothing else from the controls.
			if (this.m_OnlyMgrBuSetting) {
				return;
			}
			// Default mode keeps the date and the remark with trailing spaces trimmed.
			if (!this.m_OnlyRatioSetting) {
				batchSettingEntity.Date = this.LabeledDate.IntDate;
				batchSettingEntity.RemBatchAllocation = this.CodeSetAllocationRem.EditText.TrimEnd();
				return;
			}

			var vSelectedMgr = this.LabeledCodeSettingAllocationSourceBu.SelectedMgr;
			var vSelectedBu = this.LabeledCodeSettingAllocationSourceBu.SelectedBu;
			// No selection is stored as id 0, which ValidateEntity reports as missing.
			batchSettingEntity.MgrId = vSelectedMgr == null ? 0 : vSelectedMgr.Id;
			batchSettingEntity.BuId = vSelectedBu == null ? 0 : vSelectedBu.Id;
			batchSettingEntity.RemBatchAllocation = this.CodeSetAllocationRem.EditText.TrimEnd();
			var vAllocationBasis = this.CodeSetAllocationBasis.SelectedData as BEAllocationBasis;
			// A basis id of 0 means no basis was chosen.
			batchSettingEntity.AllocationBasisId = vAllocationBasis != null ? vAllocationBasis.Id : 0;
		}

		/// <summary>
		/// 共通事業かどうか
		/// </summary>
		/// <param name="batchSettingDataEntity">一括設定入力値格納用エンティティ</param>
		/// <returns>会計区分の共通事業の場合、true</returns>
		private bool IsCommonBu(BatchSettingDataEntity batchSettingDataEntity) {
			// True only when the row's business is the same business as its division's common
			// business.
			if (batchSettingDataEntity == null) {
				return false;
			}
			var vCommonBu = this.m_Masters.GetCommonBu(batchSettingDataEntity.MgrId, false);
			var vBu = this.m_Masters.GetBu(batchSettingDataEntity.BuId, false);
			return vCommonBu != null && vBu != null && vCommonBu.Id == vBu.Id;
		}

		/// <summary>
		/// 起動時に配賦区分を調整する
		/// </summary>
		private void AdjustBatchSettingEntityWhenBootup() {
			// Acts only in ratio mode while Manual is selected.
			if (!this.m_OnlyRatioSetting || !this.IsManual) {
				return;
			}
			// Replaces the stored basis with the one GetInitialAllocationBasisForResult picks from
			// the saved result account or code.
			this.BatchSettingEntity.SelectedAllocationBasis = ClCommon.ClTool.GetInitialAllocationBasisForResult(this.BatchSettingEntity.CalcKmkId, this.BatchSettingEntity.CalculationCode);
		}

		/// <summary>
		/// 入力値取得時に配賦区分と実績科目を調整する
		/// </summary>
		/// <param name="batchSettingEntity">格納先の一括設定エンティティ</param>
		private void AdjustBatchSettingEntityWhenRetrieve(BatchSettingEntity batchSettingEntity) {
			// Only ratio mode has a basis radio and result picker to read.
			if (!this.m_OnlyRatioSetting) {
				return;
			}
			if (this.IsManual) {
				batchSettingEntity.SelectedAllocationBasis = AllocationBasis.Manual;
			}

			var vSelectedItem = this.m_RefDialogResult.SelectedTrialBalanceBase;
			// Manual, or no picked result item, clears every result field, so a stale account
			// never stays with a Manual basis.
			if ((AllocationBasis)this.MultiRadioButtonAllocationBasis.SelectedValue == AllocationBasis.Manual || vSelectedItem == null) {
				// 実績科目を使用しない
				batchSettingEntity.CalcKmkId = 0;
				batchSettingEntity.CalcHojoId = 0;
				batchSettingEntity.CalcShoId = 0;
				batchSettingEntity.CalculationCode = string.Empty;
				return;
			}

			// 科目
			if (vSelectedItem.DisplayItemType == DisplayItemType.Kmk) {
				batchSettingEntity.CalcKmkId = vSelectedItem.KmkId;
				switch (vSelectedItem.KmkDataType) {
					case DataType.KmkGroupLine:
					case DataType.KmkLine:
						batchSettingEntity.CalcHojoId = 0;
						batchSettingEntity.CalcShoId = 0;
						break;
					case DataType.HojoLine:
					case DataType.CyuLine:
						batchSettingEntity.CalcHojoId = vSelectedItem.HojoId;
						batchSettingEntity.CalcShoId = 0;
						break;
					case DataType.ShoLine:
						batchSettingEntity.CalcHojoId = vSelectedItem.Hojo.CyuId;
						batchSettingEntity.CalcShoId = vSelectedItem.HojoId;
						break;
					default:
						throw new TormetoException("科目行に想定していない行タイプが設定されています。");
				}
				batchSettingEntity.CalculationCode = string.Empty;
			}
			// 計算式
			else if (vSelectedItem.DisplayItemType == DisplayItemType.Calculation) {
				batchSettingEntity.CalculationCode = vSelectedItem.ItemCode;
				batchSettingEntity.CalcKmkId = 0;
				batchSettingEntity.CalcHojoId = 0;
				batchSettingEntity.CalcShoId = 0;
			}
		}
		#endregion

		#region 科目コードセット

		/// <summary>
		/// CodeSetコントロールの初期化処理
		/// </summary>
		/// <param name="codeSet">CodeSetコントロール</param>
		/// <param name="condition">検索条件</param>
		private void InitializeCodeSet(AccCodeSet codeSet, TORMETO.Acc.ClCommon.ConditionEx condition) {
			// Sets the caption and program name, then binds the condition to the control.
			codeSet.MessageCaption = m_ProgramName;
			codeSet.ProgramName = m_ProgramName;
			codeSet.ClientProcess = m_ClientInfo;
			codeSet.BindingEntity = condition;
			codeSet.BindData(DataBindingDirection.EntityToControl);
		}
		#endregion
		#region 会計区分／拠点の選択
		/// <summary>
		/// 事業CodeSetの初期化
		/// </summary>
		private void InitializeLabeledCodeSettingMgrBu() {

			var vMgrCode = TermTool.会計区分;
			var vBuCode = TermTool.事業;
			// Labels and pattern switch to account division only when MgrOnly is set, otherwise to
			// division plus business.
			if (this.BatchSettingEntity.MgrOnly) {
				this.CheckBoxBuSource.Text = string.Format("配賦元{0}を一括設定する", vMgrCode);
				this.CheckBoxBuDestination.Text = string.Format("配賦先{0}を一括設定する", vMgrCode);
				this.LabeledCodeSettingAllocationSourceBu.LabelText = string.Format(AllocationSourceFormat, vMgrCode) + "(&S)";
				this.LabeledCodeSettingAllocationSourceBu.CodeSetPattern = CodeSetPattern.OnlyMgr;
			}
			else {
				this.CheckBoxBuSource.Text = string.Format("配賦元{0}を一括設定する", vBuCode);
				this.CheckBoxBuDestination.Text = string.Format("配賦先{0}を一括設定する", vBuCode);
				this.LabeledCodeSettingAllocationSourceBu.LabelText = string.Format(AllocationSourceFormat, vBuCode) + "(&S)";
				this.LabeledCodeSettingAllocationSourceBu.CodeSetPattern = CodeSetPattern.OnlyMgrBu;
			}

			// Binding has to happen before SetSelectedData so the selectable items are loaded.
			this.InitializeLabeledCodeSettings(this.LabeledCodeSettingAllocationSourceBu);
			this.LabeledCodeSettingAllocationSourceBu.SetSelectedData(CodeSetTypeEnum.Mgr, this.BatchSettingEntity.MgrId, false);
			// 会計区分のみでない場合は事業も選択状態にする
			if (!this.BatchSettingEntity.MgrOnly) {
				// The business is selected only when businesses are used.
				this.LabeledCodeSettingAllocationSourceBu.SetSelectedData(CodeSetTypeEnum.Bu, this.BatchSettingEntity.BuId, false);
			}
			this.LabeledCodeSettingAllocationSourceBu.Enabled = this.BatchSettingEntity.BatchReflectBuSource;
		}

		/// <summary>
		/// ラベル付きCodeSettingの初期化処理
		/// </summary>
		/// <param name="codeSetting">CodeSettingコントロール</param>
		private void InitializeLabeledCodeSettings(AccLabeledCodeSetting codeSetting) {
			codeSetting.MessageCaption = this.m_ProgramName;
			codeSetting.ProgramName = this.m_ProgramName;
			codeSetting.ClientProcess = this.m_ClientInfo;
			codeSetting.BindingEntity = this.m_ConditionEx;
			codeSetting.BindData(DataBindingDirection.EntityToControl);
		}

		#endregion
		#region EventHandler

		#region 各入力用コントロールイベント
		/// <summary>
		/// 各入力用チェックボックスチェックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckBoxDate_CheckedChanged(object sender, EventArgs e) {
			// The date input is enabled only while its checkbox is ticked.
			this.LabeledDate.Enabled = CheckBoxDate.Checked;
		}

		private void CheckBoxAllocationBasis_CheckedChanged(object sender, EventArgs e) {
			this.CodeSetAllocationBasis.Enabled = this.CheckBoxAllocationBasis.Checked;
			this.MultiRadioButtonAllocationBasis.Enabled = this.CheckBoxAllocationBasis.Checked;
			// The result picker also stays off for Manual, because Manual uses ratios instead of a
			// result account.
			this.AllocationResultSetting.Enabled = this.AllocationBasis != AllocationBasis.Manual && this.CheckBoxAllocationBasis.Checked;
		}

		private void CheckBoxAllocationRem_CheckedChanged(object sender, EventArgs e) {
			this.CodeSetAllocationRem.Enabled = this.CheckBoxAllocationRem.Checked;
		}

		private void CheckBoxBuSource_CheckedChanged(object sender, System.EventArgs e) {
			this.LabeledCodeSettingAllocationSourceBu.Enabled = this.CheckBoxBuSource.Checked;
		}

		private void CheckBoxBuDestination_CheckedChanged(object sender, System.EventArgs e) {
			// The table is editable only when the destination box is ticked and the company does
			// not use allocation bases.
			this.Table.Enabled = !this.UseAllocationBasis && this.CheckBoxBuDestination.Checked;
			// The branch-order box follows the table's enablement under the same application and
			// business rules as in UpdateLayout.
			CheckBoxBuGroup.Enabled = ApplicationConfig.AppId == "Ssc20" && Comp.BuManageMode != BuManageMode.NotManage && Table.Enabled;
			// A locked table keeps no selection or input frame; -1 also makes
			// SortBatchSettingDataList skip restoring a row.
			if (!this.Table.Enabled) {
				this.Table.SelectedArea = new Rectangle(-1, -1, 0, 0);
				this.Table.InputFrame = new Point(-1, -1);
			}
		}

		private void MultiRadioButtonAllocationBasis_SelectedValueChanged(object sender, System.EventArgs e) {
			// Returns early for calls made before BatchSettingEntity is assigned.
			if (this.BatchSettingEntity == null) return;
			this.AllocationResultSetting.Enabled = this.AllocationBasis != AllocationBasis.Manual && this.CheckBoxAllocationBasis.Checked;
			// Switching between Manual and Kmk adds or removes the ratio column and footer, so the
			// table is rebuilt and refilled.
			this.InitializeTable();
			this.UpdateTableRowChecked();
			this.UpdateTotalRatio();
		}

		private void CodeSetAllocationBasis_SelectedDataChanged(object sender, EventArgs e) {
			// Ignored during OnLoad so the initial selection does not overwrite stored values.
			if (this.m_IsInitializing) return;

			var vEntity = this.CodeSetAllocationBasis.SelectedData as BEAllocationBasis;
			// Clearing the basis resets all result fields and returns the radio to Manual.
			if (vEntity == null) {
				this.BatchSettingEntity.AllocationBasisId = 0;
				this.BatchSettingEntity.SelectedAllocationBasis = ClCommon.ClTool.GetInitialAllocationBasisForResult(0, string.Empty);
				this.BatchSettingEntity.CalcKmkId = 0;
				this.BatchSettingEntity.CalcHojoId = 0;
				this.BatchSettingEntity.CalcShoId = 0;
				this.BatchSettingEntity.CalculationCode = string.Empty;
				this.MultiRadioButtonAllocationBasis.SelectedValue = AllocationBasis.Manual;
			}
			else {
				this.BatchSettingEntity.AllocationBasisId = vEntity.Id;
				// A non-Manual basis is used as it is; a Manual basis derives its basis from its
				// own result account or code.
				this.BatchSettingEntity.SelectedAllocationBasis = vEntity.AllocationBasis != AllocationBasis.Manual ? vEntity.AllocationBasis : ClCommon.ClTool.GetInitialAllocationBasisForResult(vEntity.CalcKmkId, vEntity.CalculationCode);
				this.BatchSettingEntity.CalcKmkId = vEntity.CalcKmkId;
				this.BatchSettingEntity.CalcHojoId = vEntity.CalcHojoId;
				this.BatchSettingEntity.CalcShoId = vEntity.CalcShoId;
				this.BatchSettingEntity.CalculationCode = vEntity.CalculationCode;
				// Setting the radio fires MultiRadioButtonAllocationBasis_SelectedValueChanged
				// when the value changes, which rebuilds the table.
				this.MultiRadioButtonAllocationBasis.SelectedValue = vEntity.AllocationBasis == AllocationBasis.Manual ? AllocationBasis.Manual : AllocationBasis.Kmk;
			}
			// Refreshes the result name from the values just stored.
			this.InitializeResultKmk(this.BatchSettingEntity.SelectedAllocationBasis, this.BatchSettingEntity.CalcKmkId, this.BatchSettingEntity.CalcHojoId, this.BatchSettingEntity.CalcShoId, this.BatchSettingEntity.CalculationCode);
		}

		/// <summary>
		/// 摘要コードセットの参照ボタンクリックイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CodeSetRem_ClickReferButton(object sender, CancelEventArgs e) {
			// Cancel is set unless the reference dialog returned OK.
			if (this.ShowRemRefDialog(false, 0, sender as AccRemCodeSet) == DialogResult.OK) {
				e.Cancel = false;
			}
			else {
				e.Cancel = true;
			}
		}
		#endregion

		#region 配賦テーブルイベント
		/// <summary>
		/// セル値の要求処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_DemandCellData(object sender, DemandCellEventArgs args) {
			// Each cell starts empty, so division-only cells stay blank on business rows.
			args.NewValue = string.Empty;
			if (this.BatchSettingEntity.BatchSettingDataEntityList.Count < args.RowIndex) {
				return;
			}
			int vRow = args.RowIndex;
			if (args.Name == BodyCellNameCheckBox) {
				args.NewValue = this.BatchSettingEntity.BatchSettingDataEntityList[vRow].BatchReflect;
			}
			else if (args.Name == "MgrCode") {
				// The division code shows only on division rows, in brackets; for example, code 01
				// shows "[01]".
				if (this.BatchSettingEntity.BatchSettingDataEntityList[vRow].BuId == 0) {
					var vMgr = this.m_Masters.GetMgr(this.BatchSettingEntity.BatchSettingDataEntityList[vRow].MgrId, false);
					args.NewValue = vMgr != null ? string.Format("[{0}]", vMgr.Code) : string.Empty;
				}
			}
			else if (args.Name == "MgrName") {
				if (this.BatchSettingEntity.BatchSettingDataEntityList[vRow].BuId == 0) {
					var vMgr = this.m_Masters.GetMgr(this.BatchSettingEntity.BatchSettingDataEntityList[vRow].MgrId, false);
					args.NewValue = vMgr != null ? vMgr.Name : string.Empty;
				}
			}
			else if (args.Name == "BuName") {
				args.NewValue = this.GetBuText(vRow);
			}
			else if (args.Name == "Raito") {
				// Ratio values show on business rows, or on every row when only divisions are
				// listed.
				if (this.BatchSettingEntity.MgrOnly || this.BatchSettingEntity.BatchSettingDataEntityList[vRow].BuId != 0) {
					args.NewValue = this.BatchSettingEntity.BatchSettingDataEntityList[vRow].Ratio;
				}
			}
			else if (args.Name == "RemText") {
				if (this.IsEnabledCell_Ratio_Rem(vRow)) {
					args.NewValue = this.BatchSettingEntity.BatchSettingDataEntityList[vRow].Summary;
				}
			}

		}

		/// <summary>
		/// セルの値が変更された時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_CellValueChanged(object sender, EditingCellEventArgs args) {
			// A checkbox toggle goes to UpdateCellCheckedState, which also updates the division or
			// business rows that belong with it.
			if (args.CellName == BodyCellNameCheckBox) {
				this.UpdateCellCheckedState(args.Point.Y, (bool)args.EditingValue);
				return;
			}
			if (args.CellName == "Raito") {
				if (args.EditingValue == null) {
					return;
				}
				// Entering a non-zero ratio on an unchecked row checks it, and checks its division
				// row when no business row of that division is still unchecked.
				if ((decimal)args.EditingValue != 0) {
					if (!this.BatchSettingEntity.BatchSettingDataEntityList[args.Point.Y].BatchReflect) {
						this.SetCellCheckedState(args.Point.Y, true);
						var vMgrId = this.BatchSettingEntity.BatchSettingDataEntityList[args.Point.Y].MgrId;
						var vMgrRow = this.BatchSettingEntity.BatchSettingDataEntityList.FindIndex(target => target.MgrId == vMgrId && target.BuId == 0);
						if (!this.BatchSettingEntity.BatchSettingDataEntityList.Exists(target => target.MgrId == vMgrId && target.BuId != 0 && target.BatchReflect == false)) {
							// SetCellCheckedState writes the cell as well as the entity, so the
							// table shows the change at once.
							this.SetCellCheckedState(vMgrRow, true);
						}
						// テーブル上にチェック状態の変化を反映させる為↑でUpdateTableRowCheckedメソッドを呼んでいない
					}
				}
			}
		}

		private void Table_EnterInputRow(object sender, InputRowEventArgs args) {
			// Enables or disables the ratio and remark cells when a row becomes the input row.
			var vEnabled = this.IsEnabledCell_Ratio_Rem(args.RowIndex);
			this.UpdateCellEnabled(vEnabled);
		}

		/// <summary>
		/// セルの値を検証する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_ValidatingCell(object sender, CancelCellEventArgs args) {
			var vText = args.NewValue == null ? string.Empty : args.NewValue.ToString();

			// The cause is kept for Table_GotCellFocus, which runs after this.
			m_ValidatingCause = args.Cause;
			// When businesses are listed, division rows are not editable, so their cells are
			// disabled and nothing is validated.
			if (!this.BatchSettingEntity.MgrOnly) {
				var vEnabled = IsEnabledCell_Ratio_Rem(args.Point.Y);
				UpdateCellEnabled(vEnabled);
				if (!vEnabled) {
					return;
				}
			}
			#region セルの値を検証する処理
			if (args.CellName == "Raito") {
				var vRatio = 0m;
				// Empty or unparsable text is stored as 0, since TryParse leaves 0 on failure; for
				// example, "12.5" stores 12.5 and "abc" stores 0.
				if (!string.IsNullOrEmpty(vText)) {
					decimal.TryParse(vText, out vRatio);
				}
				// The entity row and the footer total are updated from the parsed value.
				this.SetRatio(args.Point.Y, vRatio);
				this.UpdateTotalRatio();
			}
			else if (args.CellName == "RemCode") {
				if (string.IsNullOrEmpty(vText)) {
					return;
				}
				// A found code adds its remark name to the row's text; an unknown code changes
				// nothing.
				this.ValidateRem(args.Point.Y, vText);
				// The code itself is never committed: Tab empties the code cell and sets
				// MoveForCancel false, other keys set MoveForCancel true.
				args.Cancel = true;
				if (args.KeyData == Keys.Tab) {
					this.Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
					args.MoveForCancel = false;
				}
				else {
					args.MoveForCancel = true;
				}
			}
			else if (args.CellName == "RemText") {
				// Only the entity is updated, because the cell already holds this text.
				this.SetMasterRem(args.Point.Y, vText, false);
			}
			#endregion
		}

		/// <summary>
		/// 摘要コードと摘要文のセルの有効設定を変更する
		/// </summary>
		/// <param name="enabled">有効に設定する場合、 true </param>
		private void UpdateCellEnabled(bool enabled) {
			// The ratio cell exists only under Manual, and the remark cells only in the default
			// mode, so each is touched only when it exists.
			if (this.AllocationBasis == AllocationBasis.Manual) {
				this.Table.BodyColumns.GetCell("Raito").Enabled = enabled;
			}
			if (!this.m_OnlyRatioSetting && !this.m_OnlyMgrBuSetting) {
				this.Table.BodyColumns.GetCell("RemCode").Enabled = enabled;
				this.Table.BodyColumns.GetCell("RemText").Enabled = enabled;
			}
		}

		/// <summary>
		/// テーブル上の参照ボタンがクリックされた時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_ClickRefButton(object sender, CellEventArgs args) {

			// For the remark cells a cancelled dialog puts focus back on the same cell.
			if (args.CellName == "RemCode" || args.CellName == "RemText") {
				if (this.ShowRemRefDialog(true, args.Point.Y, null) != DialogResult.OK) {
					this.Table.SetCellFocus(args.Point.Y, args.CellName);
					return;
				}
			}
			// After the remark text the input stays put; any other cell moves to the next input
			// cell.
			if (args.CellName != "RemText") {
				this.Table.NextInputCell(args.CellName);
			}
		}

		/// <summary>
		/// テーブルでのスペースキー押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs e) {
			// Only body cells react.
			if (e.ElementType != TORMETO.Controls.ViewElementType.BodyCell) {
				return;
			}
			// The mask removes Shift, Control and Alt, so for example Shift+Space also counts as
			// Space.
			if ((e.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt)) == Keys.Space) {
				if (e.CellName == "Raito") {
					// Space clears the ratio to 0 and refreshes the total.
					this.SetRatio(e.Point.Y, 0);
					this.UpdateTotalRatio();
					if (this.m_OnlyRatioSetting || this.m_OnlyMgrBuSetting) {
						// Moves to the next row's checkbox, or stays on the last row.
						var vRow = e.Point.Y + 1 < this.Table.DataRowCount ? e.Point.Y + 1 : e.Point.Y;
						this.Table.SetCellFocus(vRow, BodyCellNameCheckBox);
					}
					else {
						this.Table.SetCellFocus(e.Point.Y, "RemCode");
					}
				}
				else if (e.CellName == "RemCode") {
					// Space on the remark code clears the row's remark text, then moves on like
					// the ratio case.
					this.SetMasterRem(e.Point.Y, string.Empty);
					var vRow = e.Point.Y + 1 < this.Table.DataRowCount ? e.Point.Y + 1 : e.Point.Y;
					this.Table.SetCellFocus(vRow, BodyCellNameCheckBox);
				}
			}
		}
		/// <summary>
		/// テーブルでフォーカスが移った時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_GotCellFocus(object sender, TORMETO.Controls.CellEventArgs args) {
			var vRow = args.Point.Y;
			var vCellName = args.CellName;
			if (vCellName == "RemCode") {
				// The remark reference dialog opens by itself when the setting asks for it.
				if (this.m_RefAndInputSetting.IsRemRefDialogShowAuto) {
					this.Table.PerformRefClick();
				}
			}
			else if (vCellName == "RemText" && this.m_ValidatingCause == ValidatingCause.CodeChanged) {
				var vValue = this.Table.GetCellValue(vRow, vCellName);
				if (vValue == null || string.IsNullOrEmpty(vValue.ToString())) {
					if (vRow < 1) {
						return;
					}
					var vValueOnBefRow = this.Table.GetCellValue(vRow - 1, vCellName);
					if (vValueOnBefRow != null) {
						var vOnBefRow = vValueOnBefRow.ToString();
						if (!string.IsNullOrEmpty(vOnBefRow)) {
							this.SetMasterRem(args.Point.Y, vOnBefRow);
						}
					}
				}
			}
		}
		#endregion

		#region ResultSetting（実績科目）

		/// <summary>
		/// 実績科目の参照ボタンクリック時【実績科目参照時の処理】
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AllocationResultSetting_ClickRefButton(object sender, EventArgs e) {

			// The reference dialog opens preselected with the item that matches the stored basis
			// and result fields.
			BETrialBalanceItem vItem = null;
			this.m_RefDialogResult.Location = ClCommon.ClTool.GetPopupLocation(this.AllocationResultSetting.RefButton);

			// 配賦区分と配賦科目情報に対応する残高試算表科目情報を取得
			if (AllocationPatternTool.IsAllocationBasisKmk(this.BatchSettingEntity.SelectedAllocationBasis)) {
				vItem = this.m_Masters.GetTrialBalanceBase(this.BatchSettingEntity.CalcKmkId, this.BatchSettingEntity.CalcHojoId, this.BatchSettingEntity.CalcShoId);
			}
			else if (AllocationPatternTool.IsAllocationBasisCalculation(this.BatchSettingEntity.SelectedAllocationBasis)) {
				vItem = this.m_Masters.GetTrialBalanceBase(this.BatchSettingEntity.CalculationCode);
			}

			this.m_RefDialogResult.SelectedTrialBalanceBase = vItem;
			this.m_RefDialogResult.SelectedAllocationBasis = this.BatchSettingEntity.SelectedAllocationBasis;
			// 参照ボタン押下時の処理
			if (this.m_RefDialogResult.ShowDialog(this) == DialogResult.OK) {
				var vResultName = string.Empty;
				// 科目
				if (this.m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Kmk) {
					this.BatchSettingEntity.CalcKmkId = this.m_RefDialogResult.SelectedTrialBalanceBase.KmkId;
					switch (this.m_RefDialogResult.SelectedTrialBalanceBase.KmkDataType) {
						case DataType.KmkGroupLine:
						case DataType.KmkLine:
							this.BatchSettingEntity.CalcHojoId = 0;
							this.BatchSettingEntity.CalcShoId = 0;
							break;
						case DataType.HojoLine:
						case DataType.CyuLine:
							this.BatchSettingEntity.CalcHojoId = this.m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
							this.BatchSettingEntity.CalcShoId = 0;
							break;
						case DataType.ShoLine:
							this.BatchSettingEntity.CalcHojoId = this.m_RefDialogResult.SelectedTrialBalanceBase.Hojo.CyuId;
							this.BatchSettingEntity.CalcShoId = this.m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
							break;
						default:
							throw new TormetoException("科目行に想定していない行タイプが設定されています。");
					}
					this.BatchSettingEntity.CalculationCode = string.Empty;
					vResultName = this.m_Masters.GetResultKmkItemName(this.m_RefDialogResult.SelectedTrialBalanceBase);
				}
				// 計算式
				else if (this.m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Calculation) {
					this.BatchSettingEntity.CalculationCode = this.m_RefDialogResult.SelectedTrialBalanceBase.ItemCode;
					this.BatchSettingEntity.CalcKmkId = 0;
					this.BatchSettingEntity.CalcHojoId = 0;
					this.BatchSettingEntity.CalcShoId = 0;
					// The shown name comes from the trial balance pattern when an edit row
					// matches.
					vResultName = this.GetResultCalculationItemName(this.m_RefDialogResult.SelectedTrialBalanceBase);
				}
				// The basis chosen in the reference dialog replaces the stored one.
				this.BatchSettingEntity.SelectedAllocationBasis = this.m_RefDialogResult.SelectedAllocationBasis;
				this.AllocationResultSetting.NameText = vResultName;
				// Focus moves on to the next control after a successful pick.
				this.SelectNextControl(this.AllocationResultSetting, true, true, true, false);
			}
		}
		/// <summary>
		/// 実績科目参照ダイアログで選択された計算式から実績科目欄の表示文字列を取得する。<br/>
		/// 残高試算表パターンに該当する編集行があればその項目名を、なければ選択された項目名を返す。
		/// </summary>
		/// <param name="selectedItem">実績科目参照ダイアログで選択された科目、計算式</param>
		/// <returns>実績科目欄の表示文字列</returns>
		public string GetResultCalculationItemName(BETrialBalanceItem selectedItem) {
			// Looks up the pattern's edit row by layout id and prefers its name; a pattern must
			// have been passed to the constructor whenever a calculation item can be picked here.
			var vEdit = this.m_TrialBalancePattern.Edit.Find(editItem =>
				editItem.TrialBalanceLayoutId == selectedItem.LayoutId
			);
			return (vEdit == null) ? selectedItem.ItemName : vEdit.ItemName;
		}
		#endregion


		/// <summary>拠点が表示される順番が選択された状態が切り替わるとき発生します</summary>
		private void CheckBoxBuGroup_CheckedChanged(object sender, EventArgs e) {
			// The row order and the business text both depend on this checkbox, so the list is
			// sorted again and redrawn.
			this.SortBatchSettingDataList();
		}
		#endregion

		#region クラス
		/// <summary>
		/// 一括設定入力値の比較クラス
		/// </summary>
		private class BatchSettingEntityCompare : IComparer<BatchSettingDataEntity> {

			/// <summary>
			/// Codes are looked up through the masters, and compared with the database collation.
			/// </summary>
			private JournalMasters m_Masters;
			private DatabaseCollationType m_Collation;
			private bool m_IsGroup;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public BatchSettingEntityCompare(JournalMasters masters, DatabaseCollationType collation,bool isGroup) {
				this.m_Masters = masters;
				this.m_Collation = collation;
				this.m_IsGroup = isGroup;
			}
			#region IComparer<BatchSettingDataEntity> メンバ

			/// <summary>
			/// 大小比較
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns>会計区分コード、拠点コードの大小比較</returns>
			public int Compare(BatchSettingDataEntity x, BatchSettingDataEntity y) {
				// Without branch order, rows compare by the pair of division code and business
				// code.
				if (!m_IsGroup) {
					var vConvX = this.ConvertCodeKey(x);
					var vConvY = this.ConvertCodeKey(y);
					return PTupleBase.Compare(vConvX, vConvY, this.m_Collation);
				}
				var vConvXByGroup = this.ConvertCodeKeyByGroup(x);
				var vConvYByGroup = this.ConvertCodeKeyByGroup(y);
				// With branch order, two business rows of the same division where only one has a
				// group are ordered with the grouped row first, whatever the codes.
				if (vConvXByGroup.MgrCode == vConvYByGroup.MgrCode) {
					//拠点ありでグループが出てくる場合
					if (!string.IsNullOrEmpty(vConvXByGroup.BuCode) && !string.IsNullOrEmpty(vConvYByGroup.BuCode)) {
						//グループなしとありの場合は大小比較が逆になる
						if(string.IsNullOrEmpty(vConvXByGroup.BuGroupCode) && !string.IsNullOrEmpty(vConvYByGroup.BuGroupCode)) {
							return 1;
						}else if(!string.IsNullOrEmpty(vConvXByGroup.BuGroupCode) && string.IsNullOrEmpty(vConvYByGroup.BuGroupCode)) {
							return -1;
						}
					}
				}
				// In every other case the three codes are compared in the order division, group,
				// business.
				return PTupleBase.Compare(vConvXByGroup, vConvYByGroup, this.m_Collation);
			}

			/// <summary>
			/// 拠点コードをタプルキーに変換する
			/// </summary>
			/// <param name="entity">一括設定入力値格納用エンティティ</param>
			/// <returns>タプルキー</returns>
			private MgrBuCodeUniqueKey ConvertCodeKey(BatchSettingDataEntity entity) {
				// Missing masters become empty codes, so the comparison never meets null.
				var vMgrCode = string.Empty;
				var vBuCode = string.Empty;

				var vMgr = this.m_Masters.GetMgr(entity.MgrId, false);
				vMgrCode = vMgr != null ? vMgr.Code : string.Empty;
				var vBu = this.m_Masters.GetBu(entity.BuId, false);
				vBuCode = vBu != null ? vBu.Code : string.Empty;
				return new MgrBuCodeUniqueKey(vMgrCode, vBuCode);
			}
			/// <summary>
			/// 拠点コードをタプルキーに変換する
			/// </summary>
			/// <param name="entity">一括設定入力値格納用エンティティ</param>
			/// <returns>タプルキー</returns>
			private MgrBuBuGroupCodeUniqueKey ConvertCodeKeyByGroup(BatchSettingDataEntity entity) {
				var vMgrCode = string.Empty;
				var vBuCode = string.Empty;
				var vBuGroupCode = string.Empty;
				var vMgr = this.m_Masters.GetMgr(entity.MgrId, false);
				vMgrCode = vMgr != null ? vMgr.Code : string.Empty;
				var vBu = this.m_Masters.GetBu(entity.BuId, false);
				vBuCode = vBu != null ? vBu.Code : string.Empty;
				// A business without a group gets an empty group code, which the grouped
				// comparison above checks for.
				vBuGroupCode = vBu != null && vBu.BuGroup != null ? vBu.BuGroup.Code : string.Empty;
				return new MgrBuBuGroupCodeUniqueKey(vMgrCode, vBuGroupCode, vBuCode);
			}
			#endregion
		}

		/// <summary>
		/// 拠点、拠点グループの組のタプルキークラス 
		/// </summary>
		private class MgrBuBuGroupCodeUniqueKey : PTupleBase {
			/// <summary>MgrCode</summary>
			public string MgrCode { get { return (string)this.Items[0]; } }
			/// <summary>BuGroupCode</summary>
			public string BuGroupCode { get { return (string)this.Items[1]; } }
			/// <summary>BuCode</summary>
			public string BuCode { get { return (string)this.Items[2]; } }
			/// <summary>
			/// コンストラクタ
			/// </summary>
			public MgrBuBuGroupCodeUniqueKey(string mgrCode, string buGroupCode, string buCode)
				: base(new object[] { mgrCode, buGroupCode, buCode }) {
			}
		}
		#endregion
	}
}
