/*
 * Names two short-typed use-mode values, 0 and 1.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>科目の使用区分（UseMode 列の値）</summary>
    internal enum UseMode : short
    {
        /// <summary>
        /// Zero is also default(UseMode), so unset values read as Normal.
        /// </summary>
        Normal = 0,
        Adjustment = 1,
    }
}
