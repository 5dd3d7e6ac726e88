using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// エディションに追加するモジュールと、そのライセンス・追加ライセンスです。ライセンスキーの扱いは
    /// <see cref="BECommonEditionInfo"/> と同じで、この版ではすべて無効です。
    /// </summary>
    [Serializable]
    public class BECommonModuleInfo : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string AppAlias { get; set; }
        public string ModuleName { get; set; }
        public string AppName { get; set; }
        public string Options { get; set; }
        public string License { get; set; }
        public EditionStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public List<BECommonOptionLicense> OptionLicenses { get; set; } = new List<BECommonOptionLicense>();

        /// <summary>ライセンスキーが有効なとき true。この版は検証できないので常に false。</summary>
        public bool ValidateLicense()
        {
            return false;
        }

        /// <summary>追加ライセンス枠 <paramref name="index"/> のキーが有効なとき true。この版は常に false。</summary>
        public bool ValidateOptionLicense(int index)
        {
            return false;
        }
    }
}
