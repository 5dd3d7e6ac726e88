/*
 * A serializable add-in record with its script and settings, plus helpers that build records from
 * the add-ins installed for an application and keep an AddinDeploySettings list in step with them.
 * FromInstalledAddins creates one enabled record for each add-in found and packages its directory.
 * ShouldDeploy compares a record with the last successful deployment. PrepareDeploy writes the
 * pending state and ApplyDeployItem writes the result, and each saves the settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinInfo : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>アドインの設定。</summary>
        public List<BECommonAddinConfig> Configs { get; set; } = new List<BECommonAddinConfig>();
        public string DataVersion { get; set; }
        public bool HasData { get; set; }
        public bool HasTableDefs { get; set; }
        public string Id { get; set; }
        public IntDate InstallDate { get; set; }
        public string Name { get; set; }
        public BECommonAddinScript Script { get; set; }
        public AddinStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public string Version { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        /// <summary>プログラムのディレクトリに置かれたアドインから、アドイン情報（スクリプトを ZIP にまとめたもの）を作ります。</summary>
        public static List<BECommonAddinInfo> FromInstalledAddins(string appId)
        {
            var addins = new List<BECommonAddinInfo>();
            foreach (AddinProgramInfo installed in CustomAddinTool.FindAddins(appId))
            {
                // Id is also used as Name, and HasData is true only when the installed add-in has
                // a non-empty data version; DataVersion "" or null gives HasData false.
                var beAddin = new BECommonAddinInfo
                {
                    Id = installed.Id,
                    Name = installed.Id,
                    DataVersion = installed.DataVersion,
                    HasData = !string.IsNullOrEmpty(installed.DataVersion),
                    Status = AddinStatus.Enabled,
                    Script = new BECommonAddinScript { AddinId = installed.Id },
                };
                // MakePackage runs for each add-in before the record is added; an exception from
                // it ends the loop, and no list is returned.
                beAddin.Script.MakePackage(installed.Directory);
                addins.Add(beAddin);
            }
            return addins;
        }

        /// <summary>スクリプトパッケージを（再）配置する必要があれば true（配置に成功したパッケージと異なるとき）。</summary>
        public bool ShouldDeploy(AddinDeploySettings deploySettings)
        {
            // Without a script there is nothing to deploy, so the result is false even when no
            // deploy entry exists.
            if (this.Script == null)
            {
                return false;
            }
            AddinDeployItem item = deploySettings.GetItem(this.Id, AddinDeployStatus.Success);
            // A deploy is needed when no entry for this id has status Success, or when its package
            // hash or data version differs. For example, the same hash with data version "2"
            // against a stored "1" gives true.
            return item == null || item.PackageHash != this.Script.PackageHash || item.DataVersion != this.DataVersion;
        }

        /// <summary>配置情報に、このアドインを未配置として登録します。</summary>
        public void PrepareDeploy(AddinDeploySettings deploySettings)
        {
            // Every existing entry for this id is removed first, so the list keeps a single entry
            // per add-in, reset to status None.
            deploySettings.Addins.RemoveAll(x => x.AddinId == this.Id);
            deploySettings.Addins.Add(new AddinDeployItem
            {
                AddinId = this.Id,
                DataVersion = this.DataVersion,
                PackageHash = this.Script == null ? null : this.Script.PackageHash,
                DeployStatus = AddinDeployStatus.None,
            });
            // The settings are saved at once, so the pending entry is written before any
            // deployment work starts.
            deploySettings.Save();
        }

        /// <summary>配置の結果を配置情報に書き込みます。</summary>
        public void ApplyDeployItem(AddinDeploySettings deploySettings, AddinDeployStatus status)
        {
            // The entry is looked up by id alone, whatever its status, and one is added only if
            // none exists. Its fields are then overwritten, and a null Script clears both the hash
            // and the directory.
            AddinDeployItem item = deploySettings.GetItem(this.Id);
            if (item == null)
            {
                item = new AddinDeployItem { AddinId = this.Id };
                deploySettings.Addins.Add(item);
            }
            item.DataVersion = this.DataVersion;
            item.PackageHash = this.Script == null ? null : this.Script.PackageHash;
            item.Directory = this.Script == null ? null : this.Script.DeployDirectory;
            item.DeployStatus = status;
            deploySettings.Save();
        }

        /// <summary>
        /// True when GetInvalidMessage finds no field that is too long.
        /// </summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Fields are checked in the order DataVersion, Name, Version; Id, Configs and Script
            // are not checked here.
            if (this.DataVersion != null && 20 < this.DataVersion.Length) return "DataVersion は 20 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.Version != null && 20 < this.Version.Length) return "Version は 20 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
