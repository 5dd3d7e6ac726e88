/*
 * Connects the H4A00 condition to the display-digits dialog. CreateDigitsItems builds a customer
 * item and a product group holding name, name 2 and spec/model items, each seeded from the
 * condition's current digits and widths. SetSetting writes the edited values back into the same
 * condition fields. Both methods rely on the index constants as keys linking each dialog item to
 * its condition fields, so the constants must stay distinct and be used the same way in both
 * methods. CreateDigitsItems is an iterator, so nothing is built until the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    /// <summary>
    /// Condition and SysInfo are reached through the base class set up by the constructor.
    /// </summary>
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BEH4A00Condition>
    {
        //      TorihikisakiIndex   : ここで定数化すると、リソースの追加/修正が楽になる。
        //      SyohinGroupIndex    :
        //      SyohinMeiIndex      :
        //      SyohinMei2Index     :
        //      KikakuKatabanIndex  :
        //-------------------------------------------------------------------
        const int TorihikisakiIndex = 0;
        /// <summary>
        /// SetSetting never looks up this group index; it reads only indexes 0, 2, 3 and 4.
        /// </summary>
        const int SyohinGroupIndex = 1;
        const int SyohinMeiIndex = 2;
        const int SyohinMei2Index = 3;
        const int KikakuKatabanIndex = 4;
        //-------------------------------------------------------------------

        /// <summary>
        /// 「表示桁数、幅文字数指定」ダイアログのコントローラを初期化します。
        /// </summary>
        public OutputDigitsDialogController(BEH4A00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 表示設定ダイアログに、アイテム (<see cref="IPelrinixOutputDigitsItem"/>) を設定します。
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // 1行ごと。
            //-------------------------------------------------------------------
            //  ＜取引先コード＞
            //-------------------------------------------------------------------
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
            //-------------------------------------------------------------------
            //  ＜商品＞
            //-------------------------------------------------------------------
            var group = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // Only this item and the customer item are given a Length, and SetSetting reads Length
            // back for just these two.
            group.Items.Add(new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinMeiWidthDigits
            });

            group.Items.Add(new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 256, false)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            });

            group.Items.Add(new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, false, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            });

            // The group is yielded only after its three children are added, so a consumer always
            // receives it complete.
            yield return group;
        }

        /// <summary>
        /// アイテム (<see cref="PelrinixOutputDigitsItemBase"/>) のコレクションをもとに、
        /// 条件 (<see cref="BEH4A00Condition"/>) の表示桁数にセットします。
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and each lookup below throws
            // KeyNotFoundException when an index is absent. The items must therefore include
            // entries with indexes 0, 2, 3 and 4, while an entry with index 1 is tolerated and
            // ignored.
            var target = items.ToDictionary((o) => o.Index);

            //-------------------------------------------------------------------
            //  ＜取引先＞
            //-------------------------------------------------------------------
            Condition.TorihikisakiDisplayDigits = target[TorihikisakiIndex].Digits;
            // Example: an item with Index 0, Digits 8 and Length 10 sets TorihikisakiDisplayDigits
            // to 8 and TorihikisakiWidthDigits to 10.
            Condition.TorihikisakiWidthDigits = target[TorihikisakiIndex].Length;
            //-------------------------------------------------------------------
            //  ＜品名＞
            //-------------------------------------------------------------------
            Condition.SyohinMeiDisplayDigits = target[SyohinMeiIndex].Digits;
            // The name 2 and spec/model steps below copy only Digits, matching the items that were
            // created without a Length.
            Condition.SyohinMeiWidthDigits = target[SyohinMeiIndex].Length;
            //-------------------------------------------------------------------
            //  ＜品名２＞
            //-------------------------------------------------------------------
            Condition.SyohinMei2DisplayDigits = target[SyohinMei2Index].Digits;
            //-------------------------------------------------------------------
            //  ＜規格型番＞
            //-------------------------------------------------------------------
            Condition.KikakuKatabanDisplayDigits = target[KikakuKatabanIndex].Digits;
        }
    }
}
