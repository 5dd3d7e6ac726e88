/*
 * Holds one target program id for row-lock conflict checks. ToString returns that id, so a target
 * prints as its id.
 */
using System;

namespace TORMETO.BaseFramework.ProgramLock
{
    /// <summary>
    /// 行ロックで競合を調べる相手のプログラム 1 つです。
    /// </summary>
    [Serializable]
    public class LockProgramTarget
    {
        public LockProgramTarget(string targetId)
        {
            this.TargetId = targetId;
        }

        /// <summary>相手のプログラム ID。</summary>
        public string TargetId { get; private set; }

        public override string ToString()
        {
            return this.TargetId;
        }
    }
}
