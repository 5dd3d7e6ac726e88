namespace TORMETO.Pelrinix.ClTools
{
    public static partial class Digit
    {
        // S4A00 の名前（別名・別の版の値）

        /// <summary>消費税額・税率の小数桁（小数なし。仕入明細表での呼び名）</summary>
        public const int Zei = 0;
    }
}
