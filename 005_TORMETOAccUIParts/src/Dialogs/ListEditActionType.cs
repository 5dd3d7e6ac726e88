using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 科目行編集動作種別
    /// </summary>
    public enum ListEditActionType
    {
        /// <summary>
        /// 挿入
        /// </summary>
        [EnumFieldText("挿入")]
        Insert,

        /// <summary>
        /// 削除
        /// </summary>
        [EnumFieldText("削除")]
        Delete,
    }
}
