namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 西暦の年の桁数です。
    /// </summary>
    public enum YearKetaType
    {
        /// <summary>２桁（yy）</summary>
        Two = 0,
        /// <summary>４桁（yyyy）</summary>
        Four = 1,
        // H2300 の名前（別名・別の版の値）
        YYYY = Four,
        // S5100 の名前（別名・別の版の値）
        Keta4 = Four,
        // H5100 の名前（別名・別の版の値）：４桁
        LngKeta = Four,
    }
}
