/*
 * Search conditions for the stock inquiry. The order defaults to KEI_HyoujiKatei1 (by warehouse,
 * then product), and products are chosen by code by default. SyohinCode applies when
 * SelectedSyohinKubun is SyohinCode, and SyohinKubun applies when a product category is chosen.
 * The boolean flags switch lot totals and optional output columns, and all of them start off.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫表（在庫の照会）の条件です。
    /// </summary>
    [Serializable]
    public class BESA100Condition : BEPelrinixConditionBase, IKikakuColorSize
    {
        /// <summary>表示順（倉庫別・商品順 KEI_HyoujiKatei1、商品別・倉庫順 KEI_HyoujiKatei2）</summary>
        public KomokuID Order { get; set; } = KomokuID.KEI_HyoujiKatei1;

        /// <summary>出力区分</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>選んだ商品の指定（商品コード、または商品区分の種類）</summary>
        public KomokuID SelectedSyohinKubun { get; set; } = KomokuID.SyohinCode;

        /// <summary>商品コード（商品コードで選ぶとき）</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品区分のコード（商品区分で選ぶとき）</summary>
        public string SyohinKubun { get; set; }

        /// <summary>ロット別に集計するなら true</summary>
        public bool IsLotBetsuSyukei { get; set; }

        /// <summary>出力項目：仮出荷残数</summary>
        public bool IsKariSyukaZansu { get; set; }

        /// <summary>出力項目：発注残数</summary>
        public bool IsHachuZansu { get; set; }

        /// <summary>出力項目：受注残数</summary>
        public bool IsJuchuZansu { get; set; }

        /// <summary>出力項目：商品名２</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikaku { get; set; }

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; }

        /// <summary>出力項目：サイズ</summary>
        public bool IsSize { get; set; }

        /// <summary>複製します。</summary>
        public new BESA100Condition Clone()
        {
            // new hides the base Clone, so this typed copy is returned only through a
            // BESA100Condition reference. The cast needs base.Clone to return this runtime type.
            return (BESA100Condition)base.Clone();
        }
    }
}
