/*
 * Keeps the form's local copy of an allocation pattern and a dictionary that maps each
 * kmk/hojo/sho/tax-class key to an AllocationInfomation, and binds the form's controls and
 * reference dialogs to them. InitializeLocalEntity clones the pattern and fills the dictionary.
 * InitializeEntities then binds one ConditionEx, built from the current selections, to the
 * code-setting controls, preselects the dictionary keys whose masters still resolve, and builds
 * three reference dialogs. On reload, UpdateLocalEntity swaps in a fresh clone and rebuilds the
 * dictionary by carrying each cached entry over through four before/after matching cases. It then
 * points the pattern's source list at each entry's OriginalSource. The InitializeResultKmk
 * overloads derive the result-account label from a source or basis, or reset it to "指定なし".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A160 {
	/// <summary>
	/// Journalの入力基底クラス
	/// </summary>
	public partial class InputForm : UITools.EntityInputForm {
		/// <summary>
		/// Reads the keys of m_AllocationInfoDict, so InitializeLocalEntity has to run first; with
		/// an empty dictionary, AllocationBaseKmkSetting starts with nothing preselected.
		/// </summary>
		internal void InitializeEntities() {
			// The same ConditionEx instance becomes the BindingEntity of both labeled code
			// settings, CodeSetAllocationBasis and CodeSetRem, so all four are seeded from one set
			// of values taken from the controls' current selections.
			ClCommon.ConditionEx defaultConditionEx = this.Controller.CreateConditionEx();
			defaultConditionEx.MgrCondition.MgrId = GetTargetId<BEMgr>(this.LabeledCodeSettingAllocationSourceBu.SelectedMgr);
			defaultConditionEx.BuCondition.BuId = GetTargetId<BEBu>(this.LabeledCodeSettingAllocationSourceBu.SelectedBu);

			defaultConditionEx.Kmk = GetTargetId<BEKmk>(this.LabeledCodeSettingAllocationDestinationKmk.SelectedKmk);
			defaultConditionEx.Hojo = GetTargetId<BEHojoSimple>(this.LabeledCodeSettingAllocationDestinationKmk.SelectedHojoSimple);
			defaultConditionEx.Sho = GetTargetId<BEHojoSimple>(this.LabeledCodeSettingAllocationDestinationKmk.SelectedShoSimple);
			defaultConditionEx.RemString1 = this.CodeSetRem.EditText;		// ZK-2540 メモコードを入力未確定のまま出力した際に、出力できない事象の対応 ：大分類／中分類

			// SelectedAllocationBasis is read here, before any binding below runs, so the
			// condition carries the basis that was selected before initialization.
			defaultConditionEx.AllocationBasis = GetTargetId<BEAllocationBasis>(SelectedAllocationBasis);

			// EntityInputが各コントロールにデータを配る
			InitializeLabeledCodeSettings(defaultConditionEx, this.LabeledCodeSettingAllocationSourceBu);
			InitializeLabeledCodeSettings(defaultConditionEx, this.LabeledCodeSettingAllocationDestinationKmk);

			InitializeCodeSet(this.CodeSetAllocationBasis, defaultConditionEx);
			this.CodeSetRem.MessageCaption = this.Controller.ProgramName;
			this.CodeSetRem.ProgramName = this.Controller.ProgramName;
			this.CodeSetRem.ClientProcess = this.Controller.ClientInfo;
			this.CodeSetRem.BindingEntity = defaultConditionEx;
			this.CodeSetRem.BindData(DataBindingDirection.Entity2Control);

			// Manual positioning with AutoStartPosition off is the same setup the three dialogs
			// built below get.
			m_RefDialogResult.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			m_RefDialogResult.AutoStartPosition = false;
			m_RefDialogResult.InitializeEntities(this.Controller.Comp, this.Controller.KmkList, this.Controller.HojoList, this.Controller.PaperTitleList,
				this.Controller.TrialBalancePattern);

			// Keeps a key only if its kmk resolves. If the kmk has hojo or cyu items and no sho
			// items, HojoId must resolve through GetHojo; in every other case ShoId must. Example:
			// HojoCount=2, ShoCount=0 checks HojoId, while HojoCount=0, CyuCount=0 checks ShoId.
			var availableKmkHojoCyuShoList = this.m_AllocationInfoDict.Keys.Where(
				(target) => {
					BEKmk kmk = this.Controller.Masters.GetKmk(target.KmkId, true);
					if (kmk == null) {
						return false;
					}

					if ((kmk.HojoCount > 0) || (kmk.CyuCount > 0)) {
						if (kmk.ShoCount == 0) {
							return this.Controller.Masters.GetHojo(target.HojoId) != null;
						}
					}

					return this.Controller.Masters.GetHojo(target.ShoId) != null;
				}
			);

			// Clearing first means the selection is replaced, not appended to, when this method
			// runs again.
			AllocationBaseKmkSetting.SelectedDataList.Clear();
			// The Where query is lazy and is evaluated only here, so the master lookups run during
			// AddRange.
			AllocationBaseKmkSetting.SelectedDataList.AddRange(availableKmkHojoCyuShoList);

			// Initialize runs after SelectedDataList has been filled, so the preselected keys are
			// already in place when the setting receives its masters.
			AllocationBaseKmkSetting.Initialize(this.Controller.ClientInfo, this.Controller.Masters.GetFilteredKmkList(), this.Controller.HojoList, this.Controller.KmkAttributeGroupList, this.Controller.Comp, this.Controller.Masters, this.Controller.TaxClassList);

			// 按分元科目・按分先科目選択ダイアログ
			m_RefDialogExKmkHojoCyuSho = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx>(this.Controller.ClientInfo);
			// Dialog used to pick source and destination kmk/hojo/cyu/sho, sorted by code.
			m_RefDialogExKmkHojoCyuSho.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
			m_RefDialogExKmkHojoCyuSho.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			m_RefDialogExKmkHojoCyuSho.AutoStartPosition = false;
			m_RefDialogExKmkHojoCyuSho.EnableExtension = true;

			m_RefDialogExKmkHojoCyuSho.Items.Clear();
			// Items are cleared and refilled from the controller, so a repeated call does not
			// stack entries. The kmk list and the attribute-group filter are then pushed
			// separately.
			m_RefDialogExKmkHojoCyuSho.Items.AddRange(this.Controller.CreateRefEntityExKmkHojo());
			m_RefDialogExKmkHojoCyuSho.UpdateKmk(this.Controller.Masters.GetFilteredKmkList());
			m_RefDialogExKmkHojoCyuSho.UpdateKmkFilter(this.Controller.KmkAttributeGroupList);

			// 管理部門選択ダイアログ
			m_RefDialogExMgr = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx>(this.Controller.ClientInfo);
			// The Mgr and Bu dialogs differ only in ExtensionSetting.Type; both get the same
			// CreateRefEntityExMgrBu item list.
			m_RefDialogExMgr.ExtensionSetting = new TORMETO.Acc.UIParts.Dialogs.ExtensionSetting() {
				Type = TORMETO.Acc.UIParts.Dialogs.EntityType.Mgr,
			};
			m_RefDialogExMgr.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
			m_RefDialogExMgr.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			m_RefDialogExMgr.AutoStartPosition = false;
			// ZeroならjvKanriBu=1相当なため、CyuManageModeでの判定は行わない
			m_RefDialogExMgr.EnableExtension = this.Controller.Comp.BuManageMode != BuManageMode.NotManage;

			// Clearing before AddRange keeps the item list from doubling if initialization is
			// repeated.
			m_RefDialogExMgr.Items.Clear();
			m_RefDialogExMgr.Items.AddRange(this.Controller.CreateRefEntityExMgrBu());

			// 部門選択ダイアログ
			m_RefDialogExBu = new TORMETO.Acc.UIParts.Dialogs.AccRefDialog<TORMETO.Acc.UIParts.Dialogs.BERefEntityEx>(this.Controller.ClientInfo);
			m_RefDialogExBu.ExtensionSetting = new TORMETO.Acc.UIParts.Dialogs.ExtensionSetting() {
				Type = TORMETO.Acc.UIParts.Dialogs.EntityType.Bu,
			};
			m_RefDialogExBu.SortColumnType = TORMETO.Acc.UIParts.Dialogs.RefColumnType.Code;
			m_RefDialogExBu.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			m_RefDialogExBu.AutoStartPosition = false;
			// ZeroならjvKanriBu=1相当なため、CyuManageModeでの判定は行わない
			m_RefDialogExBu.EnableExtension = this.Controller.Comp.BuManageMode != BuManageMode.NotManage;

			m_RefDialogExBu.Items.Clear();
			m_RefDialogExBu.Items.AddRange(this.Controller.CreateRefEntityExMgrBu());

			// Stored for later use by the form; nothing else in this method reads it.
			this.m_RefAndInputSetting = JournalProfile.GetRefAndInputSetting(this.Controller.ClientInfo, this.Controller.Comp);

			// A null SelectedSource resets the result label to "指定なし"; otherwise the source's calc
			// ids decide the label.
			this.InitializeResultKmk(SelectedSource);
		}

		/// <summary>
		/// 按分設定モードに応じてラベルテキストや関連コードセットの表示・非表示を切り替える
		/// </summary>
		/// <param name="isBootUp">起動時判定</param>
		private void ChangeControlState(bool isBootUp) {
			// The source control is relabeled and rebound only at boot-up or when BuManageMode is
			// AllKmk; in other cases only the visibility updates below run.
			if (isBootUp || (this.Controller.Comp.BuManageMode == BuManageMode.AllKmk)) {
				// IsShowBu chooses between the BU and MGR patterns, and that choice later decides
				// whether SetLabeledCodeSettingMgrAndBu also sets a Bu.
				if (this.IsShowBu) {
					this.LabeledCodeSettingAllocationSourceBu.LabelText = ControlTextDefine.GetAllocationSourceBu(true, true);
					this.LabeledCodeSettingAllocationSourceBu.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.BU;
				}
				else {
					this.LabeledCodeSettingAllocationSourceBu.LabelText = ControlTextDefine.GetAllocationSourceBu(false, true);
					this.LabeledCodeSettingAllocationSourceBu.CodeSetPattern = TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.MGR;
				}

				// A fresh condition that carries only the current Mgr and Bu ids, so the rebinding
				// keeps the user's department selection; every other field is what
				// CreateConditionEx produces.
				ClCommon.ConditionEx defaultConditionEx = this.Controller.CreateConditionEx();
				defaultConditionEx.MgrCondition.MgrId = GetTargetId<BEMgr>(this.LabeledCodeSettingAllocationSourceBu.SelectedMgr);
				defaultConditionEx.BuCondition.BuId = GetTargetId<BEBu>(this.LabeledCodeSettingAllocationSourceBu.SelectedBu);
				InitializeLabeledCodeSettings(defaultConditionEx, this.LabeledCodeSettingAllocationSourceBu);
			}

			// The basis code set, the destination kmk setting and its guide label are shown only
			// in allocation-basis mode.
			this.CodeSetAllocationBasis.Visible = this.m_BEAllocationPattern.UseAllocationBasisMode;
			this.LabeledCodeSettingAllocationDestinationKmk.Visible = this.m_BEAllocationPattern.UseAllocationBasisMode;
			this.GuideLabelSpecificKmk.Visible = this.m_BEAllocationPattern.UseAllocationBasisMode;

			// With no source selected, the source kmk box is hidden and the whole tab control is
			// disabled.
			this.LabeledTextBoxAllocationSourceKmk.Visible = this.SelectedSource != null;
			this.TabControl.Enabled = this.SelectedSource != null;
		}

		/// <summary>
		/// 按分設定の按分基準優先科目の有効無効を切り替える
		/// </summary>
		private void ChangeMultiRadioButtonPrioKmkEnabled() {
			// Every radio item gets the same enabled state, taken from IsUseAllocationBasis.
			for (int index = 0; index < this.MultiRadioButtonPriorKmk.ItemList.Count; index++) {
				this.MultiRadioButtonPriorKmk.SetEnabled(index, this.IsUseAllocationBasis);
			}

			// TabStopに対するEnabledの影響を回避する
			this.MultiRadioButtonPriorKmk.TabStop = this.IsUseAllocationBasis;
		}

		/// <summary>
		/// 按分基準または按分設定の科目を初期化する
		/// </summary>
		/// <param name="codeSet">按分基準または按分設定のコードセット</param>
		/// <param name="condition">検索条件</param>
		private void InitializeCodeSet(UIParts.CodeSet.AccCodeSet codeSet, TORMETO.Acc.ClCommon.ConditionEx condition) {
			// EntityInputが各コントロールにデータを配る
			codeSet.MessageCaption = this.Controller.ProgramName;
			// All settings are assigned before BindData, because Entity2Control pushes
			// BindingEntity's values into the control.
			codeSet.ProgramName = this.Controller.ProgramName;
			codeSet.ClientProcess = this.Controller.ClientInfo;
			codeSet.BindingEntity = condition;
			codeSet.BindData(DataBindingDirection.Entity2Control);
		}

		/// <summary>
		/// ラベル付きコードセットをSelectedCodeSetTypeに応じて初期化する。
		/// </summary>
		/// <param name="condtion">条件</param>
		/// <param name="codeSetting">ラベル付きコードセット</param>
		private void InitializeLabeledCodeSettings(TORMETO.Acc.ClCommon.ConditionEx condtion, UIParts.CondSetting.AccLabeledCodeSetting codeSetting) {
			// EntityInputが各コントロールにデータを配る
			codeSetting.MessageCaption = this.Controller.ProgramName;
			// Same sequence as InitializeCodeSet, applied to a labeled code setting; BindData has
			// to come last.
			codeSetting.ProgramName = this.Controller.ProgramName;
			codeSetting.ClientProcess = this.Controller.ClientInfo;
			codeSetting.BindingEntity = condtion;
			codeSetting.BindData(DataBindingDirection.Entity2Control);
		}

		/// <summary>
		/// ラベル付きコードセットの科目コド・補助コード・内訳コード・諸口コードを設定する。
		/// </summary>
		/// <param name="kmk">科目情報</param>
		/// <param name="hojoId"></param>
		/// <param name="cyuId"></param>
		/// <param name="shoId"></param>
		/// <param name="labeledCodeSetting">設定対象コードセットラベル付き</param>
		private void SetLabeledCodeSettingKmkAndHojoAndCyuAndSho(BEKmk kmk, int hojoId, int cyuId, int shoId, UIParts.CondSetting.AccLabeledCodeSetting labeledCodeSetting) {
			// The kmk id is set even when kmk is null, which replaces whatever kmk the control
			// held before the early return.
			int kmkId = GetTargetId<BEKmk>(kmk);
			labeledCodeSetting.SetSelectedData(UIParts.CodeSet.CodeSetTypeEnum.Kmk, kmkId);
			if (kmk == null) {
				return;
			}

			// Hojo-combined kmk set only a hojo id; Cyu-combined kmk set a cyu and a sho id; any
			// other CombineType leaves the control with the kmk alone.
			if (kmk.CombineType == KmkCombineMode.Hojo) {
				labeledCodeSetting.SetSelectedData(UIParts.CodeSet.CodeSetTypeEnum.Hojo, hojoId);
			}
			else if (kmk.CombineType == KmkCombineMode.Cyu) {
				labeledCodeSetting.SetSelectedData(UIParts.CodeSet.CodeSetTypeEnum.Cyu, cyuId);
				labeledCodeSetting.SetSelectedData(UIParts.CodeSet.CodeSetTypeEnum.Sho, shoId);
			}
		}

		/// <summary>
		/// ラベル付きコードセットの部門コード・管理部門コードを設定する。
		/// </summary>
		/// <param name="mgrId"></param>
		/// <param name="buId"></param>
		/// <param name="labeledCodeSetting">設定対象コードセットラベル付き</param>
		/// <remarks>呼び出し側から条件として指定された部門・管理部門を適用するため入力不可状態でも値設定を行うようにする。</remarks>
		private void SetLabeledCodeSettingMgrAndBu(int mgrId, int buId, UIParts.CondSetting.AccLabeledCodeSetting labeledCodeSetting) {
			// Mgr is always set; Bu is set only when the control uses the BU pattern, the one
			// ChangeControlState picks when IsShowBu is true.
			labeledCodeSetting.SetSelectedData(UIParts.CodeSet.CodeSetTypeEnum.Mgr, mgrId);

			if (labeledCodeSetting.CodeSetPattern == TORMETO.Acc.UIParts.CondSetting.CodeSetPattern.BU) {
				labeledCodeSetting.SetSelectedData(UIParts.CodeSet.CodeSetTypeEnum.Bu, buId);
			}
		}

		/// <summary>
		/// 按分結果科目の初期化を行う。
		/// </summary>
		private void InitializeResultKmk() {
			// The reset clears the dialog's trial-balance base, asks ClTool for the initial basis
			// for id 0 with an empty code, and shows "指定なし".
			this.m_RefDialogResult.SelectedTrialBalanceBase = null;
			this.m_RefDialogResult.SelectedAllocationBasis = ClTool.GetInitialAllocationBasisForResult(0, string.Empty);
			this.AllocationResultSetting.NameText = "指定なし";
		}

		/// <summary>
		/// 按分結果科目の初期化を按分設定区分に基づき行う。
		/// </summary>
		/// <param name="source">按分設定区分</param>
		private void InitializeResultKmk(BEAllocationSource source) {
			// A null source falls back to the reset; otherwise its calc ids and calculation code
			// go to the shared core.
			if (source == null) {
				this.InitializeResultKmk();
				return;
			}

			this.InitializeResultKmkCore(source.CalcKmkId, source.CalcHojoId, source.CalcShoId, source.CalculationCode);
		}

		/// <summary>
		/// 按分結果科目の初期化を按分基準情報に基づき行う。
		/// </summary>
		/// <param name="allocationBasis">按分基準情報</param>
		private void InitializeResultKmk(BEAllocationBasis allocationBasis) {
			// Same as the source overload, but the calc values come from an allocation basis.
			if (allocationBasis == null) {
				this.InitializeResultKmk();
				return;
			}

			this.InitializeResultKmkCore(allocationBasis.CalcKmkId, allocationBasis.CalcHojoId, allocationBasis.CalcShoId, allocationBasis.CalculationCode);
		}

		/// <summary>
		/// 按分結果科目の初期化を科目情報に基づき行う。
		/// </summary>
		/// <param name="calcKmkId">計算科目ID</param>
		/// <param name="calcHojoId">計算補助ID</param>
		/// <param name="calcShoId">計算諸口ID</param>
		/// <param name="calculationCode">計算コード</param>
		private void InitializeResultKmkCore(int calcKmkId, int calcHojoId, int calcShoId, string calculationCode) {
			// Stays as the label whenever a lookup below returns null.
			string resultKmkName = "指定なし";
			// Resets when no source is selected, or when there is neither a calc kmk id nor a
			// calculation code. Example: calcKmkId=0 with code "" resets, while calcKmkId=0 with
			// code "C" goes on to the code lookup.
			if ((this.SelectedSource == null) ||
				((calcKmkId == 0) && string.IsNullOrEmpty(calculationCode))) {
				this.InitializeResultKmk();
				return;
			}

			BETrialBalanceItem trialBalanceBase = null;
			// A nonzero kmk id takes precedence: with calcKmkId=5 and a code also present, only
			// the kmk/hojo/sho lookup runs.
			if (calcKmkId != 0) {
				trialBalanceBase = this.Controller.Masters.GetTrialBalanceBase(calcKmkId, calcHojoId, calcShoId);
				if (trialBalanceBase != null) {
					resultKmkName = this.Controller.Masters.GetResultKmkItemName(trialBalanceBase);
				}
			}
			else if (!string.IsNullOrEmpty(calculationCode)) {
				trialBalanceBase = this.Controller.Masters.GetTrialBalanceBase(calculationCode);
				if (trialBalanceBase != null) {
					resultKmkName = this.Controller.Masters.GetResultCalculationItemName(trialBalanceBase);
				}
			}
			// Only the label is updated here; m_RefDialogResult is changed only by the reset.
			this.AllocationResultSetting.NameText = resultKmkName;
		}

		/// <summary>
		/// 按分先科目一覧の選択情報を取得する。
		/// </summary>
		/// <param name="key">科目ユニークキー</param>
		/// <returns>按分元情報に紐づく按分先科目情報</returns>
		private AllocationInfomation GetSelectedAllocationInfo(KmkHojoShoUniqueKey key) {
			// TryGetValue leaves info at its default value when the key is missing, so an unknown
			// key yields null rather than an exception.
			AllocationInfomation info;
			this.m_AllocationInfoDict.TryGetValue(key, out info);
			return info;
		}

		/// <summary>
		/// 按分元科目－按分先科目一覧のデータ件数を取得する。
		/// </summary>
		/// <returns>データ件数</returns>
		private int GetTableDataRowCount() {
			// With no selected entry the count is 0 and the label reads "0件".
			if (this.m_SelectedAllocationInfomation == null) {
				return 0;
			}

			return m_SelectedAllocationInfomation.DestinationKmkCount;
		}

		/// <summary>
		/// 按分元科目－按分先科目一覧の件数ラベルテキストを取得する。
		/// </summary>
		/// <returns>件数ラベルテキスト</returns>
		private string GetSelectedRowIndexLabelText() {
			int dataRowCount = this.GetTableDataRowCount();
			if (dataRowCount == 0) {
				return "0件";
			}
			else {
				// Example: 3 destination kmk give "3件".
				return dataRowCount.ToString() + "件";
			}
		}

		/// <summary>
		/// UIで使用するDictionaryを初期化する。
		/// </summary>
		/// <param name="beAllocationPattern">等報設定情報</param>
		public void InitializeLocalEntity(BEAllocationPattern beAllocationPattern) {
			// Works on a clone of the passed pattern, and the dictionary is rebuilt from empty, so
			// no entry from a previous pattern survives.
			this.m_BEAllocationPattern = beAllocationPattern.Clone();
			this.m_AllocationInfoDict.Clear();
			this.m_BEAllocationPattern.AllocationSourceList.ForEach((source) => {
				var key = this.Controller.CreateKmkHojoShoUniqueKey(source);
				var info = new AllocationInfomation(source,
					this.Controller.Masters.GetAllocationBasis(source.AllocationBasisId, false),
					this.m_BEAllocationPattern.UseAllocationBasisMode,
					this.m_BEAllocationPattern.PriorKmk, this.Controller.IsLaunchedByClient);
				// When two sources produce the same key, the first one in list order is kept and
				// later ones are skipped.
				if (!this.m_AllocationInfoDict.ContainsKey(key)) {
					this.m_AllocationInfoDict.Add(key, info);
				}
			});
		}

		/// <summary>
		/// リロード機能でUIで保持しているDictionaryを更新する。
		/// </summary>
		/// <param name="beAllocationPattern">等報設定情報</param>
		/// <param name="reflectRefreshedRelationalItems">リフレッシュで更新したデータを反映するか否か</param>
		private void UpdateLocalEntity(BEAllocationPattern beAllocationPattern, bool reflectRefreshedRelationalItems) {
			// The pre-refresh source list is captured before m_BEAllocationPattern is replaced,
			// because UpdateAllocationInfoDict needs it to resolve case 2 of the carry-over.
			var sourceList = this.m_BEAllocationPattern.AllocationSourceList;
			this.m_BEAllocationPattern = beAllocationPattern.Clone();
			this.Controller.CopyActiveSourceListTo(sourceList, this.m_BEAllocationPattern.AllocationSourceList);
			// The dictionary must be rebuilt before UpdateSourceRefer, which indexes it by every
			// source's key and would throw KeyNotFoundException for a missing one.
			this.UpdateAllocationInfoDict(sourceList);
			this.UpdateSourceRefer();

			// Entries whose ValidateAllocationInformation returns true are dropped. This runs
			// after UpdateSourceRefer, so it changes only the dictionary, not the pattern's source
			// list.
			if (reflectRefreshedRelationalItems) {
				var deleteItems = new List<KmkHojoShoUniqueKey>();
				foreach (var item in this.m_AllocationInfoDict) {
					var key = item.Key;
					var allocationInfo = item.Value;

					if (allocationInfo.ValidateAllocationInformation(this.Controller.Masters)) {
						deleteItems.Add(key);
					}
				}

				// Keys are collected first and removed afterwards, because removing from a
				// Dictionary while enumerating it throws InvalidOperationException.
				foreach (var deleteItem in deleteItems) {
					this.m_AllocationInfoDict.Remove(deleteItem);
				}
			}
		}

		/// <summary>
		/// ローカル使用の科目ユニークキー情報-按分情報[]Dictionaryを更新する。
		/// </summary>
		/// <param name="cachedAllocationSorceList">リフレッシュ前の按分設定情報</param>
		private void UpdateAllocationInfoDict(List<BEAllocationSource> cachedAllocationSorceList) {
			// The copy is the "before" side of every comparison below; the live dictionary is then
			// cleared and refilled from the new source list.
			var cachedAllocationInfoDict = new Dictionary<KmkHojoShoUniqueKey, AllocationInfomation>(this.m_AllocationInfoDict);
			this.m_AllocationInfoDict.Clear();

			// The set ignores tax class: keys (10,2,0,tax 7) and (10,2,0,tax 0) both become the
			// tuple (10,2,0).
			var cachedKmkHojoIdTuples = new HashSet<PTuple<int, int, int>>(
				cachedAllocationInfoDict.Keys.Select(key => PTuple.Create(key.KmkId, key.HojoId, key.ShoId)));

			// Groups cached entries by kmk, hojo, sho and the one-character prefix of the
			// tax-class code. Example: entries whose codes are "A1" and "A2" for the same
			// kmk/hojo/sho share the group ending in "A".
			var cachedAllocationInfoDictByKmkHojoIdTaxClassCode = new Dictionary<PTuple<int, int, int, string>, IEnumerable<AllocationInfomation>>();
			foreach (var item in cachedAllocationInfoDict.GroupBy(
				(pair) => PTuple.Create(pair.Key.KmkId, pair.Key.HojoId, pair.Key.ShoId, GetFirstCharacterFromTaxClassCode(pair.Key.TaxClassId)),
				(pair) => pair.Value)) {
				cachedAllocationInfoDictByKmkHojoIdTaxClassCode.Add(item.Key, item);
			}

			// Each new source gets an entry built from the cached data; duplicate keys keep the
			// first source, as in InitializeLocalEntity.
			this.m_BEAllocationPattern.AllocationSourceList.ForEach((source) => {
				var key = this.Controller.CreateKmkHojoShoUniqueKey(source);
				var info = CreateAllocationInfomation(source, cachedAllocationSorceList, cachedAllocationInfoDict, cachedKmkHojoIdTuples, cachedAllocationInfoDictByKmkHojoIdTaxClassCode);
				if (!this.m_AllocationInfoDict.ContainsKey(key)) {
					this.m_AllocationInfoDict.Add(key, info);
				}
			});
		}

		/// <summary>
		/// When the tax class cannot be found or has no code, string.Empty is passed in, so all
		/// such keys share one group.
		/// </summary>
		private string GetFirstCharacterFromTaxClassCode(int taxClassId) {
			return StringTool.GetStartSubString(((JournalMasters)this.Controller.Masters).GetTaxClass(taxClassId)?.Code ?? string.Empty, 1);
		}

		/// <summary>
		/// ローカルで使用する按分情報を作る。
		/// </summary>
		/// <param name="source">按分設定情報</param>
		/// <param name="cachedAllocationSorceList">リフレッシュ前の按分設定情報</param>
		/// <param name="cachedAllocationInfoDict">リフレッシュ前の科目ユニークキー情報-按分情報[]Dictionary</param>
		/// <param name="cachedKmkHojoIdTuples">リフレッシュ前の科目・補助のId。諸口は問わない</param>
		/// <param name="allocationInfoDictByKmkHojoIdTaxClassCode">リフレッシュ前の補助ありなし・八媒体消費税コードの１文字目毎の科目リスト</param>
		/// <returns>按分情報</returns>
		private AllocationInfomation CreateAllocationInfomation(BEAllocationSource source, List<BEAllocationSource> cachedAllocationSorceList, Dictionary<KmkHojoShoUniqueKey, AllocationInfomation> cachedAllocationInfoDict, ICollection<PTuple<int, int, int>> cachedKmkHojoIdTuples, Dictionary<PTuple<int, int, int, string>, IEnumerable<AllocationInfomation>> cachedAllocationInfoDictByKmkHojoIdTaxClassCode) {
			// The base info may be a cached object. AdjustAllocationInfo then writes the new key's
			// ids, including the new tax class, onto it, so a carried-over entry matches its new
			// key.
			var info = this.CreateBaseAllocationInfomation(source, cachedAllocationSorceList, cachedAllocationInfoDict, cachedKmkHojoIdTuples, cachedAllocationInfoDictByKmkHojoIdTaxClassCode);
			var key = this.Controller.CreateKmkHojoShoUniqueKey(source);
			this.AdjustAllocationInfo(key, info);

			return info;
		}

		/// <summary>
		/// 前後関係による按分情報のパターンを作る。
		/// </summary>
		/// <remarks>
		/// 前後関係には以下の４つパターンが存在する。
		/// 　１．前も後も同じ科目が存在する
		/// 　２．前に同じ科目が存在し後は税区分無しになる
		/// 　３．前は同じ科目が存在し後は違う税区分になる
		/// 　４．前も後も同じ科目が存在しない
		/// </remarks>
		/// <param name="source">按分設定情報</param>
		/// <param name="cachedAllocationSorceList">リフレッシュ前の按分設定情報</param>
		/// <param name="cachedAllocationInfoDict">リフレッシュ前の科目ユニークキー情報-按分情報[]Dictionary</param>
		/// <param name="cachedKmkHojoIdTuples">リフレッシュ前の科目・補助のId。諸口は問わない</param>
		/// <param name="allocationInfoDictByKmkHojoIdTaxClassCodeの">リフレッシュ前の補助ありなし・八媒体消費税コードの１文字目毎の科目リスト</param>
		/// <returns></returns>
		private AllocationInfomation CreateBaseAllocationInfomation(BEAllocationSource source, List<BEAllocationSource> cachedAllocationSorceList, Dictionary<KmkHojoShoUniqueKey, AllocationInfomation> cachedAllocationInfoDict, ICollection<PTuple<int, int, int>> cachedKmkHojoIdTuples, Dictionary<PTuple<int, int, int, string>, IEnumerable<AllocationInfomation>> cachedAllocationInfoDictByKmkHojoIdTaxClassCode) {
			// The cases are tried in order and the first match wins: exact key, then tax class 0
			// becoming nonzero, then nonzero becoming 0, then same code prefix, else a fresh
			// AllocationInfomation. Case 1 returns the cached object itself, not a clone.
			var key = this.Controller.CreateKmkHojoShoUniqueKey(source);

			// 前も後も同じ科目がある場合
			if (cachedAllocationInfoDict.ContainsKey(key)) {
				return cachedAllocationInfoDict[key];
			}

			// 前は税区分無しの同じ科目があり後は税区分ありになる場合
			if (this.IsChangedSetTaxClassId(key, cachedAllocationInfoDict)) {
				// SetTaxClassで更新時に取得・ローカルに不整合が生じないため、クローンを生成する必要は基本的にない。保険。。
				return cachedAllocationInfoDict[new KmkHojoShoUniqueKey(key.KmkId, key.HojoId, key.ShoId, 0)].Clone();
			}

			// 前に同じ科目があり後は税区分無しになる場合
			if (this.IsChangedTaxClassIdToNone(key, cachedKmkHojoIdTuples)) {
				// Reached only when the new key has tax class 0 and some cached key shares its
				// kmk/hojo/sho.
				AllocationInfomation info;
				// Builds the key using the tax class that the masters return for this
				// kmk/hojo/sho; if a cached entry exists under that key, it is preferred.
				var noneTaxClassKey = new KmkHojoShoUniqueKey(key.KmkId, key.HojoId, key.ShoId, this.Controller.Masters.GetTaxClass(key.KmkId, key.HojoId, key.ShoId).Id);
				if (cachedAllocationInfoDict.TryGetValue(noneTaxClassKey, out info)) {
					// 無ししか存在しない場合
					return info.Clone();
				}

				// 他税区分のうち、最初に出てきた恣意的なものを選択し適用（ありなし判定以外の条件はないため）
				var sourceByKmkHojoId = cachedAllocationSorceList.First(s => (s.KmkId == key.KmkId && s.HojoId == key.HojoId && s.ShoId == key.ShoId));
				return cachedAllocationInfoDict[this.Controller.CreateKmkHojoShoUniqueKey(sourceByKmkHojoId)].Clone();
			}

			// 前は同じ科目があり後は違う税区分になる場合
			// 後の科目においてSetTaxClassで更新時の表示崩れを回避する
			if (this.IsChangedTaxClassId(key, cachedAllocationInfoDictByKmkHojoIdTaxClassCode)) {
				// Indexing is safe here because IsChangedTaxClassId has just confirmed that this
				// group key exists.
				var taxClassInfoList = cachedAllocationInfoDictByKmkHojoIdTaxClassCode[
					PTuple.Create(key.KmkId, key.HojoId, key.ShoId, this.GetFirstCharacterFromTaxClassCode(key.TaxClassId))];

				var allocationIinfomationComparer = new AllocationInfomationComparer(this.Controller.Masters);
				// OrderBy is stable, so among entries that the comparer ranks equal, the earliest
				// in the group is cloned.
				return taxClassInfoList.OrderBy((info) => info, allocationIinfomationComparer).First().Clone();
			}

			// 前も後も同じ科目がない場合
			return new AllocationInfomation(source,
				this.Controller.Masters.GetAllocationBasis(source.AllocationBasisId, true),
				this.m_BEAllocationPattern.UseAllocationBasisMode,
				this.m_BEAllocationPattern.PriorKmk);
		}

		/// <summary>
		/// ありの税区分IDに変更されたかを判定する。
		/// </summary>
		/// <param name="key">科目ユニークキー</param>
		/// <param name="allocationInfoDict">科目ユニークキー情報-按分情報[]Dictionary</param>
		/// <returns>true:変更された,false:変更なし</returns>
		private bool IsChangedSetTaxClassId(KmkHojoShoUniqueKey key, Dictionary<KmkHojoShoUniqueKey, AllocationInfomation> allocationInfoDict) {
			// Example: the new key (10,2,0,7) matches when the cached dictionary held (10,2,0,0).
			// A new key with tax class 0 never matches.
			return key.TaxClassId != 0 && allocationInfoDict.ContainsKey(new KmkHojoShoUniqueKey(key.KmkId, key.HojoId, key.ShoId, 0));
		}

		/// <summary>
		/// 税区分IDが"無し"に変更されたかを判定する。
		/// </summary>
		/// <param name="key">科目ユニークキー</param>
		/// <param name="kmkHojoIdTuples">科目・補助のId。諸口は問わない</param>
		/// <returns>true:変更された,false:変更なし</returns>
		private bool IsChangedTaxClassIdToNone(KmkHojoShoUniqueKey key, ICollection<PTuple<int, int, int>> kmkHojoIdTuples) {
			// Exact-key matches are excluded earlier in CreateBaseAllocationInfomation, so a true
			// result here means only the tax class differed.
			return key.TaxClassId == 0 && kmkHojoIdTuples.Contains(PTuple.Create(key.KmkId, key.HojoId, key.ShoId));
		}

		/// <summary>
		/// 補助ありなし・税区分の先頭１文字で補って設定すべき税区分が存在するかを判断する。
		/// </summary>
		/// <param name="key">科目ユニークキー</param>
		/// <param name="allocationInfoDictByKmkHojoIdTaxClassCodeの">科目・補助のId・消費税コードの１文字目毎の科目リスト</param>
		/// <returns>true:見つかった,false:見つからなかった</returns>
		private bool IsChangedTaxClassId(KmkHojoShoUniqueKey key, Dictionary<PTuple<int, int, int, string>, IEnumerable<AllocationInfomation>> allocationInfoDictByKmkHojoIdTaxClassCode) {
			// Matches on the tax-code prefix alone, so a new key whose tax class cannot be
			// resolved falls into the string.Empty group if one exists.
			return allocationInfoDictByKmkHojoIdTaxClassCode.ContainsKey(PTuple.Create(key.KmkId, key.HojoId, key.ShoId, this.GetFirstCharacterFromTaxClassCode(key.TaxClassId)));
		}

		/// <summary>
		/// 按分情報の情報を整備する。
		/// </summary>
		/// <param name="key">科目ユニークキー</param>
		/// <param name="allocationInfo">按分情報</param>
		private void AdjustAllocationInfo(KmkHojoShoUniqueKey key, AllocationInfomation allocationInfo) {
			// The ids are written first, so UpdateSourceInfomationDict rebuilds from the new key's
			// values.
			allocationInfo.SetKmkHojoTaxClassIdToSourceInfomation(key.KmkId, key.HojoId, key.ShoId, key.TaxClassId);
			allocationInfo.UpdateSourceInfomationDict();
		}

		/// <summary>
		/// 按分元情報リストを作り直す
		/// </summary>
		/// <remarks>
		/// AllocationInfomationの中にOriginalSourceの参照を持っているため、
		/// UI画面項目リロード後にUpdateAllocationInfoDictで更新されているため、最新の情報を取得できる。
		/// </remarks>
		private void UpdateSourceRefer() {
			// Each list slot is replaced with the OriginalSource of its dictionary entry, so the
			// pattern and the dictionary share source objects after a reload.
			for (int index = 0; index < this.m_BEAllocationPattern.AllocationSourceList.Count; index++) {
				this.m_BEAllocationPattern.AllocationSourceList[index] = this.m_AllocationInfoDict[this.Controller.CreateKmkHojoShoUniqueKey(
					this.m_BEAllocationPattern.AllocationSourceList[index])].OriginalSource;
			}
		}
	}
}
