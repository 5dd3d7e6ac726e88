/*
 * Connects the payee display settings of BES6300Condition to the output-digits dialog.
 * CreateDigitsItems yields a single item at index 0, seeded from the condition's display digits
 * and width. SetSetting writes the edited values from that same index back into the condition.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES6300Condition>
    {

        private const int TorihikisakiIndex = 0;

        public OutputDigitsDialogController(BES6300Condition condition, BESysInfo sysInfo) : base(condition, sysInfo)
        { }

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and the lookups below throw if no
            // item has index 0.
            var dictionary = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = dictionary[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dictionary[TorihikisakiIndex].Length;
        }
    }
}
