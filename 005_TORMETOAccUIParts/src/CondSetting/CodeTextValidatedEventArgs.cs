/*
 * Carries which code set had its code entry confirmed. The value is set once in the constructor,
 * because its setter is private.
 */
using System;
using TORMETO.Acc.UIParts.CodeSet;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccLabeledCodeSetting のコード入力が確定したときのデータです。
    /// </summary>
    public class CodeTextValidatedEventArgs : EventArgs
    {
        public CodeTextValidatedEventArgs(CodeSetTypeEnum codeSetType)
        {
            this.CodeSetType = codeSetType;
        }

        /// <summary>コードが確定したコードセットの種類</summary>
        public CodeSetTypeEnum CodeSetType { get; private set; }
    }
}
