using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// セルの高さの定義を提供します
    /// </summary>
    internal static class CellTextHeight
    {
        /// <summary>
        /// 通常の高さ
        /// </summary>
        public const float DefCellHeight = 1f;
    }
}
