/*
 * Shared base for the H4C00 report's printed, preview and Excel output. The framework calls its
 * overrides per document, page, record and item. Settings come from the first BEH4C00Condition in
 * the header list, and each record is an H4C00OutputEntity. In preview output, OnBeginPage adds
 * bookmarks each time the Denku or Key1 code changes. The last values seen are kept in two fields
 * that OnBeginDocument resets. SetRowType maps each record's DataKubun to a row-type name from
 * H4C00RowType, and derived documents can override it and SetMeisaiRowType. The item hooks fill
 * header and body text, set or cancel composition ratios and cumulative columns on total rows, and
 * NeedToNextPage breaks pages after totals except in Excel.
 */
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    /// <summary>
    /// 帳票出力・帳票イメージ出力用ドキュメントベース
    /// </summary>
    internal class H4C00OutputDocumentBase
        : PelrinixReportOutputDocumentBase<BEH4C00Condition>
    {
        #region - Constructors -

        /// <summary>
        /// Reportドキュメント用作成のためのBindインスタンスの初期化
        /// </summary>
        public H4C00OutputDocumentBase()
            : base()
        {
        }

        #endregion

        #region - Override Methods -

        /// <summary>
        /// Runs once per document before any page, so bookmark tracking from an earlier run cannot
        /// suppress the first bookmarks of this one.
        /// </summary>
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);

            // With the tracker at -1 and the code cleared, the first record is bookmarked unless
            // its Denku casts to -1, and its Key1 code is bookmarked unless it is null.
            m_BookMarkDenku = BookMarkDenku_DefaultValue;
            m_BookMarkCode = null;
        }

        #region + OutputDocumentBase

        /// <SUMMARY>
        /// ページ開始時に呼ばれる(PrintDocument.BeginPrint相当)処理
        /// </SUMMARY>
        /// <PARAM name="context"></PARAM>
        protected override void OnBeginPage(DocumentContext context)
        {
            // 帳票出力時の処理
            if (context.OutputType == OutputType.Excel)
            {
                // Only the Excel output names the sheet; the preview branch below is the only
                // place bookmarks are added.
                context.SheetName = "売上順位表";
            }

            // 帳票イメージ出力時の処理
            if (context.OutputType == OutputType.Preview)
            {
                // ヘッダ取得
                var cond = (context.Header as System.Collections.Generic.List<BEH4C00Condition>)?.FirstOrDefault();

                // データ行取得
                H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;

                // ヘッダ・データが取得できない場合は、処理しなない
                if (cond == null || dataRow == null)
                {
                    // Without both the condition and the record, no bookmark is written for this
                    // page.
                    return;
                }

                // 伝区別表示の場合
                if (cond.IsDenkuGoto)
                {
                    // The Denku bookmark runs before the Key1 one because a Denku change clears
                    // m_BookMarkCode. The Key1 bookmark is then written again under the new Denku,
                    // even when the code is the same as on the last page.
                    SetBookMarkDenku(context, dataRow);
                }

                // 行見出し表示の場合
                if (cond.Key1 != KomokuID.Nashi)
                {
                    // Key1 bookmarks nest under Denku bookmarks when both are on; see
                    // SetBookMarkKey1 for the level.
                    SetBookMarkKey1(context, dataRow, cond);
                }
            }
        }

        /// <summary>
        /// Adds a level-1 bookmark labelled by EditDenku when the row's Denku differs from the last
        /// one bookmarked, and then records it.
        /// </summary>
        private void SetBookMarkDenku(DocumentContext context, H4C00OutputEntity dataRow)
        {
            const short DenkuLevel = 1;

            // 初回か行見出しデータと異なる場合に行見出しを出力する
            if (m_BookMarkDenku != (int)dataRow.Key0Denku)
            {
                context.SetBookMark(DenkuLevel, EditDenku(dataRow.Key0Denku));
                m_BookMarkDenku = (int)dataRow.Key0Denku;
                // Clearing the code makes the next Key1 bookmark start a new child list under this
                // Denku.
                m_BookMarkCode = null;
            }
        }

        /// <summary>
        /// The Key1 bookmark is level 2 under a Denku bookmark when Denku grouping is on, and level
        /// 1 otherwise. For example, with IsDenkuGoto true a Denku change gives level 1 and each
        /// new Key1 code under it gives level 2.
        /// </summary>
        private void SetBookMarkKey1(DocumentContext context, H4C00OutputEntity dataRow, BEH4C00Condition condition)
        {
            // 行見出し表示するレベル判定
            short lvlKey1 = condition.IsDenkuGoto ? (short)2 : (short)1;

            // 初回か行見出しデータと異なる場合に行見出しを出力する
            if (m_BookMarkCode != dataRow.Key1Code)
            {
                // The label is trimmed because the formatters can return padded text. The code
                // comparison above is an ordinal string comparison, so the initial null differs
                // from any non-null code.
                context.SetBookMark(lvlKey1, EditKey1(condition, dataRow).Trim());
                m_BookMarkCode = dataRow.Key1Code;
            }
        }

        /// <summary>
        /// Turns a Denku value into its display label for bookmarks and the Denku header item.
        /// Values not listed return an empty string.
        /// </summary>
        private string EditDenku(Denku denku)
        {
            switch (denku)
            {
                case Denku.Card:
                    return "カード";
                case Denku.GenkinShukin:
                    return "現収";
                case Denku.Keiyaku:
                    return "契約";
                case Denku.Kesiuri:
                    return "掛売上";
                case Denku.Other:
                    return "その他";
                case Denku.Credit:
                    return "ｸﾚｼﾞｯﾄ";
                case Denku.KariNouhin:
                    return "仮納品";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Picks the formatter by Key1's kind: department-group codes use the BumonKeta width, lot
        /// and serial numbers get their own caption, and every other key uses the generic
        /// code-plus-names formatter. The Key1Title header item below has no separate lot or serial
        /// case.
        /// </summary>
        private string EditKey1(BEH4C00Condition condition, H4C00OutputEntity dataRow)
        {
            if (condition.Key1 == KomokuID.BumonGroup)
            {
                return KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
            }

            if (condition.Key1 == KomokuID.LotNo || condition.Key1 == KomokuID.SerialNo)
            {
                return KomokuEdit.EditLotCaption(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
            }

            return KomokuEdit.EditCode(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
        }

        /// <summary>
        /// 行タイプに行の名称を当てる処理
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            // In this base version only Excel output sets a row type. Other output leaves RowType
            // as it was, and ReportOutputDocument overrides the method to build product rows.
            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            // 帳票出力の場合
            if (context.OutputType == OutputType.Excel)
            {
                // 通常列
                dataRow.RowType = H4C00RowType.RowDefault;
            }
        }

        /// <SUMMARY>
        /// レコード行に出力する前に呼ばれる処理
        /// </SUMMARY>
        /// <PARAM name="context"></PARAM>
        protected override void SetRowType(DocumentContext context)
        {
            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            // Cleared on every record so extra row types added while formatting an earlier pass do
            // not carry over. A DataKubun not listed in the switch keeps its current RowType.
            dataRow.AnyRowTypes.Clear();
            switch (dataRow.DataKubun)
            {
                case BEH4C00.DataKubunType.KeyCode2Title:
                    dataRow.RowType = H4C00RowType.RowKey2;
                    break;
                case BEH4C00.DataKubunType.Meisai:
                    // Detail rows are the only kind whose row type depends on the output kind and
                    // the settings, so they go through the virtual hook.
                    SetMeisaiRowType(context);
                    break;
                case BEH4C00.DataKubunType.Junigai:
                    dataRow.RowType = H4C00RowType.RowJunigai;
                    break;
                case BEH4C00.DataKubunType.Key2Total:
                    dataRow.RowType = H4C00RowType.RowKey2Total;
                    break;
                case BEH4C00.DataKubunType.Key1Total:
                    dataRow.RowType = H4C00RowType.RowKey1Total;
                    break;
                case BEH4C00.DataKubunType.Kikan:
                    dataRow.RowType = H4C00RowType.RowKikanTotal;
                    break;
            }
        }

        /// <SUMMARY>
        /// 帳票項目表示前に呼ばれる(Report.Format相当)処理
        /// </SUMMARY>
        /// <PARAM name="context"></PARAM>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // Indexing [0] assumes the header is a non-empty List<BEH4C00Condition>. The as-cast
            // on the record gives null for another type, and the member accesses below would then
            // throw.
            BEH4C00Condition cmnConditon = (context.Header as System.Collections.Generic.List<BEH4C00Condition>)[0];
            H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;
            // Unnamed template items are left as bound.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // 1.帳票出力、帳票イメージ出力の両方処理されるもの。
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    if (context.Item.Name == "Denku")
                    {
                        // Without Denku grouping the Denku header keeps its template value.
                        if (cmnConditon.IsDenkuGoto)
                        {
                            context.Item.Value = EditDenku(dataRow.Key0Denku);
                        }
                    }
                    else if (context.Item.Name == "Key1Title")
                    {
                        if (cmnConditon.Key1 != KomokuID.Nashi)
                        {
                            // Pads the key name to a width of 10 in the length StringTool reports,
                            // so the colons line up, e.g. a name of length 4 gets 6 spaces. A name
                            // longer than 10 gets no spaces.
                            System.String key1Name = cmnConditon.SysInfo.GetName(cmnConditon.Key1, true).TrimEnd(System.Array.Empty<char>());
                            System.String space = new System.String(' ', System.Math.Max(0, 10 - StringTool.GetStringLength(key1Name)));
                            System.String key1Value = string.Empty;
                            if (cmnConditon.Key1 == KomokuID.BumonGroup)
                            {
                                key1Value = KomokuEdit.EditFormBumonGroupCode(cmnConditon.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                            }
                            else
                            {
                                key1Value = KomokuEdit.EditCode(cmnConditon.Key1, cmnConditon.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                            }

                            // Builds "name + padding + full-width colon + formatted code". This
                            // differs from EditKey1 in that lot and serial numbers go through the
                            // generic EditCode.
                            context.Item.Value = key1Name + space + "：" + key1Value;
                        }
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        // Produces the tax label in brackets, either tax-included or tax-excluded
                        // from InKomiFlg, followed by the calculation date range formatted with
                        // the system's era setting.
                        context.Item.Value = "【金額："
                            + (cmnConditon.InKomiFlg == InKomiFlg.InKomi ? "税込" : "税抜")
                            + "】 "
                            + KomokuEdit.EditDateFromTo(cmnConditon.SysInfo.Nengo, cmnConditon.CalcDateFrom, cmnConditon.CalcDateTo);
                    }
                    else if (context.Item.Name == "Key3Title")
                    {
                        // The trim strips trailing whitespace from the configured Key3 name.
                        context.Item.Value = cmnConditon.SysInfo.GetName(cmnConditon.Key3, true).TrimEnd(System.Array.Empty<char>());
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Body)
                {
                    if (context.Item.Name == "Key2Title")
                    {
                        // The ■ marker is added only when a Key2 grouping exists; otherwise the
                        // item keeps its bound value.
                        if (cmnConditon.Key2 != KomokuID.Nashi)
                        {
                            System.String key2Mei = System.String.Empty;
                            if (cmnConditon.Key2 == KomokuID.BumonGroup)
                            {
                                key2Mei = KomokuEdit.EditFormBumonGroupCode(cmnConditon.SysInfo.BumonKeta, dataRow.Key2Code, dataRow.Key2Mei1);
                            }
                            else
                            {
                                key2Mei = KomokuEdit.EditCode(cmnConditon.Key2, cmnConditon.SysInfo, dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2);
                            }

                            context.Item.Value = "■" + key2Mei;
                        }
                    }
                    else if (context.Item.Name == "KoseiRitsuUriage" || context.Item.Name == "KoseiRitsuArarieki")
                    {
                        // Detail and out-of-rank rows keep their bound ratios. On a total row, 100
                        // is shown only when that row is the top grouping level: Key2Total when
                        // Key2 is used, Key1Total when only Key1 is used, and the other non-detail
                        // kinds when neither key is used. Every other case is cancelled. For
                        // example, with Key1 set and Key2 none, Key1Total shows 100 and the Kikan
                        // row hides it.
                        if (dataRow.DataKubun != BEH4C00.DataKubunType.Meisai && dataRow.DataKubun != BEH4C00.DataKubunType.Junigai)
                        {
                            // 小計行
                            if (dataRow.DataKubun == BEH4C00.DataKubunType.Key2Total)
                            {
                                if (cmnConditon.Key2 != KomokuID.Nashi)
                                {
                                    context.Item.Value = 100.0f;
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                            // 合計行
                            else if (dataRow.DataKubun == BEH4C00.DataKubunType.Key1Total)
                            {
                                if (cmnConditon.Key2 == KomokuID.Nashi && cmnConditon.Key1 != KomokuID.Nashi)
                                {
                                    context.Item.Value = 100.0f;
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                            else if (cmnConditon.Key2 == KomokuID.Nashi && cmnConditon.Key1 == KomokuID.Nashi)
                            {
                                context.Item.Value = 100.0f;
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                    else if (context.Item.Name.EndsWith("Ruikei") && dataRow.DataKubun != BEH4C00.DataKubunType.Meisai && dataRow.DataKubun != BEH4C00.DataKubunType.Junigai)
                    {
                        // 累計とその構成比は順位の明細と順位外の行のもので、計の行にはありません（画面の期間合計と同じ）
                        context.Item.Cancel = true;
                    }

                    // This check is separate from the chain above, so it also applies to an item
                    // that chain has already valued. For example, KoseiRitsuArarieki can be set to
                    // 100 and then cancelled here on a zero-profit row.
                    if (cmnConditon.InjiTypeSyohin)
                    {
                        if (context.Item.Name == "Suryo")
                        {
                            // Quantity is shown with the row's digit width for undefined or normal
                            // masters, or when it is non-zero. Other master kinds with zero
                            // quantity hide it.
                            if (dataRow.MasterKubun == MasterType.Undefined ||
                                dataRow.MasterKubun == MasterType.Normal ||
                                dataRow.Suryo != (decimal)0)
                            {
                                // 数量の表示桁適用
                                SetDigitFormat(context, dataRow.MaxSuryoKeta);
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "Ararieki" || context.Item.Name == "KoseiRitsuArarieki")
                        {
                            //経由行の場合
                            if (dataRow.MasterKubun == MasterType.KeiyuSyohin || dataRow.MasterKubun == MasterType.WaribikiKeiyu)
                            {
                                // Gross profit and its ratio are hidden only on KeiyuSyohin or
                                // WaribikiKeiyu rows whose profit is exactly zero.
                                if (dataRow.Ararieki == 0)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <SUMMARY>
        /// 帳票項目表示時・印刷時に呼ばれる(FilledTextBox.BeginPrint相当)処理
        /// </SUMMARY>
        /// <PARAM name="context"></PARAM>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Runs for printing, after OnBeginItemCommon. It changes only body items, and only
            // when Key3 is the product.
            base.OnBeginItemPrint(context);

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass == OutputClass.Body)
            {
                BEH4C00Condition cmnConditon = (context.Header as System.Collections.Generic.List<BEH4C00Condition>)[0];
                H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;

                if (cmnConditon.Key3 == KomokuID.Syohin)
                {
                    string space = string.Empty;
                    // The indent lines the extra product lines up under the product name. For
                    // example, when IsScd is set and SyohinKeta is 8, the indent is 8 + 2 + 1 = 11
                    // spaces; otherwise it is 1 space.
                    if (cmnConditon.IsScd)
                    {
                        // 品コードの桁数+品枝番の桁数+１バイトのスペースを加算
                        space = string.Empty.PadLeft(cmnConditon.SysInfo.SyohinKeta + 2 + 1);
                    }
                    else
                    {
                        // 頭１バイト分スペース
                        space = string.Empty.PadLeft(1);                   
                    }

                    if (context.Item.Name == "SyohinMei2")
                    {
                        // The second product name is passed through GetDisplayDigitText with the
                        // configured SyohinMei2DisplayDigits before it is prefixed.
                        context.Item.Value = space + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, cmnConditon.SyohinMei2DisplayDigits);
                    }
                    else if (context.Item.Name == "Kikaku_Color_Size") 
                    {
                        // The spec, color and size text is built by EditKikakuColorSize from the
                        // row's three values and the condition.
                        context.Item.Value = space + KomokuEdit.EditKikakuColorSize(dataRow.KikakuKataban, dataRow.Color, dataRow.Size, cmnConditon);
                    }
                }
            }
        }

        /// <SUMMARY>
        /// 帳票項目表示時・Excel出力時に呼ばれる処理
        /// </SUMMARY>
        /// <PARAM name="context"></PARAM>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // Only named body items are rewritten for Excel.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass != OutputClass.Header &&
                context.Item.OutputClass == OutputClass.Body)
            {
                BEH4C00Condition cmnConditon = (context.Header as System.Collections.Generic.List<BEH4C00Condition>)[0];
                H4C00OutputEntity dataRow = context.Record as H4C00OutputEntity;

                if (context.Item.Name == "Key0Denku" && cmnConditon.IsDenkuGoto)
                {
                    // In Excel, enum columns are written as their integer values rather than as
                    // labels.
                    context.Item.Value = (int)dataRow.Key0Denku;
                }
                else if (context.Item.Name == "DataKubun")
                {
                    context.Item.Value = (int)dataRow.DataKubun;
                }
                else if (context.Item.Name == "JisekiKanri")
                {
                    // The mark is "*" only when Key3 is customer or product and the row's
                    // JisekiKanri is On. Every other case writes an empty string and replaces the
                    // bound value.
                    if (cmnConditon.Key3 == KomokuID.Tokuisaki || cmnConditon.Key3 == KomokuID.Syohin)
                    {
                        if (dataRow.JisekiKanri == RevOnOffType.On)
                        {
                            context.Item.Value = "*";
                            return;
                        }
                    }
                    context.Item.Value = string.Empty;
                }
                else if (context.Item.Name == "Key1Code" && cmnConditon.Key1 == KomokuID.Zeiritsu)
                {
                    // The Key1, Key2 and Key3 code columns are rewritten through
                    // AdjustZeiritsuText only when that key is the tax rate.
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key1Code, cmnConditon.SysInfo, true);
                }
                else if (context.Item.Name == "Key2Code" && cmnConditon.Key2 == KomokuID.Zeiritsu)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key2Code, cmnConditon.SysInfo, true);
                }
                else if (context.Item.Name == "Key3Code" && cmnConditon.Key3 == KomokuID.Zeiritsu)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key3Code, cmnConditon.SysInfo, true);
                }
            }
        }

        /// <SUMMARY>
        /// 改ページハンドリング処理
        /// </SUMMARY>
        /// <PARAM name="context"></PARAM>
        /// <RETURNS></RETURNS>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel出力の場合、改ページしない
            if (context.OutputType == OutputType.Excel)
            {
                // Excel output is one continuous sheet with no page breaks.
                return false;
            }

            // 現レコードと次レコード取得
            H4C00OutputEntity nowRow = context.Record as H4C00OutputEntity;
            // Peeking leaves the record stream where it is. On the last record nextRow is null, so
            // the method returns false and no break follows.
            H4C00OutputEntity nextRow = context.PeekNextRecord() as H4C00OutputEntity;
            if (nowRow != null && nextRow != null)
            {
                // 現レコードが「合計金額行」で、次レコードが「期間合計金額行」以外場合
                if (nowRow.DataKubun == BEH4C00.DataKubunType.Key1Total && nextRow.DataKubun != BEH4C00.DataKubunType.Kikan)
                {
                    return true;
                }

                // 現レコードが「期間合計金額行」の場合
                if (nowRow.DataKubun == BEH4C00.DataKubunType.Kikan)
                {
                    // A break also follows every period total.
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Excel出力時のキー項目列(コード)のキャプションを作成する
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">SysInfoオブジェクト</param>
        /// <returns>指定したキーに対応するキャプション</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The base title is fixed for department groups and comes from EditBunruiId for other
            // keys. SalesDate gets its own fixed caption, the listed keys use the bare title, and
            // any other key appends "コード". For example, a key titled X gives "Xコード".
            string formTitle = string.Empty;
            string rtnValue = string.Empty;

            if (key == KomokuID.BumonGroup)
            {
                formTitle = "部門グループ";
            }
            else
            {
                formTitle = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd(System.Array.Empty<char>());
            }

            switch (key)
            {
                case KomokuID.SalesDate:
                    rtnValue = "売上日";
                    break;

                case KomokuID.Denku:
                case KomokuID.Tekiyo:
                case KomokuID.KikakuKataban:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.Scd:
                case KomokuID.Tani:
                case KomokuID.Zeiritsu:
                    rtnValue = formTitle;
                    break;
                default:
                    // キャプション＋'コード'を設定
                    rtnValue = formTitle + "コード";
                    break;
            }

            return rtnValue;
        }

        /// <summary>
        /// Excel出力時のキー項目列(名1)のキャプションを作成する
        /// </summary>
        /// <param name="key">キー項目</param>
        /// <param name="sysInfo">SysInfoオブジェクト</param>
        /// <returns>指定したキーに対応するキャプション</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Uses GetName here rather than EditBunruiId, and without trimming. Keys that have no
            // name column get an empty caption, and the tax rate gets a reduced-rate mark caption.
            string formTitle = string.Empty;
            string rtnValue = string.Empty;

            if (key == KomokuID.Tekiyo)
            {
                formTitle = "摘要";
            }
            else if (key == KomokuID.BumonGroup)
            {
                formTitle = "部門グループ";
            }
            else
            {
                formTitle = sysInfo.GetName(key, false);
            }

            switch (key)
            {
                case KomokuID.Denku:
                case KomokuID.KikakuKataban:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.Scd:
                case KomokuID.SalesDate:
                case KomokuID.Tani:
                    rtnValue = "";
                    break;

                case KomokuID.Zeiritsu:
                    rtnValue = "軽減税率マーク";
                    break;

                case KomokuID.Tokuisaki:
                case KomokuID.Seikyusaki:
                    // Customer and billing keys have a second name column, so their first name
                    // column gets "名１".
                    rtnValue = formTitle + "名１";
                    break;

                default:
                    // キャプション＋'名'を設定
                    rtnValue = formTitle + "名";
                    break;
            }

            return rtnValue;
        }

        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The "名２" suffix is added for every key; this override does not check whether the key
            // has a second name.
            string formTitle = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd(System.Array.Empty<char>());

            // キャプション＋'名'を設定
            return formTitle + "名２";
        }

        /// <summary>
        /// A product name 2 line is added only when the setting is on and the row's text is
        /// non-empty.
        /// </summary>
        protected bool HasSyohinMei2Row(BEH4C00Condition condition, string syohinMei2)
        {
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        protected bool HasKikakuRow(BEH4C00Condition condition, H4C00OutputEntity dataRow)
        {
            // True when any enabled attribute among spec, color and size has non-empty text on
            // this row. Empty attributes do not produce the line.
            return (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban))
                || (condition.IsColor && !string.IsNullOrEmpty(dataRow.Color))
                || (condition.IsSize && !string.IsNullOrEmpty(dataRow.Size));
        }

        #endregion

        #endregion

        #region - 内部クラス -
        /// <summary>
        /// レポート用行タイプ定数定義
        /// </summary>
        protected static class H4C00RowType
        {
            /// <summary>
            /// The _3Line names are set only by ReportOutputDocumentTable. RowSyohinMei2 and
            /// RowKikakuKataban are extra inserted rows in ReportOutputDocument and main row types
            /// in the table document.
            /// </summary>
            public const string RowKey2 = "RowKey2";
            public const string RowKey2_3Line = "RowKey2_3Line";
            public const string RowDefault = "RowDefault";
            public const string RowDefault_Syohin = "RowDefault_Syohin";
            public const string RowSyohinMei2 = "RowSyohinMei2";
            public const string RowKikakuKataban = "RowKikakuKataban";
            public const string RowDefault_3Line = "RowDefault_3Line";
            public const string RowJunigai = "RowJunigai";
            public const string RowJunigai_3Line = "RowJunigai_3Line";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
        }
        #endregion

        #region - Field -
        /// <summary>
        /// The starting value and reset value for m_BookMarkDenku.
        /// </summary>
        const short BookMarkDenku_DefaultValue = -1;

        /// <summary>
        /// Holds the last Key1 code bookmarked. It is null until the first Key1 bookmark and after
        /// each Denku change.
        /// </summary>
        string m_BookMarkCode;

        /// <summary>
        /// Holds the last Denku bookmarked, as its integer value.
        /// </summary>
        int m_BookMarkDenku = BookMarkDenku_DefaultValue;
        #endregion
    }
}
