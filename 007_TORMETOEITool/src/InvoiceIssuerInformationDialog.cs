/*
 * Shows the published details of one registered invoice issuer, looked up by registration number,
 * in read-only text boxes. Both ShowDialog overloads run Search before the form appears. Search
 * validates SearchKey, queries InvoiceIssuerCoreTool, and on success copies the first match into
 * the boxes and SelectedTarget. On a validation or lookup failure, or when nothing is found, a
 * message box is shown and Cancel is returned without displaying the dialog. SearchKey, and
 * optionally ParentControl, must be set before ShowDialog is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool
{
    public partial class InvoiceIssuerInformationDialog : TormetoDialog
    {
        /// <summary>
        /// 検索キー。
        /// </summary>
        public string SearchKey { get; set; }

        /// <summary>
        /// ダイアログの表示位置調整の基点になるコントロール。
        /// </summary>
        public Control ParentControl { get; set; }

        /// <summary>
        /// 選択された行。
        /// </summary>
        public Announcement SelectedTarget { get; private set; }

        /// <summary>
        /// デザイナ用コンストラクタ。
        /// </summary>
        public InvoiceIssuerInformationDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ダイアログのロード時の処理。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Form.ShowDialog raises Load only after Search has already filled the boxes, so the
            // layout below works on a populated form.
            this.InitializeControl();
        }

        /// <summary>
        /// コントロールを初期化する。
        /// </summary>
        private void InitializeControl()
        {
            if (this.ParentControl != null)
            {
                // PointToScreen of the origin gives the parent's top-left corner on screen, and
                // adding its height moves the dialog just below it. For example, a parent at
                // screen (100, 200) that is 24 high places the dialog at (100, 224).
                Point point = this.ParentControl.PointToScreen(new Point());
                point.Y += this.ParentControl.Height;
                this.Location = point;
            }

            // With the designer values (text box at 0,0 and margin left 20, top 18), the panel
            // lands at (20, 18).
            this.FlowLayoutPanel.Location = new Point(
                this.LabeledTextBoxRegistratedNumber.Location.X + this.FlowLayoutPanel.Margin.Left,
                this.LabeledTextBoxRegistratedNumber.Location.Y + this.FlowLayoutPanel.Margin.Top);

            // サイズ調整
            int width = this.FlowLayoutPanel.Width + this.FlowLayoutPanel.Margin.Left + this.FlowLayoutPanel.Margin.Right
                    + (this.Width - this.ClientSize.Width);
            // The height is the panel's bottom edge plus its bottom margin, the cancel button, the
            // gap between the button and the status bar, the status bar itself, and the title bar
            // and border (Height minus ClientSize.Height).
            int height = this.FlowLayoutPanel.Location.Y + this.FlowLayoutPanel.Height + this.FlowLayoutPanel.Margin.Bottom + this.ButtonCancel.Height
                    + (this.StatusBar.Location.Y - this.ButtonCancel.Location.Y - this.ButtonCancel.Height) + this.StatusBar.Height
                    + (this.Height - this.ClientSize.Height);

            Size size = new Size(width, height);
            // MinimumSize is lowered first because the designer minimum is 1095x392. Setting a
            // smaller Size before that would be clamped to the old minimum.
            this.MinimumSize = size;
            this.Size = size;
        }

        /// <summary>
        /// 検索(ダイアログ表示用)。
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // This method hides rather than overrides the base method, so it runs only when the
            // caller's reference is typed as this dialog. A failed search closes the form and
            // returns Cancel without showing it.
            if (!this.Search())
            {
                this.Close();

                return DialogResult.Cancel;
            }

            return base.ShowDialog();
        }

        /// <summary>
        /// 検索(ダイアログ表示用)。
        /// </summary>
        /// <param name="owner">ダイアログの親として表示し、他の内部ダイアログを無効にするコントロール。</param>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (!this.Search())
            {
                this.Close();

                return DialogResult.Cancel;
            }

            return base.ShowDialog(owner);
        }

        /// <summary>
        /// 検索。
        /// </summary>
        /// <returns>該当データを取得できた場合は true、それ以外は false。</returns>
        private bool Search()
        {
            bool isOK = false;
            // The lambda runs synchronously, so isOK holds its final value when it is returned.
            WaitCursorScope(this.ParentControl, () =>
            {
                ActionResult result = this.SearchCore();
                // Failure covers both an invalid key and a WebException converted in SearchCore.
                if (result.Status == ActionResultType.Failure)
                {
                    TormetoMessageBox.ShowExclamation(this.ParentControl, result.ErrorMessage, this.Text);
                    isOK = false;

                    return;
                }

                // A null list and an empty list are both reported as not found.
                if (result.Targets == null || result.Targets.Count == 0)
                {
                    TormetoMessageBox.ShowInformation(this.ParentControl, "該当するデータが見つかりません。", this.Text);
                    isOK = false;

                    return;
                }

                // Only the first match is shown, even when several are returned.
                this.SetValue(result.Targets.First());
                isOK = true;
            });

            return isOK;
        }

        /// <summary>
        /// The previous cursor is restored in finally, so an exception thrown by the action, such
        /// as EInvoiceException, does not leave the wait cursor on the parent. With no parent
        /// control, the action runs without any cursor change.
        /// </summary>
        private static void WaitCursorScope(Control parentControl, Action action)
        {
            if (parentControl == null)
            {
                action();

                return;
            }

            Cursor preCurosor = parentControl.Cursor;

            try
            {
                parentControl.Cursor = Cursors.WaitCursor;

                action();
            }
            finally
            {
                parentControl.Cursor = preCurosor;
            }
        }

        private ActionResult SearchCore()
        {
            // The key is checked before any network call, so a blank or malformed number never
            // reaches InvoiceIssuerCoreTool.
            ActionResult result = ValidateSearchKey(this.SearchKey);
            if (result.Status == ActionResultType.Failure)
            {
                return result;
            }

            try
            {
                return new ActionResult(InvoiceIssuerCoreTool.Search(new BEInvoiceIssuerCondition()
                {
                    RegistrationNumber = this.SearchKey,
                }));
            }
            catch (System.Net.WebException ex)
            {
                // A network error becomes a Failure result carrying a message, which Search shows
                // in a message box.
                return new ActionResult(InvoiceIssuerCoreTool.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped and propagates out of ShowDialog to the caller.
                throw new EInvoiceException(ex.Message, ex);
            }
        }

        private static ActionResult ValidateSearchKey(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return new ActionResult("事業者登録番号が設定されていません。");
            }

            if (!InvoiceIssuerTool.ValidateRegistrationNumber(key))
            {
                return new ActionResult("事業者登録番号が正しくありません。");
            }

            return new ActionResult();
        }

        private void SetValue(Announcement target)
        {
            this.LabeledTextBoxRegistratedNumber.Text = target.RegistratedNumber;
            this.LabeledTextBoxName.Text = target.Name;
            this.LabeledTextBoxKana.Text = target.Kana;
            this.LabeledTextBoxAddress.Text = target.DisplayAddress;
            this.LabeledTextBoxExpirationDate.Text = target.DisplayExpirationDate;

            // SelectedTarget is set only here, so it stays null whenever Search fails.
            this.SelectedTarget = target;
        }

        #region 内部クラス
        /// <summary>
        /// 処理結果タイプ。
        /// </summary>
        private enum ActionResultType
        {
            /// <summary>
            /// エラー。
            /// </summary>
            Failure,

            /// <summary>
            /// 正常。
            /// </summary>
            Success,
        }

        /// <summary>
        /// 処理結果。
        /// </summary>
        private class ActionResult
        {
            /// <summary>
            /// 結果ステータス。
            /// </summary>
            public ActionResultType Status { get; }

            /// <summary>
            /// エラーメッセージ。
            /// </summary>
            public string ErrorMessage { get; }

            /// <summary>
            /// 公表事業者情報。
            /// </summary>
            public List<Announcement> Targets { get; }

            /// <summary>
            /// 新しいインスタンスを作成する。エラーの場合
            /// </summary>
            /// <param name="errorMessage">エラーメッセージ。</param>
            public ActionResult(string errorMessage)
            {
                // A null or blank message produces Success with a null ErrorMessage, which makes
                // it equivalent to the parameterless constructor.
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    this.Status = ActionResultType.Success;
                    return;
                }

                this.ErrorMessage = errorMessage;
                this.Status = ActionResultType.Failure;
            }

            /// <summary>
            /// 新しいインスタンスを作成する。
            /// </summary>
            /// <param name="results">検索結果。</param>
            public ActionResult(List<Announcement> results)
            {
                // Targets is stored as given and may be null; Search checks for that.
                this.Targets = results;
                this.Status = ActionResultType.Success;
            }

            /// <summary>
            /// 新しいインスタンスを作成する。
            /// </summary>
            public ActionResult()
            {
                this.Status = ActionResultType.Success;
            }
        }
        #endregion
    }
}
