/*
 * Builds the output-digit items for the product master report dialog and writes the edited values
 * back to the BESA400Condition. CreateDigitsItems reads the current digits and widths from the
 * condition and yields a product group holding name, name 2 and spec/model number, then a product
 * category item, then a warehouse item when inventory management is ON. SetSetting looks the items
 * up by the same index constants and copies Digits and Length back into the condition, so each
 * index must stay unique and mapped to the same property in both methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
    #region コントローラー

    /// <summary>
    /// 商品品番マスター出力桁設定（lite版専用）のコントローラクラス
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BESA400Condition>
    {
        #region 定数

        /// <summary>
        /// 商品グループ項目のインデックス
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// 商品名項目のインデックス
        /// </summary>
        private const int SyohinMeiIndex = 1;

        /// <summary>
        /// 商品名２項目のインデックス
        /// </summary>
        private const int SyohinMei2Index = 2;

        /// <summary>
        /// 規格型番項目のインデックス
        /// </summary>
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// 商品区分項目のインデックス
        /// </summary>
        private const int SyohinKubunIndex = 4;

        /// <summary>
        /// 倉庫項目のインデックス
        /// </summary>
        private const int SokoIndex = 5;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">各種印刷条件が格納された抽出条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BESA400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }
        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 出力桁数設定項目用のリストを作成します。
        /// </summary>
        /// <returns>作成された出力桁数設定項目用のリスト</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // The group takes index 0 and wraps the three product items; SetSetting reads no value
            // for index 0.
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // 商品名
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex,
                true, 256) { Digits = Condition.SyohinMeiDisplayDigits, Length = Condition.SyohinInfoWidthDigits };

            // 商品名２
            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index,
                SysInfo.SyohinMei2Mei, 36, true) { Digits = Condition.SyohinMei2DisplayDigits };

            // 規格型番
            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex,
                SysInfo.KikakuMei, true, true)
            { Digits = Condition.KikakuKatabanDisplayDigits };

            syohinGroup.Items.Add(syohinMei);
            syohinGroup.Items.Add(syohinMei2);
            syohinGroup.Items.Add(kikakuKataban);
            // The three indexes form one length group. Only the product name item is given a
            // Length (SyohinInfoWidthDigits), and SetSetting reads the shared width back from that
            // item alone.
            syohinGroup.LengthGroups.Add(new List<int>() { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            // Because this is an iterator, the condition values are read only as the caller
            // enumerates, not when the method is called.
            yield return syohinGroup;

            // 商品区分
            var syohinKubun = new SyohinKubunDigitsItem(SyohinKubunIndex)
            { Digits = Condition.SyohinKubunDisplayDigits, Length = Condition.SyohinKubunWidthDigits };
            yield return syohinKubun;

            // 倉庫
            if (Condition.SysInfo.ZaikoKanri == RevOnOffType.ON)
            {
                var souko = new SokoDigitsItem(SokoIndex)
                { Digits = Condition.SokoDisplayDigits, Length = Condition.SokoWidthDigits };
                yield return souko;
            }
        }


        /// <summary>
        /// 出力する文字数を抽出条件に設定します。
        /// </summary>
        /// <param name="items">全項目が格納された出力桁数設定項目用のリスト</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and each lookup below throws
            // KeyNotFoundException if its index is absent.
            var itemDictionay = items.ToDictionary(target => target.Index);

            Condition.SyohinMeiDisplayDigits = itemDictionay[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = itemDictionay[SyohinMeiIndex].Length;

            Condition.SyohinMei2DisplayDigits = itemDictionay[SyohinMei2Index].Digits;

            // Only Digits is stored for name 2 and spec/model number; neither item has a width of
            // its own.
            Condition.KikakuKatabanDisplayDigits = itemDictionay[KikakuKatabanIndex].Digits;

            // Product category keeps its own width, separate from the product group's width.
            Condition.SyohinKubunDisplayDigits = itemDictionay[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = itemDictionay[SyohinKubunIndex].Length;

            // 倉庫
            if (SysInfo.ZaikoKanri == RevOnOffType.ON)
            {
                // The warehouse index is read only when inventory management is ON. When it is
                // OFF, the warehouse values in the condition keep their previous contents.
                Condition.SokoDisplayDigits = itemDictionay[SokoIndex].Digits;
                Condition.SokoWidthDigits = itemDictionay[SokoIndex].Length;
            }
        }

        #endregion
    }

    #endregion
}
