/*
 * Keeps the list of deployed add-in packages in an XML file under the user's local application
 * data folder. The constructor loads any existing entries, and callers change Addins and then call
 * Save, which rewrites the whole list. The lookups return the first matching entry in list order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アドインのスクリプトパッケージの配置情報です。配置ルートの AddinDeploy.xml に保存します。
    /// </summary>
    public class AddinDeploySettings
    {
        private const string SettingsFileName = "AddinDeploy.xml";

        private readonly string m_FilePath;

        public AddinDeploySettings(string appId)
        {
            this.Addins = new List<AddinDeployItem>();
            m_FilePath = Path.Combine(GetDeployRoot(appId), SettingsFileName);
            if (File.Exists(m_FilePath))
            {
                // The file must have a root element. A missing attribute gives a null string. A
                // missing or unknown status makes Enum.Parse throw, which stops the constructor.
                foreach (XElement element in XDocument.Load(m_FilePath).Root.Elements("addin"))
                {
                    this.Addins.Add(new AddinDeployItem
                    {
                        AddinId = (string)element.Attribute("id"),
                        DataVersion = (string)element.Attribute("dataVersion"),
                        PackageHash = (string)element.Attribute("hash"),
                        DeployStatus = (AddinDeployStatus)Enum.Parse(typeof(AddinDeployStatus), (string)element.Attribute("status")),
                        Directory = (string)element.Attribute("directory"),
                    });
                }
            }
        }

        /// <summary>配置したアドイン。</summary>
        public List<AddinDeployItem> Addins { get; private set; }

        /// <summary>アプリケーションのアドインスクリプトの配置ルート。</summary>
        public static string GetDeployRoot(string appId)
        {
            return Path.Combine(Tool.GetUserAppDataPath(appId, Environment.SpecialFolder.LocalApplicationData), "AddinScripts");
        }

        /// <summary>アドインIDと配置状態が一致する配置情報。なければ null。</summary>
        public AddinDeployItem GetItem(string addinId, AddinDeployStatus status)
        {
            // Only the first match counts, so a later duplicate with the same ID and status is
            // never returned.
            return this.Addins.FirstOrDefault(x => x.AddinId == addinId && x.DeployStatus == status);
        }

        /// <summary>アドインIDの配置情報（状態を問わない）。なければ null。</summary>
        public AddinDeployItem GetItem(string addinId)
        {
            return this.Addins.FirstOrDefault(x => x.AddinId == addinId);
        }

        /// <summary>すべてのアドインが配置に成功していれば true。</summary>
        public bool Verify()
        {
            // An empty list passes, because All is true when there are no entries.
            return this.Addins.All(x => x.DeployStatus == AddinDeployStatus.Success);
        }

        /// <summary>配置情報をファイルに保存します。</summary>
        public void Save()
        {
            // The folder is created first so that the first Save can write the file.
            Tool.CreateDirectory(Path.GetDirectoryName(m_FilePath));
            // Null strings are written as empty attributes, so they read back as empty strings,
            // not null.
            new XDocument(new XElement("addins",
                this.Addins.Select(x => new XElement("addin",
                    new XAttribute("id", x.AddinId ?? string.Empty),
                    new XAttribute("dataVersion", x.DataVersion ?? string.Empty),
                    new XAttribute("hash", x.PackageHash ?? string.Empty),
                    new XAttribute("status", x.DeployStatus.ToString()),
                    new XAttribute("directory", x.Directory ?? string.Empty))))).Save(m_FilePath);
        }
    }
}
