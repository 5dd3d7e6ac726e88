/*
 * Feeds the digits dialog one customer row at index 0, filled from the condition's display-digit
 * and width values, and SetSetting writes the user's edits for that same index back onto the
 * condition. TorihikisakiIndex ties the item created here to the item read back.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// 表示桁数選択ダイアログのロジック
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH6F00Condition>
    {
        #region 定数

        /// <summary>取引先の明細インデックスです。</summary>
        private const int TorihikisakiIndex = 0;

        #endregion 定数

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">対象の抽出条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BEH6F00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// 明細定義を生成する。
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            //決済日順／得意先順:得意先
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits
            };
        }

        /// <summary>
        /// ダイアログで選択した値を、抽出条件に保存する。
        /// </summary>
        /// <param name="items">明細一覧</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Single requires exactly one item with index 0; if there is none, or more than one,
            // it throws InvalidOperationException before the condition is changed.
            var item = items.Single(_item => _item.Index == TorihikisakiIndex);
            // Digits and Length go back into the same two condition fields that CreateDigitsItems
            // read, so the dialog round-trips them unchanged unless the user edits them.
            Condition.TorihikisakiDisplayDigits = item.Digits;
            Condition.TorihikisakiWidthDigits = item.Length;
        }

        #endregion Methods
    }
}
