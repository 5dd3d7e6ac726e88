/*
 * Moves print-digit settings between a BES3200Condition and the digits dialog. CreateDigitsItems
 * builds one item per setting from the condition's current values, and SetSetting writes the
 * edited values back. Both methods match items by the integer index constants, so each index must
 * mean the same setting in both places.
 */
namespace TORMETO.Pelrinix.Client.Report.S3200
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.UIParts.Dialogs;

    /// <summary>
    /// 印刷桁数設定ダイアログのコントローラを提供します。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BES3200Condition>
    {
        #region 設定項目の識別

        /// <summary>
        /// 取引先の識別インデックス
        /// </summary>
        private const int TorihikisakiIndex = 0, SyohinGroupIndex = 1, SyohinMeiIndex = 2, SyohinMei2Index = 3, KikakuKatabanIndex = 4;

        #endregion

        /// <summary>
        /// <see cref="OutputDigitsDialogController"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(
            BES3200Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

		/// <summary>
		/// ダイアログの項目群を生成して返します。
		/// </summary>
		/// <returns>ダイアログの項目群</returns>
		public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
		{
			// The method is an iterator, so the items are built lazily and read the condition's
			// values when they are enumerated, not when the method is called.
			yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
			{
				Digits = this.Condition.TorihikisakiDisplayDigits,
				Length = this.Condition.TorihikisakiWidthDigits,
			};

			// The group holds no condition value of its own. Its three children carry the
			// SyohinMei, SyohinMei2 and KikakuKataban settings, and only the SyohinMei child gets
			// a Length.
			yield return new SyohinDigitsItemGroup(SyohinGroupIndex)
			{
				Items =
				{
					new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
					{
						Digits = this.Condition.SyohinMeiDisplayDigits,
						Length = this.Condition.SyohinMeiWidthDigits,
					},
					new SyohinMei2DigitsItem(SyohinMei2Index,
                                             this.SysInfo.SyohinMei2Mei, 256,false)
					{
						Digits =  this.Condition.SyohinMei2DisplayDigits,
					},
                    new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, false, true)
					{
						Digits = this.Condition.KikakuKatabanDisplayDigits,
					},
				},
			};
		}

        /// <summary>
        /// 条件値に印刷桁数設定を反映します。
        /// </summary>
        /// <param name="items">印刷桁数項目群</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Indexes the items by Index. ToDictionary throws on a duplicate index, and each
            // lookup below throws if its index is missing, so the caller must pass the group's
            // children (indexes 2 to 4) as separate items alongside index 0. Index 1, the group,
            // is never read.
            var settings =  items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = settings[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = settings[TorihikisakiIndex].Length;

            this.Condition.SyohinMeiDisplayDigits = settings[SyohinMeiIndex].Digits;
            this.Condition.SyohinMeiWidthDigits = settings[SyohinMeiIndex].Length;

            // Only Digits is written back for these two settings, which matches CreateDigitsItems
            // giving them no Length.
            this.Condition.SyohinMei2DisplayDigits = settings[SyohinMei2Index].Digits;
            this.Condition.KikakuKatabanDisplayDigits = settings[KikakuKatabanIndex].Digits;
        }
    }
}
