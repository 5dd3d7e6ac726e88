/*
 * One row of the product stock list, grouped by up to three keys. It holds carried-over stock,
 * period receipts and shipments, closing stock, backlogs, stock value and months of stock.
 * DataKubun has eight distinct values, 0 to 7, and every other name is an alias of one of them:
 * Meisai, KeiMei, KeiKei and AllTotal have three aliases each. A member without an initializer
 * takes the previous member's value plus one, so KeiKei, which follows Bunrui2 = KeiMei, becomes
 * 6. A new member placed right after an alias would take a value already in use, for example 1
 * after SyohinMei = Meisai.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別在庫一覧表の１行です（キー１～３、繰越在庫、期間の入荷・出荷、在庫数と在庫月数、残数）。
    /// </summary>
    [Serializable]
    public class BESA200 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>明細</summary>
            Meisai,
            /// <summary>商品（画面での明細の呼び名）</summary>
            Shohin = Meisai,
            /// <summary>商品（キー２）</summary>
            Shohin_Key2,
            /// <summary>商品名（固定）</summary>
            SyohinMeiKotei,
            /// <summary>カラー・サイズ（固定）</summary>
            ColSizeKotei,
            /// <summary>規格・入数・換算日</summary>
            Kikaku_Tousuryo_Nousyukukankabi,
            /// <summary>計の名前</summary>
            KeiMei,
            /// <summary>分類２（キー２の見出し。画面での呼び名）</summary>
            Bunrui2 = KeiMei,
            /// <summary>計</summary>
            KeiKei,
            /// <summary>分類２の合計（キー２の計。画面での呼び名）</summary>
            Bunrui2Goukei = KeiKei,
            /// <summary>キー１の計（倉庫計・商品計・合計）</summary>
            AllTotal,
            /// <summary>キー１の計（画面での呼び名：集計区分 3）</summary>
            Gokeikei = AllTotal,
            // SA200 の名前（別名）: 印刷の出力（ReportController）と出力ドキュメントが同じ行をこの名前で読みます
            /// <summary>商品名（明細）</summary>
            SyohinMei = Meisai,
            /// <summary>項目明細</summary>
            ItemDetail = Meisai,
            /// <summary>項目（キー２の見出し）</summary>
            Koumoku = KeiMei,
            /// <summary>項目明細の見出し</summary>
            ItemDetailTitle = KeiMei,
            /// <summary>キー２の計</summary>
            Key2Kei = KeiKei,
            /// <summary>小計</summary>
            SubTotal = KeiKei,
            /// <summary>キー１の計</summary>
            Key1Kei = AllTotal,
            /// <summary>計の計（キー１の計）</summary>
            KeiKeiKei = AllTotal,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }
        /// <summary>キー１の名前</summary>
        public string Key1Mei { get; set; }
        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }
        /// <summary>キー２の名前１</summary>
        public string Key2Mei1 { get; set; }
        /// <summary>キー２の名前２</summary>
        public string Key2Mei2 { get; set; }
        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }
        /// <summary>キー３の名前</summary>
        public string Key3Mei { get; set; }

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

        /// <summary>繰越在庫</summary>
        public decimal KurikoshiZaiko { get; set; }
        /// <summary>期間の入荷数</summary>
        public decimal Nyukasu { get; set; }
        /// <summary>期間の出荷数</summary>
        public decimal Syukasu { get; set; }
        /// <summary>在庫数（期間の終わり）</summary>
        public decimal Zaikosu { get; set; }
        /// <summary>仮出荷数</summary>
        public decimal KariSyukasu { get; set; }
        /// <summary>現品数</summary>
        public decimal Genpinsu { get; set; }
        /// <summary>受注残数</summary>
        public decimal JuchuZansu { get; set; }
        /// <summary>発注残数</summary>
        public decimal HachuZansu { get; set; }
        /// <summary>在庫単価</summary>
        public decimal ZaikoTanka { get; set; }
        /// <summary>在庫金額</summary>
        public decimal ZaikoKingaku { get; set; }
        /// <summary>在庫月数（在庫数を期間の月平均出荷数で割ったもの）</summary>
        public decimal ZaikoTsukisu { get; set; }

        /// <summary>数量の小数桁（行の中で最も大きいもの）</summary>
        public short MaxSuryoKeta { get; set; }
        /// <summary>単価の小数桁</summary>
        public short TankaKeta { get; set; }

        /// <summary>複製します。</summary>
        public new BESA200 Clone()
        {
            // new hides the base Clone rather than overriding it, so this typed copy is returned
            // only through a BESA200 reference. The cast throws InvalidCastException unless
            // base.Clone returns a BESA200 at runtime. MaxSuryoKeta and TankaKeta are short here,
            // while BESA100 keeps its digit counts as int.
            return (BESA200)base.Clone();
        }
    }
}
