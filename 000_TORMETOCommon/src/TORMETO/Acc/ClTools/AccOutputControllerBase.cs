/*
 * Base controller for accounting report screens. Load reads the company record, the must masters
 * and the initial conditions, then reads the screen masters either inline or on a background
 * thread. Reading the screen masters means syncing the server caches chosen by flags, then fully
 * syncing each cached list. Code that needs those masters queues itself through
 * MasterCompletedAcion under a shared lock. CompleteMasters releases that queue on the form
 * thread, and worker-thread errors are marshalled back through InvokeOnForm and ThrowException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計・表示・出力をする画面のコントローラの基本クラスです。
    /// 起動時に法人情報と必須のマスタ（LoadMustMasters）を読み、キャッシュを同期してから画面のマスタ（GetMasterList）を読みます。
    /// UseStartingAsyncMaster なら画面のマスタは画面を出した後に別スレッドで読み、読み終えたら画面に知らせます。
    /// </summary>
    public abstract partial class AccOutputControllerBase : OutputController
    {
        /// <summary>起動時・集計時にキャッシュを同期するマスタ</summary>
        [Flags]
        public enum SyncCacheMasterFlags
        {
            /// <summary>
            /// Each member is its own bit, so flags combine with |. None selects no sync, and
            /// SyncCacheMasters then returns a plain success result.
            /// </summary>
            None = 0,
            Kmk = 0x01,
            Hojo = 0x02,
            Bu = 0x04,
            Mgr = 0x08,
            AreaUser = 0x10,
            // AI40 の名前（別名・別の版の値）
            Comp = 0x20, TaxClass = 0x40, Rem = 0x80,
        }

        /// <summary>
        /// Guards m_IsMasterCompleted and m_MasterCompletedActions together, because the background
        /// loader and the form thread both touch them.
        /// </summary>
        private readonly object m_MasterLock = new object();
        /// <summary>
        /// Actions registered before the masters finished loading; CompleteMasters runs and clears
        /// them once.
        /// </summary>
        private readonly List<Action> m_MasterCompletedActions = new List<Action>();
        /// <summary>
        /// Becomes true once and is never reset, so later MasterCompletedAcion calls run their
        /// action at once.
        /// </summary>
        private bool m_IsMasterCompleted;

        /// <summary>コンストラクタ</summary>
        /// <param name="mainForm">メイン画面</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected AccOutputControllerBase(Form mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Condition and OutputCondition share this one ConditionData instance, so masters
            // loaded into it are seen by both.
            this.ConditionData = new ConditionData();
            this.Condition = new ConditionEx { ConditionData = this.ConditionData };
            this.OutputCondition = new OutputConditionEx { ConditionData = this.ConditionData };
            this.DocumentHeader = new OutputDocumentHeader();
            this.PrintCondition = new PdfCondition();
        }

        /// <summary>画面の条件が参照するマスタ</summary>
        public ConditionData ConditionData { get; private set; }

        /// <summary>集計条件</summary>
        public ConditionEx Condition { get; private set; }

        /// <summary>出力条件</summary>
        public OutputConditionEx OutputCondition { get; private set; }

        /// <summary>法人基本情報</summary>
        public BEXComp XComp { get; private set; }

        /// <summary>出力の見出し（法人名・ページ・日付など）</summary>
        public OutputDocumentHeader DocumentHeader { get; protected set; }

        /// <summary>印刷の設定</summary>
        public PdfCondition PrintCondition { get; set; }

        /// <summary>出力設計書の一覧</summary>
        public CachedList<BECommonOutputDesignCatalog> BEOutputDesignList { get; set; }

        /// <summary>管理部署の条件を出力のファイル名に使うか</summary>
        public bool UseMgrBuCondition { get; set; }

        /// <summary>法人の部門の管理</summary>
        public BuManageMode GetBuManageMode
        {
            // Reads the Comp that Load copies from XComp, so the value only reflects the company
            // after Load has succeeded.
            get { return this.ConditionData.Comp.BuManageMode; }
        }

        /// <summary>帳票の用紙の向きの初期値</summary>
        protected virtual TORMETO.OutputTools.PaperDirection DefaultPaperDirection
        {
            // Load copies this into PrintCondition.PaperDirection before the masters are read;
            // subclasses override it for landscape reports.
            get { return TORMETO.OutputTools.PaperDirection.Portrait; }
        }

        /// <summary>画面のマスタを画面を出した後に別スレッドで読むか</summary>
        public abstract bool UseStartingAsyncMaster { get; }

        /// <summary>別スレッドでのマスタの読み込みが終わったことを画面に知らせます。</summary>
        protected abstract void NotifyStartingAsyncMasterOnForm();

        /// <summary>起動前に必ず読むマスタを読みます（画面のマスタ以外）。続けてよければ true。</summary>
        protected abstract bool LoadMustMasters();

        /// <summary>画面のマスタ（キャッシュ リスト）です。isInitialize は起動時なら true。</summary>
        protected abstract List<ICachedList> GetMasterList(bool isInitialize);

        /// <summary>キャッシュを同期するマスタです。isInitialize は起動時なら true。</summary>
        protected abstract SyncCacheMasterFlags GetSyncCacheMasterFlags(bool isInitialize);

        /// <summary>読んだマスタから集計条件・出力条件の初期値を作ります。</summary>
        protected virtual void InitializeConditionData()
        {
        }

        /// <summary>集計して画面に表示します。</summary>
        public abstract void DisplayView(Form owner);

        /// <summary>実行中の集計を取り消します。</summary>
        public virtual void CancelView()
        {
        }

        /// <summary>
        /// 起動時の読み込みです。法人情報、必須のマスタを読み、条件の初期値を作って、画面のマスタを読みます（UseStartingAsyncMaster なら別スレッドで）。
        /// </summary>
        public override bool Load()
        {
            // A company-read error stops Load before any master is read, and base.Load is not
            // called.
            BusinessEntityResult<BEXComp> xcompResult = CPXCompFactory.Create().GetCache(this.CallerId);
            if (xcompResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, xcompResult, this.Caption);
                return false;
            }
            this.XComp = xcompResult.Target;
            this.ConditionData.Comp = this.XComp.Comp;
            this.PrintCondition.PaperDirection = this.DefaultPaperDirection;

            // A false result aborts startup silently here; the override is expected to have
            // reported its own error.
            if (!this.LoadMustMasters())
            {
                return false;
            }
            // The condition data holds the cached lists themselves: the must masters are in them now, the screen
            // masters fill them later (before or after the form shows).
            this.InitializeConditionData();

            // On the async path Load returns base.Load() before the screen masters exist, so
            // dependent work must go through MasterCompletedAcion. On the inline path, a failed
            // read returns false, and the queued actions never run.
            if (this.UseStartingAsyncMaster)
            {
                // A background thread does not keep the process alive if the form closes while
                // masters are still loading.
                var thread = new Thread(this.LoadMastersAsync) { IsBackground = true };
                thread.Start();
            }
            else
            {
                if (!this.LoadMasters(true))
                {
                    return false;
                }
                this.CompleteMasters();
            }
            return base.Load();
        }

        private void LoadMastersAsync()
        {
            try
            {
                // On failure LoadMasters has already shown the error; completion is skipped, so
                // queued actions never run and the form is not notified.
                if (this.LoadMasters(true))
                {
                    this.CompleteMasters();
                    this.NotifyStartingAsyncMasterOnForm();
                }
            }
            catch (Exception ex)
            {
                // Exceptions on this worker thread are handed to ThrowException, which rethrows
                // them on the form thread when it can.
                this.ThrowException(ex);
            }
        }

        /// <summary>
        /// キャッシュを同期し（GetSyncCacheMasterFlags）、画面のマスタ（GetMasterList）を読み直します。失敗したらエラーを表示して false。
        /// </summary>
        protected bool LoadMasters(bool isInitialize)
        {
            // Caches are synced before the lists are read; retrieve handlers such as
            // BEMgrList_Retrieve find by cache, so reading first would fill lists from stale
            // cache.
            BusinessResult syncResult = this.SyncCacheMasters(this.GetSyncCacheMasterFlags(isInitialize));
            if (syncResult.Status == BusinessStatus.Error)
            {
                this.ShowError(syncResult);
                return false;
            }
            // Stops at the first list that fails, leaving later lists unread.
            foreach (ICachedList list in this.GetMasterList(isInitialize))
            {
                BusinessResult result = list.SyncFull();
                if (result.Status == BusinessStatus.Error)
                {
                    this.ShowError(result);
                    return false;
                }
            }
            return true;
        }

        private BusinessResult SyncCacheMasters(SyncCacheMasterFlags flags)
        {
            // Syncs are collected in a fixed order (Kmk, Hojo, Bu, Mgr, AreaUser, Comp, TaxClass,
            // Rem) whatever the flag order. For example, Kmk | Bu (0x05) yields two syncs, item
            // first.
            var syncs = new List<Func<BusinessResult>>();
            if ((flags & SyncCacheMasterFlags.Kmk) != 0)
            {
                syncs.Add(() => CPKmkFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.Hojo) != 0)
            {
                syncs.Add(() => CPHojoFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.Bu) != 0)
            {
                syncs.Add(() => CPBuFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.Mgr) != 0)
            {
                syncs.Add(() => CPMgrFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.AreaUser) != 0)
            {
                syncs.Add(() => CPAreaUserFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.Comp) != 0)
            {
                syncs.Add(() => CPCompFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.TaxClass) != 0)
            {
                syncs.Add(() => CPTaxClassFactory.Create().SyncCache(this.CallerId));
            }
            if ((flags & SyncCacheMasterFlags.Rem) != 0)
            {
                syncs.Add(() => CPRemFactory.Create().SyncCache(this.CallerId));
            }
            // Runs the syncs one by one and returns the first error result; the syncs after it are
            // not run.
            foreach (Func<BusinessResult> sync in syncs)
            {
                BusinessResult result = sync();
                if (result.Status == BusinessStatus.Error)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        private void CompleteMasters()
        {
            // The flag is set and the queue copied under the lock, so a concurrent
            // MasterCompletedAcion either queues before this point and runs here, or sees the flag
            // and runs itself. The actions run outside the lock because InvokeOnForm blocks on the
            // form thread, and that thread could be waiting for the lock.
            List<Action> actions;
            lock (m_MasterLock)
            {
                m_IsMasterCompleted = true;
                actions = new List<Action>(m_MasterCompletedActions);
                m_MasterCompletedActions.Clear();
            }
            foreach (Action action in actions)
            {
                this.InvokeOnForm(action);
            }
        }

        /// <summary>
        /// 画面のマスタを読み終えてからする処理です。読み終えていればすぐにします（別スレッドで読むときは読み終えたときに画面のスレッドで）。
        /// </summary>
        protected void MasterCompletedAcion(Action action)
        {
            // The check and the enqueue happen in one lock so that no action slips between the
            // flag being set and the queue being drained.
            lock (m_MasterLock)
            {
                if (!m_IsMasterCompleted)
                {
                    m_MasterCompletedActions.Add(action);
                    return;
                }
            }
            // Runs on the caller's thread, outside the lock, once the masters are already
            // complete.
            action();
        }

        /// <summary>
        /// 集計の処理をします。例外は画面のスレッドに渡して（ThrowException）false を返します。
        /// </summary>
        protected bool CalclateScope(Func<bool> calculate)
        {
            try
            {
                // A thrown exception is reported, not propagated, so the caller only sees false,
                // the same as a calculation that returns false.
                return calculate();
            }
            catch (Exception ex)
            {
                this.ThrowException(ex);
                return false;
            }
        }

        /// <summary>今の条件で集計し直すか（実行中・表示中の集計と条件が違えば true）</summary>
        protected bool CanDisplayView(object condition, object runningCondition)
        {
            // object.Equals handles nulls: two nulls give false, and one null gives true. For
            // anything else it relies on the condition type's Equals override.
            return !object.Equals(condition, runningCondition);
        }

        /// <summary>作業スレッドで起きた例外を画面のスレッドで起こし直します（画面のエラー処理に渡ります）。</summary>
        protected void ThrowException(Exception exception)
        {
            // From a worker thread with a live form handle, BeginInvoke posts a delegate that
            // throws on the form thread and returns at once. Otherwise the wrapped exception is
            // thrown on the current thread. The original is kept as the inner exception.
            if (this.MainForm != null && this.MainForm.IsHandleCreated && this.MainForm.InvokeRequired)
            {
                this.MainForm.BeginInvoke((Action)(() => { throw new TormetoException(exception.Message, exception); }));
                return;
            }
            throw new TormetoException(exception.Message, exception);
        }

        /// <summary>業務管理区分のキャッシュ リストを読みます（CachedList.Retrieve のハンドラ）。</summary>
        protected void BEMgrList_Retrieve(object sender, CachedListEventArgs<BEMgr> e)
        {
            // e.Result is set even on error so the cached list can see the status; Items are only
            // replaced on success.
            BusinessEntityResult<List<BEMgr>> result = CPMgrFactory.Create().Find(this.CallerId, new BEMgrCondition { ByCache = true });
            e.Result = result;
            if (result.Status != BusinessStatus.Error)
            {
                e.Items = result.Target;
            }
        }

        private void ShowError(BusinessResult result)
        {
            // LoadMasters can run on the loader thread, so the error box is shown on the form
            // thread.
            this.InvokeOnForm(() => TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption));
        }

        private void InvokeOnForm(Action action)
        {
            // Invoke is synchronous, so the caller waits until the form thread has run the action.
            // Without a handle, or when already on the form thread, the action runs directly.
            if (this.MainForm != null && this.MainForm.IsHandleCreated && this.MainForm.InvokeRequired)
            {
                this.MainForm.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
