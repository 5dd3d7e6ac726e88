using System;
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
    /// 伝票・領収書（様式の帳票）を帳票定義で PDF に書き出す共通の手順です（出力先の決定、帳票定義の確認、出力エンジンでの書き出し、電子保存）。
    /// </summary>
    internal static class StatementPdf
    {
        /// <summary>
        /// 出力先のファイルを決めます。見出しに決まっていればそのファイル、なければ PDF なら保存先を選ばせ（選んだファイルを見出しに残します）、
        /// ほかは一時ファイルにして、書き出したあと開くようにします。
        /// </summary>
        /// <returns>出力先（選ぶのを取り消したら null）</returns>
        internal static string ChoosePath(Form parent, OutputDocumentHeader header, bool choosePdf, string jobName, string tempPrefix, out bool open)
        {
            open = false;
            if (!string.IsNullOrEmpty(header.FilePath))
            {
                return header.FilePath;
            }
            if (choosePdf)
            {
                using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "PDF ファイル (*.pdf)|*.pdf", FileName = jobName + ".pdf" })
                {
                    if (dialog.ShowDialog(parent) != DialogResult.OK)
                    {
                        return null;
                    }
                    return dialog.FileName;
                }
            }
            open = true;
            return Path.Combine(Path.GetTempPath(), tempPrefix + Guid.NewGuid().ToString("N") + ".pdf");
        }

        /// <summary>
        /// 帳票定義があるか確かめます。なければ知らせて false です。
        /// </summary>
        internal static bool DesignExists(Form parent, string designName, string what, string jobName)
        {
            if (File.Exists(Path.Combine(PelrinixOutputControllerBase.DesignFolder, designName + ".xml")))
            {
                return true;
            }
            TormetoMessageBox.ShowExclamation(parent, "この" + what + "の帳票定義（" + designName + "）がありません。", jobName);
            return false;
        }

        /// <summary>
        /// 行を帳票定義で PDF に書き出します。電子保存の設定があれば（プレビューでなければ）電子保存に送り、open なら書き出したファイルを開きます。
        /// </summary>
        internal static OutputStatementResult Write(Form parent, string jobName, string programKey, string designName, OutputDocumentHeader header, string path,
            object records, OutputMethodType methodType, BEEDocUploadSetting uploadSetting, EDocIntegrator integrator, bool open)
        {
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
            if (uploadSetting != null && integrator != null && methodType != OutputMethodType.Preview)
            {
                integrator.Items.Add(new DocumentItem(path, DocumentItemState.Added));
                integrator.BatchJob(path);
                integrator.JoinBatchJob();
            }
            if (open)
            {
                System.Diagnostics.Process.Start(path);
            }
            return OutputStatementResult.OKForm;
        }
    }
}
