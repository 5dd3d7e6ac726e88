/*
 * Carries the options for printing the transaction summary: the slip-date range, the department
 * group, the tax and account choices, which sections and columns the user picked (Is…) and which
 * of them may be picked at all (Inji…), and the column digit widths. The three grouping keys, Key1
 * to Key3, belong to the base class. The constructor changes only the Key3 default. Three
 * read-only properties tell whether each key is a lot item by passing it through the shared
 * IsLotKey test. Defaults come from property initializers, so a new instance starts with most
 * sections turned on and the widths shown.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 取引集計表の印刷条件です。Is で始まる項目は利用者が選んだ出力項目、Inji で始まる項目はその項目を選べるかです。
    /// </summary>
    [Serializable]
    public class BEC4200Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定の列のキー３は得意先です。</summary>
        public BEC4200Condition()
        {
            // The base constructor runs before this body, so this assignment overrides any Key3
            // default the base sets, while Key1 and Key2 keep the base defaults.
            this.Key3 = KomokuID.TorihikisakiCode;
        }

        /// <summary>伝票日付の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>伝票日付の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>金額を税込・税抜のどちらで出すか</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>支払（買掛・未払）に含める仕入科目</summary>
        public KmkFlg InKmkFlg { get; set; } = KmkFlg.Kai;

        /// <summary>得意先・仕入先を売上先／仕入先と請求先／支払先のどちらで集計するか</summary>
        public InTokuiSiireFlg InTokuiSiireFlg { get; set; }

        /// <summary>入金に仮受金を含める</summary>
        public bool IsOutputKariuke { get; set; }

        /// <summary>入金に前受金を含める</summary>
        public bool IsOutputMaeuke { get; set; }

        /// <summary>支払に前払金を含める</summary>
        public bool IsOutputMaebarai { get; set; }

        /// <summary>入金・支払に振替伝票を含める</summary>
        public bool IsOutputFurikaeDenpyo { get; set; }

        /// <summary>キー１がロットの項目なら true</summary>
        public bool Key1ContainsLotKey
        {
            // Computed on every read from the current Key1, so it follows later changes to the key
            // with no stored flag to keep in step.
            get { return IsLotKey(this.Key1); }
        }

        /// <summary>キー２がロットの項目なら true</summary>
        public bool Key2ContainsLotKey
        {
            // Same test as for Key1, applied to Key2 as it stands when read.
            get { return IsLotKey(this.Key2); }
        }

        /// <summary>キー３がロットの項目なら true</summary>
        public bool Key3ContainsLotKey
        {
            // Reads Key3 as set at that moment, including the customer-code default assigned in
            // the constructor.
            get { return IsLotKey(this.Key3); }
        }

        /// <summary>見積を出す</summary>
        public bool IsMit { get; set; } = true;
        /// <summary>受注を出す</summary>
        public bool IsJuc { get; set; } = true;
        /// <summary>売上を出す</summary>
        public bool IsSyk { get; set; } = true;
        /// <summary>入金を出す</summary>
        public bool IsNkn { get; set; } = true;
        /// <summary>発注を出す</summary>
        public bool IsHac { get; set; } = true;
        /// <summary>仕入を出す</summary>
        public bool IsNyk { get; set; } = true;
        /// <summary>支払を出す</summary>
        public bool IsSkn { get; set; } = true;
        /// <summary>出荷を出す</summary>
        public bool IsUri { get; set; } = true;
        /// <summary>差額（売上－仕入）を出す</summary>
        public bool IsSabun { get; set; }
        /// <summary>利益率を出す</summary>
        public bool IsRitu { get; set; }
        /// <summary>商品コードを出す</summary>
        public bool IsScd { get; set; } = true;
        /// <summary>商品名２を出す</summary>
        public bool IsSyohinMei2 { get; set; }
        /// <summary>規格・型番を出す</summary>
        public bool IsKikaku { get; set; }
        /// <summary>色を出す</summary>
        public bool IsColor { get; set; }
        /// <summary>サイズを出す</summary>
        public bool IsSize { get; set; }
        /// <summary>数量を出す</summary>
        public bool IsSuryo { get; set; }
        /// <summary>金額を出す</summary>
        public bool IsKingaku { get; set; } = true;

        /// <summary>見積を選べる</summary>
        public bool InjiMitsumori { get; set; } = true;
        /// <summary>受注を選べる</summary>
        public bool InjiJuchu { get; set; } = true;
        /// <summary>売上を選べる</summary>
        public bool InjiUriage { get; set; } = true;
        /// <summary>入金を選べる</summary>
        public bool InjiNyukin { get; set; } = true;
        /// <summary>発注を選べる</summary>
        public bool InjiHachu { get; set; } = true;
        /// <summary>仕入を選べる</summary>
        public bool InjiShire { get; set; } = true;
        /// <summary>支払を選べる</summary>
        public bool InjiShiharai { get; set; } = true;
        /// <summary>出荷を選べる</summary>
        public bool InjiSyuka { get; set; } = true;
        /// <summary>差額を選べる</summary>
        public bool InjiSabun { get; set; } = true;
        /// <summary>利益率を選べる</summary>
        public bool InjiRiekiritsu { get; set; } = true;
        /// <summary>商品コードを選べる</summary>
        public bool InjiScd { get; set; } = true;
        /// <summary>数量・金額の行を選べる</summary>
        public bool InjiSuryo { get; set; } = true;

        /// <summary>規格・型番の表示桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;
        /// <summary>プロジェクトの表示桁数</summary>
        public int ProjectDisplayDigits { get; set; } = 40;
        /// <summary>プロジェクトの幅の桁数</summary>
        public int ProjectWidthDigits { get; set; } = 40;
        /// <summary>その他の項目の幅の桁数</summary>
        public int SonotaWidthDigits { get; set; } = 14;
        /// <summary>商品の情報の幅の桁数</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;
        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;
        /// <summary>商品名の表示桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;
        /// <summary>摘要の表示桁数</summary>
        public int TekiyoDisplayDigits { get; set; } = 40;
        /// <summary>摘要の幅の桁数</summary>
        public int TekiyoWidthDigits { get; set; } = 40;
        /// <summary>取引先の表示桁数</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;
        /// <summary>取引先の幅の桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製します。</summary>
        public new BEC4200Condition Clone()
        {
            // The new modifier hides the base Clone instead of overriding it, so only calls made
            // through a BEC4200Condition reference reach this typed version. The cast throws
            // InvalidCastException if the base returns an object of another type.
            return (BEC4200Condition)base.Clone();
        }

        /// <summary>ロット番号・ロット有効期限の項目なら true（キーの一覧での名前と、別の版の名前）</summary>
        private static bool IsLotKey(KomokuID key)
        {
            // Two IDs are accepted for the lot number and two for the lot expiry, so a key stored
            // under either ID of a pair counts as a lot key, and every other KomokuID value gives
            // false. All three Key…ContainsLotKey properties rest on this one check, so a further
            // lot item must be added here to be recognised.
            return key == KomokuID.LotNoLotCode || key == KomokuID.LotNoLotYukoKigenCode || key == KomokuID.LOT_NO || key == KomokuID.LOT_YUKOKIGEN;
        }
    }
}
