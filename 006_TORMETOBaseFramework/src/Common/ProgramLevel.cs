namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データ領域の利用者の処理権限レベル（BECommonAreaUser.ProgramLevel）の値です。
    /// </summary>
    public static class ProgramLevel
    {
        /// <summary>すべての処理を使える（領域責任者）</summary>
        public const short Full = 0;
    }
}
