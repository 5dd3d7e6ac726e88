/*
 * Backs the digits dialog for this statement with one input, the supplier code, at index 0.
 * CreateDigitsItems fills that input from the condition's display digits and width. SetSetting
 * writes the edited values back to the same two condition fields, so one pair of values makes a
 * round trip through the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// 支払明細書（実績版）の桁数指定ダイアログのコントローラ
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES7400Condition>
    {
        /// <summary>
        /// 仕入先コードの桁数指定の桁数入力欄アイテムインデックス
        /// </summary>
        const int TorihikisakiIndex = 0;

        /// <summary>
        /// 桁数指定のダイアログコントローラを構築します。
        /// </summary>
        public OutputDigitsDialogController(BES7400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 帳票出力桁数設定ダイアログ表示項目を取得します。
        /// </summary>
        /// <returns>桁数指定ダイアログに表示する桁数入力欄の情報一覧</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Only one item is yielded, carrying the index that SetSetting later looks up.
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
        }

        /// <summary>
        /// 帳票出力桁数の設定値を取得します。
        /// </summary>
        /// <param name="items">入力欄アイテム一覧</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // 仕入先コード部分の桁数
            var itemDictionary = items.ToDictionary(target => target.Index);
            // ToDictionary throws if two items share an Index, and the lookup throws
            // KeyNotFoundException if no item has index 0.
            Condition.TorihikisakiDisplayDigits = itemDictionary[TorihikisakiIndex].Digits;
            // 仕入先コード部分の文字数
            Condition.TorihikisakiWidthDigits = itemDictionary[TorihikisakiIndex].Length;
        }
    }
}
