/*
 * Keeps cash-book slips on the form's list instead of registering each one at once, and writes the
 * unregistered ones to a per-user work file after every change so an interrupted session can be
 * resumed. Create, ModifyLine, DeleteLine, ModifyLabel and ModifyInTranName all edit
 * MainForm.CashInputSlipList and then call SaveUnRegisteredInputSlipList. At close,
 * MainFormClosing asks whether to register; on Yes the form starts a thread that calls CreateToDB,
 * then passes its result to EndCreateToDB. The two calls share m_RegisteringSlipList, whose order
 * must match the order of the returned results. Search only marks listed slips with HitItemByFind
 * and reads nothing from the data area.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 現金出納帳（かんたん入力）のコントローラです。
    /// 入力した伝票はすぐには登録せず、画面の一覧（MainForm.CashInputSlipList）にためて作業ファイルに残し、
    /// 画面を閉じるときにまとめて登録します（CreateToDB / EndCreateToDB）。登録していない伝票は次に起動したときに続けて入力できます。
    /// </summary>
    public class Controller : JournalControllerBase<BEInputSlip>, IInitialBuController<JournalMasters>
    {
        #region メンバ変数

        /// <summary>画面</summary>
        private readonly MainForm m_MainForm;

        /// <summary>一覧に最後に振った伝票の番号（CashInputSlip.UniqueId）</summary>
        private int m_LastUniqueId;

        /// <summary>登録スレッドで登録している伝票（CreateToDB で決め、EndCreateToDB で結果を付けます）</summary>
        private List<CashInputSlip> m_RegisteringSlipList = new List<CashInputSlip>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 画面のコントローラを作ります。
        /// </summary>
        /// <param name="mainForm">現金出納帳の画面</param>
        public Controller(MainForm mainForm)
            : base(mainForm)
        {
            // The form is kept here as well as passed to the base, because the slip list and the
            // view-table update methods live only on MainForm.
            m_MainForm = mainForm;
            // Created here so LoadMaster can Clear and AddRange without a null check, and readers
            // see an empty list before masters load.
            this.JournalErrorMessageList = new List<BEJournalErrorMessage>();
            this.DateColumnWidth = 19f;
        }

        #endregion

        #region プロパティ

        /// <summary>仕訳の不整合チェックのメッセージ</summary>
        public List<BEJournalErrorMessage> JournalErrorMessageList { get; private set; }

        /// <summary>一覧の日付列の幅（利用者が変えた幅を画面の作り直しでも使います）</summary>
        public float DateColumnWidth { get; set; }

        /// <summary>前に一覧で選んだ伝票の会計区分</summary>
        public BEMgr PreviousMgr { get; set; }

        /// <summary>登録スレッドで起きた例外（起きなければ null）</summary>
        public Exception BatchCreateException { get; private set; }

        /// <summary>読み込んだ（一覧で選んだ）伝票。一覧で複数行を選んだときは画面が設定します。</summary>
        public new BEInputSlip SelectedEntity
        {
            // Both accessors forward to the base property, so code typed as the base class and
            // code using this property read and write the same slip.
            get { return base.SelectedEntity; }
            set { base.SelectedEntity = value; }
        }

        /// <summary>登録していない伝票を残す作業ファイル（データ領域・利用者ごと）</summary>
        private string UnRegisteredInputSlipFilePath
        {
            get
            {
                // The name joins the logon data area and the user id, so each user in each data
                // area gets a separate file; with no logged-on user the id part is 0. For example,
                // user 12 in data area X gives X_12.dat.
                return Path.Combine(Tool.GetWorkDirectory(this.ClientInfo.ProgramId, true),
                    string.Format("{0}_{1}.dat", this.ClientInfo.CallReceiver.LogOnDataArea, this.LogOnUser == null ? 0 : this.LogOnUser.Id));
            }
        }

        #endregion

        #region マスタ・プロファイル

        /// <summary>
        /// 画面の設定（登録前の確認）を利用者プロファイルから読み込みます。
        /// </summary>
        public override void LoadProfile()
        {
            // The base profile is loaded first; only the confirm-before-save flag is then read for
            // this form.
            base.LoadProfile();
            this.IsUpdateByConfirming = JournalProfile.GetConfirmSave(m_MainForm);
        }

        /// <summary>
        /// マスタと、仕訳の不整合チェックのメッセージを読み込みます。
        /// </summary>
        public override void LoadMaster(bool loadFixMaster, bool loadComp)
        {
            // When the base load failed, its error stays in LoadMasterResult and the messages are
            // not fetched.
            base.LoadMaster(loadFixMaster, loadComp);
            if (this.LoadMasterResult != null && this.LoadMasterResult.Status == BusinessStatus.Error)
            {
                return;
            }
            // Only messages whose UseMode equals true are requested, and they may come from the
            // cache.
            var messageResult = CPJournalErrorMessageFactory.Create().Find(this.ClientInfo.CallerId, new BEJournalErrorMessageCondition
            {
                ByCache = true,
                UseMode = true,
                UseModeOperator = WhereQueryOperator.Equal,
            });
            // On failure the error is published through LoadMasterResult, and the messages already
            // in the list are kept.
            if (messageResult.Status == BusinessStatus.Error)
            {
                this.LoadMasterResult = messageResult;
                return;
            }
            // Clearing first means a reload replaces the messages instead of adding the same ones
            // twice.
            this.JournalErrorMessageList.Clear();
            this.JournalErrorMessageList.AddRange(messageResult.Target);
        }

        /// <summary>
        /// 会計区分の利用者の初期部門から、科目の部門の初期値を返します（初期部門が貸借対照表科目だけのときは、それ以外の科目は 0）。
        /// </summary>
        /// <param name="kmkId">科目</param>
        /// <param name="mgrId">会計区分</param>
        public int GetInitialBuId(int kmkId, int mgrId)
        {
            // The initial Bu of the Mgr is fetched here and handed to the base overload, which
            // decides the Kmk's Bu from it.
            return this.GetInitialBuId(kmkId, this.JournalMasters.GetInitialBu(mgrId, false));
        }

        #endregion

        #region 伝票

        /// <summary>
        /// 新規の伝票（現金出納帳入力、選んでいる会計区分、日付の初期値）を作ります。
        /// </summary>
        public override BEInputSlip CreateInitialEntity()
        {
            BEInputSlip slip = base.CreateInitialEntity();
            // Under approval mode a new slip starts as Temporary; in any other mode it starts as
            // Registered.
            slip.Header.State = this.Comp.JournalApprovalMode == JournalApprovalMode.Approval ? JournalState.Temporary : JournalState.Registered;
            // The selected Mgr is used only when one is selected and it is not locked; otherwise
            // the user's initial Mgr is used.
            slip.Header.MgrId = this.Mgr != null && this.Mgr.MgrLockType == MasterLockType.None ? this.MgrId : this.LogOnUser.InitMgrId;
            slip.Header.InputProgramClass = InputProgramClass.Genkin;
            slip.Header.JournalClass = JournalClass.Normal;
            // DefaultDate is set by Create to the date of the last slip added, so each new slip
            // starts on the date of the previous one.
            slip.Header.Date = this.DefaultDate;
            return slip;
        }

        /// <summary>
        /// 伝票の複製を作ります（明細まで複製します。BEInputSlip.Clone は明細の一覧を共有します）。
        /// </summary>
        public override BEInputSlip CreateCloneEntity(BEInputSlip entity)
        {
            // A serializer round trip copies the whole object graph, details included; a null
            // entity gives null.
            return entity == null ? null : (BEInputSlip)entity.CloneBySerializer();
        }

        /// <summary>
        /// 表示する伝票を替えます。画面の写し（入力表の編集先）は、入力中の伝票と明細を共有しない複製にします
        /// （画面の値を入力中の伝票に取り込むとき、入力中の伝票の明細を作り直すため）。
        /// </summary>
        public override void UpdateActiveEntity(BEInputSlip activeEntity, SlipState slipState)
        {
            // The base call comes first so that ModifiedEntity already holds the new slip when its
            // copy is passed to the form.
            base.UpdateActiveEntity(activeEntity, slipState);
            m_MainForm.UpdateLocalEntity(this.CreateCloneEntity(this.ModifiedEntity));
        }

        /// <summary>
        /// 入力した伝票を検証して一覧に加え、作業ファイルに残します（データ領域への登録は画面を閉じるときです）。
        /// </summary>
        protected override bool Create(bool isShowMessage)
        {
            // Screen values are copied into ModifiedEntity and checked before the list-size limit,
            // so input errors are reported first.
            if (!this.RetrieveAndValidate())
            {
                return false;
            }
            // The count covers every listed slip, including slips already registered but still
            // shown, so they also use up the limit.
            if (m_MainForm.CashInputSlipList.Count >= A260Define.RowCount)
            {
                m_MainForm.ShowExclamationMessage(string.Format("これ以上{0}を入力できません。（{1}件まで）", this.MasterName, A260Define.RowCount));
                return false;
            }
            // The base step runs only after both checks pass; if it fails, nothing is added to the
            // list or the file.
            if (!base.Create(isShowMessage))
            {
                return false;
            }

            // A copy is stored so later editing of ModifiedEntity cannot change the listed slip.
            // The counter starts at 0, so the first slip gets 1, and numbers are not reused after
            // a delete.
            var cashInputSlip = new CashInputSlip
            {
                InputSlip = this.CreateCloneEntity(this.ModifiedEntity),
                UniqueId = ++m_LastUniqueId,
                SlipRegisterState = RegisterState.UnRegistered,
            };
            m_MainForm.CashInputSlipList.Add(cashInputSlip);
            m_MainForm.AddViewTableItem(cashInputSlip);
            // Both dates take the new slip's date, so the next slip opens on the same day.
            this.LastJournalDate = cashInputSlip.InputSlip.Header.Date;
            this.DefaultDate = cashInputSlip.InputSlip.Header.Date;
            // Saving after each change keeps the work file equal to the unregistered slips on the
            // list.
            this.SaveUnRegisteredInputSlipList();
            return true;
        }

        /// <summary>
        /// 一覧の伝票を、入力表で修正した内容に置き換えます。
        /// </summary>
        /// <param name="uniqueId">一覧の伝票の番号（一覧の行の Tag）</param>
        /// <param name="row">一覧の行</param>
        public bool ModifyLine(int uniqueId, int row)
        {
            // Registered slips are left as they are; only a slip that is still unregistered can be
            // replaced.
            CashInputSlip cashInputSlip = m_MainForm.CashInputSlipList[uniqueId];
            if (cashInputSlip == null || cashInputSlip.SlipRegisterState == RegisterState.Registered)
            {
                return false;
            }
            if (!this.RetrieveAndValidate())
            {
                return false;
            }

            // A fresh copy replaces the stored slip, and the error flag and message from an
            // earlier failed registration are cleared.
            cashInputSlip.InputSlip = this.CreateCloneEntity(this.ModifiedEntity);
            cashInputSlip.HasError = false;
            cashInputSlip.StatusMessage = string.Empty;
            m_MainForm.UpdateViewTableItem(row, cashInputSlip);
            // The edit, save and undo states are reset because the edited values now live in the
            // list, not in the input table.
            this.IsEditing = false;
            this.SaveState = false;
            this.UndoState = false;
            this.SaveUnRegisteredInputSlipList();
            return true;
        }

        /// <summary>
        /// 一覧から伝票を除きます。
        /// </summary>
        /// <param name="uniqueId">一覧の伝票の番号（一覧の行の Tag）</param>
        /// <param name="row">一覧の行</param>
        public bool DeleteLine(int uniqueId, int row)
        {
            // Unlike ModifyLine, there is no state check, so a registered slip can also be removed
            // from the list.
            CashInputSlip cashInputSlip = m_MainForm.CashInputSlipList[uniqueId];
            if (cashInputSlip == null)
            {
                return false;
            }
            m_MainForm.CashInputSlipList.Remove(cashInputSlip);
            m_MainForm.RemoveViewTableItem(row);
            // When the removed slip was the last unregistered one, this save deletes the work
            // file.
            this.SaveUnRegisteredInputSlipList();
            return true;
        }

        /// <summary>
        /// 一覧の伝票の付箋（ラベル）を変えます。
        /// </summary>
        /// <param name="beJournalLabel">付箋</param>
        /// <param name="uniqueId">一覧の伝票の番号（一覧の行の Tag）</param>
        /// <param name="row">一覧の行</param>
        public bool ModifyLabel(BEJournalLabel beJournalLabel, int uniqueId, int row)
        {
            CashInputSlip cashInputSlip = m_MainForm.CashInputSlipList[uniqueId];
            // The label is kept on the first detail only, so a slip with no details is rejected.
            if (cashInputSlip == null || cashInputSlip.InputSlip.DataList.Count == 0)
            {
                return false;
            }
            BEInputSlipData data = cashInputSlip.InputSlip.DataList[0];
            data.LabelId = beJournalLabel.LabelId;
            data.LabelString = beJournalLabel.LabelString;
            m_MainForm.UpdateLocalLabel(beJournalLabel, row);
            this.SaveUnRegisteredInputSlipList();
            return true;
        }

        /// <summary>
        /// 一覧の伝票の内部取引を変えます。
        /// </summary>
        /// <param name="journalInTran">内部取引</param>
        /// <param name="uniqueId">一覧の伝票の番号（一覧の行の Tag）</param>
        /// <param name="row">一覧の行</param>
        public bool ModifyInTranName(BEJournalInTran journalInTran, int uniqueId, int row)
        {
            CashInputSlip cashInputSlip = m_MainForm.CashInputSlipList[uniqueId];
            if (cashInputSlip == null || cashInputSlip.InputSlip.DataList.Count == 0)
            {
                return false;
            }
            // As with the label, the internal transaction type is kept on the first detail only.
            cashInputSlip.InputSlip.DataList[0].InTranType = journalInTran.InTranType;
            m_MainForm.UpdateLocalInTran(journalInTran, row);
            this.SaveUnRegisteredInputSlipList();
            return true;
        }

        /// <summary>
        /// 画面の値を入力中の伝票に取り込み、検証します（日付と税区分の組み合わせも確かめます）。
        /// </summary>
        private bool RetrieveAndValidate()
        {
            // The copy into ModifiedEntity happens before validation, so it holds the screen
            // values even when validation fails.
            m_MainForm.RetrieveFormItemValues(this.ModifiedEntity);
            if (!m_MainForm.ValidateFormItemValues(this.ModifiedEntity))
            {
                return false;
            }
            // The flag is passed by reference as the call requires; its value after the call is
            // not used here.
            bool isShowMessage = true;
            return m_MainForm.CheckInputDateAndTaxClass(this.ModifiedEntity, ref isShowMessage);
        }

        #endregion

        #region 検索

        /// <summary>
        /// 検索条件を尋ね、一覧の伝票のうち条件に合うものだけを表示します。合う伝票があれば検索の状態にして true です。
        /// </summary>
        public override bool Search()
        {
            // The dialog's choices come from the loaded masters; locked Mgr, Bu and Kmk entries
            // are left out.
            var conditionData = new ConditionData();
            conditionData.Comp = this.Comp;
            conditionData.MgrList.AddRange(this.MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
            conditionData.BuList.AddRange(this.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
            conditionData.KmkAttributeGroupList.AddRange(this.KmkAttributeGroupList);
            conditionData.KmkList.AddRange(this.KmkList.FindAll(kmk => kmk.KmkLockType == MasterLockType.None));
            conditionData.HojoList.AddRange(this.HojoList);
            conditionData.MonthRangeList.AddRange(this.XComp.MonthRanges);
            conditionData.AreaUserList.AddRange(this.AreaUserList);
            conditionData.LabelList.AddRange(this.LabelList);
            conditionData.InTranNameList.AddRange(this.InTranNameList);
            conditionData.RemList.AddRange(this.RemList);

            // The defaults are the current Mgr and the company's full period from StartDate to
            // EndDate.
            var condition = new FindConditionEx();
            condition.ConditionData = conditionData;
            condition.MgrCondition.MgrId = this.MgrId;
            condition.CalcDateFrom = this.Comp.StartDate;
            condition.CalcDateTo = this.Comp.EndDate;

            // The dialog edits the bound condition object, so its values can still be read after
            // the dialog is disposed.
            using (var dialog = new SearchDialog(this.ClientInfo.ProgramId, this.ClientInfo))
            {
                dialog.BindingEntity = condition;
                if (dialog.ShowDialog(m_MainForm) != DialogResult.OK)
                {
                    return false;
                }
            }

            // Every slip's flag is rewritten, so the result of an earlier search is replaced, not
            // combined with it.
            bool hit = false;
            foreach (CashInputSlip cashInputSlip in m_MainForm.CashInputSlipList)
            {
                cashInputSlip.HitItemByFind = IsHit(cashInputSlip.InputSlip, condition);
                hit |= cashInputSlip.HitItemByFind;
            }
            // With no match the flags stay false and search mode is not entered.
            if (!hit)
            {
                m_MainForm.ShowInformationMessage(string.Format("条件に該当する{0}はありません。", this.MasterName));
                return false;
            }

            this.IsSearchModeOn = true;
            this.State = JournalClientState.Search;
            m_MainForm.RefreshViewTable(true);
            return true;
        }

        /// <summary>検索を終え、一覧のすべての伝票を表示します。</summary>
        public override void EndSearch()
        {
            // The flags are cleared before the base ends search mode, so the refresh shows every
            // slip.
            m_MainForm.CashInputSlipList.ForEach(cashInputSlip => cashInputSlip.HitItemByFind = false);
            base.EndSearch();
            m_MainForm.RefreshViewTable(false);
        }

        /// <summary>伝票が検索条件（会計区分・部門・科目・日付・伝票番号・金額・摘要）に合うかを返します。</summary>
        private static bool IsHit(BEInputSlip slip, FindConditionEx condition)
        {
            // Each header test is skipped when its bound is zero or empty. For example, with
            // JournalNumFrom 10 and JournalNumTo 0, slips numbered 10 and above match.
            if (condition.MgrCondition != null && condition.MgrCondition.MgrId != 0 && slip.Header.MgrId != condition.MgrCondition.MgrId)
            {
                return false;
            }
            if (condition.CalcDateFrom != IntDate.Empty && slip.Header.Date < condition.CalcDateFrom)
            {
                return false;
            }
            if (condition.CalcDateTo != IntDate.Empty && slip.Header.Date > condition.CalcDateTo)
            {
                return false;
            }
            if (condition.JournalNumFrom != 0 && slip.Header.Number < condition.JournalNumFrom)
            {
                return false;
            }
            if (condition.JournalNumTo != 0 && slip.Header.Number > condition.JournalNumTo)
            {
                return false;
            }
            // A single detail has to pass every test. Its amount is the larger of DrMoney and
            // CrMoney, so with CrMoney 5000 and MoneyTo 3000 it fails. The remark test is a
            // case-sensitive substring match, and a null Summary counts as empty.
            return slip.DataList.Exists(data =>
                (condition.Bu1 == null || condition.Bu1.BuId == 0 || data.DrBuId == condition.Bu1.BuId || data.CrBuId == condition.Bu1.BuId)
                && (condition.Kmk1 == 0 || data.DrKmkId == condition.Kmk1 || data.CrKmkId == condition.Kmk1)
                && (condition.Hojo1 == 0 || data.DrHojoId == condition.Hojo1 || data.CrHojoId == condition.Hojo1)
                && (condition.Sho1 == 0 || data.DrShoId == condition.Sho1 || data.CrShoId == condition.Sho1)
                && (condition.MoneyFrom == 0 || Math.Max(data.DrMoney, data.CrMoney) >= condition.MoneyFrom)
                && (condition.MoneyTo == 0 || Math.Max(data.DrMoney, data.CrMoney) <= condition.MoneyTo)
                && (string.IsNullOrEmpty(condition.Rem) || (data.Summary ?? string.Empty).Contains(condition.Rem)));
        }

        #endregion

        #region 登録（データ領域へ）

        /// <summary>
        /// 一覧の登録していない伝票をまとめて登録します（登録スレッドで動きます）。伝票ごとに登録し、登録できなかった伝票は一覧に残ります。
        /// 例外は BatchCreateException に残して null を返します。
        /// </summary>
        public BEInputSlipResultList CreateToDB()
        {
            // Cleared at the start of each run so MainFormClosing only sees an error from this
            // run.
            this.BatchCreateException = null;
            // A snapshot of the unregistered slips in list order; EndCreateToDB pairs results with
            // this list by position.
            m_RegisteringSlipList = m_MainForm.CashInputSlipList.FindAll(slip => slip.SlipRegisterState == RegisterState.UnRegistered);
            try
            {
                // All slips go in one call; the per-slip results come back in the same order as
                // the list passed in.
                return CPJournalProcessFactory.Create().BatchCreateTransactionWhole(
                    this.ClientInfo.CallerId, m_RegisteringSlipList.ConvertAll(slip => slip.InputSlip), null, false, false);
            }
            catch (Exception ex)
            {
                // The exception is kept because this runs on the registration thread; the null
                // return tells EndCreateToDB that nothing was registered.
                this.BatchCreateException = ex;
                return null;
            }
        }

        /// <summary>
        /// 登録の結果を一覧の伝票に付けます（登録できた伝票は登録済み、できなかった伝票はエラーの理由）。
        /// すべて登録できたら作業ファイルを消して true、残った伝票があれば作業ファイルに残してエラーを知らせ false です。
        /// </summary>
        /// <param name="resultList">CreateToDB の結果</param>
        public bool EndCreateToDB(BEInputSlipResultList resultList)
        {
            // After an exception nothing is marked, and the slips stay unregistered and remain in
            // the work file.
            if (resultList == null)
            {
                return false;
            }
            for (int i = 0; i < m_RegisteringSlipList.Count; i++)
            {
                CashInputSlip cashInputSlip = m_RegisteringSlipList[i];
                // Results are matched by index. With three slips and two results, the third slip
                // is marked as failed with the list-level error message.
                BusinessEntityResult<BEInputSlip> result = i < resultList.Target.Count ? resultList.Target[i] : null;
                if (result != null && result.Status != BusinessStatus.Error)
                {
                    cashInputSlip.SlipRegisterState = RegisterState.Registered;
                    cashInputSlip.HasError = false;
                    cashInputSlip.StatusMessage = string.Empty;
                    if (result.Target != null)
                    {
                        // When the service returns the stored slip, it replaces the listed one so
                        // the list shows the registered values.
                        cashInputSlip.InputSlip = result.Target;
                    }
                }
                else
                {
                    cashInputSlip.HasError = true;
                    cashInputSlip.StatusMessage = result != null ? result.ErrorMessage : resultList.ErrorMessage;
                }
            }
            // Emptied so that a later call cannot apply these results again.
            m_RegisteringSlipList = new List<CashInputSlip>();

            // When nothing is left unregistered, the work file is deleted and the form may close.
            if (!m_MainForm.CashInputSlipList.Exists(slip => slip.SlipRegisterState == RegisterState.UnRegistered))
            {
                this.DeleteUnRegisteredInputSlipTempFile();
                return true;
            }

            // The work file is rewritten with the remaining slips, and the message shows the
            // reason from the first slip that failed.
            this.SaveUnRegisteredInputSlipList();
            CashInputSlip failed = m_MainForm.CashInputSlipList.Find(slip => slip.HasError);
            m_MainForm.ShowExclamationMessage(string.Format("登録できなかった{0}があります。{1}", this.MasterName,
                failed == null || string.IsNullOrEmpty(failed.StatusMessage) ? string.Empty : Environment.NewLine + failed.StatusMessage));
            return false;
        }

        #endregion

        #region 登録していない伝票（作業ファイル）

        /// <summary>
        /// 前回登録しなかった伝票が作業ファイルに残っていれば、続けて入力するかを尋ねます。続けるなら true です。
        /// </summary>
        public bool ConfirmContinueInputUnRegistered()
        {
            // The question is asked only when a work file exists; without one there is nothing to
            // resume.
            if (!File.Exists(this.UnRegisteredInputSlipFilePath))
            {
                return false;
            }
            return m_MainForm.ShowQuestionMessage(string.Format("前回登録していない{0}があります。続けて入力しますか？", this.MasterName), true);
        }

        /// <summary>
        /// 作業ファイルに残した登録していない伝票を一覧に読み込みます。
        /// </summary>
        public void LoadUnRegisteredInputSlipList()
        {
            List<BEInputSlip> slipList;
            try
            {
                // The whole list is read in one step; if the file holds anything other than a slip
                // list, the result is null.
                using (var stream = File.OpenRead(this.UnRegisteredInputSlipFilePath))
                {
                    slipList = new BinaryFormatter().Deserialize(stream) as List<BEInputSlip>;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is System.Runtime.Serialization.SerializationException || ex is UnauthorizedAccessException)
            {
                // Only I/O, serialization and access errors are reported here, and the list is
                // left unchanged; any other exception propagates.
                m_MainForm.ShowExclamationMessage(string.Format("登録していない{0}を読み込めませんでした。{1}{2}", this.MasterName, Environment.NewLine, ex.Message));
                return;
            }
            if (slipList == null)
            {
                return;
            }
            foreach (BEInputSlip slip in slipList)
            {
                // Loaded slips get fresh numbers from the same counter, so they never clash with
                // slips added later.
                m_MainForm.CashInputSlipList.Add(new CashInputSlip
                {
                    InputSlip = slip,
                    UniqueId = ++m_LastUniqueId,
                    SlipRegisterState = RegisterState.UnRegistered,
                });
            }
        }

        /// <summary>登録していない伝票の作業ファイルを消します。</summary>
        public void DeleteUnRegisteredInputSlipTempFile()
        {
            string path = this.UnRegisteredInputSlipFilePath;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 一覧の登録していない伝票を作業ファイルに残します（なければ作業ファイルを消します）。
        /// </summary>
        private void SaveUnRegisteredInputSlipList()
        {
            List<BEInputSlip> slipList = m_MainForm.CashInputSlipList
                .Where(slip => slip.SlipRegisterState == RegisterState.UnRegistered)
                .Select(slip => slip.InputSlip)
                .ToList();
            // With nothing to keep, the file is deleted instead of writing an empty list, so the
            // next start does not ask to resume.
            if (slipList.Count == 0)
            {
                this.DeleteUnRegisteredInputSlipTempFile();
                return;
            }
            // File.Create overwrites any earlier file, so it always holds only the current
            // unregistered slips.
            using (var stream = File.Create(this.UnRegisteredInputSlipFilePath))
            {
                new BinaryFormatter().Serialize(stream, slipList);
            }
        }

        #endregion

        #region 画面を閉じる

        /// <summary>
        /// 画面を閉じる前: 登録中は閉じません。入力中の伝票を（確認して）一覧に加え、登録していない伝票があれば登録するかを尋ねます。
        /// 登録するなら登録スレッドを始め（登録が終わると画面が閉じます）、ここでは閉じません。
        /// 登録しないなら伝票は作業ファイルに残り、次に起動したときに続けて入力できます。
        /// </summary>
        public override bool MainFormClosing()
        {
            // Closing is refused while the registration thread is running.
            if (m_MainForm.IsRegisting)
            {
                return false;
            }
            // After a failed registration the error is shown and the form closes; nothing here
            // deletes the work file, so the slips can be resumed.
            if (this.BatchCreateException != null)
            {
                TormetoExceptionBox.Show(m_MainForm, this.BatchCreateException);
                return true;
            }
            // A forced close saves the profile and closes without asking about unregistered slips.
            if (m_MainForm.IsForceClose)
            {
                this.SaveProfile();
                return true;
            }
            // The base closing check runs first; if it refuses, the form stays open.
            if (!base.MainFormClosing())
            {
                return false;
            }
            if (!m_MainForm.CashInputSlipList.Exists(slip => slip.SlipRegisterState == RegisterState.UnRegistered))
            {
                return true;
            }
            // Yes starts the registration thread and cancels this close, because the form closes
            // when registration ends. No closes and keeps the work file. Cancel keeps the form
            // open.
            DialogResult answer = TormetoMessageBox.Show(m_MainForm, "登録していない伝票があります。登録しますか？",
                m_MainForm.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                m_MainForm.BeginCreateThread();
                return false;
            }
            return answer == DialogResult.No;
        }

        #endregion
    }
}
