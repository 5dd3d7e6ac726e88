namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 「参照」（参照ダイアログの表示）を行えるコントロールです。
    /// </summary>
    public interface IReferableControl
    {
        /// <summary>「参照」を行うことができ、かつ妥当かどうか</summary>
        bool CanRefer { get; }

        /// <summary>「参照」を行います。</summary>
        void PerformRefer();
    }
}
