/*
 * Add shares the value 0 with Creation, and Retire shares 1 with Deletion, so each pair cannot be
 * told apart once stored.
 */
namespace TORMETO.BaseFramework.MyNumber
{
    /// <summary>
    /// マイナンバーの変更区分です。
    /// </summary>
    public enum MyNumberChangeType
    {
        Creation = 0,
        Add = Creation,
        Deletion = 1,
        Retire = Deletion,
        Name = 2,
        Birth = 3,
        FamiyCD = 4,
        CodeDifferent = 5,
        Rest = 6,
    }
}
