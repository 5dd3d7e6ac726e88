namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の画面表示用ドキュメントです。計算結果を受け取り、画面に表示するデータを持ちます。
    /// </summary>
    public interface IViewDocument
    {
        /// <summary>表示の計算が取り消されたら true</summary>
        bool Canceled { get; set; }

        /// <summary>受け取った行数</summary>
        int AddedRecordCount { get; set; }

        /// <summary>状態を初期化します。</summary>
        void InitializeView();

        /// <summary>計算結果（ビジネスコンポーネントの結果の Target）を受け取ります。</summary>
        void AddResult(object target);
    }
}
