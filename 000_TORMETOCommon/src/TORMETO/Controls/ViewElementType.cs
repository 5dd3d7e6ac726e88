/*
 * Kinds of view element. Only None, Cell and HeadCell are distinct. Every alias equals Cell except
 * DummyColumn, which equals None, so a dummy column counts as no element.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// ビューの要素
    /// </summary>
    public enum ViewElementType
    {
        None,
        Cell,
        HeadCell,

        // 本体のセル（AB50, A250, A260, H4400 などの版の名前。セルのイベントは本体のセルで起きる）
        Body = Cell,
        BodyCell = Cell,

        // 呼び出し側が使う別名
        Cells = Cell,
        Data = Cell,
        DataBody = Cell,
        DataCell = Cell,
        DummyColumn = None,
        InfiniteElement = Cell,
        InputCell = Cell,
        Item = Cell,
        Row = Cell,
        Table = Cell,
        View = Cell,
    }
}
