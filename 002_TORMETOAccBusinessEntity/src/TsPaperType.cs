using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税務申告書への連動先の帳票
    /// </summary>
    public enum TsPaperType
    {
        /// <summary>貸借対照表</summary>
        [EnumFieldText("貸借対照表")]
        BS = 0,

        /// <summary>損益計算書</summary>
        [EnumFieldText("損益計算書")]
        PL = 1,
    }
}
