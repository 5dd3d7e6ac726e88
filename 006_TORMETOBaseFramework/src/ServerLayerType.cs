namespace TORMETO.BaseFramework
{
    /// <summary>
    /// サーバーのレイヤータイプを表す。
    /// </summary>
    public enum ServerLayerType
    {
        /// <summary>
        /// ビジネスプロセス
        /// </summary>
        BusinessProcess,
        /// <summary>
        /// ビジネスコンポーネント
        /// </summary>
        BusinessComponent,
        /// <summary>
        /// データアクセス
        /// </summary>
        DataAccess,
        /// <summary>
        /// データベース
        /// </summary>
        Database,

        // The client window layer, and the short name of the business process layer.
        Window,
        BP = BusinessProcess,
    }
}
