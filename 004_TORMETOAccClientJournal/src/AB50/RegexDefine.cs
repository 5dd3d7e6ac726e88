using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 正規表現を定義します。
    /// </summary>
    internal static class RegexDefine
    {
        /// <summary>
        /// 半角数字検出
        /// </summary>
        public const string HarfNumber = "^[0-9]*$";
    }
}
