/*
 * Output document that checks, before writing an Excel, text or CSV file, whether the target file
 * exists. If it does, ShowComfirmMeaage asks the ComfirmOverlapFileNameCase handler, then
 * overwrites, switches to a numbered free name, or cancels. An answer given without a dialog is
 * remembered and reused for later files of the same document.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の帳票・テキスト ファイルの出力ドキュメントの基本クラスです。出力先のファイルが既にあるときの確認を受け持ちます。
    /// </summary>
    public class AccOutputDocument : OutputDocument
    {
        /// <summary>
        /// Set only when the handler answered without showing a dialog; it is never cleared, so
        /// every later conflict on this instance reuses that answer.
        /// </summary>
        private DialogResult? m_RepeatedAnswer;

        /// <summary>出力先のファイル</summary>
        public string FilePath { get; set; }

        /// <summary>Excel 出力の選択肢の番号（出力条件画面のもの）</summary>
        public int ExcelOptionSelectedIndex { get; set; }

        /// <summary>出力するファイルが既にあるとき、置き換えるかを尋ねます。</summary>
        public event EventHandler<OutputEventArgs> ComfirmOverlapFileNameCase;

        /// <summary>プレビューから印刷したとき</summary>
        public event EventHandler PrintFromPreview;

        /// <summary>
        /// ファイルに出力する前の確認です。ファイルが既にあれば ComfirmOverlapFileNameCase で尋ね、
        /// 「いいえ」なら番号を付けた別名に、「キャンセル」なら false を返します。ファイルに出力しない方法なら true です。
        /// </summary>
        protected bool ShowComfirmMeaage(OutputType outputType)
        {
            // Only Excel, TextFile and Csv write to FilePath; any other output type never needs
            // the check.
            if (outputType != OutputType.Excel && outputType != OutputType.TextFile && outputType != OutputType.Csv)
            {
                return true;
            }
            if (string.IsNullOrEmpty(this.FilePath) || !File.Exists(this.FilePath))
            {
                return true;
            }

            DialogResult answer;
            if (m_RepeatedAnswer.HasValue)
            {
                answer = m_RepeatedAnswer.Value;
            }
            else
            {
                var args = new OutputEventArgs(this.FilePath);
                EventHandler<OutputEventArgs> handler = this.ComfirmOverlapFileNameCase;
                if (handler != null)
                {
                    handler(this, args);
                }
                answer = args.Result;
                // A shown dialog is asked again next time, while a non-dialog answer is fixed for
                // this document.
                if (!args.IsShowDialog)
                {
                    m_RepeatedAnswer = answer;
                }
            }

            switch (answer)
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.No:
                    // No keeps the existing file and writes to the next free numbered name.
                    this.FilePath = GetOtherFilePath(this.FilePath);
                    return true;
                // Any other answer, such as Yes, writes over the existing file.
                default:
                    return true;
            }
        }

        /// <summary>プレビューから印刷したことを知らせます。</summary>
        protected void OnPrintFromPreview()
        {
            EventHandler handler = this.PrintFromPreview;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>「名前(2).拡張子」のように、まだないファイル名を返します。</summary>
        private static string GetOtherFilePath(string filePath)
        {
            // GetDirectoryName returns null for a root path; an empty directory makes Combine
            // yield a bare file name.
            string directory = Path.GetDirectoryName(filePath) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);
            // Numbering starts at 2. For example, if report.csv and report(2).csv exist, the
            // result is report(3).csv.
            for (int number = 2; ; number++)
            {
                string path = Path.Combine(directory, string.Format("{0}({1}){2}", name, number, extension));
                if (!File.Exists(path))
                {
                    return path;
                }
            }
        }
    }
}
