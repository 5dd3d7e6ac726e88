using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>区切り記号種別</summary>
    public enum BankSeparator {

        /// <summary>CR・LF(キャリッジ・リターン・ライン・フィード)付</summary>
        [EnumFieldText("CR・LF付")]
        CRLF = 0,

        /// <summary>CR・LF・EOF(エンド・オブ・ファイル)付</summary>
        [EnumFieldText("CR・LF・EOF付")]
        CRLFEOF,

        /// <summary>EOF付</summary>
        [EnumFieldText("EOF付")]
        EOF,

        /// <summary>なし</summary>
        [EnumFieldText("なし")]
        None,

        // S6700 の名前（別名・別の版の値）
        /// <summary>EOF付（改行なし）</summary>
        NoneEOF = EOF,

    }

}
