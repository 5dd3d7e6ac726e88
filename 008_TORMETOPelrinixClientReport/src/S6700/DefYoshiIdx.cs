namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// デフォルトの用紙サイズに関する定数を定義する
    /// </summary>
    static class DefYoshiIdx
    {
        /// <summary>
        /// 連続紙用デフォルト用紙サイズの最小値  
        /// </summary>
        internal const short MinRenzokushi = 1;

        /// <summary>
        /// 連続紙用デフォルト用紙サイズの最大値  
        /// </summary>
        internal const short MaxRenzokushi = 1;

        /// <summary>
        /// 単票用デフォルト用紙サイズの最小値  
        /// </summary>
        internal const short MinTanpyou = 2;

        /// <summary>
        /// 単票用デフォルト用紙サイズの最大値  
        /// </summary>
        internal const short MaxTanpyou = 2;

        /// <summary>
        /// PCA定義帳票用デフォルト用紙サイズの最大値  
        /// </summary>
        internal const short MaxTORMETOYoshi = 1;

        /// <summary>
        /// フォーマット定義帳票用デフォルト用紙サイズの最小値  
        /// </summary>
        internal const short MinFormatYoshi = 101;
    }
}
