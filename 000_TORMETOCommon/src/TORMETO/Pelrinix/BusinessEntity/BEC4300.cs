/*
 * Represents one row of the customer-by-supplier sales and purchase summary. DataKubun decides
 * which fields matter, from a key-2 heading row to a transaction detail with its date, item
 * attributes, quantity, unit price, amount and tax data. The row kinds in DataKubunType carry
 * extra names that share a value, so screen code and print code can each test for the same kind
 * under their own name. Members without an explicit value follow on from the member before them:
 * Header is 0, Key2_Code and its aliases are 1, DetailData and its aliases are 2, OtherData1 is 3
 * and OtherData2 is 4. Inserting a member shifts every value after it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先別仕入先別売上仕入集計表（取引価格表）の１行です。
    /// </summary>
    [Serializable]
    public class BEC4300 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー１の見出し（画面にも印刷にも出しません）</summary>
            Header,
            /// <summary>キー２の見出し（■ の行）</summary>
            Key2_Code,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            Key2Mei = Key2_Code,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Goukei = Key2_Code,
            /// <summary>明細（取引１行）</summary>
            DetailData,
            /// <summary>明細（画面での呼び名）</summary>
            Details = DetailData,
            /// <summary>明細（印刷での呼び名）</summary>
            Detail = DetailData,
            /// <summary>商品名２の行（画面だけ）</summary>
            OtherData1,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            SyohinMei2 = OtherData1,
            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            OtherData2,
            /// <summary>規格・色・サイズの行（画面での呼び名）</summary>
            KikakuColorSize = OtherData2,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝票のID（ズームで開く伝票）</summary>
        public int HeaderId { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>キー３の名称１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>キー３の名称２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>売上日（仕入伝票なら仕入日）</summary>
        public IntDate Uriagebi { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>単位区分</summary>
        public int TaniKubun { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>税率（0 は非課税）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税込区分</summary>
        public TaxType ZeikomiKubun { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEC4300 Clone()
        {
            // Hides the base Clone with new, so a BEC4300 reference gets a typed copy. The result
            // is whatever the base Clone produces, cast back, and the cast throws
            // InvalidCastException if that object is of another type.
            return (BEC4300)base.Clone();
        }
    }
}
