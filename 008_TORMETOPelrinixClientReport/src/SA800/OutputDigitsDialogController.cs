/*
 * Lets the user edit how many characters the report shows for the product name, product name 2 and
 * the spec/model field, and writes the edits back into the same condition object.
 * CreateDigitsItems builds one group with three items seeded from the condition. SetSetting later
 * reads the edited items back by their Index. Both methods depend on the same index constants
 * matching.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    /// <summary>
    /// 表示桁機能の設定ダイアログ
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BESA800Condition>
    {
        /// <summary>
        /// Kept different from the item indices below because SetSetting builds a dictionary keyed
        /// by Index, and a duplicate key would make ToDictionary throw.
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// These indices tag the items when they are created and are the keys used to find them
        /// again in SetSetting, so a changed value must stay unique.
        /// </summary>
        private const int SyohinMeiIndex = 1;
        private const int SyohinMei2Index = 2;
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">表示桁設定を行うBESA800Conditionオブジェクト</param>
        /// <param name="sysInfo">BESysInfoオブジェクト</param>
        public OutputDigitsDialogController(BESA800Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 表示桁機能で使用するコントロールを作成します
        /// </summary>
        /// <returns>表示桁機能で使用するコントロールを含むコレクション</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // The method is an iterator, so this code and the reads of Condition and SysInfo run
            // only when the caller enumerates the result, not when the method is called.
            var group = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // Only this item carries a Length, taken from SyohinInfoWidthDigits; the other two
            // items set Digits alone.
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };
            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            };
            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            };

            group.Items.Add(syohinMei);
            group.Items.Add(syohinMei2);
            group.Items.Add(kikakuKataban);

            group.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            yield return group;
        }

        /// <summary>
        /// 表示桁ダイアログの値をBESAXXXConditionに設定する
        /// </summary>
        /// <param name="items">Control以下で構築されたコントロールのコレクション</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // An item Index that appears twice throws here, and any of the three indices missing
            // from items throws KeyNotFoundException on the lookups below.
            var setting = items.ToDictionary(target => target.Index);

            Condition.SyohinMeiDisplayDigits = setting[SyohinMeiIndex].Digits;
            // Length is read only from the product-name item, mirroring CreateDigitsItems, where
            // only that item received a Length.
            Condition.SyohinInfoWidthDigits = setting[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = setting[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = setting[KikakuKatabanIndex].Digits;
        }
    }
}
