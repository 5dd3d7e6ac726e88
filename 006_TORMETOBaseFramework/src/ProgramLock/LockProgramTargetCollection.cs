/*
 * A list of lock targets that also carries the LockTargetMode deciding how those targets apply.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.ProgramLock
{
    /// <summary>
    /// 行ロックで競合を調べる相手のプログラムの並びと、その範囲の決め方です。
    /// </summary>
    [Serializable]
    public class LockProgramTargetCollection : List<LockProgramTarget>
    {
        public LockTargetMode TargetMode { get; set; }
    }
}
