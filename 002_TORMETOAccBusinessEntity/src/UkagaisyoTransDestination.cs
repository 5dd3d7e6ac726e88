using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書の振替先
    /// </summary>
    public enum UkagaisyoTransDestination
    {
        /// <summary>振替しない</summary>
        [EnumFieldText("振替しない")]
        None = 0,

        /// <summary>仕訳</summary>
        [EnumFieldText("仕訳")]
        Journal = 1,

        /// <summary>伝票</summary>
        [EnumFieldText("伝票")]
        InputRequest = 2,
    }
}
