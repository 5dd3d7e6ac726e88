/*
 * Shows a warning dialog: a message with an embedded link, and a checkbox about showing the
 * message next time. Set LinkText before Message, because the Message setter works out the link
 * area from LinkText at the moment of assignment, and a null LinkText makes that setter throw.
 * Clicking the link marks it visited and passes LinkPath to Process.Start. IsShowNextTime reads
 * and writes the checkbox state directly.
 */
namespace TORMETO.Acc
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using TORMETO.UITools;

    /// <summary>
    /// 更新時にメッセージと修復ログが出力されていた場合に表示するメッセージダイアログクラス
    /// </summary>
    public partial class ExclamationMessageDialog : TormetoDialog
    {
        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        public ExclamationMessageDialog()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ダイアログ起動時に発生するイベントを処理する
        /// </summary>
        /// <param name="e">EventArgsクラスのイベントデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Gets or sets LinkLabelのテキストを取得または設定する
        /// </summary>
        public string Message
        {
            get
            {
                return this.LinkLabel.Text;
            }

            set
            {
                if (value != null)
                {
                    this.LinkLabel.Text = value;
                    // The link starts where LinkText first appears in the new text and covers its
                    // length. For example, text "see log here" with LinkText "log" gives a start
                    // of 4 and a length of 3.
                    this.LinkLabel.LinkArea = new LinkArea(this.LinkLabel.Text.IndexOf(this.LinkText), this.LinkText.Length);
                }
                else
                {
                    // When the value is null, only the text is cleared and no link area is
                    // computed.
                    this.LinkLabel.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets リンクテキストを取得または設定する
        /// </summary>
        public string LinkText { get; set; }

        /// <summary>
        /// Gets or sets リンク先のURIを取得または設定する
        /// </summary>
        public string LinkPath { get; set; }

        /// <summary>
        /// 【ハイパーリンク】クリック時のイベントを処理する
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">LinkLabelLinkClickedEventArgsクラスのイベントデータ</param>
        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from marking the link or starting LinkPath is caught, so the dialog
            // stays open.
            try
            {
                // リンクがクリックされた後、リンクテキストを赤に変える
                e.Link.Visited = true;

                // 既定のブラウザでURIを開く
                Process.Start(this.LinkPath);
            }
            catch
            {
                // 起こり得るエラーは無視する
            }
        }

        /// <summary>
        /// Gets or sets 次回以降このメッセージを表示するかどうかを表すチェックボックスのセッター／ゲッター
        /// </summary>
        public bool IsShowNextTime
        {
            get
            {
                return this.NextShowCheckBox.Checked;
            }

            set
            {
                this.NextShowCheckBox.Checked = value;
            }
        }
    }
}
