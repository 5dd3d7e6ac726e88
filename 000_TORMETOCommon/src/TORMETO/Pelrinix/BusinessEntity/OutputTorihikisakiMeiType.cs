namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 取引先（入荷先など）の名称の出し方です。
    /// </summary>
    public enum OutputTorihikisakiMeiType
    {
        /// <summary>漢字名１と漢字名２</summary>
        漢字名１と漢字名２ = 0,

        /// <summary>漢字名１</summary>
        漢字名１ = 1,

        /// <summary>漢字名２</summary>
        漢字名２ = 2,
    }
}
