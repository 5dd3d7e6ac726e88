/*
 * Holds settings for the running application in static properties, shared by the whole process and
 * filled by Load from the XML file in ConfigDirectory. Load reads the root element's attributes
 * and also sets ServiceHelper.IsSaaS. Load or direct assignment must set AppId before
 * MenuConfigPath is used.
 */
using System;
using System.IO;
using System.Xml;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// 起動しているアプリケーションの情報です。設定ファイル config/TORMETO.App.config
    /// （&lt;TormetoApp appId="..." appAlias="..." edition="..." saas="false" /&gt;）から読み込みます。
    /// </summary>
    public static class ApplicationInfo
    {
        /// <summary>設定ファイルを置くフォルダー</summary>
        public static string ConfigDirectory { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");

        /// <summary>アプリケーション ID</summary>
        public static string AppId { get; set; }

        /// <summary>アプリケーション識別コード</summary>
        public static string AppAlias { get; set; }

        /// <summary>エディション</summary>
        public static string Edition { get; set; }

        /// <summary>Hyper エディションのとき true</summary>
        public static bool IsHyper
        {
            // The comparison is exact and case-sensitive, so an edition of "hyper" gives false.
            get { return Edition == "Hyper"; }
        }

        /// <summary>メニュー設定ファイルのパス</summary>
        public static string MenuConfigPath
        {
            // With AppId "A01", this gives ConfigDirectory/A01/TORMETO.Menu.config; a null AppId
            // makes Path.Combine throw ArgumentNullException.
            get { return Path.Combine(ConfigDirectory, AppId, "TORMETO.Menu.config"); }
        }

        /// <summary>設定ファイルを読み込みます。</summary>
        public static void Load()
        {
            var document = new XmlDocument();
            // If the file is missing or not valid XML, this throws before any property is
            // assigned, leaving the previous values in place.
            document.Load(Path.Combine(ConfigDirectory, "TORMETO.App.config"));
            var root = document.DocumentElement;
            AppId = root.GetAttribute("appId");
            AppAlias = root.GetAttribute("appAlias");
            Edition = root.GetAttribute("edition");
            // Only the exact lowercase text "true" turns SaaS on; "True" or a missing attribute
            // gives false.
            TORMETO.Services.ServiceHelper.IsSaaS = root.GetAttribute("saas") == "true";
        }
    }
}
