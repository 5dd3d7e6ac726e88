/*
 * Tax class entry is allowed only for an account carrying the change flag in its expansion
 * settings; a null account gives false.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>科目に消費税区分を入力できるか（科目の拡張設定で税区分を変えられるか）</summary>
        public static bool GetTaxClassEnabled(BEKmk kmk)
        {
            return kmk != null && kmk.IsExpansionType(KmkExpansionFlags.税区分変更可);
        }
    }
}
