using TORMETO.Hub;


namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 電子文書の復旧フォルダー情報
    /// </summary>
    public class EDocRecoveryFolderInfo
    {
        /// <summary>
        /// フォルダーのパス
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// トークン情報
        /// </summary>
        public TokenInfo TokenInfo { get; set; }
    }
}
