/*
 * Builds the list of output-definition items for a dialog from a BESAB00Condition, then copies the
 * edited values back into it. CreateDigitsItems yields a product group holding the product name,
 * product name 2 and spec/model-number items. It adds a warehouse item only when ZaikoKanri is ON,
 * and an other-info item only when LotOption is ON. SetSetting looks up each edited item by its
 * Index, so the index constants link the two methods. The same SysInfo flags decide which entries
 * are read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    /// <summary>
    /// 出力定義コントローラです。
    /// </summary>
    public class OutputDigitsDialogController
        : PelrinixSingleSpaceDigitsDialogControllerBase<BESAB00Condition>
    {
        #region "定数"

        /// <summary>
        /// 商品群の出力定義の一覧処理他の表示順です。
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// 商品名の出力定義の一覧処理他の表示順です。
        /// </summary>
        private const int SyohinMeiIndex = 1;

        /// <summary>
        /// 商品名2の出力定義の一覧処理他の表示順です。
        /// </summary>
        private const int SyohinMei2Index = 2;

        /// <summary>
        /// 規格型番の出力定義の一覧処理他の表示順です。
        /// </summary>
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// 倉庫名の出力定義の一覧処理他の表示順です。
        /// </summary>
        private const int SokoIndex = 4;

        /// <summary>
        /// その他情報の出力定義の一覧処理他の表示順です。
        /// </summary>
        private const int SonotaIndex = 5;

        #endregion
        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="condition">発注入荷集計表条件画面入力内容</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(
            BESAB00Condition condition,
            BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        #endregion
        #region "メソッド"

        /// <summary>
        /// 出力定義のリストを作成します。
        /// </summary>
        /// <returns>出力定義のリスト</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // The group itself carries index 0, which SetSetting never reads; only values of its
            // child items are copied back.
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Among the three child items only this one takes a Length from the condition, and
            // SetSetting reads Length back only for this one.
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256);
            syohinMei.Digits = this.Condition.SyohinMeiDisplayDigits;
            syohinMei.Length = this.Condition.SyohinInfoWidthDigits;

            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true);
            syohinMei2.Digits = this.Condition.SyohinMei2DisplayDigits;

            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true);
            kikakuKataban.Digits = this.Condition.KikakuKatabanDisplayDigits;

            syohinGroup.Items.Add(syohinMei);
            syohinGroup.Items.Add(syohinMei2);
            syohinGroup.Items.Add(kikakuKataban);
            // Registers the three child indexes as one length group; these indexes must match the
            // constants SetSetting uses for lookup.
            syohinGroup.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            // Because this method is an iterator, condition values are read only when the caller
            // enumerates the sequence, not when the method is called.
            yield return syohinGroup;

            if (this.SysInfo.ZaikoKanri == RevOnOffType.ON)
            {
                var soko = new SokoDigitsItem(SokoIndex);
                soko.Digits = this.Condition.SokoDisplayDigits;
                soko.Length = this.Condition.SokoWidthDigits;
                yield return soko;
            }

            if (this.SysInfo.LotOption == OnOffType.ON)
            {
                var sonota = new SonotaDigitsItem(SonotaIndex);
                // Digits is fixed at 0 here, and SetSetting copies back only Length for this item.
                sonota.Digits = 0;
                sonota.Length = this.Condition.SonotaWidthDigits;
                yield return sonota;
            }
        }

        /// <summary>
        /// 入力内容を設定します。
        /// </summary>
        /// <param name="items">出力定義のリスト</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and each indexer below throws
            // KeyNotFoundException if its index is absent, e.g. index 4 missing while ZaikoKanri
            // is ON.
            var dict = items.ToDictionary(target => target.Index);

            this.Condition.SyohinMeiDisplayDigits = dict[SyohinMeiIndex].Digits;
            this.Condition.SyohinInfoWidthDigits = dict[SyohinMeiIndex].Length;
            this.Condition.SyohinMei2DisplayDigits = dict[SyohinMei2Index].Digits;
            this.Condition.KikakuKatabanDisplayDigits = dict[KikakuKatabanIndex].Digits;

            // Mirrors the check in CreateDigitsItems, so the warehouse entry is read only in the
            // case where it was produced.
            if (this.SysInfo.ZaikoKanri == RevOnOffType.ON)
            {
                this.Condition.SokoDisplayDigits = dict[SokoIndex].Digits;
                this.Condition.SokoWidthDigits = dict[SokoIndex].Length;
            }

            if (this.SysInfo.LotOption == OnOffType.ON)
            {
                this.Condition.SonotaWidthDigits = dict[SonotaIndex].Length;
            }
        }

        #endregion
    }
}
