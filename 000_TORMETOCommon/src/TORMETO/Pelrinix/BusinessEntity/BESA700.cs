using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 棚卸表の１行です。
    /// </summary>
    [Serializable]
    public class BESA700 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>別（分類項目）の見出し</summary>
            Key2,
            /// <summary>商品（在庫）の明細</summary>
            Syohin,
            /// <summary>別の計</summary>
            Key2Total,
            /// <summary>倉庫の計</summary>
            TotalCaption,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>別（分類項目）のコード</summary>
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

        /// <summary>ロットNo（ロット管理しない商品は空）</summary>
        public string LotNo { get; set; }

        /// <summary>ロット有効期限</summary>
        public IntDate LotYukoKigen { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>評価単価</summary>
        public decimal HyokaTanka { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>金額（数量×評価単価）</summary>
        public decimal Kingaku { get; set; }
    }
}
