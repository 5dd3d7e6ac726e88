/*
 * Puts the formal-print steps in front of output preparation. PrepareDocument stores the owner and
 * any given settings, and may raise FormalPrintSetting so a handler can cancel. It then lets the
 * settings' Preparing callback replace the settings, gives print and preview a temporary PDF path
 * when none is set, and finally calls the parameterless PrepareDocument. ShowFormalPrintDialog
 * maps its three buttons to FormalPrintDialogResult values.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 正式印刷（専用用紙）の流れ：設定画面で恒等印字（位置合わせのテスト印刷）をするかを選ばせます。
    /// </summary>
    public partial class OutputEngine
    {
        /// <summary>
        /// 正式印刷設計でプレビューするとき、出力の準備の前に起きます。処理した側は設定画面を出し、その結果を引数の DialogResult に返します
        /// （Canceled なら出力しません）。
        /// </summary>
        public event Action<OutputEngine, PreviewPrintEventArgs> FormalPrintSetting;

        /// <summary>出力の持ち主の画面（PrepareDocument で渡したもの）</summary>
        public IWin32Window Owner { get; set; }

        /// <summary>
        /// 持ち主の画面を指定して出力の準備をします。printSettings を渡せばその印刷条件で出力します。印刷条件に Preparing があれば、それが見栄え情報から作った印刷条件で出力します。
        /// 正式印刷設計のプレビュー（恒等印字でないもの）では、先に FormalPrintSetting を起こし、取り消されたら false を返します。
        /// </summary>
        public bool PrepareDocument(IWin32Window owner, PdfCondition printSettings)
        {
            // The owner is kept on the engine so later preview error messages can fall back to it.
            this.Owner = owner;
            // A null argument keeps the current PrintSettings instead of clearing them, which is
            // what the one-argument overload relies on.
            if (printSettings != null)
            {
                this.PrintSettings = printSettings;
            }
            // The event is raised only when a handler exists, formal settings are on, the header's
            // output type is Preview, and the document is not test data; otherwise preparation
            // goes straight on.
            if (this.FormalPrintSetting != null
                && this.PrintSettings != null && this.PrintSettings.UseFormalPrinterSettings
                && this.DocumentHeader != null && this.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Preview
                && !this.Document.IsTestData)
            {
                // The arguments start as PrintNow, so a handler that leaves DialogResult unchanged
                // lets output continue; only Canceled stops it.
                var args = new PreviewPrintEventArgs(FormalPrintDialogResult.PrintNow);
                this.FormalPrintSetting(this, args);
                if (args.DialogResult == FormalPrintDialogResult.Canceled)
                {
                    return false;
                }
            }
            // 印刷条件を渡した帳票が、この出力の見栄え情報から出力に使う印刷条件を作ります（null なら出力しません）。
            if (this.PrintSettings != null && this.PrintSettings.Preparing != null && this.DesignLayout != null)
            {
                // The callback may return a different settings object. A null result returns false
                // and leaves PrintSettings null.
                this.PrintSettings = this.PrintSettings.Preparing(this.DesignLayout);
                if (this.PrintSettings == null)
                {
                    return false;
                }
            }
            // このエンジンは印刷・プレビューも PDF に描くので、出力先のファイルがなければ一時ファイルに描きます。
            if (this.DocumentHeader != null && string.IsNullOrEmpty(this.DocumentHeader.FilePath)
                && (this.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Print || this.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Preview))
            {
                // For example, Print or Preview with an empty FilePath gets the temp folder plus a
                // 32-hex-digit GUID name with ".pdf"; other output types keep the empty path.
                this.DocumentHeader.FilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            }
            return this.PrepareDocument();
        }

        /// <summary>
        /// 正式印刷の設定画面を出します。「テスト印刷」は PrintNow、「印刷」は NotPrint、「キャンセル」は Canceled を返します。
        /// itemFlags の StartUpType があれば「次回から表示しない」を選ばせ、PrintSettings.StartUpFormalSetting に返します。
        /// </summary>
        public FormalPrintDialogResult ShowFormalPrintDialog(IWin32Window owner, PrintSettingItemFlags itemFlags)
        {
            using (var dialog = new Form())
            {
                dialog.Text = "正式印刷の設定";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.ClientSize = new System.Drawing.Size(360, 120);
                var label = new Label { Text = "専用用紙への位置合わせのため、恒等印字（テスト印刷）をしますか。", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(336, 30) };
                // The box starts checked when there are no settings, otherwise it follows
                // StartUpFormalSetting, and it is visible only when itemFlags includes
                // StartUpType.
                var check = new CheckBox { Text = "印刷の前にこの画面を表示する", Location = new System.Drawing.Point(12, 48), Size = new System.Drawing.Size(336, 20),
                    Checked = this.PrintSettings == null || this.PrintSettings.StartUpFormalSetting,
                    Visible = (itemFlags & PrintSettingItemFlags.StartUpType) != 0 };
                // The switch below maps these buttons' Retry, OK and Cancel values back to
                // formal-print results.
                var test = new Button { Text = "テスト印刷", DialogResult = DialogResult.Retry, Location = new System.Drawing.Point(96, 84), Size = new System.Drawing.Size(80, 24) };
                var print = new Button { Text = "印刷", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(182, 84), Size = new System.Drawing.Size(80, 24) };
                var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(268, 84), Size = new System.Drawing.Size(80, 24) };
                dialog.Controls.AddRange(new Control[] { label, check, test, print, cancel });
                dialog.AcceptButton = print;
                dialog.CancelButton = cancel;

                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                // The box's state is written back only if the dialog was not cancelled, the box
                // was visible and settings exist; closing the window counts as Cancel.
                if (result != DialogResult.Cancel && check.Visible && this.PrintSettings != null)
                {
                    this.PrintSettings.StartUpFormalSetting = check.Checked;
                }
                // Any result other than Retry or OK becomes Canceled.
                switch (result)
                {
                    case DialogResult.Retry:
                        return FormalPrintDialogResult.PrintNow;
                    case DialogResult.OK:
                        return FormalPrintDialogResult.NotPrint;
                    default:
                        return FormalPrintDialogResult.Canceled;
                }
            }
        }
    }
}
