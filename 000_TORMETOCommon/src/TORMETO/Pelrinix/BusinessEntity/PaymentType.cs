namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入金の種別（受取手形か電子記録債権か）です。
    /// </summary>
    public enum PaymentType
    {
        /// <summary>受取手形</summary>
        Tegata = 1,
        /// <summary>電子記録債権</summary>
        Densai = 2,
        /// <summary>電子記録債権（条件画面での呼び名）</summary>
        Dendai = Densai,
        /// <summary>電子記録債権（印刷での呼び名）</summary>
        Denshi = Densai,
        /// <summary>電子記録債務（支払の条件画面での呼び名）</summary>
        Denshisaimu = Densai,
        /// <summary>手形（支払の明細表の画面での呼び名）</summary>
        手形 = Tegata,
        /// <summary>電子記録債権・債務（支払の明細表の画面での呼び名）</summary>
        電子記録債権 = Densai,
    }
}
