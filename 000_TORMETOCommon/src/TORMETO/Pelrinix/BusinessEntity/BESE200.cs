/*
 * Holds one row of the provisional-shipment and held-goods ledgers as plain properties: grouping
 * keys, control number, product and lot, destination, date, shipped, returned and remaining
 * quantities, and a note. DataKubun marks the row kind, and its implicit numbering gives these
 * values: Detail 0, HeaderLine and KurikoshiZansu 1, Meisai and MitsumoriData 2, KanriNoKeiLine
 * and TotalKanriNo 3, Key2KeiLine and TotalKey2 4, TotalKey2Notitle 5, GokeiLine and TotalKey1 6,
 * GokeiLine2 and Total 7. Inserting or reordering members shifts these numbers. The enum member
 * KurikoshiZansu and the property of that name do not clash, because the enum is a nested type. A
 * new row starts as Detail.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仮出荷受払帳・預り品受払帳の１行です。
    /// </summary>
    [Serializable]
    public class BESE200 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>受払の明細（日付ごとの出荷数・戻り数）</summary>
            Detail,
            /// <summary>管理Noの見出し（出荷先・ロット・繰越残数）</summary>
            HeaderLine,
            /// <summary>管理Noの見出し（印刷での呼び名）</summary>
            KurikoshiZansu = HeaderLine,
            /// <summary>別（商品など）の見出し（■ の行）</summary>
            Meisai,
            /// <summary>別の見出し（Excel では出さない行）</summary>
            MitsumoriData = Meisai,
            /// <summary>管理Noの計</summary>
            KanriNoKeiLine,
            /// <summary>管理Noの計（印刷での呼び名）</summary>
            TotalKanriNo = KanriNoKeiLine,
            /// <summary>別の計</summary>
            Key2KeiLine,
            /// <summary>別の計（印刷での呼び名）</summary>
            TotalKey2 = Key2KeiLine,
            /// <summary>見出しのない別の計</summary>
            TotalKey2Notitle,
            /// <summary>毎（キー１）の計</summary>
            GokeiLine,
            /// <summary>毎の計（印刷での呼び名）</summary>
            TotalKey1 = GokeiLine,
            /// <summary>倉庫の計</summary>
            GokeiLine2,
            /// <summary>倉庫の計（印刷での呼び名）</summary>
            Total = GokeiLine2,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝票（受払の見出し）のID</summary>
        public int HeaderId { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>キー１（毎）のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２（別）のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>管理No</summary>
        public string KanriNo { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>ロットNo</summary>
        public string LotNo { get; set; }

        /// <summary>ロット有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>出荷先（預り先・名義）のコード</summary>
        public string SyukasakiCode { get; set; }

        /// <summary>出荷先の名称１</summary>
        public string SyukasakiMei1 { get; set; }

        /// <summary>出荷先の名称２</summary>
        public string SyukasakiMei2 { get; set; }

        /// <summary>日付</summary>
        public IntDate Hizuke { get; set; }

        /// <summary>出荷数（預り数）</summary>
        public decimal Syukasu { get; set; }

        /// <summary>戻り数（戻し数）</summary>
        public decimal Modorisu { get; set; }

        /// <summary>残数（この行までの）</summary>
        public decimal Zansu { get; set; }

        /// <summary>繰越残数（期間の前の残数）</summary>
        public decimal KurikoshiZansu { get; set; }

        /// <summary>数量の小数桁数</summary>
        public int SuryoKeta { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>複製を返します。</summary>
        public new BESE200 Clone()
        {
            // Typed copy that hides the base Clone. The cast throws InvalidCastException unless
            // base.Clone returns a BESE200, and calls through a BusinessEntityBase reference get
            // the base method.
            return (BESE200)base.Clone();
        }
    }
}
