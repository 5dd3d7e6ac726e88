using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域の利用者が属する組織ID割り当て拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppAreaUserCopyExtensionPlugin
    {
        /// <summary>データ領域間で利用者を取り込む時に呼び出されます。
        /// BCCommonAreaUser.CopyUsers()の中から呼び出されます。
        /// </summary>
        List<BEAppAreaUserCopyExtension> AreaUserCopyExtensions { get; }

        /// <summary>データ領域間で利用者を取り込む時に呼び出されます。
        /// BCCommonAreaUser.CopyUsers()の中から呼び出されます。
        /// </summary>
        /// <param name="beCondition">
        /// 【参照】コピー条件
        /// </param>
        BusinessResult OnAreaUserExtensionsCopying(BEAppAreaUserCopyCondition beCondition);
    }
}
