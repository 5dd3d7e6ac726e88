/*
 * Converts the per-service tag maps to and from text, one "service|tag=field" line per entry, with
 * the service written as the enum's integer value, so the maps can be held in a single string.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EDocIntegration
{
    public partial class BEEDocUploadSetting
    {
        /// <summary>
        /// タグの対応（Maps）の文字列の形です（「種別|タグ名=項目」を改行で区切ったもの）。設定すると Maps を置き換えます。
        /// </summary>
        public string PropertyMapsString
        {
            get
            {
                // For example, EDocument with tag A mapped to field B gives "1|A=B". Lines are
                // joined by "\n" with no trailing newline, so an empty Maps gives "".
                return string.Join("\n", this.Maps.SelectMany(service => service.Value.Select(item => (int)service.Key + "|" + item.Key + "=" + item.Value)));
            }
            set
            {
                var maps = new Dictionary<EDocServiceType, Dictionary<string, string>>();
                // A null value is read as empty text, which leaves Maps empty.
                foreach (string line in (value ?? string.Empty).Split('\n'))
                {
                    int bar = line.IndexOf('|');
                    int equal = line.IndexOf('=', bar + 1);
                    int service;
                    // A line is skipped when it has no bar, has no '=' after the bar, or has a
                    // non-integer service. Any integer is cast to the enum without checking it.
                    if (bar < 0 || equal < 0 || !int.TryParse(line.Substring(0, bar), out service))
                    {
                        continue;
                    }
                    Dictionary<string, string> map;
                    if (!maps.TryGetValue((EDocServiceType)service, out map))
                    {
                        maps[(EDocServiceType)service] = map = new Dictionary<string, string>();
                    }
                    // A repeated tag for the same service keeps its last value. Any '=' after the
                    // first one stays in the field text.
                    map[line.Substring(bar + 1, equal - bar - 1)] = line.Substring(equal + 1);
                }
                // Replaces Maps as a whole instead of merging into it.
                this.Maps = maps;
            }
        }

        /// <summary>タグの組（保存先のプロパティセット）の名前</summary>
        public string PropertySetName { get; set; }

        /// <summary>タグの組のテンプレートの ID</summary>
        public string PropertyTemplateId { get; set; }
    }
}
