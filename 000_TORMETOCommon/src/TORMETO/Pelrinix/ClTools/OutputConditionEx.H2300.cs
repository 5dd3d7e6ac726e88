/*
 * Returns the output-method condition for a chosen output method. It takes stored per-method
 * settings when the object has them, and otherwise builds a condition from ColorMode.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        /// <summary>
        /// 出力方法の条件（選んだ選択肢：０はモノクロ）。出力方法ごとの条件を持つ出力条件ならその条件、持たなければ
        /// カラーかモノクロか（ColorMode）から作った条件です。
        /// </summary>
        /// <param name="type">出力方法</param>
        public OutputMethodCondition GetOutputMethodCondition(OutputMethodType type)
        {
            // Only a BEPelrinixOutputCondition keeps stored conditions for each output method.
            BEPelrinixOutputCondition withMethods = this as BEPelrinixOutputCondition;
            if (withMethods != null)
            {
                return withMethods.GetOutputMethodCondition(type);
            }
            // The fallback index comes from ColorMode: 1 for color, 0 for monochrome.
            return new OutputMethodCondition() { SelectedOutputMethodType = type, OptionSelectedIndex = this.ColorMode ? 1 : 0 };
        }
    }
}
