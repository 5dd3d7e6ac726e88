/*
 * Lets the user pick a label from LabelList through AccLabelComboBox and enter a note, then
 * reports the outcome in LabelDialogResult. OK yields Update and copies the combo's choice into
 * SelectedLabel, the delete button yields Delete, and cancel or any other close yields Cansel.
 * Before showing, the caller fills LabelList and may set SelectedLabel, LabelText and
 * DeleteEnabled.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    #region  AccLabelDialog
    /// <summary>
    /// [会計]全パーツ共通ラベルダイアログ
    /// <para>フセンの登録と、フセン区分を変更する共通ダイアログを表現するフォームです。</para>
    /// </summary>
    /// <remarks>
    /// <para>指定ダイアログと、親となるダイアログの間に表示されます。</para>
    /// </remarks>
    public partial class AccLabelDialog : TORMETO.UITools.TormetoDialog
    {
        #region コンストラクタ
        /// <summary>
        /// [会計]全パーツ共通ラベルダイアログクラスのインスタンスを生成する
        /// </summary>
        public AccLabelDialog() 
        {
            InitializeComponent();

            // Cansel is the default, so a close that goes through none of the button handlers
            // still reports a cancel.
            this.LabelDialogResult = LabelDialogResult.Cansel;
            this.LabelList = new System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BELabel>();
        }
        #endregion コンストラクタ

        #region OnLoad()
        /// <summary>
        /// ダイアログ起動時のイベント処理
        /// </summary>
        /// <param name="e">イベント変数</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // The combo's own list is cleared and refilled from this dialog's LabelList before its
            // items are rebuilt, so earlier contents never remain.
            this.LabelComboBox.LabelList.Clear();
            this.LabelComboBox.LabelList.AddRange(this.LabelList);
            this.LabelComboBox.UpdateComboBoxItems();

            // When SelectedLabel is null, the combo keeps whatever selection it had after the
            // rebuild.
            if (this.SelectedLabel != null)
            {
                // 選択されたラベルを表示する
                this.LabelComboBox.SelectedLabel = this.SelectedLabel;
            }

            this.LabeledTextBox.Text = this.LabelText;
        }
        #endregion OnLoad()

        #region プロパティ
        /// <summary>
        /// ラベルの値を設定または取得する
        /// </summary>
        public string LabelText
        {
            // No backing field exists, so the value lives only in the text box.
            get { return this.LabeledTextBox.Text; }
            set { this.LabeledTextBox.Text = value; }
        }

        /// <summary>
        /// 削除ボタンを使用できるかを設定または取得する
        /// </summary>
        public bool DeleteEnabled
        {
            get { return this.ButtonDelete.Enabled; }
            set { this.ButtonDelete.Enabled = value; }
        }

        /// <summary>
        /// 選択したラベルオブジェクトを設定または取得する
        /// </summary>
        public TORMETO.Acc.BusinessEntity.BELabel SelectedLabel { get; set; }

        /// <summary>
        /// ラベルリストを取得する
        /// </summary>
        public System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BELabel> LabelList { get; private set; }

        /// <summary>
        /// ラベルダイアログの結果を設定または取得する
        /// </summary>
        public LabelDialogResult LabelDialogResult { get; private set; }
        #endregion プロパティ

        #region ClickOkButton()
        /// <summary>
        /// OKボタンクリックメソッド
        /// </summary>
        protected override void ClickOkButton()
        {
            // The result and the chosen label are stored before the base OK handling runs.
            this.LabelDialogResult = LabelDialogResult.Update;

            this.SelectedLabel = this.LabelComboBox.SelectedLabel;

            base.ClickOkButton();
        }
        #endregion ClickOkButton()

        #region ClickCancelButton()
        /// <summary>
        /// 取消ボタンクリックメソッド
        /// </summary>
        protected override void ClickCancelButton()
        {
            this.LabelDialogResult = LabelDialogResult.Cansel;
            base.ClickCancelButton();
        }
        #endregion ClickCancelButton()

        #region 削除ボタンクリック
        /// <summary>
        /// 削除ボタンクリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ButtonDelete_Click(object sender, System.EventArgs e)
        {
            // Close is called directly and DialogResult is not set, so LabelDialogResult alone
            // tells the caller that delete was chosen.
            this.LabelDialogResult = LabelDialogResult.Delete;

            this.Close();
        }
        #endregion 削除ボタンクリック
    }
    #endregion AccLabelDialog
}
