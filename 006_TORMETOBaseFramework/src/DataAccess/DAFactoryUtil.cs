namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// DA レイヤで使用する列挙型やインスタンス生成のユーティリティのための汎用クラスを定義します。
    /// </summary>
    public static class DAFactoryUtil
    {
        /// <summary>
        /// DataAccess 層で使用するインスタンスを再構築します。
        /// </summary>
        public static void ResetInstance()
        {
            // データベース管理クラスを再構築
            DADatabaseManagerFactory.ResetInstance();
        }
    }
}
