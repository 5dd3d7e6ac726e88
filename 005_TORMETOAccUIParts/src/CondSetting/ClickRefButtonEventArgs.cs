/*
 * Carries which code set's reference button was pressed and the screen point where the reference
 * window should open. Both values are set once in the constructor, because the setters are
 * private.
 */
using System;
using System.Drawing;
using TORMETO.Acc.UIParts.CodeSet;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccLabeledCodeSetting の参照ボタンが押されたときのデータです。
    /// </summary>
    public class ClickRefButtonEventArgs : EventArgs
    {
        public ClickRefButtonEventArgs(CodeSetTypeEnum codeSetType, Point popupLocation)
        {
            this.CodeSetType = codeSetType;
            this.PopupLocation = popupLocation;
        }

        /// <summary>参照ボタンが押されたコードセットの種類</summary>
        public CodeSetTypeEnum CodeSetType { get; private set; }

        /// <summary>参照ウィンドウを出す位置（画面座標）</summary>
        public Point PopupLocation { get; private set; }
    }
}
