/*
 * Declares an internal comparison taking a sort kind, two untyped values and a collation type, and
 * returning an int ordering result.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    internal interface IEntityComparer
    {
        /// <summary>
        /// 文字列を比較します。
        /// </summary>
        int Compare(SortColumnType sortType, object x, object y, DatabaseCollationType type);
    }
}
