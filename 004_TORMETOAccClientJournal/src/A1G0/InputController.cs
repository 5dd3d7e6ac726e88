/*
 * Drives the input screen for allocation patterns (配賦パターン) by overriding the base entity input
 * controller's create, modify, erase, lock, unlock and code-change hooks. Each hook calls the
 * server proxy from CPAllocationBasisFactory, shows a business error box on failure, and on
 * success updates the form, the base's saved entity and an optional local list of all patterns
 * used for case-sensitive code checks. The master lists, Masters and Comp must be set before use:
 * they decide which entries are dropped or cleared when they point at masters that no longer
 * exist, feed reference dialogs and batch settings, and drive entry sorting. When the screen was
 * opened by another client, results are passed back through ClientInfo.CallbackClient and the form
 * closes after a save, modify or erase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Acc.Client.Journal.A280;
namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦パターン入力コントローラクラス
    /// </summary>
    public class InputController : EntityInputController<BEAllocationBasis>
    {
        #region メンバー変数

        /// <summary>入力用画面</summary>
        private InputForm m_InputForm;
        /// <summary>排他管理情報・自身のロックだけを解除時に、本プロパティを経由して該当のロックを解除する</summary>
        private BEExclusiveRecord m_BEExclusiveRecord;
        #endregion
        #region プロパティ

        /// <summary>
        /// 入力用画面を取得します。
        /// </summary>
        public new InputForm InputForm
        {
            // Shadows the base InputForm with the concrete form type, cast once in the
            // constructor, so callers reach this screen's own members without casting.
            get
            {
                return m_InputForm;
            }
        }

        /// <summary>マスタセット</summary>
        public Masters Masters { get; set; }

        /// <summary>会社情報</summary>
        internal BEComp Comp
        {
            // Read by BSKmkAttributeGroupType, IsBuManage, the locked-master message, IsBSKmk and
            // the batch-setting builders; most of those dereference it without a null check, so it
            // must be assigned before they run.
            get;
            set;
        }

        /// <summary>アカウントユーザ情報</summary>
        internal BEAreaUser AreaUser
        {
            get;
            set;
        }

        /// <summary>事業リストを取得または設定します。</summary>
        internal List<BEBu> BuList { get; set; }

        /// <summary>科目リストを取得または設定します。</summary>
        internal List<BEKmk> KmkList { get; set; }

        /// <summary>科目属性グループリストを取得または設定します。</summary>
        internal List<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }

        /// <summary>補助科目リストを取得または設定します。</summary>
        internal List<BEHojoSimple> HojoList { get; set; }

        /// <summary>管理区分リストを取得または設定します。</summary>
        internal List<BEMgr> MgrList { get; set; }

        /// <summary>残高試算表パターンを取得または設定します。</summary>
        internal BETrialBalancePattern TrialBalancePattern { get; set; }

        /// <summary>伝票タイトルリストを取得または設定します。</summary>
        internal List<BEPaperTitle> PaperTitleList { get; set; }

        /// <summary>配賦パターンリストを取得または設定します。</summary>
        internal List<BEAllocationBasis> AllocationBasisList { get; set; }

        /// <summary>二分探索用配賦パターンリストを取得または設定します。</summary>
        internal List<BEAllocationBasis> ForBinaryAllocationBasisList { get; set; }

        /// <summary>起動元のクライアントから起動されたかどうかを取得または設定します。</summary>
        public bool IsLaunchedByClient { get; set; }

        /// <summary>プログラム名を取得または設定します。</summary>
        public string ProgramName { get; set; }

        /// <summary>一括設定情報</summary>
        public BatchSettingEntity BatchSettingEntity { get; private set; }

        /// <summary>フォーカス情報キャッシュを取得または設定します。（バッチ時使用）</summary>
        internal AllocationBasisFocusInfo FocusInfoCache { get; set; }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 科目属性グループ種別を取得することができます。
        /// インスタンス変数に会社情報が格納されていない場合、既定の種別を返却します。
        /// </summary>
        public NpcKmkAttributeGroupType BSKmkAttributeGroupType
        {
            get
            {
                // With no company loaded yet, the Koeki20 balance-sheet group is returned, the
                // same value the default branch gives.
                if (Comp == null)
                {
                    return NpcKmkAttributeGroupType.Koeki20_貸借対照表;
                }
                // Each of the three known product types maps to its own balance-sheet attribute
                // group; any other product type falls back to the Koeki20 group.
                switch (Comp.ProductType)
                {
                    case NpcProductType.Koeki20:
                        return NpcKmkAttributeGroupType.Koeki20_貸借対照表;
                    case NpcProductType.Koeki62:
                        return NpcKmkAttributeGroupType.Koeki62_貸借対照表;
                    case NpcProductType.Syafuku23:
                        return NpcKmkAttributeGroupType.Syafuku23_貸借対照表;
                    default:
                        return NpcKmkAttributeGroupType.Koeki20_貸借対照表;
                }
            }
        }

        /// <summary>事業管理利用状態を取得することができます。</summary>
        public bool IsBuManage
        { get { return Comp.BuManageMode != BuManageMode.NotManage; } }

        /// <summary>リロード中を判定する情報を取得することができます。</summary>
        public bool IsReloading { get; private set; }

        #endregion

        #region イベント

        /// <summary>
        /// マスタがロック状態である事を通知します。
        /// </summary>
        public event EventHandler UpdateMasterLockedEntity;

        /// <summary>重複コードチェック時イベント</summary>
        public event EventHandler<CheckCodeUniqueEventargs> RequestCheckCodeUnique;

        /// <summary>大文字小文字を区別して重複しているかどうかをチェックするイベント</summary>
        public event EventHandler<CheckCodeDifferentCaseEventargs> RequestCheckCodeDifferentCase;

        /// <summary>コードの変更をチェック</summary>
        public event EventHandler UpdateTacitly;

        #endregion

        /// <summary>
        /// 配賦パターン入力コントローラクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inputForm">入力画面</param>
        public InputController(EntityInputForm inputForm)
            : base(inputForm)
        {
            // The cast throws InvalidCastException when the form passed in is not an InputForm, so
            // this controller only pairs with that screen.
            m_InputForm = (InputForm)inputForm;

            // Starts with a batch setting dated today and an empty business-unit list;
            // ReflectBatchSetting replaces it and UpdateBatchSettingEntity refills it later.
            BatchSettingEntity = new BatchSettingEntity();
            BatchSettingEntity.Initialize(IntDate.Today, new List<BEBu>());
        }

        #region ライフサイクルメソッド---------------------------------------------

        #endregion

        #region 画面主要メソッド: Get, List, Create, Modify, Erase------------

        /// <summary>
        /// 配賦パターン情報の新規登録を行います。
        /// </summary>
        /// <param name="newEntity">新規情報</param>
        /// <returns>
        /// 処理の成否です。
        /// true:成功
        /// false:失敗
        /// </returns>
        protected override bool CreateCore(BEAllocationBasis newEntity)
        {
            // The cursor is captured before FocusOut and restored in finally, so it returns to its
            // old shape even when the server call throws or reports an error.
            Cursor cursorBak = InputForm.Cursor;

            // 本メソッド実行時に、小数部の値が抜け落ちてしまう問題を回避するため、
            // 事前にフォーカスを切り離しておく
            this.InputForm.FocusOut();

            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                // Entries are put in display order before sending; when an entity is selected,
                // SortRetrievedEntryList first lines them up with that entity's current entries.
                SortRetrievedEntryList(newEntity.AllocationBasisEntryList);

                // On Error status the message is shown and false is returned before the form,
                // saved entity or local list are touched, so the user's input stays on screen.
                BusinessEntityResult<BEAllocationBasis> result = CPAllocationBasisFactory.Create()
                    .Create(ClientInfo.CallerId, newEntity);
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }

                // 入力用のエンティティを新規登録時の状態で初期化します。
                InputForm.UpdateLocalEntity(CreateInitialEntityCore());

                // The form has just been reset to a blank initial entity, and the created record
                // becomes the base's saved entity; this path passes true while ModifyCore and
                // ChangeCodeCore pass false.
                base.UpdateSavedEntity(result.Target, true);

                // The local list exists only after SetForBinaryList ran under a collation other
                // than NonSensitive; when it is null, no local copy is kept and this step is
                // skipped.
                if (ForBinaryAllocationBasisList != null)
                {
                    ForBinaryAllocationBasisList.Add(result.Target);
                }

                // A launching client gets a clone of the created record rather than the instance
                // this controller now holds as its saved entity.
                if (IsLaunchedByClient)
                {
                    // 起動元へ情報を返却します。
                    ClientInfo.CallbackClient(result.Target.Clone());
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = cursorBak;
            }
        }

        /// <summary>
        /// 指定された2つの情報が、指定する組み合わせキーの値において等しければtrueを返します。
        /// </summary>
        /// <param name="entity1">比較元情報</param>
        /// <param name="entity2">比較先情報</param>
        /// <returns>
        /// 二つのキーが等しければtrue。
        /// </returns>
        public override bool EqualEntityKeys(BEAllocationBasis entity1, BEAllocationBasis entity2)
        {
            // Equality is by Id alone, so a pattern whose code or name changed still matches its
            // earlier copy.
            return entity1.Id == entity2.Id;
        }

        /// <summary>
        /// 配賦パターン情報を削除します。
        /// </summary>
        /// <param name="targetEntity">削除対象情報</param>
        /// <returns>
        /// true:成功
        /// false:失敗
        /// </returns>
        protected override bool EraseCore(BEAllocationBasis targetEntity)
        {
            // Same cursor handling as CreateCore: saved first and put back in finally on every
            // path.
            var cursorBak = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                // On Error status the message is shown and false returned, leaving the local list
                // and the form as they were.
                BusinessResult result = CPAllocationBasisFactory.Create().Erase(ClientInfo.CallerId, targetEntity);

                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }

                // Drops the erased record from the local list by Id so later case-only code checks
                // in ComfirmDifferentCaseCode no longer see its code.
                if (ForBinaryAllocationBasisList != null)
                {
                    ForBinaryAllocationBasisList
                        .Remove(ForBinaryAllocationBasisList.BEGetById(targetEntity.Id));
                }

                // When launched by another client, the form closes after an erase because there is
                // nothing left to edit.
                if (IsLaunchedByClient)
                {
                    // 本プログラムを閉じます。
                    InputForm.Close();
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = cursorBak;
            }
        }

        /// <summary>
        /// 配賦パターン情報をロックします。
        /// </summary>
        /// <param name="targetEntity">ロック対象情報</param>
        /// <returns>
        /// true:成功
        /// false:失敗
        /// </returns>
        protected override bool LockCore(BEAllocationBasis targetEntity)
        {
            // Fetches the record from the server with the lock flag set; a successful result
            // carries the exclusive record that UnlockCore later needs.
            BusinessEntityWithLockResult<BEAllocationBasis> result =
                CPAllocationBasisFactory.Create().Get(ClientInfo.CallerId, targetEntity.Id, true);

            // DBエラーの場合はエラーを表示して、排他なしのの情報を返します。
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);

                // マスタ使用不可で排他取得に失敗した場合、その情報をすべてマスタ編集不可として開く
                if (result.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.Exist, "BCALP"))
                {
                    UpdateLockedEntity(null); // エンティティ全体を読み取り専用にセットする
                }

                return false;
            }

            // 排他管理情報を保持します
            m_BEExclusiveRecord = result.ExclusiveRecord;

            // Stays empty unless a master used by the pattern is locked, in which case it holds
            // the text built by CreateContainsLockedMasterMessage.
            string containsLockedMasterMessage = string.Empty;
            // ロックした情報が使用マスタのいずれかがマスタ編集不可属性の場合
            if (result.Target.KmkLockType != MasterLockType.None || result.Target.BuLockType != MasterLockType.None || result.Target.MgrLockType != MasterLockType.None)
            {
                containsLockedMasterMessage = CreateContainsLockedMasterMessage(result.Target);
                TormetoMessageBox.ShowInformation(InputForm, containsLockedMasterMessage, ProgramName);
                UpdateLockedEntity(null);
                if (UpdateMasterLockedEntity != null)
                {
                    UpdateMasterLockedEntity(this, new EventArgs());
                }

                // ロックした設定を解除します
                UnlockCore(result.Target);

                // The form closes after the lock is released, and false is returned even though
                // the fetch itself succeeded.
                InputForm.Close();

                // マスタ使用不可で配賦パターンロックを取得してしまった場合、その情報はすべて読み取りのみとして開く
                return false;
            }

            // 配賦パターン明細情報の科目にぶら下がっている補助科目・諸口どちらも未入力の明細があった場合はメッセージ表示
            // 科目情報・補助科目情報・諸口(補助科目)情報に情報が存在しない場合は、そもそも科目や補助科目の情報取得
            // 明細は情報有りだが、存在しない科目に対する明細の場合は、科目情報に対する指摘をしないように処理制御を続ける

            // 補助科目・諸口が未入力の科目・補助科目を保持します
            var tackitlyErrorKmkList = new List<BEKmk>();
            // Together with the list above, collects each account or sub-account whose required
            // sub-account or Sho is missing on an entry, with each master added once.
            var tackitlyErrorHojoList = new List<BEHojoSimple>();

            // Exists stops at the first entry whose MgrId, BuId, KmkId, HojoId or ShoId is
            // non-zero but no longer found in Masters, and UpdateTacitly is then raised. An Id of
            // 0 means the field is empty and is not looked up.
            if (targetEntity.AllocationBasisEntryList.Exists(entry =>
            {
                if (entry.MgrId != 0 && Masters.GetMgr(entry.MgrId, false) == null)
                {
                    return true;
                }
                if (entry.BuId != 0 && Masters.GetBu(entry.BuId, false) == null)
                {
                    return true;
                }
                if (entry.KmkId != 0)
                {
                    var kmk = Masters.GetKmk(entry.KmkId, false);

                    if (kmk == null)
                    {
                        return true;
                    }
                    // An account with sub-accounts (HojoCount or CyuCount above 0) on an entry
                    // with HojoId 0, or with ShoCount above 0 on an entry with ShoId 0, is
                    // recorded; e.g. HojoCount 2 with HojoId 0 adds it. This does not stop the
                    // scan.
                    if (((kmk.HojoCount > 0 || kmk.CyuCount > 0) && entry.HojoId == 0) ||
                        (kmk.ShoCount > 0 && entry.ShoId == 0))
                    {
                        if (!tackitlyErrorKmkList.Contains(kmk))
                        {
                            tackitlyErrorKmkList.Add(kmk);
                        }
                    };
                }
                if (entry.HojoId != 0)
                {
                    var hojo = Masters.GetHojoSimple(entry.HojoId);

                    if (hojo == null)
                    {
                        return true;
                    }
                    // Same rule one level down: a sub-account that has Sho items (ShoCount above
                    // 0) but an entry with ShoId 0 is recorded once.
                    if (hojo.ShoCount > 0 && entry.ShoId == 0 &&
                        !tackitlyErrorHojoList.Contains(hojo))
                    {
                        tackitlyErrorHojoList.Add(hojo);
                    };
                }
                // ShoId is looked up through GetHojoSimple, the same lookup used for HojoId.
                if (entry.ShoId != 0 && Masters.GetHojoSimple(entry.ShoId) == null)
                {
                    return true;
                }

                return false;

            }))
            {
                // Raised at most once per lock, however many entries point at missing masters;
                // nothing is raised when there are no listeners.
                if (UpdateTacitly != null)
                {
                    UpdateTacitly(this, EventArgs.Empty);
                }

            }
            // ロック状態の情報を入力用のエンティティに登録します。
            UpdateLockedEntity(result.Target);

            // The lock counts as taken and the entity stays editable even when UpdateTacitly was
            // raised above.
            return true;
        }

        /// <summary>
        /// 配賦パターン情報の更新を行います。
        /// </summary>
        /// <param name="targetEntity">変更対象情報</param>
        /// <returns>
        /// true:成功
        /// false:失敗
        /// </returns>
        protected override bool ModifyCore(BEAllocationBasis targetEntity)
        {
            // Cursor handling mirrors CreateCore, without the FocusOut step.
            var cursorBak = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                // Entries are reordered to match the selected entity before being sent, as in
                // CreateCore.
                SortRetrievedEntryList(targetEntity.AllocationBasisEntryList);

                // On Error status the message is shown and false returned before the focus cache,
                // form or lists change.
                BusinessEntityResult<BEAllocationBasis> result = CPAllocationBasisFactory.Create().Modify(ClientInfo.CallerId, targetEntity);

                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }

                // 再表示時のフォーカスキャッシュを最新化します
                this.FocusInfoCache = InputForm.BackupFocusModify();

                //最新情報に更新した配賦パターンを取得します。
                InputForm.UpdateLocalEntity(result.Target);
                // 更新対象情報に更新した配賦パターンを取得します。
                base.UpdateSavedEntity(result.Target, false);
                // Refreshes the caption from the code and name returned by the server, after the
                // form and the saved entity both received that same result.
                DisplayText(result.Target);

                // The old record is removed and the new one inserted at the same index, so the
                // list order stays the same; FindIndex matches on Id.
                if (ForBinaryAllocationBasisList != null)
                {
                    // 同キーを検索し
                    var foundIndex = ForBinaryAllocationBasisList.FindIndex(entity => entity.Id == targetEntity.Id);
                    // 指定キーの情報が存在すれば削除した上で挿入します（更新対象情報に更新した配賦パターンを設定しなおしています）。
                    ForBinaryAllocationBasisList.RemoveAt(foundIndex);
                    ForBinaryAllocationBasisList.Insert(foundIndex, result.Target);
                }

                // A launching client receives a clone of the server's returned record, and the
                // form closes right after a successful modify.
                if (IsLaunchedByClient)
                {
                    // 更新時は起動元への情報の返却はＤＢから再取得した最新情報を反映するものとします。
                    ClientInfo.CallbackClient(result.Target.Clone());
                    InputForm.Close();
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = cursorBak;
            }
        }

        /// <summary>
        /// 配賦パターン情報のロックを解除します。
        /// </summary>
        /// <param name="targetEntity">ロック解除対象情報</param>
        /// <returns>
        /// true:成功
        /// false:失敗
        /// </returns>
        protected override bool UnlockCore(BEAllocationBasis targetEntity)
        {
            // No exclusive record means no lock was obtained in LockCore, so there is nothing to
            // release and the call counts as success.
            if (m_BEExclusiveRecord == null)
            {
                return true;
            }

            CPAccExclusiveRecord cp = CPAccExclusiveRecordFactory.Create();
            // When the server says the lock is no longer held, unlock is skipped and true
            // returned, so a lock already released earlier does not cause an error.
            if (!cp.IsLocking(ClientInfo.CallerId, m_BEExclusiveRecord).BusinessValue)
            {
                return true;
            }

            BusinessResult result = cp.Unlock(ClientInfo.CallerId, m_BEExclusiveRecord);
            // A failed unlock shows the business error and returns false.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                return false;
            }

            return true;
        }
        #endregion

        #region エンティティ上に表示されているテキストの引き出し操作--

        /// <summary>
        /// テキスト情報を指定されたエンティティに設定します。
        /// </summary>
        /// <param name="entity">テキスト情報を編集するエンティティ</param>
        protected override void DisplayText(BEAllocationBasis entity)
        {
            if (entity != null)
            {
                string text = string.Empty;

                // Builds the caption as "(code) name": Code "A001" and Name "Rent" give "(A001)
                // Rent"; without a code it is " Rent" with the leading space, and without a name
                // just "(A001)". A null entity goes to the base handling.
                if (!string.IsNullOrEmpty(entity.Code))
                {
                    text += string.Format("({0})", entity.Code);
                }
                if (!string.IsNullOrEmpty(entity.Name))
                {
                    text += string.Format(" {0}", entity.Name);
                }
                InputForm.DisplayText = text;
            }
            else
            {
                base.DisplayText(entity);
            }
        }

        #endregion

        #region コード変更処理-------------

        /// <summary>
        /// コード変更ダイアログを作成します。
        /// </summary>
        /// <returns>コード変更ダイアログ</returns>
        protected override CodeChangeDialog CreateCodeChangeDialog()
        {
            // The dialog starts from the selected entity's code, allows text of the
            // NumericalWordWidth kind, rejects half-width and full-width spaces, and limits the
            // code to 4 characters.
            var newDialog = new CodeChangeDialog()
                                {
                                    CurrentCode = base.SelectedEntity.Code,
                                    AllowTextFlags = AllowTextFlags.NumericalWordWidth,
                                    DenyChars = new[] { ' ', '　' },
                                    LimitCodeLength = 4,
                                };

            return newDialog;
        }

        /// <summary>
        /// 配賦パターン情報のコードを変更します。
        /// </summary>
        /// <param name="targetEntity">変更対象情報</param>
        /// <param name="newCode">新しいコード</param>
        /// <returns>
        /// true:成功
        /// false:失敗
        /// </returns>
        protected override bool ChangeCodeCore(BEAllocationBasis targetEntity, string newCode)
        {
            // The old code is needed both for the case-only check and to put back on the entity
            // when the server rejects the change.
            string backupCode = targetEntity.Code;

            // 大文字小文字が異なるデータが存在していた場合、変更先コードを"suma"とした場合
            // "SUMA"があった場合、キー重複として変更を行えない仕様となっているが
            // 変更ダイアログの確定によりDB変更動作に入った時点で
            // コントローラで"suma"データを取得するので、この大文字小文字違いの"SUMA"に
            // 対してコード変更 is done.が表示されてしまう不都合がある。
            // 回避のためにも事前に大文字小文字違いのデータが存在している場合の警告コードを設けます。
            if (!ComfirmDifferentCaseCode(backupCode, newCode))
            {
                // The user declined the case-only warning; the entity's code has not been touched
                // yet.
                return false;
            }

            // The code is set on the entity itself before the call because the proxy receives the
            // entity, not the new code separately.
            targetEntity.Code = newCode;

            BusinessEntityResult<BEAllocationBasis> result = CPAllocationBasisFactory.Create().ChangeCode(ClientInfo.CallerId, targetEntity);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                // Restores the old code so the in-memory entity matches what the server still
                // holds.
                targetEntity.Code = backupCode;
                return false;
            }

            // 最新情報に更新した配賦パターンを取得します。
            InputForm.UpdateLocalEntity(result.Target);
            // 更新対象情報に更新した配賦パターンを取得します。
            base.UpdateSavedEntity(result.Target, false);
            // Form, saved entity and caption are updated from the server result in the same order
            // as ModifyCore.
            DisplayText(result.Target);

            // Replaces the record at its existing index, found by Id, so the local list carries
            // the new code for later case checks.
            if (ForBinaryAllocationBasisList != null)
            {
                // 同キーを検索し
                var foundIndex = ForBinaryAllocationBasisList.FindIndex(entity => entity.Id == targetEntity.Id);
                // 指定キーの情報が存在すれば削除した上で挿入します（更新対象情報に更新した配賦パターンを設定しなおしています）。
                ForBinaryAllocationBasisList.RemoveAt(foundIndex);
                ForBinaryAllocationBasisList.Insert(foundIndex, result.Target);
            }

            return true;
        }

        /// <summary>
        /// 配賦パターン情報を、起動元への情報の返却を行ってから保存を行います。
        /// </summary>
        public override void Save()
        {
            // For a client launch the state's Save is called directly, then the state is reset and
            // the form closed; otherwise the base Save runs unchanged.
            if (IsLaunchedByClient)
            {
                // With no current state there is nothing to save, and the form stays open.
                if (State == null)
                {
                    return;
                }
                // !!! ━━━━━ 重 要 ━━━━━ !!!
                // EntityInputForm.OnSaveRequiredを呼ぶと
                // 「新規・変更登録済みのままリターン」が保証されていないため、
                // ここで保存後に状態を初期化するとともに、
                // フォームを閉じて起動元への返却を行います。
                // !!! ━━━━━━━━━━━━━━ !!!
                if (State.Save(this) == false)
                {
                    // A failed save leaves the state and the form as they are, so the user can
                    // correct the input.
                    return;
                }
                // The state is reset only after a successful save and before the form closes.
                State.Initialize(this);
                InputForm.Close();
            }
            else
            {
                base.Save();
            }
        }

        /// <summary>
        /// 画面の再表示を行います。情報再取得を行わないオンメモリの情報を反映します。
        /// </summary>
        public void ReflectRefresh()
        {
            //科目の再表示情報を保持する必要がある処理
            this.FocusInfoCache = InputForm.BackupFocusModify();

            //現在、画面上に表示されている情報を取得する
            BEAllocationBasis tempAllocationBasis = new BEAllocationBasis();
            // Reads the current screen into a fresh entity and clones it, so the filtering below
            // works on the copy rather than on what was read.
            this.InputForm.RetrieveFormItemValuesCore(tempAllocationBasis);

            //入力フォームに再設定する情報をクローンする
            BEAllocationBasis reflectEntity = tempAllocationBasis.Clone();

            //共通処理と同じように管理区分・会計区分・科目・補助科目等が削除された場合、無効な値とする
            // アロケーション
            //　マスタが再取得されると、DBに存在しない科目で画面上が表示される
            reflectEntity.AllocationBasisEntryList.RemoveAll(entry =>
            {
                // A missing management category drops the entry and a missing business unit only
                // clears BuId. Entries without an account stop here and are kept; a missing
                // account drops the entry, a missing sub-account clears HojoId and ShoId, and a
                // missing Sho clears ShoId.
                if (Masters.GetMgr(entry.MgrId, false) == null)
                {
                    return true;
                }
                if (Masters.GetBu(entry.BuId, false) == null)
                {
                    entry.BuId = 0;
                }
                if (entry.KmkId == 0)
                {
                    return false;
                }
                if (Masters.GetKmk(entry.KmkId, false) == null)
                {
                    return true;
                }
                if (Masters.GetHojoSimple(entry.HojoId) == null)
                {
                    entry.HojoId = 0;
                    entry.ShoId = 0;
                }
                if (Masters.GetHojoSimple(entry.ShoId) == null)
                {
                    entry.ShoId = 0;
                }
                return false;
            });

            // True only while the form is refilled, so form code can tell this reload from user
            // input by reading IsReloading.
            IsReloading = true;
            this.InputForm.InitializeFormItemValues(reflectEntity);
            IsReloading = false;
        }

        #endregion


        #region 名前を付けて保存処理---------------

        /// <summary>
        /// 名前を付けて保存を行います。
        /// </summary>
        internal void SaveAs()
        {
            // 登録権限のチェック
            if (this.VerifyPermission("save", this.ClientInfo.ProgramId) == false)
            {
                // Without the save permission for this program nothing is collected or shown.
                return;
            }

            // Captured before saving, since the save below changes the state; a screen that was in
            // modify state is switched back to modify at the end.
            bool isUnSaved = State is EntityModifyState<BEAllocationBasis>;

            // 画面にフォーカスがあるときは、フォーカスアウトさせ、入力値を確定する
            InputForm.FixFormItemValues();

            // 入力チェック
            if (InputForm.ValidateFormItemValues() == false)
            {
                // Invalid input stops here, before the copy dialog opens.
                return;
            }

            // 画面情報取得
            var allocationBasis = CreateInitialEntityCore();
            // The screen values go into a blank initial entity, and that entity is what CreateCore
            // later sends as a new record.
            this.InputForm.RetrieveFormItemValues(allocationBasis);

            // 名前を付けて保存するダイアログを表示
            using (var form = new AllocationBasisCopyDialog())
            {
                // The dialog gets the same instance CreateCore will save, so whatever it sets on
                // that instance is what gets created; any result other than OK cancels.
                form.BEAllocationBasis = allocationBasis;
                if (form.ShowDialog(this.MessageBoxOwner) != DialogResult.OK)
                {
                    return;
                }
            }

            // 入力内容の保存
            if (CreateCore(allocationBasis) == false)
            {
                // When creation fails, the error was already shown by CreateCore and the save
                // event is not raised.
                return;
            }

            // 保存イベントを発火
            this.InvokeSavedEvent();

            // After the save event, the base's ModifiedEntity becomes the selection.
            SelectedEntity = ModifiedEntity;

            if (isUnSaved)
            {
                // A screen that was in modify state before the copy returns to modify state;
                // otherwise the method simply ends.
                ChangeModify();
                return;
            }
        }
        #endregion

        #region 解析追加-----------------

        /// <summary>
        /// 科目・補助科目情報から科目拡張参照エンティティを生成します。
        /// </summary>
        /// <returns>科目拡張参照エンティティリスト</returns>
        public List<BERefEntityEx> CreateRefEntityExKmkHojo()
        {
            // Accounts come from Masters' filtered list; sub-accounts are kept only when unlocked
            // and their parent account Id is in that list, checked through a HashSet. Accounts
            // come first in the result, then sub-accounts.
            var filteredkmkList = Masters.GetFilteredKmkList();

            var kmkFilteredSet = new HashSet<int>(filteredkmkList.Select(kmk => kmk.Id));

            var hojoFilteredList =
                HojoList.FindAll(hojo => hojo.KmkLockType == MasterLockType.None
                                         && kmkFilteredSet.Contains(hojo.KmkId));

            var result = new List<BERefEntityEx>();
            result.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(filteredkmkList));
            result.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoFilteredList));

            return result;
        }

        /// <summary>
        /// 管理区分・事業情報から科目拡張参照エンティティを生成します。
        /// </summary>
        /// <returns>科目拡張参照エンティティリスト</returns>
        public List<BERefEntityEx> CreateRefEntityExMgrBu()
        {
            // Only unlocked management categories and business units are offered, categories
            // before units.
            var mgrFilteredList = MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None);
            var buFilteredList = BuList.FindAll(bu => bu.BuLockType == MasterLockType.None);

            var result = new List<BERefEntityEx>();
            result.AddRange(RefDialogCommonTools.ConvertMgrToEntityEx(mgrFilteredList));
            result.AddRange(RefDialogCommonTools.ConvertBuToEntityEx(buFilteredList));

            return result;
        }

        #endregion

        #region 二分探索用メソッド

        /// <summary>
        /// 二分探索用の情報を登録します。
        /// </summary>
        /// <param name="entities">二分探索情報</param>
        public void SetForBinaryList(List<BEAllocationBasis> entities)
        {
            // Under a NonSensitive collation no list is built and the property keeps its current
            // value, null unless set before, which turns off the local-list updates in the create,
            // erase, modify and code-change paths.
            if (this.ClientInfo.Collation == DatabaseCollationType.NonSensitive)
            {
                return;
            }

            // A fresh list is built on every call; a null argument leaves it empty.
            ForBinaryAllocationBasisList = new List<BEAllocationBasis>();
            if (entities != null)
            {
                ForBinaryAllocationBasisList.AddRange(entities);
            }
        }

        /// <summary>
        /// 二分探索用リストから削除した情報を取り除きます。
        /// </summary>
        /// <param name="erasedEntityId">削除した情報のキーID</param>
        public void RemoveListErasedEntity(int erasedEntityId)
        {
            // Does nothing unless the collation is Sensitive; otherwise the entry with the given
            // Id is found by BEGetById and removed.
            if (this.ClientInfo.Collation != DatabaseCollationType.Sensitive)
            {
                return;
            }
            ForBinaryAllocationBasisList.Remove(ForBinaryAllocationBasisList.BEGetById(erasedEntityId));
        }
        #endregion

        #region 内部メソッド---------------
        /// <summary>
        /// 入力画面をアクティブにし、情報の参照もしくは更新を開始します。
        /// </summary>
        /// <param name="invocationEntity">起動情報</param>
        /// <param name="entities">この画面で入力中の情報と同じ種類の情報の一覧</param>
        /// <returns></returns>
        public DialogResult ActiveInputFormByLaunched(BEAllocationBasis invocationEntity, List<BEAllocationBasis> entities)
        {
            // With no owner there is nothing to launch from, so DialogResult.None is returned and
            // the form is not shown.
            if (this.Owner == null)
            {
                return DialogResult.None;
            }

            // 起動元のフォントに合わせます。
            if (this.Owner.Font != this.InputForm.Font)
            {
                // The screen takes the owner's font whenever the two differ.
                this.InputForm.Font = this.Owner.Font;
            }

            // The caller's list reference is stored, so later changes made to that list are seen
            // here.
            AllocationBasisList = entities;

            // Filtering is done on the clone, not on the invocation entity passed in.
            var newEntity = invocationEntity.Clone();

            // アロケーション
            //　マスタが再取得されると、DBに存在しない科目で画面上が表示される
            newEntity.AllocationBasisEntryList.RemoveAll(entry =>
            {
                // Same cleanup rules as ReflectRefresh, plus the common business-unit step for
                // screens without business management.
                if (Masters.GetMgr(entry.MgrId, false) == null)
                {
                    return true;
                }
                if (Masters.GetBu(entry.BuId, false) == null)
                {
                    entry.BuId = 0;
                }
                // Without business management, an entry with no business unit gets its category's
                // common unit, or 0 when there is none; e.g. category 5 with common unit 12 sets
                // BuId to 12.
                if (!IsBuManage && entry.BuId == 0)
                {
                    // 事業管理を利用しない場合、共通事業のデータに更新する
                    BEBu commonBu = Masters.GetCommonBu(entry.MgrId, false);
                    entry.BuId = commonBu != null ? commonBu.Id : 0;
                }
                if (entry.KmkId == 0)
                {
                    return false;
                }
                if (Masters.GetKmk(entry.KmkId, false) == null)
                {
                    return true;
                }
                if (Masters.GetHojoSimple(entry.HojoId) == null)
                {
                    entry.HojoId = 0;
                    entry.ShoId = 0;
                }
                if (Masters.GetHojoSimple(entry.ShoId) == null)
                {
                    entry.ShoId = 0;
                }

                return false;
            });

            // Order matters: settings are loaded, new mode is set, the form is filled with the
            // filtered entity and BeginChanged is called before the modal dialog opens over the
            // owner; its result is returned.
            this.LoadSettings();
            this.ChangeNew();
            this.InputForm.InitializeFormItemValues(newEntity);
            this.BeginChanged();
            return this.InputForm.ShowDialog(this.Owner);
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// マスタ編集不可メッセージを作成する
        /// </summary>
        /// <param name="allocationBasis">配賦パターンエンティティ</param>
        /// <returns>マスタ編集不可メッセージ</returns>
        private string CreateContainsLockedMasterMessage(BEAllocationBasis allocationBasis)
        {
            // Builds the subject part of the message: 科目 when accounts are locked, and the term
            // for 会計区分 or 事業, by business management mode, when categories or units are locked.
            string kmkMessage = string.Empty;
            string masterMessage = string.Empty;
            if (allocationBasis.KmkLockType != MasterLockType.None)
            {
                kmkMessage = "科目";
            }

            if (allocationBasis.MgrLockType != MasterLockType.None || allocationBasis.BuLockType != MasterLockType.None)
            {
                masterMessage = Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分 : TermTool.事業;
                if (!string.IsNullOrEmpty(kmkMessage))
                {
                    // When both kinds apply, と joins them, giving for example 科目と事業.
                    masterMessage = masterMessage.Insert(0, "と");
                }
            }

            // The pattern's code and name are quoted in the message together with the locked
            // master kinds.
            return string.Format("{0} '{1} {2}' は利用できない{3}{4}が使用されているため、編集することができません。", new object[] { "配賦パターン", allocationBasis.Code, allocationBasis.Name, kmkMessage, masterMessage });

        }

        /// <summary>
        /// 重複チェックイベント呼出
        /// </summary>
        /// <param name="code">配賦パターンコード</param>
        /// <returns>(true)重複なし</returns>
        public bool CheckCodeUnique(string code)
        {
            // Without a handler the code is treated as unique; otherwise the handler sets
            // Duplicated and the result is its negation.
            if (RequestCheckCodeUnique != null)
            {
                CheckCodeUniqueEventargs e = new CheckCodeUniqueEventargs { Code = code };
                RequestCheckCodeUnique(this, e);
                return !e.Duplicated;
            }
            return true;
        }

        /// <summary>
        /// 大文字小文字違いの重複チェックイベント呼出
        /// </summary>
        /// <param name="code">配賦パターンコード</param>
        /// <returns>(true):大文字小文字のみ異なるコードが存在しない、(false):大文字小文字のみ異なるコードが存在する</returns>
        public bool CheckCodeDifferentCase(string code)
        {
            // Without a handler no case-only duplicate is assumed; otherwise the result is the
            // negation of the handler's DifferentedCase flag.
            if (RequestCheckCodeDifferentCase != null)
            {
                var e = new CheckCodeDifferentCaseEventargs { Code = code };
                RequestCheckCodeDifferentCase(this, e);
                return !e.DifferentedCase;
            }
            return true;
        }

        /// <summary>
        /// コード編集時に大文字小文字が異なるデータが存在すれば警告メッセージを出力する
        /// </summary>
        /// <param name="oldCode">入力しているエンティティの初期コード</param>
        /// <param name="newCode">入力している配賦パターンの新しいコード</param>
        /// <returns>true:警告処理を通過、false:警告処理をキャンセル</returns>
        private bool ComfirmDifferentCaseCode(string oldCode, string newCode)
        {
            // Case-only clashes are only possible under a case-sensitive collation, so every other
            // collation passes.
            if (this.ClientInfo.Collation != DatabaseCollationType.Sensitive)
            {
                return true;
            }

            // 全角フィルターを使用して入力された場合、英字以外のデータは対象外のため、警告コード除外を行う
            Regex notEnCharString = new Regex(@"^[^a-zA-Z]*$");
            // A code with no ASCII letters cannot differ only by case, so it passes; e.g. "0012"
            // matches the pattern and returns true.
            if (notEnCharString.IsMatch(newCode))
            {
                return true;
            }

            // Needs the list built by SetForBinaryList. Collects patterns equal to the new code
            // ignoring case, except the one whose code exactly equals the old code; old "ab01",
            // new "AB01" and codes "ab01", "Ab01" give just "Ab01".
            var result = ForBinaryAllocationBasisList.FindAll(allocationPattern =>
                                                    { 
                                                        return StringTool.Equals(allocationPattern.Code, newCode, DatabaseCollationType.NonSensitive)
                                                               && !StringTool.Equals(allocationPattern.Code, oldCode, DatabaseCollationType.Sensitive);
                                                    });

            // 大文字小文字違いが存在するが大文字小文字一致するコードも存在する場合は警告処理をキャンセル
            if (result.Count > 0 &&
                result.Exists(allocationPattern => StringTool.Equals(allocationPattern.Code, newCode, DatabaseCollationType.Sensitive)))
            {
                // When one of them equals the new code exactly, no case-only warning is shown and
                // true is returned.
                return true;
            }

            // 大文字小文字違いが存在する場合、警告メッセージを表示し、キャンセル選択時はコードの設定を行わない
            if ((result.Count > 0) && !TormetoMessageBox.ShowQuestion(MessageBoxOwner, QuestionMessage.ExistDifferentCaseCode, ClientInfo.Caption, true))

            {
                // Only a case-only match asks the user; declining returns false, so ChangeCodeCore
                // stops before changing the code.
                return false;
            }

            return true;
        }
        #endregion

        #region 一括設定---

        /// <summary>
        /// 一括設定情報を画面に反映します
        /// </summary>
        /// <param name="batchSettingEntity">一括設定情報</param>
        public void ReflectBatchSetting(BatchSettingEntity batchSettingEntity)
        {
            // The given instance replaces the held setting, then BeginChanged is called.
            BatchSettingEntity = batchSettingEntity;
            BeginChanged();
        }

        /// <summary>
        /// 一括設定グリッド生成用の共通パラメータを作成します
        /// </summary>
        /// <returns>共通パラメータ</returns>
        public ConditionEx CreateConditionEX()
        {
            // Built from the controller's own lists, keeping only unlocked units and categories,
            // plus Comp.
            var param = new ConditionEx();
            var condition = new ConditionData();

            // 有効データで判定した、事業・管理区分リスト作成
            condition.BuList.AddRange(
                BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            condition.MgrList.AddRange(
                MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            condition.Comp = Comp;

            param.ConditionData = condition;

            return param;
        }


        /// <summary>
        /// 一括設定グリッド生成用の共通パラメータを作成します
        /// </summary>
        /// <param name="mgrList">管理区分リスト</param>
        /// <param name="buList">事業リスト</param>
        /// <returns>一括設定データ</returns>
        public ConditionEx CreateConditionEX(List<BEMgr> mgrList, List<BEBu> buList)
        {
            // Works on the lists passed in; business units are added only when business management
            // is on, so with it off no units are added.
            var param = new ConditionEx();
            var condition = new ConditionData();

            // 有効データで判定した、事業・管理区分リスト作成
            if (Comp.BuManageMode != BuManageMode.NotManage)
            {
                condition.BuList.AddRange(
                    buList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            }
            condition.MgrList.AddRange(
                mgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            condition.Comp = Comp;

            param.ConditionData = condition;

            return param;
        }

        /// <summary>
        /// 画面情報を元に、一括設定情報を更新します
        /// </summary>
        /// <param name="allocationBasis">配賦方式</param>
        /// <param name="entryList">画面情報</param>
        public void UpdateBatchSettingEntity(AllocationBasis allocationBasis, List<BEAllocationBasisEntry> entryList)
        {
            // The master set follows the mode: unlocked categories when business management is
            // off, unlocked units otherwise.
            BatchSettingEntity.SelectedAllocationBasis = allocationBasis;
            if (Comp.BuManageMode == BuManageMode.NotManage)
            {
                BatchSettingEntity.UpdateMaster(MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            }
            else
            {
                BatchSettingEntity.UpdateMaster(BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            }
            // First pass skips category rows (BuId 0 with business management on); every other row
            // is marked with the screen entry's ManualRatio when an entry with the same MgrId and
            // BuId exists, else unmarked with ratio 0. Row (3, 7) and entry (3, 7, ratio 40) give
            // true and 40.
            BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
            {
                if (IsBuManage && entity.BuId == 0)
                {
                    return;
                }

                var entry = entryList.Find(
                    target => target.MgrId == entity.MgrId && target.BuId == entity.BuId);

                if (entry != null)
                {
                    entity.BatchReflect = true;
                    entity.Ratio = entry.ManualRatio;
                }
                else
                {
                    entity.BatchReflect = false;
                    entity.Ratio = 0m;
                }
            });

            // Second pass, only with business management on: a BuId 0 row is marked when no unit
            // row under its MgrId was left unmarked. Units 7 and 8 both marked under category 3
            // mark its row; a category with no unit rows is marked too.
            BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
            {
                if (!IsBuManage || entity.BuId != 0)
                {
                    return;
                }
                entity.BatchReflect = IsBuManage &&
                    !BatchSettingEntity.BatchSettingDataEntityList.Exists(target =>
                    target.MgrId == entity.MgrId
                    && target.BuId != 0
                    && target.BatchReflect == false);
            });
        }

        /// <summary>
        /// 科目一括複写で利用する一括設定情報を作成します
        /// </summary>
        /// <param name="mgrList">管理区分リスト</param>
        /// <param name="buList">事業リスト</param>
        /// <returns>科目一括複写用一括設定情報</returns>
        public BatchSettingEntity CreateSettingKmkBatchCopyEntity(List<BEMgr> mgrList, List<BEBu> buList)
        {
            // A new setting fixed to Manual allocation, separate from the held BatchSettingEntity,
            // with masters chosen by the same mode rule as UpdateBatchSettingEntity but from the
            // given lists.
            var newEntity = new BatchSettingEntity();

            // 配賦基準情報の生成
            newEntity.SelectedAllocationBasis = AllocationBasis.Manual;

            //　共通処理と同様の条件で管理区分リストを作成
            if (Comp.BuManageMode == BuManageMode.NotManage)
            {

                newEntity.UpdateMaster(mgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));

            }
            else
            {
                newEntity.UpdateMaster(buList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            }

            return newEntity;

        }

        #endregion

        #region ソート関連

        /// <summary>
        /// 取得済みエントリリストをソートする
        /// </summary>
        /// <param name="retrievedEntryList">取得済み配賦パターンエントリリスト</param>
        public void SortRetrievedEntryList(List<BEAllocationBasisEntry> retrievedEntryList)
        {
            // 選択中の情報がある場合は、その並び順に合わせる
            if (SelectedEntity != null)
            {
                // 各テーブルから取得したデータリストをソート済みリストにマージする
                var retrievedEntryDict = retrievedEntryList.ToDictionary(
                    entry => entry,
                    entry => entry,
                    new AllocationBasisEntryComparer());
                // The dictionary uses AllocationBasisEntryComparer, so ToDictionary throws
                // ArgumentException when two retrieved entries are equal under it; the list is
                // cleared only after the dictionary holds every entry.
                retrievedEntryList.Clear();

                // ソート済みリストに従い情報を入れかえる(空白行は新しい情報が無いため何もしない)
                SelectedEntity.AllocationBasisEntryList.ForEach(referEntry =>
                {
                    BEAllocationBasisEntry retrievedEntry;
                    // Walks the selected entity's entries in their current order; each matching
                    // retrieved entry is appended in that order and takes the old entry's
                    // AllocationBasisId.
                    if (retrievedEntryDict.TryGetValue(referEntry, out retrievedEntry))
                    {
                        // ソート済みリストからマージされないプロパティのみ更新する場合はここで更新
                        // 配賦パターンID
                        retrievedEntry.AllocationBasisId = referEntry.AllocationBasisId;

                        //もともと表示されていたエントリのマージ済み情報から復元する
                        retrievedEntryList.Add(retrievedEntry);
                        // Removing the match keeps it from being added again; what remains is
                        // appended afterwards, and the whole list is then sorted by
                        // AllocationBasisCompare, which decides the final order.
                        retrievedEntryDict.Remove(referEntry);
                    }
                });
                //ソート済みリストで上記のリストを反映していなかったエントリを(＝新しく登録した行を)ソート済み情報に加える
                retrievedEntryList.AddRange(retrievedEntryDict.Values);
            }

            // 最後に手動でソートをかけ、並び順を正しくさせる
            SortAllocationBasisEntryList(retrievedEntryList);
        }

        /// <summary>
        /// 仕訳(配賦基準)エントリリストをソートする
        /// </summary>
        /// <param name="entryList">配賦基準エントリリスト</param>
        private void SortAllocationBasisEntryList(List<BEAllocationBasisEntry> entryList)
        {
            // 登録順情報の取得
            var collation = this.ClientInfo.Collation;
            // Sorts in place with a comparer built from the master lists and the current
            // collation; List.Sort is not stable, so entries the comparer ranks equal may change
            // places.
            entryList.Sort(
                new AllocationBasisCompare(MgrList, BuList, KmkList, HojoList, collation));
        }
        #endregion

        #region 事業管理判定

        /// <summary>
        /// 共通事業か判定し合致すればtrueを、非合致ならばfalseを返します。
        /// </summary>
        /// <param name="mgrId">管理区分ID</param>
        /// <param name="buId">事業ID</param>
        /// <returns>
        /// trueの場合、指定した管理区分IDと事業IDから取得できる事業が共通事業と一致している。
        /// falseの場合、指定した管理区分IDと事業IDから取得できる事業が共通事業と一致していない。
        /// </returns>
        public bool IsCommonBu(int mgrId, int buId)
        {
            // 対象データの取得(この部分で取得したデータが有効か無効かで、何も返すのかを変える)
            var commonBu = Masters.GetCommonBu(mgrId, false);
            // True only when the category has a common business unit and its Id equals buId; a
            // category without one gives false.
            return commonBu != null && commonBu.Id == buId;
        }
        #endregion

        #region 科目判定
        /// <summary>
        /// 科目が貸借(消費税勘定以外の経費)科目か判定し一致すればtrueを、非一致ならばfalseを返します。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <returns>貸借科目判定結果</returns>
        public bool IsBSKmk(int kmkId)
        {
            //　科目IDから取得できる科目が貸借科目か
            var kmk = Masters.GetKmk(kmkId, false);
            // A missing account gives false; otherwise the account's IsBS decides using the
            // company's product type, so Comp must be set.
            return kmk != null && kmk.IsBS(this.Comp.ProductType);
        }
        #endregion
    }
}
