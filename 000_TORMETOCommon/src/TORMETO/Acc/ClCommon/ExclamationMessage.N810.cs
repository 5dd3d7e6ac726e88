/*
 * Builds the message shown when a process cannot start under the data area's accounting standard.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ExclamationMessage
    {
        /// <summary>
        /// 会社の会計基準（製品区分）では起動できない処理を起動したときのメッセージを返します。
        /// </summary>
        /// <param name="productType">起動できない会計基準</param>
        /// <returns>メッセージ</returns>
        public static string GetStartUpMismatchAccountingStandard(NpcProductType productType)
        {
            string name = TermTool.GetEnumFieldText(productType);
            // Falls back to a generic message when the enum value has no display text.
            if (string.IsNullOrEmpty(name))
            {
                return "このデータ領域の会計基準では、処理を起動できません。";
            }
            return string.Format("会計基準が「{0}」のデータ領域では、処理を起動できません。", name);
        }
    }
}
