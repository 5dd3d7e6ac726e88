namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 印刷の行の送り（１インチあたりの行数）です。
    /// </summary>
    public enum RowPitch
    {
        /// <summary>6 行／インチ（標準）</summary>
        Default = 6,

        /// <summary>8 行／インチ</summary>
        Narrow = 8,

        // S5300 の名前（別名・別の版の値）
        /// <summary>１／８インチ（Narrow の別名）</summary>
        Normal = Narrow,

        /// <summary>１／６インチ（Default の別名）</summary>
        Large = Default,
    }
}
