namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先精算一覧表の出力対象の指定方法です。
    /// </summary>
    public enum OutputTargetRMSJ
    {
        /// <summary>締日と精算期間で指定します</summary>
        SeisanKikan = 0,
        /// <summary>締日と精算期間（精算期間の支払先一覧）の別名</summary>
        RMS = SeisanKikan, OutputA = SeisanKikan, Settlement = SeisanKikan, Shiwake = SeisanKikan, Jigetsu = SeisanKikan, Hontai = SeisanKikan,
        /// <summary>精算日の範囲で指定します</summary>
        Seisanbi = 1,
    }
}
