/*
 * Maps trial balance pattern rows to output sheet flags and to account, sub-account and
 * minor-account keys. SheetTypes translates each paper type into a flag; SettingOutputSheetType
 * ORs the flags of a list, and ContainsPaperType tests one type.
 * CreateKmkHojoTrialBalanceItemDictionary keys each account row with CreateKmkHojoShoUniqueKey and
 * skips empty keys. For each key it keeps the row that IsPriorityItem ranks first, so a lookup
 * finds one representative row.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 試算表パターン（実績の科目・集計項目を選ぶときの行）を扱う道具です。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// Paper types missing from this table map to no flag and are ignored by both methods
        /// below.
        /// </summary>
        private static readonly Dictionary<NpcPaperType, OutputSheetTypeFlags> SheetTypes = new Dictionary<NpcPaperType, OutputSheetTypeFlags>
        {
            { NpcPaperType.BS, OutputSheetTypeFlags.BS },
            { NpcPaperType.NV, OutputSheetTypeFlags.NV },
            { NpcPaperType.IE, OutputSheetTypeFlags.IE },
            { NpcPaperType.NVS, OutputSheetTypeFlags.NVS },
            { NpcPaperType.NVF, OutputSheetTypeFlags.NVF },
            { NpcPaperType.PL, OutputSheetTypeFlags.PL },
            { NpcPaperType.CR, OutputSheetTypeFlags.CR },
            { NpcPaperType.SG, OutputSheetTypeFlags.SG },
            { NpcPaperType.VB, OutputSheetTypeFlags.VB },
            { NpcPaperType.FIE, OutputSheetTypeFlags.FIE },
        };

        /// <summary>試算表パターンにある伝票種別から、読む帳票の種類を決めます。</summary>
        public static OutputSheetTypeFlags SettingOutputSheetType(List<NpcPaperType> paperTypes)
        {
            // An empty list gives None, unknown types are skipped, and duplicate types OR into the
            // same bit.
            OutputSheetTypeFlags flags = OutputSheetTypeFlags.None;
            OutputSheetTypeFlags flag;
            foreach (NpcPaperType paperType in paperTypes)
            {
                if (SheetTypes.TryGetValue(paperType, out flag))
                {
                    flags |= flag;
                }
            }
            return flags;
        }

        /// <summary>帳票の種類に伝票種別が含まれるか</summary>
        public static bool ContainsPaperType(OutputSheetTypeFlags sheetTypes, NpcPaperType paperType)
        {
            OutputSheetTypeFlags flag;
            // A paper type missing from the table gives false whatever sheetTypes holds.
            return SheetTypes.TryGetValue(paperType, out flag) && (sheetTypes & flag) != 0;
        }

        /// <summary>
        /// 試算表の科目行・補助行の科目・補助（中科目）・小科目のキーです。科目行でない行は空のキーです。
        /// </summary>
        public static KmkHojoShoUniqueKey CreateKmkHojoShoUniqueKey(BETrialBalanceItem item)
        {
            if (item.DisplayItemType != DisplayItemType.Kmk)
            {
                return new KmkHojoShoUniqueKey(0, 0, 0);
            }
            switch (item.KmkDataType)
            {
                case DataType.HojoLine:
                case DataType.CyuLine:
                    // Sub-account and middle-account rows put their own HojoId in the middle slot
                    // and leave the minor slot 0.
                    return new KmkHojoShoUniqueKey(item.KmkId, item.HojoId, 0);
                case DataType.ShoLine:
                    // For a minor-account row, HojoId is the minor account and the middle slot
                    // comes from its parent's CyuId, or 0 when Hojo is not loaded.
                    return new KmkHojoShoUniqueKey(item.KmkId, item.Hojo != null ? item.Hojo.CyuId : 0, item.HojoId);
                default:
                    // Any other data type is keyed by KmkId alone.
                    return new KmkHojoShoUniqueKey(item.KmkId, 0, 0);
            }
        }

        /// <summary>
        /// 同じ科目・補助の行が帳票に何度も出るとき、<paramref name="item"/> が <paramref name="other"/> より先（代表の行）か:
        /// 伝票種別の順、同じ伝票種別なら表示の順で先の行です。
        /// </summary>
        public static bool IsPriorityItem(BETrialBalanceItem item, BETrialBalanceItem other)
        {
            // A null other, or the same row, counts as first.
            if (other == null || ReferenceEquals(item, other))
            {
                return true;
            }
            if (item.NpcPaperType != other.NpcPaperType)
            {
                // Paper types rank by their enum values; the lower value comes first.
                return item.NpcPaperType < other.NpcPaperType;
            }
            // With "<=", equal order numbers are a tie won by item. In the dictionary builder, a
            // later row on the same paper type with the same OrderNumber therefore replaces the
            // earlier one.
            return item.OrderNumber <= other.OrderNumber;
        }

        /// <summary>試算表パターンの科目行・補助行を、科目・補助・小科目のキーで代表の行に引けるようにします。</summary>
        public static Dictionary<KmkHojoShoUniqueKey, BETrialBalanceItem> CreateKmkHojoTrialBalanceItemDictionary(BETrialBalancePattern pattern)
        {
            var dictionary = new Dictionary<KmkHojoShoUniqueKey, BETrialBalanceItem>();
            foreach (BETrialBalanceItem item in pattern.Item)
            {
                KmkHojoShoUniqueKey key = CreateKmkHojoShoUniqueKey(item);
                if (key.IsEmpty)
                {
                    continue;
                }
                BETrialBalanceItem current;
                // The first row for a key is stored; a later row replaces it only when ranked
                // first.
                if (!dictionary.TryGetValue(key, out current) || IsPriorityItem(item, current))
                {
                    dictionary[key] = item;
                }
            }
            return dictionary;
        }
    }
}
