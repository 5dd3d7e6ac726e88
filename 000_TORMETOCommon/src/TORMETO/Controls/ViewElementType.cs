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
        Row,
        HeadCell,

        // 本体のセル（AB50, A250 などの版の名前。セルのイベントは本体のセルで起きる）
        Body = Cell,

        // 呼び出し側が使う別名
        Cells = Cell,
        Data = Cell,
        DataBody = Cell,
        DataCell = Cell,
        DummyColumn = None,
        InfiniteElement = None,
        InputCell = Cell,
        Item = Cell,
        Table = None,
        View = None,
    }
}
