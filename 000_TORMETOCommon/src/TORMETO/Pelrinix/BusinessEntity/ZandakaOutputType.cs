namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳（H7300）の残高の出し方です（条件ダイアログの「残高の表示」の順）。
    /// </summary>
    public enum ZandakaOutputType
    {
        /// <summary>伝票毎</summary>
        Denpyo = 0,

        /// <summary>日付毎</summary>
        Hizuke = 1,
    }
}
