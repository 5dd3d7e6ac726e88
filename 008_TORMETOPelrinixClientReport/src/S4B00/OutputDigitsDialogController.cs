/*
 * Builds the digit and width settings items that an output-digits dialog shows for a report
 * condition, and copies the user's edited values back onto that condition. CreateDigitsItems reads
 * each field's display digits and width from Condition and yields one item per field, with three
 * product-related items nested in one group. SetSetting finds each edited item by its fixed index
 * and writes Digits and Length back to the matching Condition fields. The index constants are what
 * tie the two methods together, because each item is created with one and read back by that same
 * one. CreateInformationMessages adds one message after the base class messages.
 */
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>
    /// ѓЃЌ[ѓUѓ[ЉоЏK_{bNXR[h[đ Ђ\bh ConvertModelXM
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES4B00Condition>
    {

        #region IfbNXALZX}Cfbg

        /// <summary>
        /// These values are the keys that SetSetting uses to look items up, so each index must stay
        /// unique among the items passed back to it.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// Only the group is given this index, and SetSetting never reads it; the group's members
        /// are read back through their own indexes.
        /// </summary>
        private const int SyohinGroupIndex = 1;

        private const int SyohinMeiIndex = 2;

        private const int SyohinMei2Index = 3;

        private const int KikakuKatabanIndex = 4;

        private const int BumonIndex = 5;

        private const int TantosyaIndex = 6;

        private const int TorihikisakiKubunIndex = 7;

        private const int SyohinKubunIndex = 8;

        private const int TekiyoIndex = 9;

        private const int KikakuKataban2Index = 10;

        private const int ProjectIndex = 11;

        private const int SonotaIndex = 12;

        #endregion

        /// <summary>
        /// The methods below read the condition and system info passed here through the inherited
        /// Condition and SysInfo members.
        /// </summary>
        public OutputDigitsDialogController(BES4B00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        #region IfNXoJ

        #region \zCHJ

        /// <summary>
        /// EHXgŤ_CAO@\ōĘB iݏj
        /// </summary>
        /// <returns>EHXgŤz</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {

            // ć

            var torihikisaki = new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
            // The method is an iterator, so Condition is read each time the sequence is
            // enumerated, not when the method is called.
            yield return torihikisaki;

            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // Only this member of the group is given a Length, and SetSetting writes that Length
            // back as SyohinInfoWidthDigits.
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };

            // No Length is set here, and SetSetting copies back only this item's Digits.
            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits,
            };

            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits,
            };

            syohinGroup.Items.Add(syohinMei);
            syohinGroup.Items.Add(syohinMei2);
            syohinGroup.Items.Add(kikakuKataban);
            // The numbers 2, 3 and 4 match SyohinMeiIndex, SyohinMei2Index and KikakuKatabanIndex,
            // so this list names the three members added above.
            syohinGroup.LengthGroups.Add(new List<int>() { 2, 3, 4 });
            yield return syohinGroup;

            var bumon = new BumonDigitsItem(BumonIndex)
            {
                Digits = Condition.BumonDisplayDigits,
                Length = Condition.BumonWidthDigits
            };
            yield return bumon;

            var tantosya = new TantosyaDigitsItem(TantosyaIndex)
            {
                Digits = Condition.TantosyaDisplayDigits,
                Length = Condition.TantosyaWidthDigits
            };
            yield return tantosya;

            var torihikisakiKubun = new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex)
            {
                Digits = Condition.TorihikisakiKubunDisplayDigits,
                Length = Condition.TorihikisakiKubunWidthDigits
            };
            yield return torihikisakiKubun;

            var syohinKubun = new SyohinKubunDigitsItem(SyohinKubunIndex)
            {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits
            };
            yield return syohinKubun;

            var tekiyo = new TekiyoDigitsItem(TekiyoIndex)
            {
                Digits = Condition.TekiyoDisplayDigits,
                Length = Condition.TekiyoWidthDigits
            };
            yield return tekiyo;

            // This reuses the type of the grouped item above, with false as the last argument
            // where that one has true, and it has its own Key3 digits and width fields.
            var kikakuKataban2 = new KikakuKatabanDigitsItem(KikakuKataban2Index, this.SysInfo.KikakuMei, true, false)
            {
                Digits = Condition.Key3KikakuKatabanDisplayDigits,
                Length = Condition.Key3KikakuKatabanWidthDigits
            };
            yield return kikakuKataban2;

            var project = new ProjectDigitsItem(ProjectIndex, this.SysInfo.ProjectMei)
            {
                Digits = Condition.ProjectDisplayDigits,
                Length = Condition.ProjectWidthDigits
            };
            yield return project;

            // Digits is always 0, and only the width is taken from the condition and saved back.
            var sonota = new SonotaDigitsItem(SonotaIndex)
            {
                Digits = 0,
                Length = Condition.SonotaWidthDigits
            };
            yield return sonota;
        }

        #endregion

        #region ݒml

        /// <summary>
        /// oCfBO (X[pC[VXe)l푼
        /// </summary>
        /// <param name="items">Ž¬/WRxLXg/sl̔zŹв¦čžŻ/Č[U[[hɉжĉ\ɕҏWőę</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index. Each lookup below throws if its
            // index is missing, so the items must include the group's three members as separate
            // entries, and the group's own entry at index 1 is not needed.
            var dict = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = dict[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dict[TorihikisakiIndex].Length;
            Condition.SyohinMeiDisplayDigits = dict[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = dict[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = dict[SyohinMei2Index].Digits;
            // This item has no width of its own, so only its Digits is stored.
            Condition.KikakuKatabanDisplayDigits = dict[KikakuKatabanIndex].Digits;
            Condition.BumonDisplayDigits = dict[BumonIndex].Digits;
            Condition.BumonWidthDigits = dict[BumonIndex].Length;
            Condition.TantosyaDisplayDigits = dict[TantosyaIndex].Digits;
            Condition.TantosyaWidthDigits = dict[TantosyaIndex].Length;
            Condition.TorihikisakiKubunDisplayDigits = dict[TorihikisakiKubunIndex].Digits;
            Condition.TorihikisakiKubunWidthDigits = dict[TorihikisakiKubunIndex].Length;
            Condition.SyohinKubunDisplayDigits = dict[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = dict[SyohinKubunIndex].Length;
            Condition.TekiyoDisplayDigits = dict[TekiyoIndex].Digits;
            Condition.TekiyoWidthDigits = dict[TekiyoIndex].Length;
            Condition.Key3KikakuKatabanDisplayDigits = dict[KikakuKataban2Index].Digits;
            Condition.Key3KikakuKatabanWidthDigits = dict[KikakuKataban2Index].Length;
            Condition.ProjectDisplayDigits = dict[ProjectIndex].Digits;
            Condition.ProjectWidthDigits = dict[ProjectIndex].Length;
            // Only the width is stored for this item, which matches the fixed 0 digits that
            // CreateDigitsItems gives it.
            Condition.SonotaWidthDigits = dict[SonotaIndex].Length;
        }

        #endregion

        #region bZ[Wðź

        /// <summary>
        /// bZ[W
        /// </summary>
        /// <returns>o̓bZ[W</returns>
        public override IEnumerable<string> CreateInformationMessages()
        {
            // The Sonota message goes after all base messages, and Concat evaluates lazily, so the
            // base messages are read when the result is enumerated.
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota });
        }

        #endregion

        #endregion
    }
}
