/*
 * Decides whether an account link number may be changed, based on fixed tables for each
 * NpcProductType. FixedLinkNumbersDict lists the numbers that can never be changed, and
 * ChangeableLinkNumberGroupsDict lists the groups within which a number may be moved. The
 * one-number CanChange overload checks only the fixed set. The two-number overload requires that
 * neither number is fixed and that both numbers sit in the same group. Only Koeki20, Koeki62 and
 * Syafuku23 have entries, and any other product type causes a TormetoArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public static class KmkAttributeTool
    {
        /// <summary>
        /// Keyed by product type. A link number found in a product's set is fixed for that product;
        /// for example, 118800 is fixed for Koeki20 and Koeki62 but not for Syafuku23.
        /// </summary>
        private static readonly IReadOnlyDictionary<NpcProductType, HashSet<int>> FixedLinkNumbersDict = new Dictionary<NpcProductType, HashSet<int>>
        {
            {
                NpcProductType.Koeki20,
                new HashSet<int>
                {
                    118800, 119000, 119900, 119950, 120200, 120300, 121900, 121950, 125500,
                    133500, 140500, 140600, 140700, 141100, 145000, 146000, 146500, 147000, 148000,
                    264000, 264500, 268000, 269000, 269100, 269500, 269600, 673500, 689100,
                    689200, 689900, 891500, 892300, 899700, 899800, 199990,
                }
            },
            {
                NpcProductType.Koeki62,
                new HashSet<int>
                {
                    118800, 119000, 119900, 121900, 133500, 141100,
                    659900, 669100, 669200, 799100, 199990,
                }
            },
            {
                NpcProductType.Syafuku23,
                new HashSet<int>
                {
                    119100, 119700, 119800, 119900, 120900, 120950,
                    122900, 122950, 125000, 125900, 132500, 264000,
                    689100, 689200, 689900, 199990,
                }
            },
        };

        /// <summary>
        /// 指定した科目リンク番号が変更可能かどうか
        /// </summary>
        /// <param name="linkNumber">科目リンク番号</param>
        /// <param name="productType"></param>
        /// <returns>指定した科目リンク番号が変更可能ならtrue、変更不可ならfalse</returns>
        public static bool CanChange(int linkNumber, NpcProductType productType)
        {
            // The throw comes before the Contains check, so an unsupported product type is always
            // an error and never yields true or false.
            if (!FixedLinkNumbersDict.TryGetValue(productType, out var fixedLinkNumbers))
                throw new TormetoArgumentException("製品種別が不正です。");

            // Any number not in the fixed set passes, including numbers that appear in no
            // changeable group.
            return !fixedLinkNumbers.Contains(linkNumber);
        }

        /// <summary>
        /// 指定した科目リンク番号が変更可能かどうか
        /// </summary>
        /// <param name="linkNumberFrom">科目リンク番号(変更前)</param>
        /// <param name="linkNumberTo">科目リンク番号(変更後)</param>
        /// <param name="productType"></param>
        /// <returns>指定した科目リンク番号からの変更が変更可能ならtrue、変更不可ならfalse</returns>
        public static bool CanChange(int linkNumberFrom, int linkNumberTo, NpcProductType productType)
        {
            // Both ends are checked against the fixed set first. For Koeki20, moving from 118800
            // returns false here, before any group lookup.
            if (!CanChange(linkNumberFrom, productType) || !CanChange(linkNumberTo, productType))
                return false;

            // Both dictionaries are keyed by the same three product types, so for an unknown type
            // the throw normally happens earlier, inside the first CanChange call.
            if (!ChangeableLinkNumberGroupsDict.TryGetValue(productType, out var changeableLinkNumberGroups))
                throw new TormetoArgumentException("製品種別が不正です。");

            // Both numbers must fall in one shared group. For Koeki20, 111000 to 112000 gives
            // true, and 111000 to 115000 gives false because the two numbers are in different
            // groups. The same number on both ends gives true only if that number belongs to some
            // group.
            return changeableLinkNumberGroups.Any(hashSet => hashSet.Contains(linkNumberFrom) && hashSet.Contains(linkNumberTo));
        }

        /// <summary>
        /// Declared after the methods that use it, but static field initializers all run before any
        /// member of this static class is first used, so CanChange always sees it filled in.
        /// </summary>
        private static readonly IReadOnlyDictionary<NpcProductType, IReadOnlyList<HashSet<int>>> ChangeableLinkNumberGroupsDict = new Dictionary<NpcProductType, IReadOnlyList<HashSet<int>>>
        {
            {
                NpcProductType.Koeki20,
                new List<HashSet<int>>
                {
                    new HashSet<int>{111000, 112000}, new HashSet<int>{115000, 115100, 115200, 118700, 118900, 119050}, new HashSet<int>{119100, 120000},
                    new HashSet<int>{120100, 120400}, new HashSet<int>{121000, 122000, 125000, 126000}, new HashSet<int>{131000, 131100, 131200, 132000, 132100, 133000, 133600, 133800, 133900, 133950},
                    new HashSet<int>{134000, 135000, 135100, 137000, 138000}, new HashSet<int>{250000, 253000, 258000, 260000, 263000, 263200}, new HashSet<int>{263500, 263600, 263700, 263800, 263850, 263900}, new HashSet<int>{266000, 266500, 267000, 267300, 267500},
                    new HashSet<int>{670000, 673000, 680000, 683000, 686000, 689000}, new HashSet<int>{890000, 891000}, new HashSet<int>{892000, 892500},
                    new HashSet<int>{893000, 895000, 897000, 899000},
                }
            },
            {
                NpcProductType.Koeki62,
                new List<HashSet<int>>
                {
                    new HashSet<int>{111000, 112000}, new HashSet<int>{115000, 115100, 115200, 118900, 119050}, new HashSet<int>{119100, 120000},
                    new HashSet<int>{121000, 122000}, new HashSet<int>{131000, 131100, 131200, 133600, 133800, 133900, 133950}, new HashSet<int>{134000},
                    new HashSet<int>{651100, 654100, 659100, 661100, 663100, 669000}, new HashSet<int>{771100, 771200, 775100, 775200}, new HashSet<int>{781000, 781100, 782100, 785100, 785300, 785400, 785600, 785700, 791100, 792800, 793100, 793200, 793600, 793700, 793800, 795100, 795300, 795400, 795500, 795700, 795800},
                }
            },
            {
                NpcProductType.Syafuku23,
                new List<HashSet<int>>
                {
                    new HashSet<int>{111100, 112100, 113100, 113900, 114000, 114100, 114200, 114300, 114800, 114900}, new HashSet<int>{115100, 118000, 118100, 118200, 118220, 118250, 118300, 118320, 118340, 118360, 118400, 118500, 118520, 118550, 118600, 118650, 118850, 118900, 118950, 119000},
                    new HashSet<int>{120000, 120050, 120100, 120200, 120300, 120500, 120700}, new HashSet<int>{121000, 121100, 121300, 121500, 121700, 121900, 122100, 122700, 122800, 122850}, new HashSet<int>{123000, 123100, 123300, 123400, 123500},
                    new HashSet<int>{124000, 124100, 124300, 124350, 124400, 124500, 124700, 124800, 127000, 127100, 127200, 127500, 127700, 127800, 128000}, new HashSet<int>{130100, 131200, 131250, 131300, 131350, 131450, 131550, 131600, 131700, 131800, 131830, 131860, 131890, 131920, 131950, 131980, 132000, 132100, 132200, 132600, 132800, 132900, 133100, 133200, 133300, 133400},
                    new HashSet<int>{134100, 134200, 134400, 134500, 134600, 134700, 134800, 134900, 135000, 135100, 137000}, new HashSet<int>{141100, 142100, 142500, 143100, 145300}, new HashSet<int>{250000, 250300, 250500, 251000, 252100, 252150, 252200, 253000, 254000, 255000, 256000, 257000, 260000, 261000, 262000, 263000, 263500, 263600, 263700, 263800, 263850, 263900, 266000, 266500, 266700, 267000, 267500},
                    new HashSet<int>{371100, 371200, 371300, 372100, 373100, 373200, 374100, 374500, 374600, 375100, 375200}, new HashSet<int>{477100, 477500, 477600}, new HashSet<int>{578200, 578400, 578500, 578600, 578700, 578800, 578900, 579100, 579200},
                    new HashSet<int>{680000, 681000, 681300, 681500, 681700, 682000, 683000, 684000, 685000, 686000},
                }
            },
        };
    }
}
