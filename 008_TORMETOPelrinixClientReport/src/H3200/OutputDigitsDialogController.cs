/*
 * Carries the H3200 report condition's digit settings to an output-digits dialog and writes edited
 * values back. CreateDigitsItems yields a customer item, then a group holding the product name 1,
 * product name 2 and spec/model items, each tagged with an index constant. SetSetting finds the
 * edited items by those same indexes and copies their values into the condition. The index
 * constants are the only link between the two methods, so they must stay unique and match on both
 * sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Collections;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// 売上分析表の桁数出力処理の基底コントローラ
    /// </summary>
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BEH3200Condition>
    {
        /// <summary>取引先の並び順</summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>商品群コードの並び順</summary>
        private const int SyohinGroupIndex = 1;

        /// <summary>商品名1の並び順</summary>
        private const int SyohinMeiIndex = 2;

        /// <summary>商品名2の並び順</summary>
        private const int SyohinMei2Index = 3;

        /// <summary>規格/型番の並び順</summary>
        private const int KikakuKatabanIndex = 4;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">帳票の印刷対象条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BEH3200Condition condition, BESysInfo sysInfo) : base(condition, sysInfo) { }

        /// <summary>
        /// 桁数設定用の入力コントロールを生成する
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
			// 取引先
			yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
			{
				Digits = this.Condition.TorihikisakiDisplayDigits,
				Length = this.Condition.TorihikisakiWidthDigits
			};

            // 商品分類
            SyohinDigitsItemGroup group = new SyohinDigitsItemGroup(SyohinGroupIndex);
			// 商品名1
			group.Items.Add(new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
			{
				Digits = this.Condition.SyohinMeiDisplayDigits,
				Length = this.Condition.SyohinMeiWidthDigits,
			});
			// 商品名2
			group.Items.Add(new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 256, false)
			{
				Digits = this.Condition.SyohinMei2DisplayDigits,
			});
			// 規格/型番
			group.Items.Add(new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, false, true)
			{
				Digits = this.Condition.KikakuKatabanDisplayDigits,
			});
			// The group is yielded only after all three product items are added, so callers
			// receive it complete.
			yield return group;
        }

        /// <summary>
        /// 設定値を保存する
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
			// ToDictionary throws on a duplicate Index, and the lookups below throw if index 0, 2,
			// 3 or 4 is absent, so items must hold each of them exactly once.
			var dict = items.ToDictionary(target => target.Index);

			// The customer and product name 1 items store both display digits and width, as in
			// CreateDigitsItems.
			this.Condition.TorihikisakiDisplayDigits = dict[TorihikisakiIndex].Digits;
			this.Condition.TorihikisakiWidthDigits = dict[TorihikisakiIndex].Length;
			
			this.Condition.SyohinMeiDisplayDigits = dict[SyohinMeiIndex].Digits;
			this.Condition.SyohinMeiWidthDigits = dict[SyohinMeiIndex].Length;

			// Product name 2 and spec/model store only display digits, because CreateDigitsItems
			// sets no Length on those items.
			this.Condition.SyohinMei2DisplayDigits = dict[SyohinMei2Index].Digits;
			
			this.Condition.KikakuKatabanDisplayDigits = dict[KikakuKatabanIndex].Digits;
        }
    }
}
