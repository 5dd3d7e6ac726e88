namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域のEDocサーバー拡張プラグインインターフェイス。
    /// </summary>
    public interface IBCAppDataAreaEDocServerPlugin
    {
        /// <summary>基幹のマシン名称の変更処理時に呼ばれます。</summary>
        /// <param name="oldName">旧マシン名称</param>
        /// <param name="newName">新マシン名称</param>
        BusinessIntResult OnReplaceServerName(string oldName, string newName);
    }
}
