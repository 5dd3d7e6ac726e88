/*
 * Links the S5200 condition to the output-digits dialog for a single supplier entry at index 0.
 * CreateDigitsItems fills that item from the condition's display and width digit values.
 * SetSetting copies the edited Digits and Length back into the same two condition fields.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// S5200出力桁設定ダイアログ用Controllerクラス
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES5200Condition>
    {
        #region フィールド

        /// <summary>
        /// 取引先のIndex
        /// </summary>
        private const int TorihikisakiIndex = 0;

        #endregion

        #region コンストラクタ

        public OutputDigitsDialogController(BES5200Condition condition, BESysInfo sysInfo) : base(condition, sysInfo) { }

        /// <summary>
        /// DigitsItem作成
        /// </summary>
        /// <returns>DigitsItems</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            var item = new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
            yield return item;
        }

        /// <summary>
        /// 設定値
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Items are keyed by Index, so ToDictionary throws if two items share an index.
            var dic = items.ToDictionary(target => target.Index);
            
            // The lookup throws KeyNotFoundException when no returned item has index 0.
            Condition.TorihikisakiDisplayDigits = dic[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dic[TorihikisakiIndex].Length;
        }

        #endregion
    }
}
