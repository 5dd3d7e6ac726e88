/*
 * Holds the print options for the customer-by-supplier sales and purchase summary: the sales
 * (purchase) date range, which slips to total, the department group, which item attributes to
 * show, and the digit widths for the customer and item columns. It has no constructor, so the
 * grouping keys keep whatever defaults the base class sets. The initializers leave the item code
 * shown and the other attribute columns hidden.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先別仕入先別売上仕入集計表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEC4300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>売上日（仕入日）の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>売上日（仕入日）の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>集計する伝票</summary>
        public DenpyoTarget DenpyoTarget { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>商品コードを出すなら true</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>商品名２を出すなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出すなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出すなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出すなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>単位区分を出すなら true</summary>
        public bool IsTaniKubun { get; set; }

        /// <summary>取引先の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>取引先の印字桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>商品名の表示桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>商品の印字桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の表示桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>複製を返します。</summary>
        public new BEC4300Condition Clone()
        {
            // The new modifier hides the base Clone, so only calls through a BEC4300Condition
            // reference return this typed copy.
            return (BEC4300Condition)base.Clone();
        }
    }
}
