/*
 * Builds the entries for a dialog that sets digit counts from the report condition, then writes
 * the edited values back. CreateDigitsItems yields one group holding three items seeded from
 * Condition and SysInfo. SetSetting later finds the returned items by the same Index constants and
 * copies their Digits, plus Length for the first item, back into Condition.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    public class OutputDigitsDialogController
        : PelrinixDifferSpaceDigitsDialogControllerBase<BES6C00Condition>
    {
        /// <summary>
        /// 商品解説の表示桁数設定グループIndex
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// 商品解説の表示桁数設定Index
        /// </summary>
        private const int SyohinMeiIndex = 1;

        /// <summary>
        /// 商品解説2の表示桁数設定Index
        /// </summary>
        private const int SyohinMei2Index = 2;

        /// <summary>
        /// 規格名称の表示桁数設定Index
        /// </summary>
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">条件設定情報</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BES6C00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 表示桁数を設定するダイアログに表示する項目を生成する
        /// </summary>
        /// <returns>設定する項目一覧</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // The group gets index 0, which SetSetting never looks up; only the three child
            // indices are read back.
            var itemGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Only this item carries Length as well as Digits, and SetSetting copies both back;
            // the other two items round-trip Digits alone.
            itemGroup.Items.Add(new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinMeiWidthDigits
            });
            itemGroup.Items.Add(new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 256, false)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            });
            itemGroup.Items.Add(new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, false, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            });
            // Exactly one group is yielded, so the dialog receives a single entry whose Items hold
            // the three settings.
            yield return itemGroup;
        }

        /// <summary>
        /// 表示桁数を設定するダイアログで設定された表示桁数を条件設定情報に反映する
        /// </summary>
        /// <param name="items">設定された項目</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Keying by Index makes the lookups independent of item order. ToDictionary throws
            // ArgumentException if two items share an Index, and each indexer below throws
            // KeyNotFoundException if index 1, 2 or 3 is absent.
            var itemDictionary = items.ToDictionary(target => target.Index);
            Condition.SyohinMeiDisplayDigits = itemDictionary[SyohinMeiIndex].Digits;
            Condition.SyohinMeiWidthDigits = itemDictionary[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = itemDictionary[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = itemDictionary[KikakuKatabanIndex].Digits;
        }
    }
}
