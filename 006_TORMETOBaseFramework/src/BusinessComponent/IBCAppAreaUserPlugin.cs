using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域の利用者拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppAreaUserPlugin
    {
        /// <summary>利用者情報が追加されたときに呼ばれます。</summary>
        void OnBECommonAreaUserCreated(BECommonAreaUser beAreaUser);

        /// <summary>利用者情報が追加されたときに呼ばれます。(複数行)複数のデータ領域に追加される場合はMissingで追加される場合があるため、これで漏れがないようにする必要がある。</summary>
        void OnBECommonAreaUsersCreated(List<BECommonAreaUser> beAreaUsers);

        /// <summary>利用者情報が変更されたときに呼ばれます。</summary>
        void OnBECommonAreaUserModified(BECommonAreaUser beAreaUser);

        /// <summary>利用者情報が無効にされたときに呼ばれます。</summary>
        void OnBECommonAreaUserDisabled(BECommonAreaUser beAreaUser);

        /// <summary>利用者情報が削除されたときに呼ばれます。</summary>
        void OnBECommonAreaUserErased(BECommonAreaUser beAreaUser);
    }
}
