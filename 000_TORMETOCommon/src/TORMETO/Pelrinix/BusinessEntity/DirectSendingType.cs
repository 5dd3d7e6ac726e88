namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 直送先の種類（発注の直送先が直送先マスターのものか、得意先か）です。
    /// </summary>
    public enum DirectSendingType
    {
        /// <summary>得意先</summary>
        Tokuisaki = 0,
        /// <summary>直送先</summary>
        ChokuSosaki = 1,
    }
}
