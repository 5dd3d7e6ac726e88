namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 色設定の位置（出力条件の ColorSetting の添字。帳票の ColorItemName の並びと同じです）。
    /// </summary>
    public enum COLORSETTING_JOB
    {
        /// <summary>罫線</summary>
        Line = 0,

        /// <summary>タイトル行</summary>
        Title = 1,

        /// <summary>明細行</summary>
        Detail = 2,

        /// <summary>小計（支払予定日計など）</summary>
        YoteibiTotal = 3,

        /// <summary>別名／別計（キー２）</summary>
        Key2 = 4,

        /// <summary>毎名／毎計（キー１）</summary>
        Key1 = 5,

        /// <summary>期間合計</summary>
        KikanTotal = 7,

        /// <summary>マイナス値</summary>
        HeadMinus = 8,
    }
}
