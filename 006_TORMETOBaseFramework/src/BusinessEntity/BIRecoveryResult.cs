/*
 * Result shared by the recovery steps; only the member for the step just called is meaningful.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIRecoveryResult : BusinessResult
    {
        /// <summary>BeginRecovery が返すリカバリの鍵。</summary>
        public string RecoveryKey { get; set; }
        /// <summary>これまでに受け取ったテーブルのデータの大きさ（AppendTableBlock）。</summary>
        public long DataSize { get; set; }

    }
}
