using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 受入伝票用の各入力コントロールのインターフェイスです。
    /// </summary>
    internal interface IReceivedJournalControl
    {
        #region プロパティ

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// 入力に不備があるかを示す値を取得します。
        /// </summary>
        bool HasError { get; }
        #endregion

        #region メソッド

        /// <summary>
        /// 初期化処理を実行します。
        /// </summary>
        void Initialize(IClientProcess clientInfo, IRelationalMaster relationalMaster, SourceDetailType sourceDetailType);

        /// <summary>
        /// リレーショナルマスの内容を更新します。
        /// </summary>
        void RefreshRelationalMaster(IRelationalMaster relationalMaster);

        /// <summary>
        /// 取引ダイアログの表示内容を取引区分に応じて変更します。
        /// </summary>
        void ChangeSourceDetailType(SourceDetailType sourceDetailType);

        /// <summary>
        /// エラーフォーカスを当てます。
        /// </summary>
        void FocusError();
        #endregion
    }
}
