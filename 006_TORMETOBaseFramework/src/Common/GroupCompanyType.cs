/*
 * Company role in a group; Subsidiary is another name for Child, value 2.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// グループ会社の区分です。
    /// </summary>
    public enum GroupCompanyType
    {
        None = 0,
        Parent = 1,
        Child = 2,
        /// <summary>子会社</summary>
        Subsidiary = Child,
    }
}
