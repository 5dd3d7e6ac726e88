/*
 * Configures the layout of a report by overriding hooks of PelrinixReportLayoutEditor, driven by
 * the BEZ3A00Condition passed to the constructor and by its SysInfo settings. SetColumnDigits
 * sizes the code and number columns from the system digit settings. GetInvisibleColumnNames and
 * GetInvisibleCellNames turn unset output flags into lists of column and cell names to hide.
 * AdjustItems moves the second-line product name and two unit captions to x positions found by
 * summing column widths, and OnEdit widens the page minimum width so the second-line product name
 * fits before handing over to the base edit. Items are found by name and row type with First, so
 * each named header and body item must exist in the layout whenever AdjustItems or the SyohinMei2
 * helpers run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Z3A00 {
    /// <summary>
    /// 受注残一覧表・集計のレイアウトエディター
    /// </summary>
    class LayoutEditorZ3A00 : PelrinixReportLayoutEditor {
        /// <summary>検索条件</summary>
        private BEZ3A00Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">検索条件</param>
        public LayoutEditorZ3A00(BEZ3A00Condition condition) {
            // The condition is stored once and read by every override and helper below. It is not
            // null-checked here, so a null condition shows up as a NullReferenceException at the
            // first member access. SysInfo must also be set for SetColumnDigits and the visibility
            // rules to run.
            m_Condition = condition;
        }

        /// <summary>
        /// データ項目の表示桁数変更
        /// </summary>
        /// <param name="editor">レイアウトエディター</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor) {
            // 伝票No
            int denpyoNo = m_Condition.SysInfo.JucHacDojiDenpyoNoKeta == DenpyoNoKetaType.Eight8Digits ? 6 : 8;
            // 受注No
            int juchuNo = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Eight8Digits ? 6 : 8;
            // 納品先売上得意先 or 納品先売上仕入先
            int w_soukokingakuCodeKeta = m_Condition.SysInfo.ChokusosakiKeta > 6 ? m_Condition.SysInfo.ChokusosakiKeta : 6;
            // 受注直送先コード or 発注直送先コード
            int soukokingakuCodeKeta = Convert.ToInt32(m_Condition.SysInfo.TokuisakiKeta) > w_soukokingakuCodeKeta
                ? Convert.ToInt32(m_Condition.SysInfo.TokuisakiKeta) : w_soukokingakuCodeKeta;
            // 部門
            int bumonKeta = m_Condition.SysInfo.BumonKeta > 4 ? m_Condition.SysInfo.BumonKeta : 4;
            // 商品
            int syohinKeta = m_Condition.SysInfo.SyohinKeta > 10 ? m_Condition.SysInfo.SyohinKeta : 10;
            // 担当
            int tantosyaKeta = m_Condition.SysInfo.TantosyaKeta > 6 ? m_Condition.SysInfo.TantosyaKeta : 6;
            // 受注得意先 or 発注仕入先
            int nouhinsakiCodeKeta = (m_Condition.IsTokuisakiCode ? ((Convert.ToInt32(m_Condition.SysInfo.TokuisakiKeta)) + 2) : 0);
            // The widths above take each SysInfo digit count with a lower bound: BumonKeta 3 gives
            // 4 and BumonKeta 5 gives 5, and SyohinKeta 8 is raised to 10. The two document
            // numbers are 6 when their DenpyoNoKetaType setting is Eight8Digits and 8 otherwise.
            // For the customer column, the code part is TokuisakiKeta plus 2 when IsTokuisakiCode
            // is set, and the name part is a flat 40 when IsTokuisakiMei is set; each part is 0
            // otherwise.
            int nouhinsakiMeiKeta = (m_Condition.IsTokuisakiMei ? 40 : 0);
            // The supplier widths mirror the customer ones but use ShireKeta. With ShireKeta 6 and
            // both supplier flags set, the total is 6 + 2 + 40 = 48.
            int nouhinsakiCodeKeta2 = (m_Condition.IsHachusakiCode ? ((Convert.ToInt32(m_Condition.SysInfo.ShireKeta)) + 2) : 0);
            int nouhinsakiMeiKeta2 = (m_Condition.IsHachusakiMei ? 40 : 0);

            // Every call passes the computed count plus one as the first value and the count
            // itself as the second.
            editor.SetColumnDigits("ColDenpyoNo", denpyoNo + 1, denpyoNo);
            editor.SetColumnDigits("ColJuchuNo", juchuNo + 1, juchuNo);
            // ColChumonNo reuses the juchuNo count, so it always gets the same digits as
            // ColJuchuNo.
            editor.SetColumnDigits("ColChumonNo", juchuNo + 1, juchuNo);
            // With TokuisakiKeta 8 and both customer flags on, the code part is 10 and the name
            // part 40, so ColTokuisaki gets 51 and 50. With both flags off it gets 1 and 0, and
            // GetInvisibleColumnNames hides that column in exactly that case.
            editor.SetColumnDigits("ColTokuisaki", nouhinsakiCodeKeta + nouhinsakiMeiKeta + 1, nouhinsakiCodeKeta + nouhinsakiMeiKeta);
            editor.SetColumnDigits("ColHachusaki", nouhinsakiCodeKeta2 + nouhinsakiMeiKeta2 + 1, nouhinsakiCodeKeta2 + nouhinsakiMeiKeta2);
            // ColJuchuChokusosakiCode uses the larger of ChokusosakiKeta and 6.
            // ColHachuChokusosakiCode in the next call also takes TokuisakiKeta into account. For
            // example, ChokusosakiKeta 4 and TokuisakiKeta 10 give 6 here and 10 there.
            editor.SetColumnDigits("ColJuchuChokusosakiCode", w_soukokingakuCodeKeta + 1, w_soukokingakuCodeKeta);
            editor.SetColumnDigits("ColHachuChokusosakiCode", soukokingakuCodeKeta + 1, soukokingakuCodeKeta);
            // The Juchu and Hachu staff columns share one count, as do the two department columns
            // below, so changing a lower bound affects both sides.
            editor.SetColumnDigits("ColJuchuTantosyaCode", tantosyaKeta + 1, tantosyaKeta);
            editor.SetColumnDigits("ColHachuTantosyaCode", tantosyaKeta + 1, tantosyaKeta);
            editor.SetColumnDigits("ColJuchuBumonCode", bumonKeta + 1, bumonKeta);
            editor.SetColumnDigits("ColHachuBumonCode", bumonKeta + 1, bumonKeta);
            editor.SetColumnDigits("ColSyohinCode", syohinKeta + 1, syohinKeta);
            // Unlike the columns above, the warehouse and lot number counts come straight from
            // SysInfo with no lower bound, so a zero setting yields 1 and 0.
            editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);
            editor.SetColumnDigits("ColJuchuLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);
        }

        /// <summary>
        /// 非表示とする列名を取得
        /// </summary>
        /// <returns>非表示とする列名</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames() {
            // A new list is built on each call. Every condition adds names that no other condition
            // adds, so no name appears twice.
            var invisibleColumns = new List<string>();

            // This first column and every column from ColSyohinCode down are hidden whenever
            // IsOutputDetail is false. The checks from ColJuchubi through ColFusen depend only on
            // their own flag, so those columns can still show on non-detail output.
            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuHachuKubun) {
                invisibleColumns.Add("ColJuchuHachuKubun");
            }

            if (!m_Condition.IsJuchubi) {
                invisibleColumns.Add("ColJuchubi");
            }

            if (!m_Condition.IsHachubi) {
                invisibleColumns.Add("ColHachubi");
            }

            if (!m_Condition.IsSyoriMei) {
                invisibleColumns.Add("ColSyoriMei");
            }

            if (!m_Condition.IsDenpyoNo) {
                invisibleColumns.Add("ColDenpyoNo");
            }

            if (!m_Condition.IsJuchuMaisu) {
                invisibleColumns.Add("ColJuchuMaisu");
            }

            if (!m_Condition.IsHachuMaisu) {
                invisibleColumns.Add("ColHachuMaisu");
            }

            if (!m_Condition.IsJuchuNo) {
                invisibleColumns.Add("ColJuchuNo");
            }

            if (!m_Condition.IsChumonNo) {
                invisibleColumns.Add("ColChumonNo");
            }

            // The combined customer column stays visible while either its code or its name is
            // requested. This matches SetColumnDigits, where its width is the sum of both parts.
            if (!m_Condition.IsTokuisakiCode && !m_Condition.IsTokuisakiMei) {
                invisibleColumns.Add("ColTokuisaki");
            }

            // Same rule for the supplier column, using the supplier code and name flags.
            if (!m_Condition.IsHachusakiCode && !m_Condition.IsHachusakiMei) {
                invisibleColumns.Add("ColHachusaki");
            }

            if (!m_Condition.IsJuchuKingakuZeikomi) {
                invisibleColumns.Add("ColJuchuKingakuZeikomi");
            }

            if (!m_Condition.IsHachuKingakuZeikomi) {
                invisibleColumns.Add("ColHachuKingakuZeikomi");
            }

            if (!m_Condition.IsJuchuChokusosakiCode) {
                invisibleColumns.Add("ColJuchuChokusosakiCode");
            }

            if (!m_Condition.IsJuchuNo2) {
                invisibleColumns.Add("ColJuchuNo2");
            }

            if (!m_Condition.IsJuchuTantosyaCode) {
                invisibleColumns.Add("ColJuchuTantosyaCode");
            }

            if (!m_Condition.IsJuchuBumonCode) {
                invisibleColumns.Add("ColJuchuBumonCode");
            }

            if (!m_Condition.IsJuchuTekiyoMei) {
                invisibleColumns.Add("ColJuchuTekiyoMei");
            }

            if (!m_Condition.IsJuchuProCode) {
                invisibleColumns.Add("ColJuchuProCode");
            }

            if (!m_Condition.IsHachuChokusosakiCode) {
                invisibleColumns.Add("ColHachuChokusosakiCode");
            }

            if (!m_Condition.IsChumonNo2) {
                invisibleColumns.Add("ColChumonNo2");
            }

            if (!m_Condition.IsHachuTantosyaCode) {
                invisibleColumns.Add("ColHachuTantosyaCode");
            }

            if (!m_Condition.IsHachuBumonCode) {
                invisibleColumns.Add("ColHachuBumonCode");
            }

            if (!m_Condition.IsHachuTekiyoMei) {
                invisibleColumns.Add("ColHachuTekiyoMei");
            }

            if (!m_Condition.IsHachuProCode) {
                invisibleColumns.Add("ColHachuProCode");
            }

            if (!m_Condition.IsFusen) {
                invisibleColumns.Add("ColFusen");
            }

            // From here on, every column also requires IsOutputDetail, so turning detail output
            // off hides all of them whatever their own flags say.
            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinCode) {
                invisibleColumns.Add("ColSyohinCode");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinMei) {
                invisibleColumns.Add("ColSyohinMei");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsKikakuKataban) {
                invisibleColumns.Add("ColKikakuKataban");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsColor) {
                invisibleColumns.Add("ColColor");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsSize) {
                invisibleColumns.Add("ColSize");
            }

            //倉庫管理しなしの場合
            if (!m_Condition.IsOutputDetail || !m_Condition.IsSokoCode
                || this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off) {
                // Besides the two flags, the warehouse column is hidden when SysInfo.ZaikoKanri is
                // RevOnOffType.Off, so setting IsSokoCode alone does not show it.
                invisibleColumns.Add("ColSokoCode");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuTaniKubun) {
                invisibleColumns.Add("ColJuchuTaniKubun");
            }

            //ロット管理しない、又は、ロット番号を出力しない設定の場合
            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuLotNo
                || this.m_Condition.SysInfo.LotOption == OnOffType.Off) {
                // The lot number column and ColJuchuLotLimit share the SysInfo.LotOption gate.
                // ColJuchuLotLimit is controlled by IsJuchuLotYukoKigen, not by a flag with a
                // matching name.
                invisibleColumns.Add("ColJuchuLotNo");
            }

            //ロット管理しない、又は、ロットごとの有効期限を出力しない設定の場合
            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuLotYukoKigen
                || this.m_Condition.SysInfo.LotOption == OnOffType.Off) {
                invisibleColumns.Add("ColJuchuLotLimit");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuIrisu) {
                invisibleColumns.Add("ColJuchuIrisu");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuHakosu) {
                invisibleColumns.Add("ColJuchuHakosu");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuSuryo) {
                invisibleColumns.Add("ColJuchuSuryo");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuTani) {
                invisibleColumns.Add("ColJuchuTani");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuTaniKubun1SuryoTani) {
                // One flag hides both the quantity and the unit column of the first unit division.
                // GetInvisibleCellNames hides JuchuTaniKubun1Caption under the same condition, so
                // the columns and their caption appear together.
                invisibleColumns.Add("ColJuchuTaniKubun1Suryo");
                invisibleColumns.Add("ColJuchuTaniKubun1Tani");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuTanka) {
                invisibleColumns.Add("ColJuchuTanka");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuKingaku) {
                invisibleColumns.Add("ColJuchuKingaku");
            }

            // ColGenTanka, ColGenka, ColArarieki and ColRiekiRitsu additionally need
            // SysInfo.IsArariekiUser. When that is false they stay hidden even with detail output
            // and their own flag on.
            if (!m_Condition.IsOutputDetail || !m_Condition.SysInfo.IsArariekiUser || !m_Condition.IsGenTanka) {
                invisibleColumns.Add("ColGenTanka");
            }
            if (!m_Condition.IsOutputDetail || !m_Condition.SysInfo.IsArariekiUser || !m_Condition.IsGenka) {
                invisibleColumns.Add("ColGenka");
            }
            if (!m_Condition.IsOutputDetail || !m_Condition.SysInfo.IsArariekiUser || !m_Condition.IsArarieki) {
                invisibleColumns.Add("ColArarieki");
            }
            if (!m_Condition.IsOutputDetail || !m_Condition.SysInfo.IsArariekiUser || !m_Condition.IsRiekiritsu) {
                invisibleColumns.Add("ColRiekiRitsu");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsBaiTanka) {
                invisibleColumns.Add("ColBaiTanka");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsBaikaKingaku) {
                invisibleColumns.Add("ColBaikaKingaku");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuTaniKubun) {
                invisibleColumns.Add("ColHachuTaniKubun");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuIrisu) {
                invisibleColumns.Add("ColHachuIrisu");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuHakosu) {
                invisibleColumns.Add("ColHachuHakosu");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuSuryo) {
                invisibleColumns.Add("ColHachuSuryo");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuTani) {
                invisibleColumns.Add("ColHachuTani");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuTaniKubun1SuryoTani) {
                // Mirrors the Juchu pair above and is matched by HachuTaniKubun1Caption in
                // GetInvisibleCellNames.
                invisibleColumns.Add("ColHachuTaniKubun1Suryo");
                invisibleColumns.Add("ColHachuTaniKubun1Tani");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuTanka) {
                invisibleColumns.Add("ColHachuTanka");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuKingaku) {
                invisibleColumns.Add("ColHachuKingaku");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinKomoku1) {
                invisibleColumns.Add("ColSyohinKomoku1");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinKomoku2) {
                invisibleColumns.Add("ColSyohinKomoku2");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinKomoku3) {
                invisibleColumns.Add("ColSyohinKomoku3");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsUriageKomoku1) {
                invisibleColumns.Add("ColUriageKomoku1");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsUriageKomoku2) {
                invisibleColumns.Add("ColUriageKomoku2");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsUriageKomoku3) {
                invisibleColumns.Add("ColUriageKomoku3");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsShireKomoku1) {
                invisibleColumns.Add("ColShireKomoku1");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsShireKomoku2) {
                invisibleColumns.Add("ColShireKomoku2");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsShireKomoku3) {
                invisibleColumns.Add("ColShireKomoku3");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuBiko) {
                invisibleColumns.Add("ColJuchuBiko");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuBiko) {
                invisibleColumns.Add("ColHachuBiko");
            }

            // An empty list means no column is hidden.
            return invisibleColumns;
        }

        /// <summary>
        /// 非表示とするセル名を取得
        /// </summary>
        /// <returns>非表示とするセル名</returns>
        protected override IEnumerable<string> GetInvisibleCellNames() {
            // These are single cells, not whole columns. The two name cells depend only on their
            // name flags, not on IsOutputDetail.
            var invisibleNames = new List<string>();

            if (!m_Condition.IsTokuisakiMei) {
                invisibleNames.Add("TokuisakiMei2");
            }

            if (!m_Condition.IsHachusakiMei) {
                invisibleNames.Add("HachusakiMei2");
            }

            // The caption has one more reason to be hidden than the cell itself. When
            // Z3A00Tools.IsHaveColumnAfterSyohinCode(m_Condition) returns true, the caption is
            // dropped while the SyohinMei2 cell below can still show.
            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinMei2 || Z3A00Tools.IsHaveColumnAfterSyohinCode(m_Condition)) {
                invisibleNames.Add("SyohinMei2Caption");
            }

            if (!m_Condition.IsOutputDetail || !m_Condition.IsSyohinMei2) {
                invisibleNames.Add("SyohinMei2");
            }

            // Uses the same condition as the ColJuchuTaniKubun1Suryo and ColJuchuTaniKubun1Tani
            // columns, so the caption never shows without them.
            if (!m_Condition.IsOutputDetail || !m_Condition.IsJuchuTaniKubun1SuryoTani) {
                invisibleNames.Add("JuchuTaniKubun1Caption");
            }
            if (!m_Condition.IsOutputDetail || !m_Condition.IsHachuTaniKubun1SuryoTani) {
                invisibleNames.Add("HachuTaniKubun1Caption");
            }

            return invisibleNames;
        }

        /// <summary>
        /// 項目の位置などを微調整
        /// </summary>
        /// <param name="editor">レイアウトエディター</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            // Each Left is a float sum of column widths turned into a string. The same SyohinMei2
            // position goes to the caption and to both the RowDefault and RowDefault_Mei2 body
            // rows, so the three line up. AdjustItems checks no condition flags, so all these
            // named items must exist in the layout or First throws InvalidOperationException.
            GetHeaderItem(editor, "SyohinMei2Caption", "Caption").Left = GetLeftPointSyohinMei2(editor).ToString();
            GetBodyItem(editor, "SyohinMei2", "RowDefault").Left = GetLeftPointSyohinMei2(editor).ToString();
            GetBodyItem(editor, "SyohinMei2", "RowDefault_Mei2").Left = GetLeftPointSyohinMei2(editor).ToString();

            // Each unit caption is placed where its sum ends: the Juchu one after ColJuchuTani,
            // where ColJuchuTaniKubun1Suryo follows in the summed order, and the Hachu one after
            // ColHachuTani.
            GetHeaderItem(editor, "JuchuTaniKubun1Caption", "Caption").Left = GetLeftPointJuchuTaniKubun1(editor).ToString();
            GetHeaderItem(editor, "HachuTaniKubun1Caption", "Caption").Left = GetLeftPointHachuTaniKubun1(editor).ToString();
        }

        /// <summary>
        /// 編集 (MinWidthの調整を行うためにオーバーライド)
        /// </summary>
        /// <param name="editor">レイアウトエディター</param>
        protected override void OnEdit(OutputDesignLayoutBuilder editor) {
            // When the second-line product name is not printed, no width change is needed and the
            // base edit runs unchanged.
            if (!m_Condition.IsSyohinMei2 || !m_Condition.IsOutputDetail) {
                base.OnEdit(editor);
                return;
            }

            // MinWidthの調整
            var minWidth = GetLeftPointSyohinMei2(editor) + editor.GetWidthFromDigits(m_Condition.SyohinMei2DisplayDigits, GetFontSizeSyohinMei2(editor)) + GetPaddingLeftSyohinMei2(editor);
            // minWidth is the SyohinMei2 Left, plus the width of SyohinMei2DisplayDigits at its
            // font size, plus its left padding. The page minimum is only ever raised: with Left
            // 300, text width 120 and padding 2 the result is 422, so a MinWidth of 400 becomes
            // 422 while 500 stays 500.
            editor.Page.MinWidth = editor.Page.MinWidth > minWidth ? editor.Page.MinWidth : minWidth;

            // レイアウトチェックを通過できないケースがあったためチェックを通過できるように書き換え
            // 出力種別によってコードと名称の出力可能位置が異なるが、それに対する考慮漏れの問題
            if (editor.ColumnTypes.Count == 0) {
                // A single ColSyohinMei2 column type is added only when the list is empty. A
                // non-empty list is left as it is.
                editor.ColumnTypes.Add(new ColumnType("ColSyohinMei2"));
            }

            // base.OnEdit runs last in both branches, so the MinWidth and column type changes are
            // already in place when it runs.
            base.OnEdit(editor);
        }

        /// <summary>
        /// 指定本体出力項目取得
        /// </summary>
        /// <param name="editor">レイアウトエディター</param>
        /// <param name="itemName">出力項目名</param>
        /// <param name="rowType">行タイプ名</param>
        /// <returns>指定本体出力項目</returns>
        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType) {
            // Returns the first body item whose Name and RowType both match. First throws
            // InvalidOperationException when nothing matches, so a wrong name or row type fails at
            // once instead of being skipped.
            return editor.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// 指定ヘッダ出力項目取得
        /// </summary>
        /// <param name="editor">レイアウトエディター</param>
        /// <param name="itemName">出力項目名</param>
        /// <param name="rowType">行タイプ名</param>
        /// <returns>指定ヘッダ出力項目</returns>
        private OutputItem GetHeaderItem(OutputDesignLayoutBuilder editor, string itemName, string rowType) {
            // Same lookup over HeaderItems. The callers here pass the row type "Caption" for
            // header captions.
            return editor.HeaderItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// <para>商品名（２行目）のLeft座標を取得</para>
        /// </summary>
        /// <param name="editor">レポートエディター</param>
        /// <returns>商品名（２行目）のLeft座標</returns>
        private float GetLeftPointSyohinMei2(OutputDesignLayoutBuilder editor) {
            // Adds GetColumnWidth for every column up to and including ColSyohinCode, in the same
            // order as the visibility checks. The result is the x position where the second-line
            // product name starts. For example, if only ColJuchubi and ColSyohinCode returned
            // widths, say 20 and 40, the result would be 60. A column placed before ColSyohinCode
            // has to appear in this sum and in the two below, or the positions shift.
            return editor.GetColumnWidth("ColJuchuHachuKubun")
                + editor.GetColumnWidth("ColJuchubi")
                + editor.GetColumnWidth("ColHachubi")
                + editor.GetColumnWidth("ColSyoriMei")
                + editor.GetColumnWidth("ColDenpyoNo")
                + editor.GetColumnWidth("ColJuchuMaisu")
                + editor.GetColumnWidth("ColHachuMaisu")
                + editor.GetColumnWidth("ColJuchuNo")
                + editor.GetColumnWidth("ColChumonNo")
                + editor.GetColumnWidth("ColTokuisaki")
                + editor.GetColumnWidth("ColHachusaki")
                + editor.GetColumnWidth("ColJuchuKingakuZeikomi")
                + editor.GetColumnWidth("ColHachuKingakuZeikomi")
                + editor.GetColumnWidth("ColJuchuChokusosakiCode")
                + editor.GetColumnWidth("ColJuchuNo2")
                + editor.GetColumnWidth("ColJuchuTantosyaCode")
                + editor.GetColumnWidth("ColJuchuBumonCode")
                + editor.GetColumnWidth("ColJuchuTekiyoMei")
                + editor.GetColumnWidth("ColJuchuProCode")
                + editor.GetColumnWidth("ColHachuChokusosakiCode")
                + editor.GetColumnWidth("ColChumonNo2")
                + editor.GetColumnWidth("ColHachuTantosyaCode")
                + editor.GetColumnWidth("ColHachuBumonCode")
                + editor.GetColumnWidth("ColHachuTekiyoMei")
                + editor.GetColumnWidth("ColHachuProCode")
                + editor.GetColumnWidth("ColFusen")
                + editor.GetColumnWidth("ColSyohinCode");
        }

        /// <summary>
        /// <para>受注単位区分１（数量）のLeft座標を取得</para>
        /// </summary>
        /// <param name="editor">レポートエディター</param>
        /// <returns>受注単位区分１（数量）のLeft座標</returns>
        private float GetLeftPointJuchuTaniKubun1(OutputDesignLayoutBuilder editor) {
            // Starts with the same terms as GetLeftPointSyohinMei2, then continues through the
            // product, warehouse, lot and Juchu quantity columns up to ColJuchuTani. The result is
            // the start of ColJuchuTaniKubun1Suryo, so the caption sits over the pair of columns
            // it names.
            return editor.GetColumnWidth("ColJuchuHachuKubun")
                + editor.GetColumnWidth("ColJuchubi")
                + editor.GetColumnWidth("ColHachubi")
                + editor.GetColumnWidth("ColSyoriMei")
                + editor.GetColumnWidth("ColDenpyoNo")
                + editor.GetColumnWidth("ColJuchuMaisu")
                + editor.GetColumnWidth("ColHachuMaisu")
                + editor.GetColumnWidth("ColJuchuNo")
                + editor.GetColumnWidth("ColChumonNo")
                + editor.GetColumnWidth("ColTokuisaki")
                + editor.GetColumnWidth("ColHachusaki")
                + editor.GetColumnWidth("ColJuchuKingakuZeikomi")
                + editor.GetColumnWidth("ColHachuKingakuZeikomi")
                + editor.GetColumnWidth("ColJuchuChokusosakiCode")
                + editor.GetColumnWidth("ColJuchuNo2")
                + editor.GetColumnWidth("ColJuchuTantosyaCode")
                + editor.GetColumnWidth("ColJuchuBumonCode")
                + editor.GetColumnWidth("ColJuchuTekiyoMei")
                + editor.GetColumnWidth("ColJuchuProCode")
                + editor.GetColumnWidth("ColHachuChokusosakiCode")
                + editor.GetColumnWidth("ColChumonNo2")
                + editor.GetColumnWidth("ColHachuTantosyaCode")
                + editor.GetColumnWidth("ColHachuBumonCode")
                + editor.GetColumnWidth("ColHachuTekiyoMei")
                + editor.GetColumnWidth("ColHachuProCode")
                + editor.GetColumnWidth("ColFusen")
                + editor.GetColumnWidth("ColSyohinCode")
                + editor.GetColumnWidth("ColSyohinMei")
                + editor.GetColumnWidth("ColKikakuKataban")
                + editor.GetColumnWidth("ColColor")
                + editor.GetColumnWidth("ColSize")
                + editor.GetColumnWidth("ColSokoCode")
                + editor.GetColumnWidth("ColJuchuTaniKubun")
                + editor.GetColumnWidth("ColJuchuLotNo")
                + editor.GetColumnWidth("ColJuchuLotLimit")
                + editor.GetColumnWidth("ColJuchuIrisu")
                + editor.GetColumnWidth("ColJuchuHakosu")
                + editor.GetColumnWidth("ColJuchuSuryo")
                + editor.GetColumnWidth("ColJuchuTani");
        }

        /// <summary>
        /// <para>発注単位区分１（数量）のLeft座標を取得</para>
        /// </summary>
        /// <param name="editor">レポートエディター</param>
        /// <returns>発注単位区分１（数量）のLeft座標</returns>
        private float GetLeftPointHachuTaniKubun1(OutputDesignLayoutBuilder editor) {
            // Continues the Juchu sum through the first unit division pair, price, amount, the
            // ColGenTanka to ColBaikaKingaku columns and the Hachu quantity columns up to
            // ColHachuTani. The result is the start of ColHachuTaniKubun1Suryo.
            return editor.GetColumnWidth("ColJuchuHachuKubun")
                + editor.GetColumnWidth("ColJuchubi")
                + editor.GetColumnWidth("ColHachubi")
                + editor.GetColumnWidth("ColSyoriMei")
                + editor.GetColumnWidth("ColDenpyoNo")
                + editor.GetColumnWidth("ColJuchuMaisu")
                + editor.GetColumnWidth("ColHachuMaisu")
                + editor.GetColumnWidth("ColJuchuNo")
                + editor.GetColumnWidth("ColChumonNo")
                + editor.GetColumnWidth("ColTokuisaki")
                + editor.GetColumnWidth("ColHachusaki")
                + editor.GetColumnWidth("ColJuchuKingakuZeikomi")
                + editor.GetColumnWidth("ColHachuKingakuZeikomi")
                + editor.GetColumnWidth("ColJuchuChokusosakiCode")
                + editor.GetColumnWidth("ColJuchuNo2")
                + editor.GetColumnWidth("ColJuchuTantosyaCode")
                + editor.GetColumnWidth("ColJuchuBumonCode")
                + editor.GetColumnWidth("ColJuchuTekiyoMei")
                + editor.GetColumnWidth("ColJuchuProCode")
                + editor.GetColumnWidth("ColHachuChokusosakiCode")
                + editor.GetColumnWidth("ColChumonNo2")
                + editor.GetColumnWidth("ColHachuTantosyaCode")
                + editor.GetColumnWidth("ColHachuBumonCode")
                + editor.GetColumnWidth("ColHachuTekiyoMei")
                + editor.GetColumnWidth("ColHachuProCode")
                + editor.GetColumnWidth("ColFusen")
                + editor.GetColumnWidth("ColSyohinCode")
                + editor.GetColumnWidth("ColSyohinMei")
                + editor.GetColumnWidth("ColKikakuKataban")
                + editor.GetColumnWidth("ColColor")
                + editor.GetColumnWidth("ColSize")
                + editor.GetColumnWidth("ColSokoCode")
                + editor.GetColumnWidth("ColJuchuTaniKubun")
                + editor.GetColumnWidth("ColJuchuLotNo")
                + editor.GetColumnWidth("ColJuchuLotLimit")
                + editor.GetColumnWidth("ColJuchuIrisu")
                + editor.GetColumnWidth("ColJuchuHakosu")
                + editor.GetColumnWidth("ColJuchuSuryo")
                + editor.GetColumnWidth("ColJuchuTani")
                + editor.GetColumnWidth("ColJuchuTaniKubun1Suryo")
                + editor.GetColumnWidth("ColJuchuTaniKubun1Tani")
                + editor.GetColumnWidth("ColJuchuTanka")
                + editor.GetColumnWidth("ColJuchuKingaku")
                + editor.GetColumnWidth("ColGenTanka")
                + editor.GetColumnWidth("ColGenka")
                + editor.GetColumnWidth("ColArarieki")
                + editor.GetColumnWidth("ColRiekiRitsu")
                + editor.GetColumnWidth("ColBaiTanka")
                + editor.GetColumnWidth("ColBaikaKingaku")
                + editor.GetColumnWidth("ColHachuTaniKubun")
                + editor.GetColumnWidth("ColHachuIrisu")
                + editor.GetColumnWidth("ColHachuHakosu")
                + editor.GetColumnWidth("ColHachuSuryo")
                + editor.GetColumnWidth("ColHachuTani");
        }

        /// <summary>
        /// <para>商品名（２行目）のフォントサイズを取得</para>
        /// </summary>
        /// <param name="editor">レポートエディター</param>
        /// <returns>商品名（２行目）のフォントサイズ</returns>
        private float GetFontSizeSyohinMei2(OutputDesignLayoutBuilder editor) {
            // A FontSize of 0 on the RowDefault SyohinMei2 item falls back to the page base font
            // size: 0 with a base of 9 gives 9, while an item size of 8 gives 8. Only the
            // RowDefault row is read, not RowDefault_Mei2, and the item is looked up twice.
            return GetBodyItem(editor, "SyohinMei2", "RowDefault").FontSize == 0
                    ? editor.Page.BaseFont.Size
                    : GetBodyItem(editor, "SyohinMei2", "RowDefault").FontSize;
        }

        /// <summary>
        /// <para>商品名（２行目）のパディング左を取得</para>
        /// </summary>
        /// <param name="editor">レポートエディター</param>
        /// <returns>商品名（２行目）のパディング左</returns>
        private float GetPaddingLeftSyohinMei2(OutputDesignLayoutBuilder editor) {
            // Reads the left padding from the RowDefault row only. OnEdit adds it to the minimum
            // width so the padded text still fits.
            return GetBodyItem(editor, "SyohinMei2", "RowDefault").PaddingLeft;
        }
    }
}
