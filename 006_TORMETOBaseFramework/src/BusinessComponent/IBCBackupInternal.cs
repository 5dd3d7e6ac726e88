namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>バックアップのビジネスロジックの内部用インターフェイス。</summary>
    internal interface IBCBackupInternal : IBCBackup
    {
    }
}
