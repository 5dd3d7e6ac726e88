/*
 * Settings for the processing dialog: a message, and a task list that starts empty and cannot be
 * replaced.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// 処理中ダイアログの設定です。
    /// </summary>
    public class BELongProcessingDialogSetup
    {
        public string Message { get; set; }

        public List<BELongProcessingTask> ProcessingTasks { get; } = new List<BELongProcessingTask>();
    }
}
