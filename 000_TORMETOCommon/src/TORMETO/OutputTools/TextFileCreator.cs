/*
 * Turns the records of an OutputDocument into the lines of a text file in a fixed call order.
 * PrepareDocument checks the setup, builds a fresh DocumentContext and raises the document-begin
 * event. ExecuteCurrentDocument, which can be called more than once, turns the records buffered so
 * far into lines held in memory. FinalizeDocument writes all the lines to DocumentHeader.FilePath
 * at once, and Close detaches the document. The shared context carries the current record, item
 * and cancel flag to the document's handlers, which may change values or the column list. Run-time
 * failures go into the returned result; only missing setup throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力ドキュメント（<see cref="OutputDocument"/>）のレコードをテキスト ファイルに書きます。
    /// 項目は <see cref="TextFormat"/> の並びで、値はレコードの同じ名前のプロパティから取り、ドキュメントの項目の処理（OnBeginItem）で変えられます。
    /// 区切りは DocumentHeader.TextFileSeparator（固定長・カンマ・タブ）です。
    /// </summary>
    public partial class TextFileCreator
    {
        /// <summary>
        /// Non-null exactly between PrepareDocument and Close; IsPrepared, Cancel and the
        /// not-prepared check all depend on it.
        /// </summary>
        private DocumentContext m_Context;
        /// <summary>
        /// Result shared by ExecuteCurrentDocument and FinalizeDocument; an error stored by one
        /// makes the later calls return early.
        /// </summary>
        private BusinessEntityResult<BEOutput> m_Result;
        /// <summary>
        /// Every line built so far, with the caption line first when it is enabled; only
        /// FinalizeDocument writes them out.
        /// </summary>
        private readonly List<string> m_Lines = new List<string>();

        public TextFileCreator()
        {
            this.TextFormat = new OutputTextFormat();
        }

        /// <summary>出力する業務データ</summary>
        public OutputDocument Document { get; set; }

        /// <summary>出力先（FilePath）と区切り（TextFileSeparator）</summary>
        public OutputDocumentHeader DocumentHeader { get; set; }

        /// <summary>項目の並びと文字コード</summary>
        public OutputTextFormat TextFormat { get; private set; }

        /// <summary>中止するなら true</summary>
        public bool Cancel
        {
            // Reads false and ignores writes until PrepareDocument has run, because the flag lives
            // on the context.
            get { return m_Context != null && m_Context.Cancel; }
            set
            {
                if (m_Context != null)
                {
                    m_Context.Cancel = value;
                }
            }
        }

        /// <summary>PrepareDocument の後（Close まで）</summary>
        public bool IsPrepared
        {
            get { return m_Context != null; }
        }

        internal DocumentContext Context
        {
            get { return m_Context; }
        }

        /// <summary>
        /// 出力の準備をします。この後、ドキュメントに AddRecords でレコードを入れられます。
        /// </summary>
        /// <param name="owner">親の画面</param>
        /// <param name="options">出力ドキュメントが処理の間に読む呼び出し元の状態（DocumentContext.ClientState）</param>
        public bool PrepareDocument(IWin32Window owner, object options)
        {
            // These checks run in this order and throw before any state is reset, so a failed call
            // leaves an earlier preparation intact.
            if (this.DocumentHeader == null)
            {
                throw new Exception("出力設定に対するヘッダー情報が設定されていません。");
            }
            if (this.Document == null)
            {
                throw new Exception("出力する業務データをあらわすOutputDocumentオブジェクトが設定されていません。");
            }
            if (string.IsNullOrEmpty(this.DocumentHeader.FilePath))
            {
                throw new Exception("出力先のファイルパスが指定されていません。");
            }

            // Each preparation starts over: lines not yet written by FinalizeDocument are
            // discarded, and a new result and context replace the old ones.
            m_Lines.Clear();
            m_Result = new BusinessEntityResult<BEOutput> { Target = new BEOutput() };
            m_Context = new DocumentContext(new OutputDesignLayout());
            m_Context.DocumentHeader = this.DocumentHeader;
            m_Context.ClientState = options;
            // CSV として求められた出力（残高表など）は CSV のまま、ほかはテキスト ファイルとしてドキュメントに知らせます。
            m_Context.OutputType = this.DocumentHeader.OutputType == OutputType.Csv ? OutputType.Csv : OutputType.TextFile;
            m_Context.Header = this.Document.Header;
            // Linked before the begin event, so the handlers can already reach this creator
            // through the document.
            this.Document.TextFileCreator = this;
            m_Context.ProcessState = OutputProcessState.Document;
            this.Document.RaiseBeginDocument(m_Context);
            return true;
        }

        /// <summary>
        /// ドキュメントに入っているレコードを書く行にします（ファイルに書くのは FinalizeDocument）。
        /// </summary>
        public BusinessEntityResult<BEOutput> ExecuteCurrentDocument()
        {
            this.ThrowIfNotPrepared();
            // ExistData only ever turns on: once any call has seen records it stays true, even
            // after the buffer is cleared below.
            m_Result.Target.ExistData = m_Result.Target.ExistData || this.Document.RecordsCount != 0;
            // After a cancel or an earlier error no more lines are built, and the buffered records
            // are left where they are.
            if (m_Context.Cancel || m_Result.Status == BusinessStatus.Error)
            {
                return m_Result;
            }

            try
            {
                // The m_Lines.Count check adds the caption line once, on the first call, and not
                // again for later batches.
                if (this.DocumentHeader.TextFileItemNameHeader && m_Lines.Count == 0)
                {
                    // Captions go through JoinLine as caption text, so they are never treated as
                    // numbers: quoted for CSV and left-aligned for fixed width.
                    m_Lines.Add(this.JoinLine(this.TextFormat.Items.Select(item => (object)item.Caption).ToList(), true));
                }
                // InternalDocument holds blocks, each an enumerable of records, and the records
                // are written in block order.
                foreach (object block in this.Document.OutputRecords.InternalDocument)
                {
                    foreach (object record in (IEnumerable)block)
                    {
                        // Checked before each record, so a cancel set by a handler takes effect at
                        // the next record; returning here skips the Clear below.
                        if (m_Context.Cancel)
                        {
                            return m_Result;
                        }
                        this.WriteRecord(record);
                    }
                }
                // 書き終えたレコードは次の ExecuteCurrentDocument で書き直さない
                this.Document.OutputRecords.InternalDocument.Clear();
            }
            catch (Exception ex)
            {
                // Prefers the inner message because PropertyInfo.GetValue wraps an exception
                // thrown by a getter in a TargetInvocationException.
                m_Result.SetErrorInfo(null, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }
            return m_Result;
        }

        /// <summary>
        /// 書いた行をファイルに出力します。中止したとき、エラーのとき、レコードがないときは書きません。
        /// </summary>
        public BusinessEntityResult<BEOutput> FinalizeDocument()
        {
            this.ThrowIfNotPrepared();
            // Same one-way update as in ExecuteCurrentDocument, taken again in case records were
            // added since the last call.
            m_Result.Target.ExistData = m_Result.Target.ExistData || this.Document.RecordsCount != 0;
            // A cancel raises OnCancelDocument and leaves any existing file untouched.
            if (m_Context.Cancel)
            {
                this.Document.OnCancelDocument(m_Context);
                return m_Result;
            }
            // No file is created when there was an error or no record was ever seen, and
            // OnEndDocument is not raised either.
            if (m_Result.Status == BusinessStatus.Error || !m_Result.Target.ExistData)
            {
                return m_Result;
            }

            try
            {
                // A bare file name gives an empty directory, so CreateDirectory runs only for a
                // real folder; a folder that already exists is left as it is.
                string directory = Path.GetDirectoryName(this.DocumentHeader.FilePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // append is false, so an existing file is overwritten; TextFormat.Encoding decides
                // the bytes written.
                using (StreamWriter writer = new StreamWriter(this.DocumentHeader.FilePath, false, this.TextFormat.Encoding))
                {
                    foreach (string line in m_Lines)
                    {
                        // CRLF is written explicitly after every line, the last one included,
                        // instead of relying on the writer's NewLine.
                        writer.Write(line);
                        writer.Write("\r\n");
                    }
                }
                // Reset to Document so the end handlers don't see the Record or Item state left by
                // the last record.
                m_Context.ProcessState = OutputProcessState.Document;
                this.Document.OnEndDocument(m_Context);
            }
            catch (Exception ex)
            {
                // Here the outer message is kept; a write failure also raises OnCancelDocument,
                // after the writer has been disposed.
                m_Result.SetErrorInfo(null, ex.Message);
                this.Document.OnCancelDocument(m_Context);
            }
            return m_Result;
        }

        /// <summary>出力を終えます（ドキュメントを切り離します）。</summary>
        public void Close()
        {
            // Unlinks only while the document still points at this creator, so a link to another
            // creator is kept.
            if (this.Document != null && this.Document.TextFileCreator == this)
            {
                this.Document.TextFileCreator = null;
            }
            // Dropping the context makes IsPrepared false, so ExecuteCurrentDocument and
            // FinalizeDocument throw until PrepareDocument runs again.
            m_Context = null;
            m_Lines.Clear();
        }

        private void ThrowIfNotPrepared()
        {
            if (!this.IsPrepared)
            {
                throw new Exception("PrepareDocumentプロパティを呼び出さずに、この処理を実行することはできません。");
            }
        }

        private void WriteRecord(object record)
        {
            // The record and an empty RowType are set before the begin event, so the handlers see
            // this record and not the previous one.
            m_Context.ProcessState = OutputProcessState.Record;
            m_Context.Record = record;
            m_Context.RowType = string.Empty;
            this.Document.RaiseBeginRecord(m_Context);
            // A handler that cancels in OnBeginRecord skips this record's line and its end event;
            // ExecuteCurrentDocument then stops before the next record.
            if (m_Context.Cancel)
            {
                return;
            }

            // 項目の並びはレコードの処理（OnBeginRecord）で入れ替えられるので、その後で読む
            var values = new List<object>();
            // ToList takes a snapshot, so a handler that edits Items during the item loop doesn't
            // break the enumeration.
            foreach (TextItem item in this.TextFormat.Items.ToList())
            {
                m_Context.ProcessState = OutputProcessState.Item;
                m_Context.Item.Name = item.Name;
                // The property value is only the starting point: RaiseBeginItem may replace it,
                // and whatever Item.Value holds afterwards is what gets written.
                m_Context.Item.Value = GetPropertyValue(record, item.Name);
                this.Document.RaiseBeginItem(m_Context);
                values.Add(m_Context.Item.Value);
                this.Document.OnEndItem(m_Context);
            }
            // JoinLine pairs these values with TextFormat.Items by position.
            m_Lines.Add(this.JoinLine(values, false));

            m_Context.ProcessState = OutputProcessState.Record;
            this.Document.RaiseEndRecord(m_Context);
        }

        /// <summary>
        /// Looks up a public property by its exact name; a null record or a missing property gives
        /// null, which is written as an empty field.
        /// </summary>
        private static object GetPropertyValue(object record, string name)
        {
            var property = record == null ? null : record.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(record, null);
        }

        /// <summary>
        /// Formats and joins one line. The loop stops at the shorter of Items and values, so any
        /// extra values are dropped.
        /// </summary>
        private string JoinLine(List<object> values, bool isCaption)
        {
            TextFileSeparator separator = this.DocumentHeader.TextFileSeparator;
            var texts = new List<string>();
            for (int index = 0; index < this.TextFormat.Items.Count && index < values.Count; index++)
            {
                TextItem item = this.TextFormat.Items[index];
                // Numeric handling applies only to data lines of Number columns.
                bool isNumber = !isCaption && item.ItemType == TextItemType.Number;
                string text = FormatValue(values[index], item, isNumber);
                switch (separator)
                {
                    case TextFileSeparator.Comma:
                        // CSV: text fields are always quoted and numbers left bare, so a"b becomes
                        // "a""b" while 12 stays 12.
                        texts.Add(isNumber ? text : QuoteCsv(text));
                        break;
                    case TextFileSeparator.Tab:
                        // Tab: tabs inside a value become spaces so the columns don't shift; no
                        // quoting is done.
                        texts.Add(text.Replace('\t', ' '));
                        break;
                    default:
                        // Any other separator means fixed length, padded or cut to item.Length.
                        texts.Add(PadFixed(text, item.Length, isNumber));
                        break;
                }
            }
            // Fixed-length fields are joined with no separator between them.
            return string.Join(separator == TextFileSeparator.Comma ? "," : separator == TextFileSeparator.Tab ? "\t" : string.Empty, texts);
        }

        /// <summary>
        /// Uses the first rule that applies: null gives an empty string; a Format string wins over
        /// everything else; numbers follow DecimalDigits; enums become their integer; anything else
        /// uses invariant ToString. For example, 1234.5m with DecimalDigits 2 gives 1234.50, and
        /// with 0 the pattern "0" drops the decimals.
        /// </summary>
        private static string FormatValue(object value, TextItem item, bool isNumber)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(item.Format))
            {
                // The invariant culture keeps the decimal point and digits the same whatever the
                // machine's culture is.
                return string.Format(CultureInfo.InvariantCulture, item.Format, value);
            }
            if (isNumber && value is IFormattable && !(value is Enum))
            {
                return ((IFormattable)value).ToString(item.DecimalDigits > 0 ? "F" + item.DecimalDigits : "0", CultureInfo.InvariantCulture);
            }
            if (value is Enum)
            {
                // Enums are written as their number, never as their name, in text and number
                // columns alike.
                return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string QuoteCsv(string text)
        {
            // Doubles every quote and wraps the whole text in quotes, as CSV requires.
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>固定長: 文字は左詰めで空白を埋め、数値は右詰めでゼロを埋めます（幅は半角１・全角２で数え、長い値は切ります）。</summary>
        private static string PadFixed(string text, int length, bool isNumber)
        {
            if (isNumber)
            {
                // The minus sign takes one column and the digits are zero-filled after it, so -123
                // in 5 columns gives -0123; surplus digits are cut from the left, so 123456 in 4
                // columns gives 3456.
                bool negative = text.StartsWith("-");
                string digits = negative ? text.Substring(1) : text;
                int width = negative ? length - 1 : length;
                digits = digits.Length > width ? digits.Substring(digits.Length - width) : digits.PadLeft(width, '0');
                return negative ? "-" + digits : digits;
            }
            // The text is cut to the length by display width, then padded with spaces by the
            // length minus the width of what remains, never a negative count.
            string cut = StringTool.GetSubString(text, 0, length);
            return cut + new string(' ', Math.Max(0, length - StringTool.GetStringWidth(cut)));
        }
    }
}
