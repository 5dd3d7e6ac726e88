/*
 * Runs the output flow for output screens and links it to electronic document storage.
 * ShowOutputConditionDialog binds the condition and shows the dialog. For printer, preview or
 * screen output, it first points the document at a new temporary PDF, which AddOutputTask opens
 * once the progress dialog closes successfully. Derived classes do the actual output in
 * ExecuteOutput. The code also checks permissions, edits print settings, writes operation logs,
 * loads output designs, and lazily reads the eDOC settings that PdfUpload uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.ClientProxy;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class AccOutputControllerBase
    {
        /// <summary>
        /// Caches that the eDOC properties fill on first access. A null read is not cached, so it
        /// is retried on the next access.
        /// </summary>
        private BEEDocUploadDataArea m_EDocUploadDataArea;
        private BEEDocUploadSetting m_EDocUploadSetting;
        private EDocIntegrator m_EDocIntegrator;

        #region 出力

        /// <summary>出力条件画面を出し、選んだ方法で出力します（出力は派生クラスの ExecuteOutput）。</summary>
        /// <param name="parent">親画面</param>
        /// <param name="methodType">出力方法の初期値</param>
        public virtual void ShowOutputConditionDialog(Form parent, OutputMethodType methodType)
        {
            TormetoOutputConditionDialog dialog = this.OutputConditionDialog;
            if (dialog == null)
            {
                return;
            }
            AccOutputConditionDialogBase accDialog = dialog as AccOutputConditionDialogBase;
            if (accDialog != null)
            {
                // Only a dialog derived from AccOutputConditionDialogBase is bound to
                // OutputCondition. Other dialogs are shown without this binding.
                accDialog.BindingEntity = this.OutputCondition;
            }
            this.OutputCondition.OutputMethodType = methodType;
            if (dialog.ShowDialog(parent) != DialogResult.OK)
            {
                return;
            }
            // 印刷・プレビューは出力エンジンがこの出力の一時ファイルに PDF を描き、出力が終わったら開きます（AddOutputTask）。
            // 出力先のファイルはこの出力のものなので、後の出力（画面のプレビューも）には残しません。
            OutputMethodType type = dialog.SelectedOutputMethodType;
            if (type == OutputMethodType.Printer || type == OutputMethodType.PreviewDialog || type == OutputMethodType.Screen)
            {
                // The file name is ProgramId, an underscore and a GUID in format "N" (32 hex
                // digits, no hyphens), for example ABC_ followed by 32 hex digits and .pdf in the
                // temporary folder. Separate outputs therefore do not share a file.
                m_PrintFilePath = Path.Combine(Path.GetTempPath(), this.ClientInfo.ProgramId + "_" + Guid.NewGuid().ToString("N") + ".pdf");
                dialog.DocumentHeader.FilePath = m_PrintFilePath;
            }
            // An AddOutputTask call made during ExecuteOutput sees the path only while this field
            // is set. Once ExecuteOutput returns, both the field and the header path are cleared.
            this.ExecuteOutput(parent, type);
            m_PrintFilePath = null;
            dialog.DocumentHeader.FilePath = string.Empty;
        }

        private string m_PrintFilePath;

        /// <summary>
        /// 出力の処理（進捗画面）の結果を知らせ、出力条件画面で選んだ印刷・プレビューなら、処理が終わったときに描いた PDF を開きます
        /// （開くプログラムがなければその旨を表示します）。
        /// </summary>
        protected new void AddOutputTask(WaitDialog waitDialog)
        {
            // The path is copied into a local before the handler is attached. The handler runs
            // when the dialog closes, and by then the field may already have been cleared.
            string path = m_PrintFilePath;
            if (path != null)
            {
                waitDialog.FormClosed += (sender, e) =>
                {
                    // The PDF is opened only on OK with no exception and no error message in the
                    // context. A null context counts as no error.
                    if (waitDialog.DialogResult == DialogResult.OK && waitDialog.Exception == null
                        && (waitDialog.Context == null || string.IsNullOrEmpty(waitDialog.Context.ErrorMessage)))
                    {
                        new OutputEngine(this.Caption) { DocumentHeader = new OutputDocumentHeader { FilePath = path } }.ShowPreviewDailog(this.MainForm);
                    }
                };
            }
            // Because this method is declared with new, code that calls AddOutputTask through the
            // base type skips the preview hook.
            base.AddOutputTask(waitDialog);
        }

        /// <summary>出力方法を与えて出力します。出力する画面のコントローラが書き換えます。</summary>
        /// <param name="parent">親画面</param>
        /// <param name="methodType">出力方法</param>
        protected virtual void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
        }

        #endregion

        #region 権限・印刷の設定・操作ログ

        /// <summary>ログオン利用者にこのプログラムでの権限 permType があるなら true</summary>
        /// <param name="permType">権限の種類（AccPermTypes）</param>
        public bool HasPermission(string permType)
        {
            // A null ClientInfo gives false rather than an exception.
            return this.ClientInfo != null && this.ClientInfo.HasPermission(permType);
        }

        /// <summary>印刷の設定画面を出します（用紙の向き・余白など。出力に使います）。</summary>
        /// <param name="owner">親画面</param>
        public void ShowPrintSettingsDialog(IWin32Window owner)
        {
            // If PrintCondition is not the concrete PrintCondition type, it is replaced by one
            // that keeps only the paper direction and paper kind, so the dialog always edits an
            // object of that type. The dialog's result is not checked.
            PrintCondition condition = this.PrintCondition as PrintCondition;
            if (condition == null)
            {
                condition = new PrintCondition { PaperDirection = this.PrintCondition.PaperDirection, PaperKind = this.PrintCondition.PaperKind };
                this.PrintCondition = condition;
            }
            using (var dialog = new TormetoPrintSettingsDialog { PrintCondition = condition })
            {
                dialog.ShowDialog(owner);
            }
        }

        /// <summary>出力したことを操作ログに書きます。</summary>
        /// <param name="methodType">出力方法</param>
        protected void WriteOpelationLog(OutputMethodType methodType)
        {
            AccOperationLog.Write(this.CallerId, new BEOperationLog
            {
                Type = OperationLogType.Print,
                Summary = this.Caption + "を出力",
            });
        }

        /// <summary>プレビューから印刷したとき、操作ログに書きます（AccOutputDocument.PrintFromPreview のハンドラ）。</summary>
        protected void PrintFromPreview(object sender, EventArgs e)
        {
            this.WriteOpelationLog(OutputMethodType.Printer);
        }

        #endregion

        #region 出力設計書

        /// <summary>出力設計書の一覧を読みます（BEOutputDesignList.Retrieve のハンドラ。このプログラムの設計書）。</summary>
        protected void BEOutputDesign_Retrieve(object sender, CachedListEventArgs<BECommonOutputDesignCatalog> e)
        {
            BusinessEntityResult<List<BECommonOutputDesignCatalog>> result = CPCommonOutputDesignFactory.Create().Find(
                this.CallerId, new BECommonOutputDesignCondition { ProgramId = this.ClientInfo.ProgramId });
            // Result is set in every case, but Items only when the status is not Error. On
            // failure, Items keeps its previous value.
            e.Result = result;
            if (result.Status != BusinessStatus.Error)
            {
                e.Items = result.Target;
            }
        }

        /// <summary>表示名が displayName の出力設計書です（出力設計書の一覧から）。</summary>
        /// <param name="displayName">出力設計書の表示名</param>
        protected List<BECommonOutputDesignCatalog> GetOutputDesignList(string displayName)
        {
            if (this.BEOutputDesignList == null)
            {
                return new List<BECommonOutputDesignCatalog>();
            }
            // A null design list gives an empty list. Names are compared using the data area's
            // collation, so differences such as case are treated as the database treats them.
            return this.BEOutputDesignList.FindAll(design => StringTool.Equals(displayName, design.DisplayName, this.DatabaseCollationType));
        }

        /// <summary>名前が name の出力設計書のレイアウトを読みます。読めなければ例外です。</summary>
        /// <param name="name">出力設計書の名前</param>
        protected OutputDesignLayout GetOutputDesignLayoutCore(string name)
        {
            BusinessEntityResult<BECommonOutputDesign> result = CPCommonOutputDesignFactory.Create().GetDesign(this.CallerId, name);
            if (result.Status == BusinessStatus.Error)
            {
                throw new TormetoException(result.ErrorMessage);
            }
            // The stored layout bytes are decoded as UTF-8 and parsed from a StringReader, which
            // is disposed after OutputDesignLayout has been built.
            using (var reader = new StringReader(Encoding.UTF8.GetString(result.Target.Layout)))
            {
                return new OutputDesignLayout(reader);
            }
        }

        #endregion

        #region 出力の条件

        /// <summary>
        /// 出力する会計区分・事業の条件を、集計条件の会計区分・事業（Condition.MgrBu）にします。
        /// </summary>
        protected void InitializeOutputMgrBuCodeSetting()
        {
            MgrBuOutputCondition output = this.OutputCondition.MgrBuOutputCondition;
            // The manual list is rebuilt from scratch. With no MgrBu in the condition, the result
            // is a manual selection with an empty list.
            output.MgrIdList.Clear();
            if (this.Condition.MgrBu != null)
            {
                output.MgrIdList.Add(this.Condition.MgrBu.Clone());
            }
            output.SelectType = SelectType.Manual;
        }

        /// <summary>出力の条件（出力するコード）を、画面の集計条件に合わせます。</summary>
        public void InitializeOutputCodeSettings()
        {
            this.InitializeOutputMgrBuCodeSetting();
        }

        #endregion

        #region 電子保存（eDOC）

        /// <summary>電子保存（eDOC）の保存先（初めて使うときに読みます）</summary>
        public BEEDocUploadDataArea EDocUploadDataArea
        {
            get
            {
                if (m_EDocUploadDataArea == null)
                {
                    m_EDocUploadDataArea = EDocReportSetting.ReadUploadDataArea(this.CallerId);
                }
                return m_EDocUploadDataArea;
            }
        }

        /// <summary>このプログラムの PDF を電子保存（eDOC）に連携するか（このプログラムの連携の設定があるか）</summary>
        public bool PdfEDocIntegration
        {
            get { return this.EDocUploadSetting != null; }
        }

        /// <summary>このプログラムの電子保存（eDOC）の設定（なければ null）</summary>
        private BEEDocUploadSetting EDocUploadSetting
        {
            get
            {
                if (m_EDocUploadSetting == null)
                {
                    // The setting is read with this program's ID. A program with no setting stays
                    // null, which makes PdfEDocIntegration false.
                    m_EDocUploadSetting = EDocReportSetting.ReadUploadSetting(this.CallerId, this.ClientInfo.ProgramId);
                }
                return m_EDocUploadSetting;
            }
        }

        /// <summary>電子保存（eDOC）への連携（初めて使うときに作ります）</summary>
        public EDocIntegrator EDocIntegrator
        {
            get
            {
                if (m_EDocIntegrator == null)
                {
                    // The integrator is built from the upload data area's URL, an integration
                    // account from the call receiver, and the main form. It is then given the
                    // client info, data area and this program's setting before being cached.
                    var integrator = new EDocIntegrator(this.EDocUploadDataArea.Url, this.ClientInfo.CallReceiver.GetIntegrationAccount(), this.MainForm);
                    integrator.ClientInfo = this.ClientInfo;
                    integrator.UploadDataArea = this.EDocUploadDataArea;
                    integrator.UploadSetting = this.EDocUploadSetting;
                    m_EDocIntegrator = integrator;
                }
                return m_EDocIntegrator;
            }
        }

        /// <summary>出力した PDF を電子保存（eDOC）に送ります。</summary>
        /// <param name="filePath">出力した PDF</param>
        protected void PdfUpload(string filePath)
        {
            // Each call adds the file to the Items of the one cached integrator, starts the batch
            // job for it, and calls JoinBatchJob before returning.
            this.EDocIntegrator.Items.Add(new DocumentItem(filePath, DocumentItemState.Added));
            this.EDocIntegrator.BatchJob(filePath);
            this.EDocIntegrator.JoinBatchJob();
        }

        #endregion
    }
}
