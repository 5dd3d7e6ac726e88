using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 選択リストパターン変更イベントのデータを表します。
    /// </summary>
    public class SelectedListPatternChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// SelectecPatternName プロパティに空文字列を格納した
        /// <see cref="SelectedListPatternChangedEventArgs"/> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public SelectedListPatternChangedEventArgs()
        {
            // Handlers never receive a null name; when no name is set they get an empty string,
            // and the ID defaults to 0.
            SelectecPatternName = string.Empty;
        }

        /// <summary>
        /// 選択された並び順の ID を取得します。
        /// </summary>
        public int SelectecPatternId { get; internal set; }

        /// <summary>
        /// 選択された並び順の名称を取得します。
        /// </summary>
        public string SelectecPatternName { get; internal set; }
    }
}
