namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアント プロキシ(CP)が業務コンポーネント(BC)を呼ぶ方法
    /// </summary>
    public enum RegAccessType
    {
        /// <summary>同じプロセスの BC を直接呼ぶ</summary>
        Local = 0,
        /// <summary>Remoting 経由</summary>
        Remoting = 1,
        /// <summary>Web サービス経由</summary>
        WebService = 2,
    }
}
