namespace TORMETO.Acc.Client.Journal.N810
{
    /// <summary>
    /// 伝票入力表の既定値（行・列の先頭位置）です。
    /// </summary>
    internal static class DefaultInputSlip
    {
        /// <summary>先頭の行・列の位置（0）</summary>
        public const int _ZERO = 0;
    }
}
