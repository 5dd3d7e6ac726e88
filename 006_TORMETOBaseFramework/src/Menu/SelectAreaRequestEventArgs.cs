/*
 * This is the event data for choosing a data area. It carries the chosen area name, whether the
 * list was reloaded before the choice, and the Cancel flag inherited from CancelEventArgs.
 */
using System.ComponentModel;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// データ領域の選択（切り替え）のイベントデータです。
    /// </summary>
    public class SelectAreaRequestEventArgs : CancelEventArgs
    {
        public SelectAreaRequestEventArgs(string selectedDataArea, bool dialogRefresh)
        {
            this.SelectedDataArea = selectedDataArea;
            this.DialogRefresh = dialogRefresh;
        }

        /// <summary>選択したデータ領域名</summary>
        public string SelectedDataArea { get; }

        /// <summary>データ領域の一覧を読み直して選択したとき true</summary>
        public bool DialogRefresh { get; }
    }
}
