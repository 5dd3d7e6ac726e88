/*
 * Drives a form for entering reserve journal entries (BEReserve). The base EntityInputController
 * calls the *Core overrides, which create, modify, erase, lock, unlock, refresh and rename entries
 * through the CPReserveFactory proxy and report faults in an error box. AdjustData drops blank
 * lines before each save and before each change comparison. When the database collation is Binary,
 * ForBinaryReserveList is kept in step with creates, modifies, code changes and erases, and
 * ComfirmDifferentCaseCode uses it to ask about codes that differ only in letter case. When the
 * form was started by a calling application, a successful create or modify passes a clone back
 * through ClientInfo.CallbackClient, and modify, erase and Save close the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts;
using TORMETO.UITools;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using BEExclusiveRecord = TORMETO.BaseFramework.BEExclusiveRecord;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// 予約伝票入力コントローラクラスです。
    /// </summary>
    public class InputController : EntityInputController<BEReserve>, IComp, IInitialBuController<Masters>
    {
        #region フィールド

        /// <summary>
        /// 入力フォーム
        /// </summary>
        private InputForm m_InputForm;

        /// <summary>
        /// メソッド「Unlock」で使用する排他情報
        /// </summary>
        private BEExclusiveRecord m_BEExclusiveRecord;

        /// <summary>
        /// 初期設定情報の排他情報
        /// </summary>
        private BEExclusiveRecord m_InitBuLockInfo;

        #endregion

        #region プロパティ

        /// <summary>
        /// 会社情報を取得/設定
        /// </summary>
        public BEComp Comp { get; internal set; }

        /// <summary>
        /// マスタ情報を取得/設定
        /// </summary>
        public Masters JournalMasters { get; set; }

        /// <summary>
        /// 起動アプリによって起動されたかどうかを取得/設定
        /// </summary>
        public bool IsLaunchedByClient { get; set; }

        /// <summary>
        /// 入力フォームを取得
        /// </summary>
        public InputForm InputForm
        {
            // Returns the typed form captured in the constructor, so members can use
            // InputForm-specific members such as RetrieveFormItemValues and InitializeTable
            // without casting each time.
            get { return m_InputForm; }
        }

        /// <summary>
        /// プログラム名を取得/設定
        /// </summary>
        public string ProgramName { get; set; }

        /// <summary>
        /// 明細削除時の確認を行うかどうかを取得/設定
        /// </summary>
        public bool IsLineDeleteByConfirming { get; set; }

        /// <summary>
        /// 会計事業ID
        /// </summary>
        public Int32 MgrId { get; set; }

        /// <summary>
        /// 初期設定情報事業を取得/設定
        /// </summary>
        public BEInitialBu InitialBu { get; set; }

        /// <summary>
        /// コードを直接入力するかどうかを取得/設定
        /// </summary>
        public bool IsDirectCodeInput { get; set; }

        /// <summary>
        /// ユーザマスタ情報を取得/設定
        /// </summary>
        internal BEAreaUser LogOnUser { get; set; }

        /// <summary>
        /// 会計年度別部門リストを取得/設定
        /// </summary>
        internal List<BEBu> BuList { get; set; }

        /// <summary>
        /// 会計年度別事業リストを取得/設定
        /// </summary>
        internal List<BEMgr> MgrList { get; set; }

        /// <summary>
        /// 会計年度別科目リストを取得/設定
        /// </summary>
        internal List<BEKmk> KmkList { get; set; }

        /// <summary>
        /// 科目属性リスト情報を取得/設定
        /// </summary>
        internal List<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }

        /// <summary>
        /// 会計年度別補助科目リストを取得/設定
        /// </summary>
        internal List<BEHojoSimple> HojoList { get; set; }

        /// <summary>
        /// 税区分リスト情報を取得/設定
        /// </summary>
        internal List<BETaxClass> TaxClassList { get; set; }

        /// <summary>
        /// タグリスト情報を取得/設定
        /// </summary>
        internal List<BELabel> LabelList { get; set; }

        /// <summary>
        /// 入出金元データリスト情報を取得/設定
        /// </summary>
        internal List<BEInTranName> InTranNameList { get; set; }

        /// <summary>
        /// 備考リスト情報を取得/設定
        /// </summary>
        internal List<BERem> RemList { get; set; }

        /// <summary>
        /// 仕訳チェックエラーリスト情報を取得/設定
        /// </summary>
        internal List<BEJournalErrorMessage> JournalErrorMessageList { get; set; }

        /// <summary>
        /// アクセス可能なユーザリスト情報を取得/設定
        /// </summary>
        internal List<BEAreaUser> AreaUserList { get; set; }

        /// <summary>
        /// 自動登録リスト情報を取得/設定
        /// </summary>
        internal List<BEAuto> AutoList { get; set; }

        /// <summary>
        /// 予約伝票リスト情報を取得/設定
        /// </summary>
        internal List<BEReserve> ReserveList { get; set; }

        /// <summary>
        /// （バイナリ照合順序用）予約伝票リスト情報を取得/設定
        /// </summary>
        internal List<BEReserve> ForBinaryReserveList { get; set; }

        #endregion

        #region イベント

        /// <summary>
        /// 存在しないマスタを参照する明細があるときのイベント
        /// </summary>
        public event EventHandler UpdateTacitly;

        /// <summary>
        /// 利用できないマスタが使用されているときの処理ハンドラ
        /// </summary>
        public event EventHandler UpdateMasterLockedEntity;

        /// <summary>
        /// コードが相互排他的かどうかを確認
        /// </summary>
        public event EventHandler<CheckCodeUniqueEventargs> RequestCheckCodeUnique;

        /// <summary>
        /// コードが別の大文字小文字違いの存在確認
        /// </summary>
        public event EventHandler<CheckCodeDifferentCaseEventargs> RequestCheckCodeDifferentCase;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 予約伝票入力コントローラクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inputForm">予約伝票入力フォーム</param>
        public InputController(EntityInputForm inputForm)
            : base(inputForm)
        {
            // The cast throws InvalidCastException if the form passed in is not an InputForm.
            // Every other member relies on m_InputForm being set here.
            m_InputForm = (InputForm)inputForm;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// エンティティを新規登録します。
        /// </summary>
        /// <param name="newEntity">エンティティ</param>
        /// <returns>登録に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool CreateCore(BEReserve newEntity)
        {
            // The cursor is saved before the try so the finally block restores it whether the
            // server call succeeds, faults or throws.
            Cursor originalcursor = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;
                // Removes blank grid lines and stamps the remaining lines with the entity's Id
                // before the entity is sent, so empty rows are not sent to the server.
                AdjustData(newEntity);
                BusinessEntityResult<BEReserve> result
                    = CPReserveFactory.Create().Create(ClientInfo.CallerId, newEntity);

                // On a fault the form is not reset, so the user's input stays on screen for
                // correction.
                if (result.Status == BusinessStatus.Fault)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }

                // After a successful create, the form is cleared to a fresh initial entity so the
                // user can enter the next one. Only then is the saved entity reported to the base,
                // with true here, while ModifyCore and ChangeCodeCore pass false.
                this.InputForm.FocusFirst();
                InputForm.UpdateLocalEntity(CreateInitialEntityCore());
                UpdateSavedEntity(result.Target, true);

                // The new entry is added so that later case checks in ComfirmDifferentCaseCode can
                // see its code.
                if (ClientInfo.Collation == DatabaseCollationType.Binary)
                {
                    this.ForBinaryReserveList.Add(result.Target);
                }

                if (IsLaunchedByClient)
                {
                    // The caller receives a Clone of the saved entity rather than the instance
                    // handed to UpdateSavedEntity.
                    ClientInfo.CallbackClient(result.Target.Clone());
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = originalcursor;
            }
        }

        /// <summary>
        /// エンティティのキーが等しいかどうかを判定します。
        /// </summary>
        /// <param name="entity1">エンティティ1</param>
        /// <param name="entity2">エンティティ2</param>
        /// <returns>等しいとき true, 等しくないとき false</returns>
        public override bool EqualEntityKeys(BEReserve entity1, BEReserve entity2)
        {
            // Keys are compared by Id alone, so the same entry still matches after its code or
            // name has changed.
            return entity1.Id == entity2.Id;
        }

        /// <summary>
        /// エンティティを削除します。
        /// </summary>
        /// <param name="targetEntity">エンティティ</param>
        /// <returns>削除に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool EraseCore(BEReserve targetEntity)
        {
            Cursor originalcursor = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;

                BusinessResult result
                    = CPReserveFactory.Create().Erase(ClientInfo.CallerId, targetEntity);

                if (result.Status == BusinessStatus.Fault)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }

                if (ClientInfo.Collation == DatabaseCollationType.Binary)
                {
                    // The erased entry is looked up by Id and removed from the case-check list, so
                    // its code no longer triggers the different-case question.
                    this.ForBinaryReserveList.Remove(this.ForBinaryReserveList.BEGetById(targetEntity.Id));
                }

                if (IsLaunchedByClient)
                {
                    // A form started by a calling application is closed once its entry is deleted.
                    InputForm.Close();
                }

                return true;
            }
            finally
            {
                InputForm.Cursor = originalcursor;
            }
        }

        /// <summary>
        /// エンティティに排他をかけます。
        /// </summary>
        /// <param name="targetEntity">エンティティ</param>
        /// <returns>排他に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool LockCore(BEReserve targetEntity)
        {
            // Passing true asks the server to lock the entry. The ExclusiveRecord returned with it
            // is what UnlockCore later releases.
            BusinessEntityWithLockResult<BEReserve> result
                = CPReserveFactory.Create().Get(this.ClientInfo.CallerId, targetEntity.Id, true);

            if (result.Status == BusinessStatus.Fault)
            {
                TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                // The base is told that no entity is locked only for the error code built from
                // Get, Exist and "BCRSV". Any other fault just shows the error and returns false.
                if (result.ErrorCode == ErrorCode.GetErrorCodeString(
                    FunctionType.Get, ErrorType.Exist, "BCRSV"))
                {
                    base.UpdateLockedEntity(null);
                }
                return false;
            }

            // The lock record is stored before the master check below, so that UnlockCore can
            // release it if editing is refused.
            m_BEExclusiveRecord = result.ExclusiveRecord;

            // Editing is refused if any of the subject, department or business lock types on the
            // entry is anything other than None.
            if (result.Target.KmkLockType != MasterLockType.None ||
                result.Target.BuLockType != MasterLockType.None || result.Target.MgrLockType != MasterLockType.None)
            {
                // Under BuManageMode.NotManage the message names only 会計区分. Otherwise it names
                // 会計区分 and 事業 joined by "、".
                string strManagement =
                    Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分 :
                    string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
                string errorMessage =
                    string.Format("{0} '{1} {2}' は利用できない{3}{4}が使用されているため、編集することができません。",
                        "予約伝票", result.Target.Code, result.Target.Name, "科目または", strManagement);

                TormetoMessageBox.ShowInformation(InputForm, errorMessage, ProgramName);
                base.UpdateLockedEntity(null);
                if (this.UpdateMasterLockedEntity != null)
                {
                    UpdateMasterLockedEntity(this, new System.EventArgs());
                }
                // The lock just taken is released because the entry will not be edited, and then
                // the form is closed.
                this.UnlockCore(result.Target);
                this.InputForm.Close();
                return false;
            }

            // Each line is checked for a nonzero debit or credit Kmk, Bu, Hojo or Sho id that
            // JournalMasters cannot resolve. A zero id means the field is unset and is skipped.
            // For example, DrBuId 5 with GetBu(5, false) returning null counts as a hit.
            // UpdateTacitly is raised only if there is a hit and the event has subscribers.
            // Locking still goes ahead either way.
            if (result.Target.DataList.Exists(entry =>
                {
                    if (entry.DrKmkId != 0 && this.JournalMasters.GetKmk(entry.DrKmkId, false, false) == null) return true;
                    if (entry.DrBuId != 0 && this.JournalMasters.GetBu(entry.DrBuId, false) == null) return true;
                    if (entry.DrHojoId != 0 && this.JournalMasters.GetHojoSimple(entry.DrHojoId) == null) return true;
                    if (entry.DrShoId != 0 && this.JournalMasters.GetHojoSimple(entry.DrShoId) == null) return true;
                    if (entry.CrKmkId != 0 && this.JournalMasters.GetKmk(entry.CrKmkId, false, false) == null) return true;
                    if (entry.CrBuId != 0 && this.JournalMasters.GetBu(entry.CrBuId, false) == null) return true;
                    if (entry.CrHojoId != 0 && this.JournalMasters.GetHojoSimple(entry.CrHojoId) == null) return true;
                    if (entry.CrShoId != 0 && this.JournalMasters.GetHojoSimple(entry.CrShoId) == null) return true;
                    return false;
                }) && this.UpdateTacitly != null)
            {
                this.UpdateTacitly(this, System.EventArgs.Empty);
            }

            // The entry becomes the locked entity even when UpdateTacitly was raised above.
            base.UpdateLockedEntity(result.Target);

            return true;
        }

        /// <summary>
        /// エンティティを変更登録します。
        /// </summary>
        /// <param name="targetEntity">エンティティ</param>
        /// <returns>変更登録に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool ModifyCore(BEReserve targetEntity)
        {
            Cursor originalcursor = InputForm.Cursor;
            try
            {
                InputForm.Cursor = Cursors.WaitCursor;
                // Blank lines are removed before sending, just as in CreateCore.
                AdjustData(targetEntity);
                BusinessEntityResult<BEReserve> result
                    = CPReserveFactory.Create().Modify(this.ClientInfo.CallerId, targetEntity);

                if (result.Status == BusinessStatus.Fault)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }

                // The form and saved state take the server's result rather than the local entity,
                // so any values set by the server are shown.
                this.InputForm.UpdateLocalEntity(result.Target);
                this.UpdateSavedEntity(result.Target, false);
                DisplayText(result.Target);

                if (ClientInfo.Collation == DatabaseCollationType.Binary)
                {
                    // The server result replaces the old entry at the same index, so the list
                    // keeps its order.
                    int index = ForBinaryReserveList.FindIndex(entity => entity.Id == targetEntity.Id);
                    ForBinaryReserveList.RemoveAt(index);
                    ForBinaryReserveList.Insert(index, result.Target);
                }

                if (IsLaunchedByClient)
                {
                    // When started by a calling application, the caller receives a clone of the
                    // saved entry and the form closes after one modify.
                    this.ClientInfo.CallbackClient(result.Target.Clone());
                    InputForm.Close();
                }
                return true;
            }
            finally
            {
                InputForm.Cursor = originalcursor;
            }
        }

        /// <summary>
        /// エンティティの排他を解除します
        /// </summary>
        /// <param name="targetEntity">エンティティ</param>
        /// <returns>解除に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool UnlockCore(BEReserve targetEntity)
        {
            // With no lock record from LockCore there is nothing to release, so the method reports
            // success.
            if (m_BEExclusiveRecord == null)
            {
                return true;
            }

            CPAccExclusiveRecord excRecProxy
                = CPAccExclusiveRecordFactory.Create();

            // Unlock is called only while the server reports the record as still locked. Otherwise
            // the method returns true without a call.
            if (excRecProxy.IsLocking(
                    this.ClientInfo.CallerId, m_BEExclusiveRecord).BusinessValue)
            {
                BusinessResult result
                    = excRecProxy.Unlock(this.ClientInfo.CallerId, m_BEExclusiveRecord);

                if (result.Status == BusinessStatus.Fault)
                {
                    TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 画面右上のエンティティのキー情報を表す文字列を更新します。
        /// </summary>
        /// <param name="entity">エンティティ</param>
        protected override void DisplayText(BEReserve entity)
        {
            // The code is shown in parentheses, followed by a space and the name. For example,
            // Code "A1" and Name "Rent" give "(A1) Rent". Name alone gives " Rent" with a leading
            // space. If both are empty, the text is empty.
            if (entity != null)
            {
                string text = string.Empty;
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
                // A null entity falls back to the base text.
                base.DisplayText(entity);
            }
        }

        /// <summary>
        /// コード変更ダイアログを作成します。
        /// </summary>
        /// <returns>コード変更ダイアログ</returns>
        protected override CodeChangeDialog CreateCodeChangeDialog()
        {
            // The dialog starts from the current code, allows upper and lower case half-width
            // letters, rejects half- and full-width spaces, and limits codes to 4 characters.
            CodeChangeDialog ccd = new CodeChangeDialog();
            ccd.CurrentCode = base.SelectedEntity.Code;
            ccd.AllowTextFlags = TORMETO.Controls.AllowTextFlags.Allow半角英大文字小文字;
            ccd.DenyChars = new char[] { ' ', '　' };
            ccd.LimitCodeLength = 4;
            return ccd;
        }

        /// <summary>
        /// エンティティのコードを変更します
        /// </summary>
        /// <param name="targetEntity">変更対象エンティティ</param>
        /// <param name="newCode">コード名称</param>
        /// <returns>変更に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool ChangeCodeCore(BEReserve targetEntity, string newCode)
        {
            // targetEntity.Code is overwritten before the server call, so the old code is kept
            // here to put back on failure.
            var backupCode = targetEntity.Code;
            // The user may cancel at the different-case question, in which case nothing has been
            // changed yet.
            if (!this.ComfirmDifferentCaseCode(backupCode, newCode)) return false;
            targetEntity.Code = newCode;
            var result = CPReserveFactory.Create().ChangeCode(ClientInfo.CallerId, targetEntity);

            if (result.Status == BusinessStatus.Fault)
            {
                TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                // Restores the old code so the entity in memory matches what the server still
                // holds.
                targetEntity.Code = backupCode;
                return false;
            }

            InputForm.UpdateLocalEntity(result.Target);
            UpdateSavedEntity(result.Target, false);
            DisplayText(result.Target);

            if (ClientInfo.Collation == DatabaseCollationType.Binary)
            {
                // Replaces the entry at the same index so the case-check list holds the new code.
                int index = ForBinaryReserveList.FindIndex(entity => entity.Id == targetEntity.Id);
                ForBinaryReserveList.RemoveAt(index);
                ForBinaryReserveList.Insert(index, result.Target);
            }

            return true;
        }

        /// <summary>
        /// 大文字小文字違いの存在確認
        /// </summary>
        /// <param name="oldCode">旧コード</param>
        /// <param name="newCode">新コード</param>
        /// <returns>OKボタン押した場合はtrue、キャンセルボタン押した場合はfalse</returns>
        private bool ComfirmDifferentCaseCode(string oldCode, string newCode)
        {
            // Outside Binary collation no question is asked and the change goes ahead.
            if (this.ClientInfo.Collation != DatabaseCollationType.Binary) return true;
            // A code with no ASCII letters, such as "1234", cannot differ from another code only
            // in case, so it passes at once.
            var rule = new Regex(@"^[^a-zA-Z]*$");
            if (rule.IsMatch(newCode)) return true;
            // Collects entries whose code equals newCode when case and accents are ignored,
            // leaving out any entry whose code is exactly oldCode (the entry being renamed). For
            // example, newCode "ab" matches an entry coded "AB".
            var sameCodeList = this.ForBinaryReserveList.FindAll(reserve => StringTool.Equals(reserve.Code, newCode, DatabaseCollationType.JapaneseNoCaseAccentuation) && !StringTool.Equals(reserve.Code, oldCode, DatabaseCollationType.Binary));
            if (sameCodeList.Count <= 0) return true;
            // If any match equals newCode exactly, the method returns true without asking. So "ab"
            // against {"AB"} asks the question, while "ab" against {"AB", "ab"} does not.
            if (sameCodeList.Exists(reserve => StringTool.Equals(reserve.Code, newCode, DatabaseCollationType.Binary))) return true;
            // The question defaults to OK. Cancel returns false, which stops the code change.
            if (!TormetoMessageBox.ShowQuestion(this.MessageBoxOwner, QuestionMessage.ExistDifferentCaseCode, ClientInfo.Caption, isDefaultButtonOK: true)) return false;
            return true;
        }

        /// <summary>
        /// 新規エンティティが現在のエンティティと異なるかどうかを返します。
        /// </summary>
        /// <returns>新規エンティティが変更された場合は true、されていない場合は false</returns>
        protected override bool IsChangedNewEntity()
        {
            // Form values are pulled in and blank lines removed first, so empty grid rows alone do
            // not count as a change.
            InputForm.RetrieveFormItemValues(ModifiedEntity);
            this.AdjustData(ModifiedEntity);
            // The baseline is a fresh initial entity, which already includes the logon user and
            // LogOnUser.InitMgrId, so those defaults do not count as changes either.
            return !CreateInitialEntityCore().Equals(ModifiedEntity);
        }

        /// <summary>
        /// 初期化したエンティティを作成します
        /// </summary>
        /// <returns>エンティティ</returns>
        protected override BEReserve CreateInitialEntityCore()
        {
            BEReserve initialEntity = base.CreateInitialEntityCore();
            // LogOnUser must be set before this runs. The user is added to ReserveUserList only if
            // absent, so a base entity that already lists them gets no duplicate.
            if (initialEntity.ReserveUserList.Find(user => user.AreaUserId == LogOnUser.Id) == null)
            {
                initialEntity.ReserveUserList.Add(new BEReserveUser()
                {
                    ReserveId = initialEntity.Id,
                    AreaUserId = LogOnUser.Id
                });
            }
            // Every new entry starts with type None and with the business id taken from the logon
            // user's InitMgrId.
            initialEntity.Type = ReserveJournalType.None;
            initialEntity.MgrId = LogOnUser.InitMgrId;
            return initialEntity;
        }

        /// <summary>
        /// 編集中のカレントエンティティが編集画面から値を変更しているかどうかを取得します
        /// </summary>
        /// <returns>真：入力値が異なる　偽：入力値が等しい</returns>
        protected override bool IsChangedModifiedEntity()
        {
            // Uses the same read-and-trim as IsChangedNewEntity, but compares against the entity
            // as selected for editing.
            InputForm.RetrieveFormItemValues(ModifiedEntity);
            AdjustData(ModifiedEntity);
            return !SelectedEntity.Equals(ModifiedEntity);
        }

        /// <summary>
        /// データの状態を画面と一致するよう調整する
        /// </summary>
        /// <param name="beReserve">予約伝票データ</param>
        private void AdjustData(BEReserve beReserve)
        {
            // A line is kept if any debit or credit id, amount or tax class is nonzero, or if
            // Summary is not empty. For example, of three lines where the second is all zeros with
            // an empty Summary, two remain, in their original order. An empty DataList stays
            // empty.
            List<BEReserveEntry> addEntries = new List<BEReserveEntry>();

            beReserve.DataList.ForEach(beReserveEntry =>
            {
                if (beReserveEntry.DrKmkId != 0 || beReserveEntry.CrKmkId != 0 ||
                    beReserveEntry.DrHojoId != 0 || beReserveEntry.DrShoId != 0 ||
                    beReserveEntry.CrHojoId != 0 || beReserveEntry.DrBuId != 0 ||
                    beReserveEntry.CrBuId != 0 || beReserveEntry.CrShoId != 0 ||
                    beReserveEntry.DrMoney != 0 || beReserveEntry.CrMoney != 0 ||
                    beReserveEntry.DrTaxClassId != 0 || beReserveEntry.CrTaxClassId != 0 ||
                    !string.IsNullOrEmpty(beReserveEntry.Summary))
                {
                    // Each kept line is tied to its parent by Id. For a new entity this is
                    // whatever Id it holds before saving.
                    beReserveEntry.ReserveId = beReserve.Id;
                    addEntries.Add(beReserveEntry);
                }
            });

            // The list is cleared and refilled rather than rebuilt, so the same DataList instance
            // is kept on the entity.
            beReserve.DataList.Clear();
            beReserve.DataList.AddRange(addEntries);
        }

        /// <summary>
        /// エンティティを更新します。
        /// </summary>
        /// <param name="targetEntity">エンティティ</param>
        /// <returns>更新に成功した場合はtrue、そうでない場合はfalse</returns>
        protected override bool RefreshCore(BEReserve targetEntity)
        {
            // Reads without a lock (false) using the selected entity's Id rather than
            // targetEntity's.
            BusinessEntityWithLockResult<BEReserve> result
                = CPReserveFactory.Create().Get(this.ClientInfo.CallerId, base.SelectedEntity.Id, false);

            if (result.Status == BusinessStatus.Fault)
            {
                TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
                // On a fault the base is told that no refreshed entity exists.
                this.UpdateRefreshedEntity(null);
                return false;
            }

            // Same master check as LockCore, but no UnlockCore call is needed because no lock was
            // requested.
            if (result.Target.KmkLockType != MasterLockType.None ||
                result.Target.BuLockType != MasterLockType.None || result.Target.MgrLockType != MasterLockType.None)
            {
                string strManagement =
                    Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分 :
                    string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
                string errorMessage =
                    string.Format("{0} '{1} {2}' は利用できない{3}{4}が使用されているため、編集することができません。",
                        "予約伝票", result.Target.Code, result.Target.Name, "科目または", strManagement);

                TormetoMessageBox.ShowInformation(InputForm, errorMessage, ProgramName);
                this.UpdateRefreshedEntity(null);
                if (this.UpdateMasterLockedEntity != null)
                {
                    UpdateMasterLockedEntity(this, new System.EventArgs());
                }
                this.InputForm.Close();
                return false;
            }

            this.UpdateRefreshedEntity(result.Target);
            return true;
        }

        /// <summary>
        /// 再表示を行います。
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // After the base refresh, the form's current values are re-checked against the
            // masters, which may have changed.
            ReflectRefresh();
        }

        /// <summary>
        /// 予約伝票情報のリフレッシュ
        /// </summary>
        public void ReflectRefresh()
        {
            // Focus is saved here and restored at the end, because reinitializing the form values
            // would otherwise move it.
            InputForm.BackupLastFocus();

            BEReserve beReserve = new BEReserve();
            InputForm.RetrieveFormItemValues(beReserve);

            // The cleanup runs on a clone of the values read from the form, and the clone is then
            // loaded back into the form.
            BEReserve beReserveInitialize = beReserve.Clone();
            beReserveInitialize.DataList.ForEach(entity =>
            {
                // If the debit subject cannot be found, every debit field that depends on it
                // (Hojo, Sho, Bu and TaxClass) is cleared along with it.
                if (this.JournalMasters.GetKmk(entity.DrKmkId, true) == null)
                {
                    entity.DrKmkId = 0;
                    entity.DrHojoId = 0;
                    entity.DrShoId = 0;
                    entity.DrBuId = 0;
                    entity.DrTaxClassId = 0;
                }

                // Same cascade for the credit side.
                if (this.JournalMasters.GetKmk(entity.CrKmkId, true) == null)
                {
                    entity.CrKmkId = 0;
                    entity.CrHojoId = 0;
                    entity.CrShoId = 0;
                    entity.CrBuId = 0;
                    entity.CrTaxClassId = 0;
                }

                // A missing sub-account also clears its Sho id. The subject checks run first so
                // their clears take effect before this point.
                if (this.JournalMasters.GetHojoSimple(entity.DrHojoId) == null)
                {
                    entity.DrHojoId = 0;
                    entity.DrShoId = 0;
                }

                if (this.JournalMasters.GetHojoSimple(entity.CrHojoId) == null)
                {
                    entity.CrHojoId = 0;
                    entity.CrShoId = 0;
                }

                // Sho ids that are still set are checked on their own after the Hojo cascade.
                if (this.JournalMasters.GetHojoSimple(entity.DrShoId) == null)
                {
                    entity.DrShoId = 0;
                }

                if (this.JournalMasters.GetHojoSimple(entity.CrShoId) == null)
                {
                    entity.CrShoId = 0;
                }

                // Departments are checked separately, so a valid subject keeps its line even when
                // only its department has disappeared.
                if (this.JournalMasters.GetBu(entity.DrBuId, true) == null)
                {
                    entity.DrBuId = 0;
                }

                if (this.JournalMasters.GetBu(entity.CrBuId, true) == null)
                {
                    entity.CrBuId = 0;
                }

                // For example, DrKmkId 10 is found but DrTaxClassId 3 is not: only the tax class
                // becomes 0 and the rest of the debit side stays.
                if (this.JournalMasters.GetTaxClass(entity.DrTaxClassId) == null)
                {
                    entity.DrTaxClassId = 0;
                }

                if (this.JournalMasters.GetTaxClass(entity.CrTaxClassId) == null)
                {
                    entity.CrTaxClassId = 0;
                }
            });

            // The cleaned values replace the form contents, which may drop references that no
            // longer resolve.
            InputForm.InitializeFormItemValues(beReserveInitialize);
            InputForm.RestoreLastFocus();
        }

        /// <summary>
        /// 新規状態に遷移させる
        /// </summary>
        public override void ChangeNew()
        {
            // The form's new-state flag is set before the base transition runs. CanSaveCodeOnly
            // applies only in direct-code-input mode.
            InputForm.IsNewState = true;
            // 直接入力を行うかどうか
            if (IsDirectCodeInput)
            {
                // コードのみ保存可能
                base.CanSaveCodeOnly = true;
            }
            // 基底の処理を実行する
            base.ChangeNew();

            // 直接入力を行うかどうかがtrueの場合
            if (IsDirectCodeInput)
            {
                // コードを空にする
                InputForm.DisplayText = string.Empty;
            }
        }

        /// <summary>
        /// 修正状態に遷移さる
        /// </summary>
        public override void ChangeModify()
        {
            // Every transition other than new resets the flag before the base transition.
            InputForm.IsNewState = false;
            base.ChangeModify();
        }

        /// <summary>
        /// 初期化状態に遷移させる
        /// </summary>
        protected override void ChangeInit()
        {
            // Same reset for the initial state.
            InputForm.IsNewState = false;
            base.ChangeInit();
        }

        /// <summary>
        /// 参照状態に遷移させる
        /// </summary>
        protected override void ChangeRefer()
        {
            // Same reset for the reference state.
            InputForm.IsNewState = false;
            base.ChangeRefer();
        }

        #endregion

        #region 起動情報処理

        /// <summary>
        /// 呼出し元から引数を受け取って画面を表示します。
        /// </summary>
        /// <param name="invocationEntity">伝票情報</param>
        /// <param name="entities">編集対象予約伝票リストアイテム</param>
        /// <returns>ダイアログリザルト</returns>
        public DialogResult ActiveInputFormByLaunched(BEReserve invocationEntity, List<BEReserve> entities)
        {
            // Without an owner the form is not shown and None is returned.
            if (Owner == null)
            {
                return DialogResult.None;
            }
            Cursor origincursor = Owner.Cursor;
            try
            {
                // The owner shows the wait cursor until the modal form closes, because the finally
                // block runs only after ShowDialog returns.
                Owner.Cursor = Cursors.WaitCursor;
                //フォント
                if (this.Owner.Font != this.InputForm.Font)
                {
                    // The form takes the owner's font when it differs.
                    this.InputForm.Font = this.Owner.Font;
                }

                //起動されたアプリのログオンユーザを予約担当者情報に追加する
                if(!invocationEntity.ReserveUserList.Exists(reserveUser => reserveUser.AreaUserId == this.LogOnUser.Id))
                {
                    // The caller's invocationEntity itself is modified here, not a copy.
                    invocationEntity.ReserveUserList.Add(new BEReserveUser(){ AreaUserId = this.LogOnUser.Id});
                }

                // The order matters: ChangeNew first, then LoadSettings (which rebuilds the
                // table), then the caller's values go into that table, and BeginChanged runs once
                // the values are in place.
                this.ReserveList = entities;
                this.ChangeNew();
                this.LoadSettings();
                this.InputForm.InitializeFormItemValues(invocationEntity);
                this.BeginChanged();

                // Returns the result of the modal form, which modify, erase or Save close on
                // success when IsLaunchedByClient is set.
                return this.InputForm.ShowDialog(this.Owner);
            }
            finally
            {
                Owner.Cursor = origincursor;
            }
        }

        #endregion

        #region 保存
        /// <summary>
        /// データベースに変更を通知して、更新を反映させます。
        /// </summary>
        public override void Save()
        {
            if (IsLaunchedByClient)
            {
                // When launched by a calling application, saving goes through the current state
                // object directly. With no state, nothing happens. The form closes only when the
                // save succeeds.
                if (this.State == null)
                {
                    return;
                }
                if (this.State.Save(this))
                {
                    this.InputForm.Close();
                }
            }
            else
            {
                // Otherwise the base save behavior applies unchanged.
                base.Save();
            }
        }
        #endregion

        #region 設定情報

        /// <summary>
        /// 設定の読込み
        /// </summary>
        protected override void LoadSettings()
        {
            base.LoadSettings();
            // The row-count setting and the line-delete confirmation are read from profiles, and
            // then InitializeTable rebuilds the grid using them.
            InputForm.DisplayRowCountType = ClCommonProfile.GetDisplayRowCountType(this.ClientInfo);
            IsLineDeleteByConfirming = JournalProfile.GetConfirmLineDelete(this.ClientInfo);
            m_InputForm.InitializeTable();
        }

        /// <summary>
        /// 設定の保存
        /// </summary>
        protected override void SaveSettings()
        {
            base.SaveSettings();
            // Only the line-delete confirmation flag is written back here, beyond what the base
            // saves.
            JournalProfile.SetConfirmLineDelete(this.ClientInfo, IsLineDeleteByConfirming);
        }

        #endregion

        #region 初期設定情報
        /// <summary>
        /// 初期設定情報ダイアログを表示する
        /// </summary>
        public void ShowInitialBuDialog()
        {
            // The dialog is skipped silently when no business id is set or when there is no
            // department list to choose from.
            if (MgrId == 0 || this.BuList == null || this.BuList.Count < 1)
            {
                return;
            }

            // The initial settings are locked before the dialog opens. A lock failure has already
            // been reported.
            if (this.LockInitialBu() == false)
            {
                return;
            }

            // The finally block releases the lock whether the dialog is cancelled, the update
            // fails or an exception is thrown.
            try
            {
                using (AccInitInputBuSettingDialog dialog
                    = new AccInitInputBuSettingDialog(
                        this.LogOnUser.Id, Comp, JournalMasters.GetMgr(MgrId, false), this.InitialBu,
                        this.BuList, this.ClientInfo))
                {
                    // Cancel, or OK without a modified setting, leaves the initial settings
                    // unchanged.
                    if (dialog.ShowDialog(this.InputForm) != DialogResult.OK ||
                        dialog.ModifyInitialBu == null)
                    {
                        return;
                    }

                    this.ModifyInitialBu(dialog.ModifyInitialBu);
                }
            }
            finally
            {
                this.UnlockInitialBu();
            }
        }
        /// <summary>
        /// 初期設定情報を排他する処理
        /// </summary>
        /// <returns>成功したならTRUE</returns>
        private bool LockInitialBu()
        {
            // Reads the logon user's initial settings list with a lock (true). The lock record is
            // kept for UnlockInitialBu.
            BusinessEntityWithLockResult<List<BEInitialBu>> result = CPInitialBuFactory.Create().Get(
                this.ClientInfo.CallerId, this.LogOnUser.Id, true);

            if (result.Status == BusinessStatus.Fault)
            {
                TormetoBusinessErrorBox.Show(this.InputForm, result, this.ProgramName);
                return false;
            }

            this.m_InitBuLockInfo = result.ExclusiveRecord;
            // JournalMasters is reinitialized with the department list and the freshly read
            // settings. The other arguments are passed as null.
            this.JournalMasters.Initialize(null, null, this.BuList, null, null, null, result.Target);
            return true;
        }

        /// <summary>
        /// 初期設定を更新処理
        /// </summary>
        /// <param name="initialBu">初期設定情報</param>
        /// <returns>false:失敗 true:更新成功 </returns>
        private bool ModifyInitialBu(BEInitialBu initialBu)
        {
            BusinessEntityResult<BEInitialBu> result = CPInitialBuFactory.Create().Modify(
                this.ClientInfo.CallerId, initialBu);

            if (result.Status == BusinessStatus.Fault)
            {
                TormetoBusinessErrorBox.Show(
                    this.InputForm, result, this.ProgramName);
                return false;
            }

            // The server's copy becomes the current InitialBu and is pushed into JournalMasters
            // under its own MgrId.
            this.InitialBu = result.Target;
            this.JournalMasters.UpdateInitialBu(InitialBu, InitialBu.MgrId);
            return true;
        }

        /// <summary>
        /// 初期設定情報のロックを解除
        /// </summary>
        /// <returns>成功したならTRUE</returns>
        private bool UnlockInitialBu()
        {
            // With no lock record there is nothing to release.
            if (m_InitBuLockInfo == null)
            {
                return true;
            }
            BusinessResult result = TORMETO.BaseFramework.ClientProxy.CPExclusiveRecordFactory.Create().Unlock(
                this.ClientInfo.CallerId, m_InitBuLockInfo);

            if (result.Status == BusinessStatus.Fault)
            {
                TormetoBusinessErrorBox.Show(
                    this.InputForm, result, this.ProgramName);
                return false;
            }

            // The record is cleared only after a successful unlock, so a repeat call does nothing.
            // After a failure the record is kept.
            m_InitBuLockInfo = null;
            return true;
        }
        #endregion

        #region コードチェック用
        /// <summary>
        /// コードが別のレコードに対して相互排他的かどうかを問い合わせます。
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>相互排他的な場合はtrue、そうでない場合はfalse</returns>
        public bool CheckCodeUnique(string code)
        {
            // With no subscriber, every code counts as unique. Otherwise a handler sets Duplicated
            // on the shared event args, and the result is its negation.
            if (this.RequestCheckCodeUnique != null)
            {
                CheckCodeUniqueEventargs e = new CheckCodeUniqueEventargs();
                e.Code = code;
                this.RequestCheckCodeUnique(this, e);

                return !e.Duplicated;
            }

            return true;
        }

        /// <summary>
        /// コードが別のレコードに対して相互排他的なかどうかを大文字小文字違いのもので問い合わせます。
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>相互排他的な場合はtrue、そうでない場合はfalse</returns>
        public bool CheckCodeDifferentCase(string code)
        {
            // Same pattern for the different-case check, using DifferentedCase.
            if (this.RequestCheckCodeDifferentCase != null)
            {
                CheckCodeDifferentCaseEventargs e = new CheckCodeDifferentCaseEventargs();
                e.Code = code;
                this.RequestCheckCodeDifferentCase(this, e);

                return !e.DifferentedCase;
            }
            return true;
        }

        /// <summary>
        /// バイナリ照合順序用の予約伝票リストをセットする
        /// </summary>
        /// <param name="entities">予約伝票リスト</param>
        public void SetForBinaryReserveList(List<BEReserve> entities)
        {
            // The list is kept only under Binary collation. It is a new list, so later adds and
            // removes here do not change the caller's list, and null gives an empty list.
            if (this.ClientInfo.Collation != DatabaseCollationType.Binary) return;

            this.ForBinaryReserveList = new List<BEReserve>();
            if (entities != null)
            {
                this.ForBinaryReserveList.AddRange(entities);
            }
        }

        /// <summary>
        /// リストから指定したエンティティを削除する
        /// </summary>
        /// <param name="erasedEntityId">削除した予約伝票リストのId</param>
        public void RemoveListErasedEntity(int erasedEntityId)
        {
            if (this.ClientInfo.Collation != DatabaseCollationType.Binary) return;
            // Under Binary collation, the erased entry is looked up by Id and removed, so its code
            // no longer affects the different-case check.
            this.ForBinaryReserveList.Remove(this.ForBinaryReserveList.BEGetById(erasedEntityId));
        }
        #endregion
    }
}
