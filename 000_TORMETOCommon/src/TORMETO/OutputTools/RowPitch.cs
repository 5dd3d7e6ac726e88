namespace TORMETO.OutputTools
{
    /// <summary>
    /// 帳票の行の送り（１インチあたりの行数）です。値は１インチの行数です。
    /// </summary>
    public enum RowPitch
    {
        /// <summary>１／８インチ（８行／インチ）</summary>
        Normal = 8,

        /// <summary>１／６インチ（６行／インチ）</summary>
        Large = 6,
    }
}
