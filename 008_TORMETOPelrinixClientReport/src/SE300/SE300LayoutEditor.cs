/*
 * Supports the SE300 report with three types. A layout editor sizes columns and hides cells based
 * on a condition. A digits-dialog controller turns the condition's digit settings into dialog
 * items and writes the results back. An output entity copies a BESE300 row and adds bookmark
 * values plus a list of extra row types. The layout editor and the digits controller share
 * condition fields: SetSetting writes SyohinInfoWidthDigits and TorihikisakiWidthDigits, and those
 * same values later drive the ColHinmei and ColSyukasaki widths in SetColumnDigits. The output
 * entity's AnyRowTypes list is exposed by reference, so callers fill and clear it in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SE300
{
    /// <summary>
    /// SE300の非表示項目を決めるクラス
    /// </summary>
    internal class SE300LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Every width and visibility decision below reads this condition and its SysInfo; it is
        /// fixed for the editor's lifetime.
        /// </summary>
        private readonly BESE300Condition m_Condition;

        /// <summary>
        /// The condition is stored as given, and the width settings and invisible-cell list are
        /// computed from it.
        /// </summary>
        public SE300LayoutEditor(BESE300Condition beCondition)
        {
            m_Condition = beCondition;
        }

        /// <summary>
        /// Sizes ColKanrino from the slip-number setting, then sizes exactly one of ColHinmei or
        /// ColSyukasaki depending on Key2.
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Only Keta6 yields 6; every other DenpyoNoKeta value falls through to 8.
            var kanriKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Keta6 ? 
                                6 :
                                8;

            // Always passes the digit count plus one followed by the digit count. Example: Keta6
            // gives (7, 6); any other setting gives (9, 8).
            editor.SetColumnDigits("ColKanrino", kanriKeta + 1, kanriKeta);

            // Both supplier-side Key2 values size ColHinmei; every other Key2 sizes ColSyukasaki.
            // The unselected column keeps whatever width the layout already has.
            if (m_Condition.Key2 == KomokuID.SiiresakiKey2 ||
               m_Condition.Key2 == KomokuID.KyoukyuusakiKey2)
            {
                if (m_Condition.IsScd)
                {
                    // With the product code shown, the code width plus 2 is added in front of the
                    // name width. Example: SyohinKeta 13 and SyohinInfoWidthDigits 40 give 13 + 2
                    // + 40 = 55.
                    editor.ColumnTypes["ColHinmei"].WidthDigits =
                            m_Condition.SysInfo.SyohinKeta + 2 +
                            m_Condition.SyohinInfoWidthDigits;
                }
                else
                {
                    // Without the product code, the width is the name width alone. With the same
                    // example it is 40.
                    editor.ColumnTypes["ColHinmei"].WidthDigits =
                            m_Condition.SyohinInfoWidthDigits;
                }
            }
            else
            {
                // Example: SyukasakiKeta 6 and TorihikisakiWidthDigits 30 give 6 + 2 + 30 = 38.
                editor.ColumnTypes["ColSyukasaki"].WidthDigits =
                                m_Condition.SysInfo.SyukasakiKeta +  2  +
                                m_Condition.TorihikisakiWidthDigits;
            }

        }

        /// <summary>
        /// レイアウト出力設計で非表示にする罫線とキャプションの名前リスト
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // Starts empty, so when Key1 is set and stock management is not Off, no cell is
            // hidden.
            var invisibleCellList = new List<string>();

            // 1軸タイトル非表示
            if (m_Condition.Key1 == KomokuID.None)
            {
                // This name must match a cell name in the layout design for the hiding to take
                // effect.
                invisibleCellList.Add("Key1Title");
            }

            //　倉庫情報　非表示
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // This is hidden whenever ZaikoKanri is Off, regardless of the Key1 and Key2
                // settings.
                invisibleCellList.Add("SokoTitle"); 
            }

            // The list holds zero, one or two names.
            return invisibleCellList;
        }
    }

    /// <summary>
    /// 科目群別 明細受払表の桁数設定を提供するクラスです。
    /// </summary>
    public class OutputDigitsDialogController :
        PelrinixSingleSpaceDigitsDialogControllerBase<BESE300Condition>
    {
        /// <summary>
        /// These indices are the only link between the items built in CreateDigitsItems and the
        /// lookups in SetSetting. Each must stay unique, because SetSetting keys a dictionary by
        /// Index.
        /// </summary>
        private const int TorihikisakiIndex = 0;
        private const int SyohinGroupIndex = 1;
        private const int SyohinMeiIndex = 2;
        private const int SyohinMei2Index = 3;
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// <see cref="OutputDigitsDialogController"/> クラスの
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="condition">
        /// <see cref="BESE300Condition"/>。
        /// </param>
        /// <param name="sysInfo">
        /// <see cref="BESysInfo"/>。
        /// </param>
        public
        OutputDigitsDialogController(BESE300Condition condition, BESysInfo sysInfo) :
            base(condition, sysInfo) {
        }

        #region 抽象メンバーの実装

        /// <summary>
        /// 桁数設定可能となる出力項目を作成します。
        /// </summary>
        /// <returns>
        /// 出力項目を表す <see cref="IPelrinixOutputDigitsItem"/> を返します。
        /// </returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems() {
            // The iterator runs lazily, so the Condition values are read when the result is
            // enumerated, not when the method is called. It yields two top-level entries: the
            // customer item and the product group.
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex) {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits,
            };
            // SetSetting reads no value under SyohinGroupIndex; it only reads the three items
            // placed inside this group.
            var spaceItemGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Only this item in the group is given a Length, and SetSetting copies that Length
            // into SyohinInfoWidthDigits. The name 2 and spec items carry Digits only.
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256) {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = this.Condition.SyohinInfoWidthDigits,
            };
            var syohinMei2Item = new SyohinMei2DigitsItem(
                SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true) {
                    Digits = Condition.SyohinMei2DisplayDigits,
                };
            var kikakuItem = new KikakuKatabanDigitsItem(
                KikakuKatabanIndex, SysInfo.KikakuMei, true, true) {
                    Digits = Condition.KikakuKatabanDisplayDigits,
                };
            spaceItemGroup.Items.Add(syohinMeiItem);
            spaceItemGroup.Items.Add(syohinMei2Item);
            spaceItemGroup.Items.Add(kikakuItem);
            // Registers the three member indices as one length group. The int casts do nothing
            // because the constants are already int.
            spaceItemGroup.LengthGroups.Add(new List<int>
            {
                (int)SyohinMeiIndex,
                (int)SyohinMei2Index,
                (int)KikakuKatabanIndex
            });
            yield return spaceItemGroup;
        }

        /// <summary>
        /// 設定結果を <see cref="BESE300Condition"/> に反映させます。
        /// </summary>
        /// <param name="items">
        /// 設定対象の <see cref="PelrinixOutputDigitsItemBase" /> の <see cref="IEnumerable{T}" />。
        /// </param>
        public override void
        SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items) {
            // ToDictionary throws on a duplicate Index. A missing index among the four looked up
            // below throws KeyNotFoundException, so the incoming items must include the customer
            // item and all three group members.
            var indexedItems = items.ToDictionary(target => target.Index);
            Condition.TorihikisakiDisplayDigits =
                indexedItems[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits =
                indexedItems[TorihikisakiIndex].Length;
            Condition.SyohinMeiDisplayDigits = indexedItems[SyohinMeiIndex].Digits;
            // This value is the same one SE300LayoutEditor uses for the ColHinmei width, so the
            // dialog's length setting widens the product column.
            Condition.SyohinInfoWidthDigits = indexedItems[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = indexedItems[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = indexedItems[KikakuKatabanIndex].Digits;
        }
        #endregion
    }

    /// <summary>
    /// 明細受払表帳票の帳票出力ドキュメントで
    /// 出力要求を依頼されるクラスです。
    /// </summary>
    public class SE300OutputEntity :
        BESE300,
        IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// Each entity gets its own empty list. Nothing in this class adds to it or clears it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// <see cref="SE300OutputEntity"/> クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="target"> <see cref="BESE300"/>。 </param>
        public SE300OutputEntity(BESE300 target) {
            // Every value the bookmark properties return comes from this copy of the target, made
            // once at construction.
            target.CopyTo(this);
        }

        #region IPelrinixBookMarkOutputDataBase メンバ

        /// <summary>
        /// ブックマークに出力するコードを取得します。
        /// </summary>
        public string BookMarkCode {
            // Returns the copied Key1Code, so bookmarks are keyed by the first axis.
            get { return Key1Code; }
        }

        /// <summary>
        /// ブックマークに出力する名称1を取得します。
        /// </summary>
        public string BookMarkMei1 {
            get { return Key1Mei1; }
        }

        /// <summary>
        /// ブックマークに出力する名称2を取得します。
        /// </summary>
        public string BookMarkMei2 {
            // Always empty; no second name is ever written to the bookmark.
            get { return string.Empty; }
        }

        /// <summary>
        /// 行タイプを設定・取得します。
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// Hands out the same list instance each time, so additions by the caller persist on this
        /// entity.
        /// </summary>
        internal List<string> AnyRowTypes {
            get { return this.m_AnyRowTypes; }
        }
        #endregion
    }
}
