/*
 * Holds one entry for label output: whether to print it, how many copies, the slip or addressee
 * keys, names, honorifics, contact details and address. The enums number their choices from 0.
 * Aliases such as A, B and ChokusosakiDenpyo share values with other members, while PrintType.C
 * takes 3, past the three main entries. Every string property starts as string.Empty and IsOutput
 * as true, so a new entry is set to print and carries no null text. SetTestPrintData overwrites
 * the address fields with filler for a test print, and Clone returns a typed copy.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷ラベルの１件（売上・受注の伝票、または得意先・直送先ごとの宛先と、出力するか・枚数）です。
    /// </summary>
    [Serializable]
    public class BEH4500 : BusinessEntityBase
    {
        /// <summary>タックシールの種類（条件画面の並び順）</summary>
        public enum PrintType
        {
            /// <summary>24[4×6]面＜連続＞（１行に４枚）</summary>
            Ren = 0,

            /// <summary>12[2×6]面＜連続＞（１行に２枚）</summary>
            Ren12 = 1,

            /// <summary>12[2×6]面＜単票＞（１行に２枚）</summary>
            Tan = 2,

            // H4500 の名前（別名・別の版の値）
            /// <summary>４枚並びの版の呼び名</summary>
            A = Ren,

            /// <summary>単票ミニ（別の版の種類。条件画面では選べません。見出しを５行にします）</summary>
            C = 3,
        }

        /// <summary>出力順（条件画面の並び順）</summary>
        public enum OrderType
        {
            /// <summary>得意先コード順</summary>
            TokuisakiCode = 0,

            /// <summary>伝票No順（受注は受注No順）</summary>
            DenpyoNo = 1,
        }

        /// <summary>対象伝票（条件画面の並び順）</summary>
        public enum ChokusoDenpyoType
        {
            /// <summary>全伝票（直送先のある伝票は直送先、ない伝票は得意先が宛先）</summary>
            No = 0,

            /// <summary>直送伝票（直送先のある伝票だけ）</summary>
            ChokusoDenpyo = 1,

            /// <summary>通常伝票（直送先のない伝票だけ）</summary>
            Tsujo = 2,

            // H4500 の名前（別名・別の版の値）
            /// <summary>全伝票（宛先は直送先か得意先）</summary>
            ChokusosakiDenpyo = No,

            /// <summary>全伝票の別の版の呼び名</summary>
            A = No,

            /// <summary>直送伝票の別の版の呼び名</summary>
            B = ChokusoDenpyo,
        }

        /// <summary>出力するなら true</summary>
        public bool IsOutput { get; set; } = true;

        /// <summary>枚数（0 なら条件の基本枚数）</summary>
        public short OutputCount { get; set; }

        /// <summary>売上日（受注は受注日。得意先・直送先の宛名なら 0）</summary>
        public int Uriagebi { get; set; }

        /// <summary>伝票No（受注は受注No）</summary>
        public int DenpyoNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>直送先コード（直送先が宛先のとき）</summary>
        public string ChokusosakiCode { get; set; } = string.Empty;

        /// <summary>宛先名１（得意先名１か直送先名１）</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>宛先名２（得意先名２か直送先名２）</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>摘要</summary>
        public string TekiyoMei { get; set; } = string.Empty;

        /// <summary>税抜の合計金額</summary>
        public decimal ZeinukiKingaku { get; set; }

        /// <summary>税込の合計金額</summary>
        public decimal ZeikomiKingaku { get; set; }

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>先方担当者のメールアドレス</summary>
        public string TantoMailAddress { get; set; } = string.Empty;

        /// <summary>敬称（宛先に付けるもの）</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>敬称（先方担当者に付けるもの）</summary>
        public string Keisyo2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>FAX番号</summary>
        public string FaxNo { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>
        /// テスト印刷用の見本の宛名を入れます（全桁を埋めた得意先）。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（得意先コードの桁数）</param>
        public void SetTestPrintData(BESysInfo sysInfo)
        {
            // Uses sysInfo.TokuisakiKeta when sysInfo is not null and that value is above 0,
            // otherwise 13. For example, 6 gives "XXXXXX", while a null sysInfo or a width of 0
            // gives thirteen X characters.
            int keta = sysInfo != null && sysInfo.TokuisakiKeta > 0 ? sysInfo.TokuisakiKeta : 13;
            // Forces the entry to print, one copy, whatever IsOutput and OutputCount held before.
            this.IsOutput = true;
            this.OutputCount = 1;
            this.TokuisakiCode = new string('X', keta);
            // Names and address lines use the full-width 'Ｘ', 30 each (10 for SenpoTantosyaMei).
            // The code and the phone, fax and postal fields use the half-width X.
            this.TokuisakiMei1 = new string('Ｘ', 30);
            this.TokuisakiMei2 = new string('Ｘ', 30);
            this.SenpoTantosyaMei = new string('Ｘ', 10);
            // Both honorific fields get the same literal.
            this.Keisyo = "様";
            this.Keisyo2 = "様";
            this.TelNo = "XXXX-XX-XXXX";
            this.FaxNo = "XXXX-XX-XXXX";
            this.YubinBango = "XXXXXXX";
            this.Jyusyo1 = new string('Ｘ', 30);
            // Fields not assigned here keep their current values, including Uriagebi, DenpyoNo,
            // ChokusosakiCode, TekiyoMei, the amounts and TantoMailAddress. Calling this on a
            // filled entry therefore leaves those real values next to the filler.
            this.Jyusyo2 = new string('Ｘ', 30);
        }

        /// <summary>複製を返します。</summary>
        public new BEH4500 Clone()
        {
            // Hides the base Clone with a typed result, so a base-typed reference still reaches
            // the base method. The cast throws InvalidCastException if base.Clone returns another
            // runtime type.
            return (BEH4500)base.Clone();
        }
    }
}
