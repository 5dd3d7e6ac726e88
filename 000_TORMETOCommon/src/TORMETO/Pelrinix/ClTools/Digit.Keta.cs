namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        /// <summary>整数９桁・小数なし</summary>
        public const int KETA_9 = 0;
        /// <summary>整数６桁・小数１桁</summary>
        public const int KETA_69 = 1;
        /// <summary>整数１２桁・小数２桁（小数２桁）</summary>
        public const int KETA_129 = 2;
        /// <summary>小数３桁</summary>
        public const int KETA_189 = 3;
        /// <summary>小数４桁</summary>
        public const int KETA_249 = 4;
        /// <summary>金額（最大の桁数・小数なし。S3800 の合計金額）</summary>
        public const int Max = 0;
    }
}
