/*
 * Controller for a report screen. Load runs PreLoad, the base load, the e-document area load and
 * LoadCore in that order and stops at the first false; it then applies the launch condition when
 * another screen started this one. DisplayView clones the condition, runs CallsBCCalculate on a
 * background thread inside CalclateScope and hands the result to the form's thread. There a
 * generation counter drops results from runs that were superseded or cancelled. Master lists are
 * CachedList objects whose setters attach a Retrieve handler that calls the matching server
 * finder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計して表示・入力する画面（ReportOutputMainFormBase）のコントローラの基本クラスです。
    /// 起動（PreLoad → 法人・マスタの読み込み → LoadCore）と、集計（PreparationViewDocument → 作業スレッドで CallsBCCalculate
    /// → 画面のスレッドで ReflectedViewDocument → ドキュメントの完了）の流れを持ち、条件画面・出力条件画面・出力ドキュメント・
    /// 表示ドキュメントは派生クラスが作ります（Create～）。
    /// </summary>
    public abstract partial class ReportOutputControllerBaseEx : AccOutputControllerBase
    {
        /// <summary>
        /// The two dialogs and the view document are created by their getters on first access and
        /// then reused for the controller's lifetime.
        /// </summary>
        private ReportConditionDialogBaseEx m_ConditionDialog;
        private ReportOutputConditionDialogBaseEx m_OutputConditionDialog;
        private IAccViewDocument m_ViewDocument;
        private CachedList<BEAreaUser> m_BEAreaUserList;
        /// <summary>
        /// Generation number of the latest calculation. DisplayView captures it and CancelView
        /// bumps it, so stale results are ignored.
        /// </summary>
        private int m_CalculateCount;

        protected ReportOutputControllerBaseEx(Form mainForm, IContainer container)
            : base(mainForm, container)
        {
        }

        #region 派生クラスが作るもの

        /// <summary>集計条件の画面を作ります。</summary>
        protected abstract ReportConditionDialogBaseEx CreateConditonDialog();

        /// <summary>出力条件の画面を作ります。</summary>
        protected abstract ReportOutputConditionDialogBaseEx CreateOutputConditonDialog();

        /// <summary>出力ドキュメントを作ります。</summary>
        protected abstract ReportOutputDocumentBase CreateOutputDocument();

        /// <summary>表示ドキュメントを作ります。</summary>
        protected abstract IAccViewDocument CreateViewDocument();

        /// <summary>集計します（作業スレッドで呼ばれます）。</summary>
        protected abstract BusinessResult CallsBCCalculate(BEAccCondition condition);

        #endregion

        /// <summary>集計条件の画面</summary>
        protected override TormetoConditionDialog ConditionDialog
        {
            get
            {
                if (m_ConditionDialog == null)
                {
                    m_ConditionDialog = this.CreateConditonDialog();
                }
                return m_ConditionDialog;
            }
        }

        /// <summary>出力条件の画面</summary>
        protected override TormetoOutputConditionDialog OutputConditionDialog
        {
            get
            {
                if (m_OutputConditionDialog == null)
                {
                    m_OutputConditionDialog = this.CreateOutputConditonDialog();
                }
                return m_OutputConditionDialog;
            }
        }

        /// <summary>表示ドキュメント（初めて引いたときに作ります）</summary>
        public IAccViewDocument ViewDocument
        {
            get
            {
                if (m_ViewDocument == null)
                {
                    m_ViewDocument = this.CreateViewDocument();
                }
                return m_ViewDocument;
            }
        }

        /// <summary>画面のマスタは起動時に同じスレッドで読みます。</summary>
        public override bool UseStartingAsyncMaster
        {
            get { return false; }
        }

        protected override void NotifyStartingAsyncMasterOnForm()
        {
            // Forms that are not ReportOutputMainFormBase get no notice.
            var form = this.MainForm as ReportOutputMainFormBase;
            if (form != null)
            {
                form.NotifyStartingAsyncMaster();
            }
        }

        #region マスタ

        /// <summary>ユーザーは全員を読むか（false ならログオン ユーザーだけ）</summary>
        protected bool IsGetAllAreaUsers { get; set; }

        public CachedList<BEMgr> BEMgrList
        {
            get { return this.ConditionData.MgrList; }
            // Each setter stores the list on ConditionData, which the getter reads back. Assigning
            // null stores null with no handler attached.
            set { this.ConditionData.MgrList = Attach(value, this.BEMgrList_Retrieve); }
        }

        public CachedList<BEBu> BEBuList
        {
            get { return this.ConditionData.BuList; }
            // ByCache = true is passed to the bu, kmk and hojo finders; the other finders are
            // called without it.
            set { this.ConditionData.BuList = Attach(value, (s, e) => Fill(e, CPBuFactory.Create().Find(this.CallerId, new BEBuCondition { ByCache = true }))); }
        }

        public CachedList<BEBuGroup> BEBuGroupList
        {
            get { return this.ConditionData.BuGroupList; }
            set { this.ConditionData.BuGroupList = Attach(value, (s, e) => Fill(e, CPBuGroupFactory.Create().Find(this.CallerId, new BEBuGroupCondition()))); }
        }

        public CachedList<BEKmk> BEKmkList
        {
            get { return this.ConditionData.KmkList; }
            set { this.ConditionData.KmkList = Attach(value, (s, e) => Fill(e, CPKmkFactory.Create().Find(this.CallerId, new BEKmkCondition { ByCache = true }))); }
        }

        public CachedList<BEHojoSimple> BEHojoSimpleList
        {
            get { return this.ConditionData.HojoSimpleList; }
            set { this.ConditionData.HojoSimpleList = Attach(value, (s, e) => Fill(e, CPHojoFactory.Create().FindSimple(this.CallerId, new BEHojoCondition { ByCache = true }))); }
        }

        public CachedList<BEHojo> BEHojoList
        {
            get { return this.ConditionData.HojoList; }
            set { this.ConditionData.HojoList = Attach(value, (s, e) => Fill(e, CPHojoFactory.Create().Find(this.CallerId, new BEHojoCondition { ByCache = true }))); }
        }

        public CachedList<BETaxClass> BETaxClassList
        {
            get { return this.ConditionData.TaxClassList; }
            set { this.ConditionData.TaxClassList = Attach(value, (s, e) => Fill(e, CPTaxClassFactory.Create().Find(this.CallerId, new BETaxClassCondition()))); }
        }

        public CachedList<BERem> BERemList
        {
            get { return this.ConditionData.RemList; }
            set { this.ConditionData.RemList = Attach(value, (s, e) => Fill(e, CPRemFactory.Create().Find(this.CallerId, new BERemCondition()))); }
        }

        public CachedList<BELabel> BELabelList
        {
            get { return this.ConditionData.LabelList; }
            set { this.ConditionData.LabelList = Attach(value, (s, e) => Fill(e, CPLabelFactory.Create().Find(this.CallerId, new BELabelCondition(), false))); }
        }

        public CachedList<BEInTranName> BEInTranNameList
        {
            get { return this.ConditionData.InTranNameList; }
            set { this.ConditionData.InTranNameList = Attach(value, (s, e) => Fill(e, CPInTranNameFactory.Create().Find(this.CallerId, new BEInTranNameCondition(), false))); }
        }

        /// <summary>ユーザー（IsGetAllAreaUsers なら全員、でなければログオン ユーザー）</summary>
        public CachedList<BEAreaUser> BEAreaUserList
        {
            get { return m_BEAreaUserList; }
            set
            {
                // Unlike the other lists, this one is also kept in m_BEAreaUserList, and its
                // getter reads that field rather than ConditionData.
                m_BEAreaUserList = Attach(value, (s, e) =>
                {
                    var condition = new BEAreaUserCondition();
                    // IsGetAllAreaUsers is read when the list retrieves, not when it is assigned,
                    // so a later change affects the next retrieval.
                    if (!this.IsGetAllAreaUsers)
                    {
                        condition.UserId = this.ClientInfo.CallReceiver.LogOnUserId;
                        condition.UserIdOperator = WhereQueryOperator.Equal;
                    }
                    Fill(e, CPAreaUserFactory.Create().Find(this.CallerId, condition));
                });
                this.ConditionData.AreaUserList = m_BEAreaUserList;
            }
        }

        /// <summary>ログオン ユーザー（ユーザーの一覧から引きます。いなければ null）</summary>
        protected BEAreaUser GetLogOnUser
        {
            get
            {
                if (this.BEAreaUserList == null)
                {
                    return null;
                }
                string userId = this.ClientInfo.CallReceiver.LogOnUserId;
                // User IDs are compared under the receiver's Collation, not ordinally.
                return this.BEAreaUserList.Find(user => StringTool.Equals(user.UserId, userId, this.ClientInfo.CallReceiver.Collation));
            }
        }

        private static CachedList<T> Attach<T>(CachedList<T> list, EventHandler<CachedListEventArgs<T>> retrieve) where T : class
        {
            if (list != null)
            {
                // The handler is added to the list passed in; null passes through unchanged.
                list.Retrieve += retrieve;
            }
            return list;
        }

        private static void Fill<T>(CachedListEventArgs<T> e, BusinessEntityResult<List<T>> result) where T : class
        {
            // Result is always handed back. Items is set only when the status is not Error, so a
            // failed load leaves Items as it was.
            e.Result = result;
            if (result.Status != BusinessStatus.Error)
            {
                e.Items = result.Target;
            }
        }

        /// <summary>必ず読むマスタ: ユーザーの一覧を読みます（ログオン ユーザーを引くため）。</summary>
        protected override bool LoadMustMasters()
        {
            // Creates an empty list on the first load; assigning it through the setter attaches
            // the area-user loader before SyncFull runs.
            if (this.BEAreaUserList == null)
            {
                this.BEAreaUserList = new CachedList<BEAreaUser>();
            }
            BusinessResult result = this.BEAreaUserList.SyncFull();
            // An Error stops Load after the error box is shown through OnBusinessErrorOccurred.
            if (result.Status == BusinessStatus.Error)
            {
                this.OnBusinessErrorOccurred(result);
                return false;
            }
            return true;
        }

        #endregion

        #region 起動

        /// <summary>法人・マスタを読む前の準備です。続けてよければ true。</summary>
        protected virtual bool PreLoad()
        {
            return true;
        }

        /// <summary>法人・マスタを読んだ後の起動の処理です。続けてよければ true。</summary>
        protected virtual bool LoadCore()
        {
            return true;
        }

        /// <summary>起動時の読み込み: PreLoad、法人・マスタ、LoadCore の順です。</summary>
        public override bool Load()
        {
            if (!this.PreLoad())
            {
                return false;
            }
            if (!base.Load())
            {
                return false;
            }
            // Runs after the base load and before LoadCore, so LoadCore can already use
            // EDocUploadDataArea and EDocIntegrator.
            if (!this.LoadEDocUploadDataArea())
            {
                return false;
            }
            if (!this.LoadCore())
            {
                return false;
            }
            // The launch condition is applied only after LoadCore has finished.
            if (this.IsLaunchedByClient)
            {
                this.SetLaunchByClientCondition(this.ClientInfo.SourceProgramId, this.ClientInfo.InvocationState);
            }
            return true;
        }

        /// <summary>ほかの画面から起動されたか</summary>
        public bool IsLaunchedByClient
        {
            // A null ClientInfo counts as not launched by another screen.
            get { return this.ClientInfo != null && this.ClientInfo.IsLaunchedByClient; }
        }

        /// <summary>ほかの画面から起動されたとき、渡された条件を集計条件にします。</summary>
        /// <param name="sourceProgramId">起動した画面</param>
        /// <param name="launchState">渡された条件</param>
        protected virtual void SetLaunchByClientCondition(string sourceProgramId, object launchState)
        {
        }

        /// <summary>画面を閉じます。</summary>
        public void Close()
        {
            this.MainForm.Close();
        }

        #endregion

        #region 集計

        /// <summary>集計を始める前の表示ドキュメントの準備です。続けてよければ true。</summary>
        protected virtual bool PreparationViewDocument(IAccViewDocument viewDocument)
        {
            // The default only refuses a null view.
            return viewDocument != null;
        }

        /// <summary>集計の結果を表示ドキュメントに入れます（画面のスレッドで呼ばれます）。</summary>
        /// <param name="view">表示ドキュメント</param>
        /// <param name="resultBase">CallsBCCalculate の結果</param>
        /// <param name="state">集計を始めたときの条件</param>
        protected virtual void ReflectedViewDocument(IAccViewDocument view, BusinessResult resultBase, object state)
        {
            // Reflection reads a public Target property from whatever result type CallsBCCalculate
            // returned. A type without one adds nothing to the view.
            var property = resultBase.GetType().GetProperty("Target");
            if (property != null)
            {
                view.AddResultObject(property.GetValue(resultBase, null));
            }
        }

        /// <summary>
        /// 今の集計条件で集計して表示します。集計は作業スレッドでし、結果は画面のスレッドで表示ドキュメントに入れて完了を知らせます。
        /// </summary>
        public override void DisplayView(Form owner)
        {
            IAccViewDocument view = this.ViewDocument;
            // The view is reset, and the preparation hook can stop the run before any thread
            // starts.
            view.InitializeView();
            if (!this.PreparationViewDocument(view))
            {
                return;
            }
            view.BeginCreateReport();
            // A clone goes to the worker and later to ReflectedViewDocument as state, instead of
            // the live Condition.
            BEAccCondition condition = this.Condition.Clone();
            // Each run takes a new number. For example, run 1 starts and then run 2 starts; when
            // run 1 returns it sees 1 ≠ 2 and is dropped.
            int count = Interlocked.Increment(ref m_CalculateCount);
            var thread = new Thread(() =>
            {
                BusinessResult result = null;
                // The delegate always returns true, so done is false only when CalclateScope
                // itself reports false.
                bool done = this.CalclateScope(() =>
                {
                    result = this.CallsBCCalculate(condition);
                    return true;
                });
                // Hands control to the form's thread before the count check and before the view is
                // touched.
                this.Invoke(() =>
                {
                    if (count != m_CalculateCount)
                    {
                        return;
                    }
                    // Any failure (scope false, no result or an Error status) completes the view
                    // with true. The error box appears only when a result exists.
                    if (!done || result == null || result.Status == BusinessStatus.Error)
                    {
                        if (result != null)
                        {
                            this.OnBusinessErrorOccurred(result);
                        }
                        view.Complete(true);
                        return;
                    }
                    this.ReflectedViewDocument(view, result, condition);
                    view.Complete(false);
                });
            }) { IsBackground = true };
            thread.Start();
        }

        /// <summary>実行中の集計を取り消します（結果は表示しません）。</summary>
        public override void CancelView()
        {
            // Bumping the count makes a running calculation fail the check when it returns. The
            // thread itself keeps running to the end.
            Interlocked.Increment(ref m_CalculateCount);
            // Reads the field rather than ViewDocument, so cancelling never creates a view. Only a
            // view still in CreateReport is completed.
            if (m_ViewDocument != null && m_ViewDocument.State == ViewDocumentState.CreateReport)
            {
                m_ViewDocument.Complete(true);
            }
        }

        #endregion

        /// <summary>業務エラーを画面に表示します。</summary>
        protected void OnBusinessErrorOccurred(BusinessResult result)
        {
            // Routed through Invoke so the worker thread can call it.
            this.Invoke(() => TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption));
        }

        /// <summary>読み終えたマスタを使う処理をします（マスタを読み終えていればすぐに）。</summary>
        internal void RunMasterCompletedAcion(Action action)
        {
            this.MasterCompletedAcion(action);
        }

        private void Invoke(Action action)
        {
            Form form = this.MainForm;
            // Runs inline when there is no form, when its handle is not yet created, or when the
            // caller is already on its thread. Otherwise form.Invoke blocks until the action
            // finishes there.
            if (form != null && form.IsHandleCreated && form.InvokeRequired)
            {
                form.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
