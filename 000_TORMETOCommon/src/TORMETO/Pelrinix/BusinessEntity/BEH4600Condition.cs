/*
 * Holds the settings for one run of invoice (送り状) printing: the form type, the copies per address,
 * the send date, the piece count, five note lines, old-form switches for two carriers, slip ranges
 * and order, and individually picked addresses. PrintType and BaseOutputCount start at 1. The send
 * date starts as IntDate.Empty and Kiji1–Kiji5 start as string.Empty, while the twelve customer
 * and twelve direct-ship codes start as null, so code reading these strings must handle both null
 * and empty. Sort order and slip filter use BEInvoiceCondition's enum types rather than BEH4500's,
 * and InputUserId is an int where BEH4500Condition uses a short.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 送り状発行の印刷条件です。タイトル１（H460001）は売上伝票、タイトル２（H460002）は受注伝票、
    /// タイトル３（H460003）は検索項目１～５と個別指定による特定の得意先、タイトル４（H460004）は個別指定による特定の直送先の送り状です。
    /// </summary>
    [Serializable]
    public class BEH4600Condition : BEAtesakiConditionBase
    {
        /// <summary>送り状の種類（1～7 は運送会社の用紙、101 以上は自由書式の番号＋101）</summary>
        public short PrintType { get; set; } = 1;

        /// <summary>発行部数（宛先ごとの枚数）</summary>
        public short BaseOutputCount { get; set; } = 1;

        /// <summary>この送り状の種類だけを使うなら true</summary>
        public bool IsOnlyThisForm { get; set; }

        /// <summary>送り日（空なら印字しない）</summary>
        public IntDate Okuribi { get; set; } = IntDate.Empty;

        /// <summary>個口数（0 なら印字しない）</summary>
        public short Koguchi { get; set; }

        /// <summary>依頼主の社名を印字するなら true</summary>
        public bool OutputCompanyName { get; set; }

        /// <summary>記事１</summary>
        public string Kiji1 { get; set; } = string.Empty;

        /// <summary>記事２</summary>
        public string Kiji2 { get; set; } = string.Empty;

        /// <summary>記事３</summary>
        public string Kiji3 { get; set; } = string.Empty;

        /// <summary>記事４</summary>
        public string Kiji4 { get; set; } = string.Empty;

        /// <summary>記事５</summary>
        public string Kiji5 { get; set; } = string.Empty;

        /// <summary>西濃運輸の旧用紙で出力するなら true</summary>
        public bool OutputOldSeino { get; set; }

        /// <summary>ヤマト運輸の旧用紙で出力するなら true</summary>
        public bool OutputOldYamato { get; set; }

        /// <summary>売上の伝票No（開始。0 なら指定なし）</summary>
        public int UriageDenpyoNoFrom { get; set; }

        /// <summary>売上の伝票No（終了。0 なら指定なし）</summary>
        public int UriageDenpyoNoTo { get; set; }

        /// <summary>売上伝票の出力順</summary>
        public BEInvoiceCondition.OutputOrderType UriageJun { get; set; }

        /// <summary>受注伝票の出力順</summary>
        public BEInvoiceCondition.OutputOrderType JuchuJun { get; set; }

        /// <summary>複数伝票ある得意先（直送先）を１枚にまとめるなら true</summary>
        public bool Integrate { get; set; }

        /// <summary>対象伝票（全伝票・直送伝票・通常伝票）</summary>
        public BEInvoiceCondition.TargetSlipType TargetSlip { get; set; }

        /// <summary>入力担当者の利用者ID（0 なら指定なし）</summary>
        public int InputUserId { get; set; }

        /// <summary>得意先の個別指定1</summary>
        public string TokuisakiCode1 { get; set; }

        /// <summary>得意先の個別指定2</summary>
        public string TokuisakiCode2 { get; set; }

        /// <summary>得意先の個別指定3</summary>
        public string TokuisakiCode3 { get; set; }

        /// <summary>得意先の個別指定4</summary>
        public string TokuisakiCode4 { get; set; }

        /// <summary>得意先の個別指定5</summary>
        public string TokuisakiCode5 { get; set; }

        /// <summary>得意先の個別指定6</summary>
        public string TokuisakiCode6 { get; set; }

        /// <summary>得意先の個別指定7</summary>
        public string TokuisakiCode7 { get; set; }

        /// <summary>得意先の個別指定8</summary>
        public string TokuisakiCode8 { get; set; }

        /// <summary>得意先の個別指定9</summary>
        public string TokuisakiCode9 { get; set; }

        /// <summary>得意先の個別指定10</summary>
        public string TokuisakiCode10 { get; set; }

        /// <summary>得意先の個別指定11</summary>
        public string TokuisakiCode11 { get; set; }

        /// <summary>得意先の個別指定12</summary>
        public string TokuisakiCode12 { get; set; }

        /// <summary>直送先の個別指定1</summary>
        public string ChokusosakiCode1 { get; set; }

        /// <summary>直送先の個別指定2</summary>
        public string ChokusosakiCode2 { get; set; }

        /// <summary>直送先の個別指定3</summary>
        public string ChokusosakiCode3 { get; set; }

        /// <summary>直送先の個別指定4</summary>
        public string ChokusosakiCode4 { get; set; }

        /// <summary>直送先の個別指定5</summary>
        public string ChokusosakiCode5 { get; set; }

        /// <summary>直送先の個別指定6</summary>
        public string ChokusosakiCode6 { get; set; }

        /// <summary>直送先の個別指定7</summary>
        public string ChokusosakiCode7 { get; set; }

        /// <summary>直送先の個別指定8</summary>
        public string ChokusosakiCode8 { get; set; }

        /// <summary>直送先の個別指定9</summary>
        public string ChokusosakiCode9 { get; set; }

        /// <summary>直送先の個別指定10</summary>
        public string ChokusosakiCode10 { get; set; }

        /// <summary>直送先の個別指定11</summary>
        public string ChokusosakiCode11 { get; set; }

        /// <summary>直送先の個別指定12</summary>
        public string ChokusosakiCode12 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH4600Condition Clone()
        {
            // This method hides the base Clone with new, so only references typed as
            // BEH4600Condition get this typed copy. Through a BEAtesakiConditionBase reference the
            // base method runs, and the caller has to cast the result itself. The cast here fails
            // with InvalidCastException if the object that base.Clone returns is not a
            // BEH4600Condition. Whether the copy's properties are separate from the original's is
            // decided by the base method.
            return (BEH4600Condition)base.Clone();
        }
    }
}
