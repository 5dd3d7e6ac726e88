/*
 * Describes one row of the transfer list and transfer request form. It also declares the option
 * enums for the output form, data format, destination, paper, copy and sort order. DataKubun
 * values are fixed from 0 to 8, and None is the value of a fresh row. Every text property starts
 * as an empty string, so a new row holds no null text unless a caller sets it. Amounts split a
 * payment into Furikomi and Sonota and carry both fee sides, which the fee total adds together.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振込一覧表・振込依頼書の１行（会社口座の見出し、振込（支払先ごと）、会社口座の計、総合計）です。
    /// </summary>
    [Serializable]
    public partial class BES6700 : BusinessEntityBase, IPayeeBankAccount
    {
        /// <summary>行の種類（同じ段の行は、画面・印刷・別の版の名前を別名にしています）</summary>
        public enum DataKubunType
        {
            /// <summary>なし</summary>
            None = 0,

            /// <summary>会社口座（支払元の口座）の見出し行</summary>
            Kozaheader = 1,
            /// <summary>
            /// ShiharaiKaisyaKoza and FurikomiList are the same value 1, so either compares equal
            /// on a header row.
            /// </summary>
            ShiharaiKaisyaKoza = Kozaheader,
            FurikomiList = Kozaheader,

            /// <summary>画面の振込の１段目（金融機関・預金種目・支払先コード・先方負担手数料）</summary>
            Shitei = 2,

            /// <summary>画面の振込の２段目（支店・口座番号・振込先名・金額）</summary>
            Furikomiten = 3,

            /// <summary>印刷の振込１行</summary>
            FurikomiMeisai = 4,
            /// <summary>
            /// Shousai equals 4, so it matches printed transfer rows, not the on-screen rows 2 and
            /// 3.
            /// </summary>
            Shousai = FurikomiMeisai,

            /// <summary>会社口座の計</summary>
            Kei = 5,
            /// <summary>
            /// Kei, ShiharaiKaisyaKozaTotal and MeisaiGoukei all equal 5, so ToString on such a row
            /// may return any of the three.
            /// </summary>
            ShiharaiKaisyaKozaTotal = Kei,
            MeisaiGoukei = Kei,

            /// <summary>頁の計（振込依頼書の１枚ごとの合計件数・金額）</summary>
            Gokeikensu = 6,
            /// <summary>
            /// PageTotal (6) is a per-sheet total and stays distinct from the account total 5 and
            /// the grand total 7.
            /// </summary>
            PageTotal = Gokeikensu,

            /// <summary>全会社口座の総合計</summary>
            Syukei = 7,
            /// <summary>
            /// KikanTotal and Rokkei both equal 7.
            /// </summary>
            KikanTotal = Syukei,
            Rokkei = Syukei,

            /// <summary>条件の行</summary>
            Joken = 8,
        }

        /// <summary>出力様式</summary>
        public enum OutputYoshikiType
        {
            /// <summary>振込一覧表</summary>
            [EnumFieldText("振込一覧表")]
            FurikomiIchiran = 0,
            /// <summary>
            /// EnumFieldText sits only on the FurikomiIchiran field. Reflecting on the Ichiranhyou
            /// field finds no such attribute, even though its value is the same 0.
            /// </summary>
            Ichiranhyou = FurikomiIchiran,

            /// <summary>総合振込依頼書（会社口座別）</summary>
            [EnumFieldText("総合振込依頼書")]
            FurikomiIraisyo = 1,
            /// <summary>
            /// Three names share 1, and only FurikomiIraisyo carries the EnumFieldText text; the
            /// aliases add names, not another form.
            /// </summary>
            KouzaBetsuShiharaiIrai = FurikomiIraisyo,
            /// <summary>総合振込依頼書（S6700 の出力ドキュメントの呼び名：専用紙の依頼書の項目を出す様式）</summary>
            Syousai = FurikomiIraisyo,
        }

        /// <summary>振込データの形式</summary>
        public enum DataFormatType
        {
            /// <summary>全銀協の固定長テキスト</summary>
            [EnumFieldText("固定長テキスト")]
            Text = 0,

            /// <summary>XML（ISO 20022 pain.001）</summary>
            [EnumFieldText("XML")]
            Xml = 1,
        }

        /// <summary>振込データの出力先</summary>
        public enum OutputDesignationType
        {
            /// <summary>未設定</summary>
            UnsetCondi = -1,

            /// <summary>振込データ（ファイル）</summary>
            TransferData = 0,
            /// <summary>
            /// ReceAreai is 0 like TransferData. Since default(OutputDesignationType) is 0, an
            /// unassigned field reads as TransferData, not UnsetCondi (-1).
            /// </summary>
            ReceAreai = TransferData,

            /// <summary>EB ソフトの送信フォルダー</summary>
            EBNEXT = 1,
        }

        /// <summary>用紙（条件画面の「用紙」の順）</summary>
        public enum YoshiType
        {
            /// <summary>連続紙（振込依頼書の専用紙＜連続＞）</summary>
            [EnumFieldText("連続紙")]
            Except = 0,

            /// <summary>単票（振込依頼書の専用紙＜単票＞）</summary>
            [EnumFieldText("単票")]
            Tanpyo = 1,
        }

        /// <summary>振込依頼書の用途（控え）</summary>
        public enum OutputYotoType
        {
            /// <summary>金融機関提出用</summary>
            [EnumFieldText("金融機関用")]
            KinyuKikan = 0,

            /// <summary>会社控え</summary>
            [EnumFieldText("会社控")]
            Kaisha = 1,
        }

        /// <summary>出力順</summary>
        public enum OutputSortType
        {
            /// <summary>会社口座別・振込金融機関（支払先の金融機関・店番号）順</summary>
            KinyukikanJun = 0,

            /// <summary>会社口座別・支払先コード順</summary>
            ShiharaisakiCodeJun = 1,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>会社口座ID</summary>
        public int KaisyaKozaId { get; set; }

        /// <summary>会社口座コード</summary>
        public string KaisyaKozaCode { get; set; } = string.Empty;

        /// <summary>登録内容に不備がある振込の印</summary>
        public string CheckMark { get; set; } = string.Empty;

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; } = string.Empty;

        /// <summary>支払先の法人番号</summary>
        public string ShiharaisakiHojinBango { get; set; } = string.Empty;

        /// <summary>支払先名のカナ（振込先の受取人名）</summary>
        public string ShiharaisakiKana { get; set; } = string.Empty;

        /// <summary>振込先名（受取人名、会社口座の見出しでは支払元の口座名）</summary>
        public string FurikomisakiMei { get; set; } = string.Empty;

        /// <summary>金融機関コード</summary>
        public string KinyukikanCode { get; set; } = string.Empty;

        /// <summary>金融機関名</summary>
        public string KinyukikanMei { get; set; } = string.Empty;

        /// <summary>金融機関名のカナ</summary>
        public string KinyukikanKana { get; set; } = string.Empty;

        /// <summary>店番号</summary>
        public string MiseBango { get; set; } = string.Empty;

        /// <summary>支店名</summary>
        public string ShitenMei { get; set; } = string.Empty;

        /// <summary>支店名のカナ</summary>
        public string ShitenKana { get; set; } = string.Empty;

        /// <summary>預金種目</summary>
        public DepositType YokinSyumoku { get; set; } = DepositType.DepositType_Ordinary;

        /// <summary>預金種目の名前</summary>
        public string YokinSyumokuMei { get; set; } = string.Empty;

        /// <summary>口座番号</summary>
        public string KozaBango { get; set; } = string.Empty;

        /// <summary>送金方法（電信・文書）</summary>
        public RemittanceType SokinHoho { get; set; } = RemittanceType.RemittanceType_There;

        /// <summary>振込金額（支払の振込額から先方負担の手数料を引いた、振り込む額）</summary>
        public decimal FurikomiKingaku { get; set; }

        /// <summary>先方負担の振込手数料</summary>
        public decimal SenpoFutan { get; set; }

        /// <summary>当方負担の振込手数料</summary>
        public decimal TohoFutan { get; set; }

        /// <summary>手数料を当方が負担するなら true</summary>
        public bool IsTohoFutan { get; set; }

        /// <summary>支払の合計（振込とその他）</summary>
        public decimal Gokei { get; set; }

        /// <summary>支払のうち振込の額</summary>
        public decimal Furikomi { get; set; }

        /// <summary>支払のうち振込以外の額</summary>
        public decimal Sonota { get; set; }

        /// <summary>先方負担の振込で、支払で差し引いた手数料が会社口座の手数料の段階で計算した手数料と違う（手数料の差額がある）なら true</summary>
        public bool IsTesuryoSagaku { get; set; }

        /// <summary>件数（計の行）</summary>
        public int Kensu { get; set; }

        /// <summary>計の番号（振込依頼書の何枚目の計か）</summary>
        public int KeiCount { get; set; }

        /// <summary>委託者コード（支払元の口座の振込依頼人コード）</summary>
        public string ItakuBango { get; set; } = string.Empty;

        /// <summary>依頼人名</summary>
        public string ItakusyaMei { get; set; } = string.Empty;

        /// <summary>依頼人名のカナ</summary>
        public string ItakusyaMeiKana { get; set; } = string.Empty;
    }
}
