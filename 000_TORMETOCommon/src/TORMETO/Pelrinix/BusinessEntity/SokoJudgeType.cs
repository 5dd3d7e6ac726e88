namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 不良在庫の判定方法です（条件画面の選択肢の順：0 倉庫別に判定する、1 全倉庫で判定する）。
    /// </summary>
    public enum SokoJudgeType
    {
        /// <summary>倉庫別に判定する</summary>
        KakuSoko = 0,
        /// <summary>倉庫別に判定する（印刷での呼び名）</summary>
        BySoko = KakuSoko,
    }
}
