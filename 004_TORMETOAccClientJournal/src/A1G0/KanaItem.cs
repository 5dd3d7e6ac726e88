/*
 * Supplies the Kana reading of an allocation basis as this item's value.
 */
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準の名前のよみ項目情報クラス
    /// </summary>
    public class KanaItem : EntityItem<BEAllocationBasis>
    {

        #region メソッド

        /// <summary>
        /// 値を取得します。
        /// </summary>
        /// <param name="entity">対象エンティティ</param>
        public override string GetValue(BEAllocationBasis entity)
        {
            // Kana is returned as is, with no formatting or null handling here.
            return entity.Kana;
        }

        #endregion
    }
}
