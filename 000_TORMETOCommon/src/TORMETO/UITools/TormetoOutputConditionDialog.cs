/*
 * Builds a base dialog where the user picks an output method, the detail items to print and a
 * printer, and on OK copies those choices into DocumentHeader. The constructor creates seven
 * output methods and four detail check items, and it forwards the header's change events to
 * overridable hooks. OnOutputMethodChanged enables the print-settings button only for screen,
 * printer and preview output. ClickOkButton runs ValidateSelectedOutputMethod, then
 * RetrieveSelectedOutputMethod, then the base OK handling, so retrieval can rely on a selected
 * method. Each detail item is found by its value string, and that string is also the name of the
 * DocumentHeader property it fills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools;

namespace TORMETO.UITools
{
    /// <summary>
    /// 印刷等の条件指示ダイアログの基底。出力先（OutputHeader）・出力する項目（CheckOutputDetails）・印刷設定を選ばせ、
    /// OK で選んだ内容を DocumentHeader に入れる。ファイル出力でパスが空なら閉じない。
    /// </summary>
    public partial class TormetoOutputConditionDialog : TormetoConditionDialog
    {
        private readonly OutputMethodHeader m_OutputHeader = new OutputMethodHeader();
        private readonly TormetoMultiCheckBox m_CheckOutputDetails = new TormetoMultiCheckBox();
        private readonly Button m_ButtonPrintSettings = new Button();
        /// <summary>
        /// Screen, formal print and Excel start hidden, and subclasses turn them on through the
        /// protected OutputMethod accessors. Formal print has the same Printer type as normal print
        /// and differs only in its text.
        /// </summary>
        private readonly OutputMethod m_Screen = new OutputMethod { Type = OutputMethodType.Screen, Visible = false };
        private readonly OutputMethod m_NormalPrint = new OutputMethod { Type = OutputMethodType.Printer };
        private readonly OutputMethod m_FormalPrint = new OutputMethod { Type = OutputMethodType.Printer, Text = "正式印刷", Visible = false };
        private readonly OutputMethod m_PreviewDialog = new OutputMethod { Type = OutputMethodType.PreviewDialog };
        private readonly OutputMethod m_PdfFile = new OutputMethod { Type = OutputMethodType.PdfFile };
        private readonly OutputMethod m_TextFile = new OutputMethod { Type = OutputMethodType.TextFile };
        private readonly OutputMethod m_ExcelFile = new OutputMethod { Type = OutputMethodType.ExcelFile, Visible = false };
        /// <summary>
        /// Holds the requested visibility of the detail check box, because Control.Visible reads
        /// false until the form itself is shown.
        /// </summary>
        private bool m_CheckOutputDetailsVisible = true;

        public TormetoOutputConditionDialog()
        {
            // 出力先（幅 437）と出力する項目が入る大きさ。部品を置く前に決めるので、右と下に付けた部品もこの大きさで置かれる。
            ClientSize = new Size(461, 236);
            m_OutputHeader.Name = "OutputHeader";
            m_OutputHeader.Location = new Point(12, 12);
            m_OutputHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // All seven methods are registered here, including the hidden ones, so a subclass only
            // has to change Visible to offer one.
            m_OutputHeader.OutputMethods.AddRange(new[] { m_Screen, m_NormalPrint, m_FormalPrint, m_PreviewDialog, m_PdfFile, m_TextFile, m_ExcelFile });
            // Header events are forwarded to virtual hooks, so subclasses override
            // OnOutputMethodChanged and OnOptionSelectedIndexChanged instead of subscribing.
            m_OutputHeader.OutputMethodChanged += (s, e) => OnOutputMethodChanged(e);
            m_OutputHeader.OptionSelectedIndexChanged += (s, e) => OnOptionSelectedIndexChanged(e);
            m_CheckOutputDetails.Name = "CheckOutputDetails";
            m_CheckOutputDetails.Text = "出力する項目";
            m_CheckOutputDetails.LabeledLineVisible = true;
            m_CheckOutputDetails.FixColumnCount = 4;
            // Each item's value is the name of the DocumentHeader property it fills in
            // RetrieveSelectedOutputMethod. If a value here is renamed without the matching string
            // there, GetOutputDetailSelected returns false for that item.
            m_CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item("CompanyNameVisible", "会社名"));
            m_CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item("PageVisible", "ページ"));
            m_CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item("PrintDateVisible", "印刷日"));
            m_CheckOutputDetails.ItemList.Add(new TormetoMultiCheckBox.Item("PrintUserInfoVisible", "出力者"));
            m_CheckOutputDetails.Location = new Point(12, 111);
            m_ButtonPrintSettings.Name = "ButtonPrintSettings";
            m_ButtonPrintSettings.Text = "印刷設定(&S)...";
            m_ButtonPrintSettings.Size = new Size(96, 23);
            m_ButtonPrintSettings.UseVisualStyleBackColor = true;
            // The bottom-left anchor at the OK button's top keeps this button on the OK button's
            // row when the form is resized.
            m_ButtonPrintSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_ButtonPrintSettings.Location = new Point(12, ButtonOK.Top);
            m_ButtonPrintSettings.Click += (s, e) => ClickPrintSettingsButton();
            // A fresh header is created here so RetrieveSelectedOutputMethod has a target. A
            // caller may replace it before showing the dialog, but it must not be null when OK is
            // pressed.
            DocumentHeader = new OutputDocumentHeader();
            Controls.AddRange(new Control[] { m_OutputHeader, m_CheckOutputDetails, m_ButtonPrintSettings });
        }

        /// <summary>出力先の選択</summary>
        protected OutputMethodHeader OutputHeader
        {
            get { return m_OutputHeader; }
        }

        /// <summary>出力する項目（値は DocumentHeader のプロパティ名）</summary>
        protected TormetoMultiCheckBox CheckOutputDetails
        {
            get { return m_CheckOutputDetails; }
        }

        /// <summary>印刷設定のボタン</summary>
        protected Button ButtonPrintSettings
        {
            get { return m_ButtonPrintSettings; }
        }

        protected OutputMethod OutputMethodScreen
        {
            get { return m_Screen; }
        }

        protected OutputMethod OutputMethodNormalPrint
        {
            get { return m_NormalPrint; }
        }

        /// <summary>正式な様式での印刷（既定は隠す）</summary>
        protected OutputMethod OutputMethodFormalPrint
        {
            get { return m_FormalPrint; }
        }

        protected OutputMethod OutputMethodPreviewDialog
        {
            get { return m_PreviewDialog; }
        }

        protected OutputMethod OutputMethodPdfFile
        {
            get { return m_PdfFile; }
        }

        protected OutputMethod OutputMethodTextFile
        {
            get { return m_TextFile; }
        }

        protected OutputMethod OutputMethodExcelFile
        {
            get { return m_ExcelFile; }
        }

        /// <summary>出力の見出し（OK で選んだ内容が入る）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OutputDocumentHeader DocumentHeader { get; set; }

        /// <summary>印刷の設定</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrinterSettings PrinterSettings { get; set; } = new PrinterSettings();

        /// <summary>テキストファイルへの出力を選べる</summary>
        [DefaultValue(true)]
        public bool TextFileVisible
        {
            get { return m_TextFile.Visible; }
            set { m_TextFile.Visible = value; }
        }

        /// <summary>出力する項目を表示する</summary>
        [DefaultValue(true)]
        public bool CheckOutputDetailsVisible
        {
            get { return m_CheckOutputDetailsVisible; }
            set { m_CheckOutputDetailsVisible = value; m_CheckOutputDetails.Visible = value; }
        }

        /// <summary>選んだ出力方法の種類</summary>
        [Browsable(false)]
        public OutputMethodType SelectedOutputMethodType
        {
            get { return m_OutputHeader.SelectedOutputMethodType; }
            set { m_OutputHeader.SelectedOutputMethodType = value; }
        }

        /// <summary>選んだ出力方法のオプション</summary>
        [Browsable(false)]
        public int OptionSelectedIndex
        {
            // With no method selected, the getter reports 0 and the setter does nothing, so the
            // option index always belongs to the current method.
            get { return m_OutputHeader.SelectedOutputMethod == null ? 0 : m_OutputHeader.SelectedOutputMethod.OptionSelectedIndex; }
            set { if (m_OutputHeader.SelectedOutputMethod != null) m_OutputHeader.SelectedOutputMethod.OptionSelectedIndex = value; }
        }

        /// <summary>出力する項目が選ばれているか</summary>
        protected bool GetOutputDetailSelected(string name)
        {
            // An unknown name gives index -1, which reads as not selected instead of throwing.
            int index = IndexOfDetail(name);
            return index >= 0 && m_CheckOutputDetails.GetSelected(index);
        }

        /// <summary>出力する項目を選ぶ・外す</summary>
        protected void SetOutputDetailSelected(string name, bool selected)
        {
            // Unknown names are ignored here and in SetOutputDetailVisible.
            int index = IndexOfDetail(name);
            if (index >= 0) m_CheckOutputDetails.SetSelected(index, selected);
        }

        /// <summary>出力する項目を表示する・隠す</summary>
        protected void SetOutputDetailVisible(string name, bool visible)
        {
            int index = IndexOfDetail(name);
            if (index >= 0) m_CheckOutputDetails.SetVisible(index, visible);
        }

        private int IndexOfDetail(string name)
        {
            for (int i = 0; i < m_CheckOutputDetails.ItemList.Count; i++)
            {
                // The static Equals accepts a null Value and compares strings by content. The
                // first item with a matching name wins.
                if (Equals(m_CheckOutputDetails.ItemList[i].Value, name)) return i;
            }
            return -1;
        }

        /// <summary>出力方法のオプションが変わった</summary>
        protected virtual void OnOptionSelectedIndexChanged(EventArgs e)
        {
        }

        /// <summary>出力方法が変わった（印刷設定は印刷・プレビューのときだけ押せる）</summary>
        protected virtual void OnOutputMethodChanged(EventArgs e)
        {
            OutputMethodType type = SelectedOutputMethodType;
            // The button is enabled for Printer, PreviewDialog, Screen and JournalSlip. Every
            // other type, such as PdfFile, TextFile or ExcelFile, disables it.
            m_ButtonPrintSettings.Enabled = type == OutputMethodType.Printer || type == OutputMethodType.PreviewDialog || type == OutputMethodType.Screen || type == OutputMethodType.JournalSlip;
        }

        /// <summary>印刷設定のボタン：プリンタを選ばせる</summary>
        protected virtual void ClickPrintSettingsButton()
        {
            // The dialog starts from the current PrinterSettings, and the property is reassigned
            // only when the user presses OK.
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.PrinterSettings = PrinterSettings;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    PrinterSettings = dialog.PrinterSettings;
                }
            }
        }

        /// <summary>選んだ出力方法を検証する（ファイル出力でパスが空なら警告して false）</summary>
        protected virtual bool ValidateSelectedOutputMethod()
        {
            OutputMethod method = m_OutputHeader.SelectedOutputMethod;
            // No selection counts as invalid, which also keeps RetrieveSelectedOutputMethod from
            // being reached with a null method.
            if (method == null)
            {
                return false;
            }
            // Example: with PdfFile selected and an empty path box, FilePathEnabled is true and
            // the length is 0, so the warning shows and OK is refused.
            if (method.FilePathEnabled && method.GetFilePath().Length == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "ファイル名を入力してください。", MessageCaption);
                return false;
            }
            return true;
        }

        protected override void ClickOkButton()
        {
            OutputMethod method = m_OutputHeader.SelectedOutputMethod;
            if (!ValidateSelectedOutputMethod())
            {
                // Resetting DialogResult to None keeps the modal form open, so the user can
                // correct the input and press OK again. Neither retrieval nor the base OK handling
                // runs.
                DialogResult = DialogResult.None;
                return;
            }
            // Retrieval comes before base.ClickOkButton, so DocumentHeader is already filled when
            // the base OK handling runs.
            RetrieveSelectedOutputMethod();
            base.ClickOkButton();
        }

        /// <summary>選んだ出力方法と出力する項目を DocumentHeader に入れる（OK のとき、検証の後）</summary>
        protected virtual void RetrieveSelectedOutputMethod()
        {
            OutputMethod method = m_OutputHeader.SelectedOutputMethod;
            // The method is non-null here because ClickOkButton calls this only after validation
            // has passed. An override that calls it from elsewhere must keep that order.
            string path = method.GetFilePath();
            // Only file-type methods keep the path. Printer, preview and screen output get an
            // empty FilePath.
            DocumentHeader.FilePath = method.IsFile ? path : string.Empty;
            // Each flag is true only if its item exists and is checked.
            DocumentHeader.CompanyNameVisible = GetOutputDetailSelected("CompanyNameVisible");
            DocumentHeader.PageVisible = GetOutputDetailSelected("PageVisible");
            DocumentHeader.PrintDateVisible = GetOutputDetailSelected("PrintDateVisible");
            DocumentHeader.PrintUserInfoVisible = GetOutputDetailSelected("PrintUserInfoVisible");
        }
    }
}
