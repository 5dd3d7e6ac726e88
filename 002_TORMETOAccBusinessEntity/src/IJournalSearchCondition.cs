using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳検索条件インターフェース
    /// </summary>
    public interface IJournalSearchCondition : ISearchCondition
    {
        /// <summary>
        /// 管理部門ID
        /// </summary>
        int MgrId { get; set; }

        /// <summary>
        /// MgrIdに対するクエリ演算子
        /// </summary>
        WhereQueryOperator MgrIdOperator { get; set; }

        /// <summary>
        /// キャッシュを使用するかどうか
        /// </summary>
        bool ByCache { get; set; }
    }
}
