/*
 * Runs the input dialog for allocation patterns (BEAllocationPattern) on top of a generic entity
 * input controller. It overrides the create, modify, erase, code-change, lock, unlock and refresh
 * hooks, and sends each request through a proxy from CPAllocationPatternFactory; when the result
 * is an error it shows the error on the form and returns false. Master lists and the Masters
 * lookup are set from outside through properties. They are used to drop or flag sources and
 * destinations that point at missing or locked masters, to build filtered lists for conditions and
 * reference popups, and to sort sources. LockCore stores an exclusive record that UnlockCore later
 * releases. A separate pattern list, kept only when the collation is not accent-insensitive, is
 * updated after successful creates, modifies, code changes and erases so that case-differing code
 * checks see current codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.UITools;

using TORMETO.Acc.Client.Journal.A280;
namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 入力ダイアログのコントローラクラス
    /// </summary>
    public class InputController : EntityInputController<BEAllocationPattern>
    {
        #region メンバ変数
        // InputForm
        private InputForm m_InputForm;
        /// <summary>
        /// Exclusive record returned by the locking Get in LockCore. UnlockCore returns true
        /// without calling the server while this is null, so a lock must have succeeded before an
        /// unlock can release anything.
        /// </summary>
        private BEExclusiveRecord m_BEExclusiveRecord = null;
        #endregion

        #region プロパティ
        //追加分
        public Masters Masters { get; set; }
        /// <summary>
        /// Company settings that supply the Bu manage mode, the Kmk and Hojo code lengths and the
        /// product type. Most methods here dereference it directly, so it must be set before
        /// locking, validating or building messages; only IsShowBu checks it for null.
        /// </summary>
        internal BEComp Comp { get; set; }
        /// <summary>
        /// Only InitMgrId is read; it becomes the Mgr of every source built by CreateDefaultEntity
        /// and selects that source's common Bu.
        /// </summary>
        internal BEAreaUser AreaUser { get; set; }
        /// <summary>
        /// Filtered to unlocked entries (BuLockType None) for conditions, reference popups and the
        /// batch setting, and never changed here.
        /// </summary>
        internal List<BEBu> BuList { get; set; }
        /// <summary>
        /// Passed with HojoList and TaxClassList to AllocationSourceCompare when sources are
        /// sorted; the batch-setting condition uses KmkList and HojoList unfiltered.
        /// </summary>
        internal List<BEKmk> KmkList { get; set; }
        internal List<BEHojoSimple> HojoList { get; set; }
        internal List<BEMgr> MgrList { get; set; }
        internal List<BERem> RemList { get; set; }
        internal List<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }
        /// <summary>
        /// Replaced with the list passed to ActiveInputFormByLaunched each time the dialog is
        /// opened from a client.
        /// </summary>
        internal List<BEAllocationPattern> AllocationPatternList { get; set; }
        internal List<BEPaperTitle> PaperTitleList { get; set; }
        internal List<BEAllocationBasis> AllocationBasisList { get; set; }
        internal List<BETaxClass> TaxClassList { get; set; }
        /// <summary>
        /// Working copy of every pattern, read by ComfirmDifferentCaseCode. SetForBinaryList
        /// creates it unless the collation is accent-insensitive. Create, erase, modify and code
        /// change update it only when it is not null.
        /// </summary>
        internal List<BEAllocationPattern> ForBinaryAllocationPatternList { get; set; }
        public BETrialBalancePattern TrialBalancePattern { get; set; }
        /// <summary>
        /// When true, a successful create or modify calls the client back with a Clone of the
        /// result. Erase and modify then close the form, and Save bypasses the base flow.
        /// </summary>
        public bool IsLaunchedByClient { get; set; }
        public InputForm InputForm
        {
            get
            {
                return m_InputForm;
            }
        }
        /// <summary>
        /// Caption for every error and information box that this controller shows.
        /// </summary>
        public string ProgramName { get; set; }
        /// <summary>
        /// Settable only from inside this class: RefrectBatchSetting replaces it with a given
        /// entity and InitializeBatchSettingEntity with a new one.
        /// </summary>
        public BatchSettingEntity BatchSettingEntity { get; private set; }

        /// <summary>
        /// Raised by LockCore and RefreshCore when the pattern uses a locked Kmk, Bu or Mgr, just
        /// before the form closes.
        /// </summary>
        public event EventHandler UpdateMasterLockedEntity;
        /// <summary>
        /// Raised at most once per LockCore call, when some source or destination refers to a
        /// missing master.
        /// </summary>
        public event EventHandler UpdateTacitly;
        /// <summary>
        /// Handlers report through the shared args object; CheckCodeUnique and
        /// CheckCodeDifferentCase return true when no handler is attached.
        /// </summary>
        public event EventHandler<CheckCodeUniqueEventargs> RequestCheckCodeUnique;
        public event EventHandler<CheckCodeDifferentCaseEventargs> RequestCheckCodeDifferentCase;

        #endregion

        #region プロパティ(終了)
        /// <summary>
        /// Filled from the form after a successful modify, before the form values are reinitialized
        /// with the saved entity.
        /// </summary>
        public FocusInfo FocusInfoCache { get; set; }
        public NpcKmkAttributeGroupType BSKmkAttributeGroupType
        {
            // Recomputed on each read from the current Comp by JournalCommonTools.
            get { return JournalCommonTools.GetBSKmkAttributeGroupType(this.Comp); }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// InputController クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inputForm"></param>
        public InputController(EntityInputForm inputForm) : base(inputForm)
        {
            // The explicit cast throws InvalidCastException if the base form passed in is not an
            // InputForm.
            this.m_InputForm = (InputForm)inputForm;
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// 変更時ユーザ確認がOKが押された時の処理
        /// </summary>
        protected override void ChangeRefer()
        {
            base.ChangeRefer();
            // The base switch to reference state runs first, and the form's FocusOut runs after
            // it.
            this.InputForm.FocusOut();
        }

        /// <summary>
        /// 指定した入力フィールドの内容に基いて、エンティティを作成します。
        /// </summary>
        /// <param name="newEntity">作成する配賦パターンエンティティ</param>
        /// <returns>作成成功：true、作成失敗：false</returns>
        protected override bool CreateCore(BEAllocationPattern newEntity)
        {
            // The current cursor is saved so that the finally block restores it after a success,
            // an error return or an exception.
            Cursor formCursor = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                // クライアントにメッセージを送信し、データベースの変更依頼を行います。
                var createAllocationPatternResult = CPAllocationPatternFactory.Create().Create(this.ClientInfo.CallerId, newEntity);
                // On error nothing local is touched: the initial entity, the saved entity and the
                // pattern list stay as they were.
                if (createAllocationPatternResult.Status == BusinessStatus.Error)
                {
                    // エラーの場合
                    TormetoBusinessErrorBox.Show(this.InputForm, createAllocationPatternResult, this.ProgramName);
                    return false;
                }

                // 完了
                //新規作成初期値を更新
                InputForm.InitializeLocalEntity(this.CreateInitialEntityCore());

                // 作成配賦パターンをコントロールの参照／更新エンティティにコピーして保持し、
                // エンティティが参照状態にあるもの（配賦パターン以外）を登録します。
                UpdateSavedEntity(createAllocationPatternResult.Target, true);
                // The server-returned entity is added so that later case-differing checks see the
                // new code.
                if (this.ForBinaryAllocationPatternList != null)
                {
                    this.ForBinaryAllocationPatternList.Add(createAllocationPatternResult.Target);
                }

                // コールバック
                if (this.IsLaunchedByClient)
                {
                    // The client receives a Clone of the created entity, not the instance held as
                    // the saved entity here.
                    this.ClientInfo.CallbackClient(createAllocationPatternResult.Target.Clone());
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = formCursor;
            }
        }

        /// <summary>
        /// エンティティの主キーの内容が等しいかを検査します。
        /// </summary>
        /// <param name="entity1">配賦パターンエンティティ1</param>
        /// <param name="entity2">配賦パターンエンティティ2</param>
        /// <returns>等しい場合：true、等しくない場合：false</returns>
        public override bool EqualEntityKeys(BEAllocationPattern entity1, BEAllocationPattern entity2)
        {
            // Keys are compared by Id alone, so two patterns with different codes but the same Id
            // count as equal; both arguments must be non-null.
            return entity1.Id == entity2.Id;
        }

        /// <summary>
        /// ユーザの確認後、エンティティを削除を行います。
        /// </summary>
        /// <param name="targetEntity">削除対象エンティティ</param>
        /// <returns>削除成功：true、削除失敗：false</returns>
        protected override bool EraseCore(BEAllocationPattern targetEntity)
        {
            // Saved and restored as in CreateCore so the wait cursor never remains after the call.
            Cursor formCursor = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                // クライアントにメッセージを送信し、データベースの変更依頼を行います。
                var eraseAllocationPatternResult = CPAllocationPatternFactory.Create().Erase(ClientInfo.CallerId, targetEntity);
                if (eraseAllocationPatternResult.Status == BusinessStatus.Error)
                {
                    // エラーの場合
                    TormetoBusinessErrorBox.Show(this.InputForm, eraseAllocationPatternResult, this.ProgramName);
                    return false;
                }

                // 完了
                if (this.ForBinaryAllocationPatternList != null)
                {
                    // The list entry is located by Id through BEGetById, because the list holds
                    // server-returned instances and not targetEntity itself.
                    this.ForBinaryAllocationPatternList.Remove(this.ForBinaryAllocationPatternList.BEGetById(targetEntity.Id));
                }

                if (this.IsLaunchedByClient)
                {
                    // A dialog opened from a client closes after a successful delete.
                    this.InputForm.Close();
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = formCursor;
            }
        }

        /// <summary>
        /// クライアントにメッセージを送信し、指定したエンティティをロックします。
        /// </summary>
        /// <param name="targetEntity">ロック対象のエンティティ</param>
        /// <returns>ロック成功：true、ロック失敗：false</returns>
        protected override bool LockCore(BEAllocationPattern targetEntity)
        {
            // The third argument true asks the server to lock the pattern; on success the result
            // also carries the ExclusiveRecord used by UnlockCore.
            BusinessEntityWithLockResult<BEAllocationPattern> getEntityResult = CPAllocationPatternFactory.Create().Get(
                this.ClientInfo.CallerId, targetEntity.Id, true);

            if (getEntityResult.Status == BusinessStatus.Error)
            {
                // エラーの場合
                TormetoBusinessErrorBox.Show(this.InputForm, getEntityResult, this.ProgramName);
                // Only a lock-conflict error, whose code is built for Get, Lock and "BCALP",
                // clears the locked entity; other errors leave it unchanged.
                if (getEntityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.Lock, "BCALP"))
                {
                    this.UpdateLockedEntity(null);
                }
                return false;
            }
            // エンティティを参照/更新エンティティに保持し、クライアント側でロック状態にします。(代替キー)
            m_BEExclusiveRecord = getEntityResult.ExclusiveRecord;

            string message = string.Empty;
            // ロック対象のエンティティに、ロックがかけられているマスターが含まれている場合
            if ((getEntityResult.Target.KmkLockType != MasterLockType.None) || (getEntityResult.Target.BuLockType != MasterLockType.None) || 
                (getEntityResult.Target.MgrLockType != MasterLockType.None))
            {
                // ロック対象のエンティティがロックする事ができない参照中配賦パターンに含まれている内容をメッセージボックスで表示し、操作を中断します。
                message = CreateContainsLockedMasterMessage(getEntityResult.Target);
                // Locked masters block editing: the user is told, the locked entity is cleared,
                // listeners are notified, the lock just taken is released and the form closes.
                TormetoMessageBox.ShowInformation(this.InputForm, message, this.ProgramName);
                this.UpdateLockedEntity(null);

                if (UpdateMasterLockedEntity != null)
                {
                    UpdateMasterLockedEntity(this, new EventArgs());
                }
                // This works only because m_BEExclusiveRecord was assigned above from this same
                // result; moving that assignment below would leave the row locked.
                UnlockCore(getEntityResult.Target);
                this.InputForm.Close();
                return false;
            }
            //配賦先の作成
            var errorKmkList = new List<BEKmk>();
            var errorHojoList = new List<BEHojoSimple>();
            if (getEntityResult.Target.AllocationSourceList.Exists(source =>
                this.ContainsUnavailableMaster(source, errorKmkList, errorHojoList)))
            {
                // Null-conditional invoke, so nothing happens when no handler is subscribed.
                UpdateTacitly?.Invoke(this, EventArgs.Empty);
            }

            // マスタ情報が正確でない場合のエラー出力
            if (errorKmkList.Count > 0 || errorHojoList.Count > 0)
            {
                // One header line is followed by one line per entry. For example, with
                // KmkCodeLength 6, Kmk code "101" is padded to "101   " before the tab and the
                // name, so the columns line up.
                message = JournalCommonMessage.Information.NotSettingAllocationPatternHojoCyuSho + Environment.NewLine;
                errorKmkList.ForEach(kmk => message += Environment.NewLine + kmk.Code.PadRight(Comp.KmkCodeLength, ' ') + "\t" + kmk.Name);
                errorHojoList.ForEach(hojo =>
                {
                    // The Hojo's own Kmk is looked up for display; if it is missing, its code and
                    // name stay empty but are still padded, so the columns stay aligned.
                    var errorKmk = Masters.GetKmk(hojo.KmkId, false);
                    var errorName = errorKmk != null ? errorKmk.Code : string.Empty;
                    errorName = errorName.PadRight(Comp.KmkCodeLength, ' ');
                    var errorKmkName = errorKmk != null ? errorKmk.Name : string.Empty;
                    var errorCode = hojo.Code.PadRight(Comp.HojoCodeLength, ' ');
                    message += Environment.NewLine + errorName + "\t" + errorKmkName + "\t" + errorCode + "\t" + hojo.Name;
                });
                TormetoMessageBox.ShowInformation(this.InputForm, message, this.ProgramName);
            }

            //ソート
            this.SortSource(getEntityResult.Target);

            this.UpdateLockedEntity(getEntityResult.Target);
            return true;
        }
        /// <summary>
        /// After the base clone, this removes sources that cannot be saved as they are. A source is
        /// removed when its Kmk has Hojo or Cyu entries but HojoId is 0, or when ShoId is 0 while
        /// its Hojo has Sho entries. Sources whose Kmk is not found are kept.
        /// </summary>
        protected override void CloneModifiedEntity()
        {
            base.CloneModifiedEntity();

            // Matches are collected first and removed afterwards, because List.ForEach throws if
            // the list is changed during the loop.
            var removeList = new List<BEAllocationSource>();
            this.ModifiedEntity.AllocationSourceList.ForEach(source =>
            {
                var kmk = this.Masters.GetKmk(source.KmkId, false);
                if (kmk == null)
                {
                    return;
                }

                if(kmk.HojoCount > 0 || kmk.CyuCount > 0)
                {
                    if (source.HojoId == 0)
                    {
                        removeList.Add(source);
                        return;
                    }
                }
                // This is reached only when the Kmk check above did not remove the source, so a
                // source is added at most once.
                if(source.ShoId == 0)
                {
                    var hojo = this.Masters.GetHojo(source.HojoId);
                    if(hojo != null && hojo.ShoCount > 0)
                    {
                        removeList.Add(source);
                    }
                }
            });

            if(removeList.Count > 0)
            {
                this.ModifiedEntity.AllocationSourceList.RemoveAll(source => removeList.Contains(source));
                // The entity is marked as changed only when something was actually removed.
                this.BeginChanged();
            }
        }
        /// <summary>
        /// 配賦パターンを更新します。
        /// </summary>
        /// <param name="targetEntity">更新する配賦パターンエンティティ</param>
        /// <returns>更新成功：true、更新失敗：false</returns>
        protected override bool ModifyCore(BEAllocationPattern targetEntity)
        {
            Cursor formCursor = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                // クライアントにメッセージを送信し、データベースの変更依頼を行います。
                var modifyAllocationPatternResult = CPAllocationPatternFactory.Create().Modify(this.ClientInfo.CallerId, targetEntity);
                if (modifyAllocationPatternResult.Status == BusinessStatus.Error)
                {
                    // エラーの場合
                    TormetoBusinessErrorBox.Show(this.InputForm, modifyAllocationPatternResult, this.ProgramName);
                    return false;
                }

                // The last focus is captured before InitializeFormItemValues below resets the
                // form's items.
                FocusInfoCache = this.InputForm.BackupLastFocus();

                //更新後参照/更新初期値を更新
                InputForm.InitializeFormItemValues(modifyAllocationPatternResult.Target.Clone());

                // 入力ダイアログを参照状態にし、参照更新エンティティを保持します。
                UpdateSavedEntity(modifyAllocationPatternResult.Target, false);
                DisplayText(modifyAllocationPatternResult.Target);

                if (this.ForBinaryAllocationPatternList != null)
                {
                    // The entry is replaced at the same index, found by Id, so the list keeps its
                    // order and the new code takes the old entry's place.
                    int erasePos = this.ForBinaryAllocationPatternList.FindIndex(entity => entity.Id == targetEntity.Id);
                    this.ForBinaryAllocationPatternList.RemoveAt(erasePos);
                    this.ForBinaryAllocationPatternList.Insert(erasePos, modifyAllocationPatternResult.Target);
                }

                if (this.IsLaunchedByClient)
                {
                    // The client gets a Clone of the saved result, and then the dialog closes.
                    this.ClientInfo.CallbackClient(modifyAllocationPatternResult.Target.Clone());
                    InputForm.Close();
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = formCursor;
            }
        }

        /// <summary>
        /// クライアントにメッセージを送信し、指定したエンティティをアンロックします。
        /// </summary>
        /// <param name="targetEntity">アンロック対象のエンティティ</param>
        /// <returns>アンロック成功：true、アンロック失敗：false</returns>
        protected override bool UnlockCore(BEAllocationPattern targetEntity)
        {
            // With no recorded lock there is nothing to release, and the unlock counts as a
            // success.
            if (m_BEExclusiveRecord == null)
            {
                return true;
            }

            CPAccExclusiveRecord proxy = CPAccExclusiveRecordFactory.Create();
            // The record is released only if the server still reports it as locked; otherwise true
            // is returned without an Unlock call.
            BusinessResult<bool> isLockingResult = proxy.IsLocking(this.ClientInfo.CallerId, m_BEExclusiveRecord);
            if (isLockingResult.BusinessValue)
            {
                // 自分でロックしたレコードに限り、ロックを解除します。
                BusinessResult unlockResult = proxy.Unlock(this.ClientInfo.CallerId, m_BEExclusiveRecord);
                if (unlockResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.InputForm, unlockResult, this.ProgramName);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 入力フォームに表示するテキストを表示情報に反映させます。
        /// </summary>
        protected override void DisplayText(BEAllocationPattern entity)
        {
            // The caption joins the code in parentheses and the name after a space. Code "A1" with
            // name "Rent" gives "(A1) Rent", a name alone gives " Rent", and neither gives an
            // empty caption. A null entity goes to the base class.
            if (entity != null)
            {
                string dispCode = string.Empty;
                if (!string.IsNullOrEmpty(entity.Code))
                {
                    dispCode = string.Format("({0})", entity.Code);
                }
                string dispName = string.Empty;
                if (!string.IsNullOrEmpty(entity.Name))
                {
                    dispName = string.Format(" {0}", entity.Name);
                }
                this.InputForm.DisplayText = string.Format("{0}{1}", dispCode, dispName);
            }
            else
            {
                base.DisplayText(entity);
            }
        }
        /// <summary>
        /// クライアントにメッセージを送信し、指定したエンティティのコードを変更します。
        /// </summary>
        /// <param name="targetEntity">コード変更対象のエンティティ</param>
        /// <param name="newCode">新コード</param>
        /// <returns>コード変更成功：true、コード変更失敗：false</returns>
        protected override bool ChangeCodeCore(BEAllocationPattern targetEntity, string newCode)
        {
            //変更前のコード退避
            string oldCode = targetEntity.Code;

            //異なる大文字小文字のものが存在するかを調査(警告のみ)
            if (!this.ComfirmDifferentCaseCode(oldCode, newCode))
            {
                // The user declined the case-differing warning, so the code change stops before
                // anything is sent.
                return false;
            }

            //再検索用に、仮セットしておく
            targetEntity.Code = newCode;

            // クライアントにメッセージを送信し、データベースの変更依頼を行います。
            var changeCodeResult = CPAllocationPatternFactory.Create().ChangeCode(this.ClientInfo.CallerId, targetEntity);
            // On error the entity gets its old code back, so it does not keep the rejected code
            // that was set before the call.
            if (changeCodeResult.Status == BusinessStatus.Error)
            {
                // エラーの場合
                TormetoBusinessErrorBox.Show(this.InputForm, changeCodeResult, this.ProgramName);
                targetEntity.Code = oldCode;
                return false;
            }

            // 完了
            this.InputForm.InitializeLocalEntity(changeCodeResult.Target); //再取得した配賦パターン情報を初期値に

            // 配賦パターンを参照状態にし、参照更新エンティティを保持します。                
            UpdateSavedEntity(changeCodeResult.Target, false);
            // The caption is refreshed from the server result so that it shows the new code.
            DisplayText(changeCodeResult.Target);
            // As in ModifyCore, the entry is replaced in place by Id so the list carries the new
            // code.
            if (this.ForBinaryAllocationPatternList != null)
            {
                int erasePos = this.ForBinaryAllocationPatternList.FindIndex(entity => entity.Id == targetEntity.Id);
                this.ForBinaryAllocationPatternList.RemoveAt(erasePos);
                this.ForBinaryAllocationPatternList.Insert(erasePos, changeCodeResult.Target);
            }
            return true;
        }

        /// <summary>
        /// Upper/Lower Caseが異なる同一コードのものが存在するかをチェックし「Yesなら続行」する
        /// </summary>
        /// <param name="oldCode">変更前コード</param>
        /// <param name="newCode">変更後コード</param>
        /// <returns>String.Compare(文字を同一とみなして)=0でString.Compare(文字をそのまま)!=0となるものが存在する場合、Yesなら続行と言う扱い</returns>
        private bool ComfirmDifferentCaseCode(string oldCode, string newCode)
        {
            //大文字小文字区別でなければ 終了
            if (this.ClientInfo.Collation != DatabaseCollationType.Binary)
            {
                // Only a Binary (case-sensitive) collation can hold codes that differ only by
                // case, so every other collation skips the check.
                return true;
            }
            //英数字以外だけならそのまま 終了
            Regex notAlphabetCheck = new Regex("^[^a-zA-Z]*$");
            // A code with no ASCII letters cannot differ by case; for example "0123" or "12-3"
            // pass at once, and so does an empty code.
            if (notAlphabetCheck.IsMatch(newCode))
            {
                return true;
            }

            List<BEAllocationPattern> ForConfirmAllocationPatternList;

            // Finds codes equal to newCode when compared accent-insensitively, excluding the
            // pattern being renamed, whose code equals oldCode exactly. For example, with old
            // "ab01" and new "AB01", an existing "Ab01" matches, and the pattern's own "ab01" is
            // left out.
            ForConfirmAllocationPatternList = this.ForBinaryAllocationPatternList.FindAll(allocationPattern =>
                StringTool.Equals(allocationPattern.Code, newCode, DatabaseCollationType.AccentInsensitive) &&
                !StringTool.Equals(allocationPattern.Code, oldCode, DatabaseCollationType.Binary)
            );

            // The question is asked only when no candidate equals newCode exactly; with candidates
            // "Ab01" and new "AB01" the user is asked, while an exact "AB01" among them suppresses
            // the question.
            if (ForConfirmAllocationPatternList.Count > 0 && 
                !ForConfirmAllocationPatternList.Exists(allocationPattern => StringTool.Equals(allocationPattern.Code, newCode, DatabaseCollationType.Binary)))
            {
                // Answering No returns false and cancels the change; Yes lets it go ahead.
                if (!TormetoMessageBox.ShowQuestion(this.MessageBoxOwner, QuestionMessage.ExistDifferentCaseCode, this.ClientInfo.Caption, true))
                {
                    return false; //false:戻る
                }
            }
            return true; //true:進む
        }
        /// <summary>
        /// コード変更ダイアログを生成する
        /// </summary>
        /// <returns>コード変更ダイアログ</returns>
        protected override CodeChangeDialog CreateCodeChangeDialog()
        {
            // The dialog starts from the selected entity's code, allows double-byte characters,
            // rejects both the ASCII space and the ideographic space U+3000, and limits the code
            // to 4 characters.
            CodeChangeDialog dialog = new CodeChangeDialog();
            dialog.CurrentCode = SelectedEntity.Code;
            dialog.AllowTextFlags = TORMETO.Controls.AllowTextFlags.AllowDoubleByte;
            dialog.DenyChars = new char[] { ' ', '\u3000' };
            dialog.LimitCodeLength = 4;
            return dialog;
        }

        /// <summary>
        /// 指定したエンティティを再取得します。
        /// </summary>
        /// <param name="targetEntity">再取得対象のエンティティ</param>
        /// <returns>再取得成功：true、再取得失敗：false</returns>
        protected override bool RefreshCore(BEAllocationPattern targetEntity)
        {
            // クライアントにメッセージを送信し、エンティティの情報を取得します。
            BusinessEntityWithLockResult<BEAllocationPattern> getEntityResult = CPAllocationPatternFactory.Create().Get(
                this.ClientInfo.CallerId, SelectedEntity.Id, false);

            // Reads by SelectedEntity.Id without a lock (third argument false); on error the
            // refreshed entity is cleared.
            if (getEntityResult.Status == BusinessStatus.Error)
            {
                // エラーの場合
                TormetoBusinessErrorBox.Show(this.InputForm, getEntityResult, this.ProgramName);
                this.UpdateRefreshedEntity(null);
                return false;
            }

            // Sources are sorted right after the read, before the locked-master check.
            this.SortSource(getEntityResult.Target);

            // ロック対象のエンティティに、ロックがかけられているマスターが含まれている場合
            if ((getEntityResult.Target.KmkLockType != MasterLockType.None) ||
                (getEntityResult.Target.BuLockType != MasterLockType.None) ||
                (getEntityResult.Target.MgrLockType != MasterLockType.None))
            {
                // ロック対象のエンティティがロックする事ができない参照中配賦パターンに含まれている内容をメッセージボックスで表示し、操作を中断します。
                string message = CreateContainsLockedMasterMessage(getEntityResult.Target);
                TormetoMessageBox.ShowInformation(this.InputForm, message, this.ProgramName);
                // As in LockCore, the user is told, the refreshed entity is cleared, listeners are
                // notified and the form closes; no unlock follows because this Get took no lock.
                this.UpdateRefreshedEntity(null);

                if (UpdateMasterLockedEntity != null)
                {
                    UpdateMasterLockedEntity(this, new EventArgs());
                }
                this.InputForm.Close();
                return false;
            }

            //区分の所属順で取得
            var clientCollation = this.ClientInfo.CallReceiver.Collation;
            // Sources are sorted by AllocationSourceCompare with the receiver's collation before
            // the entity is handed to the base class.
            getEntityResult.Target.AllocationSourceList.Sort(new AllocationSourceCompare(this.KmkList, this.HojoList, this.TaxClassList, clientCollation));

            // 完了
            this.UpdateRefreshedEntity(getEntityResult.Target);
            return true;

        }

        /// <summary>
        /// Reads the form's current values into a new entity and clones it. Sources whose non-zero
        /// Kmk, Hojo or Sho id is no longer found in Masters are dropped (Sho ids are looked up
        /// through GetHojo), and the form is reinitialized with the result. Ids of 0 count as unset
        /// and never cause removal.
        /// </summary>
        public void ReflectRefresh()
        {
            BEAllocationPattern ent = new BEAllocationPattern();
            InputForm.RetrieveFormItemValuesCore(ent, false);
            BEAllocationPattern entity = ent.Clone();

            if (entity.AllocationSourceList.Count > 0)
            {
                entity.AllocationSourceList.RemoveAll(source =>
                {
                    if (source.KmkId != 0 && Masters.GetKmk(source.KmkId, false) == null)
                    {
                        return true;
                    }
                    if (source.HojoId != 0 && Masters.GetHojo(source.HojoId) == null)
                    {
                        return true;
                    }
                    if (source.ShoId != 0 && Masters.GetHojo(source.ShoId) == null)
                    {
                        return true;
                    }
                    return false;
                });
            }

            InputForm.InitializeFormItemValuesCore(entity, true);
        }

        /// <summary>
        /// A null source yields the all-zero key, so callers can build a key without checking for
        /// null.
        /// </summary>
        public KmkHojoShoUniqueKey CreateKmkHojoShoUniqueKey(BEAllocationSource source)
        {
            if (source == null)
            {
                return new KmkHojoShoUniqueKey(0, 0, 0, 0);
            }
            return new KmkHojoShoUniqueKey(source.KmkId, source.HojoId, source.ShoId, source.TaxClassId);
        }

        /// <summary>
        /// Builds a clone of the active pattern whose sources are replaced by one new source per
        /// key, in list order. Each new source gets the user's initial Mgr, that Mgr's common Bu
        /// (or 0 when none is found), the key's Kmk, Hojo, Sho and tax class, and zero base ids.
        /// </summary>
        public BEAllocationPattern CreateDefaultEntity(BEAllocationPattern activeAllocationPattern,
            List<KmkHojoShoUniqueKey> allocationBaseKmkList)
        {
            var ret = activeAllocationPattern.Clone();

            ret.AllocationSourceList.Clear();

            // The common Bu is looked up once and shared by every new source, since they all use
            // the same Mgr.
            var commonBu = this.Masters.GetCommonBu(this.AreaUser.InitMgrId, true);
            int initBuId = commonBu != null ? commonBu.Id : 0;
            allocationBaseKmkList.ForEach(item =>
            {
                //配賦先元
                var basesouce = new BEAllocationSource()
                {
                    MgrId = this.AreaUser.InitMgrId,
                    BuId = initBuId,
                    KmkId = item.KmkId,
                    HojoId = item.HojoId,
                    ShoId = item.ShoId,
                    TaxClassId = item.TaxClassId,
                    BaseKmkId = 0,
                    BaseHojoId = 0,
                    BaseShoId = 0
                };
                ret.AllocationSourceList.Add(basesouce);
            });

            return ret;
        }

        /// <summary>
        /// For each active source, the first target source with the same Kmk, Hojo, Sho and tax
        /// class is replaced by that source instance. Active sources without a match are ignored,
        /// and the method does nothing when either list is null.
        /// </summary>
        public void CopyActiveSourceListTo(List<BEAllocationSource> activeAllocationSourceList,
            List<BEAllocationSource> targetAllocationSourceList)
        {
            if (activeAllocationSourceList == null || targetAllocationSourceList == null)
            {
                return;
            }

            activeAllocationSourceList.ForEach(source =>
            {
                var index = targetAllocationSourceList.FindIndex(target =>
                    target.KmkId == source.KmkId &&
                    target.HojoId == source.HojoId &&
                    target.ShoId == source.ShoId &&
                    target.TaxClassId == source.TaxClassId
                );
                // FindIndex returns -1 when nothing matches; for example, an active source with
                // tax class 2 leaves a target with tax class 3 untouched.
                if (index != -1)
                {
                    targetAllocationSourceList[index] = source;
                }
            });
        }
        #endregion

        #region オーバーライド(終了)

        #region pubulic メソッド

        /// <summary>
        /// クライアント側からの入力フォームの起動を行います。
        /// </summary>
        public DialogResult ActiveInputFormByLaunched(BEAllocationPattern invocationEntity,
            List<BEAllocationPattern> entities)
        {
            // Without an owner form the dialog is not shown, and None is returned.
            if (this.Owner == null)
            {
                return DialogResult.None;
            }

            // 親の色々な状態を退避する
            Cursor beginActiveFormCursor = this.Owner.Cursor;
            try
            {
                // 下位フォームのスタイルを合わせる
                this.Owner.Cursor = Cursors.WaitCursor;

                // フォントが設定されていないパターンへの対応、最優先での回避を考慮して、保守性には目をつむっている
                if (this.Owner.Font != this.InputForm.Font)
                {
                    // The dialog takes the owner's font when they differ, so it matches the
                    // calling screen.
                    this.InputForm.Font = this.Owner.Font;
                }

                // 一覧データを保持する
                this.AllocationPatternList = entities;

                // InputFormを呼び出す前にBEAllocationPatternのデータを保持する
                BEAllocationPattern activeEntity = invocationEntity.Clone();
                // Works on a clone, so the caller's invocationEntity is not edited. Sources whose
                // non-zero Kmk, Hojo or Sho id is missing from Masters are removed before the form
                // sees them.
                activeEntity.AllocationSourceList.RemoveAll(source =>
                {
                    if (source.KmkId != 0 && this.Masters.GetKmk(source.KmkId, false) == null)
                    {
                        return true;
                    }
                    if (source.HojoId != 0 && this.Masters.GetHojo(source.HojoId) == null)
                    {
                        return true;
                    }
                    if (source.ShoId != 0 && this.Masters.GetHojo(source.ShoId) == null)
                    {
                        return true;
                    }

                    // In any Bu manage mode other than NotManage, kept sources leave their
                    // destinations untouched.
                    if (this.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        return false;
                    }

                    // In NotManage mode, each destination without a Bu gets the common Bu of its
                    // own Mgr, or stays 0 when there is none; this runs as a side effect inside
                    // the RemoveAll predicate, only for sources that are kept.
                    source.AllocationDestinationList.ForEach(allocationDestination =>
                    {
                        if (allocationDestination.BuId == 0)
                        {
                            var commonBu = this.Masters.GetCommonBu(allocationDestination.MgrId, false);
                            allocationDestination.BuId = commonBu != null ? commonBu.Id : 0;
                        }
                    });

                    return false;
                });

                // Settings are loaded and the controller switches to new state before the values
                // are applied, so they are not overwritten by the new-state initialization.
                this.LoadSettings();
                this.ChangeNew();

                // 入力フォームへデータを反映
                this.InputForm.InitializeFormItemValues(activeEntity);
                // Marking the entity as changed after the values are loaded makes the opened
                // dialog start as an unsaved new entry.
                this.BeginChanged();
                // 入力ダイアログをモーダルで起動する
                return this.InputForm.ShowDialog(this.Owner);
            }
            finally
            {
                // Restored only after the modal dialog returns, so the owner shows the wait cursor
                // while it is being prepared.
                this.Owner.Cursor = beginActiveFormCursor;
            }
        }

        #endregion

        #region オーバーライド
        /// <summary>
        /// 編集状態のフィールドを確定した上で、エンティティを作成または更新を行います。
        /// </summary>
        public override void Save()
        {
            // For a client-launched dialog the current state saves directly. On success the state
            // is reinitialized and the form closes; with no state or a failed save nothing else
            // happens.
            if (this.IsLaunchedByClient)
            {
                if (this.State == null)
                {
                    return;
                }

                if (!this.State.Save(this))
                {
                    return;
                }

                this.State.Initialize(this);
                this.InputForm.Close();
            }
            else
            {
                base.Save();
            }
        }
        #endregion

        #region 新規

        /// <summary>
        /// 編集状態のフィールドを確定した上で、エンティティを作成を行います。
        /// </summary>
        public void SaveAs()
        {
            // Stops at once without a "save" permission for this program id.
            if(!this.VerifyPermission("save", this.ClientInfo.ProgramId))
            {
                return;
            }
            // Captured before the create runs, so the state at the start decides whether to return
            // to modify at the end.
            bool isModify = this.State is EntityModifyState<BEAllocationPattern>;

            // 入力フィールドの編集中処理の確定を行います。
            this.InputForm.FixFormItemValues();

            // 入力フィールドの値を検証します。
            if (!this.InputForm.ValidateFormItemValues())
            {
                return;
            }

            // 作成ダイアログ表示
            BEAllocationPattern newAllocationPattern = CreateInitialEntityCore();
            // The new entity starts from the initial entity and then takes the form's current
            // values.
            InputForm.RetrieveFormItemValues(newAllocationPattern);

            // The copy dialog edits this same instance, so its changes go into the create; any
            // result other than OK abandons the save, and the dialog is disposed either way.
            using (var dialog = new AllocationPatternCopyDialog()
            {
                //dialogのBEAllocationPattern値を変化させている
                BEAllocationPattern = newAllocationPattern
            })
            {
                if (dialog.ShowDialog(this.MessageBoxOwner) != DialogResult.OK)
                {
                    return;
                }
            }

            // CreateCore shows its own error box; a failure just ends here without raising Saved.
            if (!this.CreateCore(newAllocationPattern))
            {
                return;
            }

            // Savedイベントを発行します。
            this.InvokeSavedEvent();

            // 親フォームの選択対象の項目を変更する
            SelectedEntity = ModifiedEntity;

            //参照/更新の状態だったら参照状態で作成その他ダイアログは新規状態になる
            if (isModify)
            {
                // A save-as started from modify state returns to modify state; from new state the
                // dialog stays new.
                this.ChangeModify();
            }
        }

        #endregion（新規）

        #region Check(部門，科目，Check)

        /// <summary>
        /// 指定したコードが他のエンティティのコードと一致しているか検査します。
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>一致していない場合：true、一致している場合：false</returns>
        public bool CheckCodeUnique(string code)
        {
            // A handler marks the code as Duplicated in the shared args; the result is negated, so
            // true means no duplicate was reported.
            if (this.RequestCheckCodeUnique != null)
            {
                var args = new CheckCodeUniqueEventargs() { Code = code };
                this.RequestCheckCodeUnique(this, args);
                return !args.Duplicated;
            }
            return true;
        }

        /// <summary>
        /// 指定したコードが他のエンティティのコード（区別なし）と一致している異なる大文字小文字がすでに存在するかを検査する
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>存在する場合：true、存在しない場合：false</returns>
        public bool CheckCodeDifferentCase(string code)
        {
            // The result is the negation of DifferentedCase, so true means the handlers reported
            // no code that differs only by case; with no handler the result is also true.
            if (this.RequestCheckCodeDifferentCase != null)
            {
                var args = new CheckCodeDifferentCaseEventargs() { Code = code };
                this.RequestCheckCodeDifferentCase(this, args);
                return !args.DifferentedCase;
            }
            return true;
        }

        #endregion（Check）

        #region バッチ設定関連
        /// <summary>
        /// ビジネスエンティティをバッチ設定フォーム用に反映する
        /// </summary>
        /// <param name="batchSettingEntity">ビジネスエンティティ</param>
        public void RefrectBatchSetting(BatchSettingEntity batchSettingEntity)
        {
            // Replacing the entity also marks the dialog as changed.
            this.BatchSettingEntity = batchSettingEntity;
            this.BeginChanged();
        }
        #endregion

        #region 二分検索用エンティティの書き換え関連
        /// <summary>
        /// 二分探索用エンティティ情報を作成する(アンロケールごとに異なる仕様になっている大文字/小文字を区別をするﾛｯｸのかけ方)
        /// </summary>
        /// <param name="entities">二分探索用エンティティ</param>
        public void SetForBinaryList(List<BEAllocationPattern> entities)
        {
            // Under an accent-insensitive collation the list is left as it is, which may be null.
            // Otherwise it is rebuilt from the given entities, and null entities give an empty
            // list.
            if (this.ClientInfo.Collation == DatabaseCollationType.AccentInsensitive)
            {
                return;
            }
            this.ForBinaryAllocationPatternList = new List<BEAllocationPattern>();
            if (entities != null) this.ForBinaryAllocationPatternList.AddRange(entities);
        }

        /// <summary>
        /// 二分探索用エンティティから削除エンティティを検索削除する(アンロケールごとに異なる仕様になっている大文字/小文字を区別をするﾛｯｸのかけ方)
        /// </summary>
        /// <param name="erasedEntityId">削除エンティティコード</param>
        public void RemoveListErasedEntity(int erasedEntityId)
        {
            // The list is maintained here only for the Binary collation, so other collations
            // return without touching it.
            if (this.ClientInfo.Collation != DatabaseCollationType.Binary)
            {
                return;
            }
            this.ForBinaryAllocationPatternList.Remove(this.ForBinaryAllocationPatternList.BEGetById(erasedEntityId));
        }
        #endregion

        #region エンティティ操作

        /// <summary>
        /// 配賦元配列に対する項目の順番をロケールに合わせて並び替える
        /// </summary>
        /// <param name="entity">変更を加える配賦パターンエンティティ</param>
        public void SortSource(BEAllocationPattern entity)
        {
            //区分の所属順で取得
            var clientCollation = this.ClientInfo.CallReceiver.Collation;
            // Sorts in place with the same comparer inputs as LockCore and RefreshCore; the list
            // must be set on the entity.
            entity.AllocationSourceList.Sort(new AllocationSourceCompare(this.KmkList, this.HojoList, this.TaxClassList, clientCollation));
        }
        /// <summary>
        /// Pairs each source of the selected entity with the retrieved source that is equal under
        /// AllocationSourceComparerWithTaxClass, then reorders that retrieved source's destinations
        /// to follow the selected source. ToDictionary throws if two retrieved sources compare
        /// equal, and sources without a partner are skipped.
        /// </summary>
        public void SortRetrievedDestinationList(List<BEAllocationSource> retrievedSourceList)
        {
            if (this.SelectedEntity == null)
            {
                return;
            }

            var retrievedSourceDict = retrievedSourceList.ToDictionary(
                source => source, new AllocationSourceComparerWithTaxClass());
            this.SelectedEntity.AllocationSourceList.ForEach(referSource =>
            {
                BEAllocationSource retrievedSource;
                if (!retrievedSourceDict.TryGetValue(referSource, out retrievedSource))
                {
                    return;
                }

                this.SortRetrievedDestinationListCore(referSource.AllocationDestinationList,
                    retrievedSource.AllocationDestinationList);
            });
        }

        /// <summary>
        /// Rebuilds the retrieved list in the order of the referenced destinations and appends the
        /// unmatched rest. For example, referenced [A, B] and retrieved [C, B, A] become [A, B, C].
        /// A retrieved destination equal to an earlier one under AllocationDestinationComparer is
        /// kept only once.
        /// </summary>
        private void SortRetrievedDestinationListCore(List<BEAllocationDestination> referDestinationList,
           List<BEAllocationDestination> retrievedDestinationList)
        {
            var retrievedDestinationDict = new Dictionary<
                BEAllocationDestination, BEAllocationDestination>(
                new AllocationDestinationComparer());
            retrievedDestinationList.ForEach(retrievedDestination =>
            {
                if (!retrievedDestinationDict.ContainsKey(retrievedDestination))
                {
                    retrievedDestinationDict.Add(retrievedDestination, retrievedDestination);
                }
            });

            retrievedDestinationList.Clear();
            referDestinationList.ForEach(referDestination =>
            {
                BEAllocationDestination retrievedDestination;
                if (retrievedDestinationDict.TryGetValue(referDestination, out retrievedDestination))
                {
                    // A matched destination takes the referenced pattern and source ids, so it is
                    // tied to the same parent as the row it replaces.
                    retrievedDestination.AllocationPatternId = referDestination.AllocationPatternId;
                    retrievedDestination.AllocationSourceId = referDestination.AllocationSourceId;
                    retrievedDestinationList.Add(retrievedDestination);
                    // Removing the match stops a repeated referenced destination from reusing the
                    // same retrieved one and keeps it out of the leftovers appended below.
                    retrievedDestinationDict.Remove(referDestination);
                }
            });
            retrievedDestinationList.AddRange(retrievedDestinationDict.Values);
        }

        #endregion

        #region private メソッド
        /// <summary>
        /// CodeツールがLockがかけられているエラーだった場合
        /// </summary>
        /// <param name="pattern">配賦パターン</param>
        /// <returns>エラーだったときのメッセージ</returns>
        private string CreateContainsLockedMasterMessage(BEAllocationPattern pattern)
        {
            // Builds the refusal text from whichever masters are locked. A Kmk lock adds "科目"; a
            // Mgr or Bu lock adds the accounting-division term when Bu is not managed, else the
            // business term. When both apply, the second is prefixed with "と".
            var masterName = string.Empty;
            var bsPlTerm = string.Empty;

            if (pattern.KmkLockType != MasterLockType.None)
            {
                masterName = "科目";
            }
            if (pattern.MgrLockType != MasterLockType.None || pattern.BuLockType != MasterLockType.None)
            {
                bsPlTerm = Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分 : TermTool.事業;

                if (!string.IsNullOrEmpty(masterName))
                {
                    bsPlTerm = bsPlTerm.Insert(0, "と");
                }
            }

            return $"配賦パターン '{pattern.Code} {pattern.Name}' は利用できない{masterName}{bsPlTerm}が使用されているため、編集することができません。";
        }

        /// <summary>
        /// 配賦元に利用できないマスターが含まれているかを判定し、補助・中科目・小科目が未設定の科目と補助を収集します。
        /// </summary>
        /// <param name="source">配賦元</param>
        /// <param name="errorKmkList">補助・中科目が未設定の科目</param>
        /// <param name="errorHojoList">小科目が未設定の補助</param>
        /// <returns>利用できないマスターが含まれている場合：true</returns>
        private bool ContainsUnavailableMaster(BEAllocationSource source, List<BEKmk> errorKmkList, List<BEHojoSimple> errorHojoList)
        {
            // Returns true at the first Mgr, Bu, Kmk, Hojo or Sho id (when non-zero) that is
            // missing from Masters, or at the first unavailable destination. Before returning, it
            // adds incomplete Kmk and Hojo rows to the two lists, so an early return skips the
            // later checks.
            if (source.MgrId != 0 && this.Masters.GetMgr(source.MgrId, false) == null)
            {
                return true;
            }
            if (source.BuId != 0 && this.Masters.GetBu(source.BuId, false) == null)
            {
                return true;
            }

            if (source.KmkId != 0)
            {
                var kmk = this.Masters.GetKmk(source.KmkId, false);
                if (kmk == null)
                {
                    return true;
                }

                // When the Kmk is listed as lacking Hojo or Cyu, the Sho check for the same source
                // is skipped, so one source adds at most one of the two.
                bool isKmkAdded = false;
                if ((kmk.HojoCount > 0 || kmk.CyuCount > 0) && source.HojoId == 0 && !errorKmkList.Contains(kmk))
                {
                    errorKmkList.Add(kmk);
                    isKmkAdded = true;
                }

                // The same Hojo can be reached here and again in the HojoId block below; the
                // Contains checks keep it listed only once.
                if (!isKmkAdded && source.ShoId == 0)
                {
                    var kmkHojo = this.Masters.GetHojo(source.HojoId);
                    if (kmkHojo != null && kmkHojo.ShoCount > 0 && !errorHojoList.Contains(kmkHojo))
                    {
                        errorHojoList.Add(kmkHojo);
                    }
                }
            }

            if (source.HojoId != 0)
            {
                var hojo = this.Masters.GetHojo(source.HojoId);
                if (hojo == null)
                {
                    return true;
                }
                if (hojo.ShoCount > 0 && source.ShoId == 0 && !errorHojoList.Contains(hojo))
                {
                    errorHojoList.Add(hojo);
                }
            }

            // Sho ids are looked up through GetHojo, the same lookup used for Hojo ids.
            if (source.ShoId != 0 && this.Masters.GetHojo(source.ShoId) == null)
            {
                return true;
            }

            // Destinations are checked only after every source-level check has passed.
            return source.AllocationDestinationList.Exists(this.IsUnavailableDestination);
        }

        /// <summary>
        /// 配賦先に利用できないマスターが含まれているかを判定します。
        /// </summary>
        /// <param name="destination">配賦先</param>
        /// <returns>利用できないマスターが含まれている場合：true</returns>
        private bool IsUnavailableDestination(BEAllocationDestination destination)
        {
            // Any non-zero id that is missing from Masters makes the destination unavailable; ids
            // of 0 count as unset.
            if (destination.MgrId != 0 && this.Masters.GetMgr(destination.MgrId, false) == null)
            {
                return true;
            }
            if (destination.BuId != 0 && this.Masters.GetBu(destination.BuId, false) == null)
            {
                return true;
            }
            if (destination.KmkId != 0 && this.Masters.GetKmk(destination.KmkId, false) == null)
            {
                return true;
            }
            if (destination.HojoId != 0 && this.Masters.GetHojo(destination.HojoId) == null)
            {
                return true;
            }
            if (destination.ShoId != 0 && this.Masters.GetHojo(destination.ShoId) == null)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region ConditionEx の作成
        /// <summary>
        /// 入力用のConditionを作成する
        /// </summary>
        /// <returns>入力用コンディション</returns>
        public ConditionEx CreateConditionEx()
        {
            // Bu, Mgr and Hojo lists keep only unlocked entries, Kmk entries come from Masters'
            // filtered list, and allocation bases need all three lock types to be None. Attribute
            // groups, Rem and paper titles are copied unfiltered.
            var condition = new ConditionEx();
            var conditionData = new ConditionData();
            conditionData.BuList.AddRange(BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            conditionData.MgrList.AddRange(MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            conditionData.KmkAttributeGroupList.AddRange(KmkAttributeGroupList);
            conditionData.KmkList.AddRange(Masters.GetFilteredKmkList());
            conditionData.HojoSimpleList.AddRange(HojoList.FindAll(hojo => hojo.KmkLockType == MasterLockType.None));
            conditionData.RemList.AddRange(RemList);
            conditionData.AllocationBasisList.AddRange(AllocationBasisList.FindAll(
                allocationBasis => allocationBasis.MgrLockType == MasterLockType.None &&
                allocationBasis.BuLockType == MasterLockType.None &&
                allocationBasis.KmkLockType == MasterLockType.None
                ));
            conditionData.PaperTitleList.AddRange(PaperTitleList);
            conditionData.Comp = this.Comp;
            condition.ConditionData = conditionData;
            return condition;
        }

        /// <summary>
        /// 入力用のConditionを作成する
        /// </summary>
        /// <returns>入力用コンディション データセット内のデータはフィルター処理済み</returns>
        public ConditionEx CreateConditionExForBatchSetting()
        {
            // Starts from the normal condition and then replaces its Kmk and Hojo lists with the
            // full, unfiltered lists.
            var condition = this.CreateConditionEx();

            condition.ConditionData.KmkList.Clear();
            condition.ConditionData.HojoSimpleList.Clear();

            condition.ConditionData.KmkList.AddRange(this.KmkList);
            condition.ConditionData.HojoSimpleList.AddRange(this.HojoList);

            return condition;
        }
        #endregion

        #region 参照のPopup用のList作成
        /// <summary>
        /// 参照画面呼び出し用にBERefEntityEXに科目・補助データを変更
        /// </summary>
        /// <returns>科目・補助残高データ</returns>
        public List<BERefEntityEx> CreateRefEntityExKmkHojo()
        {
            // A Hojo is kept only when it is unlocked and its Kmk is in the filtered Kmk list; the
            // HashSet makes each lookup constant time. Kmk entries come first in the result,
            // followed by the Hojo entries.
            var kmkList = this.Masters.GetFilteredKmkList();

            var filteredKmkSet = new HashSet<int>(kmkList.Select(kmk => kmk.Id));
            var hojoList = HojoList.FindAll(hojo =>
                hojo.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(hojo.KmkId)
            );

            var list = new List<BERefEntityEx>();
            list.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(kmkList));
            list.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoList));
            return list;
        }

        /// <summary>
        /// 参照画面呼び出し用にBERefEntityEXに部門・事業データを変更
        /// </summary>
        /// <returns>部門・事業データ</returns>
        public List<BERefEntityEx> CreateRefEntityExMgrBu()
        {
            // Only unlocked Mgr and Bu entries are kept; Mgr entries come first, followed by Bu
            // entries.
            var mgrList = this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None);
            var buList = this.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None);

            var list = new List<BERefEntityEx>();
            list.AddRange(RefDialogCommonTools.ConvertMgrToEntityEx(mgrList));
            list.AddRange(RefDialogCommonTools.ConvertBuToEntityEx(buList));
            return list;
        }

        #endregion

        #region 他領域情報アクセス
        /// <summary>
        /// 事業列を表示するかどうかを返す
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <returns>事業列を表示する場合 true</returns>
        public bool IsShowBu(int kmkId)
        {
            // The Bu column is hidden when Comp is null or Bu is not managed, and shown for every
            // Kmk when the mode is AllKmk. In any other mode it is shown unless the Kmk is BS; a
            // Kmk id of 0 or an unknown Kmk counts as not BS, so it is shown.
            if (this.Comp == null)
            {
                return false;
            }

            if (this.Comp.BuManageMode == BuManageMode.NotManage)
            {
                return false;
            }

            if (this.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                return true;
            }

            if (!this.IsBSKmk(kmkId))
            {
                return true;
            }

            return false;
        }


        #region HojoComboBox
        /// <summary>
        /// An unknown Kmk fails as Kmk. A Kmk with Hojo or Cyu entries but hojoId 0 fails as Hojo
        /// when HojoCount is above 0, else as Cyu; for example, HojoCount 0 and CyuCount 2 give
        /// Cyu.
        /// </summary>
        public KmkCombinationResult ValidateKmkCombination(int kmkId, int hojoId, int shoId)
        {
            var kmk = this.Masters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return new KmkCombinationResult(false, CodeSetTypeEnum.Kmk);
            }

            if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
            {
                if (hojoId == 0)
                {
                    var type = ((kmk.HojoCount > 0) ? CodeSetTypeEnum.Hojo : CodeSetTypeEnum.Cyu);
                    return new KmkCombinationResult(false, type);
                }
            }

            // With shoId 0, the combination fails as Sho only when the Hojo exists and has Sho
            // entries; a missing Hojo passes.
            if (shoId == 0)
            {
                var hojo = this.Masters.GetHojo(hojoId);
                var type = CodeSetTypeEnum.Sho;
                return (hojo != null && hojo.ShoCount > 0) ? new KmkCombinationResult(false, type) : new KmkCombinationResult(true, null);
            }

            return new KmkCombinationResult(true, null);
        }

        /// <summary>
        /// 部門・事業(コードから取得した事業)の組み合わせに問題がないかを判定する
        /// </summary>
        /// <param name="mgrId">登録対象の部門を含むエンティティ</param>
        /// <param name="buId">登録対象の事業を含むエンティティ</param>
        /// <param name="kmkId">登録対象の科目を含むエンティティ</param>
        /// <returns>問題がない場合：TRUE 問題がある場合：FALSE</returns>
        public bool ValidateDestinationFromKmkAndBuManageMode(int mgrId, int buId, int kmkId)
        {
            //事業チェックを行わない場合、チェック不要
            if (this.Comp.BuManageMode != BuManageMode.PLKmk)
            {
                // The Bu must match only in PLKmk mode; every other mode passes.
                return true;
            }

            //BS科目でなければ整合性をチェック
            if (!this.IsBSKmk(kmkId))
            {
                // Only BS Kmk rows must match; an id of 0, an unknown Kmk or a PL Kmk passes.
                return true;
            }

            // A BS row must use its Mgr's common Bu; for example, Mgr 5 with common Bu 12 passes
            // only when buId is 12, and fails when the Mgr has no common Bu.
            var commonBu = this.Masters.GetCommonBu(mgrId, false);
            if (commonBu == null)
            {
                return false;
            }

            return commonBu.Id == buId;
        }

        /// <summary>
        /// 指定された科目がBS科目かを判定する。
        /// </summary>
        /// <param name="kmkId">判定対象の科目を含むエンティティ</param>
        /// <returns>存在しない場合、科目未選択、PL科目は FALSE BS科目は、TRUE</returns>
        private bool IsBSKmk(int kmkId)
        {
            // A Kmk id of 0 means no Kmk is selected and counts as not BS.
            if (kmkId == 0)
            {
                return false;
            }

            var kmk = this.Masters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return false;
            }

            // Whether the Kmk is BS depends on the company's product type.
            return kmk.IsBS(this.Comp.ProductType);
        }


        #endregion

        /// <summary>
        /// 消費税区分と科目の整合性がとれているかを判定する
        /// </summary>
        /// <param name="taxClassId">判定対象の消費税区分を含むエンティティ</param>
        /// <param name="kmkId">判定対象の科目を含むエンティティ</param>
        /// <returns>存在しない場合、非課税取引の場合、適切な場合 true。 問題がある場合 false</returns>
        public bool ValidateKmkWhenUnrelatedConsumptionTaxClass(int taxClassId, int kmkId)
        {
            // A missing tax class, or one whose code equals "00" under the client collation,
            // passes without checking the Kmk.
            var taxClass = this.Masters.GetTaxClass(taxClassId);
            if (taxClass == null || StringTool.Equals(taxClass.Code, "00", this.ClientInfo.Collation))
            {
                return true;
            }

            var kmk = this.Masters.GetKmk(kmkId, false);
            // An unknown Kmk also passes; otherwise the result is the Kmk's expansion flag that
            // allows the tax class to change.
            if (kmk == null)
            {
                return true;
            }

            return kmk.IsExpansionType(KmkExpansionFlags.税区分変更可);
        }
        #endregion

        #region 配賦先リストのバッチ設定
        public void InitializeBatchSettingEntity(KmkHojoShoUniqueKey selectedAllocationBaseKmkKey)
        {
            // Each call replaces the previous batch setting with a new entity.
            BatchSettingEntity = new BatchSettingEntity();

            // When the Bu column is hidden for the selected Kmk, the entity is built with today's
            // date and the unlocked Mgr list; otherwise it uses the unlocked Bu list. The form
            // then reads its allocation information into it.
            if (!IsShowBu(selectedAllocationBaseKmkKey.KmkId))
            {
                BatchSettingEntity.Initialize(IntDate.Today,
                    this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            }
            else
            {
                BatchSettingEntity.Initialize(IntDate.Today,
                    this.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            }
            this.InputForm.RetrieveAllocationInfomation(this.BatchSettingEntity);
        }
        #endregion
    }
    #endregion（public メソッド）
}
