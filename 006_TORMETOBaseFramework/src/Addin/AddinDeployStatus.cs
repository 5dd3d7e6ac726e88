/*
 * Enabled shares the value 1 with Success, so a check against either name matches the same
 * entries.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>アドインのスクリプトパッケージの配置状態です。</summary>
    public enum AddinDeployStatus
    {
        [EnumFieldText("未配置")]
        None = 0,
        [EnumFieldText("成功")]
        Success = 1,
        [EnumFieldText("失敗")]
        Failure = 2,
        [EnumFieldText("有効")]
        Enabled = Success,
    }
}
