/*
 * Names the table part a size change applies to, as four distinct values that every caller alias
 * below maps onto.
 */
namespace TORMETO.Controls
{
    /// <summary>
    /// サイズ変更の対象
    /// </summary>
    public enum ResizedTarget
    {
        /// <summary>
        /// Column is 0, Cell 1, Header 2 and Body 3, so aliases with the same value are equal and a
        /// switch may list only one of them per value.
        /// </summary>
        Column,
        Cell,
        Header,
        Body,

        // 呼び出し側が使う別名
        All = Column,
        BodyAndHead = Header,
        BodyCell = Cell,
        BodyColumn = Body,
        CellData = Cell,
        CellWidth = Cell,
        Data = Body,
        DataCell = Cell,
        DataMax = Body,
        EntireColumn = Column,
        FixColumns = Column,
        FixedColumnRight = Column,
        FootCell = Cell,
        FreeColumn = Column,
        Full = Column,
        Head = Header,
        HeadCell = Header,
        HeadColumn = Header,
        HeadData = Header,
        HeaderMax = Header,
        HeaderTitle = Header,
        LckColumn = Column,
        LeftColumn = Column,
        Other = Column,
        ScrollableColumn = Column,
        Table = Column,
        TreeView = Column,
    }
}
