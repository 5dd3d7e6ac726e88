namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票番号を振る伝票の種類です。
    /// </summary>
    public enum DenpyoNoFubanType
    {
        /// <summary>入金伝票</summary>
        Nyukin = 0,
    }

    /// <summary>
    /// 伝票番号の振り方です。
    /// </summary>
    public enum DenpyoNoFubanHohoType
    {
        /// <summary>最後の番号を読んで次を振る</summary>
        Yomikomi = 0,
        /// <summary>端末（PC）ごとに振る</summary>
        PC = 1,
    }

    /// <summary>
    /// 伝票番号を振る単位です。
    /// </summary>
    public enum DenpyoNoFubanKijunType
    {
        /// <summary>仕訳（伝票）ごと</summary>
        Siwake = 0,
        /// <summary>得意先コードごと</summary>
        TokuisakiCode = 1,
    }

    /// <summary>
    /// 伝票番号を自動で振るかどうかです。
    /// </summary>
    public enum DenpyoFubanType
    {
        /// <summary>手入力</summary>
        Manual = 0,
        /// <summary>自動</summary>
        Auto = 1,
    }
}
