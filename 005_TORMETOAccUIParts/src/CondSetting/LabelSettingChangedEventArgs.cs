namespace TORMETO.Acc.UIParts.CondSetting
{
    using TORMETO.Acc.BusinessEntity;
    using System;

    /// <summary>
    /// <see cref="AccLabelSetting.LabelSettingChanged"/>イベントのデータを表すクラスです。
    /// </summary>
    public class LabelSettingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// フセン絞込み設定を取得・設定します。
        /// </summary>
        public LabelSetting LabelSetting { get; set; }
    }
}
