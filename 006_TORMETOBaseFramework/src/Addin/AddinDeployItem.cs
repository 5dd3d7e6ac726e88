/*
 * One deployed add-in script package record. AddinDeploySettings stores each field as an attribute
 * of an addin element.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>配置したアドインのスクリプトパッケージ 1 件です。</summary>
    public class AddinDeployItem
    {
        public string AddinId { get; set; }
        public string DataVersion { get; set; }
        public string PackageHash { get; set; }
        public AddinDeployStatus DeployStatus { get; set; }
        public string Directory { get; set; }
    }
}
