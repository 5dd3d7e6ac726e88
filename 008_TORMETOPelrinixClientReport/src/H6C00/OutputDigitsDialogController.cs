/*
 * Builds the digits-dialog items from the condition's current values and writes the edited values
 * back into the condition. The index constants link each item created in CreateDigitsItems to the
 * field SetSetting reads it into.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BEH6C00Condition>
    {
        /// <summary>
        /// The indexes must stay distinct and match between both methods. SetSetting looks items up
        /// by these numbers, and group index 0 is never read back.
        /// </summary>
        private const int SyohinGroupIndex = 0;
        private const int SyohinMeiIndex = 1;
        private const int SyohinMei2Index = 2;
        private const int KikakuKatabanIndex = 3;

        public OutputDigitsDialogController(BEH6C00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo) {
        }

        /// <summary>
        /// Yields a single group holding three items. Their starting Digits come from the
        /// condition, and only the product-name item also carries a Length.
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems() {
            yield return new SyohinDigitsItemGroup(SyohinGroupIndex)
            {
                Items =
                {
                    new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
                    {
                        Digits = Condition.SyohinMeiDisplayDigits,
                        Length = Condition.SyohinMeiWidthDigits
                    },
                    new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 256, false)
                    {
                        Digits = Condition.SyohinMei2DisplayDigits
                    },
                    new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, false, true)
                    {
                        Digits = Condition.KikakuKatabanDisplayDigits
                    }
                }
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items) {
            // ToDictionary throws if two items share an Index. A lookup below throws
            // KeyNotFoundException if any of the three indexes is missing.
            var itemDic = items.ToDictionary(target => target.Index);

            // Only the product-name item writes back a width (Length). The other two write back
            // display digits only.
            Condition.SyohinMeiDisplayDigits = itemDic[SyohinMeiIndex].Digits;
            Condition.SyohinMeiWidthDigits = itemDic[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = itemDic[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = itemDic[KikakuKatabanIndex].Digits;
        }
    }
}
