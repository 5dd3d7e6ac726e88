using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 既存ファイルへの上書きモード
    /// </summary>
    public enum OverWriteMode
    {
        /// <summary>
        /// 上書きなし
        /// </summary>
        NotOverwrite,
        /// <summary>
        /// 上書きあり
        /// </summary>
        Overwrite
    }
}
