/*
 * OutOfPeriod makes the launcher paint the company state red.
 */
namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// 会社の状態の表示スタイルです。
    /// </summary>
    public enum CompanyStateLabelStyle
    {
        Standard,
        OutOfPeriod,
    }
}
