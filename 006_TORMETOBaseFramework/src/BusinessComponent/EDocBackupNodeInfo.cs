namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>e-ドキュメントのライブラリにアップロードしたバックアップのノードです。</summary>
    public class EDocBackupNodeInfo
    {
        /// <summary>バックアップのフォルダーのノードID。</summary>
        public string NodeId { get; set; }
    }
}
