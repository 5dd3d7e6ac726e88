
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
        /// <summary>切り捨て（売上行列表の画面での呼び名）</summary>
        NoFraction = RoundDown,

        /// <summary>切り上げ</summary>
        [EnumFieldText("切り上げ")]
        RoundUp = 1,
        /// <summary>切り上げ（売上行列表の印刷での呼び名）</summary>
        Higher = RoundUp,

        /// <summary>四捨五入</summary>
        [EnumFieldText("四捨五入")]
        Roundoff = 2,

        /// <summary>処理しない</summary>
        [EnumFieldText("処理しない")]
        RoundNothing = 3,
        // N910 の名前（別名・別の版の値）
        Rounding = Roundoff,
        // S4D00 の名前（別名・別の版の値）
        Round = Roundoff,
    }
}
