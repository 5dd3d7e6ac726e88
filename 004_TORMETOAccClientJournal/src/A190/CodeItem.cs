/*
 * Supplies the code column's text for a list of BEAuto entities by returning each entity's Code as
 * stored.
 */
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A190
{
    /// <summary>
    /// コード列アイテム
    /// </summary>
    public class CodeItem : EntityItem<BEAuto>
    {
        /// <summary>
        /// アイテムからの値取得
        /// </summary>
        /// <param name="entity">エンティティ</param>
        /// <returns>表示文字列</returns>
        public override string GetValue(BEAuto entity)
        {
            // Returned as stored, with no trimming, padding or null substitution applied here.
            return entity.Code;
        }
    }
}
