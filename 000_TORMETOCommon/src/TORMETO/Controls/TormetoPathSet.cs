/*
 * Combines a heading label, a path text box and a browse button in one row. Browse, reached from
 * the button or F8 in the box, opens a folder dialog in folder modes and an open or save file
 * dialog otherwise, seeded from the current text or the Initial properties, and writes the chosen
 * path back. CheckPath checks the trimmed text against the current PathInputMode and returns a
 * BusinessResult holding the first error found. OnLayout sizes the three parts side by side and
 * sets the control's size to fit them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Controls
{
    /// <summary>
    /// フォルダ・ファイルのパスの入力（見出し・パス・参照ボタン）。参照ボタンでフォルダまたはファイルを選ばせ、
    /// CheckPath で入力されたパスが PathInputMode に合うかを調べる。
    /// </summary>
    public class TormetoPathSet : UserControl
    {
        private readonly TormetoLabel m_Label = new TormetoLabel();
        private readonly TormetoTextBox m_PathTextBox = new TormetoTextBox();
        private readonly TormetoRefButton m_ReferButton = new TormetoRefButton();
        private int m_MaxLabelLength;
        /// <summary>
        /// Default width of the path box in half-width characters, matching the DefaultValue below.
        /// </summary>
        private int m_MaxPathLength = 40;

        public TormetoPathSet()
        {
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            m_PathTextBox.AutoTextSize = false;
            // The box's text change is raised again with this control as sender.
            m_PathTextBox.TextChanged += (s, e) => PathTextChanged?.Invoke(this, e);
            // F8 in the path box opens the same dialog as the button.
            m_PathTextBox.F8Press += (s, e) => Browse();
            m_ReferButton.Click += (s, e) => Browse();
            Controls.AddRange(new Control[] { m_Label, m_PathTextBox, m_ReferButton });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TORMETO.BaseFramework.IClientProcess ClientProcess { get; set; }

        /// <summary>見出し</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return m_Label.Text; }
            set { m_Label.Text = value; PerformLayout(); }
        }

        /// <summary>パス</summary>
        public string PathText
        {
            get { return m_PathTextBox.Text; }
            // Null is stored as an empty string, so Browse and CheckPath can Trim without a null
            // check.
            set { m_PathTextBox.Text = value ?? string.Empty; }
        }

        [DefaultValue(0)]
        public int MaxLabelLength
        {
            get { return m_MaxLabelLength; }
            set { m_MaxLabelLength = value; PerformLayout(); }
        }

        /// <summary>パス欄の幅（半角文字数）</summary>
        [DefaultValue(40)]
        public int MaxPathLength
        {
            get { return m_MaxPathLength; }
            set { m_MaxPathLength = value; PerformLayout(); }
        }

        /// <summary>入力できるパスの長さ</summary>
        [DefaultValue(0)]
        public int LimitPathLength
        {
            // 32767 is the TextBox default MaxLength and is shown as 0, meaning no limit; setting
            // 0 or less restores it.
            get { return m_PathTextBox.MaxLength == 32767 ? 0 : m_PathTextBox.MaxLength; }
            set { m_PathTextBox.MaxLength = value > 0 ? value : 32767; }
        }

        [DefaultValue(PathInputMode.File)]
        public PathInputMode PathInputMode { get; set; }

        /// <summary>参照の最初のフォルダ</summary>
        [DefaultValue(null)]
        public string InitialDirectory { get; set; }

        /// <summary>参照の最初のファイル名</summary>
        [DefaultValue(null)]
        public string InitialFileName { get; set; }

        /// <summary>既定の拡張子</summary>
        [DefaultValue(null)]
        public string DefaultExt { get; set; }

        /// <summary>ファイルの種類（OpenFileDialog.Filter の書式）</summary>
        [DefaultValue(null)]
        public string Filter { get; set; }

        /// <summary>フォルダの参照の説明</summary>
        [DefaultValue(null)]
        public string FolderBrowserDialogDescription { get; set; }

        [DefaultValue(false)]
        public bool TrimStartMode
        {
            get { return m_PathTextBox.TrimStartMode; }
            set { m_PathTextBox.TrimStartMode = value; }
        }

        [DefaultValue(false)]
        public bool TrimEndMode
        {
            get { return m_PathTextBox.TrimEndMode; }
            set { m_PathTextBox.TrimEndMode = value; }
        }

        /// <summary>
        /// Hides the control's own ImeMode so the setting reaches the path box where typing
        /// happens.
        /// </summary>
        public new ImeMode ImeMode
        {
            get { return m_PathTextBox.ImeMode; }
            set { m_PathTextBox.ImeMode = value; }
        }

        public event EventHandler PathTextChanged;

        private bool IsFolderMode
        {
            // Directory and FolderOnly both browse for and check a folder; every other mode works
            // with a file.
            get { return PathInputMode == PathInputMode.Directory || PathInputMode == PathInputMode.FolderOnly; }
        }

        /// <summary>参照ボタンを押したことにする</summary>
        public void PerformClick()
        {
            // Goes through the button's Click handler, which calls Browse.
            m_ReferButton.PerformClick();
        }

        /// <summary>参照ダイアログでパスを選ばせる（選んだら true）</summary>
        public bool Browse()
        {
            // A disabled control opens no dialog and reports nothing chosen.
            if (!Enabled)
            {
                return false;
            }
            string current = PathText.Trim();
            if (IsFolderMode)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = FolderBrowserDialogDescription ?? string.Empty;
                    // The dialog starts at the typed folder if it exists, otherwise at
                    // InitialDirectory.
                    dialog.SelectedPath = Directory.Exists(current) ? current : (InitialDirectory ?? string.Empty);
                    if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    {
                        return false;
                    }
                    PathText = dialog.SelectedPath;
                    return true;
                }
            }
            // FileRefRequired opens an existing file; the other file modes use a save dialog.
            using (FileDialog dialog = PathInputMode == PathInputMode.FileRefRequired ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
            {
                dialog.DefaultExt = DefaultExt ?? string.Empty;
                if (!string.IsNullOrEmpty(Filter)) dialog.Filter = Filter;
                // Example: current text "C:\data\out.csv" starts the dialog in "C:\data" with
                // "out.csv" filled in; empty text uses InitialDirectory and InitialFileName.
                string directory = current.Length > 0 ? Path.GetDirectoryName(current) : InitialDirectory;
                // A folder that does not exist is not passed to the dialog.
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory)) dialog.InitialDirectory = directory;
                dialog.FileName = current.Length > 0 ? Path.GetFileName(current) : (InitialFileName ?? string.Empty);
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return false;
                }
                PathText = dialog.FileName;
                return true;
            }
        }

        /// <summary>入力されたパスを調べる（空・不正な文字・存在しないフォルダ・参照が要るのに無いファイルはエラー）</summary>
        public BusinessResult CheckPath()
        {
            BusinessResult result = new BusinessResult();
            string path = PathText.Trim();
            // The mnemonic ampersand is removed from the heading for messages: "Path(&P)" becomes
            // "Path(P)".
            string label = m_Label.Text.Replace("(&", "(").Replace("&", string.Empty);
            if (path.Length == 0)
            {
                result.SetErrorInfo(string.Empty, label + "を入力してください。");
                return result;
            }
            // Invalid path characters and a path longer than a set LimitPathLength both give the
            // same message.
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || (LimitPathLength > 0 && path.Length > LimitPathLength))
            {
                result.SetErrorInfo(string.Empty, label + "が正しくありません。");
                return result;
            }
            // Folder modes finish with the existence check; the file checks below do not apply.
            if (IsFolderMode)
            {
                if (!Directory.Exists(path))
                {
                    result.SetErrorInfo(string.Empty, "指定されたフォルダが見つかりません。");
                }
                return result;
            }
            if (PathInputMode == PathInputMode.FileRefRequired && !File.Exists(path))
            {
                result.SetErrorInfo(string.Empty, "指定されたファイルが見つかりません。");
                return result;
            }
            // In other file modes the file need not exist, but its folder must: "C:\out\a.csv"
            // fails when "C:\out" is missing, while a bare file name has no folder and passes.
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                result.SetErrorInfo(string.Empty, "指定されたフォルダが見つかりません。");
            }
            return result;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The label width comes from MaxLabelLength when set, otherwise from the measured
            // heading plus 4 pixels, and is 0 for an empty heading, which hides the label.
            int labelWidth = m_MaxLabelLength > 0 ? TextSizing.WidthOf(Font, m_MaxLabelLength, 4)
                : (string.IsNullOrEmpty(m_Label.Text) ? 0 : TextRenderer.MeasureText(m_Label.Text, Font).Width + 4);
            // The text box height sets the row height for all three parts.
            int height = m_PathTextBox.Height;
            int pathWidth = TextSizing.WidthOf(Font, m_MaxPathLength, 8);
            m_Label.Visible = labelWidth > 0;
            m_Label.SetBounds(0, 0, labelWidth, height);
            m_PathTextBox.SetBounds(labelWidth, 0, pathWidth, height);
            // The browse button is square, as wide as it is tall.
            m_ReferButton.SetBounds(labelWidth + pathWidth, 0, height, height);
            // The control always takes exactly the size of its row, whatever size the designer
            // gave it.
            Size = new Size(m_ReferButton.Right, height);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // An Alt mnemonic in the heading moves the focus to the path box.
            if (CanSelect && IsMnemonic(charCode, m_Label.Text))
            {
                m_PathTextBox.Focus();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
