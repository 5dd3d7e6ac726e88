using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注・発注伝票チェックリストの印刷条件です。日付・番号の範囲は 0（空）なら制限しません。出力項目は初めはすべて出力します。
    /// </summary>
    [Serializable]
    public class BEZ3A00Condition : BEPelrinixConditionBase
    {
        /// <summary>注文No（開始）</summary>
        public int ChumonNoFrom { get; set; }

        /// <summary>注文No（終了）</summary>
        public int ChumonNoTo { get; set; }

        /// <summary>DenpyoNoFrom</summary>
        public int DenpyoNoFrom { get; set; }

        /// <summary>DenpyoNoTo</summary>
        public int DenpyoNoTo { get; set; }

        /// <summary>発注日（開始）</summary>
        public IntDate HachubiFrom { get; set; }

        /// <summary>発注日（終了）</summary>
        public IntDate HachubiTo { get; set; }

        /// <summary>出力項目：粗利益</summary>
        public bool IsArarieki { get; set; } = true;

        /// <summary>出力項目：売単価</summary>
        public bool IsBaiTanka { get; set; } = true;

        /// <summary>出力項目：受注（税込）金額</summary>
        public bool IsBaikaKingaku { get; set; } = true;

        /// <summary>出力項目：注文No</summary>
        public bool IsChumonNo { get; set; } = true;

        /// <summary>出力項目：注文No.２</summary>
        public bool IsChumonNo2 { get; set; } = true;

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; } = true;

        /// <summary>出力項目：同時入力伝票No</summary>
        public bool IsDenpyoNo { get; set; } = true;

        /// <summary>出力項目：付箋</summary>
        public bool IsFusen { get; set; } = true;

        /// <summary>出力項目：原単価</summary>
        public bool IsGenTanka { get; set; } = true;

        /// <summary>出力項目：原価</summary>
        public bool IsGenka { get; set; } = true;

        /// <summary>出力項目：発注備考</summary>
        public bool IsHachuBiko { get; set; } = true;

        /// <summary>出力項目：発注部門コード</summary>
        public bool IsHachuBumonCode { get; set; } = true;

        /// <summary>出力項目：発注の直送先コード</summary>
        public bool IsHachuChokusosakiCode { get; set; } = true;

        /// <summary>出力項目：発注ケース数</summary>
        public bool IsHachuHakosu { get; set; } = true;

        /// <summary>出力項目：発注入数</summary>
        public bool IsHachuIrisu { get; set; } = true;

        /// <summary>出力項目：発注金額</summary>
        public bool IsHachuKingaku { get; set; } = true;

        /// <summary>出力項目：発注金額（税込）合計</summary>
        public bool IsHachuKingakuZeikomi { get; set; } = true;

        /// <summary>出力項目：発注枚数</summary>
        public bool IsHachuMaisu { get; set; } = true;

        /// <summary>出力項目：発注プロジェクトコード</summary>
        public bool IsHachuProCode { get; set; } = true;

        /// <summary>出力項目：発注数量</summary>
        public bool IsHachuSuryo { get; set; } = true;

        /// <summary>出力項目：発注単位</summary>
        public bool IsHachuTani { get; set; } = true;

        /// <summary>出力項目：発注単位区分</summary>
        public bool IsHachuTaniKubun { get; set; } = true;

        /// <summary>出力項目：発注単位１数量・単位</summary>
        public bool IsHachuTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>出力項目：発注単価</summary>
        public bool IsHachuTanka { get; set; } = true;

        /// <summary>出力項目：発注担当者コード</summary>
        public bool IsHachuTantosyaCode { get; set; } = true;

        /// <summary>出力項目：発注摘要</summary>
        public bool IsHachuTekiyoMei { get; set; } = true;

        /// <summary>出力項目：発注日</summary>
        public bool IsHachubi { get; set; } = true;

        /// <summary>出力項目：発注先コード</summary>
        public bool IsHachusakiCode { get; set; } = true;

        /// <summary>出力項目：発注先名</summary>
        public bool IsHachusakiMei { get; set; } = true;

        /// <summary>出力項目：受注備考</summary>
        public bool IsJuchuBiko { get; set; } = true;

        /// <summary>出力項目：受注部門コード</summary>
        public bool IsJuchuBumonCode { get; set; } = true;

        /// <summary>出力項目：受注の直送先コード</summary>
        public bool IsJuchuChokusosakiCode { get; set; } = true;

        /// <summary>出力項目：受注発注区分</summary>
        public bool IsJuchuHachuKubun { get; set; } = true;

        /// <summary>出力項目：受注ケース数</summary>
        public bool IsJuchuHakosu { get; set; } = true;

        /// <summary>出力項目：受注入数</summary>
        public bool IsJuchuIrisu { get; set; } = true;

        /// <summary>出力項目：受注金額</summary>
        public bool IsJuchuKingaku { get; set; } = true;

        /// <summary>出力項目：受注金額（税込）合計</summary>
        public bool IsJuchuKingakuZeikomi { get; set; } = true;

        /// <summary>出力項目：受注ロットNo</summary>
        public bool IsJuchuLotNo { get; set; } = true;

        /// <summary>出力項目：受注ロット有効期限</summary>
        public bool IsJuchuLotYukoKigen { get; set; } = true;

        /// <summary>出力項目：受注枚数</summary>
        public bool IsJuchuMaisu { get; set; } = true;

        /// <summary>出力項目：受注伝票No</summary>
        public bool IsJuchuNo { get; set; } = true;

        /// <summary>出力項目：受注No.２</summary>
        public bool IsJuchuNo2 { get; set; } = true;

        /// <summary>出力項目：受注プロジェクトコード</summary>
        public bool IsJuchuProCode { get; set; } = true;

        /// <summary>出力項目：受注数量</summary>
        public bool IsJuchuSuryo { get; set; } = true;

        /// <summary>出力項目：受注単位</summary>
        public bool IsJuchuTani { get; set; } = true;

        /// <summary>出力項目：受注単位区分</summary>
        public bool IsJuchuTaniKubun { get; set; } = true;

        /// <summary>出力項目：受注単位１数量・単位</summary>
        public bool IsJuchuTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>出力項目：受注単価</summary>
        public bool IsJuchuTanka { get; set; } = true;

        /// <summary>出力項目：受注担当者コード</summary>
        public bool IsJuchuTantosyaCode { get; set; } = true;

        /// <summary>出力項目：受注摘要</summary>
        public bool IsJuchuTekiyoMei { get; set; } = true;

        /// <summary>出力項目：受注日</summary>
        public bool IsJuchubi { get; set; } = true;

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikakuKataban { get; set; } = true;

        /// <summary>明細を出力するか（しなければ伝票ごとに先頭の明細だけ）</summary>
        public bool IsOutputDetail { get; set; } = true;

        /// <summary>出力項目：利益率（％）</summary>
        public bool IsRiekiritsu { get; set; } = true;

        /// <summary>出力項目：仕入項目１</summary>
        public bool IsShireKomoku1 { get; set; } = true;

        /// <summary>出力項目：仕入項目２</summary>
        public bool IsShireKomoku2 { get; set; } = true;

        /// <summary>出力項目：仕入項目３</summary>
        public bool IsShireKomoku3 { get; set; } = true;

        /// <summary>出力項目：サイズ</summary>
        public bool IsSize { get; set; } = true;

        /// <summary>出力項目：倉庫コード</summary>
        public bool IsSokoCode { get; set; } = true;

        /// <summary>出力項目：商品コード</summary>
        public bool IsSyohinCode { get; set; } = true;

        /// <summary>出力項目：商品項目１</summary>
        public bool IsSyohinKomoku1 { get; set; } = true;

        /// <summary>出力項目：商品項目２</summary>
        public bool IsSyohinKomoku2 { get; set; } = true;

        /// <summary>出力項目：商品項目３</summary>
        public bool IsSyohinKomoku3 { get; set; } = true;

        /// <summary>出力項目：商品名</summary>
        public bool IsSyohinMei { get; set; } = true;

        /// <summary>出力項目：商品名２</summary>
        public bool IsSyohinMei2 { get; set; } = true;

        /// <summary>出力項目：処理名</summary>
        public bool IsSyoriMei { get; set; } = true;

        /// <summary>出力項目：得意先コード</summary>
        public bool IsTokuisakiCode { get; set; } = true;

        /// <summary>出力項目：得意先名</summary>
        public bool IsTokuisakiMei { get; set; } = true;

        /// <summary>出力項目：売上項目１</summary>
        public bool IsUriageKomoku1 { get; set; } = true;

        /// <summary>出力項目：売上項目２</summary>
        public bool IsUriageKomoku2 { get; set; } = true;

        /// <summary>出力項目：売上項目３</summary>
        public bool IsUriageKomoku3 { get; set; } = true;

        /// <summary>出力対象：発注・受注（Z3100 で入力した伝票）</summary>
        public bool IsZ3100 { get; set; } = true;

        /// <summary>出力対象：受注・発注（Z3200 で入力した伝票）</summary>
        public bool IsZ3200 { get; set; } = true;

        /// <summary>JuchuNoFrom</summary>
        public int JuchuNoFrom { get; set; }

        /// <summary>JuchuNoTo</summary>
        public int JuchuNoTo { get; set; }

        /// <summary>受注日（開始）</summary>
        public IntDate JuchubiFrom { get; set; }

        /// <summary>受注日（終了）</summary>
        public IntDate JuchubiTo { get; set; }

        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 20;
    }
}
