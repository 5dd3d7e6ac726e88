/*
 * Shows a message and a grid of per-file errors, with every value taken from an
 * ErrorDialogController. On load, the label text, grid columns and row count come from the
 * controller, and the window is then sized from the controller's table width. The grid pulls each
 * cell on demand through the DemandCellData handler. The output button keeps the dialog open and
 * asks the controller to write the error log.
 */
#region 名前空間の参照
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
#endregion

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    internal class FileOperationErrorListDialog : TormetoDialog
    {
        #region プライベート メンバ
        /// <summary>
        /// Set only by the controller constructor; it supplies the message, columns, row count,
        /// cell values, table width and log output.
        /// </summary>
        private ErrorDialogController m_Controller;
        private IContainer components;
        private TormetoLabel MessageLabel;
        private TormetoView MainView;
        #endregion

        public FileOperationErrorListDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rejecting null here means the runtime code in OnLoad and ClickOkButton always has a
        /// controller when this constructor is used.
        /// </summary>
        public FileOperationErrorListDialog(ErrorDialogController controller) : this()
        {
            if (controller == null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
            this.m_Controller = controller;
        }

        /// <summary>
        /// ロード後の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer uses the parameterless constructor and has no controller, so data
            // loading and sizing are skipped there.
            if (!this.DesignMode)
            {
                this.MessageLabel.Text = this.m_Controller.Message;
                this.InitializeView();
                this.AdjustSize();
            }
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        private void InitializeView()
        {
            // デフォルトの背景色を設定
            this.MainView.BackColor = SystemColors.Control;

            // デフォルトの背景色を設定
            this.MainView.BackColor = SystemColors.Control;

            // デフォルトのスタイルを設定
            this.MainView.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.MainView.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            this.MainView.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.MainView.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.MainView.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.MainView.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // Clearing first means the grid shows only the columns the controller creates, not any
            // left over from an earlier setup.
            this.MainView.HeadColumns.Clear();
            this.MainView.BodyColumns.Clear();

            TormetoColumn[] HeaderColumns = this.m_Controller.CreateHeaderColumns().ToArray();
            foreach (TormetoColumn column in HeaderColumns)
            {
                this.MainView.HeadColumns.Add(column);
            }

            TormetoColumn[] BodyColumns = this.m_Controller.CreateBodyColumns().ToArray();
            foreach (TormetoColumn column in BodyColumns)
            {
                this.MainView.BodyColumns.Add(column);
            }

            // No rows are copied into the grid; it asks for each of these rows' cells through
            // MainView_DemandCellData.
            this.MainView.DataRowCount = this.m_Controller.DataCount;

            this.MainView.UpdateView();
        }

        /// <summary>
        /// サイズを調整します。
        /// </summary>
        private void AdjustSize()
        {
            // 1文字サイズを取得
            Size charSize = ControlSizeUnit.CalculateSize(this);

            // 一覧表示の横幅
            int MainViewHTotalWidth = (charSize.Width * m_Controller.GetTableWidth());

            // ダイアログサイズの計算
            this.Width = Padding.Left
                + MainView.Margin.Left
                + MainViewHTotalWidth
                + Padding.Right
                + MainView.Margin.Right
                // 縦スクロールバー
                + SystemInformation.VerticalScrollBarWidth;

            // The height stacks the caption, padding, label with its margins, a grid thirteen
            // character heights tall, the button with its margins and the horizontal scrollbar.
            // The width above works the same way: with a character width of 6 and a table width of
            // 100, the grid part is 600 pixels before padding, margins and the vertical scrollbar.
            this.Height = SystemInformation.CaptionHeight
                + Padding.Top
                + MessageLabel.Margin.Top
                + MessageLabel.Height
                + MessageLabel.Margin.Bottom
                + MainView.Margin.Top
                + charSize.Height * 13
                + MainView.Margin.Bottom
                + ButtonOK.Margin.Top
                + ButtonOK.Height
                + ButtonOK.Margin.Bottom
                + Padding.Bottom
                // 横スクロールバー
                + SystemInformation.HorizontalScrollBarHeight;

            // 最小サイズを上記のサイズに設定し
            // 最小サイズ以下にならないようにする
            this.MinimumSize = new Size(this.Width, this.Height);

        }

        /// <summary>
        /// 要求されたセルの値を返します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MainView_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // A missing controller or a null cell value shows as an empty cell instead of null.
            args.NewValue = this.m_Controller?.GetCellValue(args.RowIndex, args.Name) ?? 
                string.Empty;
        }

        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // リストを閉じない
            DialogResult = DialogResult.None;
            // The dialog itself is passed, so the controller can use it as the owner window while
            // writing the log.
            this.m_Controller.OutputErrorLog(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label text and ClientSize set here are replaced at run time by OnLoad and
        /// AdjustSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageLabel = new TormetoLabel();
            this.MainView = new TormetoView();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(469, 208);
            this.ButtonOK.Text = "出力(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(547, 208);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(547, 208);
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new Point(9, 9);
            this.MessageLabel.MaxLine = 2;
            this.MessageLabel.MaxTextLength = 60;
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new Size(360, 32);
            this.MessageLabel.TabIndex = 103;
            this.MessageLabel.Text = "処理が終了しました。\r\n一部の{0}が実行できませんでした。";
            // 
            // MainView
            // 
            this.MainView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MainView.ContextMenu = null;
            this.MainView.HeadContextMenu = null;
            this.MainView.ImeMode = ImeMode.Disable;
            this.MainView.InputFrameMode = true;
            this.MainView.Location = new Point(9, 56);
            this.MainView.Margin = new Padding(3, 15, 3, 3);
            this.MainView.Name = "MainView";
            this.MainView.SelectedMultiArea = new Rectangle[0];
            this.MainView.Size = new Size(610, 137);
            this.MainView.TabIndex = 104;
            this.MainView.DemandCellData += new DemandCellDataEventHandler(this.MainView_DemandCellData);
            // 
            // FileOperationErrorListDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(631, 264);
            this.Controls.Add(this.MainView);
            this.Controls.Add(this.MessageLabel);
            this.HelpVisible = false;
            this.Name = "ErrorDialog";
            this.OkText = "出力";
            this.Text = "エラー詳細";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.MessageLabel, 0);
            this.Controls.SetChildIndex(this.MainView, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
