/*
 * Holds one row of the expired-stock list as plain properties: three code and name key groups,
 * quantity, unit price and amount, and two dates. DataKubun picks the row kind, and its enum pins
 * explicit numbers so the aliases line up: Data, DrtInf and Meisai are 0; Key1 and Key2 are 1;
 * Shohin, Key2Kei and Kei2 are 2; Gokei, Key1Kei and Kei1 are 3; Sub1 is 4 and Sub2 is 5. The
 * alias Key2 equals Key1, so a check for either matches the same rows. A new row starts as a Data
 * row. The seven key strings start empty while the other strings start null, so readers must allow
 * for null outside the keys. SuryoKeta and TankaKeta are short here, not int.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 期限切れ在庫一覧表の１行です（キー１～３、在庫の数量・単価・金額、有効期間終了日、ロットの有効期限）。
    /// </summary>
    [Serializable]
    public class BESAB00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷とで呼び名が違うものは同じ値です）</summary>
        public enum DataKubunType
        {
            /// <summary>明細</summary>
            Data = 0,
            /// <summary>明細（印刷での呼び名）</summary>
            DrtInf = Data,
            /// <summary>明細（印刷での呼び名）</summary>
            Meisai = Data,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            Key1 = 1,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Key2 = Key1,
            /// <summary>キー２の計（画面での呼び名）</summary>
            Shohin = 2,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            Key2Kei = Shohin,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            Kei2 = Shohin,
            /// <summary>キー１の計（画面での呼び名）</summary>
            Gokei = 3,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Key1Kei = Gokei,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Kei1 = Gokei,
            /// <summary>商品名２の行（画面だけ）</summary>
            Sub1 = 4,
            /// <summary>規格・カラー・サイズの行（画面だけ）</summary>
            Sub2 = 5,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; } = string.Empty;
        /// <summary>キー１の名前</summary>
        public string Key1Mei { get; set; } = string.Empty;
        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; } = string.Empty;
        /// <summary>キー２の名前１</summary>
        public string Key2Mei1 { get; set; } = string.Empty;
        /// <summary>キー２の名前２</summary>
        public string Key2Mei2 { get; set; } = string.Empty;
        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; } = string.Empty;
        /// <summary>キー３の名前</summary>
        public string Key3Mei { get; set; } = string.Empty;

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
        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>在庫数</summary>
        public decimal Suryo { get; set; }
        /// <summary>在庫単価</summary>
        public decimal Tanka { get; set; }
        /// <summary>在庫金額</summary>
        public decimal Kingaku { get; set; }
        /// <summary>数量の小数桁</summary>
        public short SuryoKeta { get; set; }
        /// <summary>単価の小数桁</summary>
        public short TankaKeta { get; set; }

        /// <summary>商品の有効期間終了日</summary>
        public IntDate YukoKikanTo { get; set; }
        /// <summary>ロットの有効期限</summary>
        public IntDate LotYukoKigen { get; set; }

        /// <summary>複製します。</summary>
        public new BESAB00 Clone()
        {
            // Typed copy that hides the base Clone. The cast throws InvalidCastException unless
            // base.Clone returns a BESAB00, and a call through a BusinessEntityBase reference
            // binds to the base method instead.
            return (BESAB00)base.Clone();
        }
    }
}
