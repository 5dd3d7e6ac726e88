using System;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// 時間のかかる処理の 1 つです。ProcessingAction はこのタスクを引数に別スレッドで実行されます。
    /// </summary>
    public class BELongProcessingTask
    {
        public Action<object> ProcessingAction { get; set; }
    }
}
