using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// Builds the items for the output-digits dialog from the condition and writes the edited
    /// values back into it. CreateDigitsItems yields a Torihikisaki item and a Syohin group holding
    /// the name, second-name and kikaku items. SetSetting finds items by their Index, so the
    /// constants below link the two methods. A Length is stored back only for the Torihikisaki and
    /// SyohinMei items; the others store Digits only.
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEHP300Condition>
    {
        /// <summary>
        /// Item indices must be unique. ToDictionary in SetSetting throws on a duplicate Index, and
        /// each lookup throws KeyNotFoundException when one of the four read indices is missing.
        /// </summary>
        private const int TorihikisakiIndex = 0;
        private const int SyohinGroupIndex = 1;
        private const int SyohinMeiIndex = 2;
        private const int SyohinMei2Index = 3;
        private const int KikakuKatabanIndex = 4;

        public OutputDigitsDialogController(BEHP300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };
            var syohinMei2 = new SyohinMei2DigitsItem(
                SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            };
            var kikakuKataban = new KikakuKatabanDigitsItem(
                KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            };
            syohinGroup.Items.Add(syohinMei);
            syohinGroup.Items.Add(syohinMei2);
            syohinGroup.Items.Add(kikakuKataban);
            // Lists member indices 2, 3 and 4, which are the three items added to the group just
            // above.
            syohinGroup.LengthGroups.Add(new List<int>() { 2, 3, 4 });
            yield return syohinGroup;
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // The group's own index 1 is never read back; only its members and the Torihikisaki
            // item are.
            var target = items.ToDictionary(
                v => v.Index);
            Condition.TorihikisakiDisplayDigits = target[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = target[TorihikisakiIndex].Length;
            Condition.SyohinMeiDisplayDigits = target[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = target[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = target[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = target[KikakuKatabanIndex].Digits;
        }
    }
}
