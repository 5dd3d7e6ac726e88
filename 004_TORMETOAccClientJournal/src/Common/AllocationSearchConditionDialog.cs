/*
 * Collects optional name and kana filters and, on OK, builds a new T condition from them for the
 * caller to read through Condition. Each filter is set together with a Like operator, and only
 * when its box is not empty; an empty box leaves T's default for that field. Condition keeps its
 * default value until OK is pressed.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.Common {
    /// <summary>検索条件入力画面</summary>
    public partial class AllocationSearchConditionDialog<T> : TormetoDialog where T : ISearchCondition, new() {

        public AllocationSearchConditionDialog(string nameCaption) {
            // 必要なデザイナ サポート メソッド呼び出しです。
            this.InitializeComponent();

            // The caption supplied by the caller replaces the designer's label on the name box.
            this.LabeledTextBoxName.LabelText = nameCaption;

            if (this.DesignMode) return;

        }

        /// <summary>作成された検索条件オブジェクト</summary>
        public T Condition { get; private set; }

        /// <summary>「OK」ボタン押下時に呼出される処理</summary>
        protected override void ClickOkButton() {
            this.Condition = new T();

            if (!string.IsNullOrEmpty(this.LabeledTextBoxName.Text)) {
                this.Condition.Name = this.LabeledTextBoxName.Text;
                this.Condition.NameOperator = WhereQueryOperator.Like;
            }

            if (!string.IsNullOrEmpty(this.LabeledTextBoxKana.Text)) {
                this.Condition.Kana = this.LabeledTextBoxKana.Text;
                this.Condition.KanaOperator = WhereQueryOperator.Like;
            }

            base.ClickOkButton();
        }
    }
}
