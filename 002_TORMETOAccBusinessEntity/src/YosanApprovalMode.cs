using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の承認
    /// </summary>
    public enum YosanApprovalMode
    {
        /// <summary>使用しない</summary>
        [EnumFieldText("使用しない")]
        NotUse = 0,

        /// <summary>使用する</summary>
        [EnumFieldText("使用する")]
        Use = 1,
        /// <summary>階層進行方式（使用するの別名）</summary>
        阿万ｼｺﾐモード = Use,
    }
}
