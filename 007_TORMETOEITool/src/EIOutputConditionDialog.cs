/*
 * Shows the print/preview/PDF output-condition dialog for the EI tool and moves its settings in
 * and out of a ProfileData record and an OutputDocumentHeader. Callers load saved settings with
 * InitializeFormItemValues, show the dialog, then read them back with RetrieveProfileData and
 * RetrieveDocumentHeader. Print and preview share one colour option, which
 * OnOptionSelectedIndexChanged keeps in step. On load the detail checkboxes are sized, and when
 * the dialog is first shown its height is fitted to the controls it contains.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.EITool
{
    /// <summary>
    ///  [EITool]出力条件ダイアログ
    ///  帳票印刷時の出力条件ダイアログ
    /// </summary>
    public class EIOutputConditionDialog : TORMETO.UITools.TormetoOutputConditionDialog
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Docked to fill the form, so its height equals the client area height that EditSize
        /// compares against.
        /// </summary>
        private TORMETO.Controls.TormetoPanel SizePanel;

        /// <summary>
        /// 白黒フラグ
        /// </summary>
        /// <returns>true:白黒 false:カラー</returns>
        public bool MonochromeState
        {
            get
            {
                // Option index 0 is the first OptionItems entry, "1:白黒", so true means monochrome
                // for whichever output type is current.
                switch (base.DocumentHeader.OutputType)
                {
                    case OutputType.Print:
                        return this.OutputHeader.OutputMethods[OutputMethodType.NormalPrint].OptionSelectedIndex == 0;

                    case OutputType.Preview:
                        return this.OutputHeader.OutputMethods[OutputMethodType.PreviewDialog].OptionSelectedIndex == 0;
                    case OutputType.File:
                        return this.OutputHeader.OutputMethods[OutputMethodType.PdfFile].OptionSelectedIndex == 0;
                    default:
                        // Output types other than Print, Preview and File are rejected rather than
                        // defaulting to a colour mode.
                        throw new TormetoException("想定外の出力先が指定されています。");
                }
            }
        }

        #region イベント定義

        public EIOutputConditionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both print and preview take OutputOption_Print, so they start with the same colour mode.
        /// Detail checkboxes are addressed by the same keys that RetrieveProfileData reads.
        /// </summary>
        public void InitializeFormItemValues(ProfileData profileData)
        {
            // プロファイルから取得した出力条件を画面要素に設定する
            this.OutputHeader.OutputMethods[OutputMethodType.NormalPrint].OptionSelectedIndex = profileData.OutputOption_Print;
            this.OutputHeader.OutputMethods[OutputMethodType.PreviewDialog].OptionSelectedIndex = profileData.OutputOption_Print;
            this.OutputHeader.OutputMethods[OutputMethodType.PdfFile].OptionSelectedIndex = profileData.OutputOption_PDF;
            this.OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).FilePath = profileData.OutputFilePath_PDF;

            base.SetOutputDetailSelected("PageVisible", profileData.OutputPageNumber);
            base.SetOutputDetailSelected("PrintDateVisible", profileData.OutputDate);
            base.SetOutputDetailSelected("PrintUserInfoVisible", profileData.OutputUser);
        }

        /// <summary>
        /// Returns a new ProfileData on every call, built from the current state of the controls.
        /// </summary>
        public ProfileData RetrieveProfileData()
        {
            // 画面要素から出力条件の情報を取得する
            ProfileData result = new ProfileData();

            result.OutputOption_Print = this.OutputHeader.OutputMethods[OutputMethodType.NormalPrint].OptionSelectedIndex;
            result.OutputOption_Print = this.OutputHeader.OutputMethods[OutputMethodType.PreviewDialog].OptionSelectedIndex;
            result.OutputOption_PDF = this.OutputHeader.OutputMethods[OutputMethodType.PdfFile].OptionSelectedIndex;
            result.OutputFilePath_PDF = this.OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).FilePath;

            result.OutputPageNumber = base.GetOutputDetailSelected("PageVisible");
            result.OutputDate = base.GetOutputDetailSelected("PrintDateVisible");
            result.OutputUser = base.GetOutputDetailSelected("PrintUserInfoVisible");

            return result;
        }

        #endregion

        #region 画面表示設定

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.InitializeControls();

            // 画面部品を初期化した後、端のレイアウトを再調整
            this.UpdateLayout();
        }

        /// <summary>
        /// Hides the company-name detail. It then widens each detail item's TextLength to the
        /// length StringTool reports plus 4; for example, a text length of 6 gives 10.
        /// </summary>
        private void InitializeControls()
        {
            //会社名
            base.SetOutputDetailVisible("CompanyNameVisible", false);
            
            for (int i = 0; i < CheckOutputDetails.ItemList.Count; i++)
            {
                CheckOutputDetails.ItemList[i].TextLength = StringTool.GetStringLength(CheckOutputDetails.ItemList[i].Text) + 4;
            }

        }

        /// <summary>
        /// EditSize runs here rather than in OnLoad because it measures controls that are laid out
        /// by the time the form is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // 出力先メッセージにフォーカスを取らせる(出力先への対応)
            this.OutputHeader.Focus();
            EditSize();
            base.OnShown(e);
        }

        /// <summary>
        /// ダイアログのサイズの編集を行います
        /// </summary>
        private void EditSize()
        {
            // Temporarily switches on AutoTextSize so the detail box reports its natural height.
            // It then restores the saved width so the box keeps its designed width.
            int originalPageParamWidth = this.CheckOutputDetails.Width;
            this.CheckOutputDetails.AutoTextSize = true;
            int extendSize = this.OutputHeader.Margin.Top + this.OutputHeader.Size.Height + this.OutputHeader.Margin.Bottom +
                this.ButtonCancel.Margin.Top + this.ButtonCancel.Size.Height + this.ButtonCancel.Margin.Bottom;
            // The detail box's height is added only when it is visible.
            if (this.CheckOutputDetailsVisible)
            {
                extendSize += this.CheckOutputDetails.Margin.Top + this.CheckOutputDetails.Size.Height + this.CheckOutputDetails.Margin.Bottom;
            }
            this.CheckOutputDetails.AutoTextSize = false;
            this.CheckOutputDetails.Width = originalPageParamWidth;
            this.CheckOutputDetails.Update();

            // SizePanel fills the client area, so the difference between the needed height and its
            // height is how much to grow or shrink. For example, a needed height of 200 against a
            // panel height of 223 shrinks the form by 23.
            this.Size = new Size(this.Size.Width, this.Size.Height + (extendSize - this.SizePanel.Size.Height));
        }

        #endregion

        #region 機能ボタン処理

        protected override void OnHelp(EventArgs e)
        {
            // 指定のヘルプ画面を表示する
            ShowHelp(System.Windows.Forms.HelpNavigator.Topic, "/a_Common/pri_siji.htm");
        }

        #endregion

        #region 帳票プレビュー・印刷イベント

        protected override void OnOptionSelectedIndexChanged(EventArgs e)
        {
            // 出力先により、タブ毎の各オブジェクトへ選択状態を書き込む
            if (this.SelectedOutputMethodType == OutputMethodType.NormalPrint || this.SelectedOutputMethodType == OutputMethodType.PreviewDialog)
            {
                this.OutputHeader.OutputMethods[OutputMethodType.NormalPrint].OptionSelectedIndex = this.OptionSelectedIndex;
                this.OutputHeader.OutputMethods[OutputMethodType.PreviewDialog].OptionSelectedIndex = this.OptionSelectedIndex;
            }
            else
            {
                this.OutputHeader.OutputMethods[OutputMethodType.PdfFile].OptionSelectedIndex = this.OptionSelectedIndex;
            }

            base.OnOptionSelectedIndexChanged(e);   // 常に最後に呼び出す
        }

        /// <summary>
        /// ヘッダ情報を取得します。
        /// </summary>
        /// <returns>呼出し元に受け渡して使用するヘッダ情報（呼出し元が使用して良いのはParam、Items）</returns>
        public OutputDocumentHeader RetrieveDocumentHeader()
        {
            // Fields are written to the object Clone returns, not to DocumentHeader itself. The
            // calendar mode is always set to the Western (Seireki) calendar.
            OutputDocumentHeader result = (OutputDocumentHeader)this.DocumentHeader.Clone();

            // 和暦・西暦モード
            result.KoyomiMode = KoyomiMode.Seireki;
            result.PageVisible = this.GetOutputDetailSelected("PageVisible");
            result.PrintDateVisible = this.GetOutputDetailSelected("PrintDateVisible");
            result.PrintUserInfoVisible = this.GetOutputDetailSelected("PrintUserInfoVisible");

            // Empty for print or preview; only file output carries a path.
            result.FilePath = this.GetFilePath();
            return result;
        }
        #endregion

        #region パラメーター

        /// <summary>
        /// ファイルパスを返します(存在しない場合は空の文字列を返します)
        /// </summary>
        private string GetFilePath()
        {
            switch (this.DocumentHeader.OutputType)
            {
                case OutputType.Print:
                case OutputType.Preview:
                    return string.Empty;
                case OutputType.File:
                    return OutputHeader.GetOutputMethod(OutputMethodType.PdfFile).FilePath;
                default:
                    throw new TormetoException("想定外の出力先が指定されています。");
            }
        }

        #endregion

        #region 画面部品

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adjusts the inherited controls and adds SizePanel. The text-file method is hidden, and
        /// every remaining method offers the two colour modes.
        /// </summary>
        private void InitializeComponent()
        {
            this.SizePanel = new TORMETO.Controls.TormetoPanel();
            this.SuspendLayout();
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.CheckOutputDetails.Location = new System.Drawing.Point(12, 111);
            this.CheckOutputDetails.Margin = new System.Windows.Forms.Padding(0, 9, 0, 3);
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(437, 66);
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 189);
            // 
            // OutputHeader
            // 
            this.OutputHeader.Size = new System.Drawing.Size(437, 88);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // OutputMethodNormalPrint
            // 
            this.OutputMethodNormalPrint.OptionItems = new string[] { "1:白黒", "2:カラー" };
            this.OutputMethodNormalPrint.OptionText = "カラーモード";
            // 
            // OutputMethodPreviewDialog
            // 
            this.OutputMethodPreviewDialog.OptionItems = new string[] { "1:白黒", "2:カラー" };
            this.OutputMethodPreviewDialog.OptionText = "カラーモード";
            // 
            // OutputMethodPdfFile
            // 
            this.OutputMethodPdfFile.OptionItems = new string[] { "1:白黒", "2:カラー" };
            this.OutputMethodPdfFile.OptionText = "カラーモード";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(221, 189);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(299, 189);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(377, 189);
            // 
            // SizePanel
            // 
            this.SizePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizePanel.Location = new System.Drawing.Point(0, 0);
            this.SizePanel.Name = "SizePanel";
            this.SizePanel.Size = new System.Drawing.Size(461, 223);
            this.SizePanel.TabIndex = 103;
            // 
            // EIOutputConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 245);
            this.Controls.Add(this.SizePanel);
            this.Name = "EIOutputConditionDialog";
            this.Text = "印刷等の条件指示";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.SizePanel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.CheckOutputDetails, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonPrintSettings, 0);
            this.Controls.SetChildIndex(this.OutputHeader, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region プロファイル連携用補助クラス

        /// <summary>
        /// A plain holder for saved settings. Print and preview share OutputOption_Print, while PDF
        /// has its own option and file path.
        /// </summary>
        public class ProfileData
        {
            public ProfileData()
            { }

            public int OutputOption_Print { get; set; }
            public int OutputOption_PDF { get; set; }

            public string OutputFilePath_PDF { get; set; }

            /// <summary>
            /// These three flags correspond to the PageVisible, PrintDateVisible and
            /// PrintUserInfoVisible detail checkboxes.
            /// </summary>
            public bool OutputPageNumber { get; set; }
            public bool OutputDate { get; set; }
            public bool OutputUser { get; set; }

        }

        #endregion

    }
}
