/*
 * Lets the main form check a reference entity's kmk and tax class combination by handing the
 * entity to ValidateKmkTaxClassCombination.
 */
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// メイン画面を表すクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// 科目と税区分の組み合わせを検証した結果を返します。
        /// </summary>
        /// <param name="entity">参照エンティティ</param>
        /// <returns>検証結果</returns>
        private bool IsPrefomExclusionTargetSelectEntityRefEntity(BERefEntityEx entity)
        {
            // Returns exactly what ValidateKmkTaxClassCombination gives for the entity, with no
            // extra checks and no changes to state.
            return ValidateKmkTaxClassCombination(entity);
        }
    }
}
