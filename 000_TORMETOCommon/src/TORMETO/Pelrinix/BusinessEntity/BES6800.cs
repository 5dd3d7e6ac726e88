using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発生記録請求一覧表の１行（会社口座、記録請求（支払先・支払期日ごとの電子記録債務）、会社口座の計、総合計）です。
    /// </summary>
    [Serializable]
    public class BES6800 : BusinessEntityBase
    {
        /// <summary>行の種類（同じ段の行は、別の版の名前を別名にしています）</summary>
        public enum DataKubunType
        {
            /// <summary>なし</summary>
            None = 0,

            /// <summary>会社口座（取扱金融機関）の見出し行</summary>
            明細 = 1,
            Kikan = 明細,
            KaisyaKozaMei = 明細,

            /// <summary>記録請求の１段目（金融機関・預金種目・支払先コード）</summary>
            記録請求親 = 2,
            SiharaiPerKinyuKikan = 記録請求親,
            Meisai = 記録請求親,

            /// <summary>記録請求の２段目（支店・口座番号・利用者番号・支払先名・金額・支払期日）</summary>
            記録請求データ通番 = 3,
            SaikenKecchi = 記録請求データ通番,

            /// <summary>会社口座の計</summary>
            記録請求総合計 = 4,
            SaikenGokeiPerKinyukikan = 記録請求総合計,
            Total = 記録請求総合計,

            /// <summary>全会社口座の総合計</summary>
            TotalKingaku = 5,
            KikanTotal = TotalKingaku,

            /// <summary>通番16以前のデータの累計</summary>
            通番16以前のデータ累計 = 6,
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

        /// <summary>金融機関コード（会社口座の行は取扱金融機関、記録請求の行は支払先の金融機関）</summary>
        public string KinyukikanCode { get; set; } = string.Empty;

        /// <summary>金融機関名</summary>
        public string KinyukikanMei { get; set; } = string.Empty;

        /// <summary>金融機関名カナ</summary>
        public string KinyukikanKana { get; set; } = string.Empty;

        /// <summary>店番号</summary>
        public string MiseBango { get; set; } = string.Empty;

        /// <summary>支店名</summary>
        public string ShitenMei { get; set; } = string.Empty;

        /// <summary>支店名カナ</summary>
        public string ShitenKana { get; set; } = string.Empty;

        /// <summary>預金種目</summary>
        public AccountKind YokinSyumoku { get; set; } = AccountKind.Ordinary;

        /// <summary>預金種目名</summary>
        public string YokinSyumokuMei { get; set; } = string.Empty;

        /// <summary>口座番号</summary>
        public string KozaBango { get; set; } = string.Empty;

        /// <summary>でんさいネットの利用者番号（会社口座の行は自社の番号）</summary>
        public string DensaiNetUserNo { get; set; } = string.Empty;

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; } = string.Empty;

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; } = string.Empty;

        /// <summary>支払先名カナ</summary>
        public string ShiharaisakiKana { get; set; } = string.Empty;

        /// <summary>債権金額（計の行は計）</summary>
        public decimal Saiken { get; set; }

        /// <summary>支払期日</summary>
        public IntDate ShiharaiKijitsu { get; set; } = IntDate.None;

        /// <summary>チェック欄の印（登録内容に不備がある記録請求は「＊」）</summary>
        public string CheckMark { get; set; } = string.Empty;

        /// <summary>計の件数</summary>
        public int Kensu { get; set; }
    }
}
