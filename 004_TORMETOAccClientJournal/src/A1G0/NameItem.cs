/*
 * Supplies the Name of an allocation basis as this item's value.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準の名称項目情報クラス
    /// </summary>
    public class NameItem : EntityItem<BEAllocationBasis>
    {
        /// <summary>
        /// 値を取得します。
        /// </summary>
        /// <param name="entity">対象エンティティ</param>
        public override string GetValue(BEAllocationBasis entity)
        {
            // Name is returned as is, with no formatting here.
            return entity.Name;
        }
    }
}
