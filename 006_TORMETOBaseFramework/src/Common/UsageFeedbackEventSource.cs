/*
 * Writes three kinds of usage events to an EventSource named "TORMETO-UsageFeedback": method
 * invocations as ID 1, errors as ID 2 and launches as ID 3. Each public method is marked NonEvent,
 * returns at once when no listener has enabled the source, turns its DateTime into round-trip "o"
 * text and calls a private method marked Event. That private method passes its arguments to
 * WriteEvent under the same ID, in the order of its parameters.
 */
using System;
using System.Diagnostics.Tracing;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ビジネスメソッドの呼び出しと例外を、このコンピューターのイベントトレース（EventSource "TORMETO-UsageFeedback"）に書きます。
    /// </summary>
    [EventSource(Name = "TORMETO-UsageFeedback")]
    public sealed class UsageFeedbackEventSource : EventSource
    {
        /// <summary>
        /// The one shared instance; the private constructor stops a second source with the same
        /// name from being created.
        /// </summary>
        public static readonly UsageFeedbackEventSource Log = new UsageFeedbackEventSource();

        private UsageFeedbackEventSource()
        {
        }

        [NonEvent]
        public void Invoke(DateTime startTime, int elapsedMilliseconds, string appId, string appAlias, string programVersion,
            string systemAreaIdentity, string processName, int processId, string chainId, int index, string typeName,
            string methodName, string result, string errorId, string detail, string programId, string serialNo, string purchaseType)
        {
            // Skips formatting and boxing when nothing is listening.
            if (IsEnabled())
            {
                // The "o" format keeps the time round-trippable, including its kind.
                InvokeEvent(startTime.ToString("o"), elapsedMilliseconds, appId, appAlias, programVersion, systemAreaIdentity, processName,
                    processId, chainId, index, typeName, methodName, result, errorId, detail, programId, serialNo, purchaseType);
            }
        }

        /// <summary>
        /// The Event ID must equal the ID passed to WriteEvent, and the argument order must follow
        /// the parameter list, because listeners read payload fields by position and name.
        /// </summary>
        [Event(1, Level = EventLevel.Informational)]
        private void InvokeEvent(string startTime, int elapsedMilliseconds, string appId, string appAlias, string programVersion,
            string systemAreaIdentity, string processName, int processId, string chainId, int index, string typeName,
            string methodName, string result, string errorId, string detail, string programId, string serialNo, string purchaseType)
        {
            // With this many arguments WriteEvent takes a params object array, so each value is
            // boxed.
            WriteEvent(1, startTime, elapsedMilliseconds, appId, appAlias, programVersion, systemAreaIdentity, processName,
                processId, chainId, index, typeName, methodName, result, errorId, detail, programId, serialNo, purchaseType);
        }

        [NonEvent]
        public void Error(DateTime time, string appId, string appAlias, string programVersion, string systemAreaIdentity,
            string layer, string processName, int processId, string errorId, string stackTrace, string detail,
            string programId, string serialNo, string purchaseType)
        {
            if (IsEnabled())
            {
                ErrorEvent(time.ToString("o"), appId, appAlias, programVersion, systemAreaIdentity, layer, processName, processId,
                    errorId, stackTrace, detail, programId, serialNo, purchaseType);
            }
        }

        /// <summary>
        /// Logged at Error level, so listeners that filter for errors receive it.
        /// </summary>
        [Event(2, Level = EventLevel.Error)]
        private void ErrorEvent(string time, string appId, string appAlias, string programVersion, string systemAreaIdentity,
            string layer, string processName, int processId, string errorId, string stackTrace, string detail,
            string programId, string serialNo, string purchaseType)
        {
            WriteEvent(2, time, appId, appAlias, programVersion, systemAreaIdentity, layer, processName, processId,
                errorId, stackTrace, detail, programId, serialNo, purchaseType);
        }

        [NonEvent]
        public void Launch(DateTime time, string appId, string appAlias, string programVersion, string systemAreaIdentity,
            string programId, string command, string groupId, string serialNo, string purchaseType)
        {
            if (IsEnabled())
            {
                LaunchEvent(time.ToString("o"), appId, appAlias, programVersion, systemAreaIdentity, programId, command, groupId, serialNo, purchaseType);
            }
        }

        [Event(3, Level = EventLevel.Informational)]
        private void LaunchEvent(string time, string appId, string appAlias, string programVersion, string systemAreaIdentity,
            string programId, string command, string groupId, string serialNo, string purchaseType)
        {
            // Same ID and argument-order rule as the invocation event.
            WriteEvent(3, time, appId, appAlias, programVersion, systemAreaIdentity, programId, command, groupId, serialNo, purchaseType);
        }
    }
}
