/*
 * Sends one output PDF to electronic storage: the file is queued as an added item on the shared
 * integrator, a batch job starts with the tag, and the call waits for it to finish.
 */
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>出力した PDF を電子保存（eDOC）に送ります。</summary>
        /// <param name="filePath">出力した PDF</param>
        /// <param name="itemTag">電子保存する PDF に付ける情報（送る処理の呼び出し元の状態として渡します）</param>
        protected void PdfUpload(string filePath, EDocItemTag itemTag)
        {
            this.EDocIntegrator.Items.Add(new DocumentItem(filePath, DocumentItemState.Added));
            this.EDocIntegrator.BatchJob(itemTag);
            this.EDocIntegrator.JoinBatchJob();
        }
    }
}
