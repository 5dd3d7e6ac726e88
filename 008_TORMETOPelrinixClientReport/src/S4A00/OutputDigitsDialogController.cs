/*
 * Builds the output-digit settings shown in a dialog from a BES4A00Condition and writes the edited
 * values back into it. CreateDigitsItems yields two entries: a customer item, and a product group
 * holding three product-field items. Each item gets one of the index constants, and SetSetting
 * looks items up by those same indexes, so the constants link each item to the condition fields it
 * reads and writes. Only the customer and first product-name items carry a Length; the other two
 * carry Digits alone.
 */
namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    using System.Collections.Generic;
    using System.Linq;

    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.UIParts.Dialogs;

    /// <summary>
    /// 出力桁数ダイアログのコントローラを表します。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BES4A00Condition>
    {
        /// <summary>
        /// 得意先インデックス。
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// 商品群インデックス。
        /// </summary>
        private const int SyohinGroupIndex = 1;

        /// <summary>
        /// 商品名インデックス。
        /// </summary>
        private const int SyohinMeiIndex = 2;

        /// <summary>
        /// 商品名２インデックス。
        /// </summary>
        private const int SyohinMei2Index = 3;

        /// <summary>
        /// 規格／型番インデックス。
        /// </summary>
        private const int KikakuKatabanIndex = 4;
		
        /// <summary>
        /// 出力桁数ダイアログのコントローラを初期化します。
        /// </summary>
        /// <param name="condition">出力条件。</param>
        /// <param name="sysInfo">システム情報。</param>
        public OutputDigitsDialogController(BES4A00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 出力桁数設定の項目オブジェクトのリストを生成します。
        /// </summary>
        /// <returns>
        /// 出力桁数設定項目オブジェクトのリスト。
        /// </returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            {
                // Because this is an iterator, the condition is read only when the caller
                // enumerates the result. The extra braces only scope the local i so that each
                // block can reuse the name.
                TorihikisakiDigitsItem i = new TorihikisakiDigitsItem(TorihikisakiIndex);
                i.Digits = this.Condition.TorihikisakiDisplayDigits;
                i.Length = this.Condition.TorihikisakiWidthDigits;
                yield return i;
            }

            {
                // The group's own index is never read by SetSetting, so the group holds no stored
                // value of its own.
                SyohinDigitsItemGroup i = new SyohinDigitsItemGroup(SyohinGroupIndex);
                i.Items.Add(new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40) { Digits = this.Condition.SyohinMeiDisplayDigits, Length = this.Condition.SyohinMeiWidthDigits });

                // Unlike the first name item, only Digits comes from the condition here; Length
                // stays at whatever the item itself holds.
                i.Items.Add(new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 256, false) { Digits = this.Condition.SyohinMei2DisplayDigits });
                i.Items.Add(new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, false, true) { Digits = this.Condition.KikakuKatabanDisplayDigits });
                yield return i;
            }
        }

        /// <summary>
        /// 出力桁数情報を設定します。
        /// </summary>
        /// <param name="items">
        /// 出力桁数に関する情報を持つオブジェクト。<br/>
        /// このオブジェクトの情報は、アプリケーションの設定値として保存されます。
        /// </param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws ArgumentException if two items share an index. Each lookup below
            // throws KeyNotFoundException if its index is absent, so items must include the leaf
            // items with indexes 0, 2, 3 and 4; an item with index 1 is ignored.
            Dictionary<int, PelrinixOutputDigitsItemBase> d = items.ToDictionary(target => target.Index);
            this.Condition.TorihikisakiDisplayDigits = d[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = d[TorihikisakiIndex].Length;

            this.Condition.SyohinMeiDisplayDigits = d[SyohinMeiIndex].Digits;
            this.Condition.SyohinMeiWidthDigits = d[SyohinMeiIndex].Length;

            // Only Digits is stored for these two fields, matching CreateDigitsItems, which never
            // sets their Length.
            this.Condition.SyohinMei2DisplayDigits = d[SyohinMei2Index].Digits;

            this.Condition.KikakuKatabanDisplayDigits = d[KikakuKatabanIndex].Digits;
        }
    }
}
