/*
 * Flags for the operations allowed in the document popup, combined with bitwise OR.
 */
using System;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一覧（ポップアップ）で使える操作です。
    /// </summary>
    [Flags]
    public enum ShowPopupOptions
    {
        /// <summary>一覧を見るだけ</summary>
        None = 0x00,
        /// <summary>追加できない</summary>
        DisableAdd = 0x01,
        /// <summary>削除できない</summary>
        DisableDelete = 0x02,
        /// <summary>編集できない</summary>
        DisableEdit = 0x04,
        /// <summary>行番号の列を出す</summary>
        ShowLineColumn = 0x08,
        /// <summary>入力のメニューを出す</summary>
        InputMenu = 0x10,
        /// <summary>標準（入力のメニューあり）</summary>
        Standard = InputMenu,
        /// <summary>
        /// Default is the same value as Standard and InputMenu (0x10). For example, Default |
        /// ShowLineColumn gives 0x18.
        /// </summary>
        Default = Standard,
    }
}
