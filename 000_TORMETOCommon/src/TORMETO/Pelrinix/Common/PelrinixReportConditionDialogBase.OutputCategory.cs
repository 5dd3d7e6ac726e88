/*
 * Maps the output-destination radio group to OutputCategoryType by item position. It also offers
 * derived reports a hook, called from the constructor's SelectedValueChanged handler, for
 * switching fields when the choice changes.
 */
using System;
using System.ComponentModel;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の印刷条件画面の出力先（RadioOutputType の選択。項目の位置が OutputCategoryType の値）の扱いです。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>選んでいる出力先（選んでいなければ OutputEnable）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OutputCategoryType OutputCategoryType
        {
            // No selection (index -1) reads as OutputEnable. Otherwise the index is cast straight
            // to the enum, so the radio items must stay in enum order.
            get { return this.RadioOutputType.SelectedIndex < 0 ? OutputCategoryType.OutputEnable : (OutputCategoryType)this.RadioOutputType.SelectedIndex; }
            // Writes the enum's integer value as the index.
            set { this.RadioOutputType.SelectedIndex = (int)value; }
        }

        /// <summary>出力先の選択が変わったときに呼ばれます（帳票ごとに条件欄を切り替えます）。</summary>
        protected virtual void OnOutputCategoryChanged()
        {
        }
    }
}
