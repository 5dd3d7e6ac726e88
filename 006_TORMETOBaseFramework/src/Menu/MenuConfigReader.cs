/*
 * A menu configuration XML document is loaded from a path or a reader and turned into a
 * MenuConfig; a static helper finds an application's config file and returns its display name. The
 * whole document is parsed in the constructor, so LoadApplicationInfo only runs XPath queries over
 * it and builds a new MenuConfig on each call.
 */
using System.IO;
using System.Xml;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// メニュー設定ファイルを読み込みます。
    /// </summary>
    /// <remarks>
    /// 形式: /TormetoApp/AppAliasList/AppAlias[@name][@caption]、/TormetoApp/AppModuleList/AppModule[@name][@caption]、
    /// //MenuItem[@name][@progid][@caption][@assembly][@type]（name を省くとプログラム ID）。
    /// </remarks>
    public class MenuConfigReader
    {
        private readonly XmlDocument m_Document = new XmlDocument();

        public MenuConfigReader(string path)
        {
            m_Document.Load(path);
        }

        public MenuConfigReader(TextReader reader)
        {
            m_Document.Load(reader);
        }

        /// <summary>
        /// アプリケーション <paramref name="appId"/> のメニュー設定（config/&lt;appId&gt;/TORMETO.Menu.config）から、
        /// 製品別名 <paramref name="appAlias"/>（省くと最初の別名）の表示名を返します。
        /// マルチ構成でエディション名があれば、表示名に続けます。ファイルや別名がなければ空文字列。
        /// </summary>
        public static string GetApplicationName(string appId, string appAlias, bool isMulti, string edition)
        {
            // A missing script directory or a missing config file gives an empty string, not null.
            string directory = Tool.FindScriptDirectory(appId);
            string path = directory == null ? null : Path.Combine(directory, "TORMETO.Menu.config");
            if (path == null || !File.Exists(path))
            {
                return string.Empty;
            }
            MenuConfig config = new MenuConfigReader(path).LoadApplicationInfo();
            string name;
            // An empty alias, or one that is not in the file, falls back to the first value
            // enumerated from AppAliases; with no aliases at all, the name stays empty.
            if (string.IsNullOrEmpty(appAlias) || !config.AppAliases.TryGetValue(appAlias, out name))
            {
                name = string.Empty;
                foreach (string caption in config.AppAliases.Values)
                {
                    name = caption;
                    break;
                }
            }
            // The edition is appended after a space only for multi configurations when both parts
            // are non-empty; for example, name "X" and edition "Y" give "X Y".
            if (isMulti && !string.IsNullOrEmpty(edition) && !string.IsNullOrEmpty(name))
            {
                name = name + " " + edition;
            }
            return name;
        }

        /// <summary>アプリケーション、モジュール、メニュー項目を読み込みます。</summary>
        public MenuConfig LoadApplicationInfo()
        {
            var config = new MenuConfig();
            foreach (XmlElement alias in m_Document.SelectNodes("/TormetoApp/AppAliasList/AppAlias[@name]"))
            {
                // A repeated alias name overwrites the earlier caption, and a missing caption
                // attribute becomes an empty string, because GetAttribute returns empty for absent
                // attributes.
                config.AppAliases[alias.GetAttribute("name")] = alias.GetAttribute("caption");
            }
            foreach (XmlElement module in m_Document.SelectNodes("/TormetoApp/AppModuleList/AppModule[@name]"))
            {
                config.AppModules.Add(new MenuAppModule { Name = module.GetAttribute("name"), Caption = module.GetAttribute("caption") });
            }
            // MenuItem elements are matched at any depth, but only those with progid; a missing
            // name falls back to the program ID, and missing assembly or type attributes become
            // empty strings.
            foreach (XmlElement item in m_Document.SelectNodes("//MenuItem[@progid]"))
            {
                string programId = item.GetAttribute("progid");
                config.MenuItems.Add(new MenuItemNode(item.HasAttribute("name") ? item.GetAttribute("name") : programId)
                {
                    ProgramId = programId,
                    Caption = item.GetAttribute("caption"),
                    AssemblyName = item.GetAttribute("assembly"),
                    MainFormType = item.GetAttribute("type"),
                });
            }
            return config;
        }
    }
}
