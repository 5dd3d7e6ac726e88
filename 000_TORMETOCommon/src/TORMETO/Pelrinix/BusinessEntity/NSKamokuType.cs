namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表の科目の区分です（仕入、仕入以外の購入、前払金）。
    /// </summary>
    public enum NSKamokuType
    {
        /// <summary>仕入（相手は買掛金）</summary>
        Shiire = 0,
        /// <summary>仕入以外の購入（相手は未払金）</summary>
        ShiireIgai = 1,
        /// <summary>前払金</summary>
        Maebarai = 2,
    }
}
