/*
 * Describes the character-count settings of the ABC rank report to a digits dialog and writes the
 * dialog's results back to the condition. CreateDigitsItems yields the customer name item, then
 * one group holding the product name, product name 2 and kikaku/kataban items. Each item is tagged
 * with a fixed index constant, and SetSetting looks the returned items up by those same indexes.
 * Only the customer item and the product name item carry a Length (width); the other two carry
 * display digits only.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// ABCランク一覧表出力項目文字数設定ダイアログコントローラクラスです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEHP200Condition>
    {
        // インデックス定数
        private const int TorihikisakiIndex = 0;
        /// <summary>
        /// The index values must stay distinct, because SetSetting builds a dictionary keyed on
        /// Index and ToDictionary throws on duplicate keys.
        /// </summary>
        private const int SyohinGroupIndex = 1;
        /// <summary>
        /// The group has its own index (1), which SetSetting never reads; only the member items'
        /// indexes are used there.
        /// </summary>
        private const int SyohinMeiIndex = 2;
        private const int SyohinMei2Index = 3;
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// 出力項目文字数設定クラスのコンストラクタです。
        /// </summary>
        public OutputDigitsDialogController(BEHP200Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        { }

        /// <summary>
        /// 出力項目を作成します
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            #region 得意先名

            // Digits is the number of characters shown and Length the width. Length is stored in
            // TorihikisakiWidthDigits, which the layout editor uses for the ColMei width in
            // customer reports.
            var torihikisakiItem = new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits,
            };

            // An iterator is used, so the items are built from the condition's values at the
            // moment the sequence is enumerated, not when the method is called.
            yield return torihikisakiItem;

            #endregion 得意先名

            #region 商品情報

            //商品情報
            var syohinItemGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);

            //商品名
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = this.Condition.SyohinMeiDisplayDigits,
                Length = this.Condition.SyohinInfoWidthDigits
            };

            //商品名２
            var syohinMei2Item = new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = this.Condition.SyohinMei2DisplayDigits
            };

            //規格／型番
            var katabanItem = new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, true, true)
            {
                Digits = this.Condition.KikakuKatabanDisplayDigits
            };

            // The three product items are added in index order and belong to this one group.
            syohinItemGroup.Items.Add(syohinMeiItem);
            syohinItemGroup.Items.Add(syohinMei2Item);
            syohinItemGroup.Items.Add(katabanItem);
            //文字数比較コントロールのリストを読む込む動作。
            syohinItemGroup.LengthGroups.Add(new List<int>() { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            // The group is the second and last element, so the sequence always has exactly two
            // top-level entries.
            yield return syohinItemGroup;

            #endregion 商品情報
        }

        /// <summary>
        /// 指定された出力項目が使われている箇所に帳票の指示内容を設定する
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // The lookups need indexes 0, 2, 3 and 4 to be present among the items. A missing
            // index throws KeyNotFoundException, and a repeated one makes ToDictionary throw.
            var itemDict = items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = itemDict[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = itemDict[TorihikisakiIndex].Length;
            
            this.Condition.SyohinMeiDisplayDigits = itemDict[SyohinMeiIndex].Digits;
            // The product name width becomes SyohinInfoWidthDigits, the width the layout editor
            // uses for ColMei in product reports.
            this.Condition.SyohinInfoWidthDigits = itemDict[SyohinMeiIndex].Length;

            // Product name 2 and kikaku store only display digits, matching the items built
            // without a Length.
            this.Condition.SyohinMei2DisplayDigits = itemDict[SyohinMei2Index].Digits;

            this.Condition.KikakuKatabanDisplayDigits = itemDict[KikakuKatabanIndex].Digits;
        }
    }
}
