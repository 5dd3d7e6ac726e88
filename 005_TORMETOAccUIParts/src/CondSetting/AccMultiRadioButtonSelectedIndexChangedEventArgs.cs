using System;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// AccMultiRadioButton.SelectedIndexChanged イベント用のデータを処理します。
    /// </summary>
    public class AccMultiRadioButtonSelectedIndexChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 選択された、ラジオボタンのインデックスを取得します。
        /// </summary>
        public int SelectedIndex { get; internal set; }
    }
}
