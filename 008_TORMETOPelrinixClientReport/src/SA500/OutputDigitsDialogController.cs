/*
 * Builds the digit-adjustment items for the SA500 report dialog and writes the user's choices back
 * to the output condition. CreateDigitsItems reads the current digit and width values from
 * Condition and wraps the product name, product name 2 and spec items in one group. SetSetting
 * takes the edited items and copies their values back into the same Condition properties, looking
 * each one up by the index constant it was created with. The two methods must agree on those
 * indices.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using System.Linq;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// M975生産管理 売上分析表(SA500)用桁数調整ダイアログの調整項目コントロラー
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BESA500Condition>
    {
        /// <summary>
        /// 商品グループを使用するときの画面上の桁調整アイテムのインデックス
        /// M750SA500は商品グループの場合商品コード・商品名・商品名2・規格の4つが対象
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// 商品名を使用する場合の画面上の桁調整アイテムのインデックス
        /// </summary>
        private const int SyohinMeiIndex = 1;

        /// <summary>
        /// 商品名2を使用する場合の画面上の桁調整アイテムのインデックス
        /// </summary>
        private const int SyohinMei2Index = 2;

        /// <summary>
        /// 規格を使用する場合の画面上の桁調整アイテムのインデックス
        /// </summary>
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// 新しいインスタンスを生成します
        /// </summary>
        /// <param name="condition">出力条件ビジネスエンティティ</param>
        /// <param name="sysInfo">システム情報ビジネスエンティティ</param>
        public OutputDigitsDialogController(BESA500Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        { }

        /// <summary>
        /// 調整項目リストを作成します。
        /// </summary>
        /// <returns>調整項目リスト</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            //商品グループ
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Only this item receives a Length, taken from SyohinInfoWidthDigits, so SetSetting
            // reads the width back from SyohinMeiIndex alone.
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };
            // Product name 2 takes its caption from SysInfo.SyohinMei2Mei, and its starting digit
            // value is the condition's current setting.
            var syohinMei2Item = new SyohinMei2DigitsItem(SyohinMei2Index,
                SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits,
            };
            //規格
            var kikakuKatabanItem = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            };

            // All three items become children of the single group, so the dialog shows them
            // together instead of as separate top-level items.
            syohinGroup.Items.Add(syohinMeiItem);
            syohinGroup.Items.Add(syohinMei2Item);
            syohinGroup.Items.Add(kikakuKatabanItem);
            // Registers the three child indices as one length group on the group item.
            syohinGroup.LengthGroups.Add(new List<int>() { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            // Because this is an iterator, Condition and SysInfo are read when the caller
            // enumerates the result, not when the method is called.
            yield return syohinGroup;
        }

        /// <summary>
        /// 値を出力条件ビジネスエンティティに戻します
        /// </summary>
        /// <param name="items">商品品番分類桁調整項目コレクション</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Keyed by Index. A repeated index throws when the dictionary is built, and a missing
            // 1, 2 or 3 throws at the lookups below.
            var temp = items.ToDictionary(target => target.Index);

            // The display digits and the shared width both come from the product name item, as set
            // in CreateDigitsItems.
            Condition.SyohinMeiDisplayDigits = temp[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = temp[SyohinMeiIndex].Length;

            //商品名2印刷桁数設定
            Condition.SyohinMei2DisplayDigits = temp[SyohinMei2Index].Digits;

            //規格印刷桁数設定
            Condition.KikakuKatabanDisplayDigits = temp[KikakuKatabanIndex].Digits;
        }
    }
}
