/*
 * Keeps a failed output result together with the name of the affected file and a format label
 * taken from the file's extension, so that an error can be reported for each split output file.
 */
using System;
using System.IO;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Common
{
    /// <summary>
    /// PDFのエラー情報クラス
    /// </summary>
    public class SplitPdfErrorInfo
    {
        /// <summary>
        /// PDFの出力エラーを保持しておくもの
        /// </summary>
        public BusinessEntityResult<BEOutput> OutputResult;

        /// <summary>
        /// 出力形式の取得及び設定
        /// </summary>
        public string Format { get; private set; }

        /// <summary>
        /// エラーの出たファイル名の取得及び設定
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// エラー詳細の取得
        /// </summary>
        public string ErrorDetail
        {
            get
            {
                // Reads the public OutputResult field each time it is called, so if that field is
                // reassigned later, this returns the new result's message.
                return this.OutputResult.ErrorMessage;
            }
        }

        /// <summary>
        /// PDF出力エラー情報のクラス
        /// </summary>
        /// <param name="result"></param>
        /// <param name="filePath"></param>
        public SplitPdfErrorInfo(BusinessEntityResult<BEOutput> result, string filePath)
        {
            this.OutputResult = result;
            // Only the file name is kept and the directory part is dropped, so two files with the
            // same name in different folders give the same FileName.
            this.FileName = Path.GetFileName(filePath);

            // The extension is lower-cased and matched with Contains, so ".PDF" gives "PDF",
            // ".xml" gives "デジタルインボイス", and any other extension, such as ".csv", or a path with no
            // extension, leaves Format as an empty string.
            string extension = Path.GetExtension(filePath).ToLower();
            this.Format = extension.Contains("pdf") ? "PDF" :
                          extension.Contains("xml") ? "デジタルインボイス" :
                          string.Empty;
        }
    }
}
