namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データ領域のリカバリー処理プラグインインターフェイス。
    /// <para>リカバリー処理から呼び出されます。
    /// 各サブシステムのリカバリー処理はこのクラスを実装して、
    /// <c>Session.SetPluginNamespace(Type excludeType);</c>
    /// で、プラグインに認識させてください。同様に、各サブシステムのデータ領域削除処理はこのクラスを実装して、
    /// <c>Session.SetPluginNamespace(Type excludeType);</c>
    /// で、プラグインに認識させてください。</para>
    /// </summary>
    public interface IBCAppRecoveryPlugin
    {
        /// <summary>次へのループはトランザクションは張らない単位にする</summary>
        /// <param name="version">
        /// 【参照】バージョン
        /// </param>
        BusinessResult OnRecoveryDataArea(VersionSettings version);
    }
}
