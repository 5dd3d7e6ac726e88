/*
 * Modal dialog that asks for the output PDF file path, pre-filled from the constructor argument,
 * and returns the confirmed path through OutputFilePath. On load it sizes the group box to wrap
 * the path control, fits the client area around it and the OK button, and copies OutputFilePath
 * into the path control. Pressing OK runs a chain of checks: a non-empty file name, extension
 * completion, the path control's CheckPath, and an overwrite question for existing files. Any
 * failure keeps the dialog open by setting DialogResult to None and refocusing the path control.
 */
using TORMETO.OutputTools;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.EITool.Output
{
    /// <summary>
    /// PDF出力の条件指示用ダイアログ
    /// </summary>
    internal class EIPdfOutputSelectFolderDialog : TormetoDialog
    {
        /// <summary>
        /// Holds the constructor's path until OK passes every check; after a cancel it still holds
        /// that initial value.
        /// </summary>
        public string OutputFilePath { get; private set; }

        /// <summary>
        /// 指定ディレクトリでインスタンスを初期化する
        /// </summary>
        /// <param name="filePath">PDF出力対象のディレクトリ</param>
        public EIPdfOutputSelectFolderDialog(string filePath)
        {
            InitializeComponent();
            // Only stored here; it reaches PathSet in OnLoad through InitializeControls.
            OutputFilePath = filePath;
        }

        /// <summary>
        /// ダイアログが表示される時に初期化する
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first; the DesignMode return then keeps the designer from running
            // runtime sizing.
            base.OnLoad(e);

            //デザイナなら初期化しない
            if (DesignMode)
                return;

            //コントロールの初期化
            this.AdjustSize();
            this.InitializeControls();
        }
        #region 初期化

        /// <summary>
        /// コントロールのサイズを調整する
        /// </summary>
        private void AdjustSize()
        {
            // The group box becomes its padding plus PathSet; with the designer values (padding
            // 12,18,12,12 and PathSet 354x20) that is 378x50.
            PathGroupBox.Size = new System.Drawing.Size(PathGroupBox.Padding.Left + PathSet.Width + PathGroupBox.Padding.Right, PathGroupBox.Padding.Top + PathSet.Height + PathGroupBox.Padding.Bottom);
            // The height stacks the group box bottom, the OK button with its vertical margins, and
            // the status bar.
            int height = PathGroupBox.Location.Y + PathGroupBox.Size.Height + ButtonOK.Margin.Top + ButtonOK.Size.Height + ButtonOK.Margin.Bottom + StatusBar.Height;
            // The width adds the form's right padding; with X 12, width 378 and padding 12 it
            // comes to 402.
            int width = PathGroupBox.Location.X + PathGroupBox.Size.Width + base.Padding.Right;
            this.ClientSize = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        private void InitializeControls()
        {
            PathSet.PathText = OutputFilePath;
        }

        #endregion

        #region 実行時処理

        /// <summary>
        /// OKボタンをクリックしたときの処理を行う。
        /// </summary> 
        protected override void ClickOkButton()
        {
            // Every path below sets DialogResult itself, so the result is decided by these checks.
            base.ClickOkButton();

            // A path with no file-name part, such as a bare folder or ".pdf" alone, is refused
            // before any extension is added.
            if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(PathSet.PathText)))
            {
                TormetoMessageBox.ShowExclamation(this, "ファイル名が入力されていません。", this.Text);
                DialogResult = DialogResult.None;
                PathSet.Focus();
                return;
            }

            // The extension is completed before CheckPath and File.Exists, so both look at the
            // final file name.
            this.AddFillExtension();
            var result = PathSet.CheckPath();
            if (result.Status != BusinessStatus.Ok)
            {
                TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, this.Text);
                DialogResult = DialogResult.None;
                PathSet.Focus();
                return;
            }

            // Only an existing file prompts; declining keeps the dialog open for editing.
            if (System.IO.File.Exists(PathSet.PathText))
            {
                if (!TormetoMessageBox.ShowQuestion(this, "指定したファイル " + PathSet.PathText + " は既に存在しています。" + Environment.NewLine + "上書きしてもよろしいですか？", this.Text))
                {
                    DialogResult = DialogResult.None;
                    PathSet.Focus();
                    return;
                }
            }

            // OutputFilePath is updated only here, after every check has passed.
            this.OutputFilePath = PathSet.PathText;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 拡張子の補完を行います。
        /// </summary>
        private void AddFillExtension()
        {
            string path = PathSet.PathText;
            string ext = System.IO.Path.GetExtension(path);
            // This checks for a trailing full-width (ideographic) space, which changes how the
            // extension is added.
            bool isSelectedTokuFolder = path.EndsWith("　");
            if (string.IsNullOrEmpty(ext))
            {
                // With no extension, ChangeExtension appends DefaultExt with its dot, e.g.
                // "C:\out\report" becomes "C:\out\report.pdf".
                path = System.IO.Path.ChangeExtension(path, PathSet.DefaultExt);
            }
            else if (isSelectedTokuFolder)
            {
                // DefaultExt may or may not begin with a dot; this makes sure exactly one dot is
                // inserted.
                string dotDefaultExt = PathSet.DefaultExt.StartsWith(".") ? PathSet.DefaultExt : "." + PathSet.DefaultExt;
                // The extension is appended after the trailing space instead of replacing the
                // existing extension.
                path = path + dotDefaultExt;
            }
            else
            {
                //なにもしない
                return;
            }

            // Any other path that already has an extension, such as "report.txt", returned earlier
            // unchanged.
            PathSet.PathText = path;

            // Processes pending window messages so the control handles its new text before the
            // checks continue.
            Application.DoEvents();
        }

        #endregion

        #region Windows Form デザイナで生成されたコード
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the rest is left to the base dialog.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PathGroupBox = new TORMETO.Controls.TormetoGroupBox();
            this.PathSet = new TORMETO.Controls.TormetoPathSet();
            this.PathGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(544, 225);
            this.ButtonOK.Size = new System.Drawing.Size(72, 22);
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(626, 225);
            this.ButtonCancel.Size = new System.Drawing.Size(72, 22);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(626, 225);
            this.ButtonHelp.Size = new System.Drawing.Size(72, 22);
            // 
            // PathGroupBox
            // 
            this.PathGroupBox.BottomControl = null;
            this.PathGroupBox.Controls.Add(this.PathSet);
            this.PathGroupBox.LabeledLineVisible = true;
            this.PathGroupBox.Location = new System.Drawing.Point(12, 12);
            this.PathGroupBox.Name = "PathGroupBox";
            this.PathGroupBox.Padding = new System.Windows.Forms.Padding(12, 18, 12, 12);
            this.PathGroupBox.Size = new System.Drawing.Size(448, 105);
            this.PathGroupBox.TabIndex = 103;
            this.PathGroupBox.TabStop = false;
            this.PathGroupBox.Text = "出力先の指定";
            // 
            // PathSet
            // 
            this.PathSet.ClientProcess = null;
            this.PathSet.DefaultExt = "pdf";
            this.PathSet.Filter = "PDFファイル(*.pdf)|*.pdf";
            this.PathSet.FolderBrowserDialogDescription = "出力先を指定してください。";
            this.PathSet.InitialDirectory = null;
            this.PathSet.InitialFileName = null;
            this.PathSet.Location = new System.Drawing.Point(12, 30);
            this.PathSet.MaxLabelLength = 12;
            this.PathSet.MaxPathLength = 44;
            this.PathSet.Name = "PathSet";
            this.PathSet.Size = new System.Drawing.Size(354, 20);
            this.PathSet.TabIndex = 0;
            this.PathSet.Text = "出力先パス";
            // 
            // EIPdfOutputSelectFolderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 297);
            this.Controls.Add(this.PathGroupBox);
            this.HelpVisible = false;
            this.Name = "EIPdfOutputSelectFolderDialog";
            this.OkText = "実行";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Text = "条件指示";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.PathGroupBox, 0);
            this.PathGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion


        private TormetoGroupBox PathGroupBox;
        private TormetoPathSet PathSet;
    }
}
