/*
 * Carries one column's digit settings between the H7400 report condition and a digits dialog.
 * CreateDigitsItems copies the condition's display and width digits into a single item, and
 * SetSetting writes the edited items back, matching them by index.
 */
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 桁数出力設定ダイアログコントローラです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BEH7400Condition>
    {
        #region コンストラクタ

        public OutputDigitsDialogController(BEH7400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        { }

        #endregion

        #region フィールド

        /// <summary>
        /// Index given to the one item created and used to find it again in SetSetting.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        #endregion

        #region PelrinixOutputDigitsDialogControllerBaseのメソッドをオーバーライド

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = base.Condition.TorihikisakiDisplayDigits,
                Length = base.Condition.TorihikisakiWidthDigits
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index.
            var orderingDictionary = items.ToDictionary(target => target.Index);

            // The lookup throws if no item has index 0.
            base.Condition.TorihikisakiDisplayDigits = orderingDictionary[TorihikisakiIndex].Digits;
            base.Condition.TorihikisakiWidthDigits = orderingDictionary[TorihikisakiIndex].Length;
        }

        #endregion
    }
}
