/*
 * Manages one log text file: the constructor takes the path, owner window, caption and encoding
 * from the client settings; Open creates the folder if needed and a new file; WriteLine adds
 * lines; and Close or Dispose releases the writer. The writer field doubles as the open flag, so
 * path and encoding can change only while no file is open. File errors in Open show a warning box
 * and return false, while WriteLine only returns false.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.TextFileTools;
using TORMETO.UITools;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
    public class LogFileWriter : IDisposable {
        #region プロパティ

        /// <summary>ログファイルに書き込み中かどうか</summary>
        public bool IsWriting {
            // Close sets the writer back to null, so the file can be opened again afterwards.
            get { return m_Writer != null; }
        }

        private string m_FilePath;

        /// <summary>ログファイルのパス</summary>
        public string FilePath {
            get { return m_FilePath; }
            set {
                // The open writer already holds the old path, so a change now would not take
                // effect until the next Open.
                if (IsWriting) {
                    throw new TormetoException("ログファイルの作成中にパスを変更することはできません。");
                }
                m_FilePath = value;
            }
        }

        private readonly IWin32Window m_Owner;

        private readonly string m_Caption;

        /// <summary>ログファイルに書き込むときのエンコード</summary>
        public Encoding Encoding {
            get { return m_Encoding; }
            set {
                if (IsWriting) {
                    throw new TormetoException("ログファイルの作成中にエンコードを変更することはできません。");
                }
                m_Encoding = value;
            }
        }
        /// <summary>
        /// Only a default, since the constructor always replaces it with the client's text file
        /// encoding.
        /// </summary>
        private Encoding m_Encoding = Encoding.GetEncoding("Shift_JIS");

        private StreamWriter m_Writer;

        private bool m_Disposed = false;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Setting through the properties passes their guards, because no writer exists yet.
        /// </summary>
        public LogFileWriter(string filePath, Form owner, ClientProcessInfo clientInfo) {
            this.FilePath = filePath;
            m_Owner = owner;
            m_Caption = clientInfo.Caption;
            this.Encoding = StringUtility.GetEncoding(clientInfo.GetTextFileEncoding());
        }

        /// <summary>
        /// The finalizer passes false, which only marks this object disposed and leaves the writer
        /// untouched.
        /// </summary>
        ~LogFileWriter() {
            this.Dispose(false);
        }

        #endregion

        #region Disposeデザインパターン

        /// <summary>リソースを開放をする</summary>
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>リソースを開放をする</summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing) {
            // The flag makes repeated Dispose calls do nothing.
            if (!m_Disposed) {
                if (disposing) {
                    this.Close();
                }
                m_Disposed = true;
            }
        }

        #endregion

        /// <summary>ログファイルを作成し、ディレクトリが存在しなければ作成する</summary>
        /// <returns>成功したかどうか</returns>
        public bool Open() {
            try {
                Tool.ActionWithAggregatedException(() => {
                    string directoryName = Path.GetDirectoryName(this.FilePath);
                    this.CreateDirectory(directoryName);

                    // FileMode.Create empties an existing file, so each Open starts the log from
                    // scratch.
                    var stream = new FileStream(this.FilePath, FileMode.Create, FileAccess.Write);
                    m_Writer = new StreamWriter(stream, this.Encoding);
                });
            }
            catch (TormetoFileIOException ex) {
                TormetoMessageBox.ShowExclamation(m_Owner, ex.Message, m_Caption);
                return false;
            }
            return true;
        }

        /// <summary>ログファイルを閉じる</summary>
        public void Close() {
            if (m_Writer != null) {
                m_Writer.Close();
                m_Writer = null;
            }
        }

        /// <summary>
        /// フォルダを作成する、
        /// すでに存在している場合は無視される
        /// </summary>
        /// <param name="directory">作成するディレクトリへのパス</param>
        private void CreateDirectory(string directory) {
            var info = new DirectoryInfo(directory);
            if (!info.Exists) {
                info.Create();
            }
        }

        /// <summary>テキストを書き込む</summary>
        /// <param name="text">書き込むテキスト</param>
        public bool WriteLine(string text) {
            // Calling this before a successful Open, or after Close, is an error rather than a
            // false result.
            if (m_Writer == null) {
                throw new TormetoException("ログを書き込むためには、ファイルが開かれている必要があります。");
            }
            try {
                Tool.ActionWithAggregatedException(() => m_Writer.WriteLine(text));
            }
            catch (TormetoFileIOException) {
                return false;
            }
            return true;
        }

    }
}
