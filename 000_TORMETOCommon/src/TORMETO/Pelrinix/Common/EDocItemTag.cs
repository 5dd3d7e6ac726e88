namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 電子保存する帳票（PDF）に付ける情報です（摘要）。
    /// </summary>
    public class EDocItemTag
    {
        /// <summary>摘要（帳票の表題）</summary>
        public string Summary { get; set; }
    }
}
