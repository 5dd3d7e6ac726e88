namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票が共通に使う決まった値です。
    /// </summary>
    public static class DefaultSetting
    {
        /// <summary>管理外（商品マスターにない商品）の行の商品コードの印</summary>
        public const string VENDARTICLECODE_NOTMANAGED = "*";
    }
}
