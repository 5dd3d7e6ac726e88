using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 領収書（H6200 領収書発行）の区分です。
    /// </summary>
    [Serializable]
    public class BEReceipt : BusinessEntityBase
    {
        /// <summary>
        /// 発行の種類（条件画面の発行条件の一覧の位置が値：領収済の通知用、代金回収用、手書き用）です。
        /// </summary>
        public enum PrintType
        {
            /// <summary>領収済の通知用（入金伝票から発行）</summary>
            TsuchiTokutei = 0,
            /// <summary>代金回収用（請求から発行）</summary>
            Kaisyu = 1,
            /// <summary>手書き用（白紙の領収書）</summary>
            Handwriting = 2,
            // H6200 の名前（別名・別の版の値）：一覧画面での呼び名（入金明細・集金）
            /// <summary>入金明細から発行（入金伝票からの発行の一覧画面での呼び名）</summary>
            Meisai = TsuchiTokutei,
            /// <summary>集金（回収予定からの発行の一覧画面での呼び名）</summary>
            Jyuchu = Kaisyu,
        }

        /// <summary>
        /// 用紙の種類（条件画面の用紙の選択の位置が値）です。
        /// </summary>
        public enum PaperType
        {
            /// <summary>連続用紙</summary>
            Renzoku = 0,
            /// <summary>単票</summary>
            Tanpyo = 1,
        }

        /// <summary>
        /// 集金の領収書に印字する金額の種類です。
        /// </summary>
        public enum OutputKingakuType
        {
            /// <summary>請求残高</summary>
            Kingaku = 0,
            /// <summary>回収予定額</summary>
            KaisyuYoteigaku = 1,
        }

        /// <summary>
        /// 集金の領収書に金額を印字する位置です。
        /// </summary>
        public enum OutputKingakuSite
        {
            /// <summary>参考印字欄</summary>
            Sanko = 0,
            /// <summary>合計金額欄</summary>
            Gokei = 1,
        }

        /// <summary>
        /// 入金伝票の摘要を印字する位置です。
        /// </summary>
        public enum OutputTekiyoSite
        {
            /// <summary>摘要欄</summary>
            Tekiyo = 0,
            /// <summary>但し書き欄</summary>
            Tadashigaki = 1,
        }
    }
}
