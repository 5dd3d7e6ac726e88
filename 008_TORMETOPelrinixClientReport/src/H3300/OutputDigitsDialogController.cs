/*
 * Connects BEH3300Condition to the digits dialog. CreateDigitsItems turns the condition's display
 * digits and width digits into dialog items, and SetSetting writes the edited items back into the
 * same condition properties. The two methods are paired through the Index constants: each item is
 * created with one index and read back by that same index, so changing an index means changing
 * both places. The Syohin group holds three items in one length group, and only its SyohinMei item
 * has a Length. The width digits written back are the values LayoutEditorH3300Syohin later adds up
 * for the ColKey3 column.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// 抽出条件画面の桁数指定ダイアログのコントローラクラス
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH3300Condition>
    {
        /// <summary>
        /// 得意先コード
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// 商品グループ
        /// </summary>
        private const int SyohinGroupIndex = 1;

        /// <summary>
        /// 商品名
        /// </summary>
        private const int SyohinMeiIndex = 2;

        /// <summary>
        /// 商品名２
        /// </summary>
        private const int SyohinMei2Index = 3;

        /// <summary>
        /// 規格型番
        /// </summary>
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// 部門
        /// </summary>
        private const int BumonIndex = 5;

        /// <summary>
        /// 担当者
        /// </summary>
        private const int TantosyaIndex = 6;

        /// <summary>
        /// 得意先区分
        /// </summary>        
        private const int TorihikisakiKubunIndex = 7;

        /// <summary>
        /// 商品区分
        /// </summary>
        private const int SyohinKubunIndex = 8;

        /// <summary>
        /// 摘要
        /// </summary>
        private const int TekiyoIndex = 9;

        /// <summary>
        /// 集計３規格型番
        /// </summary>
        private const int KikakuKataban2Index = 10;

        /// <summary>
        /// 直送先
        /// </summary>
        private const int ChokusosakiIndex = 11;

        /// <summary>
        /// プロジェクト
        /// </summary>
        private const int ProjectIndex = 12;

        /// <summary>
        /// その他
        /// </summary>
        private const int SonotaIndex = 13;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">抽出条件クラス</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BEH3300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 出力桁数指定ダイアログのアイテムを生成する
        /// </summary>
        /// <returns>出力桁数指定ダイアログのアイテム</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            //得意先
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits,
            };
            
            //商品グループ
            var group1 = new SyohinDigitsItemGroup(SyohinGroupIndex);
            {
                // This is the only item in the group with a Length. That Length comes from
                // SyohinInfoWidthDigits, which SetColumnDigits uses for the Syohin, SyohinLot and
                // SyohinKigen widths.
                var item = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
                {
                    Digits = Condition.SyohinMeiDisplayDigits,
                    Length = Condition.SyohinInfoWidthDigits,
                };
                group1.Items.Add(item);
            }
            {
                // No Length is set here, so SetSetting reads back only Digits for SyohinMei2Index.
                // The caption comes from SysInfo.SyohinMei2Mei.
                var item = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
                {
                    Digits = Condition.SyohinMei2DisplayDigits,
                };
                group1.Items.Add(item);
            }
            {
                // This is the same KikakuKatabanDigitsItem type as the Key3 item further down. The
                // two are told apart by their index and by the last constructor argument, which is
                // true here and false there.
                var item = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
                {
                    Digits = Condition.KikakuKatabanDisplayDigits,
                };
                group1.Items.Add(item);
            }
            // This ties the three indexes into one length group. SetSetting looks these three
            // indexes up directly, so the items passed to it must include the inner items and not
            // just the group.
            group1.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            // The group carries SyohinGroupIndex, which SetSetting never reads.
            yield return group1;
            //部門
            yield return new BumonDigitsItem(BumonIndex)
            {
                Digits = Condition.BumonDisplayDigits,
                Length = Condition.BumonWidthDigits,
            };

            //担当者
            yield return new TantosyaDigitsItem(TantosyaIndex)
            {
                Digits = Condition.TantosyaDisplayDigits,
                Length = Condition.TantosyaWidthDigits,
            };

            //得意先区分
            yield return new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex)
            {
                Digits = Condition.TorihikisakiKubunDisplayDigits,
                Length = Condition.TorihikisakiKubunWidthDigits,
            };

            //商品区分
            yield return new SyohinKubunDigitsItem(SyohinKubunIndex)
            {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits,
            };

            //摘要
            yield return new TekiyoDigitsItem(TekiyoIndex)
            {
                Digits = Condition.TekiyoDisplayDigits,
                Length = Condition.TekiyoWidthDigits,
            };

            //集計３規格型番
            yield return new KikakuKatabanDigitsItem(KikakuKataban2Index, SysInfo.KikakuMei, true, false)
            {
                Digits = Condition.Key3KikakuKatabanDisplayDigits,
                Length = Condition.Key3KikakuKatabanWidthDigits,
            };

            //直送先
            yield return new ChokusosakiDigitsItem(ChokusosakiIndex)
            {
                Digits = Condition.ChokusosakiDisplayDigits,
                Length = Condition.ChokusosakiWidthDigits,
            };

            //プロジェクト
            yield return new ProjectDigitsItem(ProjectIndex, SysInfo.ProjectMei)
            {
                Digits = Condition.ProjectDisplayDigits,
                Length = Condition.ProjectWidthDigits,
            };

            //その他
            yield return new SonotaDigitsItem(SonotaIndex)
            {
                Digits = 0,
                Length = Condition.SonotaWidthDigits,
            };
        }

        /// <summary>
        /// 出力桁数指定ダイアログの入力値をSettingクラスにセットする
        /// </summary>
        /// <param name="items">出力桁数指定ダイアログのアイテム</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws ArgumentException on duplicate Index values, and each lookup
            // below throws KeyNotFoundException when an index is missing. The items must therefore
            // contain every index read here, each exactly once.
            var itemDictionary = items.ToDictionary(target => target.Index);

            //得意先
            Condition.TorihikisakiDisplayDigits = itemDictionary[TorihikisakiIndex].Digits;
            // Digits and Length are copied back in the same pairs that CreateDigitsItems set from
            // the condition.
            Condition.TorihikisakiWidthDigits = itemDictionary[TorihikisakiIndex].Length;

            //商品グループ
            Condition.SyohinMeiDisplayDigits = itemDictionary[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = itemDictionary[SyohinMeiIndex].Length;

            // Only Digits is read for SyohinMei2 and KikakuKataban, because those items were
            // created without a Length.
            Condition.SyohinMei2DisplayDigits = itemDictionary[SyohinMei2Index].Digits;

            Condition.KikakuKatabanDisplayDigits = itemDictionary[KikakuKatabanIndex].Digits;
            
            //部門
            Condition.BumonDisplayDigits = itemDictionary[BumonIndex].Digits;
            // BumonWidthDigits is used by SetColumnDigits for both the Bumon case and the
            // BumonKaiso case.
            Condition.BumonWidthDigits = itemDictionary[BumonIndex].Length;

            //担当者
            Condition.TantosyaDisplayDigits = itemDictionary[TantosyaIndex].Digits;
            Condition.TantosyaWidthDigits = itemDictionary[TantosyaIndex].Length;

            //得意先区分
            Condition.TorihikisakiKubunDisplayDigits = itemDictionary[TorihikisakiKubunIndex].Digits;
            Condition.TorihikisakiKubunWidthDigits = itemDictionary[TorihikisakiKubunIndex].Length;

            //商品区分
            Condition.SyohinKubunDisplayDigits = itemDictionary[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = itemDictionary[SyohinKubunIndex].Length;

            //摘要
            Condition.TekiyoDisplayDigits = itemDictionary[TekiyoIndex].Digits;
            Condition.TekiyoWidthDigits = itemDictionary[TekiyoIndex].Length;

            //集計３規格型番
            Condition.Key3KikakuKatabanDisplayDigits = itemDictionary[KikakuKataban2Index].Digits;
            // This width feeds the ColKey3 width, plus 2, when Key3 is KikakuKataban.
            Condition.Key3KikakuKatabanWidthDigits = itemDictionary[KikakuKataban2Index].Length;

            //直送先
            Condition.ChokusosakiDisplayDigits = itemDictionary[ChokusosakiIndex].Digits;
            Condition.ChokusosakiWidthDigits = itemDictionary[ChokusosakiIndex].Length;

            //プロジェクト
            Condition.ProjectDisplayDigits = itemDictionary[ProjectIndex].Digits;
            // SetColumnDigits adds ProjectWidthDigits to the fixed value 18.
            Condition.ProjectWidthDigits = itemDictionary[ProjectIndex].Length;

            //その他
            Condition.SonotaWidthDigits = itemDictionary[SonotaIndex].Length;
        }

        /// <summary>
        /// 情報メッセージを生成する
        /// </summary>
        /// <returns>情報メッセージ</returns>
        public override IEnumerable<string> CreateInformationMessages()
        {
            // Appends InformationMessages.Sonota after the base messages, keeping their order. The
            // Sonota item itself is created with Digits 0, and only its Length is written back to
            // the condition.
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota});
        }
    }
}
