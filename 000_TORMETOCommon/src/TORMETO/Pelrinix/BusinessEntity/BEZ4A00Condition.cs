using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入・売上伝票チェックリスト（同時入力伝票の一覧）の印刷条件です。
    /// 日付・番号の範囲は 0（空）なら制限しません。出力項目は初めはすべて出力します。
    /// </summary>
    [Serializable]
    public class BEZ4A00Condition : BEPelrinixConditionBase
    {
        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; }

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; }

        /// <summary>仕入日（開始）</summary>
        public IntDate ShirebiFrom { get; set; }

        /// <summary>仕入日（終了）</summary>
        public IntDate ShirebiTo { get; set; }

        /// <summary>同時入力伝票No（開始）</summary>
        public int DenpyoNoFrom { get; set; }

        /// <summary>同時入力伝票No（終了）</summary>
        public int DenpyoNoTo { get; set; }

        /// <summary>売上伝票No（開始）</summary>
        public int UriageNoFrom { get; set; }

        /// <summary>売上伝票No（終了）</summary>
        public int UriageNoTo { get; set; }

        /// <summary>仕入伝票No（開始）</summary>
        public int ShireNoFrom { get; set; }

        /// <summary>仕入伝票No（終了）</summary>
        public int ShireNoTo { get; set; }

        /// <summary>出力対象：仕入・売上（Z4100 で入力した伝票）</summary>
        public bool IsZ4100 { get; set; } = true;

        /// <summary>出力対象：売上・仕入（Z4200 で入力した伝票）</summary>
        public bool IsZ4200 { get; set; } = true;

        /// <summary>明細を出力するか（しなければ伝票ごとに先頭の明細だけ）</summary>
        public bool IsOutputDetail { get; set; } = true;

        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 20;

        /// <summary>出力項目：粗利益</summary>
        public bool IsArarieki { get; set; } = true;

        /// <summary>出力項目：売単価</summary>
        public bool IsBaiTanka { get; set; } = true;

        /// <summary>出力項目：売上（税込）金額</summary>
        public bool IsBaikaKingaku { get; set; } = true;

        /// <summary>出力項目：分類コード</summary>
        public bool IsBunruiCode { get; set; } = true;

        /// <summary>出力項目：直送先コード</summary>
        public bool IsChokusosakiCode { get; set; } = true;

        /// <summary>出力項目：カラー</summary>
        public bool IsColor { get; set; } = true;

        /// <summary>出力項目：伝票区分</summary>
        public bool IsDenpyoKubun { get; set; } = true;

        /// <summary>出力項目：同時入力伝票No</summary>
        public bool IsDenpyoNo { get; set; } = true;

        /// <summary>出力項目：付箋</summary>
        public bool IsFusen { get; set; } = true;

        /// <summary>出力項目：原単価</summary>
        public bool IsGenTanka { get; set; } = true;

        /// <summary>出力項目：原価</summary>
        public bool IsGenka { get; set; } = true;

        /// <summary>出力項目：規格・型番</summary>
        public bool IsKikakuKataban { get; set; } = true;

        /// <summary>出力項目：利益率（％）</summary>
        public bool IsRiekiritsu { get; set; } = true;

        /// <summary>出力項目：請求先コード</summary>
        public bool IsSeikyusakiCode { get; set; } = true;

        /// <summary>出力項目：請求先名</summary>
        public bool IsSeikyusakiMei { get; set; } = true;

        /// <summary>出力項目：仕入備考</summary>
        public bool IsShireBiko { get; set; } = true;

        /// <summary>出力項目：仕入部門コード</summary>
        public bool IsShireBumonCode { get; set; } = true;

        /// <summary>出力項目：仕入ケース数</summary>
        public bool IsShireHakosu { get; set; } = true;

        /// <summary>出力項目：仕入入数</summary>
        public bool IsShireIrisu { get; set; } = true;

        /// <summary>出力項目：仕入金額</summary>
        public bool IsShireKingaku { get; set; } = true;

        /// <summary>出力項目：仕入金額（税込）合計</summary>
        public bool IsShireKingakuZeikomi { get; set; } = true;

        /// <summary>出力項目：仕入項目１</summary>
        public bool IsShireKomoku1 { get; set; } = true;

        /// <summary>出力項目：仕入項目２</summary>
        public bool IsShireKomoku2 { get; set; } = true;

        /// <summary>出力項目：仕入項目３</summary>
        public bool IsShireKomoku3 { get; set; } = true;

        /// <summary>出力項目：仕入ロットNo</summary>
        public bool IsShireLotNo { get; set; } = true;

        /// <summary>出力項目：仕入ロット有効期限</summary>
        public bool IsShireLotYukoKigen { get; set; } = true;

        /// <summary>出力項目：仕入枚数</summary>
        public bool IsShireMaisu { get; set; } = true;

        /// <summary>出力項目：仕入伝票No</summary>
        public bool IsShireNo { get; set; } = true;

        /// <summary>出力項目：仕入No.２</summary>
        public bool IsShireNo2 { get; set; } = true;

        /// <summary>出力項目：仕入プロジェクトコード</summary>
        public bool IsShireProCode { get; set; } = true;

        /// <summary>出力項目：仕入数量</summary>
        public bool IsShireSuryo { get; set; } = true;

        /// <summary>出力項目：仕入単位</summary>
        public bool IsShireTani { get; set; } = true;

        /// <summary>出力項目：仕入単位区分</summary>
        public bool IsShireTaniKubun { get; set; } = true;

        /// <summary>出力項目：仕入単位１数量・単位</summary>
        public bool IsShireTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>出力項目：仕入単価</summary>
        public bool IsShireTanka { get; set; } = true;

        /// <summary>出力項目：仕入担当者コード</summary>
        public bool IsShireTantosyaCode { get; set; } = true;

        /// <summary>出力項目：仕入摘要</summary>
        public bool IsShireTekiyoMei { get; set; } = true;

        /// <summary>出力項目：仕入日</summary>
        public bool IsShirebi { get; set; } = true;

        /// <summary>出力項目：仕入先コード</summary>
        public bool IsShiresakiCode { get; set; } = true;

        /// <summary>出力項目：仕入先名</summary>
        public bool IsShiresakiMei { get; set; } = true;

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

        /// <summary>出力項目：売上備考</summary>
        public bool IsUriageBiko { get; set; } = true;

        /// <summary>出力項目：売上部門コード</summary>
        public bool IsUriageBumonCode { get; set; } = true;

        /// <summary>出力項目：売上ケース数</summary>
        public bool IsUriageHakosu { get; set; } = true;

        /// <summary>出力項目：売上入数</summary>
        public bool IsUriageIrisu { get; set; } = true;

        /// <summary>出力項目：売上金額</summary>
        public bool IsUriageKingaku { get; set; } = true;

        /// <summary>出力項目：売上金額（税込）合計</summary>
        public bool IsUriageKingakuZeikomi { get; set; } = true;

        /// <summary>出力項目：売上項目１</summary>
        public bool IsUriageKomoku1 { get; set; } = true;

        /// <summary>出力項目：売上項目２</summary>
        public bool IsUriageKomoku2 { get; set; } = true;

        /// <summary>出力項目：売上項目３</summary>
        public bool IsUriageKomoku3 { get; set; } = true;

        /// <summary>出力項目：売上ロットNo</summary>
        public bool IsUriageLotNo { get; set; } = true;

        /// <summary>出力項目：売上ロット有効期限</summary>
        public bool IsUriageLotYukoKigen { get; set; } = true;

        /// <summary>出力項目：売上枚数</summary>
        public bool IsUriageMaisu { get; set; } = true;

        /// <summary>出力項目：売上伝票No</summary>
        public bool IsUriageNo { get; set; } = true;

        /// <summary>出力項目：売上No.２</summary>
        public bool IsUriageNo2 { get; set; } = true;

        /// <summary>出力項目：売上プロジェクトコード</summary>
        public bool IsUriageProCode { get; set; } = true;

        /// <summary>出力項目：売上仕入区分</summary>
        public bool IsUriageShireKubun { get; set; } = true;

        /// <summary>出力項目：売上数量</summary>
        public bool IsUriageSuryo { get; set; } = true;

        /// <summary>出力項目：売上単位</summary>
        public bool IsUriageTani { get; set; } = true;

        /// <summary>出力項目：売上単位区分</summary>
        public bool IsUriageTaniKubun { get; set; } = true;

        /// <summary>出力項目：売上単位１数量・単位</summary>
        public bool IsUriageTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>出力項目：売上単価</summary>
        public bool IsUriageTanka { get; set; } = true;

        /// <summary>出力項目：売上担当者コード</summary>
        public bool IsUriageTantosyaCode { get; set; } = true;

        /// <summary>出力項目：売上摘要</summary>
        public bool IsUriageTekiyoMei { get; set; } = true;

        /// <summary>出力項目：売上日</summary>
        public bool IsUriagebi { get; set; } = true;
    }
}
