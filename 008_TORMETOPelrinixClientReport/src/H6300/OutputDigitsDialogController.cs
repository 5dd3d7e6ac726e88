/*
 * Links the digits dialog to this report's one setting, the display digits and width of the
 * Torihikisaki column. CreateDigitsItems copies both values from the condition into a single item
 * at index 0. SetSetting copies them back from the edited items by that same index, so the two
 * methods must agree on TorihikisakiIndex.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>対象帳票で使用する端数処理ダイアログの制御クラス</summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH6300Condition>
    {
        /// <summary>
        /// This key pairs the item yielded by CreateDigitsItems with the lookup in SetSetting.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>コンストラクタ</summary>
        /// <param name="condition">条件</param>
        /// <param name="sysInfo">システム環境</param>
        public OutputDigitsDialogController(BEH6300Condition condition, BESysInfo sysInfo) 
            : base(condition, sysInfo)
        {}

        /// <summary>対象帳票独自の端数処理アイテムの生成</summary>
        /// <returns>生成した端数処理アイテムのリスト</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // 得意先
            var torihikisakiItem = new TorihikisakiDigitsItem(TorihikisakiIndex)
                                       {
                                           Digits = Condition.TorihikisakiDisplayDigits,
                                           Length = Condition.TorihikisakiWidthDigits,
                                       };
            yield return torihikisakiItem;
        }

        /// <summary>端数処理アイテムから条件クラスへ設定</summary>
        /// <param name="items">端数処理アイテム</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and the lookups below throw
            // KeyNotFoundException if no item has index 0.
            var itemsDic = items.ToDictionary(target => target.Index);

            // 得意先
            Condition.TorihikisakiDisplayDigits = itemsDic[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = itemsDic[TorihikisakiIndex].Length;
        }
    }
}
