/*
 * Controls one journal-slip input screen whose slips carry InputProgramClass.Genkin. It loads the
 * masters and splits KmkList into three filtered lists, fetches and locks slips, and sends create,
 * modify and erase requests through CPJournalFactory. After each request it moves MainForm between
 * new, modify and refer states. Every slip that is shown, whether new, searched, locked or opened
 * from a report, passes through UpdateActiveEntity, which overwrites its header state and
 * TaxOrgMoneyCalcedByAs before the base stores it. The controller owns the search dialog:
 * SearchTrade creates it, OnBeginSerch fills it and writes the chosen ranges back into
 * SearchCondition, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// Extends JournalControllerBase for BEInputSlip. When the screen was launched from a report,
    /// each successful create, modify or erase sends a clone of the slip to that report program and
    /// closes the form.
    /// </summary>
    public class Controller : JournalControllerBase<BEInputSlip>, IDisposable
    {
        #region プライベート変数・定数

        /// <summary>
        /// Holds Kmk entries carrying the 仕訳使用可 expansion flag. LoadMaster rebuilds this list from
        /// KmkList. The three lists are filled by independent checks, so one Kmk can appear in more
        /// than one of them.
        /// </summary>
        readonly List<BEKmk> m_NormalKmkList = new List<BEKmk>();
        /// <summary>
        /// Holds Kmk entries that RelationalKmkTool.CanSetReferenceShikinKmk accepts for the
        /// company's product type.
        /// </summary>
        readonly List<BEKmk> m_SyushiKmkList = new List<BEKmk>();
        /// <summary>
        /// Holds Kmk entries accepted as either a direct or an indirect CF reference Kmk. A Kmk
        /// that passes both checks is still added only once, because the two checks share one if.
        /// </summary>
        readonly List<BEKmk> m_CashFlowKmkList = new List<BEKmk>();
        /// <summary>
        /// SearchTrade creates a new dialog on each call and disposes the previous one first.
        /// OnBeginSerch adds result rows to this dialog and uses it as the owner of its message
        /// boxes, so the field must be set before that handler can run.
        /// </summary>
        private SearchDialogWithResult m_SearchDialog;
        /// <summary>
        /// Set by Dispose(bool) on its first run, so later Dispose calls do nothing.
        /// </summary>
        bool m_Disposed;

        #endregion プライベート変数・定数

        #region プロパティ

        /// <summary>
        /// Stores the form passed to the constructor. Cursor changes, enable state, refer, modify
        /// and new states, focus and closing all go through it.
        /// </summary>
        public MainForm MainForm { get; private set; }

        /// <summary>
        /// Replaced only when LoadMaster runs with loadFixMaster true and the common Bu fetch
        /// succeeds.
        /// </summary>
        public BEBu CommonBu  { get; private set; }

        public NpcProductType ProductType
        {
            get
            {
                // Read from XComp.Comp on every access rather than cached.
                return this.XComp.Comp.ProductType;
            }
        }

        /// <summary>
        /// The five Use* overrides below return false and NecessaryBu returns true. They are fixed
        /// answers that the base controller reads.
        /// </summary>
        protected override bool UseKmkAttributeGroupMaster
        {
            get { return false; }
        }

        protected override bool UseAutoMaster
        {
            get { return false; }
        }

        protected override bool UseLabelMaster
        {
            get { return false; }
        }

        protected override bool UseInTranMaster
        {
            get { return false; }
        }

        protected override bool UseInitialBuMaster
        {
            get { return false; }
        }

        protected override bool NecessaryBu
        {
            get { return true; }
        }

        public List<BEKmk> NormalKmkList
        {
            get
            {
                // Returns the live list, not a copy, so callers see the contents LoadMaster builds
                // and any changes made to it.
                return this.m_NormalKmkList;
            }
        }

        public List<BEKmk> SyushiKmkList
        {
            get
            {
                return this.m_SyushiKmkList;
            }
        }

        public List<BEKmk> CashFlowKmkList
        {
            get
            {
                return this.m_CashFlowKmkList;
            }
        }
        #endregion プロパティ

        #region コンストラクタ

        public Controller(MainForm mainForm)
            : base(mainForm)
        {
            this.MainForm = mainForm;
        }

        #endregion コンストラクタ

        #region 基本マスタ取得

        /// <summary>
        /// マスタ読み込みを行います。
        /// </summary>
        /// <param name="loadFixMaster">固定マスタを読み込むかどうか。</param>
        /// <param name="loadComp">会社マスタを読み込むかどうか。</param>
        public override void LoadMaster(bool loadFixMaster, bool loadComp)
        {
            // The base load runs first because it supplies KmkList and LoadMasterResult, which the
            // rest of this method reads.
            base.LoadMaster(loadFixMaster, loadComp);
            // If the base load has already failed, return at once. The three Kmk lists then keep
            // their previous contents.
            if (this.LoadMasterResult != null && this.LoadMasterResult.Status == BusinessStatus.Error)
            {
                return;
            }
            if (loadFixMaster)
            {
                // Runs only when fixed masters are requested. It passes the caller id and the
                // literal 1 as shown.
                var commonBuResult = CPBuFactory.Create().GetCommonBu(this.ClientInfo.CallerId, 1);
                if (commonBuResult.Status == BusinessStatus.Error)
                {
                    // Storing the failing result in LoadMasterResult passes the error to the
                    // caller. The return skips rebuilding the lists.
                    this.LoadMasterResult = commonBuResult;
                    return;
                }
                this.CommonBu = commonBuResult.Target;
            }
            // When KmkList is null the lists are not cleared, so they still hold whatever an
            // earlier load put in them.
            if (this.KmkList != null)
            {
                // Clearing first keeps repeated LoadMaster calls from adding the same Kmk twice.
                this.NormalKmkList.Clear();
                this.SyushiKmkList.Clear();
                this.CashFlowKmkList.Clear();

                this.KmkList.ForEach(kmk =>
                {
                    // 振替科目
                    if (kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可))
                    {
                        this.NormalKmkList.Add(kmk);
                    }
                    // 修仕振替科目
                    if (RelationalKmkTool.CanSetReferenceShikinKmk(this.XComp.Comp.ProductType, kmk))
                    {
                        this.SyushiKmkList.Add(kmk);
                    }
                    // 資金繰科目
                    if (RelationalKmkTool.CanSetReferenceCfDirectKmk(this.XComp.Comp.ProductType, kmk)
                        || RelationalKmkTool.CanSetReferenceCfIndirectKmk(this.XComp.Comp.ProductType, kmk))
                    {
                        this.CashFlowKmkList.Add(kmk);
                    }
                });
            }
        }

        /// <summary>
        /// 科目群を元に、検索条件で使用出来る科目の一覧を作成します。
        /// </summary>
        /// <param name="kmk">科目</param>
        /// <returns>使用可能な科目の一覧</returns>
        protected override bool IsSetKmkList(BEKmk kmk)
        {
            // Decides for one Kmk at a time. Npc and NpcKyodan widen the 仕訳使用可 rule with group
            // membership, NpcDokuji uses the flag alone, and any other product type throws.
            switch (this.XComp.Comp.ProductType)
            {
                case NpcProductType.Npc:
                    // Npc returns true in three cases: the Kmk has the 仕訳使用可 flag; it is in
                    // Nyushukkin_JixSeikyuKmk but in neither Nyushukkin_KamittyosenKmk nor
                    // Nyushukkin_KaijitoKmk; or it is in Nyushukkin_SeisyomenKmk but not in
                    // Nyushukkin_GenkinGoSendgetuKmk. For example, a Kmk without the flag that is
                    // in both JixSeikyu and Kaijito gives false.
                    return (kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可)
                        || (kmk.IsGroupType(NpcKmkAttributeGroupType.Nyushukkin_JixSeikyuKmk)
                            && (!kmk.IsGroupType(NpcKmkAttributeGroupType.Nyushukkin_KamittyosenKmk))
                            && (!kmk.IsGroupType(NpcKmkAttributeGroupType.Nyushukkin_KaijitoKmk)))
                        || (kmk.IsGroupType(NpcKmkAttributeGroupType.Nyushukkin_SeisyomenKmk)
                            && (!kmk.IsGroupType(NpcKmkAttributeGroupType.Nyushukkin_GenkinGoSendgetuKmk))));
                case NpcProductType.NpcKyodan:
                    // NpcKyodan returns true for the 仕訳使用可 flag, or for Kyo_NyushukinSeikyuKmk
                    // membership without Kyo_Kisankin_ChokinJikoKmk or
                    // Kyo_Zantei_KifuKoukenChou_SeidoKmk.
                    return
                        kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可)
                        || (kmk.IsGroupType(NpcKmkAttributeGroupType.Kyo_NyushukinSeikyuKmk)
                            && (!kmk.IsGroupType(NpcKmkAttributeGroupType.Kyo_Kisankin_ChokinJikoKmk))
                            && (!kmk.IsGroupType(NpcKmkAttributeGroupType.Kyo_Zantei_KifuKoukenChou_SeidoKmk)));
                case NpcProductType.NpcDokuji:
                    return kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可);
                default:
                    // An unexpected product type throws TormetoException instead of treating the
                    // Kmk as unusable.
                    throw new TormetoException("想定していない製品種別が渡されました。");
            }
        }

        /// <summary>
        /// 科目が資金繰（CF 間接法）の科目か
        /// </summary>
        /// <param name="kmkId">科目 ID</param>
        /// <returns>間接法の科目なら true</returns>
        public bool IsIndirectCashFlowKmk(int kmkId)
        {
            // GetKmk is called with true as its second argument. When it returns null the result
            // is false, so an id it cannot resolve is never treated as indirect.
            BEKmk kmk = this.JournalMasters.GetKmk(kmkId, true);
            return kmk != null && RelationalKmkTool.CanSetReferenceCfIndirectKmk(this.XComp.Comp.ProductType, kmk);
        }

        /// <summary>
        /// 科目属性検索条件（基本マスタ用）を取得します。
        /// </summary>
        /// <returns>科目属性検索条件（基本マスタ用）</returns>
        protected override BEKmkCondition GetkmkCondition()
        {
            // Builds the attribute condition for the base Kmk master load: no group level, the
            // company's default attribute pattern, cache allowed, and no wind lock or memo data.
            return new BEKmkCondition()
            {
                KmkGroupLevel = KmkGroupLevel.None,
                Pattern = this.Comp.DefaultKmkAttributePattern,
                ByCache = true,
                RequireWindLock = false,
                RequireMemo = false
            };
        }

        /// <summary>
        /// 補助検索条件（基本マスタ用）を取得します。
        /// </summary>
        /// <returns>補助検索条件（基本マスタ用）</returns>
        protected override BEHojoCondition GetHojoCondition()
        {
            // Hojo masters are also read from cache and without memo data.
            return new BEHojoCondition()
            {
                ByCache = true,
                RequireMemo = false
            };
        }

        #endregion 基本マスタ取得

        #region 機能

        /// <summary>
        /// 伝票をロックします。
        /// </summary>
        /// <param name="entity">伝票</param>
        /// <returns>成否</returns>
        /// <remarks>
        /// <para>データ取得に失敗した時はエラー表示します。</para>
        /// <para>「未承認」「不承認」以外の状態の時は入力情報を非活性にし、「登録」「修正」「削除」ボタンを非表示にした上で状態メッセージを表示し、ロック解除します。</para>
        /// </remarks>
        protected override bool LockCore(BEInputSlip entity)
        {
            // 情報取得
            var result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, entity.Header.Id, true, false);
            // 取得失敗エラー
            if (result.Status == BusinessStatus.Error)
            {
                // The slip above is fetched with true as the third argument. In the report path, a
                // lock error leads to a retry with false ("ロック機能無しで取得"). If the fetch fails, the
                // error is shown over the form and false reports that no lock was taken.
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return false;
            }

            // 仕訳状態が「修正・削除」によっても「仲間無」に戻されていない場合
            if (result.Target.SlipState != SlipState.AnotherInputProgram)
            {
                // ExclusiveRecord is replaced only when the slip is not in AnotherInputProgram
                // state. In that state the previous record is kept.
                this.ExclusiveRecord = result.ExclusiveRecord;
            }

            switch (result.Target.SlipState)
            {
                // Only a Modifiable slip keeps its lock. The controls are enabled and the fetched
                // slip becomes the active entity.
                case SlipState.Modifiable:
                    this.MainForm.ChangeControlsEnabled(true);
                    this.UpdateActiveEntity(result.Target, result.Target.SlipState);
                    return true;
                // Any other state shows the slip read-only. The header label is set before the
                // controls are disabled, and the lock is released before returning false.
                default:
                    // ここでラベルテキストを表示しないとコントロールのロックがされない
                    this.SetHeaderLabelText(result.Target.SlipState);
                    // コントロール非活性化
                    this.MainForm.ChangeControlsEnabled(false);
                    // 有効データを設定
                    this.UpdateActiveEntity(result.Target, result.Target.SlipState);
                    this.Unlock();
                    return false;
            }
        }

        /// <summary>
        /// 登録処理を行います。
        /// </summary>
        /// <param name="isShowMessage">登録確認メッセージを表示するかどうか。 </param>
        /// <returns>成否。</returns>
        /// <remarks>
        /// <para>登録に失敗した時はエラー表示します。</para>
        /// <para>次伝票番号を表示します。</para>
        /// <para>報告書から起動されていた時は報告書に更新処理を知らせ、画面を閉じます。</para>
        /// </remarks>
        protected override bool Create(bool isShowMessage)
        {
            // 基底メソッド呼出
            if (!base.Create(isShowMessage))
            {
                // If the base check rejects the create, nothing is sent to the server and the
                // cursor is never changed.
                return false;
            }

            // カーソルを砂時計に変更
            var cursor = this.MainForm.Cursor;
            // The cursor saved above is restored in finally, so every return path below, including
            // errors and closing the form, puts it back.
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                // 伝票番号が変化したかどうかをシステムに教えます
                this.ModifiedEntity.ChangeJournalNumber = (this.ModifiedEntity.Header.Number == this.JournalNumberOriginal) ? false : true;
                // ChangeJournalNumber is set on the line above, true when the entered number
                // differs from JournalNumberOriginal, so the server learns whether the user
                // changed it.
                var createResult = CPJournalFactory.Create().Create(this.ClientInfo.CallerId, this.ModifiedEntity);

                // 登録失敗
                if (createResult.Status == BusinessStatus.Error)
                {
                    // On failure the edited slip stays on screen and the error is shown over the
                    // form.
                    TormetoBusinessErrorBox.Show(this.MainForm, createResult, this.MainForm.ProgramName);
                    return false;
                }

                // 初期値取得
                var initialEntity = this.CreateInitialEntity();
                // 次伝票番号表示（次から登録する伝票番号を登録成功後の初期値としたい為、実データは「CreateInitialEntity()」で取得したものを使用。）
                this.UpdateActiveEntity(initialEntity, initialEntity.SlipState);

                // After a successful create, the screen is reset to a fresh initial slip, which
                // shows the next number. This branch then reports the number just saved.
                if (this.AutoNumberMode)
                {
                    // Math.Log10(99999) is about 4.99999, and Convert.ToInt32 rounds it to 5. So
                    // the saved number is passed to PadLeftSpace with width 5; for example, 123 is
                    // passed as "123" with width 5.
                    string beforeNumber = createResult.Target.Header.Number.ToString().PadLeftSpace(Convert.ToInt32(Math.Log10(99999d)));
                    this.MainForm.SetHeaderLabelInfoMessage("前回登録伝票番号 [" + beforeNumber + "]");
                }

                // 報告書から起動されていた場合は、処理成功を報告書に知らせる。
                if (this.IsLaunchedByReport)
                {
                    // 成功した入力情報
                    var cloneEntity = createResult.Target.Clone();
                    // 報告書に渡すインスタンスを生成
                    this.ClientInfo.UpdateMultipleClients(new string[] { this.LaunchedByReportProgramId }, cloneEntity);
                    // 画面を閉じる
                    this.MainForm.Close();
                    // Report-launched screens send a clone of the saved slip to
                    // LaunchedByReportProgramId through UpdateMultipleClients and then close.
                    return true;
                }
                return true;
            }
            finally
            {
                // カーソルを元に戻す
                this.MainForm.Cursor = cursor;
            }
        }

        /// <summary>
        /// 変更処理を行います。
        /// </summary>
        /// <param name="isShowMessage">変更確認メッセージを表示するかどうか。 </param>
        /// <remarks>
        /// <para>変更に失敗した時はエラー表示します。</para>
        /// <para>報告書から起動されていた時は報告書に更新処理を知らせ、画面を閉じます。</para>
        /// </remarks>
        protected override bool Modify(bool isShowMessage)
        {
            // 基底メソッド呼出
            if (!base.Modify(isShowMessage))
            {
                // If the base check rejects the modify, nothing is sent and the cursor is left
                // alone.
                return false;
            }

            // カーソルを砂時計に変更
            var cursor = this.MainForm.Cursor;
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                // 現在検索対象となっている伝票情報が変更されていなければ処理しない。
                if (this.SelectedEntity.Equals(this.ModifiedEntity))
                {
                    // If SelectedEntity equals ModifiedEntity, no request is sent. The lock is
                    // kept and true is returned.
                    return true;
                }

                // The third argument passed to Modify is true.
                var modifyResult = CPJournalFactory.Create().Modify(this.ClientInfo.CallerId, this.ModifiedEntity, true);

                // 変更失敗
                if (modifyResult.Status == BusinessStatus.Error)
                {
                    // On failure the lock and the edited slip stay as they are.
                    TormetoBusinessErrorBox.Show(this.MainForm, modifyResult, this.MainForm.ProgramName);
                    return false;
                }
                // After a successful modify, the old lock is released and a new one is taken on
                // the returned slip. Lock runs LockCore through the base, which may disable the
                // controls when the new state is not Modifiable.
                this.Unlock();

                // 変更後の対象データを引き継いで更にロックを行い、そのロックが失敗していれば照会状態にします。
                if (!this.Lock(modifyResult.Target))
                {
                    // If relocking fails the screen drops to the refer state.
                    this.MainForm.ChangeReferState();
                }

                // The returned slip is made active again here, whether or not the relock
                // succeeded.
                this.UpdateActiveEntity(modifyResult.Target, modifyResult.Target.SlipState);

                // 報告書から起動されていた場合は、処理成功を報告書に知らせる。
                if (this.IsLaunchedByReport)
                {
                    // 成功した入力情報
                    var cloneEntity = modifyResult.Target.Clone();
                    // 報告書に渡すインスタンスを生成
                    this.ClientInfo.UpdateMultipleClients(new[] { this.LaunchedByReportProgramId }, cloneEntity);

                    // 画面を閉じる
                    this.MainForm.Close();
                    // Report-launched screens receive a clone of the modified slip, then the form
                    // closes.
                    return true;
                }
                return true;
            }
            finally
            {
                // カーソルを元に戻す
                this.MainForm.Cursor = cursor;
            }
        }

        /// <summary>
        /// 削除処理を行います。
        /// </summary>
        /// <remarks>
        /// <para>削除に失敗した時はエラー表示します。</para>
        /// <para>削除成功したら「修正・削除」のメッセージを「削除」状態で表示し、入力情報を非活性にします。</para>
        /// <para>報告書から起動されていた時は報告書に更新処理を知らせ、画面を閉じます。</para>
        /// </remarks>
        protected override bool Erase()
        {
            // If the base check rejects the erase, nothing is sent.
            if (!base.Erase())
            {
                return false;
            }

            // カーソルを砂時計に変更
            var cursor = this.MainForm.Cursor;
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                // フォーム上の情報でエンティティを復元
                var clone = new BEInputSlip();
                // The form values are copied into a new entity before the erase, because this copy
                // is what stays on screen once the slip is gone.
                this.MainForm.RetrieveFormItemValues(clone);

                // The erase request sends SelectedEntity, the slip as last loaded, not the form
                // values.
                var eraseResult = CPJournalFactory.Create().Erase(this.ClientInfo.CallerId, this.SelectedEntity);

                // 削除失敗
                if (eraseResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, eraseResult, this.MainForm.ProgramName);
                    return false;
                }
                // After a successful erase, the screen switches to refer state and shows the form
                // copy marked Deleted.
                this.MainForm.ChangeReferState();
                clone.SlipState = SlipState.Deleted;
                // UpdateActiveEntity also overwrites the copy's header state according to the
                // approval mode.
                this.UpdateActiveEntity(clone, SlipState.Deleted);

                // ここで状態エラーメッセージを表示しないと「削除」状態のメッセージが表示されない
                this.MainForm.SetHeaderLabelInfoMessage("この" + this.MasterName + "は修正または削除されています");

                // 削除完了したらコントロール非活性化
                this.MainForm.ChangeControlsEnabled(false);

                // 報告書から起動されていた場合は、処理成功を報告書に知らせる。
                if (this.IsLaunchedByReport)
                {
                    // 成功した入力情報
                    var cloneEntity = this.SelectedEntity.Clone();

                    // 報告書に渡すインスタンスを生成
                    this.ClientInfo.UpdateMultipleClients(new[] { this.LaunchedByReportProgramId }, cloneEntity);

                    // 画面を閉じる
                    this.MainForm.Close();
                    // The report is sent a clone of SelectedEntity rather than the form copy.
                    return true;
                }
                return true;
            }
            finally
            {
                // カーソルを元に戻す
                this.MainForm.Cursor = cursor;
            }
        }

        /// <summary>
        /// データを再取得し、画面に再表示します。
        /// </summary>
        public override bool Refresh()
        {
            if (base.Refresh())
            {
                // 編集済のデータを引き継ぐ
                var keptEntity = this.ModifiedEntity.Clone();
                // Form values are laid over a clone of ModifiedEntity, so edits not yet saved
                // survive the base reload.
                this.MainForm.RetrieveFormItemValues(keptEntity);
                // A second clone is passed on, so the form does not share the kept instance.
                this.InitializeMainForm(keptEntity.Clone());
                return true;
            }
            return false;
        }

        /// <summary>
        /// （金額）外税込+消費税--->外税込+消費税に変換した金額リストを取得します。
        /// </summary>
        /// <param name="displayEntityList">画面表示エンティティ。</param>
        /// <param name="taxCalcMode">税計算区分</param>
        /// <param name="cfPaperType">資金繰表の種類</param>
        /// <returns>変換後の伝票明細リスト</returns>
        internal List<BEInputSlipData> CalculateOutput(List<A270DisplayEntity> displayEntityList, TaxCalcMode taxCalcMode, CfPaperType cfPaperType)
        {
            List<BEInputSlipData> calculatedList = null;

            // The calculation, and any messages it raises, run inside WaitCursorScope.
            // calculatedList holds whatever the action assigned, or null if it assigned nothing.
            this.MainForm.WaitCursorScope(() =>
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                // CalculateTool works from the currently loaded Kmk, Hojo and tax class masters.
                // It also takes the CF paper type and the product type.
                var calculateTool = new CalculateTool(this.KmkList, this.HojoList, this.TaxClassList, cfPaperType, this.Comp.ProductType);

                // 資金繰モードに変更後、初めての「再計算」、「消費税切替」だと正しく再計算できないため、
                // 資金繰モードの場合は「外税込+消費税」(ShikinCf)で計算をします。
                calculatedList = calculateTool.CreateShikinReplace(displayEntityList, taxCalcMode);
                // Each of the two flags shows its own information message, so a single run can
                // show both, one after the other.
                if (calculateTool.IsKmkLocked)
                {
                    TormetoMessageBox.ShowInformation(this.MainForm, MessageDefine.LockedKmkInformationMessage, this.MainForm.ProgramName);
                }
                if (calculateTool.IsAdjustMoney)
                {
                    TormetoMessageBox.ShowInformation(this.MainForm, MessageDefine.AdjustMoneyInformationMessage, this.MainForm.ProgramName);
                }
            });

            return calculatedList;
        }

        #region 検索関連

        /// <summary>
        /// 摘要を検索します。
        /// </summary>
        public void SearchTrade()
        {
            // 検索条件の設定
            var condition = new ConditionData();
            // Only Mgr entries whose MgrLockType is None are offered in the search condition.
            condition.Comp = this.XComp.Comp;
            condition.MgrList.AddRange(this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            condition.MonthRangeList.AddRange(this.XComp.MonthRanges);

            var data = new FindConditionEx()
            {
                ConditionData = condition
            };

            // The dialog starts from the Mgr of the last search. A stored Mgr id of 0 falls back
            // to the screen's own MgrId.
            data.MgrCondition.MgrId = this.SearchCondition.MgrId;
            // ユーザ情報の初期値は部門指定無しにして帰ってくる。
            // 検索画面は入力画面と同じ部門。
            if (data.MgrCondition.MgrId == 0)
            {
                data.MgrCondition.MgrId = this.MgrId;
            }

            // Index 0 and index 1 of each collection are the from and to bounds. OnBeginSerch
            // writes them back, so the dialog reopens with the last ranges used.
            data.CalcDateFrom = this.SearchCondition.DateCollection[0];
            data.CalcDateTo = this.SearchCondition.DateCollection[1];
            data.JournalNumFrom = this.SearchCondition.NumberCollection[0];
            data.JournalNumTo = this.SearchCondition.NumberCollection[1];

            // The previous dialog is disposed before a new one is created. Its handler is not
            // detached first.
            if (this.m_SearchDialog != null)
            {
                this.m_SearchDialog.Dispose();
            }
            // The second argument is true unless the company's BuManageMode is NotManage.
            // OnBeginSerch shows Bu columns under the same condition.
            this.m_SearchDialog = new SearchDialogWithResult(this.ClientInfo, this.XComp.Comp.BuManageMode != BuManageMode.NotManage);

            // 検索条件セット
            this.m_SearchDialog.BindingEntity = data;

            // イベントハンドラ関連付け
            this.m_SearchDialog.OnBeginSerch += SearchDialogWithResult_OnBeginSerch;

            // OK means the user chose a row. SelectedJournalHeaderId identifies the slip to open.
            if (m_SearchDialog.ShowDialog(this.MainForm) == DialogResult.OK)
            {
                // リスト表示結果
                int selectedHeaderId = this.m_SearchDialog.SelectedJournalHeaderId;

                // 情報取得
                var result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, selectedHeaderId, false, false);

                // 万一、取得エラーなら
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                    // On a fetch error, or if UnLockCore fails, the current slip and its lock stay
                    // unchanged.
                    return;
                }

                if (!this.UnLockCore())
                {
                    return;
                }

                // 既存データを元に画面を表示
                this.IsSearchModeOn = true;
                // Turns search mode on and shows the slip in refer state. Only a Modifiable slip
                // gets enabled controls; any other state gets its header label and disabled
                // controls.
                this.MainForm.ChangeReferState();

                switch (result.Target.SlipState)
                {
                    case SlipState.Modifiable:
                        this.MainForm.ChangeControlsEnabled(true);
                        break;
                    default:
                        this.SetHeaderLabelText(result.Target.SlipState);
                        this.MainForm.ChangeControlsEnabled(false);
                        break;
                }

                this.UpdateActiveEntity(result.Target, result.Target.SlipState);
            }
            else
            {
                // 検索処理キャンセルの場合、摘要フォーカス前に戻す。
                if ((this.State == JournalClientState.Select) || (this.State == JournalClientState.Init))
                {
                    // On cancel, focus is restored only in the Select and Init states. In other
                    // states it is left where it is.
                    this.MainForm.RestoreLastFocus();
                }
            }
        }

        /// <summary>
        /// 検索状態を終了させます。
        /// </summary>
        public override void EndSearch()
        {
            base.EndSearch();

            // The screen returns to new-entry state with a fresh initial slip. The existing
            // Japanese comment notes that this keeps the state label.
            this.MainForm.ChangeNewState();
            var initialEntity = this.CreateInitialEntity();

            // 状態ラベル表示するため初期値クリアしない
            this.UpdateActiveEntity(initialEntity, initialEntity.SlipState);
        }

        #endregion 検索関連

        #endregion 機能

        #region その他メソッド

        /// <summary>
        /// 各種初期値を設定します。
        /// </summary>
        /// <returns>作成したエンティティ。</returns>
        public override BEInputSlip CreateInitialEntity()
        {
            // Starts from the base initial slip and fills in this screen's defaults.
            BEInputSlip entity = base.CreateInitialEntity();

            // 現金出納帳入力可(DB設定会社、法人取引有)仕様に伴い、端数計算情報は後にポジションが
            // 切替わるため、ここでは端数計算情報はセットせずにOriginalに元々保持している情報をセットする。
            entity.TaxOrgMoneyCalcedByAs = false;

            // 初期値は「未承認」もしくは「承認」
            if (this.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                // 伝票承認機能有＝未承認
                entity.Header.State = JournalState.Temporary;
            }
            else
            {
                // 伝票承認機能無＝承認
                entity.Header.State = JournalState.Registered;
            }

            // The Mgr comes from the logged-on user, the date from DefaultDate as computed by
            // InitDefaultDate, and the input program class is Genkin.
            entity.Header.MgrId = this.LogOnUser.InitMgrId; // 初期表示部門
            entity.Header.Date = this.DefaultDate; //初期表示日付
            entity.Header.InputProgramClass = InputProgramClass.Genkin; // 入力元プログラム：現金出納帳入力

            return entity;
        }

        /// <summary>
        /// 処理対象の伝票を更新します。
        /// </summary>
        /// <param name="activeEntity">処理対象エンティティ。</param>
        /// <param name="slipState">伝票状態。</param>
        public override void UpdateActiveEntity(BEInputSlip activeEntity, SlipState slipState)
        {
            // 現金出納帳入力可(DB設定会社、法人取引有)仕様に伴い、端数計算情報は後にポジションが
            // 切替わるため、ここでは端数計算情報はセットせずにOriginalに元々保持している情報をセットする。
            activeEntity.TaxOrgMoneyCalcedByAs = false;

            // 初期値は「未承認」もしくは「承認」
            if (this.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                // 伝票承認機能有＝未承認
                activeEntity.Header.State = JournalState.Temporary;
            }
            else
            {
                // 伝票承認機能無＝承認
                activeEntity.Header.State = JournalState.Registered;
            }

            // This changes the passed entity itself. TaxOrgMoneyCalcedByAs and Header.State are
            // overwritten before the base stores it, so even a slip loaded with another state is
            // stored with the approval-mode state.
            base.UpdateActiveEntity(activeEntity, slipState);

            // JournalNumber tracks the number of whatever slip was made active last.
            this.JournalNumber = activeEntity.Header.Number;
        }

        /// <summary>
        /// 入力情報が変更されたか判定を行います。
        /// </summary>
        /// <returns>入力情報が変更された場合はtrue。</returns>
        public override bool CheckInputChanged()
        {
            // When not editing, the answer is always false and the form is not read.
            if (!this.IsEditing)
            {
                return false;
            }

            // This is a side effect: ModifiedEntity is refreshed from the form before the
            // comparison.
            this.MainForm.RetrieveFormItemValues(this.ModifiedEntity);

            // 部門が一致していない
            if (this.SelectedEntity.Header.MgrId != this.ModifiedEntity.Header.MgrId)
            {
                // The header is compared first on Mgr, then date, then number. The first
                // difference returns true.
                return true;
            }
            // 日付が一致していない
            if (this.SelectedEntity.Header.Date != this.ModifiedEntity.Header.Date)
            {
                return true;
            }
            // 番号が一致していない
            if (this.SelectedEntity.Header.Number != this.ModifiedEntity.Header.Number)
            {
                return true;
            }
            // 伝票明細数が一致していない
            if (this.SelectedEntity.DataList.Count != this.ModifiedEntity.DataList.Count)
            {
                // A count mismatch returns here. It also guarantees that the row index below stays
                // within range.
                return true;
            }

            // 伝票明細情報が変更されているか
            int j = 0;
            // Find walks the SelectedEntity rows in order. j moves on only after a row matches, so
            // it stays aligned with the same position in ModifiedEntity. Find stops at the first
            // row that differs and returns it. For example, with 3 rows and a different DrMoney in
            // row 2: row 1 matches and j becomes 1, then row 2 differs and Find returns it, giving
            // true.
            if (this.SelectedEntity.DataList.Find(target =>
            {
                if (target.DrKmkId != this.ModifiedEntity.DataList[j].DrKmkId)
                {
                    return true;
                }
                if (target.CrKmkId != this.ModifiedEntity.DataList[j].CrKmkId)
                {
                    return true;
                }
                if (target.DrHojoId != this.ModifiedEntity.DataList[j].DrHojoId)
                {
                    return true;
                }
                if (target.CrHojoId != this.ModifiedEntity.DataList[j].CrHojoId)
                {
                    return true;
                }
                if (target.DrShoId != this.ModifiedEntity.DataList[j].DrShoId)
                {
                    return true;
                }
                if (target.CrShoId != this.ModifiedEntity.DataList[j].CrShoId)
                {
                    return true;
                }
                if (target.DrBuId != this.ModifiedEntity.DataList[j].DrBuId)
                {
                    return true;
                }
                if (target.CrBuId != this.ModifiedEntity.DataList[j].CrBuId)
                {
                    return true;
                }
                if (target.DrTaxClassId != this.ModifiedEntity.DataList[j].DrTaxClassId)
                {
                    return true;
                }
                if (target.CrTaxClassId != this.ModifiedEntity.DataList[j].CrTaxClassId)
                {
                    return true;
                }
                if (target.DrMoney != this.ModifiedEntity.DataList[j].DrMoney)
                {
                    return true;
                }
                if (target.CrMoney != this.ModifiedEntity.DataList[j].CrMoney)
                {
                    return true;
                }
                if (target.DrTaxMoney != this.ModifiedEntity.DataList[j].DrTaxMoney)
                {
                    return true;
                }
                if (target.CrTaxMoney != this.ModifiedEntity.DataList[j].CrTaxMoney)
                {
                    return true;
                }
                if (target.DrTaxOrgMoney != this.ModifiedEntity.DataList[j].DrTaxOrgMoney)
                {
                    return true;
                }
                if (target.CrTaxOrgMoney != this.ModifiedEntity.DataList[j].CrTaxOrgMoney)
                {
                    return true;
                }
                if (target.DrTaxCalcMode != this.ModifiedEntity.DataList[j].DrTaxCalcMode)
                {
                    return true;
                }
                if (target.CrTaxCalcMode != this.ModifiedEntity.DataList[j].CrTaxCalcMode)
                {
                    return true;
                }
                if (target.Summary != this.ModifiedEntity.DataList[j].Summary)
                {
                    return true;
                }
                // Reached only when all 19 compared fields match. Fields outside this set never
                // count as changes.
                j++;
                return false;
            }) != null)
            {
                return true;
            }
            // Equal headers with zero rows on both sides give false.
            return false;
        }

        /// <summary>
        /// 検索条件を初期化します。
        /// </summary>
        public override void InitSearchCondition()
        {
            // The base condition is extended to this screen's input program class.
            base.InitSearchCondition();

            // 入力元プログラム：現金出納帳入力
            this.SearchCondition.InputProgramClass = InputProgramClass.Genkin;

            // 金額条件を金額の全範囲にセットします。
            this.SearchCondition.MoneyCollection.Clear();
            // The money condition is reset to IsBetween these two bounds, replacing any earlier
            // values.
            this.SearchCondition.MoneyCollection.Add(-99999999999m);
            this.SearchCondition.MoneyCollection.Add(999999999999m);
            this.SearchCondition.MoneyOperator = WhereQueryOperator.IsBetween;
        }

        #region イベントハンドラ

        /// <summary>
        /// 「摘要入力検索」画面にて検索ボタンクリック時に発生するイベントを受信します。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void SearchDialogWithResult_OnBeginSerch(object sender, OnBeginSerchEventArgs e)
        {
            // 画面保持値を保持。
            this.SearchCondition.DateCollection[0] = e.FindCondition.CalcDateFrom;
            // The dialog's ranges and Mgr are copied into SearchCondition before querying.
            // SearchTrade reads them back the next time it opens the dialog.
            this.SearchCondition.DateCollection[1] = e.FindCondition.CalcDateTo;
            this.SearchCondition.NumberCollection[0] = e.FindCondition.JournalNumFrom;
            this.SearchCondition.NumberCollection[1] = e.FindCondition.JournalNumTo;
            this.SearchCondition.MgrId = e.FindCondition.MgrCondition.MgrId;

            // 部門が未設定の状態で検索するとき、部門の未設定も検索条件に含まれていなければならない。
            if (e.FindCondition.MgrCondition.MgrId == 0)
            {
                // A Mgr id of 0 searches with IsNull; any other id searches with IsEqual on that
                // id.
                this.SearchCondition.MgrIdOperator = WhereQueryOperator.IsNull;
            }
            else
            {
                this.SearchCondition.MgrIdOperator = WhereQueryOperator.IsEqual;
            }

            // 情報取得
            var result = CPJournalFactory.Create().Find_Trade(this.ClientInfo.CallerId, this.SearchCondition);

            // 取得成功
            if (result.Status == BusinessStatus.Success)
            {
                int count = 0;
                // Rows whose Bu or Mgr lock type is not None are skipped without notice.
                result.Target.ForEach(target =>
                {

                    // 部 部門 マスタが使用不可でないとき
                    if (target.BuLockType == MasterLockType.None && target.MgrLockType == MasterLockType.None)
                    {

                        // 年月日
                        string sDate = (this.XComp.Comp.KoyomiMode == KoyomiMode.Seireki) ? target.Date.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") : target.Date.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");

                        // 部門
                        var mgr = this.MgrList.Find(m => m.Id == target.MgrId);

                        // 部 <- マスタ検索結果から取得(検索結果では削除マスタまで取得してくれるので名称取得可能))
                        var bu = this.JournalMasters.GetBu(target.BuId, false);

                        // A row is listed only if its Mgr is found in MgrList and, when Bu is
                        // managed, its Bu is found by GetBu with false as its second argument.
                        BusinessStatus flagBuSituation = BusinessStatus.Success;

                        // 事業所が使用可能かどうか
                        if (this.Comp.BuManageMode != BuManageMode.NotManage && bu == null)
                        {
                            flagBuSituation = BusinessStatus.Error;
                        }

                        // 部門が使用可能かどうか
                        if (mgr == null)
                        {
                            flagBuSituation = BusinessStatus.Error;
                        }

                        // 部門/部が使用可能ならリスト作成
                        if (flagBuSituation == BusinessStatus.Success)
                        {
                            ListViewResultSortItem sortItem;
                            // Without Bu management the row has three columns (date, number, Mgr
                            // name). With it the row has five, adding Bu code and name. The sort
                            // item carries the same values.
                            if (this.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                            {
                                sortItem = new ListViewResultSortItem(target.Date, target.Number, mgr.Name, string.Empty, string.Empty);
                                this.m_SearchDialog.AddSearchResultListItem(
                                    new[] { sDate, target.Number.ToString(), mgr.Name },
                                    new JournalSearchResultInfo(target.Id, sortItem));
                            }
                            else
                            {
                                sortItem = new ListViewResultSortItem(target.Date, target.Number, mgr.Name, bu.Code, bu.Name);
                                this.m_SearchDialog.AddSearchResultListItem(
                                    new[] { sDate, target.Number.ToString(), mgr.Name, bu.Code, bu.Name },
                                    new JournalSearchResultInfo(target.Id, sortItem));
                            }
                            // count includes only rows actually added to the dialog.
                            count++;
                        }
                    }
                });
                if (count == 0)
                {
                    // When nothing was listed, whether because nothing matched or because every
                    // row was skipped, an information message is shown over the dialog.
                    TormetoMessageBox.ShowInformation(this.m_SearchDialog, "条件にあったデータはありません。", this.m_SearchDialog.Text);
                }
            }
            else
            {
                // A failed query shows its error over the dialog, not over the main form.
                TormetoBusinessErrorBox.Show(this.m_SearchDialog, result, this.MainForm.ProgramName);
            }
        }

        #endregion

        public void Close()
        {
            // Close only disposes the controller, which releases the search dialog; it does not
            // close MainForm.
            this.Dispose();
        }

        #endregion その他メソッド

        #region 初期化メソッド

        /// <summary>
        /// 入力日付の初期値を決定します。
        /// </summary>
        /// <remarks>
        /// <para>業務処理日付、現金出納帳入力可能日付から入力日付の初期値を決定します。</para>
        /// <para>起動時の業務処理日付、前回入力日付は現在日から決定します。</para>
        /// <para>処理抽出日付を自動調整します。</para>
        /// </remarks>
        protected override void InitDefaultDate()
        {
            // 前回入力日付 ＝ 現在日 （自動調整）
            IntDate defaultDate = ClTool.AdjustRestrictDate(IntDate.Today, this.LogOnUser);
            // 前回入力日付 ＞ 入力制限日付
            if (defaultDate <= this.XComp.Comp.JournalLockDate)
            {
                // A date on or before JournalLockDate moves to the day after it.
                defaultDate = this.XComp.Comp.JournalLockDate.AddDays(1);
            }

            // 前回入力日付 ＜ 処理抽出開始日
            if (defaultDate < this.XComp.Comp.StartDate)
            {
                // The date is then clamped to StartDate through EndDate. This clamp runs last, so
                // it overrides the lock-date step. For example, with a lock date of 3/31 and an
                // EndDate of 3/31, the date first becomes 4/1 and is then set back to 3/31.
                defaultDate = this.XComp.Comp.StartDate;
            }
            // 前回入力日付 ＞ 処理抽出終了日
            else if (defaultDate > this.XComp.Comp.EndDate)
            {
                defaultDate = this.XComp.Comp.EndDate;
            }

            this.DefaultDate = defaultDate;
        }

        #endregion 初期化メソッド

        #region 起動パターン別初期化

        /// <summary>
        /// クライアント起動パターンごとの初期化処理。
        /// </summary>
        protected override void InitializeLaunchedByClient()
        {
            // 報告書から起動パターンの初期化処理
            if (this.IsLaunchedByReport)
            {
                // 引数が伝票情報だったら。
                var kickInfoJournal = this.ClientInfo.InvocationState as KickInfoJournal;
                // Only a report launch whose InvocationState is a KickInfoJournal is handled.
                // Every other launch leaves initialization to the base.
                if (kickInfoJournal != null)
                {
                    // 検索モードをONに画面制御します。
                    this.IsSearchModeOn = true;
                    InitializeLaunchedByClient_LaunchedByReport(kickInfoJournal);
                }
            }
        }

        /// <summary>
        /// 報告書から起動パターンの初期化処理。
        /// </summary>
        /// <remarks>
        /// 報告書から起動したときは、起動時の部門で設定した部門条件からの最終伝票にかかわらず
        /// 「報告書の対象伝票」が常に最初に表示されます。
        /// </remarks>
        private void InitializeLaunchedByClient_LaunchedByReport(KickInfoJournal kickInfoJournal)
        {
            // フォーカスは設けない
            this.MainForm.IsFocusFirstByShown = false;

            // isOnlyReference becomes true only when the locked fetch fails with a lock error. It
            // later keeps a Modifiable slip read-only.
            bool isOnlyReference = false;
            // 情報取得
            var result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, true, false);
            // ロック取得失敗
            if (result.Status == BusinessStatus.Error)
            {
                // その他の業務エラーならこの時点で終了
                if (result.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.Business, "BCJNL"))
                {
                    // A business error with the "BCJNL" key closes the form without a message.
                    this.MainForm.Close();
                    return;
                }

                // ロック取得失敗
                if (result.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.Lock, "BCJNL"))
                {
                    // Any error other than that business error falls through to a retry without
                    // the lock. Only a lock error marks the slip as reference-only.
                    isOnlyReference = true;
                }
                // ロック機能無しで取得
                result = CPJournalFactory.Create().Get(this.ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, false, false);
                if (result.Status == BusinessStatus.Error)
                {
                    // If even the unlocked fetch fails, the error is shown and the form closes.
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                    this.MainForm.Close();
                    return;
                }
            }

            var entity = result.Target;

            // 仕訳状態が「修正・削除」によっても「仲間無」に戻されていない場合
            if (result.Target.SlipState != SlipState.AnotherInputProgram)
            {
                // As in LockCore, the exclusive record is kept unless the slip is in
                // AnotherInputProgram state.
                this.ExclusiveRecord = result.ExclusiveRecord;
            }

            this.UpdateActiveEntity(entity, entity.SlipState);
            // A slip that is not Modifiable is shown disabled in refer state with its label, and
            // any lock is released.
            if (entity.SlipState != SlipState.Modifiable)
            {
                this.MainForm.ChangeControlsEnabled(false);
                this.MainForm.ChangeReferState();
                // ここでコントロールの活性制御をしないとラベルの表示がされない
                this.SetHeaderLabelText(entity.SlipState);
                this.Unlock();
            }
            else
            {
                // A Modifiable slip that could not be locked stays in refer state with no focus
                // set, since IsFocusFirstByShown was turned off above.
                if (isOnlyReference)
                {
                    this.MainForm.ChangeReferState();
                    return;
                }
                // Only a locked, Modifiable slip enters modify state and receives first focus.
                this.MainForm.ChangeModifyState();
                this.MainForm.FocusFirst();
            }
        }

        #endregion 起動パターン別初期化

        #region Dispose

        ~Controller()
        {
            // The finalizer passes false, so it only marks the controller disposed and never
            // touches the dialog.
            this.Dispose(false);
        }

        #region IDisposable メンバ

        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit dispose the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                // The dialog is disposed only on an explicit dispose, and only if it is neither
                // disposing nor already disposed. In that case the field is also cleared.
                if (disposing && this.m_SearchDialog != null)
                {
                    if (!this.m_SearchDialog.Disposing && !this.m_SearchDialog.IsDisposed)
                    {
                        this.m_SearchDialog.Dispose();
                        this.m_SearchDialog = null;
                    }
                }
            }
            // The flag is set even when nothing was released, so a second call does nothing.
            this.m_Disposed = true;
        }

        #endregion

        #endregion Dispose
    }
}
