namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払実績表の出力対象（画面のラジオボタンの位置）です。
    /// </summary>
    public enum ShiharaiTarget
    {
        /// <summary>すべての支払先</summary>
        All = 0,

        /// <summary>支払金額がある支払先</summary>
        ShiharaiAri = 1,

        /// <summary>未払残高がある支払先</summary>
        MibaraiZandakaAri = 2,
    }
}
