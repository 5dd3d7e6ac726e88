/*
 * Holds one row of the dead-stock list as plain settable properties. DataKubun tells a consumer
 * which kind of row it is, and so which fields matter. The enum gives several names to one value
 * so that screen and print code can each use their own word: SyohinGroup, Key2 and Bunrui are 0;
 * SyohinKei, Meisai and Syohin are 1; SyohinMei2 and Syohin2 are 2; KikakuColorSize and ColorSize
 * are 3; Key2Kei and GokeiLevel2 are 4; SokoKei and GokeiLevel3 are 5. Because aliases share a
 * value, a switch cannot list two of them as separate cases, and ToString may print any of the
 * names. A new instance starts with DataKubun at 0, the heading kind, and inserting a member
 * shifts the number of every later one.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 不良在庫一覧表の１行です。
    /// </summary>
    [Serializable]
    public class BESA800 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>別（分類）の見出し</summary>
            SyohinGroup,
            /// <summary>別の見出し（印刷での呼び名）</summary>
            Key2 = SyohinGroup,
            /// <summary>別の見出し（画面での呼び名）</summary>
            Bunrui = SyohinGroup,
            /// <summary>商品（在庫）の明細</summary>
            SyohinKei,
            /// <summary>明細（印刷での呼び名）</summary>
            Meisai = SyohinKei,
            /// <summary>明細（画面での呼び名）</summary>
            Syohin = SyohinKei,
            /// <summary>画面の商品名２の行</summary>
            SyohinMei2,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            Syohin2 = SyohinMei2,
            /// <summary>画面の規格・カラー・サイズの行</summary>
            KikakuColorSize,
            /// <summary>規格・カラー・サイズの行（画面での呼び名）</summary>
            ColorSize = KikakuColorSize,
            /// <summary>別の計</summary>
            Key2Kei,
            /// <summary>別の計（画面での呼び名）</summary>
            GokeiLevel2 = Key2Kei,
            /// <summary>倉庫の計</summary>
            SokoKei,
            /// <summary>倉庫の計（画面での呼び名）</summary>
            GokeiLevel3 = SokoKei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>倉庫コード（全倉庫の合計なら空）</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>別（分類）のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>別の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>別の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>ロケーションNo</summary>
        public string LocationNo { get; set; }

        /// <summary>在庫数</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単価（評価単価）</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額（在庫数×単価）</summary>
        public decimal Kingaku { get; set; }

        /// <summary>最終出荷日</summary>
        public IntDate SaisyuSyukabi { get; set; }

        /// <summary>複製を返します。</summary>
        public new BESA800 Clone()
        {
            // Hides the inherited Clone with a typed one so callers need no cast. A call made
            // through a BusinessEntityBase reference still binds to the base method. The explicit
            // cast throws InvalidCastException if base.Clone returns an object that is not a
            // BESA800, so this relies on the base producing the same runtime type.
            return (BESA800)base.Clone();
        }
    }
}
