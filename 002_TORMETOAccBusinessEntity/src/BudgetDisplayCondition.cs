/*
 * Carries the budget kinds a search should include: initial, revised, diverted and next-year. It
 * also holds the revision and diversion number ranges and their money kinds. A caption constant
 * exists for each item so that screens and messages can name it. The class only stores values and
 * has no validation. The empty constructor leaves every flag false, every short at 0 and each
 * BudgetMoneyKind at its default enum value.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算検索条件エンティティ
    /// </summary>
    [Serializable]
    public class BudgetDisplayCondition : BusinessEntityBase
    {
        /// <summary>
        /// Each caption constant matches the property with the same stem, for example
        /// RevisionNumberFromCaption for RevisionNumberFrom, so a message about a field can reuse
        /// the matching text.
        /// </summary>
        public const string FirstCaption = "当初予算";
        public const string RevisionCaption = "補正予算";
        public const string RevisionNumberFromCaption = "補正次数の開始";
        public const string RevisionNumberToCaption = "補正次数の終了";
        public const string RevisionBudgetMoneyCaption = "補正予算の金額";
        public const string DivertCaption = "予算流用";
        public const string DivertNumberFromCaption = "流用回数の開始";
        public const string DivertNumberToCaption = "流用回数の終了";
        public const string DivertBudgetMoneyCaption = "予算流用の金額";
        public const string NextCaption = "次年度予算";

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo( BudgetDisplayCondition obj )
        {
            base.CopyTo( obj );
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new BudgetDisplayCondition Clone()
        {
            // This is a typed wrapper over the base clone. Because new hides rather than
            // overrides, code holding a BusinessEntityBase reference still calls the base method.
            return( BudgetDisplayCondition )base.Clone();
        }

        /// <summary>
        /// 当初予算
        /// </summary>
        public bool First { get; set; }

        /// <summary>
        /// 補正予算
        /// </summary>
        public bool Revision { get; set; }

        /// <summary>
        /// 補正次数の開始
        /// </summary>
        public short RevisionNumberFrom { get; set; }

        /// <summary>
        /// 補正次数の終了
        /// </summary>
        public short RevisionNumberTo { get; set; }

        /// <summary>
        /// 補正予算の金額
        /// </summary>
        public BudgetMoneyKind RevisionBudgetMoney { get; set; }

        /// <summary>
        /// 予算流用
        /// </summary>
        public bool Divert { get; set; }

        /// <summary>
        /// 流用回数の開始
        /// </summary>
        public short DivertNumberFrom { get; set; }

        /// <summary>
        /// 流用回数の終了
        /// </summary>
        public short DivertNumberTo { get; set; }

        /// <summary>
        /// 予算流用の金額
        /// </summary>
        public BudgetMoneyKind DivertBudgetMoney { get; set; }

        /// <summary>
        /// 次年度予算
        /// </summary>
        public bool Next { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BudgetDisplayCondition()
        {
        }
    }
}
