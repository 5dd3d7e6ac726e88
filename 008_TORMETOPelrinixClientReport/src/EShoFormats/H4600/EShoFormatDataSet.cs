using System;

// ■ 通常は変更が必要な箇所ではありません
namespace EShoFormats.H4600
{
    [Serializable()]
    public partial class EShoFormatDataSet : DataSetBase
    {
        #region パラメータ部
        /// <summary>
        /// パラメータ部クラス
        /// </summary>
        [Serializable()]
        public partial class Parameters
        {
            /// <summary>
            /// 自社郵便番号の前半３のみ
            /// </summary>
            public String PREFIX_CMP_YUBIN;

            /// <summary>
            /// 自社郵便番号の後半４のみ
            /// </summary>
            public String SUFFIX_CMP_YUBIN;

            /// <summary>
            /// 自社郵便番号
            /// </summary>
            public String ZIP_CD;

            /// <summary>
            /// 得意先電話番号の前半３のみ
            /// </summary>
            public String PREFIX_CMP_TEL;

            /// <summary>
            /// 得意先電話番号の後半４のみ
            /// </summary>
            public String SUFFIX_CMP_TEL;

            /// <summary>
            /// 自社電話番号
            /// </summary>
            public String TEL_NO_1;

            /// <summary>
            /// 得意先郵便番号の前半３のみ
            /// </summary>
            public String PREFIX_TOK_YUBIN;

            /// <summary>
            /// 得意先郵便番号の後半４のみ
            /// </summary>
            public String SUFFIX_TOK_YUBIN;

            /// <summary>
            /// 得意先電話番号
            /// </summary>
            public String TEL_NO_2;
        }
        #endregion
    }

}
