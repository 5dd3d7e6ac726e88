/*
 * Validation event data: a CancelEventArgs that also carries a ValidatingTrigger, set only by the
 * constructor, so the parameterless form leaves it at None.
 */
using System.ComponentModel;

namespace TORMETO.Controls
{
    /// <summary>
    /// 入力値の検証のイベントデータ
    /// </summary>
    public class ValidatingEventArgs : CancelEventArgs
    {
        public ValidatingEventArgs()
        {
        }

        public ValidatingEventArgs(ValidatingTrigger trigger)
        {
            Trigger = trigger;
        }

        /// <summary>検証の契機</summary>
        public ValidatingTrigger Trigger { get; private set; }
    }
}
