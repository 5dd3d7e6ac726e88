/*
 * Builds the digit settings for the SA600 output-digits dialog from a BESA600Condition and writes
 * the user's edits back into that same condition. CreateDigitsItems fills one group with the item
 * name, item name 2 and kikaku/kataban entries, taking values from the condition and captions from
 * SysInfo. SetSetting later finds the edited entries by the same index constants, so each entry's
 * Index must stay one of these constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.ClientTemplates.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    /// <summary>
    /// 棚卸調査表（SA600）で使用する出力桁数ダイアログのコントローラーです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BESA600Condition>
    {
        /// <summary>
        /// 対象品目グループの桁区分の格納位置です。
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// 対象品目名称の桁区分の格納位置です。
        /// </summary>
        private const int SyohinMeiIndex = 1;

        /// <summary>
        /// 対象品名2の桁区分の格納位置です。
        /// </summary>
        private const int SyohinMei2Index = 2;

        /// <summary>
        /// 対象企画・型番の桁区分の格納位置です。
        /// </summary>
        private const int KikakuKatabanIndex = 3;

        
        public OutputDigitsDialogController(BESA600Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 出力対象の項目を作ります。
        /// </summary>
        /// <returns>ダイアログに表示する桁区分のコンテナ</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // The group itself takes index 0, which SetSetting never reads; only the three member
            // entries carry values back.
            var syohin = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Only this entry is given Length, and SetSetting reads the shared width back from
            // this entry alone.
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
                                {
                                    Digits = Condition.SyohinMeiDisplayDigits,
                                    Length = Condition.SyohinInfoWidthDigits,
                                };
            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
                                 {
                                     Digits = Condition.SyohinMei2DisplayDigits,
                                 };
            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
                                    {
                                        Digits = Condition.KikakuKatabanDisplayDigits,
                                    };
            syohin.Items.Add(syohinMei);
            syohin.Items.Add(syohinMei2);
            syohin.Items.Add(kikakuKataban);
            // The three member indices are registered together as one length group; the group's
            // own index 0 is not part of it.
            syohin.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            // Because of yield return, the group is built only when the result is enumerated, and
            // again on each enumeration, reading Condition at that time.
            yield return syohin;
        }

        /// <summary>
        /// ダイアログのコンテナの各項目から出力条件に対して出力桁数を設定します。
        /// </summary>
        /// <param name="items">ダイアログのコンテナの項目</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Keys the edited entries by Index; ToDictionary throws if two entries share an index,
            // and each lookup below throws if its index is absent.
            var map = items.ToDictionary(target => target.Index);

            Condition.SyohinMeiDisplayDigits = map[SyohinMeiIndex].Digits;
            Condition.SyohinMei2DisplayDigits = map[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = map[KikakuKatabanIndex].Digits;
            // The width is taken from the item name entry only, the same entry that
            // CreateDigitsItems gave a Length.
            Condition.SyohinInfoWidthDigits = map[SyohinMeiIndex].Length;            
        }
    }
}
