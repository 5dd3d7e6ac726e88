/*
 * Holds the search settings for the stock ledger inquiry: inquiry mode, warehouse and product,
 * period, lot number range, lot-wise totalling, trace settings and the product details currently
 * shown. Initialize overwrites this object with a previously saved condition decoded from a byte
 * array. Clone returns a typed copy, and the remaining members only store values.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫受払の照会の条件です（照会のしかた、倉庫・商品、期間、ロット、画面に出している商品の情報）。
    /// </summary>
    [Serializable]
    public class BESA300Condition : BEPelrinixConditionBase, IKikakuColorSize
    {
        /// <summary>既定の別（キー２）は画面の候補の先頭（倉庫）です（候補に「なし」はありません）。</summary>
        public BESA300Condition()
        {
            // Key2 comes from the base class. Setting it to KomokuID.SokoCode gives a new
            // condition a breakdown key straight away, because the choices have no empty entry.
            // SelectedIndex starts at -1, which is not a valid list position, and the three digit
            // widths start at 40.
            this.Key2 = KomokuID.SokoCode;
        }

        /// <summary>照会のしかた</summary>
        public BESA300.SelectModeType SelectMode { get; set; }

        /// <summary>保存された条件の中で選んでいる位置</summary>
        public int SelectedIndex { get; set; } = -1;

        /// <summary>期間の初め</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>期間の終わり</summary>
        public IntDate CalcDateTo { get; set; }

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

        /// <summary>ロケーションNo</summary>
        public string LocationNo { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>ロットNoの範囲（初め。空なら制限なし）</summary>
        public string LotNoFrom { get; set; }

        /// <summary>ロットNoの範囲（終わり。空なら制限なし）</summary>
        public string LotNoTo { get; set; }

        /// <summary>ロット別に集計するなら true</summary>
        public bool IsLotBetsuSyukei { get; set; }

        /// <summary>払出から製品をたどる（トレース）なら true</summary>
        public bool IsTraceMode { get; set; }

        /// <summary>たどる製品のロットの番号</summary>
        public int SeihinLotId { get; set; }

        /// <summary>たどる製品のロット管理</summary>
        public RevOnOffType SeihinLotKanri { get; set; }

        /// <summary>払出伝票を開く元</summary>
        public BESA300.ZoomDenpyoType ZoomSlip { get; set; }

        /// <summary>出力項目：商品名２</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikaku { get; set; }

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; }

        /// <summary>出力項目：サイズ</summary>
        public bool IsSize { get; set; }

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 40;

        /// <summary>
        /// 保存された印刷条件の値をこの条件に入れます（読めないものは今の値のままです）。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            // A null record, null data or a zero-length array returns at once and leaves every
            // current value as it was.
            if (amc == null || amc.Data == null || amc.Data.Length == 0)
            {
                return;
            }
            // Only SerializationException is caught and ignored. Deserialize throws it before
            // anything has been copied, so in that case current values stay as they were.
            // Exceptions of any other type still reach the caller.
            try
            {
                // The MemoryStream reads amc.Data directly, and the using block disposes it
                // whether decoding finishes or throws.
                using (MemoryStream stream = new MemoryStream(amc.Data))
                {
                    // The as cast gives null rather than throwing when the stream decodes to some
                    // other type.
                    BESA300Condition saved = new BinaryFormatter().Deserialize(stream) as BESA300Condition;
                    // Only a decoded BESA300Condition is applied; any other decoded object leaves
                    // this instance unchanged.
                    if (saved != null)
                    {
                        // CopyTo, inherited from the base, writes the saved values into this
                        // instance, so the caller keeps its own reference instead of receiving the
                        // decoded object.
                        saved.CopyTo(this);
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        /// <summary>複製します。</summary>
        public new BESA300Condition Clone()
        {
            // Hides the base Clone with new so that callers get a BESA300Condition without
            // casting. The cast throws InvalidCastException if base.Clone returns another type,
            // and a call through a base-class reference runs the base version instead.
            return (BESA300Condition)base.Clone();
        }
    }
}
