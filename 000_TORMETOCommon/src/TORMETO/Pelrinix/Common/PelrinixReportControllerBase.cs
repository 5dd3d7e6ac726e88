/*
 * Base controller for a report: it loads stored print conditions per title, runs the calculation
 * for the view, and drives file output through the output engine. Load must run first. It reads
 * system info, builds the column settings, and calls InitializeConditionData, which fills
 * ConditionCollection and its snapshot OldConditionCollection, before preparing the output
 * condition. DisplayView and OutputToFile both work on a worker state holding clones of the
 * selected condition and the output condition, and call the report's overrides to calculate and
 * render. Closing saves each condition under its index together with the column widths, and the
 * next Load reads them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票のコントローラーの基本クラスです。印刷条件の読み込みと保存、画面表示の計算、出力エンジンでの出力を行います。
    /// </summary>
    /// <typeparam name="T">印刷条件の型</typeparam>
    public abstract partial class PelrinixReportControllerBase<T> : PelrinixOutputControllerBase, IPelrinixReportController
        where T : BEPelrinixConditionBase, new()
    {
        #region 出力の状態情報

        /// <summary>
        /// 画面表示・出力１回分の状態（条件、出力条件、表示用ドキュメント、取消）です。
        /// </summary>
        public partial class OutputWorkerStateBase
        {
            /// <summary>コンストラクタ。表示用ドキュメントを作ります。</summary>
            public OutputWorkerStateBase(T condition, OutputConditionEx outputCondition)
            {
                // The constructor calls the virtual CreateViewDocument, so an override runs before
                // a derived state class's own constructor body and cannot rely on fields that body
                // sets.
                this.Condition = condition;
                this.OutputCondition = outputCondition;
                this.ViewDocument = this.CreateViewDocument();
            }

            /// <summary>印刷条件</summary>
            public T Condition { get; private set; }

            /// <summary>出力条件</summary>
            public OutputConditionEx OutputCondition { get; private set; }

            /// <summary>表示用ドキュメント（画面表示のない帳票では null）</summary>
            public IViewDocument ViewDocument { get; set; }

            /// <summary>取り消すなら true</summary>
            public bool Cancel { get; set; }

            /// <summary>出力中の出力エンジン（出力のときだけ）</summary>
            public OutputEngine OutputEngine { get; set; }

            /// <summary>出力できなかったときの業務エラー（呼び出し元が表示します）</summary>
            public BusinessResult ErrorInfo { get; set; }

            /// <summary>表示用ドキュメントを作ります。画面表示のない帳票では null です。</summary>
            protected virtual IViewDocument CreateViewDocument()
            {
                return null;
            }
        }

        #endregion

        #region フィールド

        /// <summary>印刷条件画面</summary>
        protected PelrinixReportConditionDialogBase m_ConditionDialog;

        /// <summary>出力項目の選択画面</summary>
        protected PelrinixItemSelectDialog m_ItemSelectDialog;

        /// <summary>
        /// Backing field for TitleNo; the setter also pads ConditionCollection.
        /// </summary>
        private short m_TitleNo;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メイン画面</param>
        /// <param name="container">コンポーネント定義（メイン画面と一緒に破棄されます）</param>
        protected PelrinixReportControllerBase(Form mainForm, IContainer container)
        {
            // Registering with the container ties the controller's disposal to it; a null
            // container skips registration.
            this.MainForm = mainForm;
            if (container != null)
            {
                container.Add(this);
            }
        }

        #endregion

        #region プロパティ

        /// <summary>メイン画面</summary>
        public Form MainForm { get; private set; }

        /// <summary>起動情報（ランチャーがメイン画面に渡したもの）</summary>
        public ClientProcessInfo ClientInfo
        {
            get
            {
                // A new ClientProcessInfo is built on every access; when the main form is not an
                // IClientProcess, an empty one is returned, so CallerId and ProgramId then hold
                // its defaults.
                IClientProcess process = this.MainForm as IClientProcess;
                if (process == null)
                {
                    return new ClientProcessInfo();
                }
                return new ClientProcessInfo()
                {
                    ClientGuid = process.ClientGuid,
                    ProgramId = process.ProgramId,
                    CallerId = process.CallerId,
                    CallReceiver = process.CallReceiver,
                };
            }
        }

        /// <summary>起動情報</summary>
        public ClientProcessInfo ClientProcessInfo
        {
            get { return this.ClientInfo; }
        }

        /// <summary>呼出元ID</summary>
        public string CallerId
        {
            get { return this.ClientInfo.CallerId; }
        }

        /// <summary>プログラムID</summary>
        public string ProgramId
        {
            get { return this.ClientInfo.ProgramId; }
        }

        /// <summary>画面の見出し（メッセージボックスの見出し）</summary>
        public string Caption
        {
            // The caption is also the message box title, the default file name and the title given
            // to unnamed conditions.
            get { return this.MainForm != null ? this.MainForm.Text : string.Empty; }
        }

        /// <summary>画面の見出し（Caption と同じ。メッセージボックスの見出しに使います）</summary>
        public string Title
        {
            get { return this.Caption; }
        }

        /// <summary>印刷条件（タイトルごと）</summary>
        public List<T> ConditionCollection { get; protected set; }

        /// <summary>読み込んだときの印刷条件</summary>
        public List<T> OldConditionCollection { get; protected set; }

        /// <summary>
        /// 選んでいるタイトルの番号（ConditionCollection の添字）。まだない番号を選ぶと、先頭の条件の複製を加えます。
        /// </summary>
        public short TitleNo
        {
            get
            {
                return this.m_TitleNo;
            }
            set
            {
                this.m_TitleNo = value;
                // Pads with clones of the first condition until the index exists; for example,
                // with two conditions and value 4, three clones are added to make five. Nothing is
                // added when the list is null or empty.
                while (this.ConditionCollection != null && this.ConditionCollection.Count > 0 && this.ConditionCollection.Count <= value)
                {
                    this.ConditionCollection.Add((T)this.ConditionCollection[0].CloneBySerializer());
                }
            }
        }

        /// <summary>選んでいるタイトルの印刷条件</summary>
        public T CurrentCondition
        {
            // Needs a loaded ConditionCollection and a TitleNo inside it; otherwise the list
            // access throws.
            get { return this.ConditionCollection[this.TitleNo]; }
        }

        /// <summary>選んでいるタイトルの印刷条件（条件画面の共通の欄が読み書きします）</summary>
        BEPelrinixConditionBase IPelrinixReportController.CurrentConditionEntity
        {
            get { return this.CurrentCondition; }
        }

        /// <summary>出力条件</summary>
        public OutputConditionEx OutputCondition { get; protected set; }

        /// <summary>キー１項目の種類</summary>
        public List<KomokuID> Key1IDList { get; private set; }

        /// <summary>キー２項目の種類</summary>
        public List<KomokuID> Key2IDList { get; private set; }

        /// <summary>キー３項目の種類</summary>
        public List<KomokuID> Key3IDList { get; private set; }

        /// <summary>出力範囲項目の種類</summary>
        public List<KomokuID> OutputRangeIDList { get; private set; }

        /// <summary>画面の列（集計項目）</summary>
        public List<KomokuItem> KomokuColumnList { get; private set; }

        /// <summary>画面表示中の状態</summary>
        protected OutputWorkerStateBase DisplayViewState { get; set; }

        /// <summary>画面に表示しているドキュメント</summary>
        public IViewDocument ViewDocument
        {
            // Null until DisplayView first runs, and also null when the report's state creates no
            // view document.
            get { return this.DisplayViewState != null ? this.DisplayViewState.ViewDocument : null; }
        }


        #endregion

        #region 読み込み・終了

        /// <summary>
        /// システム管理情報と保存された印刷条件を読み込み、項目の種類と出力条件を用意します。
        /// </summary>
        /// <returns>読み込めたら true</returns>
        public virtual bool Load()
        {
            // SysInfo must be set before InitializeConditionData, because CreateConditionList
            // copies it into every condition.
            BusinessEntityResult<BESysInfo> sysInfo = CPSysInfoFactory.Create().Get(this.CallerId);
            if (sysInfo.Status != BusinessStatus.Ok)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, sysInfo);
                return false;
            }
            this.SysInfo = sysInfo.Target;

            // 画面の列は印刷条件を読む前に、保存した幅（なければ既定の幅）で用意します（帳票の InitializeConditionData が列の幅を整えます）。
            this.KomokuColumnList = this.ConditionDataFile.GetKomokuItemCollection(this.SysInfo, this.GetKomokuColumnList());
            // A failure has already been shown by InitializeConditionData, so Load only stops with
            // false.
            if (!this.InitializeConditionData())
            {
                return false;
            }

            this.Key1IDList = this.GetKey1IDList();
            this.Key2IDList = this.GetKey2IDList();
            this.Key3IDList = this.GetKey3IDList();
            this.OutputRangeIDList = this.GetOutputRangeIDList();

            // A fresh output condition is created on every Load and then adjusted by the report
            // through SetOutputCondition.
            this.OutputCondition = new BEPelrinixOutputCondition();
            this.SetOutputCondition(this.OutputCondition);
            return true;
        }

        /// <summary>
        /// 終了の前に印刷条件と、画面が項目に戻した列の幅（ツリーの幅も）を保存します。
        /// </summary>
        /// <returns>終了してよければ true</returns>
        public virtual bool Closing()
        {
            // The view is cleared first, then the conditions and the column widths are saved; the
            // method always returns true.
            this.ClearViewOnClosing();
            if (this.ConditionCollection != null)
            {
                this.SaveConditionOnClosing();
            }
            if (this.KomokuColumnList != null)
            {
                this.ConditionDataFile.SetKomokuItemCollection(this.KomokuColumnList);
            }
            return true;
        }

        /// <summary>
        /// 印刷条件を保存します。
        /// </summary>
        protected virtual void SaveConditionOnClosing()
        {
            // Each condition is stored with its list index as ConditionNo, which
            // CreateConditionList sorts by when reading back, so title order survives a save and a
            // reload.
            List<BEAMC> amcList = new List<BEAMC>();
            for (int i = 0; i < this.ConditionCollection.Count; i++)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, this.ConditionCollection[i]);
                    amcList.Add(new BEAMC() { ProgramId = this.ProgramId, ConditionNo = i, Data = stream.ToArray() });
                }
            }
            this.SaveAMC(amcList);
        }

        /// <summary>
        /// 保存された印刷条件から印刷条件を作ります。保存がないか読めないものは新しい条件にします。
        /// どの条件にも今のシステム管理情報とプログラムIDを入れます。
        /// </summary>
        protected virtual List<T> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<T> conditions = new List<T>();
            // Rows are sorted by ConditionNo, so list order follows the stored numbers, not the
            // order in which the rows arrived.
            foreach (BEAMC amc in amcCollection.OrderBy(a => a.ConditionNo))
            {
                T condition = null;
                if (amc.Data != null && amc.Data.Length > 0)
                {
                    try
                    {
                        using (MemoryStream stream = new MemoryStream(amc.Data))
                        {
                            // Data that deserializes to another type becomes null through as, and
                            // a SerializationException is swallowed; either way the slot gets a
                            // new condition, while other exceptions propagate.
                            condition = new BinaryFormatter().Deserialize(stream) as T;
                        }
                    }
                    catch (System.Runtime.Serialization.SerializationException)
                    {
                        condition = null;
                    }
                }
                conditions.Add(condition ?? new T());
            }
            // 帳票がいつも持つ組の数（少なくとも１つ）になるまで、新しい条件で補います。
            for (int count = new T().ConditionSetCount; conditions.Count == 0 || conditions.Count < count; )
            {
                conditions.Add(new T());
            }
            for (int index = 0; index < conditions.Count; index++)
            {
                // Every condition, restored or new, gets the current system info, replacing any
                // serialized one.
                conditions[index].SysInfo = this.SysInfo;
                // 条件の ProgramKey は、メニューのプログラムID（５桁）に条件の番号を２桁で付けたもの（先頭は「01」）です。番号まで持つID（７桁）はそのままです。
                conditions[index].ProgramKey = this.ProgramId?.Length == 5 ? this.ProgramId + (index + 1).ToString("00") : this.ProgramId;
                if (string.IsNullOrEmpty(conditions[index].Title))
                {
                    // 名前のない印刷条件（新しいデータ領域）は、画面と帳票の見出しに出す帳票の名前（メニューの名前）で呼びます。
                    conditions[index].Title = this.Caption;
                }
            }
            return conditions;
        }

        /// <summary>
        /// 保存された印刷条件を読み込んで画面用に整えます（帳票はこれを呼ぶ前に、読み込みが使う自分の状態を決めておけます）。
        /// </summary>
        /// <returns>続けてよければ true</returns>
        protected virtual bool InitializeConditionData()
        {
            // Reads through the report's GetAMC; a failed read is shown and stops loading.
            BusinessEntityResult<List<BEAMC>> amc = this.GetAMC();
            if (amc.Status != BusinessStatus.Ok)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, amc);
                return false;
            }
            // A null Target is treated as no stored rows, which still yields one new condition.
            this.ConditionCollection = this.CreateConditionList(amc.Target ?? new List<BEAMC>());
            // 印刷条件を自分で作る帳票（得意先元帳など）の条件にも、システム管理情報を持たせます。
            foreach (T condition in this.ConditionCollection.Where(c => c.SysInfo == null))
            {
                condition.SysInfo = this.SysInfo;
            }
            // The snapshot is a list of clones, so edits to the live conditions leave it as loaded
            // until CloneCurrentCondition replaces an entry.
            this.OldConditionCollection = this.ConditionCollection.Select(c => (T)c.CloneBySerializer()).ToList();
            return this.ConditionCollection.Count > 0;
        }

        /// <summary>
        /// 読み込んだときの印刷条件に戻します。
        /// </summary>
        public virtual void DataPrev()
        {
            // Copies by index up to the shorter list, so titles added after loading by the TitleNo
            // setter keep their current values.
            for (int index = 0; index < this.OldConditionCollection.Count && index < this.ConditionCollection.Count; ++index)
            {
                this.OldConditionCollection[index].CopyTo(this.ConditionCollection[index]);
            }
        }

        /// <summary>保存された印刷条件を読みます。</summary>
        protected abstract BusinessEntityResult<List<BEAMC>> GetAMC();

        /// <summary>印刷条件を保存します。</summary>
        protected abstract void SaveAMC(List<BEAMC> amcList);

        /// <summary>出力条件を帳票に合わせます。</summary>
        protected virtual void SetOutputCondition(OutputConditionEx OutputCondition)
        {
        }

        /// <summary>キー１項目の種類</summary>
        protected virtual List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>キー２項目の種類</summary>
        protected virtual List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>キー３項目の種類</summary>
        protected virtual List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>出力範囲項目の種類</summary>
        protected virtual List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>画面の列（集計項目）</summary>
        protected virtual List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>();
        }

        #endregion

        #region 画面表示

        /// <summary>
        /// 印刷条件画面を開き、OK なら画面表示の計算をします。
        /// </summary>
        public virtual void ShowConditionDialog(Form parent)
        {
            // 条件画面を持たない照会（画面の上の欄で条件を受けるもの）は、開くものがなく、印刷条件を画面に表示するだけです。
            if (this.m_ConditionDialog == null)
            {
                this.ShowConditionOnMainForm();
                return;
            }
            // The dialog's load-on-start option starts from the current condition and is written
            // back only on OK, so cancelling discards a change to it.
            this.m_ConditionDialog.LoadOnInit = this.CurrentCondition.LoadOnInit;
            if (this.m_ConditionDialog.ShowDialog(parent) == DialogResult.OK)
            {
                this.CurrentCondition.LoadOnInit = this.m_ConditionDialog.LoadOnInit;
                this.ShowConditionOnMainForm();
                this.DisplayView();
            }
        }

        /// <summary>
        /// 選んだ印刷条件をメイン画面に表示します。計算の前に呼びます（画面は条件に合わせて表を作り直し、古い結果を捨てます）。
        /// </summary>
        private void ShowConditionOnMainForm()
        {
            PelrinixReportViewFormBase viewForm = this.MainForm as PelrinixReportViewFormBase;
            if (viewForm != null)
            {
                viewForm.ShowConditionQuietly();
            }
        }

        /// <summary>
        /// 起動したときの表示です。印刷条件が「すぐに計算する」なら計算し、でなければ印刷条件画面を開きます。
        /// </summary>
        public virtual void ShowInitialView(Form parent)
        {
            // With load-on-start set, the condition dialog is skipped and the view is calculated
            // at once.
            if (this.CurrentCondition.LoadOnInit)
            {
                this.ShowConditionOnMainForm();
                this.DisplayView();
            }
            else
            {
                this.ShowConditionDialog(parent);
                PelrinixReportViewFormBase viewForm = this.MainForm as PelrinixReportViewFormBase;
                // DialogResult is read after ShowConditionDialog returns; when there is no
                // condition dialog, nothing is calculated and the form is not notified either.
                if (viewForm != null && this.m_ConditionDialog != null && this.m_ConditionDialog.DialogResult != DialogResult.OK)
                {
                    // 印刷条件画面をキャンセルすれば計算しません。表示する行がないので、計算して表示するまで印刷・PDF は使えません。
                    viewForm.NotifyViewNotShown();
                }
            }
        }

        /// <summary>
        /// 出力項目の選択画面を開きます。
        /// </summary>
        public virtual DialogResult ShowItemSelectDialog(Form parent)
        {
            // The derived controller must have set m_ItemSelectDialog, otherwise this call throws
            // a NullReferenceException.
            return this.m_ItemSelectDialog.ShowDialog(parent);
        }

        /// <summary>
        /// 選んでいる印刷条件で計算し、結果を表示用ドキュメントに入れて、メイン画面に知らせます。
        /// </summary>
        public virtual void DisplayView()
        {
            // The state holds clones, so edits to the condition after this point do not change
            // what DisplayViewState records; IsConditionChanged relies on that.
            OutputWorkerStateBase state = this.CreateDisplayViewState((T)this.CurrentCondition.CloneBySerializer(), this.OutputCondition.CloneEx());
            // Stored before calculating, so ViewDocument points at the new state during the run,
            // and a failed run still replaces the previous state.
            this.DisplayViewState = state;
            PelrinixReportViewFormBase startingForm = this.MainForm as PelrinixReportViewFormBase;
            if (startingForm != null)
            {
                // 前の計算の表示（行・ツリー・件数）を消してから計算します（新しい結果で作り直し、最初の項目を選び直します）。
                startingForm.NotifyViewStarting();
            }
            // Reports without a view document skip both the initialisation and the cancel flag
            // below.
            if (state.ViewDocument != null)
            {
                state.ViewDocument.InitializeView();
            }
            // The worker may set state.Cancel, for example on a calculation error, and that flag
            // decides the notifications that follow.
            this.DisplayViewWorker(state);
            if (state.ViewDocument != null)
            {
                state.ViewDocument.Canceled = state.Cancel;
            }
            PelrinixReportViewFormBase viewForm = this.MainForm as PelrinixReportViewFormBase;
            if (viewForm != null)
            {
                if (!state.Cancel)
                {
                    // 計算した件数（とツリーの項目）を表示してから、計算の終わりを知らせます。
                    viewForm.NotifyRowCount();
                }
                // Completion is reported whether or not the run was cancelled; only the row count
                // is skipped on cancel.
                viewForm.NotifyViewCompleted(state.Cancel, state.ViewDocument);
            }
        }

        /// <summary>
        /// 画面表示の計算をします。計算が失敗したら取り消して、メイン画面にエラーを表示させます。
        /// </summary>
        protected virtual void DisplayViewWorker(object state)
        {
            // The state arrives as object and must be an OutputWorkerStateBase, otherwise the cast
            // throws an InvalidCastException.
            OutputWorkerStateBase workerState = (OutputWorkerStateBase)state;
            // A state that is already cancelled is not calculated at all.
            if (workerState.Cancel)
            {
                return;
            }
            BusinessResult result = this.CalculateOutput(workerState.Condition);
            if (result.Status != BusinessStatus.Ok)
            {
                // Marks the run cancelled so DisplayView skips the row count and reports a
                // cancelled completion; the view form shows the error itself.
                workerState.Cancel = true;
                PelrinixReportViewFormBase viewForm = this.MainForm as PelrinixReportViewFormBase;
                if (viewForm != null)
                {
                    viewForm.NotifyConstraintError(result);
                }
                return;
            }
            this.ReflectedViewDocument(workerState.ViewDocument, result, workerState);
        }

        /// <summary>出力の状態情報を作ります。</summary>
        protected abstract OutputWorkerStateBase CreateDisplayViewState(T condition, OutputConditionEx outputCondition);

        /// <summary>画面表示の計算をします。画面表示のない帳票では何も計算しません。</summary>
        protected virtual BusinessResult CalculateOutput(T condition)
        {
            // Reports that show rows override this; DisplayView and ExportExcel both get their
            // rows from it.
            return new BusinessResult();
        }

        /// <summary>
        /// 計算結果を表示用ドキュメントに入れます。既定では結果の Target を渡します。
        /// </summary>
        protected virtual void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            if (view == null)
            {
                return;
            }
            // Rows are taken by reflection from a public property named Target on the result's
            // runtime type; a result type with no such property adds nothing to the view.
            System.Reflection.PropertyInfo target = resultBase.GetType().GetProperty("Target");
            if (target != null)
            {
                view.AddResult(target.GetValue(resultBase, null));
            }
        }

        #endregion

        #region 出力

        /// <summary>
        /// 出力します（出力条件は OutputCondition のもの）。
        /// </summary>
        public virtual void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // The simple dialog may replace type or be cancelled; a cancel ends here with
            // OutputCancel set.
            if (!this.SelectFormOutputMethod(parent, ref type))
            {
                return;
            }
            // Excel and text output bypass ExecuteSelectedOutput, so PrepareOutputCondition is not
            // called for them.
            if (type == OutputMethodType.ExcelFile)
            {
                this.ExportExcel(parent);
                return;
            }
            if (type == OutputMethodType.TextFile)
            {
                this.CreateTextFile(parent);
                return;
            }
            this.ExecuteSelectedOutput(parent, type);
        }

        /// <summary>
        /// 出力エンジンを用意して帳票を出力します。プレビューは一時ファイルの PDF を開き、PDF はファイルを選んで保存します。
        /// </summary>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            string path;
            // Only PDF output asks for a path; every other method writes a temporary PDF named by
            // program ID, an underscore and the GUID's 32 hex digits in N format, for example
            // ABCDE_ followed by those digits and .pdf.
            if (methodType == OutputMethodType.PdfFile)
            {
                using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "PDF ファイル (*.pdf)|*.pdf", FileName = this.Caption + ".pdf" })
                {
                    if (dialog.ShowDialog(parent) != DialogResult.OK)
                    {
                        return;
                    }
                    path = dialog.FileName;
                }
            }
            else
            {
                path = Path.Combine(Path.GetTempPath(), this.ProgramId + "_" + Guid.NewGuid().ToString("N") + ".pdf");
            }

            // Business errors, including refusals recorded during output, come back as a failed
            // result and are shown here.
            BusinessEntityResult<BEOutput> result = this.OutputToFile(path);
            if (result.Status != BusinessStatus.Ok)
            {
                TormetoBusinessErrorBox.Show(parent, result);
                return;
            }
            // When there is no data, only an information message is shown and no file is opened.
            if (!result.Target.ExistData)
            {
                TormetoMessageBox.ShowInformation(parent, "対象データがありません。", this.Caption);
                return;
            }
            // For every method other than PDF, the temporary file is started through the shell; a
            // Win32Exception from that start becomes a warning that shows the path.
            if (methodType != OutputMethodType.PdfFile)
            {
                try
                {
                    System.Diagnostics.Process.Start(path);
                }
                catch (Win32Exception)
                {
                    TormetoMessageBox.ShowExclamation(parent, "出力したファイルを開くプログラムがありません。\n" + path, this.Caption);
                }
            }
        }

        /// <summary>
        /// 選んでいる印刷条件の帳票を PDF ファイルに出力します。
        /// </summary>
        /// <param name="path">出力先</param>
        /// <returns>出力の結果</returns>
        public BusinessEntityResult<BEOutput> OutputToFile(string path)
        {
            // Works on cloned conditions like DisplayView, so output does not change the displayed
            // state.
            OutputWorkerStateBase state = this.CreateDisplayViewState((T)this.CurrentCondition.CloneBySerializer(), this.OutputCondition.CloneEx());
            OutputEngine engine = new OutputEngine(this.Caption);
            engine.DocumentHeader = new OutputDocumentHeader()
            {
                FilePath = path,
                CompanyName = this.SysInfo.CompanyName,
                KoyomiMode = this.DocumentHeader.KoyomiMode,
                CompanyNameVisible = state.OutputCondition.CompanyNameEnabled,
                PageVisible = state.OutputCondition.OtherOutputCondition.IsPageNum,
                PrintDateVisible = state.OutputCondition.OtherOutputCondition.IsOutputDate,
                PrintUserInfoVisible = state.OutputCondition.OtherOutputCondition.IsOutputUser,
            };
            // The dialog gets the same header object as the engine, so the destination path and
            // header switches are visible through the dialog.
            this.OutputConditionDialog.DocumentHeader = engine.DocumentHeader;
            engine.DesignLayout = this.GetOutputDesignLayout();
            // Monochrome is the inverse of the output condition's colour option.
            engine.DesignLayout.Monochrome = !state.OutputCondition.ColorMode;
            engine.PrintSettings = new PdfCondition();
            TakeLayoutPaper(engine.PrintSettings, engine.DesignLayout);
            // Uses the same invisible-type list as the Excel export; a null list from an override
            // is treated as empty.
            engine.InvisibleTypeNames.AddRange(this.GetInvisibleTypeList() ?? new List<string>());
            engine.Document = this.GetOutputDocument(state.OutputCondition);
            engine.Document.Header = this.SetOutputHeader(state.Condition);
            this.SetColor(engine);

            // The engine is stored on the state before the helper runs, so the report's
            // ExecuteOutputHelper can reach it through the state as well as through the argument.
            state.OutputEngine = engine;
            engine.PrepareDocument();
            this.ExecuteOutputHelper(new WaitContext(null), state, engine);
            if (state.ErrorInfo != null)
            {
                // 計算が断った（キー・出力範囲の項目など）ときは、出力を取り消してその断りを返します（テキスト出力と同じです）。
                engine.Cancel = true;
                engine.FinalizeDocument();
                BusinessEntityResult<BEOutput> error = new BusinessEntityResult<BEOutput>() { Target = new BEOutput() };
                error.SetErrorInfo(state.ErrorInfo.ErrorCode, state.ErrorInfo.ErrorMessage);
                return error;
            }
            // Otherwise the engine's own result, including its ExistData flag, decides what
            // ExecuteOutput shows.
            return engine.FinalizeDocument();
        }

        /// <summary>出力エンジンに帳票のデータを渡して出力します。</summary>
        protected abstract void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine);

        /// <summary>出力ドキュメントを作ります。</summary>
        protected abstract OutputDocument GetOutputDocument(OutputConditionEx OutputCondition);

        /// <summary>帳票の見栄え情報（印刷用）を作ります。</summary>
        protected abstract OutputDesignLayout GetOutputDesignLayout();

        /// <summary>帳票の見栄え情報（Excel 用）を作ります。</summary>
        protected abstract OutputDesignLayout GetOutputDesignLayoutExcel();

        /// <summary>罫線と文字の色を出力エンジンの見栄え情報に入れます。</summary>
        protected virtual void SetColor(OutputEngine outputEngine)
        {
        }

        /// <summary>印字しない書式の一覧</summary>
        protected virtual List<string> GetInvisibleTypeList()
        {
            // The default list is empty, so no item is dropped from printing or from the Excel
            // export.
            return new List<string>();
        }

        /// <summary>電子保存のときの摘要</summary>
        protected virtual string MakeEDocSummary(T condition)
        {
            // The default summary for stored PDFs is the screen caption.
            return this.Caption;
        }

        #endregion
    }
}
