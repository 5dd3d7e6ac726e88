namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳資金の置換区分（JournalShikin.ShikinReplaceClass の値）です。
    /// </summary>
    public enum ReplaceClass
    {
        /// <summary>置換する</summary>
        Replace = 1,
    }
}
