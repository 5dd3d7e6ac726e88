namespace TORMETO.BaseFramework.ProgramLock
{
    /// <summary>
    /// 行ロックで競合を調べる相手のプログラムの範囲です。
    /// </summary>
    public enum LockTargetMode
    {
        /// <summary>ロック対象に挙げたプログラム。</summary>
        AllUnit = 0,
        /// <summary>ロック対象に挙げたプログラム以外。</summary>
        MyUnit = 1,
        /// <summary>同じ利用者・同じコンピューター以外で動くロック対象のプログラム以外。</summary>
        ThisUnit = 2,
    }
}
