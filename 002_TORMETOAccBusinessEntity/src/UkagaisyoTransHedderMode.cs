using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書振替時のヘッダ情報の転記
    /// </summary>
    public enum UkagaisyoTransHedderMode
    {
        /// <summary>転記しない</summary>
        [EnumFieldText("転記しない")]
        None = 0,

        /// <summary>先頭行のみ</summary>
        [EnumFieldText("先頭行のみ")]
        First = 1,

        /// <summary>全行</summary>
        [EnumFieldText("全行")]
        All = 2,
    }
}
