/*
 * Converts the sales summary report's per-column print digits between the condition entity and the
 * digit customization dialog. CreateDigitsItems lazily yields one dialog item per column, each
 * tagged with an index constant and loaded from Condition. SetSetting takes the edited items,
 * looks them up by those same indices and writes Digits and Length back into Condition. The index
 * constants are the only link between the two methods, so a column added to one must use the same
 * constant in the other. CreateInformationMessages adds the extra-columns message after the base
 * class's messages.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// 「売上集計表」帳票の桁数カスタマイズ画面のCSコントローラを表すクラスです。
    /// </summary>
    public class OutputDigitsDialogController :
        PelrinixSingleSpaceDigitsDialogControllerBase<BEH4B00Condition>
    {
        /// <summary>
        /// 得意先桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// 商品グループ桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int SyohinGroupIndex = 1;

        /// <summary>
        /// 商品名桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int SyohinMeiIndex = 2;

        /// <summary>
        /// 商品名2桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int SyohinMei2Index = 3;

        /// <summary>
        /// 企画品番桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// 部門桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int BumonIndex = 5;

        /// <summary>
        /// 担当者桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int TantosyaIndex = 6;

        /// <summary>
        /// 得意先区分桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int TorihikisakiKubunIndex = 7;

        /// <summary>
        /// 商品区分桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int SyohinKubunIndex = 8;

        /// <summary>
        /// 摘要桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int TekiyoIndex = 9;

        /// <summary>
        /// 企画品番2桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int KikakuKataban2Index = 10;

        /// <summary>
        /// 直送先桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int ChokusosakiIndex = 11;

        /// <summary>
        /// プロジェクト桁数入力項目のインデックスを取得します。
        /// </summary>
        private const int ProjectIndex = 12;

        /// <summary>
        /// 「その他項目の印字桁数」入力項目のインデックスを取得します。
        /// </summary>
        private const int SonotaIndex = 13;

        /// <summary>
        ///  OutputDigitsDialogControllerクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">抽出条件を表すビジネスエンティティ。</param>
        /// <param name="sysInfo">システム情報を表すインスタンス。</param>
        public OutputDigitsDialogController(BEH4B00Condition condition,
                            BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 各画面項目の初期化を行います。
        /// </summary>
        /// <returns>項目表示、入力不可設定用の列挙オブジェクト</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem>
            CreateDigitsItems()
        {
            // Because this is an iterator, Condition is read only when the caller enumerates each
            // item, not when the method is called.
            var torihikisaki = new TorihikisakiDigitsItem(TorihikisakiIndex);
            torihikisaki.Digits = Condition.TorihikisakiDisplayDigits;
            torihikisaki.Length = Condition.TorihikisakiWidthDigits;
            yield return torihikisaki;

            // Product name, product name 2 and the planning part number are returned as one group
            // item under index 1 rather than as three separate items.
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // The constructor arguments here and in the next two items are passed through
            // unchanged. Their meaning is set by the item classes.
            var syohinMei = new SyohinMeiDigitsItem(
                SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };
            // Only Digits is loaded here. The width for this column comes from the group's shared
            // length.
            var syohinMei2 = new SyohinMei2DigitsItem(
                SyohinMei2Index, SysInfo.SyohinMei2Mei,
                36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            };
            var kikakuKataban = new KikakuKatabanDigitsItem(
                KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            };
            // The order in which the children are added sets their order inside the group.
            syohinGroup.Items.Add(syohinMei);
            syohinGroup.Items.Add(syohinMei2);
            syohinGroup.Items.Add(kikakuKataban);
            // Listing the three child indices as one length group ties them to the single width
            // that SetSetting stores in SyohinInfoWidthDigits.
            syohinGroup.LengthGroups.Add(
                new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            // The group is yielded only after all of its children and its length group are in
            // place.
            yield return syohinGroup;

            var bumon = new BumonDigitsItem(BumonIndex);
            bumon.Digits = Condition.BumonDisplayDigits;
            bumon.Length = Condition.BumonWidthDigits;
            yield return bumon;

            var tantosya = new TantosyaDigitsItem(TantosyaIndex);
            tantosya.Digits = Condition.TantosyaDisplayDigits;
            tantosya.Length = Condition.TantosyaWidthDigits;
            yield return tantosya;

            var torihikisakiKubun = new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex);
            torihikisakiKubun.Digits = Condition.TorihikisakiKubunDisplayDigits;
            torihikisakiKubun.Length = Condition.TorihikisakiKubunWidthDigits;
            yield return torihikisakiKubun;

            var syohinKubun = new SyohinKubunDigitsItem(SyohinKubunIndex);
            syohinKubun.Digits = Condition.SyohinKubunDisplayDigits;
            syohinKubun.Length = Condition.SyohinKubunWidthDigits;
            yield return syohinKubun;

            var tekiyo = new TekiyoDigitsItem(TekiyoIndex);
            tekiyo.Digits = Condition.TekiyoDisplayDigits;
            tekiyo.Length = Condition.TekiyoWidthDigits;
            yield return tekiyo;

            // This uses the same item class as the grouped part number but with a different index
            // and last flag. It keeps its own Digits and Length, stored in the Key3 condition
            // fields.
            var key3KikakuKataban = new KikakuKatabanDigitsItem(
                KikakuKataban2Index, SysInfo.KikakuMei, true, false);
            key3KikakuKataban.Digits = Condition.Key3KikakuKatabanDisplayDigits;
            key3KikakuKataban.Length = Condition.Key3KikakuKatabanWidthDigits;
            yield return key3KikakuKataban;

            var chokusosaki = new ChokusosakiDigitsItem(ChokusosakiIndex);
            chokusosaki.Digits = Condition.ChokusosakiDisplayDigits;
            chokusosaki.Length = Condition.ChokusosakiWidthDigits;
            yield return chokusosaki;

            var project = new ProjectDigitsItem(ProjectIndex, SysInfo.ProjectMei);
            project.Digits = Condition.ProjectDisplayDigits;
            project.Length = Condition.ProjectWidthDigits;
            yield return project;

            // The extra-columns item has no digit count of its own. Digits is fixed at 0, and only
            // its width is loaded.
            var sonota = new SonotaDigitsItem(SonotaIndex);
            sonota.Digits = 0;
            sonota.Length = Condition.SonotaWidthDigits;
            yield return sonota;
        }

        /// <summary>
        /// 画面の入力内容を抽出条件情報に反映します。
        /// </summary>
        /// <param name="items">入力項目のコレクション</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws ArgumentException if two items share an Index. Every lookup
            // below throws KeyNotFoundException if its index is missing. So items must contain the
            // group's children (indices 2, 3, 4) as separate entries, and index 1, the group
            // itself, is never read.
            var dictionary = items.ToDictionary(target => target.Index);

            // 得意先
            Condition.TorihikisakiDisplayDigits = dictionary[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dictionary[TorihikisakiIndex].Length;

            // 商品名
            Condition.SyohinMeiDisplayDigits = dictionary[SyohinMeiIndex].Digits;
            // Product name's Length is the width for the whole product group. Product name 2 and
            // the part number write back Digits only.
            Condition.SyohinInfoWidthDigits = dictionary[SyohinMeiIndex].Length;

            // 商品名２
            Condition.SyohinMei2DisplayDigits = dictionary[SyohinMei2Index].Digits;

            // 企画品番
            Condition.KikakuKatabanDisplayDigits = dictionary[KikakuKatabanIndex].Digits;

            // 部門
            Condition.BumonDisplayDigits = dictionary[BumonIndex].Digits;
            // Each single column writes its display digits and its width as a pair, from the same
            // item that CreateDigitsItems built with that index.
            Condition.BumonWidthDigits = dictionary[BumonIndex].Length;

            // 担当者
            Condition.TantosyaDisplayDigits = dictionary[TantosyaIndex].Digits;
            Condition.TantosyaWidthDigits = dictionary[TantosyaIndex].Length;

            // 得意先区分
            Condition.TorihikisakiKubunDisplayDigits = dictionary[TorihikisakiKubunIndex].Digits;
            Condition.TorihikisakiKubunWidthDigits = dictionary[TorihikisakiKubunIndex].Length;

            // 商品区分
            Condition.SyohinKubunDisplayDigits = dictionary[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = dictionary[SyohinKubunIndex].Length;

            // 摘要
            Condition.TekiyoDisplayDigits = dictionary[TekiyoIndex].Digits;
            Condition.TekiyoWidthDigits = dictionary[TekiyoIndex].Length;

            // 企画品番２
            Condition.Key3KikakuKatabanDisplayDigits = dictionary[KikakuKataban2Index].Digits;
            // Index 10 goes to the Key3 part number fields, which are separate from the grouped
            // part number at index 4.
            Condition.Key3KikakuKatabanWidthDigits = dictionary[KikakuKataban2Index].Length;

            // 直送先
            Condition.ChokusosakiDisplayDigits = dictionary[ChokusosakiIndex].Digits;
            Condition.ChokusosakiWidthDigits = dictionary[ChokusosakiIndex].Length;

            // プロジェクト
            Condition.ProjectDisplayDigits = dictionary[ProjectIndex].Digits;
            // The project item's Length is written here just like the other single columns. Only
            // its constructor also takes SysInfo.ProjectMei.
            Condition.ProjectWidthDigits = dictionary[ProjectIndex].Length;

            // その他項目を印字する
            Condition.SonotaWidthDigits = dictionary[SonotaIndex].Length;
        }

        /// <summary>
        /// 説明文言を生成する。
        /// </summary>
        /// <returns>説明文言</returns>
        public override IEnumerable<string> CreateInformationMessages()
        {
            // The base messages come first, then the extra-columns message is added once at the
            // end. This matches the extra-columns item that CreateDigitsItems yields last.
            return base.CreateInformationMessages().Concat(new[]
                {
                    InformationMessages.Sonota
                });
        }
    }
}
