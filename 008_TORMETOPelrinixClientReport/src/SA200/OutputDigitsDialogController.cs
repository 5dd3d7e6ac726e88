/*
 * Builds the width and digit settings shown by the customer detail report's digits dialog from the
 * current BESA200Condition, then writes the edited values back into that same condition.
 * CreateDigitsItems yields items lazily. First comes a product group holding the name, name 2 and
 * spec/part-number items. The category item follows. The warehouse item is added only when
 * ZaikoKanri is RevOnOffType.Off, and the other item only when LotOption is On. SetSetting looks
 * items up by Index and checks the same two SysInfo flags, so it reads only the indexes
 * CreateDigitsItems could have produced.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// 顧客明細表の桁数調整ダイアログのロジック
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BESA200Condition>
    {
        #region 定数
        /// <summary>
        /// 商品グループ
        /// </summary>
        private const int SyohinGroupIndex = 0;

        /// <summary>
        /// 商品名
        /// </summary>
        private const int SyohinMeiIndex = 1;

        /// <summary>
        /// 商品名２
        /// </summary>
        private const int SyohinMei2Index = 2;

        /// <summary>
        /// 規格・品番
        /// </summary>
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// 商品区分
        /// </summary>
        private const int SyohinKubunIndex = 4;

        /// <summary>
        /// 倉庫
        /// </summary>
        private const int SokoIndex = 5;

        /// <summary>
        /// その他
        /// </summary>
        private const int SonotaIndex = 6;
        #endregion

        /// <summary>
        /// 出力桁数設定クラスのコンストラクタ
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="sysInfo">システム情報クラス</param>
        public OutputDigitsDialogController(BESA200Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {

        }

        #region PelrinixSingleSpaceDigitsDialogControllerBase実装
        /// <summary>
        /// 桁数設定アイテムを生成する
        /// </summary>
        /// <returns>生成した桁数設定アイテム</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // 商品グループ
            var group = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // The name item is the only member of the group given a Length, and SetSetting stores
            // that Length back as the shared product info width.
            group.Items.Add(
                new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
                {
                    Digits = Condition.SyohinMeiDisplayDigits,
                    Length = Condition.SyohinInfoWidthDigits
                });
            group.Items.Add(
                new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
                {
                    Digits = Condition.SyohinMei2DisplayDigits,
                });
            group.Items.Add(
                new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
                {
                    Digits = Condition.KikakuKatabanDisplayDigits,
                });
            // Indexes 1, 2 and 3 are registered as one length group, tying the three product items
            // together under the single width held by the name item.
            group.LengthGroups.Add(new List<int>() { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            // The group itself carries index 0, which SetSetting never looks up; only its member
            // indexes 1 to 3 are read back.
            yield return group;

            // 商品区分
            var kubun = new SyohinKubunDigitsItem(SyohinKubunIndex)
            {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits
            };
            yield return kubun;

            // 倉庫
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // This item is created under the same ZaikoKanri check that SetSetting uses before
                // reading index 5.
                var soko = new SokoDigitsItem(SokoIndex)
                {
                    Digits = Condition.SokoDisplayDigits,
                    Length = Condition.SokoWidthDigits
                };
                yield return soko;
            }

            // ロットオプション
            if (SysInfo.LotOption == OnOffType.On)
            {
                // Digits is fixed at 0 here, and SetSetting copies back only this item's Length.
                var sonota = new SonotaDigitsItem(SonotaIndex)
                {
                    Digits = 0,
                    Length = Condition.SonotaWidthDigits
                };
                yield return sonota;
            }
        }

        /// <summary>
        /// 印刷条件に桁数の設定を行う
        /// </summary>
        /// <param name="items">出力項目</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // 対象の出力項目をインデックスをキーとしてディクショナリ化
            var dic = items.ToDictionary(target => target.Index);

            // 出力条件に桁数を設定
            // 商品グループ
            Condition.SyohinMeiDisplayDigits = dic[SyohinMeiIndex].Digits;
            // Every lookup throws KeyNotFoundException if items lacks that index, and the
            // ToDictionary above throws on a duplicate Index. Items must therefore carry the same
            // indexes CreateDigitsItems produced.
            Condition.SyohinInfoWidthDigits = dic[SyohinMeiIndex].Length;
            // Name 2 and the spec item store Digits only; their width comes from the name item's
            // Length above.
            Condition.SyohinMei2DisplayDigits = dic[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = dic[KikakuKatabanIndex].Digits;

            // 商品区分
            Condition.SyohinKubunDisplayDigits = dic[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = dic[SyohinKubunIndex].Length;

            // 倉庫
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // This condition must match the one in CreateDigitsItems. If it is true here but
                // no index 5 item was passed, the lookup fails.
                Condition.SokoDisplayDigits = dic[SokoIndex].Digits;
                Condition.SokoWidthDigits = dic[SokoIndex].Length;
            }

            // ロットオプション
            if (SysInfo.LotOption == OnOffType.On)
            {
                // Only Length is stored for this item, since its Digits was created as a fixed 0.
                Condition.SonotaWidthDigits = dic[SonotaIndex].Length;
            }
        }
        #endregion
    }
}
