namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票明細の取引の区分です。
    /// </summary>
    public enum Ku
    {
        /// <summary>通常の取引</summary>
        Trai = 0,
        /// <summary>値引</summary>
        Nebiki = 1,
        /// <summary>赤伝（取消の伝票）</summary>
        Aka = 2,
        /// <summary>繰り返し分の取消</summary>
        KurikaesiCancel = 3,
        // 売上明細表（H4A00）が見るほかの版の区分（新しい値）
        Henpin = 4,
        Jyuuzu = 5,
        // H7600 の名前（別名・別の版の値）：粗利益を出さない（粗利の区分が固定の）行
        Kotei = 7700,
    }
}
