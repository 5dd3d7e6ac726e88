/*
 * Turns the selected print condition into spreadsheet or comma-separated text output. ExportExcel
 * recalculates the rows through CalculateOutput and writes them into a new workbook. It matches
 * each visible body item of the Excel layout to a same-named property on each row by reflection.
 * CreateTextFile asks for a path and hands off to OutputToTextFile, which builds a
 * TextFileCreator, lets the report fill the columns through CreateTextFormat and the rows through
 * ExecuteOutputHelperTextFile, and then finalizes it. Both paths show business errors with the
 * error box and work on clones made by CloneBySerializer rather than on CurrentCondition itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.OutputTools.WrapOffice;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// Excel に出力します。Excel のブックを作り、帳票の Excel 用の見栄え情報の明細の項目（印字しない書式を除く）を列に、
        /// 選んでいる印刷条件で計算した行を行にして書きます。Excel を使えないときはその旨を表示します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        public virtual void ExportExcel(Form parent)
        {
            try
            {
                using (WrapExcel excel = new WrapExcel())
                {
                    // The workbook is shown only by the Show call at the end, so the early return
                    // on a business error skips Show while the using block still disposes the
                    // wrapper.
                    excel.Create(false);
                    List<string> invisible = this.GetInvisibleTypeList();
                    // An item is dropped when either its ColumnType or its Name is in the
                    // invisible list; the order of the remaining items becomes the column order.
                    List<OutputItem> items = this.GetOutputDesignLayoutExcel().GetItemCollection(OutputClass.Body).Cast<OutputItem>()
                        .Where(item => !invisible.Contains(item.ColumnType) && !invisible.Contains(item.Name)).ToList();
                    for (int col = 0; col < items.Count; col++)
                    {
                        // Row 1 holds the item names as headers; cells are 1-based, so list index
                        // 0 goes to column 1 and data rows start at row 2.
                        excel.SetCellValue(new Cell(1, col + 1), items[col].Name, true);
                    }
                    // CalculateOutput receives a clone, so it works on a separate object from the
                    // one the condition screen edits.
                    BusinessResult result = this.CalculateOutput((T)this.CurrentCondition.CloneBySerializer());
                    if (result.Status != BusinessStatus.Ok)
                    {
                        TormetoBusinessErrorBox.Show(parent, result);
                        return;
                    }
                    // Rows are read from a property named Target on the result's runtime type;
                    // when there is none, or its value is not an IEnumerable, an empty array is
                    // iterated and the sheet keeps only its header row.
                    System.Reflection.PropertyInfo target = result.GetType().GetProperty("Target");
                    int row = 2;
                    foreach (object record in (target != null ? target.GetValue(result, null) as IEnumerable : null) ?? new object[0])
                    {
                        for (int col = 0; col < items.Count; col++)
                        {
                            // Each cell comes from the record property whose name equals the item
                            // Name; a missing property or a null value writes an empty string.
                            System.Reflection.PropertyInfo property = record.GetType().GetProperty(items[col].Name);
                            object value = property != null ? property.GetValue(record, null) : null;
                            // The last argument is false only for decimal, int, short and long
                            // values; for example 1500m is written as "1500" with false, while a
                            // DateTime goes in as its ToString text with true.
                            excel.SetCellValue(new Cell(row, col + 1), value != null ? value.ToString() : string.Empty, !(value is decimal || value is int || value is short || value is long));
                        }
                        row++;
                    }
                    excel.Show();
                }
            }
            catch (TormetoException ex)
            {
                // Only TormetoException is caught and shown as a warning titled with the caption;
                // other exceptions propagate to the caller.
                TormetoMessageBox.ShowExclamation(parent, ex.Message, this.Caption);
            }
        }
        /// <summary>
        /// テキスト ファイル（CSV）を作ります。出力先を選ばせ、選んでいる印刷条件の行を書きます。
        /// </summary>
        /// <param name="owner">親の画面</param>
        public virtual void CreateTextFile(Form owner)
        {
            string path;
            // The default file name is the caption plus .csv, and the filter offers CSV and TXT;
            // cancelling returns before anything is calculated or written.
            using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "CSV ファイル (*.csv)|*.csv|テキスト ファイル (*.txt)|*.txt", FileName = this.Caption + ".csv" })
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }
                path = dialog.FileName;
            }
            // Business errors come back inside the result rather than as exceptions; a successful
            // run with no data only shows an information message.
            BusinessEntityResult<BEOutput> result = this.OutputToTextFile(path);
            if (result.Status != BusinessStatus.Ok)
            {
                TormetoBusinessErrorBox.Show(owner, result);
                return;
            }
            if (!result.Target.ExistData)
            {
                TormetoMessageBox.ShowInformation(owner, "対象データがありません。", this.Caption);
            }
        }

        /// <summary>
        /// 選んでいる印刷条件の行を、項目名の行を先頭にしたカンマ区切りのテキスト ファイルに書きます。
        /// 項目は CreateTextFormat、行は ExecuteOutputHelperTextFile が決めます。
        /// </summary>
        /// <param name="path">出力先</param>
        /// <returns>出力の結果</returns>
        public BusinessEntityResult<BEOutput> OutputToTextFile(string path)
        {
            // The worker state holds clones of both the print condition and the output condition,
            // as in DisplayView and OutputToFile.
            OutputWorkerStateBase state = this.CreateDisplayViewState((T)this.CurrentCondition.CloneBySerializer(), this.OutputCondition.CloneEx());
            TextFileCreator creator = new TextFileCreator();
            // The header fixes the chosen path, comma separation and a first line of item names.
            creator.DocumentHeader = new OutputDocumentHeader()
            {
                FilePath = path,
                OutputType = OutputType.TextFile,
                TextFileSeparator = TextFileSeparator.Comma,
                TextFileItemNameHeader = true,
            };
            this.CreateTextFormat(creator.TextFormat);
            // GetOutputDocumentText uses the controller's OutputCondition, not the state's clone,
            // while the document header rows come from the cloned print condition.
            creator.Document = this.GetOutputDocumentText();
            creator.Document.Header = this.SetOutputHeader(state.Condition);
            try
            {
                creator.PrepareDocument(this.MainForm, state.Condition);
                // The helper gets a WaitContext built from null and a null OutputEngine, because
                // text rows go only to the creator; the base helper adds no rows.
                this.ExecuteOutputHelperTextFile(new WaitContext(null), state, null, creator);
                // A refusal recorded in ErrorInfo is copied into a new error result;
                // FinalizeDocument is skipped on this path, but the finally block still closes the
                // creator.
                if (state.ErrorInfo != null)
                {
                    BusinessEntityResult<BEOutput> error = new BusinessEntityResult<BEOutput>() { Target = new BEOutput() };
                    error.SetErrorInfo(state.ErrorInfo.ErrorCode, state.ErrorInfo.ErrorMessage);
                    return error;
                }
                // The worker's cancel flag is passed on before finalizing, so FinalizeDocument
                // sees a cancelled run.
                creator.Cancel = state.Cancel;
                return creator.FinalizeDocument();
            }
            finally
            {
                creator.Close();
            }
        }

        /// <summary>テキスト出力の出力ドキュメントを作ります（既定では印刷と同じものです）。</summary>
        protected virtual OutputDocument GetOutputDocumentText()
        {
            // By default this reuses the print document built from the controller's
            // OutputCondition.
            return this.GetOutputDocument(this.OutputCondition);
        }

        /// <summary>テキスト出力の行をテキスト ファイルの作成者に渡します。テキスト出力のない帳票は何も渡しません。</summary>
        protected virtual void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
        }

        /// <summary>テキスト出力の項目（列）を決めます。</summary>
        protected virtual void CreateTextFormat(OutputTextFormat textFormat)
        {
        }
    }
}
