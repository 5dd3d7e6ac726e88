using System;

namespace TORMETO.BaseFramework
{
    /// <summary>パターン設定のコピーで、コピー先をどう上書きするかです。</summary>
    [Flags]
    public enum OverwriteOptions
    {
        /// <summary>同名のパターン以外を書き込みます。</summary>
        None = 0,
        /// <summary>すべてのパターンを書き込みます。</summary>
        WriteAllFields = 0x1,
    }
}
