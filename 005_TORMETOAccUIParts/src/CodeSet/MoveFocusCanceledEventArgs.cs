/*
 * Carries the type of the code set whose validation failed and cancelled a focus move, for the
 * MoveFocusCanceled event.
 */
using System;

namespace TORMETO.Acc.UIParts.CodeSet
{
    /// <summary>
    /// コードのチェックに違反してフォーカスの移動を取り消したときのデータです。
    /// </summary>
    public class MoveFocusCanceledEventArgs : EventArgs
    {
        /// <summary>
        /// The type is fixed at construction; the private setter keeps handlers from changing it.
        /// </summary>
        public MoveFocusCanceledEventArgs(CodeSetTypeEnum codeSetType)
        {
            this.CodeSetType = codeSetType;
        }

        /// <summary>チェックに違反したコードセットの種類</summary>
        public CodeSetTypeEnum CodeSetType { get; private set; }
    }
}
