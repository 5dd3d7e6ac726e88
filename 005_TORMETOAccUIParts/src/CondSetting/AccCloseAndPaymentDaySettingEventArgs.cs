using System;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 締日チェックボックスのチェック状態が変更された場合に発生するイベントハンドラのイベント データを提供します。
    /// </summary>
    public class CloseDayCheckedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// コントロールのチェック状態
        /// </summary>
        public bool Checked { get; internal set; }
    }

    /// <summary>
    /// 支払日チェックボックスのチェック状態が変更された場合に発生するイベントハンドラのイベント データを提供します。
    /// </summary>
    public class PaymentDayCheckedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// コントロールのチェック状態
        /// </summary>
        public bool Checked { get; internal set; }
    }

    /// <summary>
    /// 締日の値が変更された場合に発生するイベントハンドラのイベント データを提供します。
    /// </summary>
    public class CloseDayValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 締日
        /// </summary>
        public decimal Value { get; internal set; }
    }

    /// <summary>
    /// 支払日の値が変更された場合に発生するイベントハンドラのイベント データを提供します。
    /// </summary>
    public class PaymentDayValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 支払日
        /// </summary>
        public decimal Value { get; internal set; }
    }
}
