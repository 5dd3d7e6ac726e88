/*
 * Asks, through a two-choice radio group, whether to keep querying individually and print on the
 * same sheet (index 0) or go on to output such as printing (index 1). The choice is exposed as
 * RadioButtonSelectIndex after OK.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 単票合計版-個別合計版選択ダイアログ
    /// </summary>
    public partial class H5100TanpyoGokeiKobetsuOutputDialog : TormetoDialog
    {
        /// <summary>
        /// 選択ラジオボタンのインデックス
        /// </summary>
        public int RadioButtonSelectIndex { get; private set; }

        /// <summary>
        /// 単票合計版-個別合計版選択ダイアログのコンストラクタ
        /// </summary>
        public H5100TanpyoGokeiKobetsuOutputDialog()
        {
            InitializeComponent();
            // 初期値を設定します。
            tormetoMultiRadioButton1.SelectedIndex = 0;
        }

        /// <summary>
        /// OKボタン押下時の処理です。
        /// </summary>
        protected override void ClickOkButton()
        {
            // Copied before the base OK handling so callers can read it afterwards. If OK is never
            // pressed, the property stays 0.
            this.RadioButtonSelectIndex = this.tormetoMultiRadioButton1.SelectedIndex;
            base.ClickOkButton();
            
        }
    }
}
