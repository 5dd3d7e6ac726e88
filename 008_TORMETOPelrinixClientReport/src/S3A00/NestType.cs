namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// 階層位置
    /// </summary>
    internal enum NestType
    {
        /// <summary>
        /// 0：一番先頭で発生した階層数０を対象とする時
        /// </summary>
        First = 0,
        /// <summary>
        /// 1：上の階層から下の階層になる時
        /// </summary>
        NestDown = 1,
        /// <summary>
        /// 2：下層から上層に戻ろうとする時
        /// </summary>
        NestUp = 2,
    };
}
