/*
 * Dialog for choosing an output folder for payroll journal files, with a check before it accepts
 * the choice. On OK, the path is validated first. If it is valid, it is stored in TargetPath. If
 * either journal file (CompCode plus the PHA or PHB extension text) already exists there, the user
 * must confirm an overwrite before base OK handling runs. Any rejection resets DialogResult so the
 * dialog stays open.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// フォルダ指定ダイアログ
    /// </summary>
    public partial class FolderSpecifyDialog : TormetoDialog
    {
        #region プロパティ等

        /// <summary>
        /// 「PathSetText」プロパティ
        /// </summary>
        public string PathSetText
        {
            // Reads and writes the path control directly, so text assigned before showing the
            // dialog appears as its initial value.
            get { return this.PathSetFolder.PathText; }
            set { this.PathSetFolder.PathText = value; }
        }

        /// <summary>
        /// 「TargetPath」プロパティ
        /// </summary>
        public string TargetPath
        {
            // Set only on OK after the path check passes, and before the overwrite question, so
            // declining the overwrite still leaves it holding the path.
            get;
            private set;
        }

        /// <summary>
        /// 「CompCode」プロパティ
        /// </summary>
        public string CompCode
        {
            // Prefix of the file names checked on OK; the caller should assign it before the user
            // presses OK.
            get;
            set;
        }

        #endregion

        # region 

        public FolderSpecifyDialog()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Base load runs first, then the folder browser prompt is set on the path control.
            base.OnLoad(e);

            //ダイアログ
            this.PathSetFolder.FolderBrowserDialogDescription = "フォルダを指定してください。";
        }

        #region ボタン

        /// <summary>
        /// OKボタン押下イベント
        /// </summary>
        protected override void ClickOkButton()
        {
            // Only TormetoFileIOException is caught here; other exceptions pass to the caller.
            try
            {
                // 入力チェックのエラーを表示する 
                Tool.ActionWithAggregatedException(
                    delegate
                    {
                        BusinessResult result = this.PathSetFolder.CheckPath();
                        if (result.Status == BusinessStatus.Error)
                        {
                            TormetoMessageBox.ShowExclamation(this, result.ErrorMessage, this.Text);
                            // Resetting to None keeps the modal dialog open so the path can be
                            // corrected.
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        this.TargetPath = this.PathSetFolder.PathText;

                        // 対象フォルダ内に給与仕訳ファイルが存在する場合はメッセージを表示
                        string phaFileName = this.CompCode + TermTool.GetEnumFieldText(typeof(Extend), Extend.PHA);
                        // Either existing file triggers the overwrite question; both must be
                        // absent to skip it.
                        string phbFileName = this.CompCode + TermTool.GetEnumFieldText(typeof(Extend), Extend.PHB);
                        if (Tool.ExistsDirectoryFile(this.TargetPath, phaFileName) || 
                            Tool.ExistsDirectoryFile(this.TargetPath, phbFileName))
                        {
                            // Declining returns before base.ClickOkButton, so the base OK handling
                            // never runs for this click.
                            if (!TormetoMessageBox.ShowQuestion(this,
                                "指定したフォルダには、既に給与仕訳ファイルが存在します。\r\n上書きしてもよろしいですか？",
                                this.Text, true))
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }

                        // 親メソッド呼ぶ
                        base.ClickOkButton();
                    });
            }
            catch (TormetoFileIOException ex)
            {
                // ファイル入出力エラーを表示する
                TormetoMessageBox.ShowExclamation(this,
                    ex.InnerException.Message + Environment.NewLine + ex.Message, this.Text);
                // A file access error also keeps the dialog open; the message shows the inner
                // exception's text first, so InnerException must be set on every
                // TormetoFileIOException thrown here.
                this.DialogResult = DialogResult.None;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal and when it exists;
            // base disposal always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
