/*
 * Connects a digit-settings dialog to a BEH2400Condition. CreateDigitsItems copies the condition's
 * two Torihikisaki digit values into one dialog item, and SetSetting writes the edited values
 * back. SetSetting finds that item by its Index, so both methods must use the same index constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.PelrinixInterface;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// 出力桁数設定ダイアログのコントローラクラス
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH2400Condition>
    {
        /// <summary>
        /// Index of the only digits item. CreateDigitsItems tags the item with it and SetSetting
        /// looks the item up by it.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputDigitsDialogController(BEH2400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 桁数設定項目を作成する。
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // This is an iterator, so the condition values are read when the caller enumerates the
            // result, not when the method is called.
            TorihikisakiDigitsItem torihikisakiItem = new TorihikisakiDigitsItem(TorihikisakiIndex);
            torihikisakiItem.Digits = Condition.TorihikisakiDisplayDigits;
            torihikisakiItem.Length = Condition.TorihikisakiWidthDigits;
            yield return torihikisakiItem;
        }

        /// <summary>
        /// 桁数設定項目の設定を出力条件に設定する。
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // A duplicate Index makes ToDictionary throw. A list with no item at index 0 makes the
            // lookups below throw KeyNotFoundException.
            var d = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = d[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = d[TorihikisakiIndex].Length;
        }
    }
}
