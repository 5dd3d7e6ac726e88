/*
 * Builds the adjustable columns for the output-digits dialog, seeding each from the
 * BES3300Condition given to the base constructor, and writes the user's edited values back into
 * that same condition. CreateDigitsItems and SetSetting are linked only through the index
 * constants: each item is created under one index and read back by that index, so the two methods
 * must be changed together. Product name, second product name and spec/model number sit inside one
 * group item, while the other columns stand alone.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S3300 {

    /// <summary>
    /// 「桁数を指定して出力」ダイアログのコントローラクラスです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES3300Condition> {

        #region "内部定数"

        /// <summary>
        /// Item indices shared by CreateDigitsItems and SetSetting; they run 0 to 12 and must stay
        /// distinct, because SetSetting builds a dictionary keyed on them.
        /// </summary>
        private const int TorihikisakiIndex = 0;
        private const int SyohinGroupIndex = 1;
        private const int SyohinMeiIndex = 2;
        /// <summary>
        /// Derived from the group index: 1 + 2 = 3 here and 1 + 3 = 4 below, so the three grouped
        /// items take 2, 3 and 4 right after the group at 1.
        /// </summary>
        private const int SyohinMei2Index = SyohinGroupIndex + 2;
        private const int KikakuKatabanIndex = SyohinGroupIndex + 3;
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
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">出力条件。</param>
        public OutputDigitsDialogController(BES3300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo) {
        }

        /// <summary>
        /// 桁数調整する項目を作成して返します。
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems() {

            yield return new TorihikisakiDigitsItem(TorihikisakiIndex) {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };

            // The group item carries index 1 but no digits of its own; SetSetting never reads
            // index 1, only the three items added to it.
            var syohin = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Only this member of the group is given a Length, from SyohinInfoWidthDigits; the
            // other two members get digits alone.
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256) {
                Digits = Condition.SyohinMeiDisplayDigits, Length = Condition.SyohinInfoWidthDigits };
            var syohinMei2Item = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true) {
                Digits = Condition.SyohinMei2DisplayDigits };
            var kikakuKatabanItem = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true) {
                Digits = Condition.KikakuKatabanDisplayDigits };

            syohin.Items.Add(syohinMeiItem);
            syohin.Items.Add(syohinMei2Item);
            syohin.Items.Add(kikakuKatabanItem);
            // Registers indices 2, 3 and 4 as one length group; SetSetting stores a width only
            // from the index-2 item.
            syohin.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            yield return syohin;

            yield return new BumonDigitsItem(BumonIndex) {
                Digits = Condition.BumonDisplayDigits,
                Length = Condition.BumonWidthDigits
            };

            yield return new TantosyaDigitsItem(TantosyaIndex) {
                Digits = Condition.TantosyaDisplayDigits,
                Length = Condition.TantosyaWidthDigits
            };

            yield return new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex) {
                Digits = Condition.TorihikisakiKubunDisplayDigits,
                Length = Condition.TorihikisakiKubunWidthDigits
            };

            yield return new SyohinKubunDigitsItem(SyohinKubunIndex) {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits
            };

            yield return new TekiyoDigitsItem(TekiyoIndex) {
                Digits = Condition.TekiyoDisplayDigits,
                Length = Condition.TekiyoWidthDigits
            };

            // A second spec/model column under key 3, built with the same class as the grouped one
            // but with the last flag false and its own digits and width fields.
            yield return new KikakuKatabanDigitsItem(KikakuKataban2Index, SysInfo.KikakuMei, true, false) {
                Digits = Condition.Key3KikakuKatabanDisplayDigits,
                Length = Condition.Key3KikakuKatabanWidthDigits
            };

            yield return new ProjectDigitsItem(ProjectIndex, SysInfo.ProjectMei) {
                Digits = Condition.ProjectDisplayDigits,
                Length = Condition.ProjectWidthDigits
            };

            // Digits start at 0 rather than from the condition, and SetSetting saves back only
            // this column's width.
            yield return new SonotaDigitsItem(SonotaIndex) {
                Digits = 0,
                Length = Condition.SonotaWidthDigits
            };
        }

        /// <summary>
        /// 桁数調整した結果を条件オブジェクトにセットします。
        /// </summary>
        /// <param name="items">桁数調整した項目。</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items) {

            // ToDictionary throws if two items share an index, and each lookup below throws
            // KeyNotFoundException if an index is absent, so items must hold the grouped items 2,
            // 3 and 4 as well as the top-level ones.
            var dict = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = dict[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dict[TorihikisakiIndex].Length;
            Condition.SyohinMeiDisplayDigits = dict[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = dict[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = dict[SyohinMei2Index].Digits;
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
            Condition.SonotaWidthDigits = dict[SonotaIndex].Length;
        }

        /// <summary>
        /// 画面に表示する情報メッセージを作成して返します。
        /// </summary>
        /// <returns>情報メッセージのコレクション。</returns>
        public override IEnumerable<string> CreateInformationMessages() {
            // Keeps the base messages in their order and appends the Sonota message last.
            return base.CreateInformationMessages()
                .Concat(new[] {InformationMessages.Sonota});
        }
    }
}
