namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 明細書の明細の分け方（支払先ごと・入荷先ごと）です。
    /// </summary>
    public enum MeisaiBunruiType
    {
        /// <summary>支払先ごと</summary>
        Shiharaisaki = 0,

        /// <summary>入荷先ごと</summary>
        Nyukasaki = 1,
    }
}
