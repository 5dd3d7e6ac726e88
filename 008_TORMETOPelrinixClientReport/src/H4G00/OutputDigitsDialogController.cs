/*
 * Builds the digit-setting items shown in the output-digits dialog from the current condition, and
 * writes the user's edits back onto that condition. Each item gets a fixed index, and SetSetting
 * finds edited values by those same indexes, so both methods must agree on them. The product items
 * are nested in a group item. SetSetting never reads the group's own index, so the items passed
 * back must include the product items themselves.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    /// <summary>
    /// 桁数指定ダイアログのコントローラ
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH4G00Condition>
    {
        /// <summary> 得意先項目のインデックス </summary>
        private const int TorihikisakiIndex = 0;
        /// <summary> 商品項目のインデックス </summary>
        private const int SyohinGroupIndex = 1;
        /// <summary> 商品名のインデックス </summary>
        private const int SyohinMeiIndex = 2;
        /// <summary> 商品名2のインデックス </summary>
        private const int SyohinMei2Index = 3;
        /// <summary> 規格型番のインデックス </summary>
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// 出力桁数画面のコンストラクタ
        /// </summary>
        public OutputDigitsDialogController(BEH4G00Condition condition, BESysInfo sysInfo) : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 桁数指定アイテム群を作成する。
        /// </summary>
        /// <returns>IPelrinixOutputDigitsItemのコレクション</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // 得意先
            var torihikisakiItem = new TorihikisakiDigitsItem(TorihikisakiIndex){
                Digits = Condition.TorihikisakiDisplayDigits, 
                Length = Condition.TorihikisakiWidthDigits};
            // Because this is an iterator, Condition is read when the caller enumerates the
            // result, not when CreateDigitsItems is called.
            yield return torihikisakiItem;

            // 商品/規格型番
            var syohinGroupItem = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // The name item is the only product item given a Length; SetSetting saves that Length
            // as SyohinInfoWidthDigits.
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256){
                Digits = Condition.SyohinMeiDisplayDigits, 
                Length = Condition.SyohinInfoWidthDigits};

            // This item's caption comes from SysInfo.SyohinMei2Mei. Only Digits is set here, and
            // only Digits is saved back.
            var syohinMei2Item = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true){
                Digits = Condition.SyohinMei2DisplayDigits};

            var kikakuKatabanItem = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true){
                Digits = Condition.KikakuKatabanDisplayDigits};

            // The order of adding decides the order of the items within the group.
            syohinGroupItem.Items.Add(syohinMeiItem);
            syohinGroupItem.Items.Add(syohinMei2Item);
            syohinGroupItem.Items.Add(kikakuKatabanItem);

            // Registers indexes 2, 3 and 4 together as one length group of the group item.
            syohinGroupItem.LengthGroups.Add(
                new List<int>{SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex});

            yield return syohinGroupItem;
        }

        /// <summary>
        /// 条件へ桁数情報を設定する。
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws ArgumentException if two items share an Index. A lookup below
            // throws KeyNotFoundException if index 0, 2, 3 or 4 is absent.
            var itemsDictionary = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = itemsDictionary[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = itemsDictionary[TorihikisakiIndex].Length;
            // 商品
            Condition.SyohinMeiDisplayDigits = itemsDictionary[SyohinMeiIndex].Digits;
            // Only the name item's Length is stored; no Length is saved for the name-2 and
            // standard/model-number items.
            Condition.SyohinInfoWidthDigits = itemsDictionary[SyohinMeiIndex].Length;
            // 商品名2
            Condition.SyohinMei2DisplayDigits = itemsDictionary[SyohinMei2Index].Digits;
            // 規格型番
            Condition.KikakuKatabanDisplayDigits = itemsDictionary[KikakuKatabanIndex].Digits;
        }
    }
}
