/*
 * Runs a modal dialog for editing fee classes. The controller builds the dialog in its constructor
 * and hands it itself, then serves it the fee class list held by MasterManager. Editing an
 * existing row first locks it on the server: the fresh copy replaces the grid row and becomes
 * TargetFeeClass, whose setter clones it into ModifiedFeeClass, the copy that Create and Modify
 * send. Erase loads two journal pattern selectors in parallel, finds masters that still reference
 * the fee class, asks for confirmation if any do, then erases. Load reads the dialog size from the
 * roaming user profile, and Closed releases any lock and may write the size back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.UITools;


namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 振込手数料クラスコントローラ
    /// </summary>
    internal class EditFeeClassController : IDisposable,
        IEditFeeClassController
    {
        /// <summary>
        /// Set after the first Dispose call, so later calls, including the finalizer's, do nothing
        /// more.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// 振込手数料クラスダイアログ
        /// </summary>
        private EditFeeClassDialog m_EditFeeClassDialog;

        /// <summary>
        /// 共有キー
        /// </summary>
        private BEExclusiveRecord m_BEExclusiveRecord;

        /// <summary>
        /// クライアント情報
        /// </summary>
        private ClientProcessInfo m_ClientInfo;

        /// <summary>
        /// 対象となる振込手数料クラス
        /// </summary>
        private BEFeeClass m_TargetFeeClass;


        /// <summary>
        /// 削除かどうか
        /// </summary>
        public Boolean IsErase { get; private set; }

        /// <summary>
        /// キャプション
        /// </summary>
        public String Caption
        {
            get
            {
                return this.m_ClientInfo.Caption;
            }
        }

        /// <summary>
        /// データベース照合
        /// </summary>
        public DatabaseCollationType Collation
        {
            get
            {
                return this.m_ClientInfo.Collation;
            }
        }

        /// <summary>
        /// 振込手数料クラスダイアログのサイズ
        /// </summary>
        public Size EditFeeClassDialogSize { get; set; }

        /// <summary>
        /// 振込手数料クラス行選択モード
        /// </summary>
        public RowSelectMode EditRowSelectMode { get; private set; }

        /// <summary>
        ///  編集対象となる振込手数料クラス
        /// </summary>
        public BEFeeClass TargetFeeClass
        {
            get
            {
                return this.m_TargetFeeClass;
            }

            private set
            {
                this.m_TargetFeeClass = value;

                // Clearing the target also clears the working copy, so no earlier edit survives
                // into the next session.
                if (this.m_TargetFeeClass == null) {
                    this.ModifiedFeeClass = null;

                    return;
                }

                // Edits go to a clone, so TargetFeeClass keeps the values as loaded or as newly
                // created, and Create and Modify send only ModifiedFeeClass.
                this.ModifiedFeeClass = this.m_TargetFeeClass.Clone();
            }
        }

        /// <summary>
        /// 変更している振込手数料クラス
        /// </summary>
        public BEFeeClass ModifiedFeeClass { get; private set; }

        /// <summary>
        ///  振込手数料クラスリスト
        /// </summary>
        public IList<BEFeeClass> BEFeeClassList
        {
            get
            {
                // This is MasterManager's own list, so Insert, Remove and indexer assignment here
                // change the shared list that FindEntities reloads.
                return this.MasterManager.FeeClassList;
            }
        }

        /// <summary>
        /// マスタ管理クラス
        /// </summary>
        private MasterManager MasterManager { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        public EditFeeClassController(ClientProcessInfo clientInfo, MasterManager masterManager)
        {
            this.m_ClientInfo = clientInfo;
            this.MasterManager = masterManager;
            // The dialog lives as long as the controller and is reused by each ShowDialog call
            // until Dispose.
            this.m_EditFeeClassDialog = new EditFeeClassDialog(this);
        }


        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EditFeeClassController()
        {
            // Passes false so the finalizer never touches the dialog, which is a managed object.
            this.Dispose(false);
        }


        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">マネージリソースの破棄時true</param>
        protected virtual void Dispose(Boolean disposing)
        {
            if (m_Disposed == false) {
                if (disposing == true) {
                    // Skips a dialog that is already being disposed or has been disposed, so
                    // Dispose is not called on it twice.
                    if (this.m_EditFeeClassDialog != null &&
                        this.m_EditFeeClassDialog.Disposing == false &&
                        this.m_EditFeeClassDialog.IsDisposed == false) {

                        this.m_EditFeeClassDialog.Dispose();
                        this.m_EditFeeClassDialog = null;
                    }
                }
            }

            // Set whether or not disposing is true, so a finalizer run after an explicit Dispose
            // finds nothing left to do.
            m_Disposed = true;
        }


        /// <summary>
        /// Load
        /// </summary>
        public void Load()
        {
            this.LoadProfile();
        }


        /// <summary>
        /// Closed
        /// </summary>
        public void Closed()
        {
            // Releases any lock still held, then clears both the target and, through the setter,
            // the working copy.
            this.UnLock();
            this.TargetFeeClass = null;
            // The size is saved only when the program was not launched by a client, or when the
            // invocation chain's program id is "AFG0". In every other case, size changes made in
            // this session are discarded.
            if (!m_ClientInfo.IsLaunchedByClient || m_ClientInfo.InvocationChain.ProgramId == "AFG0")
            {
                SaveProfile();
            }
        }


        /// <summary>
        /// プロファイル読み込み
        /// </summary>
        private void LoadProfile()
        {
            using (var profile = ProfileSettings.CreateRoamingUserProfile(
                                                      this.m_ClientInfo,
                                                      ProfileStorageUnit.User)) {
                var programID = (String)this.m_ClientInfo.ProgramId;

                // The section is keyed by program id and the entry is named
                // "EditFeeClassDialogSize". SaveProfile writes the same section and entry, so the
                // two must stay in step.
                this.EditFeeClassDialogSize = profile.Sections[programID].Entries["EditFeeClassDialogSize"].GetDpiSize();
            }
        }


        /// <summary>
        /// プロファイル書き込み
        /// </summary>
        private void SaveProfile()
        {
            using (var profile = ProfileSettings.CreateRoamingUserProfile(
                                                       this.m_ClientInfo,
                                                       ProfileStorageUnit.User)) {
                var programID = (String)this.m_ClientInfo.ProgramId;

                profile.Sections[programID].Entries["EditFeeClassDialogSize"].SetDpiSize(this.EditFeeClassDialogSize);
            }
        }


        /// <summary>
        /// ダイアログを表示
        /// </summary>
        /// <param name="parent">親画面</param>
        public void ShowDialog(IWin32Window parent)
        {
            // Reset on every showing, so a caller reading IsErase after the dialog closes learns
            // only whether this session erased a row.
            this.IsErase = false;
            // Parent is cast to Form for its icon and font, so a parent that is not a Form throws
            // InvalidCastException here.
            this.m_EditFeeClassDialog.Icon = ((Form)parent).Icon;

            var font = ((Form)parent).Font;
            // Caps the size at 10: a 12-point parent font gives a 10-point dialog font, while a
            // 9-point parent font stays at 9.
            var fontSize = (font.Size < 10) ? font.Size : 10; //フォントサイズは10以下
            this.m_EditFeeClassDialog.Font = new Font(
                font.FontFamily,
                fontSize,
                font.Style,
                font.Unit,
                font.GdiCharSet,
                font.GdiVerticalFont);

            // Modal: returns only after the dialog closes.
            this.m_EditFeeClassDialog.ShowDialog(parent);
        }


        /// <summary>
        /// 編集モードの開始(修正)
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <returns>成功したか</returns>
        public Boolean BeginEdit(Int32 rowIndex)
        {
            // A failed lock leaves the edit mode unchanged. If a lock record is already held, Lock
            // returns true without fetching, so TargetFeeClass stays as it was.
            if (!this.Lock(this.BEFeeClassList[rowIndex])) { return false; }

            this.EditRowSelectMode = RowSelectMode.Update;

            return true;
        }

        /// <summary>
        /// 編集モードの開始(新規)
        /// </summary>
        public void BeginInsertEdit()
        {
            // No lock is taken for an insert, because no server row exists yet. The setter gives
            // the new entity a working clone.
            this.TargetFeeClass = new BEFeeClass();

            this.EditRowSelectMode = RowSelectMode.Insert;
        }


        /// <summary>
        /// 編集モードの終了
        /// </summary>
        public void EndEdit()
        {
            // UnLock also handles a null record. The mode is reset to None whatever UnLock
            // returns.
            if (this.m_BEExclusiveRecord != null) {
                this.UnLock();
            }

            this.EditRowSelectMode = RowSelectMode.None;
        }


        /// <summary>
        /// 新規登録
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <returns>成功したか</returns>
        public Boolean Create(Int32 rowIndex)
        {
            // On error, the message is shown over the dialog and the list is left unchanged.
            var result = CPFeeClassFactory.Create().Create(this.m_ClientInfo.CallerId,
                                                           this.ModifiedFeeClass);
            if (result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.m_ClientInfo.Caption);
                return false;
            }

            // Inserts the entity the server returned rather than the working copy. A rowIndex
            // equal to the list's Count appends it at the end.
            this.BEFeeClassList.Insert(rowIndex, result.Target);

            return true;
        }


        /// <summary>
        /// データベースから再読込
        /// </summary>
        /// <returns>成功したか</returns>
        public Boolean Reload()
        {
            return this.FindEntities();
        }


        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <returns>成功したか</returns>
        public Boolean Erase(Int32 rowIndex)
        {
            // Both selectors are loaded before anything else, and an error from either one stops
            // the erase before any confirmation is asked.
            var journalPatternSelectors = this.LoadJournalPatternSelectors();

            foreach (var journalPatternResult in journalPatternSelectors) {
                if (journalPatternResult.Status == BusinessStatus.Error) {
                    TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, journalPatternResult, this.m_ClientInfo.Caption);
                    return false;
                }
            }

            var beFeeClass = this.BEFeeClassList[rowIndex];
            // Gathers the patterns from both selectors and checks the fee class Id against them
            // and against the cached journal settings.
            var master = this.GetRelationalMasterNamesWithFeeClass(beFeeClass.Id, this.GetReceivedJournalPatternList(journalPatternSelectors.Select(result => result.Target)));
            // Confirmation is asked only when some master uses the class. An unreferenced class is
            // erased without asking.
            if (master.Count > 0) {
                //削除確認
                if (!TormetoMessageBox.ShowQuestion(this.m_EditFeeClassDialog, EditFeeClassMessage.ConfirmEraseFeeClass(master), this.m_ClientInfo.Caption, false)) {
                    //MessageBoxDefaultButtonは固定
                    return false;
                }
            }

            // On failure, any lock held is kept and the mode is not changed.
            if (!this.EraseCore(beFeeClass)) {
                return false;
            }

            // Only an Update session holds a lock. The edit mode itself is left for EndEdit to
            // reset.
            if (this.EditRowSelectMode == RowSelectMode.Update) {
                this.UnLock();
            }

            return true;
        }



        /// <summary>
        ///  入出金仕訳チェック仕訳と受入チェック仕訳を読込
        /// </summary>
        /// <returns>仕訳</returns>
        private BusinessEntityResult<BEJournalPatternSelector>[] LoadJournalPatternSelectors()
        {
            // The two Get calls run concurrently on the thread pool, one per source detail type.
            var setTask = new List<Task<BusinessEntityResult<BEJournalPatternSelector>>>() {
                Task.Run(() => CPJournalPatternSelectorFactory.Create().Get(this.m_ClientInfo.CallerId, new BEJournalPatternSelectorCondition(SourceDetailType.Enum_QERT00_CHECK_WIREDEPOSIT))),
                Task.Run(() => CPJournalPatternSelectorFactory.Create().Get(this.m_ClientInfo.CallerId, new BEJournalPatternSelectorCondition(SourceDetailType.Enum_QERT00_CHECK_RECEIVED)))
            };
            // Blocks the calling thread until both calls finish. The results come back in list
            // order, and any exception arrives wrapped in an AggregateException.
            return Task.WhenAll(setTask).Result;
        }


        /// <summary>
        /// 仕訳選択マスタから仕訳パターンマスタを取得し、
        /// それぞれから行内に共通の手数料クラスを割り当てている仕訳を取得
        /// </summary>
        /// <param name="selectors">仕訳選択マスタ</param>
        /// <returns>行内に共通の手数料クラスを持っている</returns>
        private IEnumerable<BEReceivedJournalPattern> GetReceivedJournalPatternList(IEnumerable<BEJournalPatternSelector> selectors)
        {
            // Each selector yields two pattern lists, one per source detail type, and all of them
            // are flattened into one sequence of patterns.
            return selectors.SelectMany(selector =>
                                        new[]{
                                            selector.FindJournalPatternList(SourceDetailType.Enum_QERT00_CHECK_WIREDEPOSIT),
                                            selector.FindJournalPatternList(SourceDetailType.Enum_QERT00_CHECK_RECEIVED)}.
                                            SelectMany(patternList => patternList));
        }


        /// <summary>
        /// 入出金仕訳マスタと受入仕訳パターンマスタから
        /// 削除しようとする振込手数料クラスが割り当てられているか判定
        /// </summary>
        /// <param name="patterns">受入仕訳のパターンリスト</param>
        /// <returns>振込手数料クラスに関連するマスタ名</returns>
        private List<String> GetRelationalMasterNamesWithFeeClass(Int32 feeClassId, IEnumerable<BEReceivedJournalPattern> patterns)
        {
            // Names are added in a fixed order and passed to the confirmation message. An empty
            // list means nothing references the class.
            var masterList = new List<String>();
            if (this.UsedFeeClassByEBJournalSetting(feeClassId))
            {
                masterList.Add("入出金仕訳設定");
            }
            if (this.UsedFeeClassByReceivedJournalPattern(feeClassId, patterns))
            {
                masterList.Add("受入仕訳設定");
            }
            return masterList;
        }


        /// <summary>
        /// 入出金仕訳マスタによって振込手数料クラスが使用されているか
        /// </summary>
        private Boolean UsedFeeClassByEBJournalSetting(Int32 feeClassId)
        {
            // Reads the cached JournalSettingList, which FindEntities refreshes, so it does not
            // query the server at erase time.
            return this.MasterManager.JournalSettingList.Any(journalSetting => journalSetting.FeeClassId == feeClassId);
        }

        /// <summary>
        /// 受入仕訳パターンによって振込手数料クラスが使用されているか
        /// </summary>
        private Boolean UsedFeeClassByReceivedJournalPattern(Int32 feeClassId, IEnumerable<BEReceivedJournalPattern> patterns)
        {
            // A pattern counts as a user when its FeeElements.FeeId equals the class Id.
            return patterns.Any(pattern => pattern.FeeElements.FeeId == feeClassId);
        }

        /// <summary>
        /// ロック
        /// </summary>
        /// <param name="beFeeClass">振込手数料クラス</param>
        /// <returns>成功したか</returns>
        private Boolean Lock(BEFeeClass beFeeClass)
        {
            // Any held record counts as success, whichever fee class it belongs to.
            if (this.m_BEExclusiveRecord != null) {
                return true;
            }

            // The third argument asks Get for a locked read. A successful result carries the
            // ExclusiveRecord stored below.
            var result = CPFeeClassFactory.Create().Get(this.m_ClientInfo.CallerId, beFeeClass.Id, true);
            if (result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.m_ClientInfo.Caption);

                return false;
            }

            this.TargetFeeClass = result.Target;

            //グリッドを更新
            var index = this.BEFeeClassList.ToList().FindIndex(feeClass => feeClass.Id == beFeeClass.Id);
            this.BEFeeClassList[index] = result.Target;

            // Stored only after the list is updated, so a failed Get leaves no record behind.
            this.m_BEExclusiveRecord = result.ExclusiveRecord;

            return true;
        }


        /// <summary>
        /// ロック解除
        /// </summary>
        /// <returns>成功したか</returns>
        private Boolean UnLock()
        {
            // With no record held there is nothing to release, which lets Closed and EndEdit call
            // this freely.
            if (this.m_BEExclusiveRecord == null) {
                return true;
            }

            var factory = CPAccExclusiveRecordFactory.Create();
            // Asks the server whether the lock still exists first. If it has already gone, the
            // record is just cleared.
            if (factory.IsLocking(this.m_ClientInfo.CallerId, this.m_BEExclusiveRecord).BusinessValue) {
                var result = factory.Unlock(this.m_ClientInfo.CallerId, this.m_BEExclusiveRecord);
                if (result.Status == BusinessStatus.Error) {
                    TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.m_ClientInfo.Caption);
                    // On error the record is kept, so a later UnLock can try again.
                    return false;
                }
            }

            this.m_BEExclusiveRecord = null;

            return true;
        }


        /// <summary>
        /// 修正
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <returns>成功したか</returns>
        public Boolean Modify(Int32 rowIndex)
        {
            // Sends the working copy, so the changes made in the dialog reach the server and
            // TargetFeeClass stays untouched.
            var result = CPFeeClassFactory.Create().Modify(this.m_ClientInfo.CallerId,
                                                           this.ModifiedFeeClass);
            if (result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.m_ClientInfo.Caption);
                return false;
            }

            // Replaces the row by removing it and inserting the server's returned entity at the
            // same index.
            this.BEFeeClassList.RemoveAt(rowIndex);
            this.BEFeeClassList.Insert(rowIndex, result.Target);

            return true;
        }


        /// <summary>
        /// マスタリストの再取得
        /// </summary>
        /// <returns>成功したか</returns>
        public Boolean FindEntities()
        {
            // 振込手数料クラスマスタ(必須)と入出金仕訳設定マスタを再取得
            var masterFlag = MasterFlags.FeeClass | MasterFlags.EBJournalSetting;
            // On success, MasterManager's lists are replaced, which BEFeeClassList and
            // UsedFeeClassByEBJournalSetting then read.
            var result = this.MasterManager.LoadMasters(masterFlag);
            if (result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.m_ClientInfo.Caption);
                return false;
            }

            return true;
        }



        /// <summary>
        /// 削除のコアメソッド
        /// </summary>
        /// <param name="beFeeClass">振込手数料クラス</param>
        /// <returns>成功したか</returns>
        private Boolean EraseCore(BEFeeClass beFeeClass)
        {
            // Erases the entity as it sits in the list. Erase reads it from BEFeeClassList at
            // rowIndex.
            var result = CPFeeClassFactory.Create().Erase(this.m_ClientInfo.CallerId,
                                                          beFeeClass);
            if (result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.m_ClientInfo.Caption);
                return false;
            }

            // Removes the same object that Erase took from the list, so the entry matches.
            this.BEFeeClassList.Remove(beFeeClass);

            // Tells the caller, after the dialog closes, that this session erased a row.
            this.IsErase = true;

            return true;
        }

    }
}
