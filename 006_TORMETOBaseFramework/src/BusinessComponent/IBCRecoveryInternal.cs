namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>リカバリのビジネスロジックの内部用インターフェイス。</summary>
    internal interface IBCRecoveryInternal : IBCRecovery
    {
    }
}
