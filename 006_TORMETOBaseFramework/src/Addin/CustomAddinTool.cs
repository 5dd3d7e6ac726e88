/*
 * Finds add-ins placed in the program's script folder. It resolves catalog paths, preferring
 * packages whose deployment succeeded. It builds merged copies of config XML files by appending
 * each add-in's root child elements and saves them in a shared work folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムのディレクトリ（config/&lt;アプリID&gt;/Addins/&lt;アドインID&gt;）に置かれたアドインを扱います。
    /// </summary>
    public static class CustomAddinTool
    {
        private const string WorkDirectoryName = "Addin";

        /// <summary>アプリケーションのアドインのディレクトリ。</summary>
        private static string GetAddinRoot(string appId)
        {
            string scriptDirectory = Tool.FindScriptDirectory(appId);
            // null when no script folder is found, and callers treat that as having no add-ins.
            return scriptDirectory == null ? null : Path.Combine(scriptDirectory, "Addins");
        }

        /// <summary>置かれているアドイン。データバージョンは各ディレクトリの Version.xml の AreaDataVersion。</summary>
        public static List<AddinProgramInfo> FindAddins(string appId)
        {
            var addins = new List<AddinProgramInfo>();
            string root = GetAddinRoot(appId);
            if (root == null || !Directory.Exists(root))
            {
                return addins;
            }
            // Every subfolder counts as one add-in, and its folder name is the ID.
            foreach (string directory in Directory.GetDirectories(root))
            {
                string versionFile = Path.Combine(directory, "Version.xml");
                string dataVersion = string.Empty;
                if (File.Exists(versionFile))
                {
                    // Reads the AreaDataVersion child of the root. A missing child gives an empty
                    // string, and the value is trimmed.
                    XElement node = XDocument.Load(versionFile).Root.Element("AreaDataVersion");
                    dataVersion = node == null ? string.Empty : node.Value.Trim();
                }
                addins.Add(new AddinProgramInfo { Id = Path.GetFileName(directory), DataVersion = dataVersion, Directory = directory });
            }
            return addins;
        }

        /// <summary>アドインのプログラムか配置したパッケージがあれば true。</summary>
        public static bool ExistsProgramOrPackage(string appId)
        {
            // The deploy settings file is read only when no program add-in is found.
            return FindAddins(appId).Count > 0 || new AddinDeploySettings(appId).Addins.Count > 0;
        }

        /// <summary>アドインのスクリプトカタログのパス。配置したパッケージを優先します。</summary>
        public static string GetAddinScriptCatalogPath(string appId, string addinId, CustomScriptCatalogType type, AddinDeploySettings deploySettings)
        {
            string fileName = type == CustomScriptCatalogType.Schema ? "Schema.catalog" : "Data.catalog";
            // Only entries with status Success (or its alias Enabled) are used. A failed or
            // undeployed entry falls back to the program folder.
            AddinDeployItem item = deploySettings == null ? null : deploySettings.GetItem(addinId, AddinDeployStatus.Success);
            if (item != null)
            {
                return Path.Combine(item.Directory, fileName);
            }
            string root = GetAddinRoot(appId) ?? string.Empty;
            // Example: add-in "A1" with type Data gives <root>\A1\Data.catalog. With no root, the
            // path is the relative A1\Data.catalog.
            return Path.Combine(root, addinId, fileName);
        }

        /// <summary>
        /// The three Merge methods behave the same way and differ only in the config file the
        /// caller passes.
        /// </summary>
        public static string MergeMenus(string configPath, IEnumerable<string> addinIds)
        {
            return MergeXml(configPath, addinIds);
        }

        public static string MergeProgramLocks(string configPath, IEnumerable<string> addinIds)
        {
            return MergeXml(configPath, addinIds);
        }

        public static string MergeProgramPerms(string configPath, IEnumerable<string> addinIds)
        {
            return MergeXml(configPath, addinIds);
        }

        /// <summary>
        /// 設定ファイルに、各アドインのディレクトリにある同じ名前のファイルの要素を加えた写しを作業ディレクトリに作り、そのパスを返します。
        /// 加えるファイルがなければ元のパスを返します。
        /// </summary>
        private static string MergeXml(string configPath, IEnumerable<string> addinIds)
        {
            string appDirectory = Path.GetDirectoryName(configPath);
            string fileName = Path.GetFileName(configPath);
            // Add-in files sit next to the config file. For "C:\x\Menu.xml" and ID "A", the file
            // is "C:\x\Addins\A\Menu.xml". IDs without that file are skipped.
            var addinFiles = addinIds
                .Select(id => Path.Combine(appDirectory, "Addins", id, fileName))
                .Where(File.Exists)
                .ToList();
            if (addinFiles.Count == 0)
            {
                return configPath;
            }
            XDocument merged = XDocument.Load(configPath);
            foreach (string addinFile in addinFiles)
            {
                // Elements are appended after the originals, in the order of addinIds, with no
                // duplicate check.
                merged.Root.Add(XDocument.Load(addinFile).Root.Elements());
            }
            // The copy keeps the original file name in the shared work folder, so a later merge of
            // the same file name overwrites it.
            string mergedPath = Path.Combine(CreateWorkDirectory(), fileName);
            merged.Save(mergedPath);
            return mergedPath;
        }

        /// <summary>アドインの作業ディレクトリを作って返します。</summary>
        public static string CreateWorkDirectory()
        {
            return Tool.GetWorkDirectory(WorkDirectoryName, true);
        }

        /// <summary>アドインの作業ディレクトリを消します。</summary>
        public static void DeleteWorkDirectory()
        {
            // Removes the same work folder that the merged copies are saved to.
            Tool.DeleteDirectory(Tool.GetWorkDirectory(WorkDirectoryName, false), true);
        }
    }
}
