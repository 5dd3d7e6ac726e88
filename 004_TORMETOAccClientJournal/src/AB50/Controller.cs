/*
 * Runs the main window of a screen that imports bank transfer (EB) data files into transfer slips.
 * Receive reads the files into a dictionary keyed by file. The controller filters that dictionary
 * into m_EBDataList and joins each record with the journal and bank settings cached in
 * MasterManager, then validates the records. It lets the user edit those settings, builds input
 * slips grouped by manager id and date, and launches another client program with them. When that
 * program later sends an update notification, the controller writes an end log and offers to
 * delete the imported files. Load must run before Shown, because Load creates Receive and loads
 * the company and masters that every later step reads; Closed saves the profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// The Disposed event is raised only by an explicit Dispose call; the finalizer path does
    /// nothing but set the disposed flag.
    /// </summary>
    internal class Controller : IDisposable ,IComponent
    {
        #region フィールド・プロパティ
        /// <summary>
        /// Keeps Dispose(bool) from disposing the child controllers or raising Disposed a second
        /// time.
        /// </summary>
        private bool m_Disposed = false;
        /// <summary>
        /// This controller owns the instance and disposes it in Dispose(true). It is built with the
        /// same EditFeeClassController instance that is held in m_EditFeeClassController.
        /// </summary>
        private EBJournalSettingController m_EBJournalSettingController;
        /// <summary>
        /// This controller also owns this instance. The same object is handed to the journal
        /// setting controller, so both work with one fee class editor.
        /// </summary>
        private EditFeeClassController m_EditFeeClassController;
        private MainForm MainForm { get; set; }
        public ClientProcessInfo ClientInfo { get; private set; }
        public TargetType TargetType { get; private set; }
        /// <summary>
        /// Comp is assigned in LoadComp, so this property and the next one reflect the company only
        /// after Load has got past LoadComp.
        /// </summary>
        public KoyomiMode KoyomiMode { get { return this.MasterManager.Comp.KoyomiMode;} }
        public BuManageMode BuManageMode { get { return this.MasterManager.Comp.BuManageMode;} }
        public int JournalSettingCount { get { return this.MasterManager.JournalSettingList.Count;} }
        /// <summary>
        /// Reads whatever condition object is current; ShowReadSettingDialog can replace that
        /// object, and Load can overwrite its ReadTargetType.
        /// </summary>
        public ReadTargetType ReadTargetType { get { return EBDataReadCodition.ReadTargetType; } }
        private MasterManager MasterManager { get; set; }
        private Receive Receive { get; set; }
        /// <summary>
        /// Always the same readonly list instance. It is only cleared and refilled, by ReadEBData
        /// and SetTargetEBDataList, so grid row indexes passed to GetEBData refer to its current
        /// contents.
        /// </summary>
        private List<EBData> TargetEBDataList { get { return m_EBDataList; } }
        private EBFileInformation TargetFileInformation { get; set; }
        private EBDataReadCondition EBDataReadCodition { get; set; }
        /// <summary>
        /// Holds the exclusive record taken by LockEBBankSetting. It stays set until
        /// UnlockEBBankSetting unlocks it successfully.
        /// </summary>
        private BEExclusiveRecord BankSettingLockRecord { get; set; }
        /// <summary>
        /// True only when another client launched this screen and the calling program id is not
        /// "AFG0". It forces the linked folder read target, an automatic read at Shown, a different
        /// read settings dialog mode, and skipping the save of read conditions.
        /// </summary>
        internal bool IsLaunchedByClient { get { return this.ClientInfo.IsLaunchedByClient && this.ClientInfo.InvocationChain.ProgramId != "AFG0"; } }
        /// <summary>
        /// Fixed once in Load. JoinMaster adjusts record dates against this value, so dates stay on
        /// the same base however long the screen stays open.
        /// </summary>
        private IntDate m_StartUpDate = IntDate.Empty;
        /// <summary>
        /// Backing store for TargetEBDataList, holding only the records that match the current
        /// TargetType.
        /// </summary>
        private readonly List<EBData> m_EBDataList = new List<EBData>();
        public event EventHandler Disposed;
        /// <summary>
        /// Part of the IComponent contract; this class never reads it.
        /// </summary>
        public ISite Site { get; set; }
        #endregion

        #region 呼び出し元から処理中止の連絡を受ける処理
        /// <summary>
        /// Transfer sets this just before it launches the slip program. It is cleared when the
        /// launch fails or when EraseKickedFiles finishes. While it is set, CanTransfer returns
        /// false and Closing asks for confirmation, so only one transfer can be pending at a time.
        /// </summary>
        private KickedFileInformation m_KickedFileInformation;

        /// <summary>
        /// Snapshot, taken at transfer time, of the read mode and of every file that was in
        /// Receive's dictionary. This lets the end log and the deletion use those values even if
        /// the read condition changes later.
        /// </summary>
        private class KickedFileInformation
        {
            public ReadTargetType ReadTargetType { get; set; }         
            public List<EBFileInformation> KickedFileList { get; set; }
        }

        /// <summary>
        /// Ignores notifications when no transfer is pending. Otherwise it writes the end log at
        /// once and queues the deletion prompt with BeginInvoke, which runs it on the form's UI
        /// thread.
        /// </summary>
        private void ClientInfo_NotifyUpdate(object sender, ClientNotifyEventArgs e)
        {
            // ファイルが選択されている場合は呼び出し元から更新通知処理を受けたものと判断する
            if (m_KickedFileInformation != null)
            {
                // 終了時のログを出力する
                this.WriteEndLog(m_KickedFileInformation);

                // ファイル削除確認メッセージをメインスレッドで表示する
                MainForm.BeginInvoke(new Action(() => { this.EraseKickedFiles(); }));
            }
        }

        /// <summary>
        /// Returns the user's yes/no answer. The linked folder mode and the file path mode use
        /// different messages and a different last argument. Any other read type returns false, so
        /// no file is deleted.
        /// </summary>
        private bool ShowQuestionFileErase(ReadTargetType readTargetType)
        {
            switch (readTargetType)
            {
                // EBNext フォルダのデータを処理する場合
                case ReadTargetType.EBNextFolder:
                    return TormetoMessageBox.ShowQuestion(MainForm, AB50Message.QuestionFileDeleteForEBNextFolder, ClientInfo.Caption, true);
                // ファイルパスを指定し処理する場合
                case ReadTargetType.FilePath:
                    return TormetoMessageBox.ShowQuestion(MainForm, AB50Message.QuestionFileDelete, ClientInfo.Caption, false);
                default:
                    return false;
            }
        }

        /// <summary>
        /// ファイルを削除する。
        /// </summary>
        /// <param name="fileInformationList"></param>
        /// <param name="successLogText"></param>
        /// <param name="failureLogText"></param>
        /// <param name="failureMessage"></param>
        /// <param name="outputFilePath"></param>
        /// <returns></returns>
        private bool EraseFiles(List<EBFileInformation> fileInformationList ,string successLogText, string failureLogText, string failureMessage,bool outputFilePath)
        {
            // Deletes each data file first, and deletes its end file only after that succeeds.
            // Files deleted successfully are also removed from Receive's dictionary, so a later
            // SetTargetEBDataList shows only the files that failed. One log entry is written per
            // outcome group, and a single warning is shown however many files failed. The method
            // returns true when nothing failed, including for an empty list, which writes no log.
            List<EBFileInformation> successList = new List<EBFileInformation>();
            List<EBFileInformation> failureList = new List<EBFileInformation>();

            // The list iterated here is always separate from Receive's dictionary (a ToList copy
            // or a freshly built list), so removing dictionary entries inside the loop is allowed.
            fileInformationList.ForEach(fileInfo =>
            {
                try
                {
                    // 処理中のファイルを削除する
                    // ファイルが存在しない場合はエラーとはせず読み飛ばし
                    Tool.ActionWithAggregatedException(() => File.Delete(fileInfo.Path));
                    successList.Add(fileInfo);
                    // Removal happens only after File.Delete returns without throwing, so a failed
                    // file keeps its records available for another transfer.
                    Receive.EBDataListDictionary.Remove(fileInfo);
                }
                // 処理中のファイルの削除に失敗した場合はエラーを求めるリストに格納し、処理中のファイルに対応する終了ファイルは削除しない
                catch (TormetoFileIOException)
                {
                    failureList.Add(fileInfo);
                    // Returning from the lambda skips only this file's end file deletion; the loop
                    // carries on with the next file.
                    return;
                }
                // 処理中のファイルの削除に成功した場合は、処理中のファイルに対応する終了ファイルを削除する
                try
                {
                    // ファイルが存在しない場合はエラーとはせず読み飛ばし
                    Tool.ActionWithAggregatedException(() => { if (String.IsNullOrEmpty(fileInfo.EofFile) == false) File.Delete(fileInfo.EofFile); });
                }
                // 終了ファイルの削除に失敗した場合は例外を無視して読み飛ばす
                catch (TormetoFileIOException) { }
            });

            // Successful and failed deletions use separate summary texts but go through the same
            // log writer and caller id.
            if (0 < successList.Count)
            {
                // 削除したファイルのログを出力する
                Controller.WriteFileDeleteLog(successList, successLogText, outputFilePath, this.ClientInfo.CallerId);
            }

            if (0 < failureList.Count)
            {
                // 削除できなかったファイルのログを出力する
                Controller.WriteFileDeleteLog(failureList, failureLogText, outputFilePath, this.ClientInfo.CallerId);

                // 削除できなかったファイルがあることを通知するメッセージを表示する
                TormetoMessageBox.ShowExclamation(this.MainForm, failureMessage, this.ClientInfo.Caption);
            }

            // 削除に失敗したファイルがある場合はfalse
            return failureList.Count == 0;
        }

        /// <summary>
        /// Runs on the UI thread after the notification. If the user declines, the files and the
        /// view stay as they are. In both cases the pending transfer is cleared at the end, which
        /// enables CanTransfer and lets Closing close without asking.
        /// </summary>
        private void EraseKickedFiles()
        {
            if (this.ShowQuestionFileErase(m_KickedFileInformation.ReadTargetType))
            {
                // A full path is logged only in file path mode; linked folder mode logs each
                // file's FileInformationText instead.
                string failureMessage = m_KickedFileInformation.ReadTargetType == ReadTargetType.FilePath ? "受入ファイルを削除できませんでした。" : AB50Message.FailureDeleteTransferedFileForEBNextFolder;
                EraseFiles(m_KickedFileInformation.KickedFileList, "受入ファイルを削除", "受入ファイルの削除に失敗", failureMessage, m_KickedFileInformation.ReadTargetType == ReadTargetType.FilePath);

                /* この時点で画面に残っているのは削除できなかったファイル。
                 * ClearView() で画面クリアし、ファイル読み直しすることで削除失敗時は再度受入ファイルとして読めるようにする
                 * SetTargetEBDataList() にてJoin処理を行い再度受入を可能にする
                 * SetDataRowCount() で画面更新
                 */

                // 画面クリアしリストもクリア
                this.MainForm.ClearView();
                // Rebuilds the list from the dictionary, which EraseFiles has already stripped of
                // deleted files. The rebuild also rejoins the masters and revalidates the records.
                this.SetTargetEBDataList();

                // 受入データがあればデータ件数を更新
                if (0 < this.TargetEBDataList.Count)
                {
                    // When nothing is left, ClearView has already emptied the grid, so the row
                    // count is not set.
                    this.MainForm.SetDataRowCount(this.TargetEBDataList.Count);
                }
            }

            // 終了したので KickedFileInformation のプロパティを空にしておく
            m_KickedFileInformation = null;
        }
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// Builds the objects in dependency order. ClientInfo comes first because everything below
        /// takes it, and the fee class controller is built before the journal setting controller
        /// that receives it. No master data is loaded here; Load does that.
        /// </summary>
        public Controller(MainForm form)
        {
            this.MainForm = form;

            this.ClientInfo = new ClientProcessInfo();
            // Subscribed for the controller's whole lifetime; the handler only acts while a
            // transfer is pending.
            this.ClientInfo.NotifyUpdate += new EventHandler<ClientNotifyEventArgs>(ClientInfo_NotifyUpdate);

            this.MasterManager = new MasterManager(this.ClientInfo);
            this.m_EditFeeClassController = new EditFeeClassController(this.ClientInfo, this.MasterManager);
            this.m_EBJournalSettingController = new EBJournalSettingController(this.ClientInfo, this.MasterManager, this.m_EditFeeClassController);
            this.EBDataReadCodition = new EBDataReadCondition();
        }

        /// <summary>
        /// Passes false, so the finalizer never touches the managed child controllers and only
        /// marks the object disposed.
        /// </summary>
        ~Controller()
        {
            this.Dispose(false);
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because the managed cleanup has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing is true, it disposes and nulls both child controllers and then raises
        /// Disposed. Later calls do nothing because of m_Disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    if (m_EditFeeClassController != null)
                    {
                        m_EditFeeClassController.Dispose();
                        m_EditFeeClassController = null;
                    }
                    if (m_EBJournalSettingController != null)
                    {
                        m_EBJournalSettingController.Dispose();
                        m_EBJournalSettingController = null;
                    }

                    // Disposedイベントを発行
                    EventHandler eh = Interlocked.CompareExchange(ref Disposed, null, null);
                    if (eh != null) eh(this, EventArgs.Empty);
                }
                m_Disposed = true;
            }
        }
        #endregion

        #region 振替伝票転送のための処理
        /// <summary>
        /// Builds the slip summary from up to four parts, drops the empty ones, and joins the rest
        /// with two spaces. Example: PayerMyNumber "123", SenderName "ABC", empty EDIInformation
        /// and Summary "X" give "[123]  ABC  X". When every part is empty the result is an empty
        /// string.
        /// </summary>
        private static string CreateSummary(EBData ebData)
        {
            List<string> elements = new List<string>()
            {
                AddSquareBrackets(ebData.PayerMyNumber)
                , ebData.SenderName
                , AddSquareBrackets(ebData.EDIInformation)
                , ebData.Summary
            };

            elements.RemoveAll(text => String.IsNullOrEmpty(text));

            return String.Join("  ", elements);
        }

        private static string AddSquareBrackets(string text)
        {
            // A null or empty value is returned unbracketed, so CreateSummary's RemoveAll can drop
            // it instead of emitting "[]".
            if (String.IsNullOrEmpty(text) == false) return "[" + text + "]";
            return text;
        }

        private static bool UseBu(BuManageMode buManageMode, BEKmk beKmk, NpcProductType productType)
        {
            // && binds tighter than ||. AllKmk always uses the department. PLKmk uses it only for
            // accounts that are not balance sheet accounts (IsBS false). Any other mode never
            // does.
            return buManageMode == BuManageMode.AllKmk || buManageMode == BuManageMode.PLKmk && beKmk.IsBS(productType) == false;
        }

        /// <summary>
        /// Builds the fee line from a clone of the main line, so the main line's credit side
        /// carries over. It then resets the debit account, sub-account, department and tax fields
        /// and fills them from the fee masters in the order account, sub-account, then the FeeSho
        /// entry. Each later master overrides the tax class chosen by the earlier one.
        /// </summary>
        private static BEInputSlipData CreateFeeSlip(EBData ebData, decimal feeMoney, IntDate journalDate, BEInputSlipData inputTypeData, InputSlipRefMasterContainer masterContainer)
        {
            BEInputSlipData inputSlipData = inputTypeData.Clone();

            // 借方勘定科目・補助科目・部門の初期化
            inputSlipData.DrKmkId = 0;
            inputSlipData.DrHojoId = 0;
            inputSlipData.DrBuId = 0;
            inputSlipData.DrTaxClassId = 0;
            inputSlipData.DrTaxCalcMode = TaxCalcMode.不明;
            inputSlipData.DrTaxMoney = Decimal.Zero;

            // 運用金額の設定
            inputSlipData.DrMoney = feeMoney;
            inputSlipData.CrMoney = feeMoney;

            // 摘要を設定する
            inputSlipData.Summary = CreateSummary(ebData);

            List<BETaxClass> taxClassList = masterContainer.TaxClassList;

            // 手数料の勘定科目
            if (ebData.FeeKmk != null)
            {
                inputSlipData.DrKmkId = ebData.FeeKmk.Id;
                inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.FeeKmk.DrTaxClassId, journalDate, taxClassList);
                inputSlipData.DrTaxCalcMode = ebData.FeeKmk.TaxCalcMode;
                // The department comes only from the fee account, and only when the record has one
                // and UseBu allows it for that account.
                if (ebData.Bu != null && UseBu(masterContainer.Comp.BuManageMode, ebData.FeeKmk, masterContainer.Comp.ProductType))
                {
                    inputSlipData.DrBuId = ebData.Bu.Id;
                }
            }

            // 手数料の補助科目
            if (ebData.FeeHojo != null)
            {
                inputSlipData.DrHojoId = ebData.FeeHojo.Id;
                inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.FeeHojo.DrTaxClassId, journalDate, taxClassList);
                // A sub-account or FeeSho entry changes the calculation mode only when it has one
                // of its own (not 不明); otherwise the account's mode stays.
                if (ebData.FeeHojo.TaxCalcMode != TaxCalcMode.不明)
                {
                    inputSlipData.DrTaxCalcMode = ebData.FeeHojo.TaxCalcMode;
                }
            }
            
            if (ebData.FeeSho != null)
            {
                inputSlipData.DrShoId = ebData.FeeSho.Id;
                inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.FeeSho.DrTaxClassId, journalDate, taxClassList);
                if (ebData.FeeSho.TaxCalcMode != TaxCalcMode.不明)
                {
                    inputSlipData.DrTaxCalcMode = ebData.FeeSho.TaxCalcMode;
                }
            }

            // When no fee master supplied a calculation mode, the line falls back to the
            // company-wide mode.
            if (inputSlipData.DrTaxCalcMode == TaxCalcMode.不明)
            {
                inputSlipData.DrTaxCalcMode = masterContainer.Comp.TaxCalcMode;
            }

            return inputSlipData;
        }

        /// <summary>
        /// Builds one balanced line for a record. Deposits (Input) put the bank account on the
        /// debit side and the counter account on the credit side; withdrawals (Output) reverse the
        /// two. For each master that is set, the id is written first, then its tax class is mapped
        /// to the one valid on the journal date, and then SwitchTaxClassIdForInvoice adjusts it.
        /// The invoice step reads the ids already on the line, so the assignment order matters.
        /// </summary>
        private static BEInputSlipData CreateInputSlip(EBData ebData, IntDate journalDate, InputSlipRefMasterContainer masterContainer)
        {
            BEInputSlipData inputSlipData = new BEInputSlipData();

            // Both sides use the adjusted journal amount, which is also the value that
            // ValidateTargetEBDataList range-checks.
            decimal journalMoney = ebData.AdjustedJournalMoney;

            // 運用金額の設定
            inputSlipData.DrMoney = journalMoney;
            inputSlipData.CrMoney = journalMoney;

            // 摘要を設定する
            inputSlipData.Summary = CreateSummary(ebData);

            List<BETaxClass> taxClassList = masterContainer.TaxClassList;

            // There is no default branch: any other InputOutputType leaves only the amount and
            // summary on the line, and both calculation modes then fall back to the company's.
            switch (ebData.InputOutputType)
            {
                // 入金の場合
                case InputOutputType.Input:
                    // 銀行勘定科目
                    if (ebData.BankKmk != null)
                    {
                        inputSlipData.DrKmkId = ebData.BankKmk.Id;
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.BankKmk.DrTaxClassId, journalDate, taxClassList);
                        inputSlipData.DrTaxCalcMode = ebData.BankKmk.TaxCalcMode;
                        
                        if (ebData.Bu != null && UseBu(masterContainer.Comp.BuManageMode, ebData.BankKmk, masterContainer.Comp.ProductType))
                        {
                            inputSlipData.DrBuId = ebData.Bu.Id;
                        }
                    }

                    // 銀行補助科目
                    if (ebData.BankHojo != null)
                    {
                        inputSlipData.DrHojoId = ebData.BankHojo.Id;
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.BankHojo.DrTaxClassId, journalDate, taxClassList);
                        // This reads the DrTaxClassId just written and the DrHojoId set above, so
                        // it must follow both assignments.
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Dr, masterContainer);
                        if (ebData.BankHojo.TaxCalcMode != TaxCalcMode.不明)
                        {
                            inputSlipData.DrTaxCalcMode = ebData.BankHojo.TaxCalcMode;
                        }
                    }

                    // 科目の部門使用であり、且つ補助科目がセットされている制御は不要（DBの設定値により、意図しない結果が出てしまう恐れがあるため）。

                    // 勘定科目
                    if (ebData.Kmk != null)
                    {
                        inputSlipData.CrKmkId = ebData.Kmk.Id;
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassId(ebData.Kmk.CrTaxClassId, journalDate, taxClassList);
                        // CrHojoId is still unset at this point, so FindReferenceHojoId can fall
                        // back to the bank sub-account on the debit side.
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Cr, masterContainer);
                        inputSlipData.CrTaxCalcMode = ebData.Kmk.TaxCalcMode;

                        if (ebData.Bu != null && UseBu(masterContainer.Comp.BuManageMode, ebData.Kmk, masterContainer.Comp.ProductType))
                        {
                            inputSlipData.CrBuId = ebData.Bu.Id;
                        }
                    }

                    // 補助科目
                    if (ebData.Hojo != null)
                    {
                        inputSlipData.CrHojoId = ebData.Hojo.Id;
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassId(ebData.Hojo.CrTaxClassId, journalDate, taxClassList);
                        // 計算の内訳上の理由で、CrHojoIdのKmk/HojoMatchTaxClassの変換後、DrHojoIdが対象の場合に、DrTaxClassIdの変換を行う必要が生じる場合あり。
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Cr, masterContainer);
                        // After the credit sub-account is set, the debit side's reference
                        // sub-account can change, because Dr lookup falls back to CrHojoId. The
                        // shared check decides whether the debit tax class has to be switched
                        // again.
                        if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(inputSlipData.CrHojoId
                                , inputSlipData.DrHojoId
                                , inputSlipData.DrTaxClassId
                                , masterContainer))
                        {
                            inputSlipData.DrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Dr, masterContainer);
                        }
                        if (ebData.Hojo.TaxCalcMode != TaxCalcMode.不明)
                        {
                            inputSlipData.CrTaxCalcMode = ebData.Hojo.TaxCalcMode;
                        }
                    }

                    if (ebData.Sho != null)
                    {
                        // This entry is applied last, so its tax class overrides those from the
                        // account and sub-account on the same side.
                        inputSlipData.CrShoId = ebData.Sho.Id;
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassId(ebData.Sho.CrTaxClassId, journalDate, taxClassList);
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Cr, masterContainer);
                        if (ebData.Sho.TaxCalcMode != TaxCalcMode.不明)
                        {
                            inputSlipData.CrTaxCalcMode = ebData.Sho.TaxCalcMode;
                        }
                    }
                    break;
                // 出金の場合
                case InputOutputType.Output:
                    // 勘定科目
                    if (ebData.Kmk != null)
                    {
                        // For withdrawals the counter account takes the debit side, mirroring the
                        // Input case.
                        inputSlipData.DrKmkId = ebData.Kmk.Id;
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.Kmk.DrTaxClassId, journalDate, taxClassList);
                        inputSlipData.DrTaxCalcMode = ebData.Kmk.TaxCalcMode;

                        if (ebData.Bu != null && UseBu(masterContainer.Comp.BuManageMode, ebData.Kmk, masterContainer.Comp.ProductType))
                        {
                            inputSlipData.DrBuId = ebData.Bu.Id;
                        }
                    }

                    // 補助科目
                    if (ebData.Hojo != null)
                    {
                        inputSlipData.DrHojoId = ebData.Hojo.Id;
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.Hojo.DrTaxClassId, journalDate, taxClassList);
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Dr, masterContainer);
                        if (ebData.Hojo.TaxCalcMode != TaxCalcMode.不明)
                        {
                            inputSlipData.DrTaxCalcMode = ebData.Hojo.TaxCalcMode;
                        }
                    }

                    if (ebData.Sho != null)
                    {
                        inputSlipData.DrShoId = ebData.Sho.Id;
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassId(ebData.Sho.DrTaxClassId, journalDate, taxClassList);
                        inputSlipData.DrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Dr, masterContainer);
                        if (ebData.Sho.TaxCalcMode != TaxCalcMode.不明)
                        {
                            inputSlipData.DrTaxCalcMode = ebData.Sho.TaxCalcMode;
                        }
                    }

                    // 銀行勘定科目
                    if (ebData.BankKmk != null)
                    {
                        // The bank account goes on the credit side for withdrawals, and its tax
                        // class is switched with the invoice rule against the sub-accounts already
                        // set on the line.
                        inputSlipData.CrKmkId = ebData.BankKmk.Id;
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassId(ebData.BankKmk.CrTaxClassId, journalDate, taxClassList);
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Cr, masterContainer);
                        inputSlipData.CrTaxCalcMode = ebData.BankKmk.TaxCalcMode;

                        if (ebData.Bu != null && UseBu(masterContainer.Comp.BuManageMode, ebData.BankKmk, masterContainer.Comp.ProductType))
                        {
                            inputSlipData.CrBuId = ebData.Bu.Id;
                        }
                    }

                    // 銀行補助科目
                    if (ebData.BankHojo != null)
                    {
                        inputSlipData.CrHojoId = ebData.BankHojo.Id;
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassId(ebData.BankHojo.CrTaxClassId, journalDate, taxClassList);
                        inputSlipData.CrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Cr, masterContainer);
                        // Same readjustment as in the Input case, here triggered by the bank
                        // sub-account on the credit side.
                        if (JournalCommonTools.NeedsAdjustMatchTaxClassForInvoice(inputSlipData.CrHojoId
                                , inputSlipData.DrHojoId
                                , inputSlipData.DrTaxClassId
                                , masterContainer))
                        {
                            inputSlipData.DrTaxClassId = Controller.SwitchTaxClassIdForInvoice(inputSlipData, journalDate, DrCrMode.Dr, masterContainer);
                        }
                        if (ebData.BankHojo.TaxCalcMode != TaxCalcMode.不明)
                        {
                            inputSlipData.CrTaxCalcMode = ebData.BankHojo.TaxCalcMode;
                        }
                    }
                    break;
            }

            // Any side still on 不明 after every master takes the company's calculation mode, so no
            // line leaves with an undetermined mode.
            if (inputSlipData.DrTaxCalcMode == TaxCalcMode.不明)
            {
                inputSlipData.DrTaxCalcMode = masterContainer.Comp.TaxCalcMode;
            }
            if (inputSlipData.CrTaxCalcMode == TaxCalcMode.不明)
            {
                inputSlipData.CrTaxCalcMode = masterContainer.Comp.TaxCalcMode;
            }

            return inputSlipData;
        }

        /// <summary>
        /// Builds one slip per pair of manager id and date. Each record becomes a main line,
        /// followed directly by its fee line when one applies. Example: records (mgr 1, d1), (mgr
        /// 1, d2), (mgr 1, d1) give two slips: the (1, d1) slip holds the first and third records,
        /// and the (1, d2) slip holds the second. A single master container is built once and
        /// shared by every line.
        /// </summary>
        private static List<BEInputSlip> CreateInputSlipList(IEnumerable<EBData> transferDataList, MasterManager masterManager)
        {
            List<BEInputSlip> inputSlipList = new List<BEInputSlip>();
            InputSlipRefMasterContainer masterContainer = new InputSlipRefMasterContainer(masterManager);

            // ToLookup enumerates the deferred transfer query once and keeps groups in the order
            // their keys first appear, so slip order follows record order.
            var dataListLookupByMgrId = transferDataList.ToLookup(target => target.MgrId);
            
            foreach (var dataListWithMgrId in dataListLookupByMgrId)
            {
                var dataListLookupByDate = dataListWithMgrId.ToLookup(target => target.Date);

                foreach (var dataListWithDate in dataListLookupByDate)
                {
                    BEInputSlipHeader inputSlipHeader = new BEInputSlipHeader();
                    inputSlipHeader.Date = dataListWithDate.Key;
                    inputSlipHeader.JournalClass = JournalClass.Normal;
                    inputSlipHeader.InputProgramClass = InputProgramClass.EBReceive;
                    inputSlipHeader.InputMode = JournalInputMode.Manual;
                    inputSlipHeader.MgrId = dataListWithMgrId.Key;

                    List<BEInputSlipData> inputSlipDataList = new List<BEInputSlipData>();
                    foreach (EBData ebData in dataListWithDate)
                    {
                        // The journal date passed in is the group's date, which is also the
                        // record's own Date.
                        BEInputSlipData inputSlipData = CreateInputSlip(ebData, inputSlipHeader.Date,masterContainer);
                        inputSlipDataList.Add(inputSlipData);

                        // 振込み依頼書&振込み依頼書(全銀形式)の場合は手数料がかからないので伝票としては不要である。
                        if (ebData.InputOutputType != InputOutputType.Output && ebData.JournalSetting != null && ebData.JournalSetting.FeeType != FeeType.None)
                        {
                            // 手数料分割の場合
                            if (ebData.JournalSetting.FeeType == FeeType.FeeClass && ebData.FeeClass != null)
                            {
                                // A fee-class fee needs the record's FeeClass. An adjusted fee of
                                // zero adds no line, so a zero-amount line is never produced by
                                // this branch.
                                decimal feeMoney = ebData.AdjustedFeeMoneyForFeeClass;
                                if (feeMoney != 0)
                                {
                                    inputSlipDataList.Add(CreateFeeSlip(ebData, feeMoney, inputSlipHeader.Date, inputSlipData, masterContainer));
                                }
                            }
                            // 固定手数料の場合
                            else if (ebData.JournalSetting.FeeType == FeeType.FixedFee)
                            {
                                // The fixed amount from the journal setting is used as it is, with
                                // no zero check in this branch.
                                inputSlipDataList.Add(CreateFeeSlip(ebData, ebData.JournalSetting.FixedFee, inputSlipHeader.Date, inputSlipData, masterContainer));
                            }
                        }
                    }

                    inputSlipList.Add(new BEInputSlip()
                    {
                        Header = inputSlipHeader,
                        DataList = inputSlipDataList
                    });
                }
            }

            return inputSlipList;
        }

        /// <summary>
        /// 消費税区分IDを転記日の消費税区分マスタに存在するIDに変換する
        /// </summary>
        /// <param name="taxClassId"></param>
        /// <param name="journalDate"></param>
        /// <param name="taxClassList"></param>
        /// <returns></returns>
        private static int SwitchTaxClassId(int taxClassId, IntDate journalDate, List<BETaxClass> taxClassList)
        {
            // Returns 0 when the date is empty, the tax class list is null or empty, or no class
            // matches the journal date. The caller stores that 0 as the line's tax class id.
            if (journalDate == IntDate.Empty || taxClassList == null || 0 == taxClassList.Count) return 0;
            
            BETaxClass beTaxClass = ClTool.SwitchTaxClass(taxClassId, journalDate, taxClassList);
            if (beTaxClass != null)return beTaxClass.Id;
            return 0;
        }

        /// <summary>
        /// 消費税区分IDを転記日の消費税区分マスタに存在するIDに変換する(適格請求書対応専用。旧税の変換にも利用可能。)
        /// </summary>
        /// <returns></returns>
        private static int SwitchTaxClassIdForInvoice(BEInputSlipData inputSlipData
            , IntDate date
            , DrCrMode drCrMode
            , IInputSlipRefMasterContainer masterContainer)
        {
            // The local function recomputes the reference sub-account on every call from the
            // line's current debit and credit sub-account ids, so it sees any id set since the
            // last switch.
            int getSwicthedTaxClassId(
                int taxClassId)
            {
                var tax = JournalCommonTools.SwitchTaxClassForInvoice(
                    taxClassId: taxClassId,
                    date: date,
                    hojoId: FindReferenceHojoId(inputSlipData, drCrMode, masterContainer),
                    masterContainer: masterContainer);
                if (tax == null) return 0;
                return tax.Id;                
            }

            // Picks the side's current tax class as input; None and any other value throw the
            // invalid-enum exception.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return getSwicthedTaxClassId(inputSlipData.DrTaxClassId);
                case DrCrMode.Cr:
                    return getSwicthedTaxClassId(inputSlipData.CrTaxClassId);
                case DrCrMode.None:
                default:
                    throw TORMETO.Acc.BusinessEntity.AccExceptionFactory.CreateInvalidEnumException("drCrMode");
            }
        }

        /// <summary>
        /// 消費税区分IDを変換について問い合わせるために、相手とする科目・補助科目の決定
        /// </summary>
        /// <param name="inputSlipData"></param>
        /// <param name="drCrMode"></param>
        /// <param name="masterContainer"></param>
        /// <returns></returns>
        private static int FindReferenceHojoId(BEInputSlipData inputSlipData
            , DrCrMode drCrMode
            , IInputSlipRefMasterContainer masterContainer)
        {
            // Prefers the requested side's sub-account and falls back to the other side's,
            // returning 0 when neither is referable. Example: in Dr mode, when DrHojoId is not
            // referable but CrHojoId is, the result is CrHojoId. That fallback is why
            // CreateInputSlip re-switches the debit side after setting the credit sub-account.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    if (JournalCommonTools.IsReferableHojoIdForInvoice(inputSlipData.DrHojoId, masterContainer))
                    {
                        return inputSlipData.DrHojoId;
                    }
                    else if (JournalCommonTools.IsReferableHojoIdForInvoice(inputSlipData.CrHojoId, masterContainer))
                    {
                        return inputSlipData.CrHojoId;
                    }
                    return 0;
                case DrCrMode.Cr:
                    if (JournalCommonTools.IsReferableHojoIdForInvoice(inputSlipData.CrHojoId, masterContainer))
                    {
                        return inputSlipData.CrHojoId;
                    }
                    else if (JournalCommonTools.IsReferableHojoIdForInvoice(inputSlipData.DrHojoId, masterContainer))
                    {
                        return inputSlipData.DrHojoId;
                    }
                    return 0;
                case DrCrMode.None:
                default:
                    throw TORMETO.Acc.BusinessEntity.AccExceptionFactory.CreateInvalidEnumException("drCrMode");
            }
        }
        #endregion

        #region オペレーションログ書き込み処理
        /// <summary>
        /// ファイル削除時のログを書き込む
        /// </summary>
        /// <param name="fileInformation"></param>
        /// <param name="logText"></param>
        /// <param name="outputFilePath"></param>
        /// <param name="callerId"></param>
        public static void WriteFileDeleteLog(List<EBFileInformation> fileInformation, String logText, bool outputFilePath, string callerId)
        {
            // Writes one operation log entry of the file deletion type, with the given summary and
            // one detail per file, under the given caller id.
            BEOperationLog beOpLog = new BEOperationLog()
            {
                Type = OperationLogType.EBファイル削除,
                Summary = logText
            };
            // Fills the details before the write, so the entry goes out with its file list in one
            // call.
            SetLogDetails(beOpLog, fileInformation, outputFilePath);

            // オペレーションログを書き込む
            AccOperationLog.Write(callerId, beOpLog);
        }

        /// <summary>
        /// 出力ログのディティールを設定する
        /// </summary>
        /// <param name="beOpLog"></param>
        /// <param name="fileInformationList"></param>
        /// <param name="outputFilePath"></param>
        private static void SetLogDetails(BEOperationLog beOpLog, List<EBFileInformation> fileInformationList, bool outputFilePath)
        {
            // 読み込んだファイル情報を書き込む
            fileInformationList.ForEach(fileInfo =>
            {
                // ファイルパスを出力する場合
                if (outputFilePath == true)
                {
                    // With outputFilePath true each detail holds the full path; otherwise it holds
                    // the file's FileInformationText. The item name is the same either way, and an
                    // empty list adds no details.
                    beOpLog.Details.Add(new BEOperationLogDetail(){
                        ItemName = "ファイル",
                        NewValue = fileInfo.Path
                    });
                }
                else
                {
                    beOpLog.Details.Add(new BEOperationLogDetail()
                    {
                        ItemName = "ファイル",
                        NewValue = fileInfo.FileInformationText
                    });
                }
            });
        }

        /// <summary>
        /// Uses the same log type as the deletion logs. Linked folder mode lists every kicked file
        /// as a detail. File path mode puts only the first file's format and path into the summary.
        /// Any other read type writes nothing. Transfer calls this only after a successful launch.
        /// </summary>
        private void WriteStartLog(KickedFileInformation kickedFileInformation)
        {
            BEOperationLog beOpLog = new BEOperationLog()
            {
                Type = OperationLogType.EBファイル削除
            };
            switch (kickedFileInformation.ReadTargetType)
            {
                case ReadTargetType.EBNextFolder:
                    beOpLog.Summary = "EBNext2DX 連携フォルダから受入開始";
                    SetLogDetails(beOpLog, kickedFileInformation.KickedFileList, false);
                    break;
                case ReadTargetType.FilePath:
                    beOpLog.Summary = String.Format("[{0}]データを[{1}]から受入開始"
                        ,   kickedFileInformation.KickedFileList[0].FormatType.ToStringEx()
                        ,   kickedFileInformation.KickedFileList[0].Path);
                    break;
                default:
                    return;
            }
            AccOperationLog.Write(this.ClientInfo.CallerId, beOpLog);
        }

        /// <summary>
        /// Mirror of WriteStartLog with the end summary. The notification handler calls it before
        /// the deletion prompt, so the end is logged even when the user declines deletion.
        /// </summary>
        private void WriteEndLog(KickedFileInformation kickedFileInformation)
        {
            BEOperationLog beOpLog = new BEOperationLog()
            {
                Type = OperationLogType.EBファイル削除
            };
            switch (kickedFileInformation.ReadTargetType)
            {
                case ReadTargetType.EBNextFolder:
                    beOpLog.Summary = "EBNext2DX 連携フォルダから受入終了";
                    SetLogDetails(beOpLog, kickedFileInformation.KickedFileList, false);
                    break;
                case ReadTargetType.FilePath:
                    beOpLog.Summary = String.Format("[{0}]データを[{1}]から受入終了"
                        ,   kickedFileInformation.KickedFileList[0].FormatType.ToStringEx()
                        ,   kickedFileInformation.KickedFileList[0].Path);
                    break;
                default:
                    return;
            }
            AccOperationLog.Write(this.ClientInfo.CallerId, beOpLog);
        }
        #endregion

        #region MainFormイベント処理
        /// <summary>
        /// Startup sequence in dependency order. LoadComp sets Comp, which CanStartup does not need
        /// but LoadMasters reads for the department mode. The || chain stops at the first failure,
        /// and each step shows its own error. Returns false when startup must not continue,
        /// including when no bank account is registered.
        /// </summary>
        public bool Load()
        {
            // 起動日は起動時に固定
            m_StartUpDate = IntDate.Today;

            // Receive is created here rather than in the constructor, so every member that reads
            // Receive needs Load to have run first.
            this.Receive = new Receive(this.ClientInfo);
            if (LoadComp() == false || CanStartup() == false || LoadMasters(true) == false) return false;
            if(this.MasterManager.BankAccountList.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "法人口座が登録されていないため、処理を起動できません。", ClientInfo.Caption);
                return false;
            }

            // The profile is read after the masters. The client-launch branch below then overrides
            // the read target the profile supplied.
            LoadProfile();

            // 起動割り込み時は読込対象を EBNext 連携フォルダに変更する。
            if (IsLaunchedByClient)
            {
                // Called before the read target is switched. The forced ReadTargetType is why
                // SaveProfile skips writing read conditions in this mode.
                this.ClientInfo.CallbackClient(null);
                EBDataReadCodition.ReadTargetType = ReadTargetType.EBNextFolder;
            }

            return true;
        }

        /// <summary>
        /// Reads at once when launched by a client or when the user chose to read at startup;
        /// otherwise it opens the read settings dialog first.
        /// </summary>
        public void Shown()
        {
            // 起動割り込みの場合は起動時に自動で読み込みを実行する。
            if (IsLaunchedByClient || EBDataReadCodition.IsReadAtStartup)
            {
                DisplayEBData(true);
            }
            // 読み込み設定ダイアログを表示する
            else
            {
                this.ShowReadSettingDialog();
            }
        }

        /// <summary>
        /// Reads without error dialogs under a wait cursor. On failure during startup (isShown
        /// true) in client-launch mode, it shows a message and closes the form. In every other
        /// failure case it shows a message and reopens the read settings dialog, which can trigger
        /// another read. ShowFolderHandlingDialog passes false, so a refresh never closes the form.
        /// </summary>
        public void DisplayEBData(bool isShown)
        {
            // 読込終了判定用 false=読込エラー true=読込正常
            bool fileReadResult = false;

            // The lambda assigns the outer variable, so the result is available after the wait
            // cursor scope returns.
            FormExtension.WaitCursorScope(MainForm, () => fileReadResult = ReadEBData(false));
            if (fileReadResult == false)
            {
                // ※この関数から読み込んだ場合、処理中にエラーが発生しても読込エラーメッセージは表示しない。
                if (IsLaunchedByClient && isShown)
                {
                    // 起動割り込みの場合はデータ読み込みに失敗した場合は、起動を中止してメッセージを表示後メインフォームを閉じる。
                    TormetoMessageBox.ShowExclamation(MainForm, "EBNext2DX 連携フォルダからのファイルの読み込みに失敗したため、「入出金データの受入(EB連携)」の起動を中止します。", ClientInfo.Caption);
                    MainForm.Close();
                }
                else
                {
                    // 読み込みに失敗した場合はメッセージを表示し、読み込み設定ダイアログを表示する。
                    TormetoMessageBox.ShowInformation(MainForm, AB50Message.StartupReadFailerMessage, ClientInfo.Caption);
                    ShowReadSettingDialog();
                }
            }
        }

        /// <summary>
        /// Returns true to allow closing. While a transfer is pending, closing is allowed only if
        /// the user confirms.
        /// </summary>
        public bool Closing()
        {
            // 転送時情報がNULL の場合は振替伝票への転送を行っていない
            if (this.m_KickedFileInformation == null)
            {
                return true;
            }
            return TormetoMessageBox.ShowQuestion(MainForm, "伝票登録中ですが、処理を閉じてもよろしいですか？", ClientInfo.Caption, false );
        }

        /// <summary>
        /// Profile settings are written only when the form has closed.
        /// </summary>
        public void Closed()
        {
            this.SaveProfile();
        }
        #endregion

        #region 呼び出し元に返すメソッド
        /// <summary>
        /// The index refers to the current filtered list, so callers must pass a row index taken
        /// after the latest SetTargetEBDataList.
        /// </summary>
        public EBData GetEBData(int index)
        {
            return this.TargetEBDataList[index];
        }

        /// <summary>
        /// Changing the filter rebuilds the list from the dictionary and rejoins the masters before
        /// the grid's row count is reset.
        /// </summary>
        public void SetTargetType(TargetType type)
        {
            this.TargetType = type;
            this.SetTargetEBDataList();
            this.MainForm.SetDataRowCount(this.TargetEBDataList.Count);
        }

        /// <summary>
        /// Disabled while a transfer is pending; otherwise it needs at least one record still
        /// marked for transfer.
        /// </summary>
        public bool CanTransfer()
        {
            if (m_KickedFileInformation != null) return false;
            return this.TargetEBDataList.Exists(target => target.IsTransferTarget);
        }
        #endregion

        #region 独自内部処理
        /// <summary>
        /// 会社の情報を取得する
        /// </summary>
        /// <returns></returns>
        private bool LoadComp()
        {
            // Syncs the company cache and then reads it. Comp is assigned only when both calls
            // succeed, and an error result is shown and returns false.
            var cpComp = CPCompFactory.Create();
            var result = cpComp.SyncCache(this.MainForm.CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            var result2 = cpComp.GetCache(this.MainForm.CallerId);
            if (result2.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result2, this.ClientInfo.Caption);
                return false;
            }

            this.MasterManager.Comp = result2.Target;

            return true;
        }

        /// <summary>
        /// 起動可能か判定を行う
        /// </summary>
        /// <returns>起動可能な場合はtrue</returns>
        private bool CanStartup()
        {
            // Looks up the logged-on user's area settings from the cache. Startup is refused if
            // any master lock on the first result entry has a nonzero account lock or department
            // lock. AreaUser is stored only when both checks pass.
            var cpAreaUser = CPAreaUserFactory.Create();
            var areaUserCondition = new BEAreaUserCondition()
            {
                UserId = this.ClientInfo.CallReceiver.LogOnUserId,
                ByCache = true
            };

            var result = cpAreaUser.Find(this.ClientInfo.CallerId, areaUserCondition);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }
            if (result.Target[0].MasterLocks.Exists(target => target.LockKmkId != 0))
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "利用できない主科目があるため、処理を起動できません。", this.ClientInfo.Caption);
                return false;
            }
            if (result.Target[0].MasterLocks.Exists(target => target.LockBuId != 0))
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, ExclamationMessage.StartUpExistLockBu, this.ClientInfo.Caption);
                return false;
            }

            this.MasterManager.AreaUser = result.Target[0];

            return true;
        }

        /// <summary>
        /// マスタ類ロード処理
        /// </summary>
        /// <param name="isInitialize">初期化か、再読込か</param>
        /// <returns>成功した場合はtrue</returns>
        private bool LoadMasters(bool isInitialize)
        {
            // These masters are loaded on every call. The tax class and account attribute group
            // masters are added only at initialization, so Reload keeps the ones loaded at
            // startup. Departments are added only when the company manages them. Example:
            // initialization with NotManage loads the base set plus TaxClass and
            // KmkAttributeGroup, but no Bu.
            MasterFlags masterFlags = MasterFlags.Kmk | MasterFlags.HojoSimple | MasterFlags.Bank | MasterFlags.FeeClass | MasterFlags.EBBankSetting | MasterFlags.EBJournalSetting | MasterFlags.Mgr;
            if (isInitialize) masterFlags = masterFlags | MasterFlags.TaxClass | MasterFlags.KmkAttributeGroup;
            if (this.MasterManager.Comp.BuManageMode != BuManageMode.NotManage) masterFlags = masterFlags | MasterFlags.Bu;

            var result = this.MasterManager.LoadMasters(masterFlags);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            return true;
        }

        /// <summary>
        /// プロフィールから前回入力時の設定を読み込む
        /// </summary>
        private void LoadProfile()
        {
            // Read conditions come from the roaming user profile, and the confirmation checkbox
            // comes from the machine-user profile. The argument to each getter is the value used
            // when the entry is absent.
            string programId = this.ClientInfo.ProgramId;

            using (ProfileSettings prof = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                EBDataReadCodition.ReadTargetType = (ReadTargetType)prof.Sections[programId].Entries["ReadTargetType"].GetEnum(ReadTargetType.EBNextFolder);
                EBDataReadCodition.FormatType = (EBDataFormatType)prof.Sections[programId].Entries["EBDataFormatType"].GetEnum(EBDataFormatType.ZENGIN);
                EBDataReadCodition.Path = prof.Sections[programId].Entries["Path"].GetString(String.Empty);
                EBDataReadCodition.ZenginDataType = (ZenginDataType)prof.Sections[programId].Entries["ZenginDataType"].GetEnum(ZenginDataType.ExistsNewLine);
                EBDataReadCodition.AnserDataType = (AnserDataType)prof.Sections[programId].Entries["AnserDataType"].GetEnum(AnserDataType.Tab);
                EBDataReadCodition.IsReadAtStartup = prof.Sections[programId].Entries["ReadAtStartup"].GetBool(false);
            }

            using (ProfileSettings prof = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.MachineUserProfile))
            {
                this.MainForm.ReceiveComfirmChecked = prof.Sections[programId].Entries["ReceiveConfirm"].GetBool(false);
            }
        }

        /// <summary>
        /// プロフィールに入力設定を保存する
        /// </summary>
        private void SaveProfile()
        {
            // Read conditions are saved only when not launched by a client, because Load forced
            // the read target in that mode. The confirmation checkbox is always saved to the
            // machine-user profile.
            string programId = this.ClientInfo.ProgramId;

            // 起動割り込みの場合は読込対象が呼び出し元により決まるため、読み込み設定はプロフィールに上書きしない
            if (!IsLaunchedByClient)
            {
                using (ProfileSettings prof = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
                {
                    prof.Sections[programId].Entries["ReadTargetType"].SetEnum(EBDataReadCodition.ReadTargetType);
                    prof.Sections[programId].Entries["EBDataFormatType"].SetEnum(EBDataReadCodition.FormatType);
                    prof.Sections[programId].Entries["Path"].SetString(EBDataReadCodition.Path);
                    prof.Sections[programId].Entries["ZenginDataType"].SetEnum(EBDataReadCodition.ZenginDataType);
                    prof.Sections[programId].Entries["AnserDataType"].SetEnum(EBDataReadCodition.AnserDataType);
                    prof.Sections[programId].Entries["ReadAtStartup"].SetBool(EBDataReadCodition.IsReadAtStartup);
                }
            }

            using (ProfileSettings prof = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo, ProfileStorageUnit.MachineUserProfile))
            {
                prof.Sections[programId].Entries["ReceiveConfirm"].SetBool(this.MainForm.ReceiveComfirmChecked);
            }
        }

        /// <summary>
        /// Bit flags (1 and 2) so JoinMaster can be asked for one join or both in a single call.
        /// </summary>
        [Flags]
        private enum JoinTypeFlags
        {
            None = 0,
            JournalSetting = 1 << 0,
            BankSetting = 1 << 1,
        }

        /// <summary>
        /// マスタをJoinする
        /// </summary>
        /// <param name="flags"></param>
        private void JoinMaster(JoinTypeFlags flags)
        {
            // Each requested join is applied to the filtered list. The bank setting join is
            // followed by the date adjustment, because dates depend on it. Validation always runs
            // last, since the joins and the date adjustment change what it checks.
            if ((flags & JoinTypeFlags.JournalSetting) != 0)
            {
                EBData.JoinJournalSetting(this.TargetEBDataList, this.MasterManager, this.ClientInfo.Collation);
            }
            if ((flags & JoinTypeFlags.BankSetting) != 0)
            {
                EBData.JoinBankSetting(this.TargetEBDataList, this.MasterManager, this.ClientInfo.Collation);
                // 転記日を起動日を基準に調整する。
                EBData.AdjustDate(this.TargetEBDataList, m_StartUpDate);
            }

            ValidateTargetEBDataList();
        }

        /// <summary>
        /// 転送対象データを設定する
        /// </summary>
        private void SetTargetEBDataList()
        {
            // Rebuilds the list from every file's records. Both takes all of them, Contribute
            // takes only Output records, Receive takes only Input records, and any other value
            // adds nothing.
            TargetEBDataList.Clear();

            // With no files loaded it returns before JoinMaster, leaving an empty list.
            if (0 == this.Receive.EBDataListDictionary.Count) return;
            foreach (KeyValuePair<EBFileInformation, List<EBData>> pair in this.Receive.EBDataListDictionary)
            {
                switch (this.TargetType)
                {
                    case TargetType.Both:
                        TargetEBDataList.AddRange(pair.Value);
                        break;
                    case TargetType.Contribute:
                        TargetEBDataList.AddRange(pair.Value.Where(target => target.InputOutputType == InputOutputType.Output));
                        break;
                    case TargetType.Receive:
                        TargetEBDataList.AddRange(pair.Value.Where(target => target.InputOutputType == InputOutputType.Input));
                        break;
                }
            }

            // The rebuilt records are new entries in the list, so the masters are joined and the
            // records revalidated every time.
            JoinMaster(JoinTypeFlags.JournalSetting | JoinTypeFlags.BankSetting);
        }

        /// <summary>
        /// EBデータを読み込む
        /// </summary>
        private bool ReadEBData(bool showReadErrorMessage)
        {
            // 表示をクリアする
            this.MainForm.ClearView();

            // 転送対象がリストアップされていると、表示のリストの読み直しに問題が発生する
            TargetEBDataList.Clear();

            // フォーカス移動
            this.MainForm.FocusFirst();

            // データの読み込み
            if (!Receive.ReadEBData(this.MainForm, EBDataReadCodition, showReadErrorMessage)) return false;

            // EBNext 連携フォルダから読み込んだ場合は処理を行う
            if (this.ReadTargetType == ReadTargetType.EBNextFolder)
            {
                // Next2DX 連携フォルダのエラーファイル（読み込みに失敗したファイル）を削除する
                List<EBFileInformation> errorFileList = new List<EBFileInformation>();
                // Iterates a copy of the keys so entries can be removed inside the loop. Every
                // file that failed to read is dropped from the dictionary, but only those flagged
                // IsEraseTarget are deleted from disk.
                this.Receive.EBDataListDictionary.Keys.ToList().ForEach(fileInfo =>
                    {
                        // 正常に読み込めていないファイルを処理する
                        if (fileInfo.SuccessRead == false)
                        {
                            // 消去対象ならば削除対象のリストに格納する
                            if (fileInfo.IsEraseTarget)
                            {
                                errorFileList.Add(fileInfo);
                            }
                            // テーブルから除外する
                            this.Receive.EBDataListDictionary.Remove(fileInfo);
                        }
                    });

                // 読込エラーとなったファイルを削除する
                EraseFiles(errorFileList, "読込エラーファイルを削除", "読込エラーファイルの削除に失敗", AB50Message.FailureDeleteErrorFile, false);
            }

            // 1件でもデータが読み込めていればよい
            // 読み込んだデータが0件である
            if (this.ReadTargetType == ReadTargetType.EBNextFolder && this.Receive.EBDataListDictionary.Values.Any(target => 0 < target.Count) == false)
            {
                // Only linked folder reads fail on zero records; a file path read continues and
                // shows an empty list.
                TormetoMessageBox.ShowExclamation(this.MainForm, "受入可能なデータがありませんでした。", this.ClientInfo.Caption);
                return false;
            }

            // 転送対象データを設定する
            SetTargetEBDataList();

            // 画面反映
            this.MainForm.SetDataRowCount(this.TargetEBDataList.Count);

            // Reaching here means the list and row count reflect the newly read data.
            return true;
        }

        /// <summary>
        /// 振替伝票に転送可能かの禁則事項をチェックする
        /// </summary>
        private void ValidateTargetEBDataList()
        {
            // Rebuilds each record's error text from scratch. An empty date or a date outside the
            // company's start and end dates adds a message, and so does an amount out of range.
            // Any message clears IsTransferTarget. ErrorMessage is always overwritten, so a record
            // that now passes loses its old text, though it is not switched back on.
            // IncludeAllTransferTarget relies on that text.
            BEComp beComp = this.MasterManager.Comp;
            TargetEBDataList.ForEach(ebData =>
            {
                StringBuilder sb = new StringBuilder();
                if (ebData.Date == IntDate.Empty)
                {
                    sb.AppendLine("日付が不正なため、転送できません。");
                }
                else if (ebData.Date < beComp.StartDate || beComp.EndDate < ebData.Date)
                {
                    sb.AppendLine("日付が会計期間外のため、転送できません。");
                }

                decimal money = ebData.AdjustedJournalMoney;
                // The accepted range is -9,999,999,999 to 99,999,999,999 inclusive. Example:
                // 100,000,000,000 and -10,000,000,000 fail, while -9,999,999,999 passes.
                if (money < new decimal(-9999999999) || new decimal(99999999999) < money)
                {
                    sb.AppendLine("金額が振替伝票で扱える桁数を超えているため、転送できません。");
                }

                if (sb.Length != 0)
                {
                    ebData.IsTransferTarget = false;
                }
                ebData.ErrorMessage = sb.ToString();
            });
        }

        /// <summary>
        /// EB銀行設定を排他ロックする
        /// </summary>
        /// <param name="beEBBankSetting"></param>
        /// <returns></returns>
        private bool LockEBBankSetting(BEEBBankSetting beEBBankSetting)
        {
            // Fetches the setting with the exclusive flag and keeps the returned lock record. It
            // swaps the fresh copy into the cache at the old entry's position and reloads the bank
            // masters when its account id is not cached. It then rejoins and refreshes so the grid
            // shows the locked version.
            var cpAccEBBankSetting = CPEBBankSettingFactory.Create();
            var result = cpAccEBBankSetting.Get(this.ClientInfo.CallerId, beEBBankSetting.Id, true);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            int index = this.MasterManager.BankSettingList.IndexOf(beEBBankSetting);
            this.MasterManager.BankSettingList[index] = result.Target;
            this.BankSettingLockRecord = result.ExclusiveRecord;

            if (this.MasterManager.BankAccountList.Any(target => target.BankAccount.Id == result.Target.BankAccountId) == false)
            {
                // キャッシュしているマスタにIDが存在しない場合はマスタを再読み込みする
                this.MasterManager.LoadMasters(MasterFlags.Bank);
            }

            JoinMaster(JoinTypeFlags.BankSetting);
            this.MainForm.RefreshViewData();

            return true;
        }

        /// <summary>
        /// EB銀行設定を新規登録する
        /// </summary>
        /// <param name="beEBBankSetting"></param>
        /// <returns></returns>
        private bool CreateEBBankSetting(BEEBBankSetting beEBBankSetting)
        {
            // The server's returned setting is appended to the cache; no lock is involved in
            // creation.
            var result = CPEBBankSettingFactory.Create().Create(this.ClientInfo.CallerId, beEBBankSetting);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            this.MasterManager.BankSettingList.Add(result.Target);

            return true;
        }

        /// <summary>
        /// EB銀行設定を更新登録する
        /// </summary>
        /// <param name="beEBBankSetting"></param>
        /// <returns></returns>
        private bool ModifyEBBankSetting(BEEBBankSetting beEBBankSetting)
        {
            // On success the cached entry with the same id is replaced by the server's result,
            // which is appended at the end of the list.
            var result = CPEBBankSettingFactory.Create().Modify(this.ClientInfo.CallerId, beEBBankSetting);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                return false;
            }

            var oldBankSetting = this.MasterManager.BankSettingList.First(target => target.Id == result.Target.Id);
            this.MasterManager.BankSettingList.Remove(oldBankSetting);
            this.MasterManager.BankSettingList.Add(result.Target);

            return true;
        }

        /// <summary>
        /// EB銀行設定の排他を解除する
        /// </summary>
        private void UnlockEBBankSetting()
        {
            // Does nothing when no lock is held. The record is cleared only when the unlock
            // succeeds, so a failed unlock leaves it in place.
            if (this.BankSettingLockRecord == null) return;

            var result = CPAccExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, this.BankSettingLockRecord);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
            }
            else
            {
                this.BankSettingLockRecord = null;
            }
        }
        #endregion

        #region ダイアログ表示に関わる処理
        /// <summary>
        /// 読み込み設定ダイアログを表示する
        /// </summary>
        public void ShowReadSettingDialog()
        {
            // The dialog edits a clone, so cancelling leaves the current condition untouched. On
            // OK the condition is replaced and the data is reread with read error messages shown;
            // the read result is not used here.
            using (ReadSettingDialog dialog = new ReadSettingDialog(IsLaunchedByClient))
            {
                dialog.MessageCaption = ClientInfo.Caption;
                dialog.ReadCondition = EBDataReadCodition.Clone();
                dialog.Icon = MainForm.Icon;
                if (dialog.ShowDialog(MainForm) != DialogResult.OK) return;
                EBDataReadCodition = dialog.ReadCondition;
                FormExtension.WaitCursorScope(MainForm, () => ReadEBData(true));
            }
        }

        public void ShowFolderHandlingDialog()
        {
            // Lists the linked folder's files only when the folder exists. A missing or empty
            // folder shows a message and opens no dialog.
            List<EBFileInformation> fileInformationList = new List<EBFileInformation>();
            if (Tool.ExistsDirectory(Receive.GetEBNextFolder()))
            {
                fileInformationList = Receive.CreateFileInfoListForEBNextFolder(new EBDataReadCondition() { ReadTargetType = ReadTargetType.EBNextFolder });
            }

            if (fileInformationList.Count == 0)
            {
                TormetoMessageBox.ShowInformation(MainForm, "EBNext2DX 連携フォルダが存在しない、またはEBNext2DX 連携フォルダにファイルが存在しません。", ClientInfo.Caption);
                return;
            }
            using (FolderHandlingDialog handlingDialog = new FolderHandlingDialog(this.ClientInfo, fileInformationList))
            {
                handlingDialog.Icon = MainForm.Icon;
                handlingDialog.ShowDialog(MainForm);

                // EBNext2DX フォルダからデータを読み込み、
                // ダイアログでファイルを削除した場合
                // 表示を更新する
                if (handlingDialog.IsDeletedFile && this.ReadTargetType == ReadTargetType.EBNextFolder)
                {
                    // The data is reread only when the dialog deleted files and the current data
                    // came from the linked folder. Passing false means a failed reread never
                    // closes the form.
                    this.DisplayEBData(false);
                }
            }
        }
        #endregion

        #region 処理メソッド群
        /// <summary>
        /// Asks for confirmation, then refuses if any record selected for transfer lacks a bank. It
        /// records the pending transfer before launching program A210 with slips built from the
        /// selected records. A failed launch clears the pending state and reports the result; a
        /// successful one writes the start log.
        /// </summary>
        public void Transfer()
        {
            if (TormetoMessageBox.ShowQuestion(MainForm, AB50Message.QuestionTransfer, ClientInfo.Caption, false) == false)
            {
                return;
            }

            // A deferred query, evaluated by Any and again by CreateInputSlipList against the same
            // list.
            IEnumerable<EBData> transferDataList = TargetEBDataList.Where(target => target.IsTransferTarget);

            if (transferDataList.Any(target => target.Bank == null))
            {
                TormetoMessageBox.ShowExclamation(MainForm, AB50Message.ExistsNotBankDataInTransferData, ClientInfo.Caption);
                return;
            }

            // 取り扱っているファイルが連携フォルダなのか、ファイルパスを指定したのか判定するためにインスタンス変数に格納しておく
            // 転送が終わった時に、ログ出力とファイル削除に使用する
            m_KickedFileInformation = new KickedFileInformation()
            {
                ReadTargetType = EBDataReadCodition.ReadTargetType,
                KickedFileList = Receive.EBDataListDictionary.Keys.ToList()
            };

            KickInfoJournalList kickInfo = new KickInfoJournalList();
            kickInfo.InputSlipList = CreateInputSlipList(transferDataList, MasterManager);
            ClientLaunchResult result = ClientInfo.LaunchClient("A210", kickInfo, true);
            if (result != ClientLaunchResult.Success)
            {
                m_KickedFileInformation = null;
                TormetoMessageBox.ShowLaunchResult(MainForm, result, ClientInfo.Caption);
                return;
            }

            // 起動に成功したら開始ログを出力する
            this.WriteStartLog(m_KickedFileInformation);
        }

        /// <summary>
        /// マスタを再読込する
        /// </summary>
        public void Reload()
        {
            // Reloads only the masters that can change while the screen is open, then rejoins both
            // settings and refreshes the grid.
            if (LoadMasters(false) == false) return;

            JoinMaster(JoinTypeFlags.JournalSetting | JoinTypeFlags.BankSetting);
            MainForm.RefreshViewData();
        }

        /// <summary>
        /// For an existing setting it locks first, then edits a clone of the freshly cached entry
        /// so a cancel leaves the cache unchanged. A new setting starts from the record's account
        /// information. After a successful create or modify it rejoins and refreshes. Any lock
        /// taken is released at the end, whether the dialog was accepted or not.
        /// </summary>
        public void EditEBBankSetting(int index)
        {
            var ebData = GetEBData(index);
            var ebBankSetting = ebData.BankSetting;

            if(ebBankSetting != null)
            {
                // When locking fails nothing is held, so returning here needs no unlock.
                if (LockEBBankSetting(ebBankSetting) == false) return;
            }

            BEEBBankSetting newEBBankSetting = null;
            if (ebBankSetting == null)
            {
                // EB銀行設定を新規登録する場合
                newEBBankSetting = new BEEBBankSetting();
                // 新規登録時はEBデータの口座情報で初期化する
                newEBBankSetting.EBBankInformation = ebData.CreateAccountInformation();
            }
            else
            {
                // EB銀行設定を修正する場合
                newEBBankSetting = this.MasterManager.BankSettingList.First(target => target.Id == ebBankSetting.Id).Clone();
            }

            if (ShowEBBankSettingDialog(newEBBankSetting) == DialogResult.OK)
            {
                bool result = false;
                if (ebBankSetting == null)
                {
                    result = CreateEBBankSetting(newEBBankSetting);
                }
                else
                {
                    result = ModifyEBBankSetting(newEBBankSetting);
                }

                if(result)
                {
                    JoinMaster(JoinTypeFlags.BankSetting);
                    MainForm.RefreshViewData();
                }
            }

            if (this.BankSettingLockRecord != null)
            {
                this.UnlockEBBankSetting();
            }
        }

        public void AddEBJournalSetting(int index)
        {
            BEEBJournalSetting newEBJournalSetting = new BEEBJournalSetting();
            // 新規登録の場合は受入済のEBデータを元に初期化する。
            if (0 <= index)
            {
                EBData targetEBData = GetEBData(index);
                newEBJournalSetting.PayerMyNumber = targetEBData.PayerMyNumber;
                newEBJournalSetting.SenderName = targetEBData.SenderName;
                newEBJournalSetting.EDIInformation = targetEBData.EDIInformation;
                newEBJournalSetting.Summary = targetEBData.Summary;
            }

            ShowCreateEBJournalSettingDialog(newEBJournalSetting);
        }

        public void EditEBJournalSetting(int index)
        {
            BEEBJournalSetting beEBJournalSetting = null;
            // An empty list or an out-of-range index passes null, and so does a record that has no
            // journal setting.
            if (0 != TargetEBDataList.Count && 0 <= index && index < TargetEBDataList.Count)
            {
                beEBJournalSetting = this.GetEBData(index).JournalSetting;
            }

            ShowModifyEBJournalSettingDialog(beEBJournalSetting);
        }

        public void BatchEraseEBJournalSetting()
        {
            // Runs only after the user confirms. The cache is emptied only when the batch erase
            // succeeds, but the rejoin and refresh run either way.
            if (TormetoMessageBox.ShowQuestion(MainForm, "入出金仕訳設定を一括削除します。よろしいですか？", ClientInfo.Caption, false) == false) return;

            MainForm.WaitCursorScope(() =>
            {
                var cpEBJournalSetting = CPEBJournalSettingFactory.Create();

                var result1 = cpEBJournalSetting.BatchErase(this.ClientInfo.CallerId);
                if (result1.Status == BusinessStatus.Success)
                {
                    // キャッシュしている入出金仕訳設定リストを空にする
                    this.MasterManager.JournalSettingList.Clear();
                }
                else
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result1, this.ClientInfo.Caption);
                }

                JoinMaster(JoinTypeFlags.JournalSetting);
                MainForm.RefreshViewData();
            });
        }

        // 手数料分割仕訳設定登録ダイアログ表示
        public void EditFeeClass()
        {
            // 手数料分割仕訳設定登録ダイアログを開く
            m_EditFeeClassController.ShowDialog(this.MainForm);

            // 分割手数料区分が削除された場合は、分割手数料区分と入出金仕訳設定を再読込する
            if (this.m_EditFeeClassController.IsErase)
            {
                // The fee classes and journal settings are reloaded only when the dialog erased
                // something. The journal setting join and refresh below always run.
                MasterManager.LoadMasters(MasterFlags.FeeClass | MasterFlags.EBJournalSetting);
            }

            JoinMaster(JoinTypeFlags.JournalSetting);
            MainForm.RefreshViewData();
        }

        /// <summary>
        /// Turns on only records with no error message; records that failed validation stay
        /// excluded.
        /// </summary>
        public void IncludeAllTransferTarget()
        {
            // エラーメッセージがついているデータは転送ONには出来ないように制御
            TargetEBDataList.ForEach(target =>
            {
                if(String.IsNullOrEmpty(target.ErrorMessage))
                {
                    target.IsTransferTarget = true;
                }
            });

            this.MainForm.RefreshViewData();
        }

        public void ExcludeAllTransferTarget()
        {
            // Clears the flag on every record, including those without errors.
            TargetEBDataList.ForEach(target => target.IsTransferTarget = false);
            this.MainForm.RefreshViewData();
        }
        #endregion

        #region 子ダイアログ表示処理
        /// <summary>
        /// Returns the dialog's result; the dialog is disposed before the caller acts on that
        /// result.
        /// </summary>
        private DialogResult ShowEBBankSettingDialog(BEEBBankSetting beEBBankSetting)
        {
            DialogResult result = DialogResult.None;
            using (EBBankSettingDialog dialog = new EBBankSettingDialog())
            {
                // The dialog gets only the BankAccount objects, projected from the cached bank
                // account entries.
                dialog.BankAccountList = this.MasterManager.BankAccountList.Select(target => target.BankAccount);
                dialog.ClientInfo = this.ClientInfo;
                dialog.BankSetting = beEBBankSetting;
                dialog.Icon = MainForm.Icon;

                result = dialog.ShowDialog(MainForm);
            }
            return result;
        }

        private void ShowCreateEBJournalSettingDialog(BEEBJournalSetting beEBJournalSetting)
        {
            // The journal settings are rejoined after the dialog whatever its outcome, so the grid
            // reflects any settings the child controller saved.
            m_EBJournalSettingController.ShowDialogCreateEBJournalSetting(this.MainForm, beEBJournalSetting);

            JoinMaster(JoinTypeFlags.JournalSetting);
            MainForm.RefreshViewData();
        }

        private void ShowModifyEBJournalSettingDialog(BEEBJournalSetting beEBJournalSetting)
        {
            // Same rejoin and refresh as for creation, after the child controller's modify dialog
            // closes.
            m_EBJournalSettingController.ShowDialogModifyEBJournalSetting(this.MainForm, beEBJournalSetting);

            JoinMaster(JoinTypeFlags.JournalSetting);
            MainForm.RefreshViewData();
        }
        #endregion
    }
}
