/*
 * Keeps the report condition's trading-partner digit settings and one digits-dialog item in step,
 * in both directions. CreateDigitsItems builds the item from the condition's display digits and
 * frame width, and SetSetting writes the edited values back onto the same condition. The constant
 * index links the two directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>
    /// S6400 
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES6400Condition>
    {

        #region Fields

        /// <summary>
        /// Both CreateDigitsItems and SetSetting use this index to find the same item, so changing
        /// it in one place only would break the round trip.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        #endregion //Fields


        #region Constructor

        /// <summary>
        /// S6400開表示桁数編集コントローラのコンストラクタです。
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="sysInfo">個別のシステム情報</param>
        public OutputDigitsDialogController(BES6400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        #endregion //Constructor

        #region PelrinixDigitsDialogControllerBase Member

        /// <summary>
        /// ダイアログ表示用のアイテムを作成します。
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            TorihikisakiDigitsItem torihiki = new TorihikisakiDigitsItem(TorihikisakiIndex);
            torihiki.Digits = this.Condition.TorihikisakiDisplayDigits;
            torihiki.Length = this.Condition.TorihikisakiWidthDigits;

            // This is an iterator, so the condition values are read when the caller enumerates the
            // result, not when the method is called.
            yield return torihiki;
        }

        /// <summary>
        /// ダイアログの値を設定します
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and the lookup below throws
            // KeyNotFoundException if no item has index 0.
            Dictionary<int, PelrinixOutputDigitsItemBase> itemsMap = items.ToDictionary(target => target.Index);
            this.Condition.TorihikisakiDisplayDigits = itemsMap[TorihikisakiIndex].Digits;  //取引先区分の名称表示桁数
            this.Condition.TorihikisakiWidthDigits = itemsMap[TorihikisakiIndex].Length;    //取引先区分の枠幅（桁数）
        }

        #endregion
    }
}
