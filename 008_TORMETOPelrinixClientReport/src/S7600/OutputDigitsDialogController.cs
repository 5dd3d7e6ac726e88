/*
 * Maps the report condition's display-digit and width-digit settings onto digit-setting items and
 * back again. CreateDigitsItems reads the condition and SysInfo to build a supplier item and a
 * product group that holds three child items. SetSetting writes the edited values back by matching
 * each item's Index against the same constants, so both methods must agree on those numbers.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// <b>仕入明細表</b>のコントローラー。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES7600Condition>
    {
        /// <summary>
        /// Each item's Index is its key when SetSetting looks values up, so these constants must
        /// stay distinct. A duplicate would make ToDictionary throw.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// Index of the group itself; SetSetting reads no value stored under it.
        /// </summary>
        private const int SyohinGroupIndex = 1;
        private const int SyohinMeiIndex = 2;
        private const int SyohinMei2Index = 3;
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// トリガ条件のインスタンスを指定して、
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">トリガ条件。</param>
        /// <param name="sysInfo">システムマスタ情報。</param>
        public OutputDigitsDialogController(BES7600Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 桁設定用の項目を表すenumeratorを生成します。
        /// </summary>
        /// <returns>桁設定用の項目を表すenumerator。</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            var torihikisaki = new TorihikisakiDigitsItem(TorihikisakiIndex);
            torihikisaki.Digits = Condition.TorihikisakiDisplayDigits;
            torihikisaki.Length = Condition.TorihikisakiWidthDigits;
            yield return torihikisaki;

            // Only the supplier item and this group are yielded, so the three product items reach
            // the caller through the group's Items collection.
            var syohin = new SyohinDigitsItemGroup(SyohinGroupIndex);

            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40); 
            syohinMei.Digits = Condition.SyohinMeiDisplayDigits;
            syohinMei.Length = Condition.SyohinMeiWidthDigits;

            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 256, false);
            syohinMei2.Digits = Condition.SyohinMei2DisplayDigits;

            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, false, true);
            kikakuKataban.Digits = Condition.KikakuKatabanDisplayDigits;

            syohin.Items.Add(syohinMei);
            syohin.Items.Add(syohinMei2);
            syohin.Items.Add(kikakuKataban);

            // Only the SyohinMei item is put in a length group. Among the product items, only its
            // Length is read from and written to the condition.
            syohin.LengthGroups.Add(new List<int>() { SyohinMeiIndex });

            yield return syohin;
        }

        /// <summary>
        /// 指定されたitemsに入っているDigitとLength の情報からTriggerの情報を更新します。
        /// </summary>
        /// <param name="items">更新に使用するデータ</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // The sequence must hold the child items with indices 0, 2, 3 and 4. A missing index
            // throws KeyNotFoundException, and a repeated one makes ToDictionary throw
            // ArgumentException.
            var itemDic = items.ToDictionary(target => target.Index);
            Condition.TorihikisakiDisplayDigits = itemDic[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = itemDic[TorihikisakiIndex].Length;
            Condition.SyohinMeiDisplayDigits = itemDic[SyohinMeiIndex].Digits;
            Condition.SyohinMeiWidthDigits = itemDic[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = itemDic[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = itemDic[KikakuKatabanIndex].Digits;
        }

    }
}
