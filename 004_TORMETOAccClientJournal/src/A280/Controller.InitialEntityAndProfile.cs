/*
 * Builds, numbers and refreshes allocation journal entries for the journal controller.
 * CreateInitialEntity prepares each incoming allocation header: it sets the journal class and
 * date, initialises the detail rows, resets unsuitable accounts, calculates ratios and amounts,
 * and numbers the lines. It then clones the header into a fresh entity, optionally assigns journal
 * numbers, and asks whether to mark the rows as internal transactions. Journal numbers come from
 * GetJournalNumber under an account key plus a manager/department key, and
 * GetJournalNumbersDictionary chooses which dictionary holds them from the batch-versus-direct
 * mode and the split mode. Refresh reloads masters, drops batch sources whose account has
 * vanished, rebuilds the detail lists and redraws the form. LoadProfile and SaveProfile persist
 * the same settings in both directions, and the accessors at the end read or write
 * m_BEInputAllocation, the current source header.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using TORMETO.Acc;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        /// <summary>
        /// Copies a saved label onto the header and onto the detail rows that belong to the same
        /// journal header. Only a row whose RemId equals the label's Id receives LabelId and
        /// LabelString, but every row of that header receives the update time. The header stores it
        /// in JournalUpdateTime and the detail rows in UpdateTime. If either argument is null,
        /// nothing changes.
        /// </summary>
        private void UpdateLabel(BEInputAllocation beInputAllocation, BEJournalLabel beJournalLabel) {
            if (beInputAllocation == null || beJournalLabel == null) {
                return;
            }
            if (beInputAllocation.HeaderId == beJournalLabel.JournalHeaderId) {
                if (beInputAllocation.RemId == beJournalLabel.Id) {
                    beInputAllocation.LabelId = beJournalLabel.LabelId;
                    beInputAllocation.LabelString = beJournalLabel.LabelString;
                }
                beInputAllocation.JournalUpdateTime = beJournalLabel.UpdateTime;
            }
            // 明細
            beInputAllocation.DataList.ForEach(target => {
                if (target.HeaderId != beJournalLabel.JournalHeaderId) {
                    return;
                }
                if (target.RemId == beJournalLabel.Id) {
                    target.LabelId = beJournalLabel.LabelId;
                    target.LabelString = beJournalLabel.LabelString;
                }
                target.UpdateTime = beJournalLabel.UpdateTime;
            });
        }

        /*
         * 配賦仕訳データに関する操作を定義したメソッド
         */
        #region 配賦仕訳データを新規登録状態で作成するメソッド
        public A280InputEntity CreateInitialEntity(BEInputAllocation beInputAllocation)
        {
            // A null argument becomes an empty list, so the result is the base default entity with
            // no allocations. Journal numbers are never assigned through this overload because it
            // passes false.
            var beInputAllocationList = new List<BEInputAllocation>();
            if (beInputAllocation != null) {
                beInputAllocationList.Add(beInputAllocation);
            }

            return CreateInitialEntity(beInputAllocationList, false);
        }

        public A280InputEntity CreateInitialEntity(
            List<BEInputAllocation> beInputAllocationList)
        {
            // The list overload always assigns journal numbers after building the entity.
            return CreateInitialEntity(beInputAllocationList, true);
        }

        public A280InputEntity CreateInitialEntity(
            List<BEInputAllocation> beInputAllocationList, bool setJournalNumber)
        {
            // デフォルトの内容で初期化したエンティティを生成
            var inputEntity = base.CreateInitialEntity();

            // 入力した仕訳データを初期化
            string retWarningMessage = null; // 警告メッセージの取得用
            // For a null or empty list the entity keeps its defaults and no warning can be shown.
            // The caller's objects are changed in place (journal class, date, detail rows, ratios,
            // amounts) before clones of them are added to the entity.
            if (beInputAllocationList != null && beInputAllocationList.Count > 0)
            {
                // 入力した仕訳データからエンティティを作成
                foreach (BEInputAllocation tempInputAllocation in beInputAllocationList)
                {

                    // 伝票区分を初期化
                    tempInputAllocation.JournalClass = this.MainForm.SelectedJournalClass;

                    // 配賦仕訳日チェック
                    if (tempInputAllocation.Date == TORMETO.BaseFramework.IntDate.Empty)
                    {
                        // An allocation without a date takes the journal date of the current
                        // calculation condition.
                        tempInputAllocation.Date = this.CalcCondition.JournalDate; // 計算条件の仕訳日を初期値に使う
                    }

                    // 明細の初期化
                    SetInitialDataList(tempInputAllocation);

                    // 対象明細行の消費税連動区分による振替科目設定
                    if (!IsUnrelatedConsumptionTax(tempInputAllocation.TaxClassId))
                    {
                        // When the tax class is linked to consumption tax, each detail row whose
                        // account exists but lacks the OneWayInput expansion has its account,
                        // Hojo, Sho and ratio zeroed. Rows whose account is not found keep their
                        // values.
                        foreach (BEInputSlipAllocationData data in tempInputAllocation.DataList)
                        {
                            // 拡張区分を満たさない科目なら科目情報をリセット
                            BEKmk targetKmk = JournalMasters.GetKmk(data.KmkId, false);
                            if (targetKmk != null &&
                                !targetKmk.IsExpansionType(KmkExpansionFlags.OneWayInput))
                            {
                                // 科目の内容をクリア
                                data.KmkId = 0;
                                data.HojoId = 0;
                                data.ShoId = 0;
                                data.KmkRatio = decimal.Zero;
                            }
                        }
                    }

                    // 配賦基準が設定されていれば配賦比率を計算
                    if (tempInputAllocation.AllocationBasis != AllocationBasis.Manual)
                    {
                        // Only the first non-empty warning is kept. Later allocations still have
                        // their ratios calculated, but their messages are dropped. Example: three
                        // allocations returning null, "A" and "B" end with "A", shown once after
                        // the loop.
                        if (string.IsNullOrEmpty(retWarningMessage))
                        {
                            // 同時に発生した複数の警告から、
                            // 最初の警告メッセージだけを取得しておく
                            retWarningMessage = DefineRatioByCalc(
                                          tempInputAllocation.DataList, tempInputAllocation, false);
                        }
                        else
                        {
                            DefineRatioByCalc(tempInputAllocation.DataList, tempInputAllocation, false);
                        }
                    }

                    // 金額を計算する
                    CalcMoneyByRatio(tempInputAllocation);

                    // 行番号を表示順に採番
                    SetDataLineNumber(tempInputAllocation.DataList);

                    // エンティティに追加
                    inputEntity.InputAllocationList.Add(tempInputAllocation.Clone());
                }

                // 仕訳番号をセットする
                if (setJournalNumber) {
                    // Numbering runs after all clones are added, so the numbers land on the
                    // entity's copies and not on the caller's objects.
                    SetJournalNumber(inputEntity.InputAllocationList);
                }

                // 警告メッセージの表示
                if (!string.IsNullOrEmpty(retWarningMessage))
                {
                    // One message box at most, after every allocation has been processed.
                    this.MainForm.ShowExclamationMessage(retWarningMessage);
                }
            }

            // 仮科目使用モードが該当する、または明細の管理部門が配賦元と異なる
            if (beInputAllocationList != null &&
                beInputAllocationList.Exists(inputAllocation =>
                    inputAllocation.AllocationTempKmkUseMode == AllocationTempKmkUseMode.Use ||
                    inputAllocation.DataList.Exists(data => data.MgrId != inputAllocation.MgrId)) &&
                ShowSetInTranMessage()) {
                // The question is asked only when some input allocation uses temporary-account
                // mode or has a detail row whose MgrId differs from its header's, because &&
                // short-circuits. A yes marks every allocation in the entity. A no, or no
                // qualifying allocation, clears the mark on all of them, including when the list
                // is null or empty.
                inputEntity.InputAllocationList.ForEach(inputAllocation => {
                    SetInTran(inputAllocation);
                });
            }
            else {
                inputEntity.InputAllocationList.ForEach(inputAllocation => {
                    ClearInTran(inputAllocation);
                });
            }

            // 初期化されたエンティティを返却
            return inputEntity;

        }

        private bool ShowSetInTranMessage() {
            // Asks whether temporary-account allocation journals should be set as
            // internal-transaction journals, and returns true when the user confirms.
            return TormetoMessageBox.ShowQuestion(MainForm, "配賦仮科目仕訳を内部取引仕訳に設定しますか？", MainForm.ProgramName, true);
        }

        // 伝票番号をセットする
        private void SetJournalNumber(BEInputAllocation inputAllocation)
        {
            // Wraps one allocation so it goes through the same numbering path as a list.
            SetJournalNumber(new List<BEInputAllocation> { inputAllocation });
        }

        /// <summary>
        /// Renumbers the header and every detail row of each allocation. Nothing happens for a null
        /// or empty list.
        /// </summary>
        private void SetJournalNumber(List<BEInputAllocation> inputAllocationList)
        {
            if (inputAllocationList == null || inputAllocationList.Count == 0) {
                return;
            }

            // Numbering state is cleared first so the numbers below are issued afresh.
            ClearJournalNumber();
            int journalNumber = 0;

            foreach (var inputAllocation in inputAllocationList) {

                if (inputAllocation.Money == decimal.Zero) {
                    continue;
                    // 配賦元金額が0円なら仕訳番号がインクリメントされない。
                    // そのため、配賦元金額が0円なら対象にしない。
                }

                // The header and its detail rows are all looked up under this one account key,
                // together with each row's own manager and department.
                var kmkKey = new AllocationKmkUniqueKey(inputAllocation);

                // 配賦元に仕訳番号のセット
                journalNumber = GetJournalNumber(kmkKey
                            , inputAllocation.Date
                            , inputAllocation.MgrId
                            , inputAllocation.BuId
                            , true
                );
                // Sets the header's number and, through the shared helper, its initial journal
                // number.
                SetAllocationSourceJournalNumber(inputAllocation, journalNumber);

                foreach (var data in inputAllocation.DataList) {

                    // 配賦仕訳に仕訳番号のセット
                    journalNumber = GetJournalNumber(kmkKey
                                , inputAllocation.Date
                                , data.MgrId
                                , data.BuId
                                , true
                    );

                    // 伝票番号がセットされていなけれセット
                    if (journalNumber == 0 || data.InitJournalNumber == 0) {
                        // The initial number is overwritten only when the new number is 0 or the
                        // row has none yet. Example: InitJournalNumber 5 and a new number 8 keep 5
                        // while JournalNumber becomes 8. A new number of 0 sets both to 0.
                        data.InitJournalNumber = journalNumber;
                    }

                    // 仕訳番号をセット
                    data.JournalNumber = journalNumber;
                }
            }

            // 伝票番号をセットし終わってから更新
            // ディクショナリのキーの日付と、配賦元データの日付をそろえるため
            ModifyJournalNumber(inputAllocationList[0].Date, JournalNumber);
        }

        /// <summary>
        /// Numbers only the given detail rows under the header's account key. It leaves the header
        /// and InitJournalNumber alone and does not skip zero amounts.
        /// </summary>
        private void SetJournalNumber(
            BEInputAllocation inputAllocation, List<BEInputSlipAllocationData> dataList)
        {
            if (dataList == null || dataList.Count == 0) { return; }

            ClearJournalNumber();

            var kmkKey = new AllocationKmkUniqueKey(inputAllocation);
            foreach (var data in dataList)
            {
                data.JournalNumber = GetJournalNumber(kmkKey
                    , inputAllocation.Date, data.MgrId, data.BuId, true);
            }

            // 伝票番号をセットし終わってから更新
            // ディクショナリのキーの日付と、配賦元データの日付をそろえるため
            ModifyJournalNumber(inputAllocation.Date, JournalNumber);
        }

        /// <summary>
        /// Renumbers every allocation in AllocationKmkUniqueKeyList order, starting at the given
        /// number. Values of zero or below are ignored. Each header takes the running number, and
        /// each distinct manager/department pair among its detail rows takes the next one, passed
        /// through AdjustJournalNumber after each increment.
        /// </summary>
        private void ChangeJournalNumber(int startJournalNumber)
        {
            if (startJournalNumber <= 0) { return; }

            int journalNumber = startJournalNumber;

            AllocationKmkUniqueKeyList.ForEach(kmkKey => {

                // 配賦元
                var inputAllocation = GetInputAllocation(kmkKey);

                // 仕訳番号ディクショナリ取得
                var dict = GetJournalNumbersDictionary(kmkKey);
                // The old entries are copied before the dictionary is cleared, so the loop can
                // still ask which keys used to hold a non-zero number. The cleared dictionary is
                // the stored instance, so the new numbering replaces the old.
                var oldDict = new Dictionary<MgrBuUniqueKey, int>(dict);
                dict.Clear();

                var mgrBuKey = CreateJournalNumberUniqueKey(inputAllocation.MgrId, inputAllocation.BuId);

                // 配賦元の仕訳番号を更新
                SetAllocationSourceJournalNumber(inputAllocation, journalNumber);
                // The header's pair is registered first, so detail rows with the same manager and
                // department as the header reuse the header's number.
                dict.Add(mgrBuKey, journalNumber);
                journalNumber = TORMETO.Acc.ClTools.JournalCommonTools.AdjustJournalNumber(journalNumber + 1);
              
                // 配賦先の仕訳番号を更新
                foreach (var data in MainForm.GetDataListReference(kmkKey)) {

                    // 部門キー
                    mgrBuKey = CreateJournalNumberUniqueKey(data.MgrId, data.BuId);

                    // 仕訳番号0は変更しない
                    if (!oldDict.ContainsKey(mgrBuKey) || oldDict[mgrBuKey] == 0)  {
                        // Rows whose pair was missing or numbered 0 before keep their current
                        // JournalNumber. Example: start 100, rows (M1,B1) old 5, (M2,B2) old 0,
                        // (M1,B1) give 101, unchanged, 101 if AdjustJournalNumber leaves 101 as
                        // is.
                        continue;
                    }

                    // ディクショナリにすでに追加されていたときは更新
                    if (dict.ContainsKey(mgrBuKey)) {
                        data.JournalNumber = dict[mgrBuKey];
                        continue;
                    }

                    // 未登録のキーはディクショナリに追加しつつ、仕訳番号を更新
                    data.JournalNumber = journalNumber;
                    dict.Add(mgrBuKey, journalNumber);
                    journalNumber = TORMETO.Acc.ClTools.JournalCommonTools.AdjustJournalNumber(journalNumber + 1);
                }
            });
        }

        /// <summary>
        /// Opens the dialog with the first header's current number. Anything but OK returns false
        /// and changes nothing.
        /// </summary>
        public bool ShowAllocationChangeJournalNumberDialog()
        {
            using (var dlg = new Journal.Common.AllocationChangeJournalNumberDialog(
                                                        GetFirstJournalNumber(), base.ClientInfo)) 
            {
                if (dlg.ShowDialog(this.MainForm) != System.Windows.Forms.DialogResult.OK) 
                {
                    return false;
                }
                ChangeJournalNumber(dlg.JournalNumber);
                return true;
            }
        }

        private int GetFirstJournalNumber() {
            // Reads the header stored under the first account key in the list.
            return GetInputAllocation(AllocationKmkUniqueKeyList[0]).JournalNumber;
        }

        // 按分額計算メソッド
        public void CalcMoneyByRatio(BEInputAllocation inputAllocation) {

            // Splits the header's amounts across its own detail list.
            CalcMoneyByRatio(inputAllocation, inputAllocation.DataList);
        }

        // 按分額計算メソッド
        public void CalcMoneyByRatio(
            BEInputAllocation inputAllocation, List<BEInputSlipAllocationData> dataList) {

            // Returns without change when there is no header or no detail rows.
            if (inputAllocation == null || dataList == null || dataList.Count == 0) {
                return;
            }

            // The last argument is true whenever departments are managed, that is, when
            // BuManageMode is anything but NotManage.
            TORMETO.Acc.ClTools.JournalCommonTools.CalcMoneyByRatio(dataList
                , inputAllocation.Money
                , inputAllocation.TaxMoney
                , Comp.BuManageMode != BuManageMode.NotManage);

            // 消費税科目なら消費税金額を0にクリア
            dataList.ForEach(data => {
                // Rows posted to a consumption-tax account carry no tax amount. TaxOrgMoney then
                // copies the final TaxMoney, so it is zero for those rows.
                if (TORMETO.Acc.ClTools.JournalCommonTools.IsConsumptionTaxKmk(JournalMasters.GetKmk(data.KmkId, true))) {
                    data.TaxMoney = decimal.Zero;
                }

                // 按分額計算後の消費税を設定
                data.TaxOrgMoney = data.TaxMoney;

            });
        }
        #endregion 配賦仕訳データを新規登録状態で作成するメソッド

        /// <summary>
        /// Copies the first allocation of the modified entity into a new entry dated with the
        /// default date. Unsaved edits can be saved first, and Cancel aborts the copy.
        /// </summary>
        public override void JournalCopy()
        {
            base.JournalCopy();

            // 編集中の場合は、入力内容が変更されていた時のみ登録する。
            if (IsEditing && CheckInputChanged() && VerifyPermission("save", ClientInfo.ProgramId)) {
                DialogResult result = TormetoMessageBox.Show(this.MainForm
                    , "編集中の内容は未登録です。登録してもよろしいですか？"
                    , this.MainForm.ProgramName
                    , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    // The flag is set only while PerformSave runs, and the finally block resets it
                    // even if the save throws.
                    m_IsLaunchedByClientJournalCopy = true;
                    bool saveResult = false;
                    try
                    {
                        saveResult = this.MainForm.PerformSave();
                    }
                    finally {
                        m_IsLaunchedByClientJournalCopy = false;
                    }
                    // A failed save stops the copy and leaves the screen as it was.
                    if (saveResult == false) {
                        return;
                    }
                }
                else if (result == DialogResult.Cancel) {
                    return; // キャンセルが選択されたら何もせず終了
                }
            }

            // ロック解除
            if (!UnLockCore()) { return; }

            // 検索モード中なら終了 Controllerが持つ最新のデータに使う
            if (IsSearchModeOn) { EndSearch(); }

            // 配賦ヘッダーをコピー
            var copiedAllocation =
                TORMETO.Acc.ClTools.JournalCommonTools.CreateCopyJournalAllocation(ModifiedEntity.InputAllocationList[0]);

            // コピーしたデータの伝票日を上書き
            copiedAllocation.Date = DefaultDate;

            // 伝票番号の初期化 通常の登録と同じく伝票番号をクリアしておく
            JournalNumber = 0;

            // 仕訳番号ディクショナリを初期化する
            ClearJournalNumberDictionary();

            // 仕訳番号をセットする
            SetJournalNumber(copiedAllocation);

            // エンティティを作成
            var tempEntity = new A280InputEntity();
            // The copy is numbered from a reset JournalNumber and a cleared dictionary before
            // being placed alone in the new entity, which then becomes the new state with undo
            // disabled.
            tempEntity.InputAllocationList.Add(copiedAllocation);

            // 新規データの画面遷移管理ディクショナリを更新
            UpdateInputAllocationDictionary(tempEntity);

            // ステートを更新
            SetNewState(tempEntity);

            // 変更開始
            this.BeginChanged();

            // undo 使用不可に変更
            this.UndoState = false;
        }

        #region オーバーライド

        /// <summary>
        /// Loads the base profile and the allocation settings. The tax calculation mode is read
        /// only when the program id is A280.
        /// </summary>
        public override void LoadProfile()
        {
            base.LoadProfile();

            // 連続入力モード
            IsContinuousInput = JournalProfile.GetContinuousInput(ClientInfo);

            // 配賦仕訳行を表示モード
            AllocationSplitMode = JournalProfile.GetAllocationSplitMode(ClientInfo);

            // 配賦時仮科目使用モード
            AllocationTempKmkUseMode = JournalProfile.GetAllocationTempKmkUseMode(ClientInfo);

            // 配賦設定ダイアログ自動表示
            IsAutoShowAllocationSetting = JournalProfile.GetShowBatchSettingDialog(ClientInfo);

            var programId = ClientInfo.ProgramId;

            // 配賦側の税計算区分の初期値を設定
            if (programId == "A280") {

                // The roaming user profile is disposed after reading. default(TaxCalcMode) is
                // passed to GetEnum, and CreateInitialInputAllocation later copies the loaded
                // value into new allocations.
                using (TORMETO.BaseFramework.ProfileSettings ps =
                    TORMETO.BaseFramework.ProfileSettings.CreateRoamingUserProfile(MainForm,  TORMETO.BaseFramework.ProfileStorageUnit.User)) {
                    m_TaxCalcMode =
                        (TORMETO.BaseFramework.TaxCalcMode)ps.Sections[programId].Entries["TaxCalcMode"].GetEnum(
                            default(TORMETO.BaseFramework.TaxCalcMode));
                }
            }
        }

        /// <summary>
        /// Mirrors LoadProfile, writing each setting back in the same order and to the same keys.
        /// </summary>
        public override void SaveProfile()
        {
            base.SaveProfile();

            // 連続入力モード
            JournalProfile.SetContinuousInput(ClientInfo, IsContinuousInput);

            // 配賦仕訳行を表示モード
            JournalProfile.SetAllocationSplitMode(ClientInfo, AllocationSplitMode);

            // 配賦時仮科目使用モード
            JournalProfile.SetAllocationTempKmkUseMode(ClientInfo, AllocationTempKmkUseMode);

            // 配賦設定ダイアログ自動表示
            JournalProfile.SetShowBatchSettingDialog(ClientInfo, IsAutoShowAllocationSetting);

            var programId = ClientInfo.ProgramId;

            // 配賦側の税計算区分の初期値を保存
            if (programId == "A280") {

                using (TORMETO.BaseFramework.ProfileSettings ps =
                    TORMETO.BaseFramework.ProfileSettings.CreateRoamingUserProfile(MainForm,  TORMETO.BaseFramework.ProfileStorageUnit.User))  {
                    ps.Sections[programId].Entries["TaxCalcMode"].SetEnum(m_TaxCalcMode);
                    // The entry is written only once Save is called, before the profile object is
                    // disposed.
                    ps.Save();
                }
            }
        }

        /// <summary>
        /// DBに登録されたエンティティを初期化及びデータの表示メソッドです。
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // If the base refresh fails, nothing further is reloaded.
            if (!base.Refresh())
            {
                return false;
            }

            // 部門、科目、補助マスタ情報の更新
            if (Comp.BuManageMode == BuManageMode.NotManage) {
                // Batch settings receive only unlocked masters: managers when departments are not
                // managed, departments otherwise.
                BatchSettingEntity.UpdateMaster(MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            }
            else {
                BatchSettingEntity.UpdateMaster(BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            }
            // These lookups are rebuilt after the master update, so later checks see the current
            // masters.
            InitializeHashSet();
            InitializeBuListDictionary();

            // 入力する伝票データが無ければ終了
            if (IsNullOrEmptySelectedKey())
            {
                // With no selected key, the masters are refreshed but no entity or form data is
                // touched.
                return true;
            }

            // マスタ情報から入力エンティティのマスタ情報を更新
            UpdateInputEntityByMasters(SelectedEntity);

            // Iterating over a snapshot of the keys allows entries to be removed inside the loop.
            foreach (var key in InputAllocationDictionary.Keys.ToList()) {

                // 配賦明細画面のとき
                if (IsBatchAllocation) {
                    // checkするのは配賦元だけ
                    if (!ExistsKmk(key.KmkId, key.HojoId, key.ShoId)) {
                        // In batch mode a source whose account no longer exists is removed from
                        // both the controller's dictionary and the form's dictionary.
                        InputAllocationDictionary.Remove(key);
                        MainForm.RemoveDatListDictionaryKey(key);
                        continue;
                    }
                }

                var inputAllocation = InputAllocationDictionary[key];
                // The detail list is emptied and then refilled from the form's rows, updated from
                // masters, so rows are not duplicated.
                inputAllocation.DataList.Clear();
                UpdateInputAllocationByMasters(inputAllocation);

                // 明細の科目と部門の名称の更新
                var list = MainForm.UpdateInputAllocationDataByMasters(key);
                inputAllocation.DataList.AddRange(list);
            }

            // 配賦のとき
            if (IsBatchAllocation) {
                // If every batch source was removed, the screen returns to its default state with
                // a "no target data" message.
                if (InputAllocationDictionary.Keys.Count == 0) {
                    SetDefaultState();
                    MainForm.ShowExclamationMessage("対象データがありません。");
                    return true;
                }

                // AllocationKmkUniqueKeyListを更新する
                var updatedKmkUniqueKeyList = new List<AllocationKmkUniqueKey>(AllocationKmkUniqueKeyList);

                // 変更後のフォーカス行
                AllocationKmkUniqueKey alckKey = SelectedAllocationKmkUniqueKey;

                // 追加対象以外を除去、既存データがあるがすべて追加対象外の場合は先頭行を戻す。
                // また、変更後のフォーカス行がなくなった場合は先頭行にフォーカスを設定する。
                if (IsBatchAllocation && State == JournalClientState.Default) {
                    // In the default state, keys whose account vanished are dropped. If none
                    // remain, the first original key is kept, and the focus moves to the first
                    // remaining key if the selected one is gone.
                    updatedKmkUniqueKeyList.RemoveAll(key => !ExistsKmk(key.KmkId, key.HojoId, key.ShoId));

                    if (updatedKmkUniqueKeyList.Count == 0) {
                        updatedKmkUniqueKeyList.Add(AllocationKmkUniqueKeyList[0]);
                    }
                    if (!updatedKmkUniqueKeyList.Contains(alckKey)) {
                        alckKey = updatedKmkUniqueKeyList[0];
                    }

                }
                UpdateAllocationTarget(updatedKmkUniqueKeyList, ModifiedEntity, alckKey);
            }
            else {

                // In direct mode the modified entity is replaced with a clone of the selected
                // allocation, so edits do not touch the dictionary entry.
                AllocationKmkUniqueKey alckKey = SelectedAllocationKmkUniqueKey;
                var inputAllocation = InputAllocationDictionary[alckKey];
                ModifiedEntity.InputAllocationList.Clear();
                ModifiedEntity.InputAllocationList.Add(inputAllocation.Clone());

                // 配賦明細画面のキーが変更されるときは
                // 辞書を更新する。
                // ベーサ共通フレームのRefreshメソッドにより、AcceptChanges()メソッドが
                // 呼ばれてModifiedEntityのキー情報が更新されたかチェックできないので、
                // 元のキー情報と比較することで、キー情報が変わったかどうか見る必要がある。
                if (!alckKey.Equals(new AllocationKmkUniqueKey(inputAllocation))) {
                    UpdateInputAllocationDictionary(ModifiedEntity);
                }
            }

            // 直接配賦の場合のみ伝票URLあるいはファイル名欄にある文字列をもとに
            // 伝票イメージリストアイテムを更新する
            if (IsDirectAllocation) {
                // Only direct allocation rebuilds the image list.
                MainForm.InitializeEDocImageList();
            }

            // 画面の初期化
            // エンティティの内容をコントロールに反映
            base.InitializeMainForm(ModifiedEntity);
            //===========================
            // 登録後の後処理
            //===========================
            
            // 一覧を初期化、明細データ数にあわせて行数を設定しデータを表示する
            InitializeFormTabControl();

            // 伝票の登録状態により保存ボタン、転記ボタン（入力画面もしくは画面遷移時のみ）の
            // 使用可/不可を変更する
            ReflectSlipStateOnForm();

            // 配賦元のキーを控えておく
            UpdateSelectedMgr();
            // The form reflects the refreshed entity, the slip state and the selected source.
            return true;
        }
        #endregion オーバーライド

        #region private メソッド
        
        /// <summary>
        /// 配賦仕訳入力画面での入力されている伝票の初期状態へ戻すメソッドです。
        /// </summary>
        /// <returns>初期化した配賦仕訳のエンティティ</returns>
        private BEInputAllocation CreateInitialInputAllocation()
        {
            // 配賦仕訳のエンティティを生成
            var beInputAllocation = new BEInputAllocation()
            {
                // 配賦登録モードを設定する
                InputProgramClass = IsBatchAllocation ? InputProgramClass.BatchAllocation : InputProgramClass.DirectAllocation,
                // 伝票日付をセットする
                Date = base.DefaultDate,
                AllocationSplitMode = AllocationSplitMode,
                AllocationTempKmkUseMode = AllocationTempKmkUseMode,
                JournalClass = JournalClass.Normal,
                // 伝票はまだ存在しない（入力できる）状態
                SlipState = SlipState.NotExist,

                // 集計期間のための日付設定
                CalcPeriodFrom = Comp.StartDate,
                CalcPeriodTo = Comp.EndDate
            };

            // 配賦時税計算区分
            if (ClientInfo.ProgramId == "A280")
            {
                // Only program A280 applies the tax calculation mode loaded from the profile.
                beInputAllocation.TaxCalcMode = m_TaxCalcMode;
            }

            return beInputAllocation;
        }

        /// <summary>
        /// 辞書から入力エンティティクラスを取得するメソッドです。
        /// </summary>
        /// <param name="key">伝票Index情報</param>
        /// <returns></returns>
        public BEInputAllocation GetInputAllocation(AllocationKmkUniqueKey key)
        {
            // A null or empty key returns null instead of indexing the dictionary.
            if (IsNullOrEmptyKey(key))
            {
                return null;
            }

            return InputAllocationDictionary[key];
        }

        /// <summary>
        /// 仕訳番号ディクショナリを取得します。
        /// </summary>
        /// <param name="key">科目キー</param>
        /// <returns>指定されたキー情報で仕訳番号ディクショナリ</returns>
        private Dictionary<MgrBuUniqueKey, int> GetJournalNumbersDictionary(
                                                            AllocationKmkUniqueKey key)
        {
            // In batch mode each account key gets its own dictionary, created on first request so
            // callers can add to it, and an empty key gives null. Otherwise the key is ignored and
            // one of two shared dictionaries is chosen by split mode.
            if (IsBatchAllocation) {
                if (IsNullOrEmptyKey(key)) { return null; }

                if (!JournalNumbersDictionary.ContainsKey(key)) {
                    JournalNumbersDictionary.Add(key, new Dictionary<MgrBuUniqueKey, int>());
                }

                return JournalNumbersDictionary[key];
            }

            // 単一モードのとき
            if (AllocationSplitMode == AllocationSplitMode.Mgr) {
                return JournalNumberDictionaryMgr;
            }

            return JournalNumberDictionaryMgrBu;
        }

        private Dictionary<MgrBuUniqueKey, int> GetInitJournalNumbersDictionary(
                                                            AllocationKmkUniqueKey key) {
            // Chooses the initial-number dictionary by the same rules as
            // GetJournalNumbersDictionary.
            if (IsBatchAllocation) {
                if (IsNullOrEmptyKey(key)) { return null; }

                if (!InitJournalNumbersDictionary.ContainsKey(key)) {
                    InitJournalNumbersDictionary.Add(key, new Dictionary<MgrBuUniqueKey, int>());
                }

                return InitJournalNumbersDictionary[key];
            }

            if (AllocationSplitMode == AllocationSplitMode.Mgr) {
                return InitJournalNumberDictionaryMgr;
            }

            return InitJournalNumberDictionaryMgrBu;
        }
        #endregion private メソッド

        #region other
        
        public bool IsNullOrEmptySelectedKey() {
            return IsNullOrEmptyKey(SelectedAllocationKmkUniqueKey);
        }
        
        /// <summary>
        /// Treats a missing key and a key marked empty the same way.
        /// </summary>
        public bool IsNullOrEmptyKey(AllocationKmkUniqueKey key) {
            if (key == null || key.IsEmpty) {
                return true;
            }
            return false;
        }

        public bool ContainsAllocationSource(int mgrId, int buId) {
            return ContainsAllocationSource(CreateJournalNumberUniqueKey(mgrId, buId));
        }

        public bool ContainsAllocationSource(MgrBuUniqueKey key) {
            // Compares the given key with the key built from the current source header's manager
            // and department.
            return key == CreateJournalNumberUniqueKey(m_BEInputAllocation.MgrId, m_BEInputAllocation.BuId);
        }

        /// <summary>
        /// These accessors read m_BEInputAllocation directly, not the dictionary entry for the
        /// selected key.
        /// </summary>
        public int GetAllocationSourceHeaderId() {
            return m_BEInputAllocation.HeaderId;
        }

        public int GetAllocationSourceJournalNumber() {
            return m_BEInputAllocation.JournalNumber;
        }

        public void SetAllocationSourceJournalNumber(int journalNumber) {
            // This overload never updates the journal number dictionary.
            SetAllocationSourceJournalNumber(journalNumber, false);
        }

        public void SetAllocationSourceJournalNumber(
                                                int journalNumber, bool updateDict) {

            // Works on the dictionary entry for the selected key. If there is no selection,
            // nothing changes.
            var ikey = SelectedAllocationKmkUniqueKey;
            var inputAllocation = GetInputAllocation(ikey);

            if (inputAllocation == null) { return; }

            SetAllocationSourceJournalNumber(inputAllocation, journalNumber);

            if (updateDict) {
                // When asked, also records the number under the header's manager/department pair.
                SetJournalNumberDictionary(inputAllocation.MgrId, inputAllocation.BuId, journalNumber);
            }
        }

        public void SetAllocationSourceJournalNumber(
                                        BEInputAllocation inputAllocation, int journalNumber) {

            if (inputAllocation == null) { return; }

            // InitJournalNumber is recalculated on every call, right after JournalNumber is set.
            inputAllocation.JournalNumber = journalNumber;
            // 初期伝番をセットしておく
            inputAllocation.InitJournalNumber = GetInitJournalNumber(inputAllocation);
        }

        public IntDate GetAllocationSourceDate() {
            return m_BEInputAllocation.Date;
        }

        public void SetAllocationSourceDate(IntDate date) {
            m_BEInputAllocation.Date = date;
        }

        public int GetAllocationSourceMgrId() {
            return m_BEInputAllocation.MgrId;
        }

        public int GetAllocationSourceBuId() {
            return m_BEInputAllocation.BuId;
        }

        public int GetAllocationSourceKmkId() {
            return m_BEInputAllocation.KmkId;
        }

        public int GetAllocationSourceTaxClassId() {
            return m_BEInputAllocation.TaxClassId;
        }

        /// <summary>
        /// These debit/credit accessors throw TormetoArgumentException for any DrCrMode other than
        /// Dr or Cr.
        /// </summary>
        public int GetAllocationSourceKmkId(DrCrMode drCr) {
            switch (drCr) {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrKmkId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrKmkId;
                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException(
                                                    "想定していない貸借区分が渡されました。");
            }
        }

        public int GetAllocationSourceHojoId(DrCrMode drCr) {
            switch (drCr) {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrHojoId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrHojoId;
                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException(
                                                    "想定していない貸借区分が渡されました。");
            }
        }

        public int GetAllocationSourceShoId(DrCrMode drCr) {
            switch (drCr) {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrShoId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrShoId;
                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException(
                                                    "想定していない貸借区分が渡されました。");
            }
        }

        public int GetAllocationSourceBuId(DrCrMode drCr) {
            switch (drCr) {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrBuId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrBuId;
                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException(
                                                    "想定していない貸借区分が渡されました。");
            }
        }

        public int GetAllocationSourceTaxClassId(DrCrMode drCr) {
            switch (drCr) {
                case DrCrMode.Dr:
                    return m_BEInputAllocation.DrTaxClassId;
                case DrCrMode.Cr:
                    return m_BEInputAllocation.CrTaxClassId;
                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException(
                                                    "想定していない貸借区分が渡されました。");
            }
        }

        public TORMETO.BaseFramework.TaxCalcMode GetAllocationSourceTaxCalcMode() {
            return m_BEInputAllocation.TaxCalcMode;
        }
        #endregion
    }
}
