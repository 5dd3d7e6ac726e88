/*
 * Manages a dialog for editing a list of fee class records, keeping that list locally and calling
 * server proxies to lock, create, modify, erase and reload entries. Load restores the dialog size
 * from a roaming user profile, and Closed releases any lock, clears the edit target and saves the
 * size back. BeginEdit locks the chosen row on the server and works on a clone of it, while
 * BeginInsertEdit starts from a new empty entity without locking. Create and Modify send that
 * clone and put the entity the server returns into the list at the given row. Erase first checks
 * EB journal settings and received journal patterns, fetched in parallel, for references to the
 * fee class and asks the user before deleting one that is in use.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 料金マスタ編集処理クラス
    /// </summary>
    internal class EditFeeClassController : IDisposable, IEditFeeClassController
    {
        /// <summary>
        /// Set after the first Dispose(bool) call so later calls do not touch the dialog again.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// Created in the constructor and used as the owner window for every error box and question
        /// this controller shows.
        /// </summary>
        private EditFeeClassDialog m_EditFeeClassDialog;
        /// <summary>
        /// Lock handle from the server; non-null means a record is currently locked by this
        /// controller, and only UnLock sets it back to null.
        /// </summary>
        private BEExclusiveRecord m_BEExclusiveRecord;
        private IClientProcess m_ClientInfo;
        private BEFeeClass m_TargetFeeClass;

        /// <summary>
        /// アプリケーションのタイトル
        /// </summary>
        public string Caption { get { return this.m_ClientInfo.CallReceiver.GetCaption(this.m_ClientInfo.ClientGuid); } }

        /// <summary>
        /// 文字集合
        /// </summary>
        public DatabaseCollationType Collation { get { return this.m_ClientInfo.CallReceiver.Collation; } }

        /// <summary>
        /// 料金編集ダイアログのサイズ
        /// </summary>
        public Size EditFeeClassDialogSize { get; set; }

        /// <summary>
        /// 編集モード
        /// </summary>
        public RowSelectMode EditRowSelectMode { get; private set; }

        /// <summary>
        /// 編集している料金
        /// </summary>
        public BEFeeClass ModifiedFeeClass { get; private set; }

        /// <summary>
        /// 編集対象の料金
        /// </summary>
        public BEFeeClass TargetFeeClass
        {
            get { return this.m_TargetFeeClass; }
            private set
            {
                // Assigning a target always replaces ModifiedFeeClass, so the dialog edits a clone
                // and the target keeps the values as loaded until a save succeeds.
                this.m_TargetFeeClass = value;
                if (this.m_TargetFeeClass == null)
                {
                    this.ModifiedFeeClass = null;
                    return;
                }
                this.ModifiedFeeClass = this.m_TargetFeeClass.Clone();
            }
        }

        /// <summary>
        /// 料金リスト
        /// </summary>
        public IList<BEFeeClass> BEFeeClassList { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        /// <param name="feeClasses">料金分類リスト</param>
        public EditFeeClassController(IClientProcess clientInfo, IEnumerable<BEFeeClass> feeClasses)
        {
            // Both arguments pass through the null validator before anything is stored.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, clientInfo, feeClasses);

            this.m_ClientInfo = clientInfo;
            // ToList makes a separate list, so the Insert, RemoveAt and Remove calls in this class
            // never change the caller's sequence.
            this.BEFeeClassList = feeClasses.ToList();
            this.m_EditFeeClassDialog = new EditFeeClassDialog(this);
        }

        /// <summary>
        /// 読込処理
        /// </summary>
        public void Load()
        {
            // Only the dialog size is restored here; the fee class list comes from the constructor
            // or from Reload.
            this.LoadProfile();
        }

        /// <summary>
        /// 終了後処理
        /// </summary>
        public void Closed()
        {
            // The lock is released first, then the target is cleared, which also drops
            // ModifiedFeeClass, and only then is the size written to the profile.
            this.UnLock();
            this.TargetFeeClass = null;
            this.SaveProfile();
        }

        /// <summary>
        /// プロファイル読込処理
        /// </summary>
        private void LoadProfile()
        {
            using (ProfileSettings profileSettings = ProfileSettings.CreateRoamingUserProfile(this.m_ClientInfo, ProfileStorageUnit.Program))
            {
                var section = profileSettings.Sections[this.m_ClientInfo.ProgramId];

                // The entry key must match the one used in SaveProfile, or the saved size is never
                // read back.
                this.EditFeeClassDialogSize = section.Entries["EditFeeClassDialogSize"].GetDpiSize();
            }
        }

        /// <summary>
        /// プロファイル保存処理
        /// </summary>
        private void SaveProfile()
        {
            using (ProfileSettings profileSettings = ProfileSettings.CreateRoamingUserProfile(this.m_ClientInfo, ProfileStorageUnit.Program))
            {
                var section = profileSettings.Sections[this.m_ClientInfo.ProgramId];
                section.Entries["EditFeeClassDialogSize"].SetDpiSize(this.EditFeeClassDialogSize);
            }
        }

        /// <summary>
        /// 料金編集モード
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>料金編集モードになった: true, 料金編集モードになってない: false</returns>
        public bool BeginEdit(int rowIndex)
        {
            // rowIndex indexes BEFeeClassList; if locking fails an error has already been shown
            // and the mode stays as it was.
            if (!this.Lock(this.BEFeeClassList[rowIndex])) return false;
            this.EditRowSelectMode = RowSelectMode.Update;
            return true;
        }

        /// <summary>
        /// 料金新規編集モード
        /// </summary>
        public void BeginInsertEdit()
        {
            // No lock is taken because the entity is not yet on the server; the setter still
            // clones it into ModifiedFeeClass for editing.
            this.TargetFeeClass = new BEFeeClass();
            this.EditRowSelectMode = RowSelectMode.Insert;
        }

        /// <summary>
        /// 料金編集終了処理
        /// </summary>
        public void EndEdit()
        {
            // The mode goes back to None whatever UnLock returns, so a failed unlock leaves the
            // lock handle set while the mode is None.
            if (this.m_BEExclusiveRecord != null) this.UnLock();
            this.EditRowSelectMode = RowSelectMode.None;
        }

        /// <summary>
        /// 料金をロックする
        /// </summary>
        /// <param name="beFeeClass">料金</param>
        /// <returns>ロックを行った場合は true, 行っていない場合は false</returns>
        private bool Lock(BEFeeClass beFeeClass)
        {
            // Only one lock can be held at a time, so EndEdit or Closed must release the previous
            // record before another row is edited.
            if (this.m_BEExclusiveRecord != null) throw AccExceptionFactory.CreateInvalidOperationException(nameof(this.m_BEExclusiveRecord));

            // The fetch returns both the current server copy of the record and the exclusive
            // record that is kept as the lock handle.
            var result = CPFeeClassFactory.Create().Get(this.m_ClientInfo.CallerId, beFeeClass.Id, true);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.Caption);
                return false;
            }
            this.TargetFeeClass = result.Target;
            // The list entry with the same Id is replaced by the fresh server copy; if no entry
            // has that Id, FindIndex gives -1.
            var currentIndex = this.BEFeeClassList.ToList().FindIndex((BEFeeClass feeClass) => feeClass.Id == beFeeClass.Id);
            this.BEFeeClassList[currentIndex] = result.Target;
            this.m_BEExclusiveRecord = result.ExclusiveRecord;
            return true;
        }

        /// <summary>
        /// 料金をアンロックする
        /// </summary>
        /// <returns>アンロック成功の場合は true, 失敗の場合は false</returns>
        private bool UnLock()
        {
            // Holding no lock counts as a successful unlock.
            if (this.m_BEExclusiveRecord == null) return true;

            var proxy = CPAccExclusiveRecordFactory.Create();
            // Unlock is only requested while the server still reports the record as locked; if the
            // lock is already gone, the handle is just cleared.
            if (proxy.IsLocking(this.m_ClientInfo.CallerId, this.m_BEExclusiveRecord).BusinessValue)
            {
                var result = proxy.Unlock(this.m_ClientInfo.CallerId, this.m_BEExclusiveRecord);
                if (result.Status == BusinessStatus.Error)
                {
                    // On failure the handle is kept, so a later EndEdit or Closed tries the unlock
                    // again.
                    TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.Caption);
                    return false;
                }
            }

            this.m_BEExclusiveRecord = null;
            return true;
        }

        /// <summary>
        /// 料金を新規項目として追加する
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>正常終了の場合は true, 失敗の場合は false</returns>
        public bool Create(int rowIndex)
        {
            // The edited clone is sent, and the entity the server returns, not the local clone, is
            // inserted at rowIndex.
            var result = CPFeeClassFactory.Create().Create(this.m_ClientInfo.CallerId, this.ModifiedFeeClass);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.Caption);
                return false;
            }
            this.BEFeeClassList.Insert(rowIndex, result.Target);

            return true;
        }

        /// <summary>
        /// 料金情報を更新する
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>正常終了の場合は true, 失敗の場合は false</returns>
        public bool Modify(int rowIndex)
        {
            var result = CPFeeClassFactory.Create().Modify(this.m_ClientInfo.CallerId, this.ModifiedFeeClass);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.Caption);
                return false;
            }

            // RemoveAt followed by Insert at the same index replaces the row in place with the
            // server's version.
            this.BEFeeClassList.RemoveAt(rowIndex);
            this.BEFeeClassList.Insert(rowIndex, result.Target);

            return true;
        }

        /// <summary>
        /// 料金情報を削除する
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>正常終了の場合は true, 失敗の場合は false</returns>
        public bool Erase(int rowIndex)
        {
            // The entity is read from the list before confirming, so the same object is sent to
            // the server and then removed from the list.
            var target = this.BEFeeClassList[rowIndex];
            if (!this.ConfirmErase(target.Id)) return false;
            var result = CPFeeClassFactory.Create().Erase(this.m_ClientInfo.CallerId, target);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.Caption);
                return false;
            }
            this.BEFeeClassList.Remove(target);
            // A lock exists only when the row was opened through BeginEdit, so it is released only
            // in Update mode; the mode itself is left unchanged here.
            if (this.EditRowSelectMode == RowSelectMode.Update) this.UnLock();

            return true;
        }

        /// <summary>
        /// 料金削除の確認メッセージを表示する
        /// <para>料金が使用されている場所があれば警告メッセージを表示する</para>
        /// </summary>
        /// <param name="feeClassId">料金ID</param>
        /// <returns>削除してよい場合は true, 削除を中断する場合は false</returns>
        private bool ConfirmErase(int feeClassId)
        {
            // Any error while loading the referencing data aborts the deletion after the error is
            // shown.
            var ebJournalSettings = CPEBJournalSettingFactory.Create().Find(this.m_ClientInfo.CallerId, new BEEBJournalSettingCondition());
            if (ebJournalSettings.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, ebJournalSettings, this.Caption);
                return false;
            }
            var patternSelectors = this.LoadJournalPatternSelectors();
            foreach (var patternSelector in patternSelectors)
            {
                // If either pattern fetch failed, the first failed result is shown and deletion
                // stops.
                if (patternSelector.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, patternSelector, this.Caption);
                    return false;
                }
            }
            var relationalMasterNames = this.GetRelationalMasterNamesWithFeeClass(feeClassId, ebJournalSettings.Target, this.GetReceivedJournalPatternList(patternSelectors.Select((result) => result.Target)));
            // With no references, deletion goes ahead without a prompt; otherwise the user's
            // answer decides.
            if (relationalMasterNames.Count > 0 && !TormetoMessageBox.ShowQuestion(this.m_EditFeeClassDialog, EditFeeClassMessage.ConfirmEraseFeeClass(relationalMasterNames), this.Caption, false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 仕訳パターンを非同期で取得する
        /// </summary>
        /// <returns>仕訳パターン情報</returns>
        private BusinessEntityResult<BEJournalPatternSelector>[] LoadJournalPatternSelectors()
        {
            // The Deposit and Withdrawal fetches run at the same time, and WhenAll returns their
            // results in the order of this list.
            var tasks = new List<Task<BusinessEntityResult<BEJournalPatternSelector>>>
            {
                Task.Run(() => {
                    return CPJournalPatternSelectorFactory.Create().Get(this.m_ClientInfo.CallerId, new BEJournalPatternSelectorCondition(SourceDetailType.Deposit));
                }),
                Task.Run(() => {
                    return CPJournalPatternSelectorFactory.Create().Get(this.m_ClientInfo.CallerId, new BEJournalPatternSelectorCondition(SourceDetailType.Withdrawal));
                }),
            };
            // Blocks until both fetches finish; an exception in either task surfaces here wrapped
            // in an AggregateException.
            var tasksResult = Task.WhenAll(tasks).Result;

            return tasksResult;
        }

        /// <summary>
        /// 受入仕訳パターンの一覧を取得する
        /// </summary>
        /// <param name="selectors">仕訳選定予約</param>
        /// <returns>受入仕訳パターン一覧</returns>
        private IEnumerable<BEReceivedJournalPattern> GetReceivedJournalPatternList(IEnumerable<BEJournalPatternSelector> selectors)
        {
            // Each selector contributes its Deposit list followed by its Withdrawal list, so two
            // selectors give four lists joined into one lazy sequence.
            var patterns = selectors.SelectMany((selector) => new List<BEReceivedJournalPattern>[]
            {
                selector.FindJournalPatternList(SourceDetailType.Deposit),
                selector.FindJournalPatternList(SourceDetailType.Withdrawal),
            }.SelectMany((patternList) => patternList));

            return patterns;
        }

        /// <summary>
        /// 料金に関連があるマスタ名の一覧取得
        /// </summary>
        /// <param name="feeClassId">料金ID</param>
        /// <param name="journalSettings">入出金仕訳設定</param>
        /// <param name="patterns">受入仕訳パターン</param>
        /// <returns>料金に関連があるマスタ名の一覧</returns>
        private List<string> GetRelationalMasterNamesWithFeeClass(int feeClassId, IEnumerable<BEEBJournalSetting> journalSettings, IEnumerable<BEReceivedJournalPattern> patterns)
        {
            // Names are added in a fixed order, EB settings first; an empty list means the fee
            // class is not referenced.
            var masterNames = new List<string>();
            if (this.UsedFeeClassByEBJournalSetting(feeClassId, journalSettings))
            {
                masterNames.Add("入出金仕訳設定");
            }
            if (this.UsedFeeClassByReceivedJournalPattern(feeClassId, patterns))
            {
                masterNames.Add("受入仕訳設定");
            }

            return masterNames;
        }

        /// <summary>
        /// 入出金仕訳設定で料金が使用されているかどうかの判定
        /// </summary>
        /// <param name="feeClassId">料金ID</param>
        /// <param name="journalSettings">入出金仕訳設定</param>
        /// <returns>料金が使用されている: true, 使用されていない: false</returns>
        private bool UsedFeeClassByEBJournalSetting(int feeClassId, IEnumerable<BEEBJournalSetting> journalSettings)
        {
            return journalSettings.Any((journalSetting) => journalSetting.FeeClassId == feeClassId);
        }

        /// <summary>
        /// 受入仕訳パターンで料金が使用されているかどうかの判定
        /// </summary>
        /// <param name="feeClassId">料金ID</param>
        /// <param name="patterns">受入仕訳パターン</param>
        /// <returns>料金が使用されている: true, 使用されていない: false</returns>
        private bool UsedFeeClassByReceivedJournalPattern(int feeClassId, IEnumerable<BEReceivedJournalPattern> patterns)
        {
            // A pattern counts as a reference when the fee id in its fee elements equals the given
            // id; Any stops at the first match.
            return patterns.Any((pattern) => pattern.FeeElements.FeeId == feeClassId);
        }

        /// <summary>
        /// 再読込処理
        /// </summary>
        /// <returns>正常終了の場合は true, 失敗の場合は false</returns>
        public bool Reload()
        {
            // A null condition is passed, and on success the whole list is replaced by the
            // returned one.
            var result = CPFeeClassFactory.Create().Find(this.m_ClientInfo.CallerId, null);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_EditFeeClassDialog, result, this.Caption);
                return false;
            }
            this.BEFeeClassList = result.Target;

            return true;
        }

        /// <summary>
        /// 料金編集ダイアログの表示
        /// </summary>
        /// <param name="parent">親ウィンドウ</param>
        public void ShowDialog(IWin32Window parent)
        {
            // The icon comes from the nearest form in the owner chain whose icon differs from the
            // dialog's own icon.
            this.m_EditFeeClassDialog.Icon = GetIcon(parent);

            // parent must be a Control for this cast to work.
            var font = ((Control)parent).Font;
            // The font size is capped at 10 in the parent's unit, so a 12 point parent font gives
            // 10 and a 9 point one stays 9.
            var fontSize = Math.Min(font.Size, 10f);
            this.m_EditFeeClassDialog.Font = new Font(font.FontFamily, fontSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);

            this.m_EditFeeClassDialog.ShowDialog(parent);
        }

        /// <summary>
        /// アイコンを取得する
        /// <para>EditFeeClassDialog のアイコンで 1 回も変更されていないものは親ウィンドウのアイコンを返す</para>
        /// </summary>
        /// <param name="parent">親ウィンドウ。親ウィンドウが無い場合は null</param>
        /// <returns>親ウィンドウのアイコン</returns>
        private Icon GetIcon(IWin32Window parent)
        {
            // Anything that is not a Form, including null, ends the search with no icon.
            var window = parent as Form;
            if (window == null) return null;
            // A form showing the dialog's icon is skipped by moving on to its Owner.
            if (window.Icon == this.m_EditFeeClassDialog.Icon) return this.GetIcon(window.Owner);
            return window.Icon;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EditFeeClassController()
        {
            // false is passed so the finalizer never touches the managed dialog.
            this.Dispose(false);
        }

        /// <summary>
        /// 非マネージドリソースの解放処理
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose has already done the cleanup, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 非マネージドリソースの解放処理
        /// </summary>
        /// <param name="disposing">Disposable 内からの呼び出しの場合は true, デストラクタからの呼び出しの場合は false</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                if (disposing)
                {
                    // The dialog is disposed only if it is not already being disposed or already
                    // disposed.
                    if (this.m_EditFeeClassDialog != null && !this.m_EditFeeClassDialog.Disposing && !this.m_EditFeeClassDialog.IsDisposed)
                    {
                        this.m_EditFeeClassDialog.Dispose();
                        this.m_EditFeeClassDialog = null;
                    }
                }
            }
            // The flag is set on both the Dispose and the finalizer path.
            this.m_Disposed = true;
        }
    }
}
