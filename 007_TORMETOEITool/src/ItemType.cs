/*
 * Has one member, NotSupported, which is also the default value.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 品目分類のスキームです。対応していないスキームは文字列のまま持ちます。
    /// </summary>
    [NotSupported]
    public enum ItemType
    {
        NotSupported = 0,
    }
}
