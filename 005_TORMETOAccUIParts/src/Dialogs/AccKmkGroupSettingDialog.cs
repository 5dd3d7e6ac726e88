/*
 * Shows the entries of KmkGroupList by name in a combo box, preselects the entry whose Id equals
 * KmkGroupId, and on an OK close writes the chosen entry back to KmkGroup and KmkGroupId. The
 * caller fills KmkList and KmkGroupList and sets KmkGroupId before showing the dialog, because
 * OnLoad builds the combo from them. Combo indexes line up one-to-one with KmkGroupList indexes,
 * and the edit, close and load code all rely on this. The New and Edit buttons open
 * AccKmkGroupEditDialog modally and pass it the KmkList entries. Edit and Delete stay disabled
 * until the combo holds a real selection.
 */
namespace TORMETO.Acc.UIParts.Dialogs
{
    #region AccKmkGroupSettingDialog
    /// <summary>
    /// 科目グループの選択ダイアログクラス
    /// </summary>
    public partial class AccKmkGroupSettingDialog : TORMETO.UITools.TormetoDialog
    {
        #region コンストラクタ
        /// <summary>
        /// 科目グループの選択ダイアログクラスのインスタンスを生成する
        /// </summary>
        public AccKmkGroupSettingDialog()
        {
            InitializeComponent();

            // The setters are private, so callers fill these lists in place. Both start empty,
            // which leaves the combo empty if the caller adds nothing.
            this.KmkList = new System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEKmk>();
            this.KmkGroupList = new System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEKmkGroup>();
        }
        #endregion コンストラクタ

        #region OnLoad()
        /// <summary>
        /// The combo is filled before base.OnLoad runs, so it reflects whatever the caller put into
        /// the lists after construction.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            InitializeDialog();
            base.OnLoad(e);
        }
        #endregion OnLoad()

        #region プロパティ
        /// <summary>
        /// 科目グループＩＤを設定、取得する
        /// </summary>
        public int KmkGroupId { get; set; }

        /// <summary>
        /// 科目リストを設定または取得する
        /// </summary>
        public System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEKmk> KmkList { get; private set; }

        /// <summary>
        /// 科目グループリストを設定または取得する
        /// </summary>
        public System.Collections.Generic.List<TORMETO.Acc.BusinessEntity.BEKmkGroup> KmkGroupList { get; private set; }

        /// <summary>
        /// 科目グループ情報を設定または取得する
        /// </summary>
        public TORMETO.Acc.BusinessEntity.BEKmkGroup KmkGroup { get; private set; }
        #endregion プロパティ

        #region InitializeDialog()
        /// <summary>
        /// 科目グループの選択ダイアログの初期化を行う
        /// </summary>
        private void InitializeDialog()
        {
            // Clearing first keeps a repeated load from adding duplicate names. Items are added in
            // list order, so combo index i always names KmkGroupList[i].
            this.LabeledComboBoxKmkGroup.Items.Clear();
            this.KmkGroupList.ForEach(kmkGroup => this.LabeledComboBoxKmkGroup.Items.Add(kmkGroup.Name));

            // FindIndex returns -1 when no Id matches or the list is empty, which leaves nothing
            // selected. Example: Ids [3, 7, 9] with KmkGroupId 7 gives index 1, the second name.
            int index = KmkGroupList.FindIndex(kmkGroup => kmkGroup.Id == this.KmkGroupId);
            this.LabeledComboBoxKmkGroup.SelectedIndex = index;
        }
        #endregion InitializeDialog()

        #region LockMaster()
        /// <summary>
        /// マスタのデータのロックを行う(準備)。
        /// </summary>
        /// <returns>成功したらtrue</returns>
        private bool LockMaster()
        {
            return true;
        }
        #endregion LockMaster()

        #region UnLockMaster()
        /// <summary>
        /// マスタのデータのロック解除を行う(準備)。
        /// </summary>
        /// <returns>成功したらtrue</returns>
        private bool UnLockMaster()
        {
            return true;
        }
        #endregion UnLockMaster()

        #region ButtonNew_Click()
        /// <summary>
        /// ボタン押下(新規)
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ButtonNew_Click(object sender, System.EventArgs e)
        {
            // New mode passes only the subject list and no group. ShowDialog blocks until the edit
            // dialog closes, and Dispose is called explicitly because a form shown modally is not
            // disposed when it closes.
            var editDialog = new AccKmkGroupEditDialog();
            editDialog.KmkList.AddRange(this.KmkList);
            editDialog.State = TORMETO.Controls.LabelStateType.Normal;
            editDialog.ShowDialog(this);
            editDialog.Dispose();
        }
        #endregion ButtonNew_Click()

        #region ButtonEdit_Click()
        /// <summary>
        /// ボタン押下(編集)
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ButtonEdit_Click(object sender, System.EventArgs e)
        {
            var selectIndex = this.LabeledComboBoxKmkGroup.SelectedIndex;
            var editDialog = new AccKmkGroupEditDialog();
            editDialog.KmkList.AddRange(this.KmkList);

            // When the combo index falls inside the list, the matching group is handed over in
            // Edit state; otherwise the edit dialog opens in Normal state with no group. Example:
            // with 3 groups and index 2, KmkGroupList[2] is edited.
            if (selectIndex < this.KmkGroupList.Count)
            {
                editDialog.KmkGroup = this.KmkGroupList[this.LabeledComboBoxKmkGroup.SelectedIndex];
                editDialog.State = TORMETO.Controls.LabelStateType.Edit;
            }
            else
            {
                editDialog.State = TORMETO.Controls.LabelStateType.Normal;
            }

            editDialog.ShowDialog(this);
            editDialog.Dispose();
        }
        #endregion ButtonEdit_Click()

        #region ButtonDelete_Click()
        /// <summary>
        /// ボタン押下(削除)
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ButtonDelete_Click(object sender, System.EventArgs e)
        {
            // The question quotes the combo's SelectedText and offers Yes and No under the
            // dialog's title text.
            string message = "科目グループ '" +
                this.LabeledComboBoxKmkGroup.SelectedText +
                "' を削除します。\r\nよろしいですか？";

            TORMETO.UITools.TormetoMessageBox.Show(this, message, "科目グループの選択",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
        }
        #endregion ButtonDelete_Click()

        #region LabeledComboBoxKmkGroup_SelectedIndexChanged()
        /// <summary>
        /// 科目グループ一覧選択変更
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void LabeledComboBoxKmkGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both conditions must hold: a selected index and a non-empty selected text. Otherwise
            // Edit and Delete are switched off again, as they are in the designer defaults.
            if ((this.LabeledComboBoxKmkGroup.SelectedIndex >= 0) &&
                (string.IsNullOrEmpty(this.LabeledComboBoxKmkGroup.SelectedText) == false))
            {
                this.ButtonDelete.Enabled = true;
                this.ButtonEdit.Enabled = true;
            }
            else
            {
                this.ButtonDelete.Enabled = false;
                this.ButtonEdit.Enabled = false;
            }
        }
        #endregion LabeledComboBoxKmkGroup_SelectedIndexChanged()

        #region OnClosed()
        /// <summary>
        /// フォームがクローズしたとき
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnClosed(System.EventArgs e)
        {
            // Only an OK close takes the selection. On cancel, or with no selection, KmkGroup and
            // KmkGroupId keep their earlier values.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK && this.LabeledComboBoxKmkGroup.SelectedIndex != -1)
            {
                // The combo index is used directly as the list index, which is valid because the
                // combo was filled in KmkGroupList order.
                this.KmkGroup = this.KmkGroupList[this.LabeledComboBoxKmkGroup.SelectedIndex];
                this.KmkGroupId = this.KmkGroupList[this.LabeledComboBoxKmkGroup.SelectedIndex].Id;
            }
            
            base.OnClosed(e);
        }
        #endregion OnClosed()

    }
    #endregion AccKmkGroupSettingDialog
}
