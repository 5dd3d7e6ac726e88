namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 表示する小数部の桁数です（得意先元帳 H7300 での呼び名）。
    /// </summary>
    public static partial class Digit
    {
        /// <summary>小数２桁</summary>
        public const int Two = 2;

        /// <summary>小数３桁</summary>
        public const int Three = 3;

        /// <summary>小数４桁</summary>
        public const int Four = 4;
    }
}
