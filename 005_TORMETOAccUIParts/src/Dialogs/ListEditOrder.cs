using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 並び順の設定のための列挙型
    /// </summary>
    public enum ListEditOrder
    {
        /// <summary>
        /// コード
        /// </summary>
        [EnumFieldText("コード")]
        Code,

        /// <summary>
        /// ｶﾅ索引
        /// </summary>
        [EnumFieldText("ｶﾅ索引")]
        Kana
    }
}
