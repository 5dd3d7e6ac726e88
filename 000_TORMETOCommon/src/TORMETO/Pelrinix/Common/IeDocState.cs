namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 出力の状態のうち、電子保存する PDF の情報を持つものです。
    /// </summary>
    public interface IeDocState
    {
        /// <summary>電子保存する PDF に付ける情報（電子保存しないときは null）</summary>
        EDocItemTag EDocItemTag { get; set; }
    }
}
