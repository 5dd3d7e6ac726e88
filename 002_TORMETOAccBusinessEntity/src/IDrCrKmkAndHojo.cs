namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目補助貸借プロパティインターフェース
    /// </summary>
    public interface IDrCrKmkAndHojo : IDrCrKmk
    {
        /// <summary>借方補助ＩＤ</summary>	
        int DrHojoId { get; set; }
        /// <summary>借方小項目ＩＤ</summary>
        int DrShoId { get; set; }
        /// <summary>貸方補助ＩＤ</summary>
        int CrHojoId { get; set; }
        /// <summary>貸方小項目ＩＤ</summary>
        int CrShoId { get; set; }
    }
}
