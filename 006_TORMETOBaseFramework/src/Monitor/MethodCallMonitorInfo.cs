/*
 * A serializable record of one monitored method call holds the qualified method name, a call key,
 * the start time, and an end time that Ended sets later. IsCleanupOk uses the end time, the mode
 * and Checked to decide whether the record may be removed.
 */
using System;
using System.Reflection;

namespace TORMETO.BaseFramework.Monitor
{
    /// <summary>監視しているメソッド呼び出し 1 件（開始・終了の日時）です。</summary>
    [Serializable]
    public class MethodCallMonitorInfo
    {
        public MethodCallMonitorInfo(MethodBase methodBase, Guid callKey, DateTime startTime)
        {
            // The declaring type's full name is joined to the method name with a dot; for example,
            // type N.C and method Run give "N.C.Run".
            this.MethodName = methodBase.DeclaringType.FullName + "." + methodBase.Name;
            this.CallKey = callKey;
            this.StartTime = startTime;
        }

        /// <summary>型名を含むメソッド名。</summary>
        public string MethodName { get; private set; }

        public Guid CallKey { get; private set; }

        public DateTime StartTime { get; private set; }

        /// <summary>終了日時。終わっていなければ null。</summary>
        public DateTime? EndTime { get; private set; }

        /// <summary>監視クライアントが確認したとき true。</summary>
        public bool Checked { get; set; }

        /// <summary>呼び出しの終了を記録します。</summary>
        public void Ended(DateTime endTime)
        {
            this.EndTime = endTime;
        }

        /// <summary>終わった呼び出しで、Always か確認済みなら消してよい（true）。</summary>
        public bool IsCleanupOk(DateTime currentTime, MethodInfoCleanupMode mode)
        {
            // The result is true only when the call has ended no later than currentTime and either
            // the mode is Always or the entry is Checked; a call still running is never removable.
            return this.EndTime.HasValue && this.EndTime.Value <= currentTime
                && (mode == MethodInfoCleanupMode.Always || this.Checked);
        }
    }
}
