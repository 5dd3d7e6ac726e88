namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求残高一覧表で出す得意先の残高滞留回数（残高が何回の締めにわたって残っているか）です。
    /// </summary>
    public enum Arrears
    {
        /// <summary>すべて（滞留していなくても出します）</summary>
        Today = 0,
        /// <summary>1回以上</summary>
        Shimebi = 1,
        /// <summary>2回以上</summary>
        ShimebiOne = 2,
        /// <summary>3回以上</summary>
        ShimebiTwo = 3,
    }
}
