/*
 * Six chart families declared without explicit values, so they number 0 to 5.
 */
namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// グラフの種類（面、横棒、縦棒、折れ線、円、ドーナツ）です。
    /// </summary>
    public enum GraphKind
    {
        Area,
        Bar,
        Column,
        Line,
        Pie,
        Doughnut,
    }
}
