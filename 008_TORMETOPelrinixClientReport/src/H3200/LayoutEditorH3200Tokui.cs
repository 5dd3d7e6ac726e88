/*
 * Tailors a customer-grouped report layout from the BEH3200Condition kept by the constructor. It
 * sets column character counts, names the hidden columns and cells, and stretches wide cells
 * across the detail columns. The third key column always uses product-name sizing here. The
 * remarks column depends on IsBiko alone, and there are no second slip-number cells. AdjustItems
 * also places every DenpyoTotal item over the first nine detail columns, and ColBiko is part of
 * the full span width.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3200 {
    /// <summary>
    /// 受注データ一覧(得意先別)帳票デザインクラス
    /// </summary>
    internal class LayoutEditorH3200Tokui : PelrinixReportLayoutEditor {
        /// <summary>
        /// Conditions read by every override. They are set once, in the constructor.
        /// </summary>
        private readonly BEH3200Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">出力条件</param>
        public LayoutEditorH3200Tokui(BEH3200Condition beCondition) {
            // Not checked for null; a null value surfaces as a NullReferenceException in the first
            // override that reads it.
            m_Condition = beCondition;
        }

        /// <summary>
        /// 列の文字数を設定する
        /// </summary>
        /// <param name="editor">編集クラス</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor) {
            // Zenkaku slip numbers use 6 digits and others 8. Each code column then receives the
            // digit count plus one and the count itself, e.g. 6 gives 7 and 6.
            int denpyoNoKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Zenkaku
                ? 6
                : 8;
            // 受注No
            editor.SetColumnDigits("ColJuchuNo", denpyoNoKeta + 1, denpyoNoKeta);
            // 見積No
            editor.SetColumnDigits("ColMitsumoriNo", denpyoNoKeta + 1, denpyoNoKeta);
            // 部門コード
            editor.SetColumnDigits("ColBumonCode", m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
            // 担当者コード
            editor.SetColumnDigits("ColTantosyaCode", m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
            // 倉庫コード
            editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);
            // ロットNo
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);
            // 正式商品名
            int naiyouKeta = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            // The product code adds SyohinKeta plus 2 only when IsScd is set. For example,
            // SyohinMeiWidthDigits 36 and SyohinKeta 13 give 53 and 51, or 38 and 36 without the
            // code.
            editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + naiyouKeta + 2,
                m_Condition.SyohinMeiWidthDigits + naiyouKeta);
        }


        /// <summary>
        /// 非表示となる列の名称を返す
        /// </summary>
        /// <returns>非表示となる列の名称の一覧</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames() {
            // Each check stands alone, so a name can appear twice, e.g. ColJuchuKingakuZeikomiMark
            // when both the amount and its mark are off.
            var columnNames = new List<string>();
            // With IsArariekiUser off, every cost and profit column below is hidden regardless of
            // the report options.
            var useArariRitu = m_Condition.SysInfo.IsArariekiUser;

            if (!m_Condition.IsMno) {
                columnNames.Add("ColMitsumoriNo");
            }
            if (!m_Condition.IsBmnTan) {
                columnNames.Add("ColBumonCode");
                columnNames.Add("ColTantosyaCode");
            }
            // The warehouse column needs both its option and inventory management (ZaikoKanri) on.
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off) {
                columnNames.Add("ColSokoCode");
            }
            if (!m_Condition.IsTaniKubun) {
                columnNames.Add("ColTaniKubun");
            }
            // Both lot columns also need the system lot option on.
            if (m_Condition.SysInfo.LotOption == OnOffType.Off || !m_Condition.IsLotNo) {
                columnNames.Add("ColLotNo");
            }
            if (m_Condition.SysInfo.LotOption == OnOffType.Off || !m_Condition.IsLotYukoKigen) {

                columnNames.Add("ColLotLimit");
            }
            if (!m_Condition.IsIriHako) {
                columnNames.Add("ColIrisu");
                columnNames.Add("ColHakosu");
            }
            if (!m_Condition.IsTani) {
                columnNames.Add("ColTani");
            }
            if (!m_Condition.IsTaniKubun1JuchusuTani) {
                columnNames.Add("ColTaniKubun1JuchuHachuSu");
                columnNames.Add("ColTaniKubun1Tani");
            }
            // 金額
            if (!m_Condition.IsJucKingaku) {
                // Hiding the amount also hides its tax-included mark column.
                columnNames.Add("ColJuchuKingaku_ZeikomiMark");
                columnNames.Add("ColJuchuKingakuZeikomiMark");
            }
            if (!m_Condition.IsZeikomiKingakuMark) {
                columnNames.Add("ColJuchuKingakuZeikomiMark");
            }
            if (!m_Condition.IsZeiRitsu) {
                columnNames.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                columnNames.Add("ColZeiRitsuMark");
            }
            if (!m_Condition.IsZei) {
                columnNames.Add("ColSyohiZeiTo");
            }
            if (!m_Condition.IsHyo) {
                columnNames.Add("ColHyojunKakaku");
            }
            // 荒利額
            if (!useArariRitu || !m_Condition.IsGenka) {
                // Hiding the cost likewise hides its tax-included mark.
                columnNames.Add("ColGenka_ZeikomiMark");
                columnNames.Add("ColGenkaZeikomiMark");
            }
            if (!useArariRitu || !m_Condition.IsZeikomiGenkaMark) {
                columnNames.Add("ColGenkaZeikomiMark");
            }
            if (!useArariRitu || !m_Condition.IsGenkaZeiRitsu) {
                columnNames.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
                columnNames.Add("ColGenkaZeiRitsuMark");
            }
            if (!useArariRitu || !m_Condition.IsArari) {
                columnNames.Add("ColArarieki");
            }
            if (!useArariRitu || !m_Condition.IsRitu) {
                columnNames.Add("ColRiekiRitsu");
            }
            if (!m_Condition.IsNMark) {
                columnNames.Add("ColSyukaMark");
            }
            if (!m_Condition.IsJucZansu) {
                columnNames.Add("ColJuchuZansu");
            }
            if (!m_Condition.IsTaniKubun1JucZansu) {
                columnNames.Add("ColTaniKubun1JuchuHachuZansu");
            }
            if (!m_Condition.IsJucZandaka) {
                columnNames.Add("ColJuchuZandaka");
            }
            if (!m_Condition.IsBaitan) {
                columnNames.Add("ColBaiTanka");
            }
            if (!m_Condition.IsBaika) {
                columnNames.Add("ColBaikaKingaku");
            }
            // 商品任意項目
            if (!m_Condition.IsSKomoku1) {
                columnNames.Add("ColSyohinKomoku1");
            }
            if (!m_Condition.IsSKomoku2) {
                columnNames.Add("ColSyohinKomoku2");
            }
            if (!m_Condition.IsSKomoku3) {
                columnNames.Add("ColSyohinKomoku3");
            }
            // 売上任意項目
            if (!m_Condition.IsUKomoku1) {
                columnNames.Add("ColUriageKomoku1");
            }
            if (!m_Condition.IsUKomoku2) {
                columnNames.Add("ColUriageKomoku2");
            }
            if (!m_Condition.IsUKomoku3) {
                columnNames.Add("ColUriageKomoku3");
            }
            // 備考
            if (!m_Condition.IsBiko) {
                // In this layout the remarks column follows IsBiko alone; the second slip number
                // plays no part.
                columnNames.Add("ColBiko");
            }
            // 発注済マーク
            if (!m_Condition.IsHachuMark) {
                columnNames.Add("ColHachuMark");
            }

            return columnNames;
        }

        /// <summary>
        /// 非表示となるセルの名称を返す
        /// </summary>
        /// <returns>非表示となるセルの名称の一覧</returns>
        protected override IEnumerable<string> GetInvisibleCellNames() {
            // Names of single cells inside rows, kept apart from the column list.
            var cellNames = new List<string>();

            // 集計項目が空の場合は非表示
            if (m_Condition.Key1 == KomokuID.Empty) {
                cellNames.Add("Key1Title");
            }
            // 計上日または納期の範囲が空の場合
            if (m_Condition.IsCalcDateEmpty || m_Condition.IsNokiDateEmpty) {
                // Hidden when either the posting-date range or the delivery-date range is empty.
                cellNames.Add("TitleAnother");
            }
            // 規格、色、サイズがいずれも印刷不可の場合は非表示
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize) {
                // The combined cell stays visible if any of spec, colour or size is printed.
                cellNames.Add("Kikaku_Color_SizeCaption");
                cellNames.Add("Kikaku_Color_Size");
            }
            // 正式商品名２が未印刷、もしくは印刷不可の場合に非表示
            if (!m_Condition.IsSyohinMei2) {
                cellNames.Add("SyohinMei2Caption");
                cellNames.Add("SyohinMei2");
            }
            return cellNames;
        }


        /// <summary>
        /// 非表示となる行の名称を返す
        /// </summary>
        /// <remarks>
        /// 今回の帳票では非表示となる行は存在しない為、空のリストを返す
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleRowNames() {
            // A fresh empty list, so no row is hidden under any condition.
            return new List<string>();
        }

        /// <summary>
        /// 列や行の横方向、縦方向の幅寄せをする
        /// </summary>
        /// <param name="editor">編集クラス</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            // 列幅の変更に従う項目
            // 先頭の列幅の合計に位置合わせする
            var firstCellLeft = 0f;
            // The left offset is the sum of the seven leading column widths, e.g. seven columns of
            // 50 give "350".
            firstCellLeft += editor.GetColumnWidth("ColJuchubi");
            firstCellLeft += editor.GetColumnWidth("ColNoki");
            firstCellLeft += editor.GetColumnWidth("ColJuchuNo");
            firstCellLeft += editor.GetColumnWidth("ColMitsumoriNo");
            firstCellLeft += editor.GetColumnWidth("ColBumonCode");
            firstCellLeft += editor.GetColumnWidth("ColTantosyaCode");
            firstCellLeft += editor.GetColumnWidth("ColSokoCode");
            var firstCellLeftString = firstCellLeft.ToString();

            var widthColumnNames = new List<string> {
                "ColKey3",
                "ColTaniKubun",
                "ColIrisu",
                "ColHakosu",
                "ColJuchusu",
                "ColTani",
                "ColTaniKubun1JuchuHachuSu",
                "ColTaniKubun1Tani",
                "ColTanka",
                "ColJuchuKingaku_ZeikomiMark",
                "ColJuchuKingakuZeikomiMark",
                "ColZeiRitsu_KeigenZeiRitsuMark",
                "ColZeiRitsuMark",
                "ColSyohiZeiTo",
                "ColHyojunKakaku",
                "ColGenka_ZeikomiMark",
                "ColGenkaZeikomiMark",
                "ColGenkaZeiRitsu_KeigenZeiRitsuMark",
                "ColGenkaZeiRitsuMark",
                "ColArarieki",
                "ColRiekiRitsu",
                "ColSyukaMark",
                "ColJuchuZansu",
                "ColTaniKubun1JuchuHachuZansu",
                "ColJuchuZandaka",
                "ColBaiTanka",
                "ColBaikaKingaku",
                "ColSyohinKomoku1",
                "ColSyohinKomoku2",
                "ColSyohinKomoku3",
                "ColUriageKomoku1",
                "ColUriageKomoku2",
                "ColUriageKomoku3",
                "ColBiko"
            };
            // The span covers ColKey3 through ColBiko, so the stretched cells reach the end of the
            // remarks column.
            var secondCellWidth = 0f;
            foreach (var columnName in widthColumnNames) {
                secondCellWidth += editor.GetColumnWidth(columnName);
            }

            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = firstCellLeftString;
            // This uses the builder's own lookup by name alone, because this layout moves one
            // spec/colour/size body item rather than one per row type.
            var kikakuItem = editor.GetBodyItem("Kikaku_Color_Size");
            kikakuItem.Left = firstCellLeftString;
            kikakuItem.Width = secondCellWidth.ToString();

            var secondCellWidthString = secondCellWidth.ToString();
            // FindAll needs a List, so the cast throws InvalidCastException for any other
            // collection type. Every SyohinMei2 item is moved.
            var shohinMeiList = ((List<OutputItem>)editor.BodyItems)
                .FindAll(item => item.Name == "SyohinMei2");

            foreach (var item in shohinMeiList) {
                item.Left = firstCellLeftString;
                item.Width = secondCellWidthString;
            }

            // 始め９項目の幅の合計を計算する
            var denpyoTotalCellWidth = widthColumnNames
                .Take(9)
                .Sum(col => editor.GetColumnWidth(col))
                .ToString();

            // Every DenpyoTotal item shares the SyohinMei2 left offset but is only as wide as the
            // first nine names in widthColumnNames, ColKey3 through ColTanka. For example, nine
            // columns of 40 give "360".
            var denpyoItemList = ((List<OutputItem>)editor.BodyItems)
                .FindAll(item => item.Name == "DenpyoTotal");

            foreach (var item in denpyoItemList) {
                item.Left = firstCellLeftString;
                item.Width = denpyoTotalCellWidth;
            }


        }

    }
}
