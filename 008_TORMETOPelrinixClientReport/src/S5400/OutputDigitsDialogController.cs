/*
 * Builds the single digits setting for the Torihikisaki column from the report condition and
 * writes the edited values back to it; both directions find the entry by index 0.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES5400Condition>
    {
        private const int TorihikisakiIndex = 0;

        public OutputDigitsDialogController(BES5400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo) { }

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits,
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            var dictionary = items.ToDictionary(target => target.Index);
            // ToDictionary throws if two items share an index, and the lookup throws if no item
            // has index 0.
            this.Condition.TorihikisakiDisplayDigits = dictionary[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = dictionary[TorihikisakiIndex].Length;
        }
    }
}
