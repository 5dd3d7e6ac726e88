/*
 * Describes one row of the accounts payable ledger. Its meaning comes from the pair Kikan, the
 * position in the period (carried forward, period details, tax, total, tax-rate breakdown), and
 * Kubun, the kind of line (balance, arrival-destination heading or total, payment, purchase
 * detail). Each enum gives several names to one number, so KikanType.Zenzan, Kurikoshi and
 * KurikoshiZandaka all equal 0 and compare equal. The names numbered from 22050 in KikanType and
 * from 22060 in KubunType are distinct from every other member. Quantities and prices sit beside
 * their decimal-digit counts. CreateTestPrintData builds rows of this type for the alignment test
 * print.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金元帳（S7300）の１行です。支払先ごとに、繰越残高、期間の仕入の明細（入荷先名・入荷先計）と支払の明細、
    /// 消費税の計、期間の計、税率ごとの内訳を、行の種類（<see cref="Kikan"/>・<see cref="Kubun"/>）で持ちます。
    /// 計算は画面（MainForm）の呼び名で行を作り、集計・印刷（ReportController・出力文書）の呼び名は別名です。
    /// </summary>
    [Serializable]
    public partial class BES7300 : BusinessEntityBase
    {
        /// <summary>行の種類（期間の中の位置）</summary>
        public enum KikanType
        {
            /// <summary>繰越残高</summary>
            Kurikoshi,
            /// <summary>期間の明細（仕入・支払）</summary>
            Shiharai,
            /// <summary>期首の明細（この版の計算では作りません）</summary>
            Syokki,
            /// <summary>消費税等の計</summary>
            Syohizei,
            /// <summary>期間合計</summary>
            Gokei,
            /// <summary>税率ごとの内訳の見出し</summary>
            ZeiIntSyukeiTitle,
            /// <summary>税率ごとの内訳の明細（税率ごとに１行）</summary>
            ZeiIntSyukeiMeisai,
            // S7300 の名前（別名・別の版の値）：集計（ReportController）の呼び名
            /// <summary>前残（繰越残高）</summary>
            Zenzan = Kurikoshi,
            /// <summary>期間内</summary>
            KikanNai = Shiharai,
            /// <summary>消費税等の計</summary>
            Kojin = Syohizei,
            /// <summary>期間合計（残高の行）</summary>
            Zandaka = Gokei,
            /// <summary>税率ごとの内訳（見出しの行）</summary>
            ZeiUchiwake = ZeiIntSyukeiTitle,
            /// <summary>税率ごとの内訳（続きの行）</summary>
            ZeiUchiwake2 = ZeiIntSyukeiMeisai,
            /// <summary>総合計（この版の計算では作りません）</summary>
            Goukei = 22050,
            // S7300 の名前（別名・別の版の値）：出力文書の呼び名
            /// <summary>繰越残高</summary>
            KurikoshiZandaka = Kurikoshi,
            /// <summary>品名（期間の明細）</summary>
            Hinmei = Shiharai,
            /// <summary>期間の消費税</summary>
            ChokusetsuZei = Syohizei,
            /// <summary>税率ごとの内訳の見出し</summary>
            ZeiUchiwakeCaption = ZeiIntSyukeiTitle,
            /// <summary>開始（この版の計算では作りません）</summary>
            Kaishi = 22051,
            /// <summary>完了</summary>
            Kanryo = 22052,
            /// <summary>継続</summary>
            Keizoku = 22053,
            /// <summary>改線</summary>
            Kaisen = 22054,
            /// <summary>税額</summary>
            Zeigaku = 22055,
        }

        /// <summary>行の区分</summary>
        public enum KubunType
        {
            /// <summary>残高の行（繰越・計・内訳）</summary>
            Zandaka,
            /// <summary>入荷先名の見出し</summary>
            TorihikisakiMei,
            /// <summary>入荷先計</summary>
            Nyukasaki,
            /// <summary>支払の明細（拡大で支払伝票を開きます）</summary>
            Shiire,
            /// <summary>仕入の明細（マスター区分 0〜4：品名、5：消費税、6：摘要・伝票計）</summary>
            SaisyuMeisai,
            // S7300 の名前（別名・別の版の値）：集計（ReportController）の呼び名
            /// <summary>入荷先（見出し）</summary>
            Meisai = TorihikisakiMei,
            /// <summary>支払</summary>
            Shiharai = Shiire,
            /// <summary>仕入の明細（消費税・調整額の行を含みます）</summary>
            SyohiZeiChoseigaku = SaisyuMeisai,
            // S7300 の名前（別名・別の版の値）：出力文書の呼び名
            /// <summary>仕入の明細</summary>
            Shire = SaisyuMeisai,
            /// <summary>入荷先計</summary>
            Denpyo = Nyukasaki,
            /// <summary>品目（この版の計算では作りません）</summary>
            Item = 22060,
            /// <summary>部門</summary>
            Bumon = 22061,
            /// <summary>備考</summary>
            Biko = 22062,
        }

        /// <summary>照会の単位</summary>
        public enum SelectModeType
        {
            /// <summary>期間で照会（全支払先）</summary>
            Hinmei,
            /// <summary>支払先で照会</summary>
            Torihikisaki,
            /// <summary>個別指示（プレビュー）</summary>
            Item,
        }

        /// <summary>出力方法</summary>
        public enum ExecDisplayType
        {
            /// <summary>画面・ファイルに出す</summary>
            ViewFile,
            /// <summary>補正</summary>
            Hosei,
        }

        /// <summary>
        /// Starts as an empty list, so a new row returns a non-null ZeiritsuUchiwakeList until a
        /// caller assigns null through the setter. The test print rows never touch it, so theirs
        /// stay empty.
        /// </summary>
        private List<BEZeiritsuUchiwake> m_ZeiritsuUchiwakeList = new List<BEZeiritsuUchiwake>();

        /// <summary>行の種類</summary>
        public KikanType Kikan { get; set; }

        /// <summary>行の区分</summary>
        public KubunType Kubun { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>支払先の部門の制限</summary>
        public BumonLockType ShiharaisakiBumonLockType { get; set; }

        /// <summary>入荷先（仕入先）コード</summary>
        public string NyukasakiCode { get; set; }

        /// <summary>入荷先名１</summary>
        public string NyukasakiMei1 { get; set; }

        /// <summary>入荷先名２</summary>
        public string NyukasakiMei2 { get; set; }

        /// <summary>マスターの区分（0〜4：品名、5：消費税、6：摘要・伝票計）</summary>
        public short MasterKubun { get; set; }

        /// <summary>日付</summary>
        public IntDate Hizuke { get; set; }

        /// <summary>日付（２行目）</summary>
        public IntDate Hizuke2 { get; set; }

        /// <summary>日付を出すなら true（伝票の最初の行）</summary>
        public bool IsOutputHizuke { get; set; }

        /// <summary>伝票No</summary>
        public string DenpyoNo { get; set; }

        /// <summary>伝票Noを出すなら true</summary>
        public bool IsOutputDenpyoNo { get; set; }

        /// <summary>伝票のID（拡大で伝票を開きます）</summary>
        public string DenpyoId { get; set; }

        /// <summary>伝区</summary>
        public short Denku { get; set; }

        /// <summary>枝番（支払は支払の種別、200 は消費税の調整額）</summary>
        public short Edaban { get; set; }

        /// <summary>来館（1 なら *）</summary>
        public short Raikan { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁</summary>
        public int HakosuKeta { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>仕支払額</summary>
        public decimal Shire { get; set; }

        /// <summary>消費税（外税）</summary>
        public decimal SyohiZei1 { get; set; }

        /// <summary>消費税（内税）</summary>
        public decimal SyohiZei2 { get; set; }

        /// <summary>消費税の調整額（外税）</summary>
        public decimal Hosei { get; set; }

        /// <summary>消費税の調整額（内税）</summary>
        public decimal UchiHosei { get; set; }

        /// <summary>調整額の印（1 なら調整額）</summary>
        public short HoseiMark { get; set; }

        /// <summary>税率（％）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（軽減税率なら Keigen）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>税の区分の印（0：外税、1：内税、2：非課税）</summary>
        public short ZeiMark { get; set; }

        /// <summary>支払額</summary>
        public decimal Shiharaigaku { get; set; }

        /// <summary>残高</summary>
        public decimal Zandaka { get; set; }

        /// <summary>残高の印（1 ならマイナス残高）</summary>
        public short ZandakaMark { get; set; }

        /// <summary>支払消込済みなら On</summary>
        public OnOffType ShiharaiSumiFlag { get; set; }

        /// <summary>手形番号</summary>
        public string TegataBango { get; set; }

        /// <summary>手形期日</summary>
        public IntDate TegataKijitsu { get; set; }

        /// <summary>電子記録債権の記録番号</summary>
        public string KirokuBango { get; set; }

        /// <summary>支払期日</summary>
        public IntDate ShiharaiKijitsu { get; set; }

        /// <summary>摘要</summary>
        public string TekiyoMei { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }


        /// <summary>伝票の最後の明細なら 1</summary>
        public short SaisyuMeisaiFlag { get; set; }

        /// <summary>税率ごとの内訳（期間の計の行）</summary>
        public List<BEZeiritsuUchiwake> ZeiritsuUchiwakeList
        {
            // Returns the stored list itself, not a copy. Adding to or clearing the result changes
            // this row, and rows handed the same list through the setter share every later change
            // to it.
            get { return this.m_ZeiritsuUchiwakeList; }
            // Stores the given reference unchanged, with no null check. After null is assigned,
            // the getter returns null and callers that enumerate the breakdown would need to
            // handle that.
            set { this.m_ZeiritsuUchiwakeList = value; }
        }

        /// <summary>仕入先の事業者の区分（適格請求書発行事業者でなければ経過措置の対象）</summary>
        public BusinessPersonType JigyosyaKubun { get; set; }
    }
}
