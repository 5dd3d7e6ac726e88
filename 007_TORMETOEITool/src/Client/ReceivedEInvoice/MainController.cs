using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.UITools;
using TORMETO.EITool.Client.Common;
using TORMETO.OutputTools;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using System.IO;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// Holds one MainForm at a time and the lists loaded in the background (AreaUsers,
    /// ReceivedUsers, DeletedReceivedUsers, EDocLinks), which later calls read without reloading;
    /// EDocLinks is the only one of them that this class changes afterwards, through the integrator
    /// event handlers.
    /// </summary>
    public class MainController : ITableController, IConditionController
    {
        #region ClientProcessInfo

        /// <summary>
        /// 起動情報
        /// </summary>
        public ClientProcessInfo ClientInfo { get; }

        /// <summary>
        /// 共有しているプロセスの状態
        /// </summary>
        public ProcessState ProcessState { get; set; }

        #endregion
        #region TaxType

        /// <summary>
        /// 税区分
        /// </summary>
        public BEReceivedEInvoiceCondition.TaxType AmountTaxType
        {
            get => m_AmountTaxType;
            // Every assignment is copied to MasterManager, so the table-relation manager works
            // with the same tax type as this controller; writing m_AmountTaxType directly would
            // skip that copy.
            set
            {
                m_AmountTaxType = value;
                MasterManager.AmountTaxType = m_AmountTaxType;
            }
        }
        /// <summary>
        /// Written only through the AmountTaxType setter in this class, so it and
        /// MasterManager.AmountTaxType stay equal.
        /// </summary>
        private BEReceivedEInvoiceCondition.TaxType m_AmountTaxType;
        #endregion

        #region SortType

        /// <summary>
        /// 並び順を表す値
        /// </summary>
        public BEReceivedEInvoiceCondition.SortOrderType SortOrderType => ProcessState == ProcessState.Deleted ? DeletedConditon.SortType : ReceivedConditon.SortType;

        #endregion

        #region MainForm

        /// <summary>
        /// 画面
        /// </summary>
        public MainForm MainForm { get; private set; }

        #endregion

        #region yomiMode

        /// <summary>
        /// 西暦和暦区分
        /// </summary>
        /// <remarks>連携モード</remarks>
        public KoyomiMode KoyomiMode { get; set; }

        #endregion

        #region CorporateNumber

        /// <summary>
        /// 法人番号を格納する
        /// </summary>
        public string CorporateNumber { get; set; }

        #endregion

        #region 税務署に届けてある登録番号

        /// <summary>
        /// 税務署に届けてある登録番号を格納する
        /// </summary>
        public string RegistrationNumber { get; set; }

        #endregion

        #region 自動取込する

        /// <summary>
        /// 自動取込する
        /// </summary>
        public bool AutoEDoc { get; set; }

        #endregion

        #region DialogPartnerText

        /// <summary>
        /// 未読ダイアログで使われる用語文字列の代替文字列
        /// </summary>
        public string UnreadDialogPartnerText { get; set; } = "マスター";

        #endregion

        #region ReceivedConditon

        /// <summary>
        /// 受信一覧検索条件
        /// </summary>
        public BEReceivedEInvoiceCondition ReceivedConditon { get; set; } = new BEReceivedEInvoiceCondition();

        #endregion

        #region NewReceptionConditon

        /// <summary>
        /// 新規受信検索条件
        /// </summary>
        public BENewReceptionCondition NewReceptionConditon { get; set; } = new BENewReceptionCondition();

        #endregion

        #region DeletedConditon

        /// <summary>
        /// 削除対象一覧検索条件
        /// </summary>
        public BEReceivedEInvoiceCondition DeletedConditon { get; set; } = new BEReceivedEInvoiceCondition();

        #endregion

        #region SettingCondition

        /// <summary>
        /// 状態設定検索条件
        /// </summary>
        public BESettingCondition SettingCondition { get; set; } = new BESettingCondition();

        #endregion

        #region AreaUsers

        /// <summary>
        /// 共通データベース上のユーザーエリア情報
        /// </summary>
        public List<BECommonAreaUser> AreaUsers { get; set; }

        #endregion

        #region ReceivedUsers

        /// <summary>
        /// 受信デジタルインボイス一覧に登場するユーザーのID一覧
        /// </summary>
        public List<int> ReceivedUsers { get; set; }

        #endregion

        #region DeletedReceivedUsers

        /// <summary>
        /// 削除対象デジタルインボイス一覧に登場するユーザーのID一覧
        /// </summary>
        public List<int> DeletedReceivedUsers { get; set; }

        #endregion

        #region 印刷権限あり

        /// <summary>
        /// 印刷権限があるかどうか
        /// </summary>
        public bool HasOutputPermission => ClientInfo.HasPermission("output");

        #endregion

        #region EDocLinks

        /// <summary>
        /// EDocLinks
        /// </summary>
        public List<BEEInvoiceEDocLink> EDocLinks { get; set; }

        #endregion

        #region PreLoad

        /// <summary>
        /// 準備処理の実行結果
        /// </summary>
        public EInvoiceBusinessActionResult PreparationResult { get; private set; }

        /// <summary>
        /// 関連エンティティの事前読込処理
        /// </summary>
        public Task<EInvoiceBusinessActionResult> PreLoadAsyncTask { get; private set; }

        /// <summary>
        /// 製品向け関連エンティティの事前読込処理
        /// </summary>
        public Task<EInvoiceBusinessActionResult> PreLoadAsyncTaskForProduct { get; private set; }

        #endregion

        #region MasterManager

        /// <summary>
        /// テーブル紐付け管理
        /// </summary>
        public TableRelationMasterManager MasterManager { get; set; } = new TableRelationMasterManager();

        #endregion

        #region ExecuteMasterMainte

        /// <summary>
        /// マスター保守権限あり
        /// </summary>
        public bool HasExecutePermission => ClientInfo.HasPermission("execute", ClientInfo.ProgramId + "_1");

        /// <summary>
        /// 使用状態の変更権限あり
        /// </summary>
        public bool HasExecuteUsagePermission => ClientInfo.HasPermission("execute", ClientInfo.ProgramId + "_2");

        #endregion

        #region Dictionary

        /// <summary>
        /// 開いたダイアログ
        /// </summary>
        private Dictionary<int, TormetoDialog> m_Dialogs = new Dictionary<int, TormetoDialog>();

        #endregion

        #region Import/Export

        /// <summary>
        /// インポートパスを保持します
        /// </summary>
        private string m_ImportPath = string.Empty;

        /// <summary>
        /// 新規の受信デジタルインボイス取込状態を保持します
        /// </summary>
        private bool m_ImportAsChecked;

        /// <summary>
        /// 新規の受信デジタルインボイス取込状態コンボボックスの状態を保持します
        /// </summary>
        private bool m_RecieveAsChecked;

        /// <summary>
        /// エクスポートパスを保持します
        /// </summary>
        private string m_ExportPath = string.Empty;

        #endregion

        /// <summary>
        /// 状態変更の操作ログを記録済みかどうか
        /// </summary>
        private bool m_IsAlreadyWriteChangeUsageLog;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientInfo"></param>
        public MainController(ClientProcessInfo clientInfo)
        {
            // Assigned first because GetPreparation, the background loads and every permission
            // check read ClientInfo.
            ClientInfo = clientInfo;

            // Preparation runs synchronously on the constructing thread; a subclass can override
            // GetPreparation to stop construction early with an error.
            PreparationResult = GetPreparation();
            if (PreparationResult.Status == BusinessStatus.Error)
            {
                // On an error both preload tasks are never started and stay null, so callers must
                // check PreparationResult before awaiting PreLoadAsyncTask or
                // PreLoadAsyncTaskForProduct.
                return;
            }
            // Started here and left running while the caller builds the form; on completion it
            // fills AreaUsers, ReceivedUsers, DeletedReceivedUsers and EDocLinks, which
            // Initialize, ShowReceiveDialog and Import read later.
            PreLoadAsyncTask = GetRelativeEntities();
            // The product hook starts right after and runs concurrently with the common load; its
            // default completes at once.
            PreLoadAsyncTaskForProduct = GetRelativeEntitiesForProduct();
        }

        /// <summary>
        /// 事前準備を行います。<see cref="Initialize"/>の前に使用してください。
        /// </summary>
        /// <returns>実行結果</returns>
        protected virtual EInvoiceBusinessActionResult GetPreparation()
        {
            // The default returns a new result without setting any status; overrides return an
            // error result to keep the preloads from starting.
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 読込テーブル、エンティティの取得を行います。<see cref="Initialize"/>の前に使用してください。
        /// </summary>
        /// <returns>実行結果</returns>
        private async Task<EInvoiceBusinessActionResult> GetRelativeEntities()
        {
            //注意 : 非同期処理を行う場合、ここでは「.ConfigureAwait(false)」の指定をしてください
            await Task.Delay(1).ConfigureAwait(false);
            
            // Each factory Create call gives its own proxy. The first call asks only for enabled
            // area users; ShowReceiveDialog and Import later search this list by the logged-on
            // user id.
            var relativeTask = CPReceivedEInvoiceFactory.Create().FindCommonAreaUserAsync(ClientInfo.CallerId, new BECommonAreaUserCondition { Status = AreaUserStatus.Enabled });
            // The boolean picks the list: false here gives ReceivedUsers, and true on the next
            // line gives DeletedReceivedUsers.
            var receivedUserListTask = CPReceivedEInvoiceFactory.Create().GetReceivedUserListAsync(ClientInfo.CallerId, false);
            var deletedReceivedUserListTask = CPReceivedEInvoiceFactory.Create().GetReceivedUserListAsync(ClientInfo.CallerId, true);
            // Links are filtered by m_LinkType, read at this point before Initialize runs; the
            // returned list becomes EDocLinks.
            var eDocLinkTask = CPEInvoiceEDocLinkFactory.Create().FindAsync(ClientInfo.CallerId, new BEEInvoiceEDocLinkCondition { LinkType = m_LinkType });
            // The Task.Delay with ConfigureAwait(false) above has already moved this method off
            // the caller's context, so WaitAll blocks a pool thread until all four calls finish
            // and the awaits below only unwrap completed results. If any call faults, WaitAll
            // throws an AggregateException and this task faults instead of returning a result.
            Task.WaitAll(relativeTask, receivedUserListTask, deletedReceivedUserListTask, eDocLinkTask);
            var areaUserAsyncResult = await relativeTask.ConfigureAwait(false);
            var receivedUserListAsyncResult = await receivedUserListTask.ConfigureAwait(false);
            var deletedReceivedUserListAsyncResult = await deletedReceivedUserListTask.ConfigureAwait(false);
            var eDocLinkAsyncResult = await eDocLinkTask.ConfigureAwait(false);

            // All four results are stored before the error check, so the data from the successful
            // calls is kept even when another call reports an error.
            AreaUsers = areaUserAsyncResult.Target;
            ReceivedUsers = receivedUserListAsyncResult.BusinessValue;
            DeletedReceivedUsers = deletedReceivedUserListAsyncResult.BusinessValue;
            EDocLinks = eDocLinkAsyncResult.Target;
            // Only the first error in the fixed order area users, received users, deleted users,
            // links is wrapped and returned; for example, if both user-list calls fail, only the
            // received-list error comes back.
            var errorResult = new BusinessResult[] { areaUserAsyncResult, receivedUserListAsyncResult, deletedReceivedUserListAsyncResult, eDocLinkAsyncResult }
                                .FirstOrDefault(target => target.Status == BusinessStatus.Error);

            if (errorResult != null) { return new EInvoiceBusinessActionResult(errorResult); }

            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 製品固有の関連エンティティの取得を行います。<see cref="Initialize"/>の前に使用してください。
        /// </summary>
        /// <returns>実行結果</returns>
        protected virtual async Task<EInvoiceBusinessActionResult> GetRelativeEntitiesForProduct()
        {
            //注意 : 非同期処理を行う場合、ここでは「.ConfigureAwait(false)」の指定をしてください
            return await Task.FromResult(new EInvoiceBusinessActionResult());
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <returns>実行結果</returns>
        public virtual EInvoiceBusinessActionResult Initialize()
        {
            // Order matters: LoadEdocMaster builds EDocIntegrator and reads CompanyCode,
            // CompanyName and CompanyKana at that moment, so those must be set before Initialize;
            // LoadProfile then overwrites conditions, paths and flags with saved values.
            LoadEdocMaster();
            LoadProfile();
            // EDocLinks is filled only when the background load completes, so PreLoadAsyncTask
            // must have finished before Initialize, or MasterManager receives null.
            MasterManager.Initialize(EDocLinks, KoyomiMode);
            
            // Returns a new result; failures inside LoadEdocMaster are shown in message boxes and
            // not reported here.
            return new EInvoiceBusinessActionResult();
        }

        /// <summary>
        /// 画面をセットします
        /// </summary>
        /// <param name="mainForm">閲覧画面</param>
        public void SetMainForm(MainForm mainForm)
        {
            // The dialogs, wait cursors and message boxes in this class use this form as owner, so
            // it must be set before any of them run.
            MainForm = mainForm;
        }

        #region 条件

        /// <summary>
        /// 条件
        /// </summary>
        /// <param name="isStartup"></param>
        /// <returns></returns>
        public EInvoiceBusinessActionResult ShowCondition(bool isStartup)
        {
            // The dialog receives this controller itself, so it can read and change the condition
            // properties directly while open.
            using (var dialog = new ConditionDialog(this, isStartup))
            {
                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                {
                    if (isStartup)
                    {
                        Close(); // 初回時はキャンセルが押されたとき画面を終了させる。
                    }
                    // Any result other than OK asks the caller to stop; at startup Close has
                    // already disposed viewers, saved the profile and closed MainForm.
                    return new EInvoiceBusinessActionResult { RequestsStop = true };
                }
            }
            return new EInvoiceBusinessActionResult();
        }

        #endregion

        #region 詳細
        /// <summary>
        /// 詳細ダイアログ表示
        /// </summary>
        /// <param name="target"></param>
        public EInvoiceBusinessActionResult ShowDetailDialog(BEReceivedEInvoiceView target)
        {
            // A null row returns an empty result and opens nothing.
            if (target == null)
            {
                return new EInvoiceBusinessActionResult { };
            }
            // The XML is converted before the cache lookup, so a row whose data can't be converted
            // returns the conversion error even when its viewer is already open.
            var DigitalInvoiceData = ElectronicInvoiceTool.ConvertToEntity(target.DigitalInvoiceData);
            if (DigitalInvoiceData.Status != BusinessStatus.Success)
            {
                return new EInvoiceBusinessActionResult(DigitalInvoiceData);
            }

            // m_Dialogs keeps one viewer per invoice Id: a live viewer is brought to the front, a
            // disposed one is replaced by a new viewer under the same key, and an Id not yet seen
            // gets a new entry.
            if (m_Dialogs.ContainsKey(target.Id))
            {
                if (m_Dialogs[target.Id].IsDisposed)
                {
                    // HasOutputPermission is read when the viewer is created, so each viewer keeps
                    // the output right it had when opened.
                    var ElectronicInvoiceViewer = new ElectronicInvoiceViewer(DigitalInvoiceData.BusinessValue, ClientInfo, HasOutputPermission);
                    m_Dialogs[target.Id] = ElectronicInvoiceViewer;
                    // Shown modeless with MainForm as owner, so several viewers can stay open side
                    // by side while the list stays usable.
                    ElectronicInvoiceViewer.Show(MainForm);
                }
                else
                {
                    m_Dialogs[target.Id].Activate();
                }
            }
            else
            {
                var ElectronicInvoiceViewer = new ElectronicInvoiceViewer(DigitalInvoiceData.BusinessValue, ClientInfo, HasOutputPermission);
                m_Dialogs.Add(target.Id, ElectronicInvoiceViewer);
                ElectronicInvoiceViewer.Show(MainForm);
            }
            return new EInvoiceBusinessActionResult();
        }
        #endregion

        #region 一覧に表示
        /// <summary>
        /// 取込んだデジタルインボイス情報を画面に表示します。
        /// </summary>
        /// <param name="targets">表示対象となるデジタルインボイス</param>
        public void AddValue(List<BEReceivedEInvoiceView> targets)
        {
            // Passes the rows straight to the form, which owns the display.
            MainForm.AddDisplayValue(targets);
        }

        /// <summary>
        /// 一覧に表示
        /// </summary>
        /// <param name="targets"></param>
        public void AddNewValue(List<BEReceivedEInvoice> targets)
        {
            // Newly stored entities go to the form's own add method, unlike AddValue which takes
            // view rows.
            MainForm.AddNewDisplayValue(targets);
        }


        /// <summary>
        /// 受信済み件数ラベルを更新します
        /// </summary>
        public void UpdateCountLabel()
        {
            // The form recomputes the count from its own rows.
            MainForm.UpdateCountLabel();
        }


        /// <summary>
        /// 受信ダイアログ表示
        /// </summary>
        public EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> ShowReceiveDialog(BENewReceptionCondition condition)
        {
            // Finds the area-user record whose UserId equals the logged-on user under
            // ClientInfo.Collation; First throws InvalidOperationException when no enabled user
            // matches, and the found Id drives the target lookup, the dialog and the stored
            // records.
            var user = AreaUsers?.First(areaUser => StringTool.Equals(areaUser.UserId, ClientInfo.CallReceiver.LogOnUserId, ClientInfo.Collation));
            // Only send-to targets registered for this area user are loaded; an error returns here
            // before the API is called.
            var eInvoiceTargetResult = FindEInvoiceTarget(new BEReceivedEInvoiceTargetCondition { AreaUserId = user.Id });
            if (eInvoiceTargetResult.Status == BusinessStatus.Error)
            {
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>>(eInvoiceTargetResult);
            }

            // Declared outside the try so the finally can restore the cursor even if GetUnread
            // throws, while the result is still checked after it.
            EInvoiceResultEntity<Data> unreadDocumentsResult = null;
            try
            {
                MainForm.Cursor = Cursors.WaitCursor;
                // Asks the API for unread documents addressed to RegistrationNumber; the wait
                // cursor covers only this call.
                unreadDocumentsResult = EInvoiceApiTool.GetUnread(ClientInfo.CallerId, RegistrationNumber);
            }
            finally
            {
                MainForm.Cursor = Cursors.Default;
            }
            // A null result or a non-success status is logged at error level with the first API
            // message and returned with that message; nothing is stored.
            if (unreadDocumentsResult == null || unreadDocumentsResult.Result != BusinessStatus.Success)
            {
                var error = unreadDocumentsResult?.ErrorList?.FirstOrDefault()?.Message;
                WriteOparationApiErrorLog("デジタルインボイスの新規受信一覧の取得に失敗", OperationLogType.MstEInvoicePayment, error);
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { ErrorMessage = error };
            }
            // An empty unread list returns the no-download-target message without writing an error
            // log.
            if (unreadDocumentsResult.DataList == null || unreadDocumentsResult.DataList.Count == 0)
            {
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { ErrorMessage = "ダウンロード対象がありません。" };
            }
            // Each API item is wrapped in DisplayUnreadData and passed through FilterUnreadData,
            // which subclasses can narrow; if the filter returns null or nothing, the same
            // no-target message is returned.
            var displayDataList = FilterUnreadData(unreadDocumentsResult.DataList.Select(item => new DisplayUnreadData(item)).ToList());
            if (displayDataList == null || displayDataList.Count() == 0)
            {
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { ErrorMessage = "ダウンロード対象がありません。" };
            }

            // Collects only invoices whose create call succeeded; it is returned even when a later
            // API call stops the run.
            var results = new List<BEReceivedEInvoice>();
            // The dialog receives the unwrapped items, the user's targets, the user Id,
            // FindInvoiceIssuers as a lookup callback, the date mode, the condition and the last
            // remembered receive flag.
            using (var dialog = new UnreadDocumentDialog(displayDataList.Select(item => item.Data), eInvoiceTargetResult.Target, user.Id, FindInvoiceIssuers, KoyomiMode, condition, m_RecieveAsChecked))
            {
                // Wording and the check-state hook are attached before ShowDialog so the dialog
                // can use them while open.
                dialog.PartnerText = UnreadDialogPartnerText;
                dialog.NeedCheckStateByPartner += NeedCheckStateByPartner;
                if (dialog.ShowDialog(MainForm) == DialogResult.OK)
                {
                    try
                    {
                        // The Create calls below pass isNeedWaitCursor false so they leave the
                        // cursor alone; the single finally restores Default after the whole block.
                        MainForm.Cursor = Cursors.WaitCursor;
                        // Target deletions run before creations, and both run before any document
                        // is stored; their per-item results are not inspected here.
                        var deleteTargets = dialog.DeleteTargets;
                        if (deleteTargets != null && deleteTargets.Count != 0)
                        {
                            DeleteEInvoiceTargets(deleteTargets);
                        }
                        var createTargets = dialog.CreateTargets;
                        if (createTargets != null && createTargets.Count != 0)
                        {
                            CreateEInvoiceTargets(createTargets);
                        }
                        // Each entry pairs an unread item (Key) with the target chosen for it in
                        // the dialog (Value).
                        var receiptDocuments = dialog.RecieveDocuments;
                        if (receiptDocuments != null && receiptDocuments.Count != 0)
                        {
                            var alreadyReadDataExits = false;
                            foreach (var resource in receiptDocuments)
                            {
                                // The inquiry with false is used for the IsRead check: a document
                                // that already reads as read sets the flag and is skipped without
                                // being stored.
                                var unreadResultForCheck = EInvoiceApiTool.InquireRecieved(resource.Key.Id, false, ClientInfo.CallerId, RegistrationNumber);
                                if (unreadResultForCheck.Result != BusinessStatus.Success)
                                {
                                    var error = unreadResultForCheck.ErrorList?.FirstOrDefault()?.Message;
                                    WriteOparationApiErrorLog("デジタルインボイスの受信を実行に失敗", OperationLogType.MstEInvoicePayment, error);
                                    // Any API failure logs the message and returns at once with
                                    // the invoices stored so far; the remaining documents, the
                                    // saved flag, the operation log and any upload below are
                                    // skipped.
                                    return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { ErrorMessage = error, Target = results };
                                }
                                if (unreadResultForCheck.DataList.First().IsRead)
                                {
                                    alreadyReadDataExits = true;
                                    continue;
                                }

                                // Inquired again with true; only the first data item of this
                                // second result becomes the stored invoice.
                                var unreadResult = EInvoiceApiTool.InquireRecieved(resource.Key.Id, true, ClientInfo.CallerId, RegistrationNumber);
                                if (unreadResult.Result != BusinessStatus.Success)
                                {
                                    var error = unreadResult.ErrorList?.FirstOrDefault()?.Message;
                                    WriteOparationApiErrorLog("デジタルインボイスの受信を実行に失敗", OperationLogType.MstEInvoicePayment, error);
                                    return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { ErrorMessage = error, Target = results };
                                }
                                // CreateReceivedEInvoice takes sender data from the chosen target
                                // when the payload lacks it; a failed create is dropped without a
                                // message, so results can be shorter than receiptDocuments.
                                var createResult = Create(CreateReceivedEInvoice(unreadResult.DataList.First(), resource.Value, dialog.RecieveAsChecked, user.Id), isNeedWaitCursor: false);
                                if (createResult.Status == BusinessStatus.Success)
                                {
                                    results.Add(createResult.Target);
                                }
                            }

                            // The dialog's receive flag is remembered only after a run that had
                            // documents, and SaveProfile persists it on close.
                            m_RecieveAsChecked = dialog.RecieveAsChecked;
                            WriteOparationLog("デジタルインボイスの受信を実行", OperationLogType.MstEInvoicePayment);

                            // Upload runs only when AutoEDoc is on and the document area loaded as
                            // enabled; each stored invoice is wrapped as a view and written out
                            // through UploadXml.
                            if (AutoEDoc && EDocDataAreaEnabled)
                            {
                                if (results.Count > 0)
                                {
                                    results.ForEach(item =>
                                    {
                                        UploadXml(new BEReceivedEInvoiceView(item));
                                    });
                                }
                            }

                            // Both notices can appear in one run, the already-read notice first.
                            if (alreadyReadDataExits)
                            {
                                ShowInformation($"ダウンロード済のデジタルインボイスが存在しました。{Environment.NewLine}受信可能なデジタルインボイスのみダウンロードしました。");
                            }
                            // A single invoice with IsConvertible false is enough to show the
                            // not-usable notice.
                            if (results.Any(item => !item.IsConvertible))
                            {
                                ShowInformation($"受信したデジタルインボイスのデータで不適切なデータがありました。{Environment.NewLine}不適切なデータについては「利活用不可」として受信しました。{Environment.NewLine}詳細については「利活用不可」のデジタルインボイスのコメントを参照ください。");
                            }
                        }
                        else
                        {
                            // Reached when the dialog was confirmed with no documents chosen: the
                            // target deletions and creations above are kept, yet the caller is
                            // told to stop.
                            return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { RequestsStop = true };
                        }
                    }
                    finally
                    {
                        MainForm.Cursor = Cursors.Default;
                    }
                }
                else
                {
                    // Cancel makes no changes and asks the caller to stop.
                    return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { RequestsStop = true };
                }
            }
            // Success carries every stored invoice, possibly none if all creates failed.
            return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { Target = results };
        }

        /// <summary>
        /// unread apiの結果から表示するデータをフィルターします。
        /// </summary>
        /// <param name="dataList">unread apiより取得したデータ</param>
        /// <returns>表示に採用するデータ</returns>
        protected virtual IEnumerable<DisplayUnreadData> FilterUnreadData(List<DisplayUnreadData> dataList)
        {
            // The default keeps every item; returning null or an empty sequence from an override
            // makes the receive run end with the no-target message.
            return dataList;
        }

        /// <summary>
        /// [派生先向け]受信ダイアログ内で照合状態を変更する場合に呼び出され、そこで照合状態を変更します。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントで渡される情報</param>
        protected virtual void NeedCheckStateByPartner(object sender, NeedCheckStateByPartnerEventArgs e)
        {
        }
        #endregion

        #region あまりすっきりしてない領域


        /// <summary>
        /// XMLをアップロードします。(受信専用)
        /// </summary>
        /// <param name="target">対象となるデジタルインボイス</param>
        public void UploadXml(BEReceivedEInvoiceView target)
        {
            // The XML text is written to a file in this work directory under a name CreateFileName
            // makes unique there.
            var folderPath = Tool.GetWorkDirectory("EInvoice", true);
            // The view is passed as its base entity type, and the folder is checked for name
            // clashes.
            var fileName = CreateFileName(target, folderPath);

            var filePath = Path.Combine(folderPath, fileName);
            // File.CreateText writes the DigitalInvoiceData string as is in UTF-8.
            using (StreamWriter sw = File.CreateText(filePath))
            {
                sw.Write(target.DigitalInvoiceData);
                sw.Close();
            }

            // Registers the temporary file with the integrator in the Added state;
            // ReflectionEDocDocument then uploads the invoice and reloads the item list from
            // stored links, which clears this item again.
            AddEDocDocument(new DocumentItem(filePath, DocumentItemState.Added, 0));
            ReflectionEDocDocument(target);

            // アップロード完了後はファイルを削除する
            if (File.Exists(filePath))
            {
                // Removed after ReflectionEDocDocument returns, and UploadEDocDocument joins the
                // batch job before that; if an earlier step throws, the file is left in the work
                // directory.
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// XMLファイルを一時フォルダへ出力する際のXMLファイル名を作成する
        /// </summary>
        /// <param name="target">XMLに埋められているデータ</param>
        /// <param name="folderPath">一時フォルダのパス</param>
        /// <returns>作成したファイル名</returns>
        private string CreateFileName(BEReceivedEInvoice target, string folderPath)
        {
            // A convertible invoice gets a descriptive name: the document kind (self-billing or
            // invoice), the sender registration number, the claim date as yyMMdd and the formatted
            // tax-included amount, joined by underscores; any other invoice uses the sender number
            // alone, or an empty base when it is null.
            string fileName = string.Empty;
            if (target.IsConvertible)
            {
                fileName = $"{(target.DataType == BEReceivedEInvoice.Type.SelfBilling ? "仕入明細書" : "請求書")}_{target.SenderBusinessRegistrationNumber}_{target.ClaimDate.ToSeirekiString("yyMMdd")}_{OutputTextTool.GetFormattedDecimalText(target.AmountWithTax, false)}";
            }
            else
            {
                fileName = $"{target.SenderBusinessRegistrationNumber ?? ""}";
            }

            // ファイル名に使用できない文字は置き換える
            var invalidChars = Path.GetInvalidFileNameChars();
            // Each character that Path.GetInvalidFileNameChars reports, such as '/' or ':', is
            // replaced by '_'.
            fileName = new string(fileName.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());

            string filename = string.Empty;
            // Probes names in order until one is free: base.xml, then "base (2).xml", "base
            // (3).xml" and so on; for example, if base.xml and base (2).xml exist, the result is
            // base (3).xml.
            for (int dupidx = 1; string.IsNullOrEmpty(filename); ++dupidx)
            {
                // dupidx 1 gives the plain name; from 2 on the index is appended in parentheses.
                string candidate = $"{(dupidx < 2 ? fileName : string.Format("{0} ({1})", fileName, dupidx))}.xml";

                if (!Tool.ExistsDirectoryFile(folderPath, candidate))
                {
                    filename = candidate;
                    break;
                }
            }
            // Always a name that did not exist in folderPath when it was checked.
            return filename;
        }

        #endregion

        /// <summary>
        /// 共通CPで登録番号を使用した指定条件に最も近い適格請求書発行事業者公表サイトの結果を返します。
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>適格請求書発行事業者公表サイトのデータの一リスト</returns>
        public List<Announcement> FindInvoiceIssuers(BEInvoiceIssuerCondition condition)
        {
            // Returns the lookup's Target unchanged, which may be null or empty; the XML overload
            // of CreateReceivedEInvoice guards with ?. and FirstOrDefault, and the receive dialog
            // gets this method as its callback.
            return new InvoiceIssuerTool().FindInvoiceIssuer(condition).Target;
        }

        /// <summary>
        /// デジタルインボイス情報の作成
        /// </summary>
        /// <param name="target">対象</param>
        /// <param name="relatedTarget">取引先</param>
        /// <param name="recieveAsChecked">ステータス</param>
        /// <param name="userId">ユーザーID</param>
        /// <returns></returns>
        private BEReceivedEInvoice CreateReceivedEInvoice(Data target, BEReceivedEInvoiceTarget relatedTarget, bool recieveAsChecked, int userId)
        {
            // Built from the converted payload with true as the third argument, where the
            // XML-import overload passes false.
            var eInvoice = new BEReceivedEInvoice(target.GetCovertedPayload(), recieveAsChecked, true);
            // PeppolInstanceId must be a GUID string; new Guid throws FormatException otherwise,
            // and nothing in ShowReceiveDialog catches it.
            eInvoice.AccessPointId = new Guid(target.PeppolInstanceId);
            // Stamped with the local DateTime.Now at the moment the entity is built.
            eInvoice.ReceivedTime = DateTime.Now;

            // 送信者情報が不明な場合、送付先を送信者情報に引き継ぐ
            if (string.IsNullOrWhiteSpace(eInvoice.SenderBusinessRegistrationNumber))
            {
                // When the payload has no sender number (null, empty or whitespace), both number
                // and name are taken from the target chosen in the dialog.
                eInvoice.SenderBusinessRegistrationNumber = relatedTarget.BusinessRegistrationNumber;
                eInvoice.SenderBusinessRegistrationName = relatedTarget.BusinessRegistrationName;
            }

            // The same user is recorded as receiver and last updater.
            eInvoice.ReceivedUserId = userId;
            eInvoice.UpdateUserId = userId;
            return eInvoice;
        }

        #region 受入れ
        /// <summary>
        /// デジタルインボイス送付先を新規作成します
        /// </summary>
        /// <param name="targets">対象となるデジタルインボイス送付先</param>
        /// <returns>実行結果一覧</returns>
        public List<BusinessEntityResult<BEReceivedEInvoiceTarget>> CreateEInvoiceTargets(List<BEReceivedEInvoiceTarget> targets)
        {
            // One proxy call per target in input order; a failure stays in the returned list and
            // does not stop the rest.
            return targets.Select(item => CreateEInvoiceTarget(item)).ToList();
        }

        /// <summary>
        /// デジタルインボイス送付先を新規作成します
        /// </summary>
        /// <param name="target">デジタルインボイス送付先</param>
        /// <returns>実行結果</returns>
        public BusinessEntityResult<BEReceivedEInvoiceTarget> CreateEInvoiceTarget(BEReceivedEInvoiceTarget target)
        {
            try
            {
                // Each single call sets and restores the cursor itself, so after a batch through
                // the list method the cursor is Default.
                this.MainForm.Cursor = Cursors.WaitCursor;
                return CPReceivedEInvoiceTargetFactory.Create().Create(ClientInfo.CallerId, target);
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 受信デジタルインボイス送付先の削除
        /// </summary>
        /// <param name="targets">対象となるデジタルインボイス送付先</param>
        /// <returns>実行結果一覧</returns>
        public List<BusinessEntityResult<BEReceivedEInvoiceTarget>> DeleteEInvoiceTargets(List<BEReceivedEInvoiceTarget> targets)
        {
            return targets.Select(item => DeleteEInvoiceTarget(item)).ToList();
        }

        /// <summary>
        /// 受信デジタルインボイス送付先の削除
        /// </summary>
        /// <param name="target">デジタルインボイス送付先</param>
        /// <returns>実行結果</returns>
        public BusinessEntityResult<BEReceivedEInvoiceTarget> DeleteEInvoiceTarget(BEReceivedEInvoiceTarget target)
        {
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;
                // Delete returns a plain result; its error fields are copied into an entity result
                // whose Target is the input, so a caller can match each outcome with its target.
                var deleteResult = CPReceivedEInvoiceTargetFactory.Create().Delete(ClientInfo.CallerId, target);
                return new BusinessEntityResult<BEReceivedEInvoiceTarget>
                {
                    ErrorCode = deleteResult.ErrorCode,
                    ErrorLevel = deleteResult.ErrorLevel,
                    ErrorMessage = deleteResult.ErrorMessage,
                    InnerResult = deleteResult.InnerResult,
                    Target = target
                };
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// デジタルインボイス送付先の取得を行います。
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>実行結果</returns>
        public BusinessEntityResult<List<BEReceivedEInvoiceTarget>> FindEInvoiceTarget(BEReceivedEInvoiceTargetCondition condition)
        {
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;
                // Proxy find under the caller id; an error is returned as is for the caller to
                // check.
                return CPReceivedEInvoiceTargetFactory.Create().Find(ClientInfo.CallerId, condition);
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region 共通

        /// <summary>
        /// 受信デジタルインボイスの新規作成を行います。
        /// </summary>
        /// <param name="target">デジタルインボイス</param>
        /// <param name="isNeedWaitCursor">画面ウェイトカーソルが必要かどうか(連続処理中にfalseを指定した場合は、連続処理後にこの関数の呼び出し元でdefaultカーソルにしてください)</param>
        /// <returns>実行結果</returns>
        public EInvoiceBusinessActionResult<BEReceivedEInvoice> Create(BEReceivedEInvoice target, bool isNeedWaitCursor = true)
        {
            try
            {
                // With isNeedWaitCursor false the cursor is neither set nor reset, leaving a
                // looping caller in control.
                if (isNeedWaitCursor) { this.MainForm.Cursor = Cursors.WaitCursor; }
                // CreateCore is the overridable proxy call.
                var result = CreateCore(target);
                if (result.Status != BusinessStatus.Success)
                {
                    // On failure the error is wrapped and Target stays unset; on success the
                    // entity returned by the proxy becomes Target.
                    return new EInvoiceBusinessActionResult<BEReceivedEInvoice>(result);
                }
                return new EInvoiceBusinessActionResult<BEReceivedEInvoice>(result) { Target = result.Target };
            }
            finally
            {
                if (isNeedWaitCursor) { this.MainForm.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// 受信デジタルインボイスの新規作成を行います。
        /// </summary>
        /// <param name="target">デジタルインボイス</param>
        /// <returns>実行結果</returns>
        protected virtual BusinessEntityResult<BEReceivedEInvoice> CreateCore(BEReceivedEInvoice target)
        {
            // Default store call through the received-invoice proxy.
            return CPReceivedEInvoiceFactory.Create().Create(ClientInfo.CallerId, target);
        }

        /// <summary>
        /// 条件で指定された受信デジタルインボイス一覧を取得します。
        /// </summary>
        /// <param name="condition">検索条件。条件として使用可能なデジタルインボイス情報が設定されています</param>
        /// <returns>実行結果</returns>
        public EInvoiceBusinessActionResult<List<BEReceivedEInvoiceView>> Find(BEReceivedEInvoiceCondition condition)
        {
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;
                // FindCore is the overridable proxy call; only Error status is treated as failure
                // here.
                var result = FindCore(condition);
                if (result.Status == BusinessStatus.Error)
                {
                    return new EInvoiceBusinessActionResult<List<BEReceivedEInvoiceView>>(result);
                }
                // A null or empty result is reported as information, not as an error. A failed
                // query is returned above with its error.
                if (result.Target == null || result.Target.Count == 0)
                {
                    return new EInvoiceBusinessActionResult<List<BEReceivedEInvoiceView>> { ErrorMessage = "対象データがありません。", IsInformation = true };
                }

                // Each entity becomes a view row in the same order, and the query's status travels
                // with the list.
                var viewData = result.Target.Select(item => new BEReceivedEInvoiceView(item)).ToList();
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoiceView>>(result) { Target = viewData };
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 条件で指定された受信デジタルインボイスを取得します。
        /// </summary>
        /// <param name="condition">検索条件。条件として使用可能な受信デジタルインボイス情報が設定されています</param>
        /// <returns>実行結果</returns>
        protected virtual BusinessEntityResult<List<BEReceivedEInvoice>> FindCore(BEReceivedEInvoiceCondition condition)
        {
            // Default find through the received-invoice proxy.
            return CPReceivedEInvoiceFactory.Create().Find(ClientInfo.CallerId, condition);
        }

        /// <summary>
        /// 受信デジタルインボイスの変更を行います。
        /// </summary>
        /// <param name="target">対象となるデジタルインボイス</param>
        /// <returns>実行結果</returns>
        public EInvoiceBusinessActionResult<BEReceivedEInvoice> Modify(BEReceivedEInvoice target)
        {
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;
                // ModifyCore is the overridable proxy call; failure and success are wrapped like
                // Create.
                var result = ModifyCore(target);
                if (result.Status != BusinessStatus.Success)
                {
                    return new EInvoiceBusinessActionResult<BEReceivedEInvoice>(result);
                }
                return new EInvoiceBusinessActionResult<BEReceivedEInvoice>(result) { Target = result.Target };
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 受信デジタルインボイスの変更を行います。
        /// </summary>
        /// <param name="target">対象となるデジタルインボイス</param>
        /// <returns>実行結果</returns>
        protected virtual BusinessEntityResult<BEReceivedEInvoice> ModifyCore(BEReceivedEInvoice target)
        {
            // Default modify through the received-invoice proxy.
            return CPReceivedEInvoiceFactory.Create().Modify(ClientInfo.CallerId, target);
        }

        /// <summary>
        /// 受信デジタルインボイスの一括変更を行います。
        /// </summary>
        /// <param name="targets">更新対象のデジタルインボイスが指定されているデジタルインボイス一覧</param>
        /// <returns>実行結果</returns>
        public EInvoiceBusinessActionResult<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>> BatchModify(List<BEReceivedEInvoiceView> targets)
        {
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;
                // Views are passed as their base entity type; the as-cast keeps each reference.
                var result = BatchModifyCore(targets.Select(item => item as BEReceivedEInvoice).ToList());
                if (result.Status == BusinessStatus.Success)
                {
                    // The state-change operation log is written after the first successful batch
                    // in this controller's life only; later successful batches are not logged
                    // again.
                    if (!m_IsAlreadyWriteChangeUsageLog)
                    {
                        WriteOparationLog("状態を変更", OperationLogType.Update);
                        m_IsAlreadyWriteChangeUsageLog = true;
                    }
                }
                // The whole per-item result list becomes Target, so a caller can pass it to
                // ShowEInvoiceActionErrorListDialog to show failed items.
                return new EInvoiceBusinessActionResult<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>>(result) { Target = result };
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 受信デジタルインボイスの一括変更を行います。
        /// </summary>
        /// <param name="targets">更新対象のデジタルインボイスが指定されているデジタルインボイス一覧</param>
        /// <returns>実行結果</returns>
        protected virtual EInvoiceBusinessEntityResultList<BEReceivedEInvoice> BatchModifyCore(List<BEReceivedEInvoice> targets)
        {
            // Default batch modify through the received-invoice proxy.
            return CPReceivedEInvoiceFactory.Create().BatchModify(ClientInfo.CallerId, targets);
        }

        /// <summary>
        /// デジタルインボイスの一括削除を行います。
        /// </summary>
        /// <param name="targets">削除対象が指定されているデジタルインボイス一覧</param>
        /// <returns>実行結果</returns>
        public EInvoiceBusinessActionResult<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>> BatchDelete(List<BEReceivedEInvoiceView> targets)
        {
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;
                // BatchDeleteCore is the overridable deletion call; views are passed as base
                // entities.
                var result = BatchDeleteCore(targets.Select(item => item as BEReceivedEInvoice).ToList());
                // One delete log per succeeded item, carrying that item's log summary; failed
                // items write no log.
                result.Target.ForEach(deleteResult =>
                {
                    if (deleteResult.Status == BusinessStatus.Success)
                    {
                        // 削除処理が成功したときだけ削除ログを作成する
                        WriteOparationLog($"受信デジタルインボイス[{deleteResult.Target.GetLogSummary}]を削除", OperationLogType.Delete);
                    }
                });
                return new EInvoiceBusinessActionResult<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>>(result) { Target = result };
            }
            finally
            {
                this.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 受信デジタルインボイスの一括削除を行います。
        /// </summary>
        /// <param name="targets">削除対象が指定されているデジタルインボイス一覧</param>
        /// <returns>実行結果</returns>
        protected virtual EInvoiceBusinessEntityResultList<BEReceivedEInvoice> BatchDeleteCore(List<BEReceivedEInvoice> targets)
        {
            // The default uses BatchDelete_Logical on the received-invoice proxy.
            return CPReceivedEInvoiceFactory.Create().BatchDelete_Logical(ClientInfo.CallerId, targets);
        }

        /// <summary>
        /// デジタルインボイスアクション結果のダイアログを表示します。
        /// </summary>
        /// <param name="result">実行結果</param>
        /// <param name="state">ダイアログ状態</param>
        public void ShowEInvoiceActionErrorListDialog(EInvoiceBusinessEntityResultList<BEReceivedEInvoice> result, EInvoiceActionErrorListDialog.DialogState state)
        {
            // 成功時または失敗したデータがない場合、ダイアログを表示しない
            if (result.Status == BusinessStatus.Success || result.Target.Count(item => item.Status != BusinessStatus.Success) == 0) { return; }

            // The dialog gets the full result, the state, the date mode and the current
            // AmountTaxType for showing amounts.
            using (var dialog = new EInvoiceActionErrorListDialog(ClientInfo, state, result, KoyomiMode, AmountTaxType))
            {
                dialog.ShowDialog(MainForm);
            }
        }

        /// <summary>
        /// インポートを実行します
        /// </summary>
        /// <returns></returns>
        public EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> Import()
        {
            // ファイル選択ダイアログ表示
            var selectPathResult = FileHandler.ShowImportFolderDialog(MainForm, m_ImportPath, m_ImportAsChecked);
            // A cancelled or failed folder choice returns its result unchanged and imports
            // nothing.
            if (selectPathResult.Status != BusinessStatus.Success)
            {
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>>(selectPathResult);
            }
            // Item1 is the chosen folder and Item2 the check flag picked in the dialog, which is
            // applied to every invoice stored from this folder.
            var filePath = selectPathResult.BusinessValue.Item1;
            var importAsChecked = selectPathResult.BusinessValue.Item2;

            // パスからフォルダ内XMLを読み取る
            var resultEntity = FileHandler.Import(MainForm, filePath, RegistrationNumber, CorporateNumber);
            // NoData shows a notice and returns the import result; the path and flag are not
            // remembered.
            if (resultEntity.NoData)
            {
                ShowInformation("対象データがありません。");
                return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>>(resultEntity);
            }

            // Looked up once for all files; First throws when the logged-on user is not among the
            // enabled area users.
            var logOnUserId = AreaUsers.First(user => StringTool.Equals(user.UserId, ClientInfo.CallReceiver.LogOnUserId, ClientInfo.Collation)).Id;
            var createResults = new List<BEReceivedEInvoice>();
            var errors = new List<ImportError>();
            // Files are handled one by one: a file whose load failed, or whose create failed, adds
            // an ImportError with its path; otherwise the stored invoice joins createResults. With
            // isNeedWaitCursor true each create toggles the wait cursor on its own.
            resultEntity.Target.ForEach(target =>
            {
                if (target.Status != BusinessStatus.Success)
                {
                    errors.Add(new ImportError(target.Target.FilePath, target.ErrorMessage));
                }
                else
                {
                    // XMLファイルをロジカルテーブルで保存。
                    var createResult = Create(CreateReceivedEInvoice(target.Target.LoadedXml, importAsChecked, logOnUserId), isNeedWaitCursor: true);
                    if (createResult.Status != BusinessStatus.Success)
                    {
                        errors.Add(new ImportError(target.Target.FilePath, createResult.ErrorMessage));
                    }
                    else
                    {
                        createResults.Add(createResult.Target);
                    }
                }
            });

            // エラー時はファイル操作エラーリストダイアログを表示
            if (errors.Count > 0)
            {
                // Errors take precedence over the success notice: with 3 stored and 1 failed, only
                // the error list is shown.
                ShowFileOperationErrorListDialog(CreateImportErrorDialogController(errors));
            }
            else if (createResults.Count > 0)
            {
                ShowInformation("受信デジタルインボイスデータの受入に成功しました。");
            }

            // Path, flag and log are recorded whenever at least one file was stored, even if
            // others failed.
            if (createResults.Count > 0)
            {
                m_ImportPath = filePath;
                m_ImportAsChecked = importAsChecked;
                WriteOparationLog($"受信デジタルインボイスを[{m_ImportPath}]からインポート", OperationLogType.MstEInvoicePayment);
            }

            // The result carries no error status; callers learn of failures only through the
            // dialog and the size of Target.
            return new EInvoiceBusinessActionResult<List<BEReceivedEInvoice>> { Target = createResults };
        }

        /// <summary>
        /// デジタルインボイス情報の作成
        /// </summary>
        /// <param name="xml">対象</param>
        /// <param name="recieveAsChecked">ステータス</param>
        /// <param name="userId">ユーザーID</param>
        /// <returns></returns>
        private BEReceivedEInvoice CreateReceivedEInvoice(string xml, bool recieveAsChecked, int userId)
        {
            // Imported XML is built with false as the third argument, where API-received data
            // passes true.
            var eInvoice = new BEReceivedEInvoice(xml, recieveAsChecked, false);
            eInvoice.ReceivedTime = DateTime.Now;

            // 事業者名が不明な場合、照合する
            if (String.IsNullOrWhiteSpace(eInvoice.SenderBusinessRegistrationName))
            {
                // A missing sender name is looked up by registration number; the first issuer's
                // Name is used, or an empty string when nothing is found.
                eInvoice.SenderBusinessRegistrationName = FindInvoiceIssuers(new BEInvoiceIssuerCondition { RegistrationNumber = eInvoice.SenderBusinessRegistrationNumber })?.FirstOrDefault()?.Name ?? string.Empty;
            }

            // The same user is recorded as receiver and last updater.
            eInvoice.ReceivedUserId = userId;
            eInvoice.UpdateUserId = userId;
            return eInvoice;
        }

        /// <summary>
        /// エクスポートを実行する
        /// </summary>
        /// <param name="targets">出力対象のデジタルインボイス</param>
        /// <returns></returns>
        public EInvoiceBusinessActionResult Export(List<BEReceivedEInvoiceView> targets)
        {
            // The last export folder is offered as the start; failure or cancel returns before any
            // file is written.
            var pathResult = FileHandler.ShowExportFolderDialog(MainForm, m_ExportPath);
            if (pathResult.Status != BusinessStatus.Success)
            {
                return new EInvoiceBusinessActionResult(pathResult);
            }

            // Views are handed to the file handler as their base entities, together with the
            // chosen folder.
            var result = FileHandler.Export(MainForm, targets.Select(item => item as BEReceivedEInvoice), pathResult.BusinessValue);
            if (result.Status == BusinessStatus.Success)
            {
                ShowInformation("デジタルインボイスデータの出力に成功しました。");
            }
            else
            {
                // CreateExportErrorDialogController returns null when no item failed, and then no
                // dialog appears.
                ShowFileOperationErrorListDialog(CreateExportErrorDialogController(result.Target));
            }

            // NeedWritingLog, not success, decides whether the folder is remembered and the export
            // logged.
            if (result.NeedWritingLog)
            {
                m_ExportPath = pathResult.BusinessValue;
                WriteOparationLog($"受信デジタルインボイスを[{m_ExportPath}]へエクスポート", OperationLogType.MstEInvoicePayment);
            }

            return new EInvoiceBusinessActionResult(result);
        }

        /// <summary>
        /// ファイル操作エラーリストダイアログを表示する
        /// </summary>
        /// <param name="controller"></param>
        private void ShowFileOperationErrorListDialog(ErrorDialogController controller)
        {
            // A null controller means there is nothing to list.
            if (controller == null) { return; }

            using (var dialog = new FileOperationErrorListDialog(controller))
            {
                dialog.ShowDialog(MainForm);
            }
        }

        /// <summary>
        /// エクスポートエラーダイアログ制御要素を生成して返す
        /// </summary>
        private ErrorDialogController CreateExportErrorDialogController(List<BusinessEntityResult<BEReceivedEInvoice>> targets)
        {
            // Returns null when every item succeeded; otherwise only failed items are listed, each
            // with its entity, message and date mode.
            if (!targets.Any(target => target.Status != BusinessStatus.Success)) { return null; }

            return new ErrorDialogController(
                ClientInfo,
                FileHandler.FileActionType.Export,
                targets.Where(target => target.Status != BusinessStatus.Success)
                       .Select(target =>
                       {
                           return new ErrorDialogController.ErrorInfo(
                                      target.Target,
                                      target.ErrorMessage,
                                      KoyomiMode
                                  );
                       }));
        }

        /// <summary>
        /// インポートエラーダイアログ制御要素を生成して返す
        /// </summary>
        private ErrorDialogController CreateImportErrorDialogController(List<ImportError> errors)
        {
            // Import errors carry only the path and message, since no entity exists for a file
            // that failed.
            return new ErrorDialogController(
                    ClientInfo,
                    FileHandler.FileActionType.Import,
                    errors.Select(target => new ErrorDialogController.ErrorInfo(target.FilePath, target.ErrorMessage))
                );
        }

        /// <summary>
        /// メッセージを表示します
        /// </summary>
        /// <param name="message"></param>
        protected void ShowInformation(string message)
        {
            // Uses MainForm as owner and ClientInfo.Caption as title.
            TormetoMessageBox.ShowInformation(MainForm, message, ClientInfo.Caption);
        }

        /// <summary>
        /// 操作ログの記録を行います。
        /// </summary>
        /// <param name="summary">ログに記録する内容を表すメッセージ</param>
        /// <param name="logType">ログ種別</param>
        /// <returns></returns>
        protected virtual EInvoiceBusinessActionResult WriteOparationLog(string summary, OperationLogType logType)
        {
            // Sent through the operation-log proxy under the caller id with the given type and
            // summary, and no level or details set.
            var resultEntity = CPOperationLogFactory.Create().Entry(ClientInfo.CallerId, new BEOperationLog
            {
                Type = logType,
                Summary = summary,
            });

            return new EInvoiceBusinessActionResult(resultEntity);
        }

        /// <summary>
        /// APIからのエラー文を記録する
        /// </summary>
        /// <param name="summary">操作名</param>
        /// <param name="logType">ログ種別</param>
        /// <param name="errorMessage">エラー文</param>
        private EInvoiceBusinessActionResult WriteOparationApiErrorLog(string summary, OperationLogType logType, string errorMessage)
        {
            // Written at error level; the API message, which may be null, goes into a single
            // detail item.
            var resultEntity = CPOperationLogFactory.Create().Entry(ClientInfo.CallerId, new BEOperationLog
            {
                Level = OperationLogLevel.Error,
                Type = logType,
                Summary = summary,
                Details = new List<BEOperationLogDetail>
                            {
                                new BEOperationLogDetail
                                {
                                    ItemName = "詳細",
                                    NewValue = errorMessage,
                                }
                            }
            });

            return new EInvoiceBusinessActionResult(resultEntity);
        }
        #endregion

        #region Profile

        /// <summary>
        /// プロファイル値の読込
        /// </summary>
        public void LoadProfile()
        {
            // Profiles are per roaming user and workplace. Every Get passes the current value as
            // its default, so an entry missing from the profile leaves the in-memory value
            // unchanged.
            using (var settings = ProfileSettings.CreateRoamingUserProfile(ClientInfo, ProfileStorageUnit.Workplace))
            {
                // 画面
                var mainFormSection = settings.Sections["Received_MainForm"];

                // 自動取込する
                AutoEDoc = mainFormSection.Entries["AutoEDoc"].GetBool(AutoEDoc);

                // 条件
                var settingSection = settings.Sections["Received_SettingCondition"];

                // 一覧の状態
                SettingCondition.SettingState = (ProcessState)settingSection.Entries["SettingState"].GetEnum(SettingCondition.SettingState);

                // 受信一覧
                ReceivedConditon.IsTargetInvoice = settingSection.Entries["IsTargetInvoice_Received"].GetBool(ReceivedConditon.IsTargetInvoice);
                // Entry names must match SaveProfile exactly; the _Received and _Deleted suffixes
                // keep the two condition sets apart inside one section.
                ReceivedConditon.IsTargetSalesSlip = settingSection.Entries["IsTargetSalesSlip_Received"].GetBool(ReceivedConditon.IsTargetSalesSlip);
                ReceivedConditon.IsUnconfirmed = settingSection.Entries["IsUnconfirmed_Received"].GetBool(ReceivedConditon.IsUnconfirmed);
                ReceivedConditon.IsConfirmed = settingSection.Entries["IsConfirmed_Received"].GetBool(ReceivedConditon.IsConfirmed);
                ReceivedConditon.IsUnavailable = settingSection.Entries["IsUnavailable_Received"].GetBool(ReceivedConditon.IsUnavailable);
                ReceivedConditon.IsUsed = settingSection.Entries["IsUsed_Received"].GetBool(ReceivedConditon.IsUsed);
                // Date bounds are stored as int and cast back to IntDate, the same cast
                // SaveProfile uses in reverse.
                ReceivedConditon.ClaimDateFrom = (IntDate)settingSection.Entries["ClaimDateFrom_Received"].GetInt((int)ReceivedConditon.ClaimDateFrom);
                ReceivedConditon.ClaimDateTo = (IntDate)settingSection.Entries["ClaimDateTo_Received"].GetInt((int)ReceivedConditon.ClaimDateTo);
                ReceivedConditon.InvoiceNumber = settingSection.Entries["InvoiceNumber_Received"].GetString(ReceivedConditon.InvoiceNumber);
                ReceivedConditon.PartnerName = settingSection.Entries["PartnerName_Received"].GetString(ReceivedConditon.PartnerName);
                ReceivedConditon.ReceivedDateFrom = (IntDate)settingSection.Entries["ReceivedDateFrom_Received"].GetInt((int)ReceivedConditon.ReceivedDateFrom);
                ReceivedConditon.ReceivedDateTo = (IntDate)settingSection.Entries["ReceivedDateTo_Received"].GetInt((int)ReceivedConditon.ReceivedDateTo);
                ReceivedConditon.ReceivedUser = settingSection.Entries["ReceivedUser_Received"].GetInt(ReceivedConditon.ReceivedUser);
                // Enums are read with the current value as default and cast back to their
                // condition type.
                ReceivedConditon.AmountTaxType = (BEReceivedEInvoiceCondition.TaxType)settingSection.Entries["AmountTaxType_Received"].GetEnum(ReceivedConditon.AmountTaxType);
                ReceivedConditon.AmountFrom = settingSection.Entries["AmountFrom_Received"].GetDecimal(ReceivedConditon.AmountFrom);
                ReceivedConditon.AmountTo = settingSection.Entries["AmountTo_Received"].GetDecimal(ReceivedConditon.AmountTo);
                ReceivedConditon.Comment = settingSection.Entries["Comment_Received"].GetString(ReceivedConditon.Comment);
                ReceivedConditon.SortType = (BEReceivedEInvoiceCondition.SortOrderType)settingSection.Entries["SortType_Received"].GetEnum(ReceivedConditon.SortType);

                // 新規受信一覧
                NewReceptionConditon.SortType = (BENewReceptionCondition.SortOrderType)settingSection.Entries["SortType"].GetEnum(NewReceptionConditon.SortType);

                // 削除対象一覧
                DeletedConditon.IsTargetInvoice = settingSection.Entries["IsTargetInvoice_Deleted"].GetBool(DeletedConditon.IsTargetInvoice);
                DeletedConditon.IsTargetSalesSlip = settingSection.Entries["IsTargetSalesSlip_Deleted"].GetBool(DeletedConditon.IsTargetSalesSlip);
                DeletedConditon.IsUnconfirmed = settingSection.Entries["IsUnconfirmed_Deleted"].GetBool(DeletedConditon.IsUnconfirmed);
                DeletedConditon.IsConfirmed = settingSection.Entries["IsConfirmed_Deleted"].GetBool(DeletedConditon.IsConfirmed);
                DeletedConditon.IsUnavailable = settingSection.Entries["IsUnavailable_Deleted"].GetBool(DeletedConditon.IsUnavailable);
                DeletedConditon.IsUsed = settingSection.Entries["IsUsed_Deleted"].GetBool(DeletedConditon.IsUsed);
                DeletedConditon.ClaimDateFrom = (IntDate)settingSection.Entries["ClaimDateFrom_Deleted"].GetInt((int)DeletedConditon.ClaimDateFrom);
                DeletedConditon.ClaimDateTo = (IntDate)settingSection.Entries["ClaimDateTo_Deleted"].GetInt((int)DeletedConditon.ClaimDateTo);
                DeletedConditon.InvoiceNumber = settingSection.Entries["InvoiceNumber_Deleted"].GetString(DeletedConditon.InvoiceNumber);
                DeletedConditon.PartnerName = settingSection.Entries["PartnerName_Deleted"].GetString(DeletedConditon.PartnerName);
                DeletedConditon.ReceivedDateFrom = (IntDate)settingSection.Entries["ReceivedDateFrom_Deleted"].GetInt((int)DeletedConditon.ReceivedDateFrom);
                DeletedConditon.ReceivedDateTo = (IntDate)settingSection.Entries["ReceivedDateTo_Deleted"].GetInt((int)DeletedConditon.ReceivedDateTo);
                DeletedConditon.ReceivedUser = settingSection.Entries["ReceivedUser_Deleted"].GetInt(DeletedConditon.ReceivedUser);
                DeletedConditon.AmountTaxType = (BEReceivedEInvoiceCondition.TaxType)settingSection.Entries["AmountTaxType_Deleted"].GetEnum(DeletedConditon.AmountTaxType);
                DeletedConditon.AmountFrom = settingSection.Entries["AmountFrom_Deleted"].GetDecimal(DeletedConditon.AmountFrom);
                DeletedConditon.AmountTo = settingSection.Entries["AmountTo_Deleted"].GetDecimal(DeletedConditon.AmountTo);
                DeletedConditon.Comment = settingSection.Entries["Comment_Deleted"].GetString(DeletedConditon.Comment);
                DeletedConditon.SortType = (BEReceivedEInvoiceCondition.SortOrderType)settingSection.Entries["SortType_Deleted"].GetEnum(DeletedConditon.SortType);


                // 画面
                var t = settings.Sections["Received_MainForm"];
                // 自動取込する
                AutoEDoc = t.Entries["AutoEDoc"].GetBool(AutoEDoc);

                // ファイル情報
                var filePathSection = settings.Sections["Received_Path"];

                // 新規受入パス
                m_ImportPath = filePathSection.Entries["ImportPath"].GetString(m_ImportPath);

                // エクスポートパス
                m_ExportPath = filePathSection.Entries["ExportPath"].GetString(m_ExportPath);

                // 状態
                var createStateSection = settings.Sections["Received_CreateStateCondition"];

                // These two remembered flags seed the next receive dialog and the next import
                // folder dialog.
                m_RecieveAsChecked = createStateSection.Entries["RecieveAsChecked"].GetBool(m_RecieveAsChecked);
                m_ImportAsChecked = createStateSection.Entries["ImportAsChecked"].GetBool(m_ImportAsChecked);
            }
        }

        /// <summary>
        /// プロファイル値の書込
        /// </summary>
        public void SaveProfile()
        {
            // Writes the same sections and entries LoadProfile reads, so a name changed in one
            // method must change in the other.
            using (var settings = ProfileSettings.CreateRoamingUserProfile(ClientInfo, ProfileStorageUnit.Workplace))
            {
                // 画面
                var mainFormSection = settings.Sections["Received_MainForm"];

                // 自動取込する
                mainFormSection.Entries["AutoEDoc"].SetBool(AutoEDoc);

                // 条件
                var settingSection = settings.Sections["Received_SettingCondition"];

                // 一覧の状態
                settingSection.Entries["SettingState"].SetEnum(SettingCondition.SettingState);

                // 受信一覧
                settingSection.Entries["IsTargetInvoice_Received"].SetBool(ReceivedConditon.IsTargetInvoice);
                // Each received-list condition is written under its _Received key.
                settingSection.Entries["IsTargetSalesSlip_Received"].SetBool(ReceivedConditon.IsTargetSalesSlip);
                settingSection.Entries["IsUnconfirmed_Received"].SetBool(ReceivedConditon.IsUnconfirmed);
                settingSection.Entries["IsConfirmed_Received"].SetBool(ReceivedConditon.IsConfirmed);
                settingSection.Entries["IsUnavailable_Received"].SetBool(ReceivedConditon.IsUnavailable);
                settingSection.Entries["IsUsed_Received"].SetBool(ReceivedConditon.IsUsed);
                settingSection.Entries["ClaimDateFrom_Received"].SetInt((int)ReceivedConditon.ClaimDateFrom);
                settingSection.Entries["ClaimDateTo_Received"].SetInt((int)ReceivedConditon.ClaimDateTo);
                settingSection.Entries["InvoiceNumber_Received"].SetString(ReceivedConditon.InvoiceNumber);
                settingSection.Entries["PartnerName_Received"].SetString(ReceivedConditon.PartnerName);
                settingSection.Entries["ReceivedDateFrom_Received"].SetInt((int)ReceivedConditon.ReceivedDateFrom);
                settingSection.Entries["ReceivedDateTo_Received"].SetInt((int)ReceivedConditon.ReceivedDateTo);
                settingSection.Entries["ReceivedUser_Received"].SetInt(ReceivedConditon.ReceivedUser);
                settingSection.Entries["AmountTaxType_Received"].SetEnum(ReceivedConditon.AmountTaxType);
                settingSection.Entries["AmountFrom_Received"].SetDecimal(ReceivedConditon.AmountFrom);
                settingSection.Entries["AmountTo_Received"].SetDecimal(ReceivedConditon.AmountTo);
                settingSection.Entries["Comment_Received"].SetString(ReceivedConditon.Comment);
                settingSection.Entries["SortType_Received"].SetEnum(ReceivedConditon.SortType);

                // 新規受信一覧
                settingSection.Entries["SortType"].SetEnum(NewReceptionConditon.SortType);

                // 削除対象一覧
                settingSection.Entries["IsTargetInvoice_Deleted"].SetBool(DeletedConditon.IsTargetInvoice);
                // Each deleted-list condition is written under its _Deleted key.
                settingSection.Entries["IsTargetSalesSlip_Deleted"].SetBool(DeletedConditon.IsTargetSalesSlip);
                settingSection.Entries["IsUnconfirmed_Deleted"].SetBool(DeletedConditon.IsUnconfirmed);
                settingSection.Entries["IsConfirmed_Deleted"].SetBool(DeletedConditon.IsConfirmed);
                settingSection.Entries["IsUnavailable_Deleted"].SetBool(DeletedConditon.IsUnavailable);
                settingSection.Entries["IsUsed_Deleted"].SetBool(DeletedConditon.IsUsed);
                settingSection.Entries["ClaimDateFrom_Deleted"].SetInt((int)DeletedConditon.ClaimDateFrom);
                settingSection.Entries["ClaimDateTo_Deleted"].SetInt((int)DeletedConditon.ClaimDateTo);
                settingSection.Entries["InvoiceNumber_Deleted"].SetString(DeletedConditon.InvoiceNumber);
                settingSection.Entries["PartnerName_Deleted"].SetString(DeletedConditon.PartnerName);
                settingSection.Entries["ReceivedDateFrom_Deleted"].SetInt((int)DeletedConditon.ReceivedDateFrom);
                settingSection.Entries["ReceivedDateTo_Deleted"].SetInt((int)DeletedConditon.ReceivedDateTo);
                settingSection.Entries["ReceivedUser_Deleted"].SetInt(DeletedConditon.ReceivedUser);
                settingSection.Entries["AmountTaxType_Deleted"].SetEnum(DeletedConditon.AmountTaxType);
                settingSection.Entries["AmountFrom_Deleted"].SetDecimal(DeletedConditon.AmountFrom);
                settingSection.Entries["AmountTo_Deleted"].SetDecimal(DeletedConditon.AmountTo);
                settingSection.Entries["Comment_Deleted"].SetString(DeletedConditon.Comment);
                settingSection.Entries["SortType_Deleted"].SetEnum(DeletedConditon.SortType);


                // 画面
                var t = settings.Sections["Received_MainForm"];
                // 自動取込する
                t.Entries["AutoEDoc"].SetBool(AutoEDoc);

                // ファイル情報
                var filePathSection = settings.Sections["Received_Path"];

                // 新規受入パス
                filePathSection.Entries["ImportPath"].SetString(m_ImportPath);

                // エクスポートパス
                filePathSection.Entries["ExportPath"].SetString(m_ExportPath);

                // 状態
                var createStateSection = settings.Sections["Received_CreateStateCondition"];
                // The remembered receive and import flags are stored in their own section.
                createStateSection.Entries["RecieveAsChecked"].SetBool(m_RecieveAsChecked);
                createStateSection.Entries["ImportAsChecked"].SetBool(m_ImportAsChecked);

                // Save is called once, after all entries are set.
                settings.Save();
            }
        }
        #endregion

        #region Close

        /// <summary>
        /// 画面を終了させます
        /// </summary>
        public void Close()
        {
            // PrepareClose runs before the form closes, so viewers are disposed and the profile
            // saved first.
            PrepareClose();
            MainForm.Close();
        }

        /// <summary>
        /// 終了前準備を行います
        /// </summary>
        public void PrepareClose()
        {
            // Only viewers not yet disposed are disposed; the dictionary itself is left unchanged.
            if (m_Dialogs != null && m_Dialogs.Count != 0)
            {
                foreach (var item in m_Dialogs)
                {
                    if (!item.Value.IsDisposed)
                    {
                        item.Value.Dispose();
                    }
                }
            }
            // The profile is saved even when no viewers were open.
            SaveProfile();
        }

        #endregion

        #region 領域

        /// <summary>
        /// 取込先設定の使用状態
        /// </summary>
        public bool EDocDataAreaEnabled => m_EDocUploadDataArea?.Enabled ?? false;
        #endregion

        #region EDocIntegrator

        /// <summary>
        /// EDocIntegratorを参照、又は設定します
        /// </summary>
        public EDocIntegrator EDocIntegrator { get; set; }

        /// <summary>
        /// 取込先/紐づけ先設定を保持します
        /// </summary>
        private BEEDocUploadDataArea m_EDocUploadDataArea;

        /// <summary>
        /// 取込先/紐づけ先設定を保持します
        /// </summary>
        private BEEDocUploadSetting m_EDocUploadSetting;

        /// <summary>
        /// LinkTypeを設定します
        /// </summary>
        private BEEInvoiceEDocLink.EDocLinkType m_LinkType;


        /// <summary>
        /// マスターを読み込みます
        /// </summary>
        private void LoadEdocMaster()
        {
            // Three lookups in sequence; any failure shows an error box and returns, leaving the
            // later fields unset. If this first one fails, m_EDocUploadDataArea stays null and
            // EDocDataAreaEnabled reports false.
            var getDataAreaResult = CPEDocUploadDataAreaFactory.Create().Get(ClientInfo.CallerId);
            if (getDataAreaResult.Status != BusinessStatus.Success)
            {
                TormetoBusinessErrorBox.Show(MainForm, getDataAreaResult, ClientInfo.Caption);
                return;
            }
            m_EDocUploadDataArea = getDataAreaResult.Target;

            var findUploadSettingResult = CPEDocUploadSettingFactory.Create().Find(ClientInfo.CallerId, new BEEDocUploadSettingCondition { ProgramId = ClientInfo.ProgramId });
            if (findUploadSettingResult.Status != BusinessStatus.Success)
            {
                TormetoBusinessErrorBox.Show(MainForm, findUploadSettingResult, ClientInfo.Caption);
                return;
            }

            // SingleOrDefault yields null when no setting exists for this program id and throws
            // when more than one does.
            m_EDocUploadSetting = findUploadSettingResult.Target.SingleOrDefault();
            // The common data area is looked up by the logged-on data area name; its IntegrationId
            // seeds the integrator's link area.
            var findUploadCommonDataAreaResult = CPCommonDataAreaFactory.Create().Find(ClientInfo.CallerId, new BECommonDataAreaCondition { Name = ClientInfo.CallReceiver.LogOnDataArea });
            if (findUploadCommonDataAreaResult.Status != BusinessStatus.Success)
            {
                TormetoBusinessErrorBox.Show(MainForm, findUploadCommonDataAreaResult, ClientInfo.Caption);
                return;
            }
            // EDocIntegrator is set only when all three lookups succeeded.
            EDocIntegrator = CreateEDocLinkArea(findUploadCommonDataAreaResult.Target.SingleOrDefault().IntegrationId);
        }

        /// <summary>
        /// 電子取引連携を作成します
        /// </summary>
        /// <param name="integrationId">統合ID</param>
        private EDocIntegrator CreateEDocLinkArea(Guid integrationId)
        {
            // 画面や処理で使用されるので、EDocIntegratorを作成します
            var integrator = new EDocIntegrator(m_EDocUploadDataArea.Url, ClientInfo.CallReceiver.GetIntegrationAccount(), MainForm)
            {
                ClientInfo = ClientInfo,
                UploadDataArea = m_EDocUploadDataArea,
                UploadSetting = m_EDocUploadSetting
            };

            // EDocLinkは既存処理を利用するため、以下の値で作成します
            integrator.LinkArea = new EDocLinkArea
            {
                ProductName = GetEdocProductName(m_EDocUploadDataArea.ServiceType),
                CompanyCode = CompanyCode,
                CompanyName = CompanyName,
                CompanyKana = CompanyKana,
                IntegrationId = integrationId,
            };

            // イベント接続
            integrator.ItemJobStart += EDocIntegrator_ItemJobStart;
            // All handlers are attached before the integrator is returned, so the first batch job
            // already reports to this controller.
            integrator.ItemJobCompleted += EDocIntegrator_ItemJobCompleted;
            integrator.ItemUnLinkStart += EDocIntegrator_ItemUnLinkStart;
            integrator.ItemsUnLinked += EDocIntegrator_ItemsUnLinked;
            integrator.ItemsAdded += EDocIntegrator_ItemsAdded;
            integrator.Items.CollectionChanged += EDocIntegrator_Items_CollectionChanged;
            // The integrator keeps the area and setting objects as read at this time.
            return integrator;
        }

        /// <summary>
        /// 事業者の会社コード
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// 事業者の会社名
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 事業者の会社名(フリガナ)
        /// </summary>
        public string CompanyKana { get; set; }

        /// <summary>
        /// 電子書類管理システム等の製品名を取得します
        /// </summary>
        /// <param name="serviceType">サービス種別</param>
        /// <returns></returns>
        protected virtual string GetEdocProductName(EDocServiceType serviceType)
        {
            // Returns the same text for every service type; subclasses can vary it.
            return "デジタルインボイス受信処理";
        }

        /// <summary>
        /// アイテムのジョブ開始時の処理が行われた場合に呼ばれます
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void EDocIntegrator_ItemJobStart(object sender, ItemJobStartEventArgs e)
        {
            // Expects UserState to be a BEReceivedEInvoiceView; the summary, link key and tags
            // computed from it label the uploaded document.
            var view = e.UserState as BEReceivedEInvoiceView;
            e.Summary = GetSummary(view);
            e.LinkDataKey = GetLinkDataKey(view);
            // The tag map comes from the upload setting for the area's service type, so
            // m_EDocUploadSetting must have loaded.
            e.Tags = CreateTagMap(view, m_EDocUploadSetting.GetMap(m_EDocUploadDataArea.ServiceType));
        }

        /// <summary>
        /// 連携先のデータを特定する文字列を取得します
        /// </summary>
        /// <returns></returns>
        private string GetLinkDataKey(BEReceivedEInvoiceView target)
        {
            // Prefix EIR plus the invoice Id, e.g. Id 57 gives EIR57; the unlink handler sets the
            // same key, so both name one record.
            return $"EIR{target.Id}";
        }

        /// <summary>
        /// サマリを返します
        /// </summary>
        private string GetSummary(BEReceivedEInvoiceView entity)
        {
            // decimal.Truncate drops the fraction toward zero, e.g. 10999.80 is shown as 10999;
            // trailing spaces of the sender name are trimmed.
            return $"デジタルインボイス[請求日 {entity.ClaimDate.ToSeirekiString("yyyy/MM/dd")}, 送信元事業者 {entity.SenderBusinessRegistrationName.TrimEnd()}, 請求金額 {decimal.Truncate(entity.AmountWithTax)}]";
        }

        /// <summary>
        /// タグ変換表から作成されたタグ表を返します
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateTagMap(BEReceivedEInvoiceView entity, Dictionary<string, string> tagMap)
        {
            var result = new Dictionary<string, string>();

            // The XML is converted again here to read the tax breakdown.
            var xml = ElectronicInvoiceTool.ConvertToEntity(entity.DigitalInvoiceData);
            string totalAmount = string.Empty;
            string eightyPercentTotalAmount = string.Empty;
            string eightyPercentTax = string.Empty;
            string tenPercentTotalAmount = string.Empty;
            string tenPercentTax = string.Empty;
            string tenFreeTotalAmount = string.Empty;
            // Amounts are filled only for convertible invoices in yen; otherwise every amount tag
            // gets an empty string.
            if (entity.IsConvertible && xml.BusinessValue.InvoiceCurrency == Currency.JPY)
            {
                totalAmount = $"{decimal.Truncate(entity.AmountWithTax)}";
                // Reduced 8% lines need both rate Eight and category Lower; sums are truncated
                // after adding, e.g. 1000.6 and 500.6 sum to 1501.2 and give 1501.
                var eightPercentTarget = xml.BusinessValue.TaxBreakdowns?.Where(item => item.TaxRate == TaxRate.Eight && item.TAXCategory == EInvoiceTAXCategory.Lower);
                eightyPercentTotalAmount = $"{decimal.Truncate(eightPercentTarget.Sum(item => item.TaxableAmount))}";
                eightyPercentTax = $"{decimal.Truncate(eightPercentTarget.Sum(item => item.TaxAmount))}";
                // Standard 10% lines need rate Ten and category Standard, summed and truncated the
                // same way.
                var tenPercentTarget = xml.BusinessValue.TaxBreakdowns?.Where(item => item.TaxRate == TaxRate.Ten && item.TAXCategory == EInvoiceTAXCategory.Standard);
                tenPercentTotalAmount = $"{decimal.Truncate(tenPercentTarget.Sum(item => item.TaxableAmount))}";
                tenPercentTax = $"{decimal.Truncate(tenPercentTarget.Sum(item => item.TaxAmount))}";
                // The non-taxable total adds taxable amounts of the NotFor, FreeExport and
                // OutsideScope categories, whatever their rate.
                var tenFreeTotalAmountTarget = xml.BusinessValue.TaxBreakdowns?.Where(item => item.TAXCategory == EInvoiceTAXCategory.NotFor || item.TAXCategory == EInvoiceTAXCategory.FreeExport || item.TAXCategory == EInvoiceTAXCategory.OutsideScope);
                tenFreeTotalAmount = $"{decimal.Truncate(tenFreeTotalAmountTarget.Sum(item => item.TaxableAmount))}";
            }

            // tagMap maps each target tag key to an item name; item names not handled here leave
            // that key out of the result.
            foreach (var item in tagMap)
            {
                switch (item.Value)
                {
                    case "証憑種類":
                        // Document kind and storage kind are fixed texts, not read from the
                        // invoice.
                        result[item.Key] = "適格請求書";
                        break;
                    case "送信元事業者名":
                        result[item.Key] = entity.SenderBusinessRegistrationName.TrimEnd();
                        break;
                    case "送信元登録番号":
                        result[item.Key] = entity.SenderBusinessRegistrationNumber.TrimEnd();
                        break;
                    case "請求日":
                        result[item.Key] = entity.ClaimDate.ToSeirekiString("yyyy/MM/dd");
                        break;
                    case "請求金額":
                        result[item.Key] = totalAmount;
                        break;
                    case "軽8％課税金額":
                        result[item.Key] = eightyPercentTotalAmount;
                        break;
                    case "軽8％消費税":
                        result[item.Key] = eightyPercentTax;
                        break;
                    case "10％課税金額":
                        result[item.Key] = tenPercentTotalAmount;
                        break;
                    case "10％消費税":
                        result[item.Key] = tenPercentTax;
                        break;
                    case "非課税金額":
                        result[item.Key] = tenFreeTotalAmount;
                        break;
                    case "保存区分":
                        result[item.Key] = "電子取引";
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// アイテムのジョブ完了時の処理が行われた場合に呼ばれます
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void EDocIntegrator_ItemJobCompleted(object sender, ItemJobCompletedEventArgs e)
        {
            var beReceivedEInvoiceView = e.UserState as BEReceivedEInvoiceView;
            // A skipped job removes its item from the list and records no link.
            if (e.Result.Skipped)
            {
                EDocIntegrator.Items.Remove(e.Item);
                return;
            }

            // A failed job is left as is, without a link.
            if (e.Result.Status != BusinessStatus.Success)
            {
                return;
            }
            // Checks whether this invoice Id already has a link of this type to the uploaded URL,
            // which keeps a repeated upload from storing a duplicate link.
            var findResult = FindEDocLink(new BEEInvoiceEDocLinkCondition { LinkId = beReceivedEInvoiceView.Id, URL = e.Item.Url, LinkType = m_LinkType, OrderBy = BEEInvoiceEDocLinkCondition.OrderByType.LinkType });
            if (findResult.Status != BusinessStatus.Success)
            {
                TormetoBusinessErrorBox.Show(MainForm, findResult, ClientInfo.Caption);
                // A lookup failure shows the error and cancels the rest of the batch job.
                EDocIntegrator.CancelBatchJob();
                return;
            }

            if (findResult.Target != null && findResult.Target.Count > 0)
            {
                // 既に紐付いているため、処理を行いません
                return;
            }

            // 連携先を登録する
            var createResult = CreateEDocLink(new BEEInvoiceEDocLink { LinkType = m_LinkType, LinkId = beReceivedEInvoiceView.Id, URL = e.Item.Url });
            if (createResult.Status != BusinessStatus.Success)
            {
                TormetoBusinessErrorBox.Show(MainForm, createResult, ClientInfo.Caption);
                // A create failure also cancels the remaining batch job after showing the error.
                EDocIntegrator.CancelBatchJob();
                return;
            }

            // 紐づきを管理するリストを最新にしておく
            EDocLinks.Add(createResult.Target);

            // EDocLinks has the new link before the table redraws, so the row can reflect it.
            MainForm.RefreshTable();
        }

        /// <summary>
        /// アイテムの連携削除開始時の処理が行われた場合に呼ばれます
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void EDocIntegrator_ItemUnLinkStart(object sender, ItemUnLinkStartEventArgs e)
        {
            // Sets the same key as ItemJobStart, so the integrator addresses the same record when
            // unlinking.
            var view = e.UserState as BEReceivedEInvoiceView;
            e.LinkDataKey = GetLinkDataKey(view);
        }

        /// <summary>
        /// アイテムの連携削除完了時の処理が行われた場合に呼ばれます
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void EDocIntegrator_ItemsUnLinked(object sender, ItemsUnLinkedEventArgs e)
        {
            var view = e.UserState as BEReceivedEInvoiceView;
            // For each unlinked URL the first matching stored link is erased and removed from
            // EDocLinks by Id; URLs with no match or a failed lookup are skipped.
            foreach (var unLinkedUrl in e.UnLinkedUrls)
            {
                var result = FindEDocLink(new BEEInvoiceEDocLinkCondition { LinkType = m_LinkType, LinkId = view.Id, URL = unLinkedUrl, OrderBy = BEEInvoiceEDocLinkCondition.OrderByType.LinkType });
                if (result.Status == BusinessStatus.Success && result.Target != null && result.Target.Count != 0)
                {
                    var eraseTarget = result.Target.First();
                    var eraseResult = EraseEDocLink(eraseTarget);
                    if (eraseResult.Status != BusinessStatus.Success)
                    {
                        TormetoBusinessErrorBox.Show(MainForm, eraseResult, ClientInfo.Caption);
                        // An erase failure shows the error and ends the loop, leaving later URLs
                        // linked.
                        return;
                    }

                    // 紐づきを管理するリストを最新にしておく
                    EDocLinks.Remove(EDocLinks.FirstOrDefault(item => item.Id == eraseTarget.Id));
                    // The table refreshes after each erased link.
                    MainForm.RefreshTable();
                }
            }
            return;
        }

        /// <summary>
        /// アイテムの追加が行われた場合に呼びだされます
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void EDocIntegrator_ItemsAdded(object sender, ItemsAddedEventArgs e)
        {
            // 領域が有効な場合
            if (EDocDataAreaEnabled)
            {
                // 通信状態が進捗すべき状態であれば
                if (EDocIntegrator.Items.Where(i => i.State != default(DocumentItemState)).Any())
                {
                    // 表示を更新します
                    ReflectionEDocDocument();
                }
            }
        }

        /// <summary>
        /// アイテムコレクションが変更完了時の処理が行われた場合に呼ばれます
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void EDocIntegrator_Items_CollectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 連携先取得を行い、画面の書類に反映します
        /// </summary>
        /// <param name="linkId">連携先取得を行うデータの連携ID</param>
        public void RefreshEDockLink(int linkId)
        {
            // Items are cleared even when the area is disabled, so a disabled area shows no
            // documents.
            EDocIntegrator.Items.Clear();

            if (EDocDataAreaEnabled)
            {
                // Links for this invoice Id are reloaded from the store rather than from
                // EDocLinks, and each URL becomes an item in the default state.
                var result = FindEDocLink(new BEEInvoiceEDocLinkCondition { LinkType = m_LinkType, LinkId = linkId });
                if (result.Status != BusinessStatus.Success)
                {
                    TormetoBusinessErrorBox.Show(MainForm, result, ClientInfo.Caption);
                    return;
                }
                result.Target.ForEach(item => EDocIntegrator.Items.Add(new DocumentItem(item.URL, default(DocumentItemState), 0)));
            }
        }

        /// <summary>
        /// Adds to the live item list; UploadXml uses it for the temporary file before the upload.
        /// </summary>
        public void AddEDocDocument(DocumentItem document)
        {
            EDocIntegrator.Items.Add(document);
        }

        /// <summary>
        /// 選択された書類を領域へ書き出し、反映します
        /// </summary>
        public void ReflectionEDocDocument()
        {
            // Works on the single selected row; with none selected, a warning is shown and nothing
            // is uploaded.
            var target = MainForm.SelectedReceived;

            // 選択されていなければ、エラー表示
            if (target == null)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "単一行を選択してください。", ClientInfo.Caption);
                return;
            }
            ReflectionEDocDocument(target);
        }

        /// <summary>
        /// 書類を領域へ書き出し、反映します
        /// </summary>
        /// <param name="target"></param>
        public void ReflectionEDocDocument(BEReceivedEInvoiceView target)
        {
            // Upload first, then reload the item list from stored links; a null target refreshes
            // with link id 0.
            UploadEDocDocument(target);
            RefreshEDockLink(target?.Id ?? 0);
        }

        /// <summary>
        /// 指定されたオブジェクトをアップロードします
        /// </summary>
        /// <param name="target"></param>
        protected void UploadEDocDocument(BEReceivedEInvoiceView target)
        {
            // A clone of the row is sent with no UI, and JoinBatchJob is called right after, so
            // the job is joined before the refresh that follows in ReflectionEDocDocument.
            EDocIntegrator.BatchJob(target.Clone(), ShowUI.None);
            EDocIntegrator.JoinBatchJob();
        }

        /// <summary>
        /// 紐付けリストを検索する
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private BusinessEntityResult<List<BEEInvoiceEDocLink>> FindEDocLink(BEEInvoiceEDocLinkCondition condition)
        {
            // Plain proxy find; callers check status and an empty Target themselves.
            return CPEInvoiceEDocLinkFactory.Create().Find(ClientInfo.CallerId, condition);
        }

        /// <summary>
        /// 紐づきリスト用関連電子書類作成
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private BusinessEntityResult<BEEInvoiceEDocLink> CreateEDocLink(BEEInvoiceEDocLink target)
        {
            // Plain proxy create; ItemJobCompleted adds the returned link to EDocLinks.
            return CPEInvoiceEDocLinkFactory.Create().Create(ClientInfo.CallerId, target);
        }

        /// <summary>
        /// 紐づきリスト用関連先の削除を行います。
        /// </summary>
        /// <param name="target">対象</param>
        private BusinessResult EraseEDocLink(BEEInvoiceEDocLink target)
        {
            // Plain proxy erase; ItemsUnLinked removes the erased link from EDocLinks by Id.
            return CPEInvoiceEDocLinkFactory.Create().Erase(ClientInfo.CallerId, target);
        }
        #endregion

        /// <summary>
        /// Pairs a file path with its message for the import error dialog, since a failed file has
        /// no entity.
        /// </summary>
        private class ImportError
        {
            public string FilePath { get; }
            public string ErrorMessage { get; }
            public ImportError(string filePath, string errorMessage)
            {
                FilePath = filePath;
                ErrorMessage = errorMessage;
            }
        }
    }
}
