using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（仕入先）の１件（仕入先の宛名と、出力するか・枚数）です。
    /// </summary>
    [Serializable]
    public class BES5300 : BusinessEntityBase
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
        }

        /// <summary>出力するなら true</summary>
        public bool IsOutput { get; set; } = true;

        /// <summary>枚数（0 なら条件の基本枚数）</summary>
        public short OutputCount { get; set; }

        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>仕入先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string ShiresakiMei2 { get; set; }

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
        /// テスト印刷用の見本の宛名を入れます（全桁を埋めた仕入先）。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（仕入先コードの桁数）</param>
        public void SetTestPrintData(BESysInfo sysInfo)
        {
            int keta = sysInfo != null && sysInfo.ShireKeta > 0 ? sysInfo.ShireKeta : 13;
            this.IsOutput = true;
            this.OutputCount = 1;
            this.ShiresakiCode = new string('X', keta);
            this.ShiresakiMei1 = new string('Ｘ', 30);
            this.ShiresakiMei2 = new string('Ｘ', 30);
            this.SenpoTantosyaMei = new string('Ｘ', 10);
            this.Keisyo = "様";
            this.Keisyo2 = "様";
            this.TelNo = "XXXX-XX-XXXX";
            this.FaxNo = "XXXX-XX-XXXX";
            this.YubinBango = "XXXXXXX";
            this.Jyusyo1 = new string('Ｘ', 30);
            this.Jyusyo2 = new string('Ｘ', 30);
        }

        /// <summary>複製を返します。</summary>
        public new BES5300 Clone()
        {
            return (BES5300)base.Clone();
        }
    }
}
