/*
 * Holds the EDocLink table's column names as constants, so that queries can refer to them without
 * repeating string literals.
 */
namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// テーブル EDocLink の名前と列名です。
    /// </summary>
    public static class EDocLink
    {
        public const string Id = "Id";
        public const string LinkDetailId = "LinkDetailId";
        public const string LinkId = "LinkId";
        public const string LinkType = "LinkType";
        public const string URL = "URL";
        public const string UpdateTime = "UpdateTime";
    }
}
