using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    /// <summary>
    /// 明細データキーの作成元
    /// </summary>
    public enum KeyCreatorType
    {
        /// <summary>指定なし</summary>
        [EnumFieldText("指定なし")]
        None = 0,

        /// <summary>自動</summary>
        [EnumFieldText("自動")]
        Automatic = 1,

        /// <summary>照会</summary>
        [EnumFieldText("照会")]
        Inquiry = 2,

        /// <summary>連携データ</summary>
        [EnumFieldText("連携データ")]
        ApiHelpDataCreator = 3,
    }
}
