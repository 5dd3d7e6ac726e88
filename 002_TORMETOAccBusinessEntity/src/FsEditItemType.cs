/*
 * Edit operations on financial statements items, codes 0 to 5.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public enum FsEditItemType
    {
        Text = 0x0,
        Assemble = 0x1,
        ChangeLine = 0x2,
        PageFeed = 0x3,
        Shrink = 0x4,
        ChangeName = 0x5
    }
}
