using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// 拡張子を定義します。
    /// </summary>
    internal enum Extend
    {
        /// <summary>
        /// .PHA
        /// </summary>
        [EnumFieldText(".PHA")]
        PHA = 0,
        /// <summary>
        /// .PHB
        /// </summary>
        [EnumFieldText(".PHB")]
        PHB,
    }
}
