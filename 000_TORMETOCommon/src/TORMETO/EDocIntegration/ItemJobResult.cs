using TORMETO.BaseFramework;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑 1 件のジョブ（アップロード・関連付け）の結果です。
    /// </summary>
    public class ItemJobResult : BusinessResult
    {
        /// <summary>取り消した・飛ばしたか（開始のイベントで Cancel された）</summary>
        public bool Skipped { get; set; }
    }
}
