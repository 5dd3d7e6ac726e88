/*
 * Builds the digit-setting items for a report condition dialog and writes the user's edited values
 * back into the condition. CreateDigitsItems copies display digits and width digits from the
 * condition into items keyed by fixed indexes, nesting the three product fields in one group.
 * SetSetting finds the edited items by those same indexes and stores their values back on the
 * condition. The constants therefore have to stay unique and match in both methods.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEC4200Condition>
    {
        /// <summary>
        /// Each index links an item built in CreateDigitsItems to the condition properties
        /// SetSetting writes it back to. SyohinGroupIndex only identifies the group and is never
        /// read in SetSetting.
        /// </summary>
        const int TorihikisakiIndex = 0;
        const int SyohinGroupIndex = 1;
        const int SyohinMeiIndex = 2;
        const int SyohinMei2Index = 3;
        const int KikakuKatabanIndex = 4;
        const int TekiyoIndex = 5;
        const int ProjectIndex = 6;
        const int SonotaIndex = 7;

        public OutputDigitsDialogController(BEC4200Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        { }

        public override  IEnumerable< IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex){
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits,
            };
            var group = new SyohinDigitsItemGroup(SyohinGroupIndex);
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256) {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits,
            };
            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true) {
                Digits = Condition.SyohinMei2DisplayDigits,
            };
            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true){
                Digits = Condition.KikakuKatabanDisplayDigits,
            };
            group.Items.Add(syohinMei);
            group.Items.Add(syohinMei2);
            group.Items.Add(kikakuKataban);

            // The three product fields are listed together in one length group. Only the name
            // item's width is read from the condition and written back, as SyohinInfoWidthDigits;
            // the other two carry display digits only.
            group.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            yield return group;

            yield return new TekiyoDigitsItem(TekiyoIndex)
            {
                Digits = Condition.TekiyoDisplayDigits,
                Length = Condition.TekiyoWidthDigits,
            };
            yield return new ProjectDigitsItem(ProjectIndex, SysInfo.ProjectMei)
            {
                Digits = Condition.ProjectDisplayDigits,
                Length = Condition.ProjectWidthDigits,
            };
            // This item's display digits are fixed at 0 on creation, and SetSetting reads back
            // only its Length.
            yield return new SonotaDigitsItem(SonotaIndex){
                Digits = 0,
                Length = Condition.SonotaWidthDigits,
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws on a duplicate Index. Each lookup below throws
            // KeyNotFoundException if its index is missing, so items must contain every index used
            // here.
            var dic = items.ToDictionary(target => target.Index);
            Condition.TorihikisakiDisplayDigits = dic[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dic[TorihikisakiIndex].Length;

            Condition.SyohinMeiDisplayDigits = dic[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = dic[SyohinMeiIndex].Length;

            Condition.SyohinMei2DisplayDigits = dic[SyohinMei2Index].Digits;

            Condition.KikakuKatabanDisplayDigits = dic[KikakuKatabanIndex].Digits;

            Condition.TekiyoDisplayDigits = dic[TekiyoIndex].Digits;
            Condition.TekiyoWidthDigits = dic[TekiyoIndex].Length;

            Condition.ProjectDisplayDigits = dic[ProjectIndex].Digits;
            Condition.ProjectWidthDigits = dic[ProjectIndex].Length;

            Condition.SonotaWidthDigits = dic[SonotaIndex].Length;

        }

        /// <summary>
        /// Appends the Sonota message after all messages from the base class, keeping their order.
        /// </summary>
        public override IEnumerable<string> CreateInformationMessages()
        {
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota });
        }
    }
}
