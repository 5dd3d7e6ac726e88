/*
 * Drives the output-digits dialog for H5500 with a single item, the Torihikisaki code.
 * CreateDigitsItems builds that item from the condition's display digits and width. SetSetting
 * writes the edited values back to the same two condition fields. Both methods use
 * TorihikisakiIndex (0) as the key that links the dialog item to those fields.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// ダイアログのコントローラを表します。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH5500Condition>
    {
        #region field

        /// <summary>
        /// 得意先コードのインデックスを表します。
        /// </summary>
        private const int TorihikisakiIndex = 0;

        #endregion

        #region constractor

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="condition"> 条件設定エンティティを設定します。 </param>
        /// <param name="sysInfo"> システム情報エンティティを設定します。 </param>
        public OutputDigitsDialogController(BEH5500Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// 出力桁数設定ダイアログに表示する名称を取得します。
        /// </summary>
        /// <returns> 表示する名称のコレクションを返します。 </returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Only one item is yielded; because of yield return, the condition values are read
            // when the sequence is enumerated, not when the method is called.
            var torihikisaki = new TorihikisakiDigitsItem(TorihikisakiIndex);
            torihikisaki.Digits = this.Condition.TorihikisakiDisplayDigits;
            torihikisaki.Length = this.Condition.TorihikisakiWidthDigits;
            yield return torihikisaki;
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Items are keyed by Index; ToDictionary throws if two items share an index, and the
            // lookups below throw if no item has index 0.
            var targets = items.ToDictionary(target => { return target.Index; });

            // Digits and Length go back to the same fields that CreateDigitsItems read, so an
            // unedited round trip leaves the condition as it was.
            this.Condition.TorihikisakiDisplayDigits = targets[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = targets[TorihikisakiIndex].Length;
        }

        #endregion
    }
}
