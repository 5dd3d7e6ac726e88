/*
 * Bit flags; each new option needs its own power of two so that combinations stay distinct.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>スクリプトカタログの項目ごとの実行オプション（カタログの options 属性、カンマ区切り）です。</summary>
    [Flags]
    public enum DatabaseScriptOptions
    {
        None = 0,
        /// <summary>リリースをまたぐ更新で一度だけ実行します。</summary>
        OnceReleaseUpgrade = 0x1,
    }
}
