namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の色の設定（ColorSetting）の位置です。ColorItemName の並びと同じ位置を指します。
    /// </summary>
    public enum LnOption
    {
        /// <summary>罫線</summary>
        Keisen = 0,
        /// <summary>タイトル行（見出し）</summary>
        Midashi = 1,
        /// <summary>明細行</summary>
        Meisai = 2,
        /// <summary>別名（集計キー２）</summary>
        BetsuMei = 4,
        /// <summary>毎名（集計キー１）</summary>
        MaiMei = 5,
        /// <summary>マイナス値</summary>
        MinusID = 8,
    }
}
