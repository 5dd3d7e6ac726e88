/*
 * Supplies the installation details attached to usage events: the app identity is read from
 * configuration once, the version is read again from the version file on every access, and the
 * system-area identity can be set.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 利用状況の記録（<see cref="UsageFeedbackEventSource"/>）に付ける、このインストールの情報です。
    /// アプリケーションと版は設定ファイルとバージョンファイルから読みます。シリアル番号と購入形態は
    /// ライセンスから得るもので、この版にはライセンス情報がないため空です。
    /// </summary>
    public static class UsageFeedbackEnvironment
    {
        /// <summary>
        /// Lazy defers the configuration read to the first AppId or AppAlias access and shares the
        /// pair afterwards; an exception from that read is cached and thrown again on later
        /// accesses.
        /// </summary>
        private static readonly Lazy<Tuple<string, string>> s_App = new Lazy<Tuple<string, string>>(() =>
        {
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                return Tuple.Create(reader.AppId, reader.AppAlias);
            }
        });

        public static string AppId { get { return s_App.Value.Item1; } }

        public static string AppAlias { get { return s_App.Value.Item2; } }

        public static string ProgramVersion
        {
            // Read again on every access, so a version file added or changed later is picked up;
            // with no file the version is empty.
            get { return VersionSettings.Exists() ? VersionSettings.FromFile().ProgramVersion : string.Empty; }
        }

        /// <summary>システム領域の識別子のハッシュ（最初の取得で設定します）。</summary>
        public static string SystemAreaIdentity { get; set; }

        public static string SerialNo { get { return string.Empty; } }

        public static string PurchaseType { get { return string.Empty; } }
    }
}
