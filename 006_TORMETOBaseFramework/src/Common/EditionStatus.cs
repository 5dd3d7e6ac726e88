/*
 * Edition states numbered 0 to 2, with Invalid as the default value.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// エディションの状態です。
    /// </summary>
    public enum EditionStatus
    {
        Invalid = 0,
        Valid = 1,
        Purchased = 2,
    }
}
