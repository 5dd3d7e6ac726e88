/*
 * Shows a dialog whose only state is one checkbox, exposed as SuppressionOtherModulesMessage, so a
 * caller can preset it before showing the dialog and read it back afterward.
 */
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 外部モジュール仕訳修正時の確認を行わない設定を行うフォームです。
    /// </summary>
    public partial class AccSuppressOtherModulesMessageDialog : TormetoDialog
    {
        #region プロパティ
        /// <summary>
        /// 確認メッセージ表示選択。
        /// </summary>
        public bool SuppressionOtherModulesMessage { get { return this.CheckBox.Checked; } set { this.CheckBox.Checked = value; } }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public AccSuppressOtherModulesMessageDialog()
        {
            // This creates CheckBox, which the property reads and writes directly, so this call
            // has to stay first in the constructor.
            InitializeComponent();
        }
        #endregion

    }
}
