/*
 * Describes one output choice for a report: its type, display text, an optional list of options
 * with a selected index, a file path and some flags. Setters for the text, the options, the
 * selected option and visibility raise Changed, which the owning collection forwards to
 * OutputMethodHeader so that its controls are redrawn; FilePath, FillExtension, PathType and the
 * document flag raise nothing. GetFilePath joins the typed path with DefaultExtension, which
 * depends on both Type and the selected option.
 */
using System;
using System.ComponentModel;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// 出力方法（印刷・プレビュー・ファイルなど）の一つ。オプション（カラーモード・ファイルの種類など）とファイルのパスを持つ。
    /// </summary>
    [ToolboxItem(false)]
    public class OutputMethod : Component
    {
        /// <summary>
        /// Never null, because the setter replaces null with an empty array, so readers can use
        /// Length directly.
        /// </summary>
        private string[] m_OptionItems = new string[0];
        private int m_OptionSelectedIndex;
        private bool m_Visible = true;
        /// <summary>
        /// Empty means the display text falls back to the text for Type.
        /// </summary>
        private string m_Text = string.Empty;

        public OutputMethod()
        {
        }

        /// <summary>
        /// Joins the designer container when one is given, so that the container disposes it along
        /// with itself.
        /// </summary>
        public OutputMethod(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>出力方法</summary>
        public OutputMethodType Type { get; set; }

        /// <summary>表示する名前（空なら出力方法の名前）</summary>
        public string Text
        {
            // An empty stored text falls back to the text that Tool.GetEnumFieldText gives for
            // Type.
            get { return string.IsNullOrEmpty(m_Text) ? EnumText(Type) : m_Text; }
            // null is stored as empty, so assigning null brings back the fallback text.
            set { m_Text = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>オプションの見出し</summary>
        [DefaultValue(null)]
        public string OptionText
        {
            get { return m_OptionText; }
            set { m_OptionText = value; OnChanged(); }
        }

        private string m_OptionText;

        /// <summary>オプションの項目</summary>
        public string[] OptionItems
        {
            get { return m_OptionItems; }
            // Resets the selection to 0 when it would point past the new list, while a negative
            // index is kept; replacing a 3-item list with a 1-item list while index 2 is selected
            // leaves index 0.
            set { m_OptionItems = value ?? new string[0]; if (m_OptionSelectedIndex >= m_OptionItems.Length) m_OptionSelectedIndex = 0; OnChanged(); }
        }

        /// <summary>選んだオプション</summary>
        [DefaultValue(0)]
        public int OptionSelectedIndex
        {
            get { return m_OptionSelectedIndex; }
            // Not range-checked here: ShowSelected clamps the index only for display, and
            // DefaultExtension tests only for 1.
            set { m_OptionSelectedIndex = value; OnChanged(); }
        }

        /// <summary>出力するファイルのパス（ファイル出力のとき）</summary>
        [DefaultValue(null)]
        public string FilePath { get; set; }

        /// <summary>パスに拡張子がなければ付ける</summary>
        [DefaultValue(true)]
        public bool FillExtension { get; set; } = true;

        /// <summary>パスが指すもの（Folder なら拡張子を補わない）</summary>
        [DefaultValue(OutputPathType.File)]
        public OutputPathType PathType { get; set; } = OutputPathType.File;

        /// <summary>電子文書の連携をする</summary>
        [DefaultValue(false)]
        public bool EDocIntegrationChecked { get; set; }

        /// <summary>
        /// Hiding a method makes the header drop its radio button and, if it was the selected one,
        /// move the selection to the first visible method.
        /// </summary>
        [DefaultValue(true)]
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; OnChanged(); }
        }

        /// <summary>ファイルのパスを入力させるか（ファイル出力のとき）</summary>
        [Browsable(false)]
        public bool FilePathEnabled
        {
            get { return IsFile; }
        }

        /// <summary>ファイルに出す方法か</summary>
        [Browsable(false)]
        public bool IsFile
        {
            get
            {
                // Seven types count as file output; any other type hides the path input and has no
                // default extension.
                return Type == OutputMethodType.PdfFile || Type == OutputMethodType.TextFile || Type == OutputMethodType.ExcelFile
                    || Type == OutputMethodType.WordFile || Type == OutputMethodType.HTML || Type == OutputMethodType.JournalSlip
                    || Type == OutputMethodType.SplitPDF;
            }
        }

        /// <summary>既定の拡張子（ファイル出力でないときは空）</summary>
        [Browsable(false)]
        public string DefaultExtension
        {
            get
            {
                switch (Type)
                {
                    case OutputMethodType.PdfFile: return ".pdf";
                    case OutputMethodType.TextFile: return ".csv";
                    // Option index 1 picks the older format, and any other index, 0 or out of
                    // range, picks .xlsx; the Word case below follows the same rule.
                    case OutputMethodType.ExcelFile: return m_OptionSelectedIndex == 1 ? ".xls" : ".xlsx";
                    case OutputMethodType.WordFile: return m_OptionSelectedIndex == 1 ? ".doc" : ".docx";
                    case OutputMethodType.HTML: return ".html";
                    case OutputMethodType.JournalSlip: return ".pdf";
                    case OutputMethodType.SplitPDF: return ".pdf";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>拡張子を補ったパス</summary>
        public string GetFilePath()
        {
            // null and surrounding spaces both count as no path.
            string path = (FilePath ?? string.Empty).Trim();
            // Only a non-empty file path with no extension gets one: "out" for ExcelFile with
            // option 1 becomes "out.xls", "out.txt" is left as it is, and Folder paths are never
            // extended.
            if (path.Length > 0 && FillExtension && IsFile && PathType == OutputPathType.File && !System.IO.Path.HasExtension(path))
            {
                path += DefaultExtension;
            }
            return path;
        }

        /// <summary>表示が変わった</summary>
        public event EventHandler Changed;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private static string EnumText(OutputMethodType type)
        {
            return Tool.GetEnumFieldText(type);
        }

        /// <summary>
        /// Returns Text so that lists and combo boxes show the display name.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
