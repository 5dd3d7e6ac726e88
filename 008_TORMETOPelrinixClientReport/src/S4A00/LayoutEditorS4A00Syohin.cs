/*
 * Tunes a report layout for goods output from the BES4A00Condition passed to the constructor, by
 * overriding hooks of the base layout editor. SetColumnDigits sizes the code and key columns from
 * the system digit settings. GetInvisibleColumnNames and GetInvisibleCellNames turn the
 * condition's display flags into lists of names to hide. AdjustItems lines up the spec/colour/size
 * and second product-name cells under the detail columns, taking their left edge and width from
 * the widths of those columns.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// 商品出力-レイアウトエディタクラス
    /// </summary>
    internal class LayoutEditorS4A00Syohin : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Every override reads this condition and its SysInfo; the constructor stores it
        /// unchecked, so a null condition fails with a NullReferenceException at the first member
        /// access.
        /// </summary>
        private BES4A00Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition"></param>
        public LayoutEditorS4A00Syohin(BES4A00Condition condition)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 列の桁数を設定します。
        /// </summary>
        /// <param name="editor">レイアウトエディタ</param>
        /// <remarks>
        /// 列の桁数を変更する場合、オーバーライドしてください。
        /// ただし、表示桁数と、印刷時の文字数が合わなくなる点はご注意ください。
        /// </remarks>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // 部門コード
            editor.SetColumnDigits("ColBumonCode",
                                   m_Condition.SysInfo.BumonKeta + 1,
                                   m_Condition.SysInfo.BumonKeta);
            // 担当者コード
            editor.SetColumnDigits("ColTantosyaCode",
                                   m_Condition.SysInfo.TantosyaKeta + 1,
                                   m_Condition.SysInfo.TantosyaKeta);

            // 伝票番号
            int denpyoKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Type6Keta ? 6 : 8;
            // As with the other code columns, the width is one more than the displayed digits:
            // Type6Keta gives width 7 and display 6, and any other type gives 9 and 8.
            editor.SetColumnDigits("ColDenpyoNo", denpyoKeta + 1, denpyoKeta);

            // 倉庫コード
            editor.SetColumnDigits("ColSokoCode",
                                   m_Condition.SysInfo.SokoKeta + 1,
                                   m_Condition.SysInfo.SokoKeta);
            // ロットNo
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);

            // コード・名称
            int rate = 0;
            // When the second key is one of these three name kinds, ColKey3 is sized from the
            // supplier digits; with ShireKeta 5, rate is 7, width is TorihikisakiWidthDigits + 9
            // and display is TorihikisakiDisplayDigits + 7.
            if (m_Condition.Key2 == KomokuID.SyohinNameKBN ||
                m_Condition.Key2 == KomokuID.RuiNameKBN ||
                m_Condition.Key2 == KomokuID.TBYNameKBN)
            {
                rate = m_Condition.SysInfo.ShireKeta + 2;
                editor.SetColumnDigits("ColKey3",
                                       m_Condition.TorihikisakiWidthDigits + rate + 2,
                                       m_Condition.TorihikisakiDisplayDigits + rate);
            }
            else
            {
                // Otherwise ColKey3 uses the product-name digits, and adds room for the product
                // code only when IsScd is set; with IsScd false, rate is 0 and width is
                // SyohinMeiWidthDigits + 2.
                rate = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
                editor.SetColumnDigits("ColKey3",
                                       m_Condition.SyohinMeiWidthDigits + rate + 2,
                                       m_Condition.SyohinMeiDisplayDigits + rate);
            }
        }

        /// <summary>
        /// 表示しない列の名前を返します。
        /// </summary>
        /// <remarks>
        /// 表示しない列が無い場合は、必ず longEmptyを返すように
        /// 実装してください。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each flag that is off adds its column names; when every flag is on, the list comes
            // back empty.
            List<string> invisibleList = new List<string>();

            // 電区
            if (!m_Condition.IsDenku)
            {
                invisibleList.Add("ColDenku");
            }
            // 注文番号
            if (!m_Condition.IsChumonNo)
            {
                invisibleList.Add("ColChumonNo");
            }
            // 部門担当
            if (!m_Condition.IsBumonTanto)
            {
                invisibleList.Add("ColBumonCode");
                invisibleList.Add("ColTantosyaCode");
            }
            // 倉庫コード
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.RevOn)
            {
                invisibleList.Add("ColSokoCode");
            }
            // 単位区分
            if (!m_Condition.IsTaniKubun)
            {
                invisibleList.Add("ColTaniKubun");
            }
            // ﾛｯﾄNo
            if (m_Condition.SysInfo.LotOption == OnOffType.Off ||
                !m_Condition.IsLotNo)
            {

               invisibleList.Add("ColLotNo");
            }
            // ﾛｯﾄ有効期限
            if (m_Condition.SysInfo.LotOption == OnOffType.Off ||
                !m_Condition.IsLotYukoKigen)
            {
                invisibleList.Add("ColLotLimit");
            }
            // 入数/箱数
            if (!m_Condition.IsIriHako)
            {
                invisibleList.Add("ColIrisu");
                invisibleList.Add("ColHakosu");
            }
            // 単位
            if (!m_Condition.IsTani)
            {
                invisibleList.Add("ColTani");
            }
            // 単位区分1
            if (!m_Condition.IsTaniKubun1SuryoTani)
            {
                invisibleList.Add("ColTaniKubun1Suryo");
                invisibleList.Add("ColTaniKubun1Tani");
            }
            // 金額表示
            if (!m_Condition.IsZeikomiKingakuMark)
            {
                // Only the mark column is hidden here; ColShireKingaku_ZeikomiMark, the amount
                // column listed in AdjustItems, is not named in this method.
                invisibleList.Add("ColShireKingakuZeikomiMark");
            }
            // 消費税率
            if (!m_Condition.IsZeiRitsu)
            {
                invisibleList.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                invisibleList.Add("ColZeiRitsuMark");
            }
            // 消費税合計
            if (!m_Condition.IsSyohizei)
            {
                invisibleList.Add("ColSyohizeiTo");
            }
            // 商品項目
            if (!m_Condition.IsSyohinKomoku1)
            {
                invisibleList.Add("ColSyohinKomoku1");
            }
            if (!m_Condition.IsSyohinKomoku2)
            {
                invisibleList.Add("ColSyohinKomoku2");
            }
            if (!m_Condition.IsSyohinKomoku3)
            {
                invisibleList.Add("ColSyohinKomoku3");
            }
            // 仕入項目
            if (!m_Condition.IsShireKomoku1)
            {
                invisibleList.Add("ColShireKomoku1");
            }
            if (!m_Condition.IsShireKomoku2)
            {
                invisibleList.Add("ColShireKomoku2");
            }
            if (!m_Condition.IsShireKomoku3)
            {
                invisibleList.Add("ColShireKomoku3");
            }
            // 備考
            if (!m_Condition.IsBiko && !m_Condition.IsShireNo2)
            {
                invisibleList.Add("ColBiko");
            }

            return invisibleList;
        }

        /// <summary>
        /// 表示しないセルの名前を返します。
        /// </summary>
        /// <remarks>
        /// 表示しないセルが無い場合は、必ず longEmptyを返すように
        /// 実装してください。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> invisibleList = new List<string>();

            // A first key of Non hides only its title cell.
            if (m_Condition.Key1 == KomokuID.Non)
            {
                invisibleList.Add("Key1Title");
            }

            // 企画・色・サイズ
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize)
            {
                invisibleList.Add("Kikaku_Color_SizeCaption");
                invisibleList.Add("Kikaku_Color_Size");
            }
            // 商品名2
            if (!m_Condition.IsSyohinMei2)
            {
                invisibleList.Add("SyohinMei2");
            }

            // When both remark and second number are on, nothing is hidden; when only one is on,
            // the other's caption and value are hidden; when both are off, no cell is added,
            // because ColBiko is already in the invisible column list.
            if (m_Condition.IsBiko || m_Condition.IsShireNo2)
            {
                if (!m_Condition.IsBiko)
                {
                    invisibleList.Add("BikoCaption");
                    invisibleList.Add("Biko");
                }
                else if (!m_Condition.IsShireNo2)
                {
                    invisibleList.Add("DenpyoNo2Caption");
                    invisibleList.Add("DenpyoNo2");
                }
            }

            return invisibleList;
        }

        /// <summary>
        /// レイアウトエディタの調整を行ないます。
        /// </summary>
        /// <param name="editor"></param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // 列の幅を調整
            float kikakuLeft = editor.GetColumnWidth("ColDenku");
            kikakuLeft += editor.GetColumnWidth("ColShirebi");
            kikakuLeft += editor.GetColumnWidth("ColDenpyoNo");
            kikakuLeft += editor.GetColumnWidth("ColChumonNo");
            kikakuLeft += editor.GetColumnWidth("ColBumonCode");
            kikakuLeft += editor.GetColumnWidth("ColTantosyaCode");
            kikakuLeft += editor.GetColumnWidth("ColSokoCode");
            kikakuLeft += editor.GetColumnWidth("ColKu");

            // The float is turned into text because the Left and Width properties of layout items
            // are strings; ToString uses the current culture's number format.
            var kikakuLeftText = kikakuLeft.ToString();
            // The header caption is looked up with the builder's own GetHeaderItem by name only,
            // not with the private helper that also matches a row type.
            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = kikakuLeftText;

            // Each of these four lookups throws an InvalidOperationException if no body item has
            // that name and row type.
            GetBodyItem(editor, "Kikaku_Color_Size", "RowDefault_Kikaku").Left = kikakuLeftText;
            GetBodyItem(editor, "Kikaku_Color_Size", "RowDefault_Kikaku2").Left = kikakuLeftText;
            GetBodyItem(editor, "SyohinMei2", "RowDefault_SyohinMei2").Left = kikakuLeftText;
            GetBodyItem(editor, "SyohinMei2", "RowDefault_SyohinMei2_2").Left = kikakuLeftText;

            // These columns make up the detail area from the key column to the last purchase item,
            // and the sum of their widths becomes the width of the spanning cells.
            var width = new List<string>() {
                "ColKey3",
                "ColTaniKubun",
                "ColIrisu",
                "ColHakosu",
                "ColSuryo",
                "ColTani",
                "ColTaniKubun1Suryo",
                "ColTaniKubun1Tani",
                "ColTanka",
                "ColShireKingaku_ZeikomiMark",
                "ColShireKingakuZeikomiMark",
                "ColZeiRitsu_KeigenZeiRitsuMark",
                "ColZeiRitsuMark",
                "ColSyohizeiTo",
                "ColSyohinKomoku1",
                "ColSyohinKomoku2",
                "ColSyohinKomoku3",
                "ColShireKomoku1",
                "ColShireKomoku2",
                "ColShireKomoku3"};

            var kikakuWidth = width.Sum(col => editor.GetColumnWidth(col)).ToString();
            // The width goes on every body item of this name, whatever its row type.
            foreach (var item in editor.BodyItems.FindAll(item => item.Name == "Kikaku_Color_Size"))
            {
                item.Width = kikakuWidth;
            }
            // The second product-name cells get the same width, so they span exactly the same
            // columns as the spec/colour/size cells.
            foreach (var item in editor.BodyItems.FindAll(item => item.Name == "SyohinMei2"))
            {
                item.Width = kikakuWidth;
            }

            // Left is set again on every matching item, which also covers items in row types other
            // than the four set above.
            var kikakuItems = editor.BodyItems.FindAll(item => item.Name == "Kikaku_Color_Size" || item.Name == "SyohinMei2");
            if (kikakuItems != null)
            {
                kikakuItems.ForEach(item =>
                {
                    item.Left = kikakuLeftText;
                });
            }
        }

        /// <summary>
        /// Returns the first body item matching both name and row type; Enumerable.First throws if
        /// there is none, so a missing item in the layout stops AdjustItems.
        /// </summary>
        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            return editor.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// Same lookup for header items, matching both the name and the row type.
        /// </summary>
        private OutputItem GetHeaderItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            return editor.HeaderItems.First(item => item.Name == itemName && item.RowType == rowType);
        }
    }
}
