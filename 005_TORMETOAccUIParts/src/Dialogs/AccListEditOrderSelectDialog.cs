/*
 * Offers two sort orders, Code and Kana, as radio choices with Code preselected, and stores the
 * choice in SelectedOrder when OK is pressed. When constructed with true, OK first asks a
 * confirmation question. Answering no keeps the dialog open and leaves SelectedOrder unchanged.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    #region AccListEditOrderSelectDialog
    /// <summary>
    /// [会計]並び順の選択ダイアログ
    /// </summary>
    public partial class AccListEditOrderSelectDialog : TORMETO.UITools.TormetoDialog
    {
        #region フィールド

        /// <summary>
        /// 一括設定の確認メッセージを表示するかを保持する
        /// </summary>
        private bool m_ShowsConfirmationMessage;

        /// <summary>
        /// 並び順指定一括設定の確認メッセージ
        /// </summary>
        private readonly string m_BatchInsertConfirmMessage =
            "すでに部門が設定されているため、すべてクリアしてから一括設定を行います。" +
            System.Environment.NewLine + "よろしいですか？";

        #endregion

        #region プロパティ

        /// <summary>
        /// 選択された並び順を取得する
        /// </summary>
        public ListEditOrder SelectedOrder { get; private set; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="showsConfirmationMessage">並び順指定一括設定の確認メッセージを表示するかを設定する</param>
        public AccListEditOrderSelectDialog(bool showsConfirmationMessage)
        {
            InitializeComponent();

            // The flag is only read in ClickOkButton.
            m_ShowsConfirmationMessage = showsConfirmationMessage;
        }
        #endregion コンストラクタ

        #region OnLoad
        /// <summary>
        /// 起動時イベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // In the designer, the radio items are not built.
            if (this.DesignMode)
                return;

            this.InitializeControl();
        }
        #endregion OnLoad

        #region コントロールの初期化

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeControl()
        {
            // Each item's value is the ListEditOrder itself and its caption is that field's text,
            // so SelectedValue can be cast straight back to the enum.
            this.MultiRadioButtonOrder.ItemList.Clear();
            this.MultiRadioButtonOrder.ItemList.Add(
                new TORMETO.Controls.TormetoMultiRadioButton.Item(
                    ListEditOrder.Code,
                    TORMETO.BaseFramework.Tool.GetEnumFieldText(typeof(ListEditOrder), ListEditOrder.Code)));
            this.MultiRadioButtonOrder.ItemList.Add(
                new TORMETO.Controls.TormetoMultiRadioButton.Item(
                    ListEditOrder.Kana,
                    TORMETO.BaseFramework.Tool.GetEnumFieldText(typeof(ListEditOrder), ListEditOrder.Kana)));

            // Index 0 is the Code item, the first one added.
            this.MultiRadioButtonOrder.SelectedIndex = 0;
        }

        #endregion

        #region OKボタンクリック
        /// <summary>
        /// OKボタンクリック
        /// </summary>
        protected override void ClickOkButton()
        {
            // The question is shown only when the flag is set. On a no answer, DialogResult None
            // keeps the modal form open, and the return skips both storing SelectedOrder and the
            // base OK handling.
            if (m_ShowsConfirmationMessage &&
                TORMETO.UITools.TormetoMessageBox.ShowQuestion(
                    this, 
                    m_BatchInsertConfirmMessage,
                    this.Text,
                    false) == false) 
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;

                return;
            }

            // The cast holds because every item added in InitializeControl carries a ListEditOrder
            // value.
            this.SelectedOrder = (ListEditOrder)this.MultiRadioButtonOrder.SelectedValue;

            base.ClickOkButton();
        }
        #endregion
    }
    #endregion AccListEditOrderSelectDialog
}
