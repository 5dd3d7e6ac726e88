using System.ComponentModel;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 参照ダイアログＩＦを定義します
    /// </summary>
    internal interface IRefDialog : System.IDisposable, IComponent
    {
        #region プロパティ

        /// <summary>
        /// 参照ダイアログの種類を取得します。
        /// </summary>
        RefDialgType Type { get; }
        #endregion

        #region イベント

        /// <summary>
        /// 参照ダイアログが記入可能になったきっかけで終了したときに発生するイベントです。
        /// </summary>
        event RefDialogClosedEventHandler ClosedByItemSelecting;
        #endregion

        #region メソッド

        /// <summary>
        /// 参照ダイアログを表示します。
        /// </summary>
        void ShowRefDialog(RefDialogCondition condition);

        /// <summary>
        /// 参照ダイアログの表示項目の内容を更新します。
        /// </summary>
        void UpdateDisplayItems(IRelationalMaster relationalMaster, RefDialogCondition condition = null);
        #endregion
    }
}
