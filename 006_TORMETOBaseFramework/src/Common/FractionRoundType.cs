
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 端数処理
    /// </summary>
    public enum FractionRoundType
    {
        /// <summary>切り捨て</summary>
        [EnumFieldText("切り捨て")]
        RoundDown = 0,

        /// <summary>切り上げ</summary>
        [EnumFieldText("切り上げ")]
        RoundUp = 1,

        /// <summary>四捨五入</summary>
        [EnumFieldText("四捨五入")]
        Roundoff = 2,

        /// <summary>処理しない</summary>
        [EnumFieldText("処理しない")]
        RoundNothing = 3,
    }
}
