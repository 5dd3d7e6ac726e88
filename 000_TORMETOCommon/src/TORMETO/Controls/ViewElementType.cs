namespace TORMETO.Controls
{
    /// <summary>
    /// ビューの要素
    /// </summary>
    public enum ViewElementType
    {
        None,
        Cell,
        BodyCell,
        Body,
        Row,

        // 呼び出し側が使う別名
        Cells = Cell,
        Data = Cell,
        DataBody = Cell,
        DataCell = Cell,
        DummyColumn = None,
        HeadCell = Cell,
        InfiniteElement = None,
        InputCell = Cell,
        Item = Cell,
        Table = None,
        View = None,
    }
}
