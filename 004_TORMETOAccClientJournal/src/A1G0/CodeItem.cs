/*
 * Supplies the Code of an allocation basis as this item's value.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準のコード項目情報クラス
    /// </summary>
    public class CodeItem : EntityItem<BEAllocationBasis>
    {
        #region メソッド

        /// <summary>
        /// 値を取得します。
        /// </summary>
        /// <param name="entity">対象エンティティ</param>
        public override string GetValue(BEAllocationBasis entity)
        {
            // Code is returned as is, with no formatting or null handling here.
            return entity.Code;
        }

        #endregion
    }
}
