namespace TORMETO.UITools
{
    public partial class TormetoPrintSettingsDialog
    {
        /// <summary>片面印刷の設定を扱う帳票なら true</summary>
        public bool OneSideSettingSupport { get; set; }
    }
}
