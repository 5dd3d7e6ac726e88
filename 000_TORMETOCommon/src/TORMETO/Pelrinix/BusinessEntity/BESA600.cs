using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 棚卸調査表の１行です。
    /// </summary>
    [Serializable]
    public class BESA600 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>明細（商品、ロット単位ならロット）</summary>
            Detail,
            /// <summary>ロット単位で出すときの商品の見出し</summary>
            Syohin,
            /// <summary>商品の見出し（Excel では出さない行）</summary>
            Contents = Syohin,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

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

        /// <summary>ロケーションNo</summary>
        public string LocationNo { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁数</summary>
        public int IrisuKeta { get; set; }

        /// <summary>帳簿数（在庫数）</summary>
        public decimal Chobosu { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }
    }
}
