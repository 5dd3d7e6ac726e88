/*
 * Flag bits combine with |, so Standard | Windows is 3; the three older names alias the same bits
 * and add no new ones.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>共通データベースの作成時に選べるデータベースの認証方法（組み合わせ）です。</summary>
    [Flags]
    public enum AvailableDatabaseCertifications
    {
        None = 0,
        /// <summary>推奨構成（組み込みログイン）。</summary>
        Standard = 1,
        /// <summary>自動構成（Windows 認証）。</summary>
        Windows = 2,
        /// <summary>その他オプション（設定のログイン）。</summary>
        Option = 4,
        SqlServerCertified = Standard,
        WindowsCertified = Windows,
        SqlServerOpCertified = Option,
    }
}
