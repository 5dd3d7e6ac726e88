using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// サーバのログオンセッションキャッシュの各キー項目に対応してキャッシュするログオン情報です。
    /// </summary>
    /// <remarks>
    /// LogOnSessionCache 内にキャッシュ登録した際の時刻のセットを行いますが、先頭のプロパティ
    /// CacheTime はそのキーのキャッシュ日時を表すものとして LogOnSessionCache から参照します。
    /// <see cref="LogOnSessionCache{T}"/>
    /// </remarks>
    [DebuggerStepThrough]
    internal class LogOnSessionState : BusinessEntityBase
    {
        /// <summary>
        /// キャッシュ時点での現在時刻を保持するプロパティです。
        /// </summary>
        [ToStringParameter]
        public DateTime CacheTime { get; set; }

        /// <summary>
        /// キャッシュ時点でのログオンに成功した製品の識別子情報を保持するプロパティです。
        /// </summary>
        [ToStringParameter]
        public string AppId { get; set; }

        /// <summary>
        /// キャッシュ時点でのログオンに成功した自社識別子を保持するプロパティです。
        /// </summary>
        [ToStringParameter]
        public string UnitId { get; set; }

        /// <summary>
        /// キャッシュ時点でのログオンに成功したログオン利用者識別子を保持するプロパティです。
        /// </summary>
        [ToStringParameter]
        public string LogOnUserId { get; set; }

        /// <summary>
        /// キャッシュ時点でのログオンに成功したログオン利用者のログオンデータIDを保持する
        /// プロパティです。
        /// </summary>
        [ToStringParameter]
        public string LogOnDataArea { get; set; }

        /// <summary>
        /// キャッシュ時点でのログオンに成功した製品の別名を保持するプロパティです。
        /// </summary>
        [ToStringParameter]
        public string AppAlias { get; set; }

        /// <summary>
        /// キャッシュ時点でログオンに成功した際のコンピュータ名を保持するプロパティです。
        /// </summary>
        [ToStringParameter]
        public string ComputerName { get; set; }
    }
}
