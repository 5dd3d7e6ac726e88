/*
 * Describes one application edition with its options, license key, status, modules and
 * option-license slots, and offers lookups over option-license templates read from an XML file
 * under the application's base directory. The license-check methods return fixed results, and
 * SetSubscriptionLicenses pushes the cleared key and invalid state down to every module. The
 * templates load once per application domain through a Lazy, and the static properties split them
 * into body entries (no module name) and per-module groups each time they are read.
 * FindOptionLicense searches the registered licenses in Modules and OptionLicenses, not the
 * templates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アプリケーションのエディション（購入した製品）と、そのライセンス・モジュール・追加ライセンスです。
    /// 追加ライセンスとモジュールの定義（テンプレート）は、製品のライセンス定義ファイル（config/LicenseTemplates.xml）から読みます。
    /// この版にはライセンス定義もライセンスキーの検証方法も含まれないため、定義は空、ライセンスキーはすべて無効です
    /// （ライセンスの確認は有効なまま）。
    /// </summary>
    [Serializable]
    public class BECommonEditionInfo : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public string AppAlias { get; set; }
        public string AppName { get; set; }

        /// <summary>エディションのオプション（"Trial" などをカンマ区切り）。</summary>
        public string Options { get; set; }

        public string License { get; set; }
        public EditionStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Both lists start empty, so SetSubscriptionLicenses and FindOptionLicense can run on a
        /// new instance without a null check.
        /// </summary>
        public List<BECommonModuleInfo> Modules { get; set; } = new List<BECommonModuleInfo>();
        public List<BECommonOptionLicense> OptionLicenses { get; set; } = new List<BECommonOptionLicense>();

        /// <summary>オプション <paramref name="option"/> を持つとき true。</summary>
        public bool ContainsOption(string option)
        {
            // A null Options is treated as empty. Each comma-separated part is trimmed and
            // compared case-insensitively, so Options "Trial, Extra" gives true for "extra" but
            // false for "Ext".
            return (this.Options ?? string.Empty).Split(',').Any(x => string.Equals(x.Trim(), option, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>ライセンスキーのないことを表す値。</summary>
        public static readonly string NullLicense = string.Empty;

        /// <summary>ライセンスキーを検証して状態に入れ、その状態を返します。この版は検証できないので常に無効。</summary>
        public EditionStatus ValidateLicense()
        {
            this.Status = EditionStatus.Invalid;
            return this.Status;
        }

        /// <summary>
        /// Client-API のライセンスキーが認めるエディション番号。この版はキーを検証できない（ライセンスの定義が出荷されない）ので、
        /// どのキーも認めず 0 を返します。
        /// </summary>
        public static int ValidateApiLicense(string licenseKey)
        {
            return 0;
        }

        /// <summary>
        /// ハッシュ付き（"SHA1\..."、"MD5\..."）の Client-API ライセンスキーから、エディション <paramref name="edition"/> の有効なキーを返します。
        /// この版はキーを検証できないので、常に null（有効なキーなし）。
        /// </summary>
        public static string ValidateHashedApiLicense(string hashedLicenseKey, int edition)
        {
            return null;
        }

        /// <summary>サブスクリプションの製品情報からライセンスを設定します。製品情報はライセンスを持たないので、キーを消して無効にします。</summary>
        public void SetSubscriptionLicenses(TORMETO.Subscription.ActivationProduct product)
        {
            // The edition key and status are cleared first. Each module then gets the same key and
            // re-runs its own ValidateLicense, so module states follow whatever that method
            // decides.
            this.License = NullLicense;
            this.Status = EditionStatus.Invalid;
            foreach (BECommonModuleInfo module in this.Modules)
            {
                module.License = NullLicense;
                module.ValidateLicense();
            }
        }

        /// <summary>
        /// 現在の製品別名の表示名を設定します。サブスクリプションの製品情報は表示名を持たないので、メニュー設定の表示名のままです。
        /// </summary>
        public void SetCurrentAppName(TORMETO.Subscription.ActivationProduct product)
        {
            // AppName is filled from product.AppAlias only when AppName is null or empty and a
            // product is given; a non-empty AppName is never overwritten.
            if (string.IsNullOrEmpty(this.AppName) && product != null)
            {
                this.AppName = product.AppAlias;
            }
        }

        /// <summary>追加ライセンス枠 <paramref name="index"/> のキーが有効なとき true。この版は検証できないので常に false。</summary>
        public bool ValidateOptionLicense(int index)
        {
            return false;
        }

        /// <summary>エディションのライセンスキーが認める利用者数（CAL）。有効なキーがないので 0。</summary>
        public int CalculateCalCount()
        {
            return 0;
        }

        /// <summary>モジュール <paramref name="moduleName"/>（null なら本体）の追加ライセンス枠 <paramref name="index"/> の登録を返します。</summary>
        public BECommonOptionLicense FindOptionLicense(string moduleName, int index)
        {
            // With no module name, the edition's own OptionLicenses are searched. A module name
            // that matches no entry in Modules searches an empty list instead, so the result is
            // null rather than an exception.
            List<BECommonOptionLicense> licenses = this.OptionLicenses;
            if (!string.IsNullOrEmpty(moduleName))
            {
                BECommonModuleInfo module = this.Modules.FirstOrDefault(x => x.ModuleName == moduleName);
                licenses = module == null ? new List<BECommonOptionLicense>() : module.OptionLicenses;
            }
            return licenses.FirstOrDefault(x => x.Index == index);
        }

        #region ライセンス定義

        /// <summary>
        /// The Lazy defers reading the file until the first template lookup and then shares the
        /// list across all instances in the application domain. In the default thread-safety mode,
        /// an exception thrown while loading is cached and rethrown on every later access.
        /// </summary>
        private static readonly Lazy<List<BECommonOptionLicenseTemplate>> s_Templates = new Lazy<List<BECommonOptionLicenseTemplate>>(LoadTemplates);

        private static List<BECommonOptionLicenseTemplate> LoadTemplates()
        {
            var templates = new List<BECommonOptionLicenseTemplate>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "LicenseTemplates.xml");
            // A missing file gives an empty list, so every template lookup then finds nothing and
            // the Exists methods return false.
            if (!File.Exists(path))
            {
                return templates;
            }
            // Only direct option children of the root are read. A missing index attribute makes
            // the int conversion throw; missing module, id or name attributes become null, and a
            // missing cal becomes false.
            foreach (XElement option in XDocument.Load(path).Root.Elements("option"))
            {
                templates.Add(new BECommonOptionLicenseTemplate
                {
                    Index = (int)option.Attribute("index"),
                    ModuleName = (string)option.Attribute("module"),
                    OptionId = (string)option.Attribute("id"),
                    OptionName = (string)option.Attribute("name"),
                    IsCal = (bool?)option.Attribute("cal") ?? false,
                });
            }
            return templates;
        }

        /// <summary>本体の追加ライセンスの定義。</summary>
        public static List<BECommonOptionLicenseTemplate> OptionLicenseTemplates
        {
            // Entries with a null or empty module name belong to the body. A new list is built on
            // every read, so adding to or removing from it does not change the cached templates.
            get { return s_Templates.Value.Where(x => string.IsNullOrEmpty(x.ModuleName)).ToList(); }
        }

        /// <summary>モジュールごとの追加ライセンスの定義。</summary>
        public static Dictionary<string, List<BECommonOptionLicenseTemplate>> ModuleOptionLicenseTemplates
        {
            get
            {
                // The dictionary is rebuilt on every read and grouped by exact module name, so
                // calling this in a loop repeats the grouping each time.
                return s_Templates.Value.Where(x => !string.IsNullOrEmpty(x.ModuleName))
                    .GroupBy(x => x.ModuleName).ToDictionary(g => g.Key, g => g.ToList());
            }
        }

        /// <summary>定義のあるモジュールの名前。</summary>
        public static IEnumerable<string> ModuleLicenseTemplates
        {
            get { return ModuleOptionLicenseTemplates.Keys; }
        }

        public static bool ExistsOptionLicenseTemplate(int index)
        {
            return OptionLicenseTemplates.Any(x => x.Index == index);
        }

        public static bool ExistsModuleOptionLicenseTemplate(string moduleName, int index)
        {
            List<BECommonOptionLicenseTemplate> templates;
            // A null module name is turned into an empty string. That string is never a key,
            // because empty names are excluded, so the result is false instead of an exception
            // from TryGetValue.
            return ModuleOptionLicenseTemplates.TryGetValue(moduleName ?? string.Empty, out templates) && templates.Any(x => x.Index == index);
        }

        /// <summary>利用者数（CAL）の追加ライセンスの定義があるとき true。</summary>
        public static bool ExistsCalOptionLicenseTemplates()
        {
            return s_Templates.Value.Any(x => x.IsCal);
        }

        /// <summary>オプション ID の定義を、アプリケーション ID（モジュールならモジュール名）と組で返します。なければ null。</summary>
        public static Tuple<string, BECommonOptionLicenseTemplate> FindOptionLicenseTemplate(string optionId)
        {
            // The first template with an equal OptionId wins. The configuration reader is opened
            // only after a match, and the using block disposes it before the tuple is built.
            BECommonOptionLicenseTemplate template = s_Templates.Value.FirstOrDefault(x => x.OptionId == optionId);
            if (template == null)
            {
                return null;
            }
            string appId;
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
            {
                appId = reader.AppId;
            }
            // For example, a template with module "M1" returns ("M1", template), while one with no
            // module returns the AppId read from the server configuration.
            return Tuple.Create(string.IsNullOrEmpty(template.ModuleName) ? appId : template.ModuleName, template);
        }

        /// <summary>モジュール <paramref name="moduleName"/>（null なら本体）の枠 <paramref name="index"/> の定義。なければ null。</summary>
        public static BECommonOptionLicenseTemplate FindOptionLicenseTemplate(string moduleName, int index)
        {
            // Null and empty module names are treated alike and compared ordinally, so (null, 2)
            // matches a body template with index 2 but not one belonging to module "m1".
            return s_Templates.Value.FirstOrDefault(x => x.Index == index
                && string.Equals(x.ModuleName ?? string.Empty, moduleName ?? string.Empty, StringComparison.Ordinal));
        }

        #endregion

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Options is limited to 128 characters in total, so the whole comma-separated list
            // read by ContainsOption must fit within that length.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppName != null && 128 < this.AppName.Length) return "AppName は 128 文字以内で指定してください。";
            if (this.Options != null && 128 < this.Options.Length) return "Options は 128 文字以内で指定してください。";
            if (this.License != null && 32 < this.License.Length) return "License は 32 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
