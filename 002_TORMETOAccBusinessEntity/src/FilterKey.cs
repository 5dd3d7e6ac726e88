/*
 * Builds a two-part lookup key from a filter item type and a paper type, with the paper type set
 * to BS when only the item type is given. The base tuple keeps the constructor arguments in order,
 * and the two properties read them back by position with a cast.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    #region キー
    /// <summary>
    /// フィルターの検索キー
    /// </summary>
    [System.Serializable]
    public class FilterKey : PTupleBase {

        /// <summary>
        /// フィルター項目の種類
        /// </summary>
        public FilterItemType FilterItemType {
            get {
                // Index 0 matches the first argument both constructors pass to the base, so
                // reordering those arguments would break these reads.
                return (FilterItemType)this.Items[0];
            }
        }

        /// <summary>
        /// 用紙区分
        /// </summary>
        public NpcPaperType PaperType {
            get {
                return (NpcPaperType)this.Items[1];
            }
        }

        /// <summary>
        /// 用紙区分がBSのフィルタキーの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="filterItemType">フィルター項目の種類</param>
        public FilterKey(FilterItemType filterItemType)
            : base(filterItemType, NpcPaperType.BS) {
        }

        /// <summary>
        /// 用紙区分を指定したフィルタキーの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="filterItemType">フィルター項目の種類</param>
        /// <param name="paperType">用紙区分</param>
        public FilterKey(FilterItemType filterItemType, NpcPaperType paperType)
            : base(filterItemType, paperType) {
        }

    }
    #endregion

}
