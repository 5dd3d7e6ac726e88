/*
 * Moves a single trading-partner digit setting between a BEH5400Condition and an output-digits
 * dialog. CreateDigitsItems builds the dialog's item from the condition, and SetSetting writes the
 * edited values back, using index 0 to pair them.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// 出力桁数指定ダイアログ コントローラクラス
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH5400Condition>
    {
        /// <summary>
        /// 取引先桁数指定項目インデックス
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputDigitsDialogController(BEH5400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {

        }

        /// <summary>
        /// ダイアログが使用する桁数指定項目を作成します
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Only one item is yielded, and its index lets SetSetting find it again.
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits,
            };
        }

        /// <summary>
        /// ダイアログに入力された情報を元に検索条件を設定します
        /// </summary>
        /// <param name="items">ダイアログの桁数指定項目コレクション</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an index.
            var itemDictionary = items.ToDictionary(target => target.Index);

            // The indexer throws KeyNotFoundException if no item has index 0.
            Condition.TorihikisakiDisplayDigits = itemDictionary[TorihikisakiIndex].Digits;
            // Length goes back to the width field, mirroring how CreateDigitsItems filled it.
            Condition.TorihikisakiWidthDigits = itemDictionary[TorihikisakiIndex].Length;
        }
    }
}
