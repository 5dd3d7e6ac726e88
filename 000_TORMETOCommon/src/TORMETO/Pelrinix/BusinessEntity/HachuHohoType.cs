namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注の方法（発注データの種類）です。
    /// </summary>
    public enum HachuHohoType
    {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>個別発注</summary>
        Kobetsu = 1,
        /// <summary>一括発注</summary>
        Ikkatsu = 2,
        /// <summary>引当発注</summary>
        Hikiate = 3,
        /// <summary>在庫補充</summary>
        Zaiko = 4,
    }
}
