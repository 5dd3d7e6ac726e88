/*
 * Reads a text file line by line, splits each line with a parser chosen by the separator, and
 * validates the items against the schemas. Call Open, then ReadLine in a loop, and ValidateLine
 * after each successful ReadLine; each ReadLine replaces the line text, items and errors. Schemas
 * report to this reader because the schema collection sets it as their error handler, and AddError
 * stamps the current line number on errors that lack one. Columns without a schema get a temporary
 * schema with no validators, which the count and width checks ignore.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルを 1 行ずつ読み、項目スキーマに沿って項目に分けて検証します。
    /// 項目スキーマのない列は仮のスキーマで読みます。
    /// </summary>
    public class TextFileReader : TextFileErrorHandler, IDisposable
    {
        private readonly string m_FilePath;
        private readonly TextEncodingType m_EncodingType;
        private readonly TextItemSchemaCollection m_Schemas;
        private readonly List<TextItem> m_Items = new List<TextItem>();
        private TextFileSeparator m_Separator;
        private TextLineParserCore m_Parser;
        private StreamReader m_StreamReader;

        public TextFileReader(string filePath, TextEncodingType encodingType)
            : this(filePath, encodingType, TextFileSeparator.Comma)
        {
        }

        public TextFileReader(string filePath, TextEncodingType encodingType, TextFileSeparator separator)
        {
            m_FilePath = filePath;
            m_EncodingType = encodingType;
            // Passing this reader makes every schema added to the collection report its errors
            // here.
            m_Schemas = new TextItemSchemaCollection(this);
            m_Separator = separator;
            // The parser depends on the separator, so the Separator setter rebuilds it; the
            // fixed-length parser holds this same collection and sees later schema changes.
            m_Parser = this.CreateParser();
            this.IgnoreEmptyLine = true;
        }

        public TextFileSeparator Separator
        {
            get { return m_Separator; }
            set
            {
                m_Separator = value;
                m_Parser = this.CreateParser();
            }
        }

        /// <summary>空行を読み飛ばすか</summary>
        public bool IgnoreEmptyLine { get; set; }

        /// <summary>最後に読んだ行の行番号（1 から）</summary>
        public int LineNumber { get; private set; }

        /// <summary>最後に読んだ行</summary>
        public string LineText { get; private set; }

        /// <summary>最後に読んだ行の項目</summary>
        public List<TextItem> Items
        {
            get { return m_Items; }
        }

        public TextItemSchemaCollection Schemas
        {
            get { return m_Schemas; }
        }

        /// <summary>ファイルを開きます。開けなかったときは false です。</summary>
        public bool Open()
        {
            this.Close();
            // Only file-access and path errors become false; other exceptions propagate.
            try
            {
                m_StreamReader = new StreamReader(m_FilePath, GetEncoding(m_EncodingType));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
            this.LineNumber = 0;
            return true;
        }

        public void Close()
        {
            if (m_StreamReader != null)
            {
                m_StreamReader.Dispose();
                m_StreamReader = null;
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>次の行を読んで項目に分けます。ファイルの終わりか読めなかったときは false です（読めなかったときはエラーに残します）。</summary>
        public bool ReadLine()
        {
            // Errors are per line and cleared here, so read errors and ValidateLine errors must be
            // collected before the next ReadLine.
            this.ClearErrors();
            this.LineText = string.Empty;
            m_Items.Clear();
            if (m_StreamReader == null)
            {
                return false;
            }
            string line;
            try
            {
                line = m_StreamReader.ReadLine();
            }
            catch (Exception ex) when (ex is IOException || ex is DecoderFallbackException)
            {
                // The line number is that of the line that failed, one past the last line read.
                this.AddError(new TextFileError { ErrorType = TextErrorType.Error, ErrorCode = TextErrorCodeLine.Read, ErrorMessage = ex.Message, LineNmuber = this.LineNumber + 1 });
                return false;
            }
            if (line == null)
            {
                return false;
            }
            this.LineNumber++;
            this.LineText = line;
            // A line holding only the control character U+001A is treated as empty.
            if (line.Length == 0 || line == "\u001A")
            {
                // Skipping recurses once per empty line, and LineNumber still counts the skipped
                // lines.
                return this.IgnoreEmptyLine ? this.ReadLine() : true;
            }
            string[] texts = m_Parser.Parse(line);
            for (int i = 0; i < texts.Length; i++)
            {
                int columnNumber = i + 1;
                // Lookup is by column number, not by position; for a three-item line with schemas
                // only for columns 1 and 3, column 2 gets a temporary schema named 'Column #2'.
                TextItemSchema schema = m_Schemas.Find(s => s.ColumnNumber == columnNumber);
                if (schema == null)
                {
                    schema = new TemporarySchema { ItemName = string.Format("Column #{0}", columnNumber), ColumnNumber = columnNumber };
                    // The temporary schema stays for later lines, and Add gives it this reader as
                    // its error handler.
                    m_Schemas.Add(schema);
                }
                m_Items.Add(new TextItem(schema, texts[i]));
            }
            return true;
        }

        /// <summary>最後に読んだ行を検証します（項目の数、固定長の桁数、各項目）。エラーは Errors に残します。</summary>
        public bool ValidateLine()
        {
            // Temporary schemas are left out, so they count neither as expected columns nor toward
            // the fixed-length width.
            List<TextItemSchema> schemas = m_Schemas.Where(schema => !(schema is TemporarySchema)).ToList();
            bool valid = true;
            // Each schema whose column lies beyond the items read is a count error; e.g. three
            // items against a schema for column 5.
            foreach (TextItemSchema schema in schemas.Where(schema => schema.ColumnNumber > m_Items.Count))
            {
                this.AddError(new TextFileError
                {
                    ErrorType = TextErrorType.Error,
                    ErrorCode = TextErrorCodeLine.Count,
                    ErrorMessage = string.Format("設定された項目'{0}'（列番号:{1}）に対してデータ項目が見つかりませんでした。", schema.ItemName, schema.ColumnNumber),
                    ColumnNumber = schema.ColumnNumber,
                    ItemName = schema.ItemName,
                });
                valid = false;
            }
            if (this.Separator == TextFileSeparator.FixedLength)
            {
                // With no real schemas a fixed-length line cannot be measured, so only a warning
                // is added and false is returned.
                if (schemas.Count == 0)
                {
                    this.AddError(new TextFileError { ErrorType = TextErrorType.Warning, ErrorCode = TextErrorCodeSchema.Unset, ErrorMessage = "スキーマ情報が設定されていません。" });
                    return false;
                }
                // Widths 4, 3 and 5 require a line of width 12 as counted by StringTool.
                int schemaLength = schemas.Sum(schema => schema.ItemLength);
                int dataLength = StringTool.GetStringLength(this.LineText);
                if (schemaLength != dataLength)
                {
                    this.AddError(new TextFileError
                    {
                        ErrorType = TextErrorType.Error,
                        ErrorCode = TextErrorCodeLine.Length,
                        ErrorMessage = string.Format("設定された行の桁数'{0}'に対してデータ行の桁数'{1}'が一致しませんでした。", schemaLength, dataLength),
                    });
                    valid = false;
                }
            }
            // Items are checked only when the line shape is right, so a short or wrongly sized
            // line reports no item errors.
            if (!valid)
            {
                return false;
            }
            // Every item is validated even after one fails, so all item errors of the line are
            // collected.
            foreach (TextItem item in m_Items)
            {
                if (!item.ValidateText())
                {
                    valid = false;
                }
            }
            return valid;
        }

        protected override void AddError(TextFileError error)
        {
            // Errors built without a line number, such as those from schemas, get the last line
            // read; a read error keeps its own.
            if (error.LineNmuber == 0)
            {
                error.LineNmuber = this.LineNumber;
            }
            base.AddError(error);
        }

        private TextLineParserCore CreateParser()
        {
            // This also covers Non and Fixed, which share the FixedLength value.
            if (m_Separator == TextFileSeparator.FixedLength)
            {
                return new SpacedSeparatedLinePerser(m_Schemas);
            }
            return new TextLinePerser(m_Separator);
        }

        private static Encoding GetEncoding(TextEncodingType encodingType)
        {
            switch (encodingType)
            {
                case TextEncodingType.ShiftJIS:
                    return Encoding.GetEncoding("shift_jis");
                default:
                    return Encoding.Default;
            }
        }

        /// <summary>項目スキーマのない列に仮に付けるスキーマ</summary>
        private class TemporarySchema : TextItemSchema
        {
        }
    }
}
