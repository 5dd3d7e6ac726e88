namespace TORMETO.BaseFramework
{
    /// <summary>トランザクションの管理方法</summary>
    public enum TransactionMode
    {
        /// <summary>
        /// トランザクションは使用しない
        /// </summary>
        NotSupported = 0,
        /// <summary>
        /// 新しいトランザクションを使用しない
        /// すでにトランザクション中の時は、存在するトランザクションに参加する
        /// </summary>
        Supported = 1,
        /// <summary>
        /// トランザクションを必要とする、必要であれば生成する
        /// 存在するトランザクションがあれば、参加する
        /// </summary>
        Required = 2,
        /// <summary>
        /// トランザクションは必要である。新しく生成される
        /// 存在するトランザクションがあっても、新しく生成する
        /// </summary>
        RequiresNew = 3,
    }
}
