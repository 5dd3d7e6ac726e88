/*
 * Describes one row of the stock receipt and issue ledger: a carry-forward row that opens a
 * product or lot, a receipt or issue document row, or a period total, told apart by DataKubun. An
 * enum member whose initializer names another member is an alias that shares its value, and a
 * member with no initializer counts on from the member before it. So DataKubunType gives NormalRow
 * 0, NormalTotal 1 and Total 2. DenpyoSyuruiType runs from ZenKurikoshi 0 to ZaikoTyosei 6, with
 * Huri and Doc both 5, and SelectModeType gives Syohin 0 and SyohinZaiko 1. Inserting a member
 * partway through an enum renumbers every member after it.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫受払の照会（在庫受払帳）の１行です（繰越在庫、入荷・出荷の伝票行、期間の合計）。
    /// </summary>
    [Serializable]
    public class BESA300 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・コントローラー・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>伝票の行</summary>
            NormalRow,
            /// <summary>伝票の行（画面での呼び名）</summary>
            Meisai = NormalRow,
            /// <summary>伝票の行（印刷での呼び名）</summary>
            Detail = NormalRow,
            /// <summary>繰越在庫（商品・ロットの始まり）</summary>
            NormalTotal,
            /// <summary>繰越在庫（画面での呼び名）</summary>
            Kuriko = NormalTotal,
            /// <summary>繰越在庫（印刷での見出しの呼び名）</summary>
            Key2 = NormalTotal,
            /// <summary>繰越在庫（見出し）</summary>
            Key = NormalTotal,
            /// <summary>期間の合計</summary>
            Total,
            /// <summary>期間の合計（画面での呼び名）</summary>
            Goukei = Total,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            KikanTotal = Total,
        }

        /// <summary>伝票の種類（画面・印刷で呼び名が違うものは別名です）</summary>
        public enum DenpyoSyuruiType
        {
            /// <summary>前繰越</summary>
            ZenKurikoshi,
            /// <summary>仕入（伝票識別 1 は完成）</summary>
            Sir,
            /// <summary>仕入（印刷での呼び名）</summary>
            SIr = Sir,
            /// <summary>出荷（伝票識別 1 は払出）</summary>
            Syu,
            /// <summary>出荷（印刷での呼び名）</summary>
            SO = Syu,
            /// <summary>仮出荷</summary>
            Ken,
            /// <summary>仮出荷（印刷での呼び名）</summary>
            KS = Ken,
            /// <summary>売上</summary>
            Uri,
            /// <summary>売上（印刷での呼び名）</summary>
            UR = Uri,
            /// <summary>振替</summary>
            Huri,
            /// <summary>振替（印刷での呼び名）</summary>
            Doc = Huri,
            /// <summary>在庫調整</summary>
            ZaikoTyosei,
        }

        /// <summary>照会のしかた</summary>
        public enum SelectModeType
        {
            /// <summary>商品を指定して照会</summary>
            Syohin,
            /// <summary>商品指定（選んだ照会の呼び名）</summary>
            Select = Syohin,
            /// <summary>商品別（商品指定の呼び名）</summary>
            ShohinBetsu = Syohin,
            /// <summary>在庫のある商品を全件照会</summary>
            SyohinZaiko,
            /// <summary>全件（呼び名）</summary>
            ZenKen = SyohinZaiko,
            /// <summary>設定入力の表（呼び名）</summary>
            SetteiNyuryokuTable = SyohinZaiko,
        }

        /// <summary>払出伝票を開く元</summary>
        public enum ZoomDenpyoType
        {
            /// <summary>出荷伝票から</summary>
            Takuhai,
            /// <summary>完成（製品）伝票から</summary>
            Seihin,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>伝票の種類</summary>
        public DenpyoSyuruiType DenpyoSyurui { get; set; }

        /// <summary>伝票の識別（仕入 0・完成 1、出荷 0・払出 1）</summary>
        public int DenpyoShikibetu { get; set; }

        /// <summary>伝票No</summary>
        public int DenpyoNo { get; set; }

        /// <summary>伝票のID（開く伝票）</summary>
        public int HeaderId { get; set; }

        /// <summary>払出の元の製品の伝票のID</summary>
        public int SeihinHeaderId { get; set; }

        /// <summary>入出荷日</summary>
        public IntDate NyuSyukabi { get; set; }

        /// <summary>入出荷先のコード（払出は製品のコード）</summary>
        public string NyuSyukasakiCode { get; set; }

        /// <summary>入出荷先の名称１</summary>
        public string NyuSyukasakiMei1 { get; set; }

        /// <summary>入出荷先の名称２</summary>
        public string NyuSyukasakiMei2 { get; set; }

        /// <summary>払出の元の製品の倉庫</summary>
        public string SeihinSokoCode { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>キー１（商品）のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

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

        /// <summary>ロットの番号（ロット別でないか、ロットなしなら 0）</summary>
        public int LotId { get; set; }

        /// <summary>ロットNo</summary>
        public string LotNo { get; set; }

        /// <summary>払出の元の製品のロットの番号</summary>
        public int SeihinLotId { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>入荷数</summary>
        public decimal Nyukasu { get; set; }

        /// <summary>入荷数の小数桁（入荷でない行は -1）</summary>
        public int NyukasuKeta { get; set; }

        /// <summary>出荷数</summary>
        public decimal Syukasu { get; set; }

        /// <summary>出荷数の小数桁（出荷でない行は -1）</summary>
        public int SyukasuKeta { get; set; }

        /// <summary>在庫数（繰越、伝票の後の残、期間の終わり）</summary>
        public decimal Zaikosu { get; set; }

        /// <summary>在庫数の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>仕入単価</summary>
        public decimal ShireTanka { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>伝票の行の後の在庫数を出すなら true（その日の最後の行）</summary>
        public bool IsDispZaikosu { get; set; }

        /// <summary>商品・ロットの最初の伝票の行なら true</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>複製します。</summary>
        public new BESA300 Clone()
        {
            // Hides the base Clone with new so that callers get a BESA300 without casting. The
            // cast throws InvalidCastException if base.Clone returns any other type. A call made
            // through a BusinessEntityBase reference binds to the base version and returns the
            // base type.
            return (BESA300)base.Clone();
        }
    }
}
