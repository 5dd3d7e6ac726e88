/*
 * Holds the settings for one run of shipping-label printing: which label sheet to use, how many
 * copies an address gets when its own count is 0 (BasePrintCount), and the row and column on the
 * sheet where printing starts. All three of these start at 1, so a fresh instance prints one copy
 * from the top-left position. Slip-number bounds and the input-user ID use 0 for no limit. Twelve
 * customer codes and twelve direct-ship codes carry the individually picked addresses, and they
 * start as null. The class derives from BEAtesakiConditionBase and is [Serializable], so any
 * property added to it needs a serializable type for runtime serialization to succeed.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷ラベルの印刷条件です。タイトル１（H450001）は出荷済（売上伝票）、タイトル２（H450002）は未出荷（受注伝票）、
    /// タイトル３（H450003）は検索項目１～５と個別指定による特定の得意先、タイトル４（H450004）は個別指定による特定の直送先です。
    /// </summary>
    [Serializable]
    public class BEH4500Condition : BEAtesakiConditionBase
    {
        /// <summary>タックシールの種類</summary>
        public BEH4500.PrintType PrintType { get; set; }

        /// <summary>基本枚数（枚数 0 の宛先の枚数）</summary>
        public short BasePrintCount { get; set; } = 1;

        /// <summary>印刷開始行</summary>
        public short PrintStartRow { get; set; } = 1;

        /// <summary>印刷開始列</summary>
        public short PrintStartColumn { get; set; } = 1;

        /// <summary>先方担当者名を印字するなら true</summary>
        public bool IsSenpoTantosya { get; set; }

        /// <summary>売上の伝票No（開始。0 なら指定なし）</summary>
        public int UriageNoFrom { get; set; }

        /// <summary>売上の伝票No（終了。0 なら指定なし）</summary>
        public int UriageNoTo { get; set; }

        /// <summary>売上伝票の出力順</summary>
        public BEH4500.OrderType OrderUriage { get; set; }

        /// <summary>受注伝票の出力順</summary>
        public BEH4500.OrderType OrderJuchu { get; set; }

        /// <summary>複数伝票ある得意先（直送先）を１枚にまとめるなら true</summary>
        public bool IsUnifySameTokuisaki { get; set; }

        /// <summary>対象伝票（全伝票・直送伝票・通常伝票）</summary>
        public BEH4500.ChokusoDenpyoType ChokusoDenpyo { get; set; }

        /// <summary>入力担当者の利用者ID（0 なら指定なし）</summary>
        public short InputUser { get; set; }

        /// <summary>得意先の個別指定1</summary>
        public string TokuisakiKobetsu1 { get; set; }

        /// <summary>得意先の個別指定2</summary>
        public string TokuisakiKobetsu2 { get; set; }

        /// <summary>得意先の個別指定3</summary>
        public string TokuisakiKobetsu3 { get; set; }

        /// <summary>得意先の個別指定4</summary>
        public string TokuisakiKobetsu4 { get; set; }

        /// <summary>得意先の個別指定5</summary>
        public string TokuisakiKobetsu5 { get; set; }

        /// <summary>得意先の個別指定6</summary>
        public string TokuisakiKobetsu6 { get; set; }

        /// <summary>得意先の個別指定7</summary>
        public string TokuisakiKobetsu7 { get; set; }

        /// <summary>得意先の個別指定8</summary>
        public string TokuisakiKobetsu8 { get; set; }

        /// <summary>得意先の個別指定9</summary>
        public string TokuisakiKobetsu9 { get; set; }

        /// <summary>得意先の個別指定10</summary>
        public string TokuisakiKobetsu10 { get; set; }

        /// <summary>得意先の個別指定11</summary>
        public string TokuisakiKobetsu11 { get; set; }

        /// <summary>得意先の個別指定12</summary>
        public string TokuisakiKobetsu12 { get; set; }

        /// <summary>直送先の個別指定1</summary>
        public string ChokusosakiKobetsu1 { get; set; }

        /// <summary>直送先の個別指定2</summary>
        public string ChokusosakiKobetsu2 { get; set; }

        /// <summary>直送先の個別指定3</summary>
        public string ChokusosakiKobetsu3 { get; set; }

        /// <summary>直送先の個別指定4</summary>
        public string ChokusosakiKobetsu4 { get; set; }

        /// <summary>直送先の個別指定5</summary>
        public string ChokusosakiKobetsu5 { get; set; }

        /// <summary>直送先の個別指定6</summary>
        public string ChokusosakiKobetsu6 { get; set; }

        /// <summary>直送先の個別指定7</summary>
        public string ChokusosakiKobetsu7 { get; set; }

        /// <summary>直送先の個別指定8</summary>
        public string ChokusosakiKobetsu8 { get; set; }

        /// <summary>直送先の個別指定9</summary>
        public string ChokusosakiKobetsu9 { get; set; }

        /// <summary>直送先の個別指定10</summary>
        public string ChokusosakiKobetsu10 { get; set; }

        /// <summary>直送先の個別指定11</summary>
        public string ChokusosakiKobetsu11 { get; set; }

        /// <summary>直送先の個別指定12</summary>
        public string ChokusosakiKobetsu12 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH4500Condition Clone()
        {
            // This Clone is declared with new, not override, so it runs only when the caller's
            // reference has the static type BEH4500Condition. A call through a
            // BEAtesakiConditionBase reference reaches the base class's Clone instead and returns
            // the base type. The cast turns the base result into this type and throws
            // InvalidCastException if base.Clone returns an object of a different runtime type.
            return (BEH4500Condition)base.Clone();
        }
    }
}
