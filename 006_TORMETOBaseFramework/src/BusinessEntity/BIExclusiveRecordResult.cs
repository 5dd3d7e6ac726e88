/*
 * Property bag for record-lock calls. IsLocked is the only computed member; every other member
 * holds whatever the service set.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他レコードのロック・解除・検索の結果です。
    /// </summary>
    [Serializable]
    public class BIExclusiveRecordResult : BusinessResult
    {
        /// <summary>処理が対象すべてに及んだとき true（解除・判定の結果）。</summary>
        public bool BusinessValue { get; set; }

        /// <summary>今回ロックした排他レコード。</summary>
        public BEExclusiveRecord LockedRecord { get; set; }

        /// <summary>今回一括でロックした排他レコード。</summary>
        public List<BEExclusiveRecord> LockedRecords { get; set; }

        /// <summary>ロックできなかった（他者がロック中の）排他レコード。</summary>
        public List<BEExclusiveRecord> ExpandLockedRecords { get; set; }

        /// <summary>対象にかかっていた排他レコード。</summary>
        public List<BEExclusiveRecord> ExclusiveRecords { get; set; }

        /// <summary>検索した排他レコード。</summary>
        public List<BEExclusiveRecord> Target { get; set; }

        /// <summary>同じ利用者のロックを取り直したとき true。</summary>
        public bool IsRepeatedLock { get; set; }

        /// <summary>この呼び出しでロックを獲得（または再獲得）したとき true。</summary>
        public bool IsLocked
        {
            // Derived from the lock members alone. A set LockedRecord, or a LockedRecords list
            // with at least one entry, gives true; a null LockedRecord with an empty list gives
            // false. IsRepeatedLock plays no part, so a repeated lock counts only if the record is
            // also returned.
            get { return LockedRecord != null || (LockedRecords != null && LockedRecords.Count > 0); }
        }

        /// <summary>ロックの許可がなかったとき true。</summary>
        public bool IsPermitDenied { get; set; }
    }
}
