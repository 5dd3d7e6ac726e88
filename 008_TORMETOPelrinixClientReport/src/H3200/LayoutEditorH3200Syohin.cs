/*
 * Tailors a report layout to one set of output conditions. It sets character counts for the code
 * and name columns, names the columns and cells to hide, and stretches the spec/colour/size and
 * second product-name cells across the detail columns. Every decision reads the BEH3200Condition
 * given to the constructor and its SysInfo settings, and nothing else is stored. Results are
 * either returned as name lists or applied straight to the OutputDesignLayoutBuilder passed in.
 * The remarks column and the second slip-number cells are split between the column list and the
 * cell list, so their conditions must be changed together.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3200 {
    /// <summary>
    /// 受注伝票データ一覧(商品別)帳票設計クラス
    /// </summary>
    internal class LayoutEditorH3200Syohin : PelrinixReportLayoutEditor {
        /// <summary>
        /// Output conditions for the whole layout. Every override reads them, and they are never
        /// replaced after construction.
        /// </summary>
        private readonly BEH3200Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">出力条件</param>
        public LayoutEditorH3200Syohin(BEH3200Condition beCondition) {
            // No null check is made here, so a null condition only fails later, with a
            // NullReferenceException at the first member access in an override.
            m_Condition = beCondition;
        }

        /// <summary>
        /// 列の文字数を設定する
        /// </summary>
        /// <param name="editor">編集クラス</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor) {
            // Slip-number columns get 6 digits when DenpyoNoKeta is Zenkaku and 8 otherwise. Each
            // call below passes the digit count plus one, then the digit count itself, e.g. 8
            // gives 9 and 8.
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
            // Key2が得意先では「得意先」「得意先名」扱いで出力文字数も得意先の設定を採用する
            if (m_Condition.Key2 == KomokuID.Tokuisaki || m_Condition.Key2 == KomokuID.TokuisakiMei ||
                m_Condition.Key2 == KomokuID.KoteiTokuisa) {
                // When the third key shows a customer, the customer code length plus 2 is added to
                // both counts, and the first count gets 2 more. For example, TokuisakiKeta 6,
                // TorihikisakiWidthDigits 40 and TorihikisakiDisplayDigits 30 give 50 and 38.
                int tokuisakiKeta = m_Condition.SysInfo.TokuisakiKeta + 2;
                editor.SetColumnDigits("ColKey3", m_Condition.TorihikisakiWidthDigits + tokuisakiKeta + 2,
                    m_Condition.TorihikisakiDisplayDigits + tokuisakiKeta);

            } else {
                // Otherwise the product code adds room only when IsScd is set: SyohinKeta plus 2,
                // else 0. With SyohinKeta 13, IsScd true and SyohinMeiWidthDigits 36, the counts
                // are 53 and 51; with IsScd false they are 38 and 36. Unlike the customer branch,
                // both counts start from the same width value.
                int naiyouKeta = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
                editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + naiyouKeta + 2,
                    m_Condition.SyohinMeiWidthDigits + naiyouKeta);

            }
        }


        /// <summary>
        /// 行の文字列数を設定する
        /// </summary>
        /// <param name="editor">編集クラス</param>
        /// <returns>編集クラス</returns>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor) {
            // Adds nothing of its own, so the row counts are whatever the base class sets.
            return base.SetRowDigits(editor);
        }


        /// <summary>
        /// 非表示となる列の名称を返す
        /// </summary>
        /// <returns>非表示となる列の名称の一覧</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames() {
            // Every condition below is checked on its own, so one name can be added twice.
            // ColJuchuKingakuZeikomiMark is added twice when both IsJucKingaku and
            // IsZeikomiKingakuMark are false.
            var columnNames = new List<string>();
            // When the system flag IsArariekiUser is off, all cost, cost tax-rate, gross-profit
            // and profit-rate columns are hidden, whatever the per-report options say.
            var useArariRitu = m_Condition.SysInfo.IsArariekiUser;

            if (!m_Condition.IsMno) {
                columnNames.Add("ColMitsumoriNo");
            }
            if (!m_Condition.IsBmnTan) {
                columnNames.Add("ColBumonCode");
                columnNames.Add("ColTantosyaCode");
            }
            // The warehouse column needs inventory management (ZaikoKanri) switched on as well as
            // the IsSoko option.
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off) {
                columnNames.Add("ColSokoCode");
            }
            if (!m_Condition.IsTaniKubun) {
                columnNames.Add("ColTaniKubun");
            }
            // Both lot columns need the system lot option on as well as their own report option.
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
                // Turning off the amount also hides its tax-included mark column, even when
                // IsZeikomiKingakuMark is set.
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
                // The same pairing applies to cost: hiding the cost hides its tax-included mark
                // too.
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
            // 拡張項目「伝票No２」出力が無効な場合の処理
            if (!m_Condition.IsBiko && !m_Condition.IsJucNo2) {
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
            // These names are single items inside rows and are kept separate from the column list.
            var cellNames = new List<string>();

            // 集計項目が空の場合は非表示
            if (m_Condition.Key1 == KomokuID.Empty) {
                cellNames.Add("Key1Title");
            }
            // 計上日または納期の範囲が空の場合
            if (m_Condition.IsCalcDateEmpty || m_Condition.IsNokiDateEmpty) {
                // TitleAnother is hidden when either the posting-date range or the delivery-date
                // range is empty, not only when both are.
                cellNames.Add("TitleAnother");
            }
            // 正式商品名２が未印刷、もしくは印刷不可の場合に非表示
            if (!m_Condition.IsSyohinMei2) {
                cellNames.Add("SyohinMei2Caption");
                cellNames.Add("SyohinMei2");
            }
            // 規格、色、サイズがいずれも印刷不可の場合は非表示
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize) {
                // The combined spec/colour/size cell stays visible if any one of the three is
                // printed.
                cellNames.Add("Kikaku_Color_SizeCaption");
                cellNames.Add("Kikaku_Color_Size");
            }
            // When exactly one of remarks and second slip number is enabled, the other one's
            // caption and value cells are hidden. When both are enabled nothing is hidden here.
            // When both are disabled, the whole ColBiko column is already hidden by
            // GetInvisibleColumnNames.
            if (m_Condition.IsBiko || m_Condition.IsJucNo2) {
                if (!m_Condition.IsBiko) {
                    cellNames.Add("BikoCaption");
                    cellNames.Add("Biko");
                } else if (!m_Condition.IsJucNo2) {
                    cellNames.Add("DenpyoNo2Caption");
                    cellNames.Add("DenpyoNo2");

                }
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
            // The left offset is the sum of the seven leading column widths as the builder holds
            // them now. For example, seven columns of 50 give 350, which becomes the string "350".
            firstCellLeft += editor.GetColumnWidth("ColJuchubi");
            firstCellLeft += editor.GetColumnWidth("ColNoki");
            firstCellLeft += editor.GetColumnWidth("ColJuchuNo");
            firstCellLeft += editor.GetColumnWidth("ColMitsumoriNo");
            firstCellLeft += editor.GetColumnWidth("ColBumonCode");
            firstCellLeft += editor.GetColumnWidth("ColTantosyaCode");
            firstCellLeft += editor.GetColumnWidth("ColSokoCode");

            // Item positions are strings, so the sum is converted once and reused for every item
            // moved below.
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
                "ColUriageKomoku3"
            };
            // The span width adds every detail column from ColKey3 to ColUriageKomoku3. ColBiko is
            // not in the list, so the stretched cells stop before the remarks column.
            var secondCellWidth = 0f;
            foreach (var columnName in widthColumnNames) {
                secondCellWidth += editor.GetColumnWidth(columnName);
            }

            // The caption, both spec/colour/size body items and every SyohinMei2 item share this
            // left offset, so they line up after the leading block of columns.
            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = firstCellLeftString;
            // Two body items carry this name, one in row type RowDefault_Kikaku and one in
            // RowDefault_Kikaku2. Each is fetched by name and row type and given the same position
            // and width.
            var kikakuItem = GetBodyItem(editor, "Kikaku_Color_Size", "RowDefault_Kikaku");
            kikakuItem.Left = firstCellLeftString;
            kikakuItem.Width = secondCellWidth.ToString();

            var kikaku2Item = GetBodyItem(editor, "Kikaku_Color_Size", "RowDefault_Kikaku2");
            kikaku2Item.Left = firstCellLeftString;
            kikaku2Item.Width = secondCellWidth.ToString();

            string secondCellWidthString = secondCellWidth.ToString();
            // FindAll needs a List, so this cast throws InvalidCastException if BodyItems holds
            // another collection type. Every item named SyohinMei2 is moved, in whichever row it
            // sits.
            var shohinMeiList = ((List<OutputItem>)editor.BodyItems)
                .FindAll(item => item.Name == "SyohinMei2");

            foreach (var item in shohinMeiList) {
                item.Left = firstCellLeftString;
                item.Width = secondCellWidthString;
            }
        }

        /// <summary>
        /// ボディアイテムを取得
        /// </summary>
        /// <param name="editor">編集クラス</param>
        /// <param name="itemName">アイテム名</param>
        /// <param name="rowType">行タイプ</param>
        /// <returns>検索したアイテム</returns>
        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType) {
            // First throws InvalidOperationException when no item matches both the name and the
            // row type, so a layout lacking that row stops the adjustment.
            return ((IEnumerable<OutputItem>)editor.BodyItems)
                .First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// ヘッダーアイテムを取得
        /// </summary>
        /// <param name="editor">編集クラス</param>
        /// <param name="itemName">アイテム名</param>
        /// <param name="rowType">行タイプ</param>
        /// <returns>検索したアイテム</returns>
        private OutputItem GetHeaderItem(OutputDesignLayoutBuilder editor, string itemName, string rowType) {
            // Runs the same search as GetBodyItem, but over HeaderItems, and throws the same
            // exception when nothing matches.
            return ((IEnumerable<OutputItem>)editor.HeaderItems)
                .First(item => item.Name == itemName && item.RowType == rowType);
        }
    }
}
