/*
 * Event data carrying the output category chosen on a condition screen. The category is fixed at
 * construction and read-only afterwards.
 */
using System;

namespace TORMETO.UITools
{
    /// <summary>
    /// 条件の画面から出力（プリンター・プレビューなど）を求められたときの情報です。
    /// </summary>
    public class ConditionEventArgs : EventArgs
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="outputCategoryType">選ばれた出力先の区分</param>
        public ConditionEventArgs(TORMETO.BaseFramework.OutputCategoryType outputCategoryType)
        {
            this.OutputCategoryType = outputCategoryType;
        }

        /// <summary>選ばれた出力先の区分</summary>
        public TORMETO.BaseFramework.OutputCategoryType OutputCategoryType { get; private set; }
    }
}
