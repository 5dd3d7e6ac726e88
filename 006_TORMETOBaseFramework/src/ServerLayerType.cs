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

        Window = 4,
    }
}
