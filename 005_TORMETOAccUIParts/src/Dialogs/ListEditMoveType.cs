using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 科目行編集移動方法
    /// </summary>
    public enum ListEditMoveType
    {
        /// <summary>
        /// シフト行
        /// </summary>
        Shift,

        /// <summary>
        /// ライン
        /// </summary>
        Row,
    }
}
