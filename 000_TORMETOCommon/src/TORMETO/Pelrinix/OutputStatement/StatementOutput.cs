using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 伝票・領収書・送り状（一通が一行の帳票定義）を PDF に出力します。
    /// </summary>
    internal static class StatementOutput
    {
        /// <summary>
        /// 伝票・領収書・送り状を PDF に出力します。出力先のファイルが見出しに決まっていなければ、PDF ならファイルを選ばせ、ほかは一時ファイルに出力して開きます。
        /// 電子保存（eDOC）の設定があれば、プレビューでない出力を送ります。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="header">出力の見出し（出力先のファイルと暦）</param>
        /// <param name="jobName">出力の名前</param>
        /// <param name="tempPrefix">一時ファイルの名前の頭</param>
        /// <param name="designName">帳票定義の名前</param>
        /// <param name="programKey">帳票定義を読む呼出元ID</param>
        /// <param name="methodType">出力方法</param>
        /// <param name="records">一通が一行の出力エンティティ</param>
        /// <param name="eDocUploadSetting">電子保存の設定（なければ送りません）</param>
        /// <param name="eDocIntegrator">電子保存への連携</param>
        public static OutputStatementResult Output(IWin32Window parent, OutputDocumentHeader header, string jobName, string tempPrefix, string designName,
            string programKey, OutputMethodType methodType, IList records, BEEDocUploadSetting eDocUploadSetting, EDocIntegrator eDocIntegrator)
        {
            string path = header.FilePath;
            bool open = false;
            if (string.IsNullOrEmpty(path))
            {
                if (methodType == OutputMethodType.PdfFile)
                {
                    using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "PDF ファイル (*.pdf)|*.pdf", FileName = jobName + ".pdf" })
                    {
                        if (dialog.ShowDialog(parent) != DialogResult.OK)
                        {
                            return OutputStatementResult.Canceled;
                        }
                        path = dialog.FileName;
                    }
                }
                else
                {
                    path = Path.Combine(Path.GetTempPath(), tempPrefix + Guid.NewGuid().ToString("N") + ".pdf");
                    open = true;
                }
            }

            OutputEngine engine = new OutputEngine(jobName);
            engine.DocumentHeader = new OutputDocumentHeader()
            {
                FilePath = path,
                KoyomiMode = header.KoyomiMode,
                CompanyNameVisible = false,
                PageVisible = false,
                PrintDateVisible = false,
                PrintUserInfoVisible = false,
            };
            if (!File.Exists(Path.Combine(PelrinixOutputControllerBase.DesignFolder, designName + ".xml")))
            {
                TormetoMessageBox.ShowExclamation(parent, "この用紙の" + jobName + "の帳票定義（" + designName + "）がありません。", jobName);
                return OutputStatementResult.Error;
            }
            engine.DesignLayout = PelrinixOutputControllerBase.GetDesign(programKey, designName);
            engine.PrintSettings = new PdfCondition()
            {
                PaperDirection = engine.DesignLayout.Page.Landscape ? PaperDirection.Crosswise : PaperDirection.Portrait,
            };
            engine.Document = new OutputDocument();
            engine.PrepareDocument();
            engine.Document.AddRecords(records);
            BusinessEntityResult<BEOutput> executed = engine.ExecuteCurrentDocument();
            BusinessEntityResult<BEOutput> result = engine.FinalizeDocument();
            if (executed.Status == BusinessStatus.Error || result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(parent, executed.Status == BusinessStatus.Error ? executed : result);
                return OutputStatementResult.Error;
            }
            if (eDocUploadSetting != null && eDocIntegrator != null && methodType != OutputMethodType.Preview)
            {
                eDocIntegrator.Items.Add(new DocumentItem(path, DocumentItemState.Added));
                eDocIntegrator.BatchJob(path);
                eDocIntegrator.JoinBatchJob();
            }
            if (open)
            {
                System.Diagnostics.Process.Start(path);
            }
            return OutputStatementResult.OKForm;
        }
    }
}
