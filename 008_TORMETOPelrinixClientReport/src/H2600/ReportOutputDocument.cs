/*
 * Shapes H2600 output for print, Excel and CSV. SetRowType picks a form row type per record from
 * its DataKubun, the first condition in the header and the output mode. For non-tabular print,
 * OnAfterRecordOutput then inserts blank rows and the rows listed in AnyRowTypes, and forces a new
 * page when the row group is not printable. The item hooks fill title captions, number formats,
 * width-limited key text and Excel-only values. NeedToNextPage breaks after first-level subtotals,
 * and the caption overrides build Excel header names.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
    /// <summary>
    /// Every hook casts context.Header to List&lt;BEH2600Condition&gt; and reads only element [0],
    /// so that list must hold at least one condition.
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BEH2600Condition>
    {
        #region H2600行タイプ
        //********************************************************************************
        /// <summary>
        /// H2600行タイプ
        /// </summary>
        //********************************************************************************
        protected static class H2600RowType
        {
            /// <summary>
            /// ２階層目
            /// </summary>
            public const string RowKey2 = "RowKey2";
            /// <summary>
            /// ２階層目（商品（サービス）３行表示）
            /// </summary>
            public const string RowKey2_3Line = "RowKey2_3Line";
            /// <summary>
            /// データ
            /// </summary>
            public const string RowDefault = "RowDefault";
            /// <summary>
            /// データ（１行に収める）
            /// </summary>
            public const string RowDefault_1Line = "RowDefault_1Line";
            /// <summary>
            /// データ（２行に収める）
            /// </summary>
            public const string RowDefault_2Line = "RowDefault_2Line";
            /// <summary>
            /// データ（商品（サービス）２呼び方）
            /// </summary>
            public const string RowSyohinMei2 = "RowSyohinMei2";
            /// <summary>
            /// データ（規格型番＋色サイズ）
            /// </summary>
            public const string RowKikakuKataban = "RowKikakuKataban";
            /// <summary>
            /// データ（商品（サービス）３行表示）
            /// </summary>
            public const string RowDefault_3Line = "RowDefault_3Line";
            /// <summary>
            /// ２階層目小計
            /// </summary>
            public const string RowKey2Total = "RowKey2Total";
            /// <summary>
            /// ２階層目小計（商品（サービス）３行表示）
            /// </summary>
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";
            /// <summary>
            /// １階層目小計
            /// </summary>
            public const string RowKey1Total = "RowKey1Total";
            /// <summary>
            /// １階層目小計（商品（サービス）３行表示）
            /// </summary>
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";
            /// <summary>
            /// 期間小計
            /// </summary>
            public const string RowKikanTotal = "RowKikanTotal";
            /// <summary>
            /// 期間小計（商品（サービス）３行表示）
            /// </summary>
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
        }
        #endregion

        #region メンバ変数
        // *****************************************************************************
        /// <summary>
        /// 出力条件
        /// </summary>
        // *****************************************************************************
        private readonly OutputConditionEx m_OutputCondition;
        #endregion

        #region コンストラクタ
        // =============================================================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputCondition">出力条件</param>
        // =============================================================================
        public ReportOutputDocument(OutputConditionEx outputCondition)
        {
            // SetRowType and OnAfterRecordOutput read IsTabular from this output condition.
            m_OutputCondition = outputCondition;
        }
        #endregion

        #region オーバーライドメソッド
        //********************************************************************************
        /// <summary>
        /// ページ出力開始時の処理
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        //********************************************************************************
        protected override void OnBeginPage(DocumentContext context)
        {
            // 基底クラスの処理を実行
            base.OnBeginPage(context);

            // Only CSV output gets this fixed sheet name; print and Excel keep whatever the base
            // call set.
            if (context.OutputType == OutputType.OutputCSV)
            {
                // シート名を変更
                context.SheetName = "見積集計表";
            }
        }

        //********************************************************************************
        /// <summary>
        /// 行タイプ設定
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        //********************************************************************************
        protected override void SetRowType(DocumentContext context)
        {
            // 条件リストを取得
            BEH2600Condition condition = (context.Header as List<BEH2600Condition>)[0];

            // 現在の行のデータを取得
            H2600OutputEntity entity = context.Record as H2600OutputEntity;

            // bool3Line needs all five conditions: Key3 is product, the output is not CSV, the
            // layout is tabular, product name 2 is on, and at least one of spec, color or size is
            // on. For example, tabular print with product name 2 and only color on gives true;
            // turning product name 2 off gives false.
            bool isTabular = (m_OutputCondition.OtherOutputCondition.IsTabular);
            // 商品（サービス）３行出力チェック フラグ
            bool bool3Line = condition.Key3 == KomokuID.Shohin                     // 条件＝商品
                            && !(context.OutputType == OutputType.OutputCSV) // ＣＳＶ以外
                            && isTabular                                   // 一覧形式
                            && condition.IsSyohinMei2                      // 商品名２
                            && (condition.IsKikaku || condition.IsColor || condition.IsSize); // 商品明細３点

            // DataKubun values with no case here leave RowType as it was.
            switch (entity.DataKubun)
            {
                case BEH2600.DataKubunType.Level2:
                    // Headers and all three total levels switch to their _3Line forms exactly when
                    // bool3Line is true. That is the same case in which tabular data rows use
                    // RowDefault_3Line.
                    entity.RowType = (bool3Line) ? H2600RowType.RowKey2_3Line : H2600RowType.RowKey2;
                    break;

                case BEH2600.DataKubunType.Data:
                // Managed and out-of-management data rows share one row-type rule.
                case BEH2600.DataKubunType.KanrigaiData:
                    if (context.OutputType == OutputType.OutputCSV)
                    {
                        // CSV always uses the plain data row, whatever Key3 and the display flags
                        // are.
                        entity.RowType = H2600RowType.RowDefault;
                    }
                    else if (isTabular)
                    {
                        // Branch order matters. Once bool3Line is false with product and
                        // spec/color/size on, product name 2 must be off. So the name-2 branch
                        // below is reached only when spec, color and size are all off.
                        if (bool3Line)
                        {
                            // 商品明細に改行が含まれているパターン
                            entity.RowType = H2600RowType.RowDefault_3Line;
                        }
                        else if (condition.Key3 == KomokuID.Shohin
                            && (condition.IsKikaku || condition.IsColor || condition.IsSize))
                        {
                            // 条件＝商品で規格型番明細コンテキストが設定さてれている場合
                            entity.RowType = H2600RowType.RowKikakuKataban;
                        }
                        else if (condition.Key3 == KomokuID.Shohin && condition.IsSyohinMei2)
                        {
                            // 条件＝商品で商品明細２コンテキストが設定さてれている場合
                            entity.RowType = H2600RowType.RowSyohinMei2;
                        }
                        else
                        {
                            // Tabular rows for non-product keys, or product rows with none of the
                            // display flags, use the plain data row.
                            entity.RowType = H2600RowType.RowDefault;
                        }
                    }
                    else
                    {
                        // Non-tabular print: customer and project rows use the two-line data row
                        // and get no extra rows.
                        if (condition.Key3 == KomokuID.Tokuisaki || condition.Key3 == KomokuID.Project)
                        {
                            // 条件＝取引先／プロジェクト。
                            entity.RowType = H2600RowType.RowDefault_2Line;
                        }
                        else if (condition.Key3 == KomokuID.Shohin)
                        {
                            // 条件＝商品。AnyRowTypes にデータ行を格納。
                            entity.AnyRowTypes.Clear();
                            // AnyRowTypes was cleared just above, so calling SetRowType again on
                            // the same entity does not pile up duplicate entries. The product name
                            // itself goes on a single-line row.
                            entity.RowType = H2600RowType.RowDefault_1Line;
                            // The name-2 row is added only when the flag is on and the entity's
                            // value is not empty. Being added first, it is inserted before the
                            // spec row.
                            if (HasSyohinMei2Row(condition, entity.SyohinMei2))
                            {
                                entity.AnyRowTypes.Add(H2600RowType.RowSyohinMei2);
                            }
                            // At most one spec/color/size row is added, even when several of the
                            // three values are present.
                            if (HasKikakuRow(condition, entity))
                            {
                                entity.AnyRowTypes.Add(H2600RowType.RowKikakuKataban);
                            }
                            if (entity.AnyRowTypes.Count == 0)
                            {
                                // With neither extra row, a blank row is queued instead. Every
                                // non-tabular product data row therefore carries at least one
                                // extra row. This also keeps it out of the data-to-data blank-row
                                // rule in OnAfterRecordOutput, which requires an empty
                                // AnyRowTypes.
                                entity.AnyRowTypes.Add("RowBlank");
                            }
                        }
                        else
                        {
                            // Other keys use a single-line row. AnyRowTypes is not touched here.
                            entity.RowType = H2600RowType.RowDefault_1Line;
                        }
                    }
                    break;

                case BEH2600.DataKubunType.Level2Total:
                    // Second-level subtotal.
                    entity.RowType = (bool3Line) ? H2600RowType.RowKey2Total_3Line : H2600RowType.RowKey2Total;
                    break;

                case BEH2600.DataKubunType.Level1Total:
                    // First-level subtotal. NeedToNextPage starts a new page after this row unless
                    // the period total follows.
                    entity.RowType = (bool3Line) ? H2600RowType.RowKey1Total_3Line : H2600RowType.RowKey1Total;
                    break;

                case BEH2600.DataKubunType.TotalCaption:
                    // TotalCaption rows map to the period-total row type.
                    entity.RowType = (bool3Line) ? H2600RowType.RowKikanTotal_3Line : H2600RowType.RowKikanTotal;
                    break;
            }
        }

        //********************************************************************************
        /// <summary>
        /// 出力直後の処理
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        //********************************************************************************
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // ＣＳＶまたは一覧形式は対象外
            if (context.OutputType == OutputType.OutputCSV || m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // CSV and tabular output skip blank and extra rows and the page-fit check.
                // SetRowType fills AnyRowTypes only in the non-tabular print path.
                return;
            }

            // 条件リストを取得
            List<BEH2600Condition> conditionList = context.Header as List<BEH2600Condition>;

            // 現在の行のデータを取得
            H2600OutputEntity entity = context.Record as H2600OutputEntity;

            // 次の行のデータを取得
            H2600OutputEntity nextEntity = context.PeekNextRecord() as H2600OutputEntity;

            // 2階層目小計行で、次の行が２階層目以下であれば空行を付加
            if (entity.DataKubun == BEH2600.DataKubunType.Level2Total && nextEntity != null)
            {
                // A blank row follows a second-level subtotal only when the next record starts
                // another second-level group or is data. Nothing is added before a first-level
                // subtotal, the period total, or at the end.
                if (nextEntity.DataKubun == BEH2600.DataKubunType.Level2 || nextEntity.DataKubun == BEH2600.DataKubunType.Data
                    || nextEntity.DataKubun == BEH2600.DataKubunType.KanrigaiData)
                {
                    // Inserts are requested in this order: this blank row, then each AnyRowTypes
                    // entry in list order, then possibly the data-to-data blank row below. Each
                    // inserted row is a copy of the current entity with only RowType replaced.
                    InsertRow(new H2600OutputEntity(entity) { RowType = "RowBlank" });
                }
            }

            // あり得ない行を出力
            // AnyRowTypes に格納されている行は、フォームで設定できない行タイプ。
            entity.AnyRowTypes.ForEach
            (
                (type) => InsertRow(new H2600OutputEntity(entity) { RowType = type })
            );

            // 取引先／プロジェクト以外でデータ行の次がデータ行であれば空行を付加
            if (conditionList[0].Key3 != KomokuID.Tokuisaki
                && conditionList[0].Key3 != KomokuID.Project
                && entity.AnyRowTypes.Count == 0
                && entity.DataKubun == BEH2600.DataKubunType.Data)
            {
                // This applies only to Data rows, not out-of-management rows, with an empty
                // AnyRowTypes. Non-tabular product rows always have extras, so in practice it
                // covers key types other than product, customer and project. For example, two
                // consecutive department data rows get a blank row between them.
                if (nextEntity.DataKubun == BEH2600.DataKubunType.Data
                    || nextEntity.DataKubun == BEH2600.DataKubunType.KanrigaiData)
                {
                    // The blank separator is again a copy of the current row, marked with RowType
                    // RowBlank.
                    InsertRow(new H2600OutputEntity(entity) { RowType = "RowBlank" });
                }
            }

            // 継続行チェック
            if (entity.DataKubun == BEH2600.DataKubunType.Data || entity.DataKubun == BEH2600.DataKubunType.KanrigaiData)
            {
                // The list is copied so that adding the main row type below does not change the
                // entity's own AnyRowTypes.
                List<string> rowTypes = new List<string>(entity.AnyRowTypes);

                // The extra rows and the main row are checked together as one group.
                rowTypes.Add(entity.RowType);

                if (context.IsPrintAbleRow(rowTypes) == false)
                {
                    // When the context reports the group as not printable, NextPage is set for the
                    // whole group rather than only for one of its rows.
                    context.NextPage = true;
                }
            }
        }
        #endregion

        #region オーバーライド（ 帳票→Excel ）
        //********************************************************************************
        /// <summary>
        /// 項目出力開始時の処理（共通）
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        //********************************************************************************
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base handling runs first, so the values set below override it.
            base.OnBeginItemCommon(context);

            // 項目の帳票での出力先が値有りのみのものなら次へ（空行に出力する項目は処理しない）
            if (string.IsNullOrEmpty(context.Item.Name)) { return; }

            // TITLE items get captions built from the first condition; DETAIL items get per-record
            // formatting.
            if (context.Item.OutputClass == OutputClass.TITLE)
            {
                // 条件リストを取得
                List<BEH2600Condition> conditionList = context.Header as List<BEH2600Condition>;

                switch (context.Item.Name)
                {
                    case "Key1Title":       // 集計単位（1階層目）名_段見出
                        // With no first-level key, the title item keeps whatever value it already
                        // had.
                        if (conditionList[0].Key1 == KomokuID.Non) { break; }

                        {
                            H2600OutputEntity entity = context.Record as H2600OutputEntity;

                            // 分類名称
                            string strBunrui = KomokuEdit.EditBunruiId(conditionList[0].Key1, conditionList[0].SysInfo, true);

                            // 分類値編集
                            string strValueKey = string.Empty;
                            // Department groups format only code and name 1 at the department code
                            // width. Other keys go through EditCode, which also receives name 2.
                            if (conditionList[0].Key1 == KomokuID.Buryokugroup)
                            {
                                strValueKey = KomokuEdit.EditFormBumonGroupCode(conditionList[0].SysInfo.BumonKeta, entity.Key1Code, entity.Key1Mei1);
                            }
                            else
                            {
                                strValueKey = KomokuEdit.EditCode(conditionList[0].Key1, conditionList[0].SysInfo,
                                                    entity.Key1Code, entity.Key1Mei1, entity.Key1Mei2);
                            }

                            // The result is the category name and the formatted key, joined by a
                            // full-width colon.
                            context.Item.Value = strBunrui + "：" + strValueKey;
                        }
                        break;

                    case "TitleOther":      // 金額名・日付範囲
                        // The amount label shows tax-included or tax-excluded, from InKomiFlg.
                        string strModel = "【金額：" + (conditionList[0].InKomiFlg == InKomiFlg.Komi ? "税込" : "税抜") + "】";
                        string strDate = KomokuEdit.EditDateFromTo(conditionList[0].SysInfo.Nengo, conditionList[0].CalcDateFrom, conditionList[0].CalcDateTo);
                        // The amount label and the date range are separated by two spaces.
                        context.Item.Value = strModel + "  " + strDate;
                        break;

                    case "Key3Title":       // 分類名称（3階層目）
                        // The third-level caption comes from the term settings, with the second
                        // argument true.
                        context.Item.Value = conditionList[0].SysInfo.GetName(conditionList[0].Key3, true);
                        break;

                    case "SeiyakusuTitle":  // 成約数または成約件数
                        // InjiTypeSyohin picks quantity wording; otherwise case-count wording is
                        // used. The cancel and remaining-quote titles below follow the same flag.
                        context.Item.Value = (conditionList[0].InjiTypeSyohin ? "成約数" : "成約件数");
                        break;

                    case "CancelsuTitle":   // キャンセル数またはキャンセル件数
                        context.Item.Value = (conditionList[0].InjiTypeSyohin ? "ｷｬﾝｾﾙ数" : "ｷｬﾝｾﾙ件数");
                        break;

                    case "MitsumoriZansuTitle":   // 見積残数または見積残件数
                        context.Item.Value = (conditionList[0].InjiTypeSyohin ? "見積残数" : "見積残件数");
                        break;
                }
            }
            else if (context.Item.OutputClass == OutputClass.DETAIL)
            {
                // 現在の行のデータを取得
                H2600OutputEntity entity = context.Record as H2600OutputEntity;

                // 項目名を取得
                string strValue = context.Item.Name;

                switch (strValue)
                {
                    case "Seiyakusu":
                    case "Cancelsu":
                    case "MitsumoriZansu":
                        // A SuryoKeta of -1 blanks all three count columns for the row. Otherwise
                        // the digit format uses MaxSuryoKeta, not SuryoKeta.
                        if ((int)entity.SuryoKeta == -1)
                        {
                            context.Item.Value = null;
                            break;
                        }
                        SetDigitFormat(context, entity.MaxSuryoKeta);
                        break;

                    default:
                        break;
                }
            }
        }

        // ********************************************************************************
        /// <summary>
        /// 項目出力開始時の処理（帳票のみ）
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        // ********************************************************************************
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // These print-only widths apply to DETAIL items.
            if (context.Item.OutputClass == OutputClass.DETAIL)
            {
                // 条件リストを取得
                List<BEH2600Condition> conditionList = context.Header as List<BEH2600Condition>;

                // 現在の行のデータを取得
                H2600OutputEntity entity = context.Record as H2600OutputEntity;

                // 項目名を取得
                string strValue = context.Item.Name;

                switch (strValue)
                {
                    // The width limit is the key's display digits plus its code width plus 2. For
                    // example, a customer code width of 6 and customer display digits of 20 give
                    // GetDisplayDigitText a limit of 28.
                    case "Key3CodeAndMei1":
                        if (conditionList[0].Key3 == KomokuID.Tokuisaki)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.TokuisakiKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].TorihikisakiDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Shohin)
                        {
                            // 商品の場合はＳＣＤの有無によって桁数が異なる
                            int intKeta = (conditionList[0].IsScd) ? conditionList[0].SysInfo.SyohinKeta + 2 : 0;
                            // For product keys the code width is added only when IsScd is on;
                            // otherwise the limit is the name digits alone. This is the only
                            // branch that maps a null Key3CodeAndMei1 to an empty string.
                            context.Item.Value = (entity.Key3CodeAndMei1 == null) ? string.Empty
                                               : KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1, conditionList[0].SyohinMeiDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Bumon
                            || conditionList[0].Key3 == KomokuID.SyukeiBumon)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.BumonKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].BumonDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Tantosya
                            || conditionList[0].Key3 == KomokuID.SyukeiTantosya)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.TantosyaKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].TantosyaDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Tok_Kubun1
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun2
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun3
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun4
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun5)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.TokuisakiKubunKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].TorihikisakiKubunDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Syo_Torikubun1
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun2
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun3
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun4
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun5)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.SyohinKubunKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].SyohinKubunDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Youken)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.TekiyoKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].YokenDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Project)
                        {
                            // Project keys use a fixed 18 in place of a code width from the system
                            // settings.
                            var intKeta = 18;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3CodeAndMei1,
                                                            conditionList[0].ProjectDisplayDigits + intKeta);
                        }
                        // Key3 values with no branch here keep the value already set on the item.
                        break;

                    case "Key3Mei2":
                        // Name 2 uses the same width rule per key as the code-and-name column.
                        // Youken has no branch here, so its Key3Mei2 value is left as set.
                        if (conditionList[0].Key3 == KomokuID.Tokuisaki)
                        {
                            // 桁数指定（「コード ＋ キー名２」桁数)
                            int intKeta = conditionList[0].SysInfo.TokuisakiKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].TorihikisakiDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Shohin)
                        {
                            // 商品の場合はＳＣＤの有無によって桁数が異なる
                            int intKeta = (conditionList[0].IsScd) ? conditionList[0].SysInfo.SyohinKeta + 2 : 0;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].SyohinMeiDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Bumon
                            || conditionList[0].Key3 == KomokuID.SyukeiBumon)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.BumonKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].BumonDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Tantosya
                            || conditionList[0].Key3 == KomokuID.SyukeiTantosya)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.TantosyaKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].TantosyaDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Tok_Kubun1
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun2
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun3
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun4
                            || conditionList[0].Key3 == KomokuID.Tok_Kubun5)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.TokuisakiKubunKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].TorihikisakiKubunDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Syo_Torikubun1
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun2
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun3
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun4
                            || conditionList[0].Key3 == KomokuID.Syo_Torikubun5)
                        {
                            // 桁数指定（「コード ＋ キー名１」桁数)
                            int intKeta = conditionList[0].SysInfo.SyohinKubunKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].SyohinKubunDisplayDigits + intKeta);
                        }
                        else if (conditionList[0].Key3 == KomokuID.Project)
                        {
                            var intKeta = 18;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(entity.Key3Mei2,
                                                            conditionList[0].ProjectDisplayDigits + intKeta);
                        }
                        break;
                    case "SyohinMei2":
                        // 桁数指定（「桁数」桁数[固定]) ※商品以外の値は空なので専用のものは用意しない
                        if (conditionList[0].Key3 == KomokuID.Shohin)
                        {
                            // ＳＣＤにあわせて桁数
                            string strIndent = (conditionList[0].IsScd) ? string.Empty.PadLeft(conditionList[0].SysInfo.SyohinKeta + 2) : string.Empty;

                            // When IsScd is on, name 2 is indented by the product code width plus
                            // 2 spaces, the same amount the code-and-name column adds. For
                            // example, a product code width of 13 gives 15 leading spaces. The
                            // name-2 text itself is cut to its own digit count.
                            context.Item.Value = strIndent + KomokuEdit.GetDisplayDigitText(entity.SyohinMei2, conditionList[0].SyohinMei2DisplayDigits);
                        }
                        break;

                    case "Kikaku_Color_Size":
                        // 桁数指定（「桁数」桁数[固定]) ※商品以外の値は空なので専用のものは用意しない
                        if (conditionList[0].Key3 == KomokuID.Shohin)
                        {
                            // ＳＣＤにあわせて桁数
                            string strIndent = (conditionList[0].IsScd) ? string.Empty.PadLeft(conditionList[0].SysInfo.SyohinKeta + 2) : string.Empty;

                            // Spec, color and size are combined by EditKikakuColorSize under the
                            // same indent rule. Key types other than product leave this item
                            // untouched.
                            context.Item.Value = strIndent + KomokuEdit.EditKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, conditionList[0]);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        //********************************************************************************
        /// <summary>
        /// 項目出力開始時の処理（Excelのみ）
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        //********************************************************************************
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Runs after the common item handling for Excel.
            base.OnBeginItemExcel(context);

            // 項目の帳票での出力先が値有りのみのものなら次へ（空行に出力する項目は処理しない）
            if (string.IsNullOrEmpty(context.Item.Name)) { return; }

            if (context.Item.OutputClass == OutputClass.DETAIL)
            {
                // 現在の行のデータを取得
                H2600OutputEntity entity = context.Record as H2600OutputEntity;

                // 項目名を取得
                string strValue = context.Item.Name;

                switch (strValue)
                {
                    // When KanrigaiFlag is 1, the Excel code cell is cleared for that row; other
                    // flag values keep the code.
                    case "Key3Code":
                        // 管理外の場合、コードをクリアする
                        if (entity.KanrigaiFlag == 1) { context.Item.Value = null; }
                        break;

                    case "DataKubun":
                        // 数値変換
                        context.Item.Value = (int)entity.DataKubun;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        #region オーバーライドメソッド（ データ読み込み時の次ページチェック用 ）
        //********************************************************************************
        /// <summary>
        /// 改ページが必要かどうかを判定
        /// </summary>
        /// <param name="context">出力時のコンテキスト情報</param>
        //********************************************************************************
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // ＣＳＶは対象外
            if (context.OutputType == OutputType.OutputCSV)
            {
                // CSV output has no pages, so no break is requested.
                return false;
            }

            // 現在の行のデータを取得
            H2600OutputEntity entity = context.Record as H2600OutputEntity;

            // 次の行のデータを取得
            H2600OutputEntity nextEntity = context.PeekNextRecord() as H2600OutputEntity;

            // １階層目小計の次は改ページ（最後のデータでは改ページを行わない）
            if (entity != null && nextEntity != null
                && entity.DataKubun == H2600OutputEntity.DataKubunType.Level1Total
                && nextEntity.DataKubun != H2600OutputEntity.DataKubunType.TotalCaption)
            {
                // A page break follows each first-level subtotal. There is no break when the next
                // record is the period total or when there is no next record. For example, the
                // sequence Level1Total, Level2 breaks, but Level1Total, TotalCaption does not.
                return true;
            }

            return false;
        }
        #endregion

        #region オーバーライド（Excel名称項目）
        //********************************************************************************
        /// <summary>
        /// 上段コード名称を取得
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">用語設定情報</param>
        /// <returns>コード名称</returns>
        //********************************************************************************
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Builds the Excel caption for the upper-level key code column.
            string strCaption = string.Empty;

            // 部門グループは特殊処理
            if (key == KomokuID.Buryokugroup)
            {
                // Department groups use a fixed caption instead of the term-settings name.
                strCaption = "部門グループ";
            }
            else
            {
                strCaption = sysInfo.GetName(key, false);
            }

            if (key != KomokuID.Gamen
                && key != KomokuID.Youken
                && key != KomokuID.Masshou
                && key != KomokuID.Tekiyo)
            {
                // The code suffix is appended for every key except screen heading, Youken, Masshou
                // and Tekiyo. For example, a department group yields the group caption followed by
                // コード.
                strCaption += "コード";
            }
            return strCaption;
        }

        //********************************************************************************
        /// <summary>
        /// 上段名称１の名称を取得
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">用語設定情報</param>
        /// <returns>名称</returns>
        //********************************************************************************
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Youken and department groups return fixed captions before the term settings are
            // read.
            if (key == KomokuID.Youken)
            {
                return "要件名";
            }
            if (key == KomokuID.Buryokugroup)
            {
                return "部門グループ名";
            }

            // 用語設定
            string strCaption = sysInfo.GetName(key, false);

            // The screen heading, Masshou and Tekiyo keys return null, meaning no name-1 column
            // caption. The first of these checks comes after GetName has already been called.
            if (key == KomokuID.Gamen)
            {
                // 画面見出しは名称なし
                return null;
            }
            else if (key == KomokuID.Tokuisaki)
            {
                // 取引先は特殊処理
                strCaption += "名１";
            }
            else if (key == KomokuID.Masshou || key == KomokuID.Tekiyo)
            {
                // 名称なし
                return null;
            }
            else
            {
                strCaption += "名";
            }
            return strCaption;
        }

        //********************************************************************************
        /// <summary>
        /// 上段名称２の名称を取得
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">用語設定情報</param>
        /// <returns>名称</returns>
        //********************************************************************************
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The name-2 suffix is appended for every key, with no exceptions or null returns.
            return sysInfo.GetName(key, false) + "名２";
        }
        #endregion

        #region privateメソッド
        //********************************************************************************
        /// <summary>
        /// 商品（サービス）明細２行出力チェック
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="syohinMei2">商品明細２</param>
        /// <returns>判定結果</returns>
        //********************************************************************************
        private bool HasSyohinMei2Row(BEH2600Condition condition, string syohinMei2)
        {
            //商品（サービス）明細２の値が空じゃない場合
            if (condition.IsSyohinMei2 == true && string.IsNullOrEmpty(syohinMei2) == false)
            {
                // True only when name 2 is enabled and the value is not null or empty.
                return true;
            }
            else
            {
                return false;
            }
        }

        //********************************************************************************
        /// <summary>
        /// 規格型番／色／サイズ表示行出力チェック
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="outputEntity">出力エンティティ</param>
        /// <returns>判定結果</returns>
        //********************************************************************************
        private bool HasKikakuRow(BEH2600Condition condition, H2600OutputEntity outputEntity)
        {
            //規格型番の値が空じゃない場合
            if (condition.IsKikaku == true && string.IsNullOrEmpty(outputEntity.KikakuKataban) == false)
            {
                // The first enabled, non-empty value among spec, color and size decides; the
                // result is the same for one match or several.
                return true;
            }

            //色の値が空じゃない場合
            if (condition.IsColor == true && string.IsNullOrEmpty(outputEntity.Color) == false)
            {
                return true;
            }

            //サイズの値が空じゃない場合
            if (condition.IsSize == true && string.IsNullOrEmpty(outputEntity.Size) == false)
            {
                return true;
            }

            // False when every enabled field is empty or none is enabled.
            return false;
        }
        #endregion
    }
}
