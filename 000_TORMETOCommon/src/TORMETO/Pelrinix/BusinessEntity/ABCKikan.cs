/*
 * Period kinds for ABC analysis. Non comes first, so it is the enum's default value.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣ分析の集計期間
    /// </summary>
    public enum ABCKikan
    {
        Non,
        FourWeeks,
        HikakuKikan,
        Now,
        Q1,
        Said,
        SelfMonth,
        SelfTerm,
        SelfYear,
        Std,
        Total,
    }
}
