/*
 * Debug behaviour switch: Normal is 0, then the exception, constraint-error and wait modes take 1
 * to 3.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    public enum DebuggerMode {

        /// <summary>通常</summary>
        Normal = 0,

        /// <summary>例外をスロー</summary>
        ThrowException,

        /// <summary>制約エラー</summary>
        ConstraintError,

        /// <summary>半分待ち</summary>
        WaitHalfMinut,

    }

}
