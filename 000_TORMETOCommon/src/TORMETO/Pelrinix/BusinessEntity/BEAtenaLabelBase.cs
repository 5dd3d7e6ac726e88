/*
 * Holds the addressee fields and per-label output settings shared by customer and supplier address
 * labels. The nested layout enum has three selectable values (0 to 2), a non-selectable 3, and
 * extra names that share those values. SetTestPrintAddress fills every field with placeholder text
 * so a layout can be test-printed without real data.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（得意先 H5300・仕入先 S5300）の１件に共通の項目（宛名と、出力するか・枚数）です。
    /// </summary>
    [Serializable]
    public abstract class BEAtenaLabelBase : BusinessEntityBase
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

            // S5300 の名前（別名・別の版の値）
            /// <summary>４枚並びの版の呼び名</summary>
            New = Ren,

            /// <summary>単票ミニ（別の版の種類。条件画面では選べません）</summary>
            SinpyouMini = 3,

            // H5300 の名前（別名・別の版の値）
            /// <summary>24[4×6]面＜連続＞の H5300 の呼び名</summary>
            A4連続 = Ren,

            /// <summary>12[2×6]面＜単票＞の H5300 の呼び名</summary>
            A4単票 = Tan,

            /// <summary>４枚並びの版（H5300 のレイアウトエディターの呼び名）</summary>
            SYOKIZEN = Ren,

            /// <summary>ヘッダーを詰める単票ミニ（H5300 のレイアウトエディターの呼び名）</summary>
            KURONEKO = SinpyouMini,
        }

        /// <summary>出力するなら true</summary>
        public bool IsOutput { get; set; } = true;

        /// <summary>枚数（0 なら条件の基本枚数）</summary>
        public short OutputCount { get; set; }

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; }

        /// <summary>敬称（担当者のないとき）</summary>
        public string Keisyo { get; set; }

        /// <summary>敬称（先方担当者に付けるもの）</summary>
        public string Keisyo2 { get; set; }

        /// <summary>電話番号</summary>
        public string TelNo { get; set; }

        /// <summary>FAX番号</summary>
        public string FaxNo { get; set; }

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; }

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; }

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; }

        /// <summary>
        /// テスト印刷用の見本の宛名（全桁を埋めたもの）を入れます。コードと名称は各ラベルの entity が入れます。
        /// </summary>
        protected void SetTestPrintAddress()
        {
            this.IsOutput = true;
            // Setting 1 prints exactly one sample label; 0 would fall back to the condition's base
            // count.
            this.OutputCount = 1;
            // Full-width 'Ｘ' fills 10 characters for the contact name and 30 for each address
            // line, so text that overflows the layout shows on the sample.
            this.SenpoTantosyaMei = new string('Ｘ', 10);
            this.Keisyo = "様";
            this.Keisyo2 = "様";
            // Phone and fax use a fixed hyphenated pattern of half-width X. The postal code is
            // seven X with no hyphen.
            this.TelNo = "XXXX-XX-XXXX";
            this.FaxNo = "XXXX-XX-XXXX";
            this.YubinBango = "XXXXXXX";
            this.Jyusyo1 = new string('Ｘ', 30);
            this.Jyusyo2 = new string('Ｘ', 30);
        }
    }
}
