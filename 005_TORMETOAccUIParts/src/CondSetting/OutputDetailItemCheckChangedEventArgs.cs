namespace TORMETO.Acc.UIParts.CondSetting
{
    using System;
    using System.Windows.Forms;

    using TORMETO.Controls;
    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.BusinessEntity;
    using TORMETO.Acc.BusinessEntity.Constract;

    using TORMETO.Acc.ClCommon;

    /// <summary>
    /// 明細出力項目設定用指定コントロールクラス
    /// </summary>
    public class OutputDetailItemCheckChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 明細出力項目設定用指定コントロール「選択の変化」イベントの引数
        /// </summary>
        public OutputDetailItemCheckChangedEventArgs() { }

        /// <summary>
        /// 変更した要素の変更後の値を取得します。(選択されていればTrue)
        /// </summary>
        public bool Checked { get; internal set; }

        /// <summary>
        /// 変更した要素を取得します。
        /// </summary>
        public OutputDetailItemType Item { get; internal set; }
    }
}
