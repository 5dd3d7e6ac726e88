using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// アンサーデータのデータ形式を定義します
    /// </summary>
    public enum AnserDataType
    {
        /// <summary>
        /// タブ区切
        /// </summary>
        Tab = 0,

        /// <summary>
        /// カンマ区切
        /// </summary>
        Comma = 1
    }
}
