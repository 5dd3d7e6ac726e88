/*
 * Adjusts the printed layout of the H2500 product report from one BEH2500Condition captured at
 * construction. SetColumnDigits sizes the code and key columns from the digit counts in the
 * condition's SysInfo. GetInvisibleColumnNames and GetInvisibleCellNames turn the unchecked output
 * items into lists of column and cell names to hide. AdjustItems places the Kikaku_Color_Size and
 * SyohinMei2 body items under the Kikaku caption and sizes them. The condition is only read here,
 * and every name used must match a name in the report design.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// 帳票レイアウト編集（商品）
    /// </summary>
    internal class LayoutEditorH2500Syohin : PelrinixReportLayoutEditor
    {
        //--- フィールド ----
        /// <summary>条件</summary>
        private readonly BEH2500Condition m_Condition;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">条件</param>
        public LayoutEditorH2500Syohin(BEH2500Condition beCondition) 
        {
            this.m_Condition = beCondition;
        }
        
        /// <summary>
        /// 列の表示文字桁数、及び、列幅の桁数を設定する
        /// </summary>
        /// <param name="editor">レイアウトビルダー</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            var edit = editor;

            // 御見積番号
            int denpyoNoKeta = this.m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Ket6 ? 6 : 8;
            // Width is one more than the display digits; a six-digit setting gives 7 and 6, any
            // other setting gives 9 and 8.
            edit.SetColumnDigits("ColMitsumoriNo", denpyoNoKeta + 1, denpyoNoKeta);
            // 部門
            edit.SetColumnDigits("ColBumonCode", this.m_Condition.SysInfo.BumonKeta + 1, this.m_Condition.SysInfo.BumonKeta);
            // 担当
            edit.SetColumnDigits("ColTantosyaCode", this.m_Condition.SysInfo.TantosyaKeta + 1, this.m_Condition.SysInfo.TantosyaKeta);
            // 倉庫
            edit.SetColumnDigits("ColSokoCode", this.m_Condition.SysInfo.SokoKeta + 1, this.m_Condition.SysInfo.SokoKeta);
            // KEY3 - 品名
            if (this.m_Condition.Key2 == KomokuID.Torihikisaki)
            {
                // With Key2 as trading partner, the key column also shows the partner code plus
                // two spaces; e.g. TokuisakiKeta 8 gives 10, so the width is
                // TorihikisakiWidthDigits + 12 and the display is TorihikisakiDisplayDigits + 10.
                int widthSpaceDigits = this.m_Condition.SysInfo.TokuisakiKeta + 2;
                edit.SetColumnDigits("ColKey3",
                    this.m_Condition.TorihikisakiWidthDigits + widthSpaceDigits + 2,
                    this.m_Condition.TorihikisakiDisplayDigits + widthSpaceDigits);
            }
            else
            {
                // Otherwise the product code is added only when IsScd is on; e.g. SyohinKeta 13
                // adds 15, while IsScd off leaves the name digits plus 2 for the width.
                int widthSpaceDigits = this.m_Condition.IsScd ? this.m_Condition.SysInfo.SyohinKeta + 2 : 0;
                edit.SetColumnDigits("ColKey3",
                    this.m_Condition.SyohinMeiWidthDigits + widthSpaceDigits + 2,
                    this.m_Condition.SyohinMeiDisplayDigits + widthSpaceDigits);
            }
        }
        
        /// <summary>
        /// 表示非対象の列名の列挙を取得する
        /// </summary>
        /// <returns>列挙</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each unchecked output item adds the names of the columns that print it; an item
            // checked in the dialog adds nothing.
            var columnNames = new List<string>();

            // Profit columns are hidden for users without this flag whatever their own flags say,
            // mirroring the dialog, where those items depend on the same SysInfo flag.
            var isArariekiUser = this.m_Condition.SysInfo.IsArariekiUser;

            // 決定日
            if (this.m_Condition.IsKeteibi == false)
            {
                columnNames.Add("ColKeteibi");
                columnNames.Add("ColKeteiMark");
            }
            // 部門・担当
            if (this.m_Condition.IsBmnTan == false)
            {
                columnNames.Add("ColBumonCode");
                columnNames.Add("ColTantosyaCode");
            }
            // 単位区分
            if (this.m_Condition.IsTaniKubun == false)
                columnNames.Add("ColTaniKubun");
            // 倉庫
            if (this.m_Condition.IsSoko == false || 
                this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
                columnNames.Add("ColSokoCode");
            // 入数・箱数
            if (this.m_Condition.IsIriHako == false)
            {
                columnNames.Add("ColIrisu");
                columnNames.Add("ColHakosu");
            }
            // 単位
            if (this.m_Condition.IsTani == false)
                columnNames.Add("ColTani");
            // 単位数量
            if (this.m_Condition.IsTaniKubun1SuryoTani == false)
            {
                columnNames.Add("ColTaniKubun1Suryo");
                columnNames.Add("ColTaniKubun1Tani");
            }
            // 税込金額に「*」印
            if (this.m_Condition.IsZeikomiKingakuMark == false)
                columnNames.Add("ColMitsumoriKingakuZeikomiMark");
            // 消費税
            if (this.m_Condition.IsZei == false)
                columnNames.Add("ColSyohiZeiTo");
            // 税率
            if (this.m_Condition.IsZeiRitsu == false)
            {
                columnNames.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                columnNames.Add("ColZeiRitsuMark");
            }
            // 標準価格
            if (this.m_Condition.IsHyo == false)
                columnNames.Add("ColHyojunKakaku");
            // 原価
            if (isArariekiUser == false || this.m_Condition.IsGenka == false)
            {
                // Turning Genka off also hides the tax-included mark column, so
                // ColGenkaZeikomiMark is hidden whenever either Genka or ZeikomiGenkaMark is off.
                columnNames.Add("ColGenka_ZeikomiMark");
                columnNames.Add("ColGenkaZeikomiMark");
            }
            // 税込原価に「*」印
            if (isArariekiUser == false || this.m_Condition.IsZeikomiGenkaMark == false)
                columnNames.Add("ColGenkaZeikomiMark");
            // 原価税率
            if (isArariekiUser == false || this.m_Condition.IsGenkaZeiRitsu == false)
            {
                columnNames.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
                columnNames.Add("ColGenkaZeiRitsuMark");
            }
            // 粗利益
            if (isArariekiUser == false || this.m_Condition.IsArari == false)
                columnNames.Add("ColArarieki");
            // 利益率
            if (isArariekiUser == false || this.m_Condition.IsRitsu == false)
                columnNames.Add("ColRiekiritsu");
            // 売単価
            if (this.m_Condition.IsBaitan == false)
                columnNames.Add("ColBaiTanka");
            // 売価金額
            if (this.m_Condition.IsBaika == false)
                columnNames.Add("ColBaikaKingaku");
            // 商品項目1
            if (this.m_Condition.IsSKomoku1 == false)
                columnNames.Add("ColSyohinKomoku1");
            // 商品項目2
            if (this.m_Condition.IsSKomoku2 == false)
                columnNames.Add("ColSyohinKomoku2");
            // 商品項目3
            if (this.m_Condition.IsSKomoku3 == false)
                columnNames.Add("ColSyohinKomoku3");
            // 売上項目1
            if (this.m_Condition.IsUKomoku1 == false)
                columnNames.Add("ColUriageKomoku1");
            // 売上項目2
            if (this.m_Condition.IsUKomoku2 == false)
                columnNames.Add("ColUriageKomoku2");
            // 売上項目3
            if (this.m_Condition.IsUKomoku3 == false)
                columnNames.Add("ColUriageKomoku3");
            // 備考か、伝票番号２は共通
            if (this.m_Condition.IsBiko == false && this.m_Condition.IsMitNo2 == false)
                columnNames.Add("ColBiko");

            // ColBiko carries both Biko and MitNo2, so it is hidden only when both are off; which
            // of its cells shows is decided in GetInvisibleCellNames.
            return columnNames;
        }
        
        /// <summary>
        /// 表示非対象のセル名の列挙を取得する
        /// </summary>
        /// <returns>セル名の列挙</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var cellNames = new List<string>();

            // KEY1が無しの場合はKEY1の見出しを削除
            if (this.m_Condition.Key1 == KomokuID.Nashi)
                cellNames.Add("Key1Title");
            // 規格・色・サイズ
            if ((this.m_Condition.IsKikaku == false) && (this.m_Condition.IsColor == false) && (this.m_Condition.IsSize == false))
            {
                // The combined Kikaku, color and size cells stay while any one of the three is on.
                cellNames.Add("Kikaku_Color_SizeCaption");
                cellNames.Add("Kikaku_Color_Size");
            }
            // 商品名2
            if (this.m_Condition.IsSyohinMei2 == false)
            {
                cellNames.Add("SyohinMei2Caption");
                cellNames.Add("SyohinMei2");
            }
            // 備考か、伝票番号２は共通
            if (this.m_Condition.IsBiko || this.m_Condition.IsMitNo2)
            {
                // Both on hides nothing; only MitNo2 on hides the Biko caption and cell; only Biko
                // on hides the DenpyoNo2 pair; both off is handled by hiding ColBiko in
                // GetInvisibleColumnNames.
                if (this.m_Condition.IsBiko == false)
                {
                    // 伝票番号２のみ表示
                    cellNames.Add("BikoCaption");
                    cellNames.Add("Biko");
                }
                else if (this.m_Condition.IsMitNo2 == false)
                {
                    cellNames.Add("DenpyoNo2Caption");
                    cellNames.Add("DenpyoNo2");
                }
            }
            return cellNames;
        }
        
        /// <summary>
        /// 表示非対象の行名の列挙を取得する
        /// </summary>
        /// <returns>行名の列挙</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // No rows are hidden for this layout.
            return new List<string>();
        }
        
        /// <summary>
        /// 項目位置の微調整を行う
        /// </summary>
        /// <param name="editor">レイアウトエディタ</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            var edit = editor;

            // 規格・色・サイズの左位置を設定する
            float widthTotal = 0f; // 幅合計

            // 見積日
            widthTotal += edit.GetColumnWidth("ColMitsumoribi");
            // 決定日
            widthTotal += edit.GetColumnWidth("ColKeteibi");
            widthTotal += edit.GetColumnWidth("ColKeteiMark");        
            // 見積番号
            widthTotal += edit.GetColumnWidth("ColMitsumoriNo");
            // 部門コード
            widthTotal += edit.GetColumnWidth("ColBumonCode");
            // 担当者コード
            widthTotal += edit.GetColumnWidth("ColTantosyaCode");
            // 倉庫コード
            widthTotal += edit.GetColumnWidth("ColSokoCode");

            // The sum of the seven leading columns, from ColMitsumoribi to ColSokoCode, is the
            // caption's left offset; Left takes a string, so the sum is converted once and reused
            // for the body items below.
            string kikakuLeft = widthTotal.ToString();    // 規格左位置
            edit.GetHeaderItem("Kikaku_Color_SizeCaption").Left = kikakuLeft;

            // KEY2 が 得意先の場合は得意先幅、それ以外は商品コード表示時に商品コード幅を規格型番の桁数に足したものが桁数となる
            var key3Items = edit.BodyItems.FindAll(item => item.Name == "Kikaku_Color_Size");
            int key3WidthDigits;
            // key3WidthDigits repeats the code prefix SetColumnDigits gives ColKey3, with
            // KikakuKatabanDisplayDigits in place of the name digits.
            if (this.m_Condition.Key2 == KomokuID.Torihikisaki)
                key3WidthDigits = this.m_Condition.SysInfo.TokuisakiKeta + 2 + this.m_Condition.KikakuKatabanDisplayDigits;
            else
                key3WidthDigits = this.m_Condition.IsScd ? this.m_Condition.SysInfo.SyohinKeta + 2 + this.m_Condition.KikakuKatabanDisplayDigits : this.m_Condition.KikakuKatabanDisplayDigits;

            foreach (var key3Item in key3Items)
            {
                // 規格・色・サイズを規格型番の桁数一杯に表示する
                key3Item.DisplayDigits = key3WidthDigits + 2 + 7 + 5;
                // E.g. TokuisakiKeta 8 and KikakuKatabanDisplayDigits 20 give key3WidthDigits 30,
                // display 44 and width 46; with Key2 not trading partner and IsScd off, 20 gives
                // 34 and 36.
                key3Item.WidthDigits = key3WidthDigits + 2 + 7 + 5 + 2;
            }

            string[] gIds = {
                "ColKey3",
                "ColTaniKubun",
                "ColIrisu",
                "ColHakosu",
                "ColSuryo",
                "ColTani",
                "ColTaniKubun1Suryo",
                "ColTaniKubun1Tani",
                "ColTanka",
                "ColMitsumoriKingaku_ZeikomiMark",
                "ColMitsumoriKingakuZeikomiMark",
                "ColZeiRitsu_KeigenZeiRitsuMark",
                "ColZeiRitsuMark",
                "ColSyohiZeiTo",
                "ColHyojunKakaku",
                "ColGenka_ZeikomiMark",
                "ColGenkaZeikomiMark",
                "ColGenkaZeiRitsu_KeigenZeiRitsuMark",
                "ColGenkaZeiRitsuMark",
                "ColArarieki",
                "ColRiekiritsu",
                "ColBaiTanka",
                "ColBaikaKingaku",
                "ColSyohinKomoku1",
                "ColSyohinKomoku2",
                "ColSyohinKomoku3",
                "ColUriageKomoku1",
                "ColUriageKomoku2",
                "ColUriageKomoku3"        
            };

            var syohimei2Items = edit.BodyItems.FindAll(item => item.Name == "SyohinMei2");
            // SyohinMei2 gets the summed width of every listed column from ColKey3 to
            // ColUriageKomoku3, so it spans them on its line; a column added to that span in the
            // design must also be added to gIds.
            string syohimei2w = gIds.Sum(col => edit.GetColumnWidth(col)).ToString();
            foreach (var item in syohimei2Items)
                item.Width = syohimei2w;

            var key3SyohinItems = edit.BodyItems.FindAll(item => item.Name == "Kikaku_Color_Size" || item.Name == "SyohinMei2");
            // Both body items start at kikakuLeft, so they line up with the Kikaku caption.
            if (key3SyohinItems != null)
                key3SyohinItems.ForEach(item => item.Left = kikakuLeft);
        }

    }
}
