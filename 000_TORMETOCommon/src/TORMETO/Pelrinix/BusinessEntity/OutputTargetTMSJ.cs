namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求一覧表の出力対象の指定方法です。
    /// </summary>
    public enum OutputTargetTMSJ
    {
        /// <summary>締日と請求期間で指定します</summary>
        TMS = 0,
        /// <summary>請求日の範囲で指定します</summary>
        Seikyubi = 1,
        /// <summary>締日と請求期間（請求期間の得意先一覧）の別名</summary>
        Period = TMS, Pelrinix = TMS,
        /// <summary>請求日（得意先ごとの請求日一覧）の別名</summary>
        Tokuisaki = Seikyubi,
        // H5100 の名前（別名・別の版の値）：今回分（締日の請求期間）
        ThisAccount = TMS,
    }
}
