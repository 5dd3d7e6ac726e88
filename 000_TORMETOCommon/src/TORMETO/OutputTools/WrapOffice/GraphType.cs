/*
 * Chart variants in which each number is an Excel chart-type code, so the values must stay exactly
 * as they are, negative ones included, and the declaration order means nothing. The entries are
 * grouped as area, bar, column, line, pie and doughnut.
 */
namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// グラフの形式です。値は Excel のグラフの種類（XlChartType）の値です。
    /// </summary>
    public enum GraphType
    {
        Area = 1,
        Area_3D = -4098,
        StackedArea = 76,
        StackedArea_3D = 78,
        StackedAreaFull = 77,
        StackedAreaFull_3D = 79,
        Bar = 57,
        Bar_3DEffect = 60,
        StackedBar = 58,
        StackedBar_3DEffect = 61,
        StackedBarFull = 59,
        StackedBarFull_3DEffect = 62,
        ColumnClustered = 51,
        Column_3D = 54,
        StackedColumn = 52,
        StackedColumn_3D = 55,
        StackedColumnFull = 53,
        StackedColumnFull_3D = 56,
        Column_3DEffect = -4100,
        Line = 4,
        LineMarkers = 65,
        StackedLine = 63,
        StackedLine_withMarker = 66,
        StackedLineFull = 64,
        StackedLineFull_withMarker = 67,
        Line_3DEffect = -4101,
        Pie = 5,
        PieExploded = 69,
        PieOfPie = 68,
        BarOfPie = 71,
        Pie_3D = -4102,
        ExplodedPie3D = 70,
        Doughnut = -4120,
        DoughnutExploded = 80,
        // 別名（集合縦棒、マーカー付き折れ線）
        XlColumn = ColumnClustered,
        LineWithMarkers = LineMarkers,
    }
}
