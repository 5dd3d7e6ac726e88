namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の鏡の「御買上額」欄の出し方です（様式 7・8）。
    /// </summary>
    public enum OkaiagegakuranType
    {
        /// <summary>税込の御買上額（消費税の欄に税額）</summary>
        ZeiTsuki = 0,

        /// <summary>税抜の御買上額と消費税</summary>
        DaigakuZei = 1,

        /// <summary>税込の額だけ（消費税の欄に税込の額）</summary>
        ZeitakiKonyu = 2,
    }
}
