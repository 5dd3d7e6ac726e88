using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 利用者初期設定情報取り込み拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppPatternSettingsCopyPlugin
    {
        /// <summary>
        /// 利用者初期設定情報取り込みの一覧情報
        /// BCCommonAreaUser.CopyUsers()の中から呼び出されます。
        /// </summary>
        List<BEAppPatternSettingsCopy> PatternSettingsCopyTypes { get; }

        /// <summary>対象追加キーの構造体を正常に取得できた場合にコールされます。<br />
        /// (このメソッド中で例外発生時CopyUsersへの処理結果は無視される)
        /// </summary>
        /// <param name="beCondition">コピー条件</param>
        BusinessStringResult OnPatternSettingsCopying(BEAppPatternSettingsCopyCondition beCondition);
    }
}
