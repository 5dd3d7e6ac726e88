/*
 * Builds the digit-setting items for the SF200 output-digits dialog and writes the edited values
 * back. CreateDigitsItems seeds one group of three items from the current Condition. SetSetting
 * later copies each item's values back into that same Condition by matching the item Index, so the
 * index constants are the only link between the two directions.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.Common;


namespace TORMETO.Pelrinix.Client.Report.SF200
{
    public class OutputDigitsDialogController
        : PelrinixDifferSpaceDigitsDialogControllerBase<BESF200Condition>
    {
        /// <summary>
        /// These indices are shared by CreateDigitsItems and SetSetting, and each must stay unique
        /// because SetSetting keys a dictionary on them.
        /// </summary>
        private const int SyohinGroupIndex = 0;
        private const int SyohinMeiIndex = 1;
        private const int SyohinMei2Index = 2;
        private const int KikakuKatabanIndex = 3;

        public OutputDigitsDialogController(BESF200Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new SyohinDigitsItemGroup(SyohinGroupIndex)
            {
                Items =
                {
                    new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
                    {
                        // Only this first item carries a width (Length) as well as display digits;
                        // the other two items are seeded with digits alone.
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
                    },
                }
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and each lookup below throws
            // KeyNotFoundException if an item is absent, so the dialog must return all three
            // items. The group index is never read back.
            var dictionary = items.ToDictionary(target => target.Index);
            Condition.SyohinMeiDisplayDigits = dictionary[SyohinMeiIndex].Digits;
            Condition.SyohinMeiWidthDigits = dictionary[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = dictionary[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = dictionary[KikakuKatabanIndex].Digits;
        }
    }
}
