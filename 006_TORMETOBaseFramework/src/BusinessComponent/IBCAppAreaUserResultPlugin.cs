namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BCCommonAreaUserメソッドの戻り値結果情報拡張プラグインインターフェイス。
    /// <para>利用者情報の操作をした時の戻り値メッセージに追加するメッセージを返すプラグインのインターフェイス。
    /// サブシステム、会計事務所カスタマイズなどで使用します。</para>
    /// </summary>
    public interface IBCAppAreaUserResultPlugin
    {
        /// <summary>戻り値メッセージ情報を取得する。</summary>
        /// <returns>メッセージ情報</returns>
        BusinessResult GetLastResult();
    }
}
