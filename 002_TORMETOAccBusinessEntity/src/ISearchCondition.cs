/*
 * Name and Kana text filters, each with its own WhereQueryOperator for how the value is matched.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 検索条件インターフェース
    /// </summary>
    public interface ISearchCondition
    {
        string Name { get; set; }

        WhereQueryOperator NameOperator { get; set; }

        string Kana { get; set; }

        WhereQueryOperator KanaOperator { get; set; }
    }
}
