/*
 * Lays out a payment detail report through hooks that the base document calls per page, per record
 * and per item, with a small static helper at the end. The constructor clones both conditions, and
 * every hook reads only those clones. Page and record hooks set Key1 headers, preview bookmarks
 * and Excel sheet names, and add heading or blank rows for paper output. Item hooks swap captions
 * for system names, hide empty amount cells, blank out repeated group values when printing, and
 * turn dates and numbers into plain values for Excel. NeedToNextPage and OnBeginItemPrint share
 * m_IsFirstHeader: a page break sets it to true, and printing a group header sets it back to
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;

using static TORMETO.Pelrinix.BusinessEntity.BES6300;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
	/// <summary>
	/// 帳票出力ドキュメントクラス
	/// </summary>
	internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES6300Condition>
	{
		/// <summary>
		/// Cloned output and print settings; the record hooks and NeedToNextPage read its IsTabular
		/// flag to choose row handling.
		/// </summary>
		private readonly OutputConditionEx m_OutputCondition;

		/// <summary>
		/// Cloned report condition; it supplies Key1/Key3, the amount display type and the SysInfo
		/// names used by every hook.
		/// </summary>
		private readonly BES6300Condition m_Condition;

		/// <summary>
		/// True at the start and after NeedToNextPage decides on a page break; while it is true, a
		/// group value equal to the previous row's is still printed when the rows' HeaderId differ.
		/// </summary>
		private bool m_IsFirstHeader = true;

		/// <summary>
		/// コンストラクタに一覧出力形式、帳票出力条件エンティティを指定する。
		/// </summary>
		/// <param name="outputCondition">一覧表出力・印刷条件エンティティ</param>
		/// <param name="condition">帳票出力条件エンティティ</param>
		public ReportOutputDocument(OutputConditionEx outputCondition, BES6300Condition condition)
		{
			// Both conditions are stored as clones, and the hooks never touch the caller's
			// instances.
			this.m_OutputCondition = (OutputConditionEx)outputCondition.Clone();
			this.m_Condition = condition.Clone();
		}

        /// <summary>
        /// ページが開始される前に発生。
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page setup runs first, and the header and bookmark changes below are
            // applied on top of it.
            base.OnBeginPage(context);

            // The previous record is null on the first record, and that counts as a Key1 change.
            OutputEntity previousDataRow = context.PeekPreviousRecord() as OutputEntity;
            OutputEntity dataRow = context.Record as OutputEntity;

            // ワークシートのブックマーク名として指定されたキー項目コードをセット
            // ※ページの先頭且つkey1-codeの値が変わった場合にセットする
            if (previousDataRow == null || previousDataRow.Key1Code != dataRow.Key1Code)
            {
                // If the header is not a List<Header>, headers stays null and no Key1 change or
                // bookmark is applied.
                List<Header> headers = context.Header as List<Header>;
                Header firstHeader = headers == null ? null : headers.First();
                if (firstHeader != null)
                {
                    // Writes the current row's Key1 code and name into the first header so the
                    // page shows the new key group.
                    firstHeader.ChangeKey1(dataRow.Key1Code, dataRow.Key1Mei1);

                    // Bookmarks are only set for preview output, and only when a Key1 item was
                    // chosen.
                    if (context.OutputType == OutputType.Preview)
                    {

                        if (m_Condition.Key1 != KomokuID.None)
                        {
                            var bookMarkName = string.Empty;

                            // 部門グループはコードで編集して設定する
                            if (m_Condition.Key1 == KomokuID.BumonGroupCode)
                            {
                                // A department group bookmark is built from the department digit
                                // count and the bookmark code and name, while other keys go
                                // through the generic code editor.
                                bookMarkName = KomokuEdit.EditFormBumonGroupCode(m_Condition.SysInfo.BumonKeta, dataRow.BookMarkCode, dataRow.BookMarkMei1);
                            }
                            else
                            {
                                bookMarkName = KomokuEdit.EditCode(m_Condition.Key1, m_Condition.SysInfo, dataRow.BookMarkCode, dataRow.BookMarkMei1, dataRow.BookMarkMei2);
                            }

                            // Trimmed so padding from the code editing does not end up in the
                            // bookmark name.
                            context.BookMark1 = bookMarkName.Trim();
                        }
                    }
                }
            }

            // シート名を設定(EXCEL出力の場合)
            if (context.OutputType == OutputType.Excel)
            {
                // The Excel sheet name gets a suffix that depends on the amount display type:
                // per-type display or same-column display.
                context.SheetName = "支払明細表";
                if(m_Condition.KingakuDisplayType==PaymentsDisplayType.SyubetsuBetu)
                {
                    context.SheetName += "(種別毎表示)";
                }
                else
                {
                    context.SheetName += "(同列表示)";
                }
            }
        }

        /// <summary>
        /// １行データの出力前に発生。
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Excel output is table shaped, so no extra rows are inserted before records.
            if (context.OutputType == OutputType.Excel)
            {
                // Excel出力のときはテーブル出力形式なので空行は追加しない
                return;
            }

            // The current and previous records are compared by their DataKubun to detect when one
            // block ends and another begins.
            OutputEntity dataRow = context.Record as OutputEntity;
            OutputEntity previousDataRow = context.PeekPreviousRecord() as OutputEntity;

            // The first record has no previous row, so nothing is inserted before it.
            if (previousDataRow != null)
            {
                // When a per-type total row follows a row of another total type, a per-type total
                // heading is inserted first; outside tabular output, a blank line is also inserted
                // when a Key2, Key1 or period total block begins.
                if (OutputEntity.SyubetsuTotals.Contains(dataRow.DataKubun) 
                    && dataRow.SameTotalType(previousDataRow.DataKubun) == false)

                {
                    // 種別ごと合計の見出し行を追加
                    InsertRow(new OutputSyubetsugotoGokeiHeader());
                }


                // 表形式出力以外のときのみKEY2のグループまたは小計行の出力チェック
                if (m_OutputCondition.OtherOutputCondition.IsTabular == false)
                {
                    // KEY2データ明細からKEY1グループまたはKEY1小計行に切り替わったときは空行を追加
                    if(OutputEntity.Key2Totals.Concat(OutputEntity.Key1Totals).Concat(OutputEntity.KikanTotals).Contains(dataRow.DataKubun)
                    && dataRow.SameTotalType(previousDataRow.DataKubun) == false)
                    {
                        // 空行を追加
                        InsertRow(new OutputLine());
                    }
                }
            }
        }

        /// <summary>
        /// １行データの出力後に発生。
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Excel and tabular output skip the blank row added after Key2 subtotals.
            if (context.OutputType == OutputType.Excel||m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // Excel出力と表形式出力のときは空行は追加しない
                return;
            }

            // コード毎小計行の出力後チェック
            if (OutputEntity.Key2Totals.Contains((context.Record as OutputEntity).DataKubun) == true)
            {
                // The next record is null after the last row, so no blank row is added at the end
                // of the data.
                OutputEntity nextDataRow = context.PeekNextRecord() as OutputEntity;

                // Key2小計行の直後に部門小計行または合計行が続くとき
                if (nextDataRow != null)
                {
                    // A blank row separates a Key2 subtotal from a following Key1 subtotal or
                    // grand total, and not from a further Key2 row.
                    if (nextDataRow.DataKubun==DataKubunType.Key1SyukeiKey2 || nextDataRow.DataKubun == DataKubunType.Goukei)
                    {
                        // 空行を追加
                        InsertRow(new OutputBlank());
                    }
                }
            }
        }

        /// <summary>
        /// 共通の項目の印刷を開始する直前に発生。
        /// </summary>
        /// <remarks>
        /// この処理は印刷時、EXCEL出力時、画面表示時に実行される。
        /// </remarks>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // EXCEL出力・印刷でマイナスを赤印刷にする対応
            // マイナスを赤印刷できるように判定を実施
            OutputEntity dataRow = context.Record as OutputEntity;
            // Whether a negative value in this item is shown in red is decided by the row for each
            // item name, for print, Excel and screen alike.
            context.Item.UseMinusColor = dataRow.GetUseMinusColor(context.Item.Name);

            // 項目の印刷前に動的にキャプションを切り替える
            if (!context.Item.Name.IsNullOrEmpty())
            {
                // Head items for the eight payment type captions take their text from the names
                // configured in SysInfo.
                if (context.Item.OutputClass == OutputClass.Head)
                {
                    // 種別ごとの名称取得
                    // 帳票キャプションを設定する
                    if (context.Item.Name == "GenkinCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuGenkinMei;  // 現金名称取得
                    }
                    else if (context.Item.Name == "KogiteCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuKogiteMei;  // 小切手名称取得
                    }
                    else if (context.Item.Name == "FurikomiCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuFurikomiMei;  // 振込名称取得
                    }
                    else if (context.Item.Name == "TegataCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuTegataMei;  // 手形名称取得
                    }
                    else if (context.Item.Name == "SosaiCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuSosaiMei;  // 相殺名称取得
                    }
                    else if (context.Item.Name == "NebikiCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuNebikiMei;  // 値引名称取得
                    }
                    else if (context.Item.Name == "SonotaCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuSonotaMei;  // その他名称取得
                    }
                    else if (context.Item.Name == "DensaiCaption")
                    {
                        context.Item.Value = m_Condition.SysInfo.ShiharaiSyubetsuDensaiMei;  // 電子記録債務名称取得
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    // A detail amount cell is cancelled when its amount is zero and the row has no
                    // data for that type: Genkin=0 with ExistDataGenkin false prints nothing,
                    // while Genkin=0 with ExistDataGenkin true prints 0.
                    if (context.Item.Name == "Genkin")
                    {
                        if (dataRow.Genkin == 0 && !dataRow.ExistDataGenkin)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Kogite")
                    {
                        if (dataRow.Kogite == 0 && !dataRow.ExistDataKogite)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Furikomi")
                    {
                        if (dataRow.Furikomi == 0 && !dataRow.ExistDataFurikomi)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Tegata")
                    {
                        if (dataRow.Tegata == 0 && !dataRow.ExistDataTegata)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Sosai")
                    {
                        if (dataRow.Sosai == 0 && !dataRow.ExistDataSosai)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Nebiki")
                    {
                        if (dataRow.Nebiki == 0 && !dataRow.ExistDataNebiki)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Sonota")
                    {
                        if (dataRow.Sonota == 0 && !dataRow.ExistDataSonota)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Densai")
                    {
                        if (dataRow.Densai == 0 && !dataRow.ExistDataDensai)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == nameof(OutputEntity.Sentakugai))
                    {
                        // The unselected amount column follows the same zero-and-no-data rule as
                        // the payment type columns.
                        if (dataRow.Sentakugai == 0 && !dataRow.ExistDataSentakugai)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 項目の印刷を開始する直前に発生。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base item setup runs first, and the branches below override Value only for the
            // item names they handle.
            base.OnBeginItemPrint(context);

            var dataRow = context.Record as OutputEntity;
            // On the first row lastRow is null, so each `?.` comparison below is false and the
            // header value is printed.
            var lastRow = (BES6300)context.PeekPreviousRecord();

            if (context.Item.Name == nameof(OutputEntity.Shiharaibi)) 
            {
                // Maps an empty IntDate to null so the cell is blank rather than showing the empty
                // date.
                Func<object> func = () => dataRow.Shiharaibi == IntDate.Empty ? null : (object)dataRow.Shiharaibi;

                // コード毎項目ごとにヘッダー印刷
                if (m_Condition.Key3 == KomokuID.ShiharaiYoteibi)
                {
                    // When the previous row has the same date and m_IsFirstHeader is false, the
                    // cell is blanked. While m_IsFirstHeader is true, a matching date is still
                    // printed if the HeaderId differ, and blanked if they match.
                    if (dataRow.Shiharaibi == lastRow?.Shiharaibi && (m_IsFirstHeader == false || dataRow.HeaderId == lastRow?.HeaderId))
                    {
                        // 前行と同じときは印刷しない
                        context.Item.Value = null;
                    }
                    else
                    {
                        //ヘッダー印刷
                        context.Item.Value = func();
                        // Once a header has printed, later rows with the same date are blanked
                        // whatever their HeaderId.
                        m_IsFirstHeader = false;
                    }

                    // Returns right away so none of the later branches touch this item.
                    return;
                }
                else
                {
                    // When Key3 is not the payment date, every row shows its own date.
                    context.Item.Value = func();
                    return;
                }
            }
            else if (context.Item.Name == nameof(OutputEntity.TaishoSeisanbi))
            {
                Func<object> func = () => dataRow.TaishoSeisanbi == IntDate.Empty ? null : (object)dataRow.TaishoSeisanbi;

                // コード毎項目ごとにヘッダー印刷
                if (m_Condition.Key3 == KomokuID.TaishoSeisanbi)
                {
                    if (dataRow.TaishoSeisanbi == lastRow?.TaishoSeisanbi && (m_IsFirstHeader == false || dataRow.HeaderId == lastRow?.HeaderId))
                    {
                        // 前行と同じときは印刷しない
                        context.Item.Value = null;
                    }
                    else
                    {
                        //ヘッダー印刷
                        context.Item.Value = func();
                        // Same as the payment date branch: printing the period date header clears
                        // the first-header flag.
                        m_IsFirstHeader = false;
                    }

                    return;
                }
                else
                {
                    context.Item.Value = func();
                    return;
                }
            }
            else if (context.Item.Name == nameof(OutputEntity.Key3CodeMei1))
            {
                // コード毎項目ごとにヘッダー印刷
                if (m_Condition.Key3 == KomokuID.ShiharaisakiCode)
                {
                    // Repeated code and name cells are blanked by comparing payee codes. This
                    // branch does not clear m_IsFirstHeader; the Key3Mei2 branch does.
                    if (dataRow.ShiharaisakiCode == lastRow?.ShiharaisakiCode && (m_IsFirstHeader == false || dataRow.HeaderId == lastRow?.HeaderId))
                    {
                        // 前行と同じときは印刷しない
                        context.Item.Value = null;
                    }
                    else
                    {
                        //ヘッダー印刷
                        context.Item.Value = dataRow.Key3CodeMei1;
                    }

                    // When Key3 is not the payee code, the branch falls through and leaves the
                    // value the base set.
                    return;
                }
            }
            else if(context.Item.Name==nameof(OutputEntity.Key3Mei2))
            {
                // コード毎項目ごとにヘッダー印刷
                if (m_Condition.Key3 == KomokuID.ShiharaisakiCode)
                {
                    if (dataRow.ShiharaisakiCode == lastRow?.ShiharaisakiCode && (m_IsFirstHeader == false || dataRow.HeaderId == lastRow?.HeaderId))
                    {
                        // 前行と同じときは印刷しない
                        context.Item.Value = null;
                    }
                    else
                    {
                        //ヘッダー印刷
                        context.Item.Value = dataRow.Key3Mei2;
                        // Clears the first-header flag once the second payee name has printed.
                        m_IsFirstHeader = false;
                    }

                    return;
                }
            }
            else if (context.Item.Name == nameof(OutputEntity.DenpyoNo))
            {
                // int.MinValue marks a row without a slip number, and such rows print a blank
                // cell.
                context.Item.Value = dataRow.DenpyoNo == int.MinValue ? null : (object)dataRow.DenpyoNo;
                return;
            }
        }

        /// <summary>
        /// 項目の印刷を開始する直前に発生。
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The base Excel setup runs first, and these branches replace values with types Excel
            // can store.
            base.OnBeginItemExcel(context);

            var dataRow = context.Record as OutputEntity;
            // The DataKubun column gets a number: payment date totals fall into groups 20, 30 and
            // 40, period date totals into 50, and the rest take the enum's own value, so
            // ShiharaibiSyukeiGaikinSosai gives 30.
            if (context.Item.Name == nameof(OutputEntity.DataKubun))
            {
                // 合計金額設定
                switch (dataRow.DataKubun)
                {
                    case DataKubunType.ShiharaibiSyukeiGaikinGenkin:
                    case DataKubunType.ShiharaibiSyukeiGaikinKogite:
                    case DataKubunType.ShiharaibiSyukeiGaikinFurikomi:
                        {
                            context.Item.Value = 20;
                            break;
                        }
                    case DataKubunType.ShiharaibiSyukeiGaikinTegata:
                    case DataKubunType.ShiharaibiSyukeiGaikinSosai:
                    case DataKubunType.ShiharaibiSyukeiGaikinNebiki:
                        {
                            context.Item.Value = 30;
                            break;
                        }
                    case DataKubunType.ShiharaibiSyukeiGaikinSonota:
                    case DataKubunType.ShiharaibiSyukeiGaikinDensai:
                    case DataKubunType.ShiharaibiSyukeiNaikinDensai:
                        {
                            context.Item.Value = 40;
                            break;
                        }
                    case DataKubunType.TaishoSeisanbiSyukei:
                    case DataKubunType.TaishoSeisanbiSyukeiNaikin:
                    case DataKubunType.TaishoSeisanbiSyukeiGaikin:
                        {
                            context.Item.Value = 50;
                            break;
                        }
                    default:
                        {
                            context.Item.Value = (int)dataRow.DataKubun;
                            break;
                        }
                }

                return;
            }
            else if (context.Item.Name == nameof(OutputEntity.Shiharaibi))
            {
                // Dates are written as their int value, and an empty IntDate becomes an empty
                // cell.
                if (dataRow.Shiharaibi == IntDate.Empty)
                {
                    context.Item.Value = null;
                }
                else
                {
                    context.Item.Value = (int)dataRow.Shiharaibi;
                }
            }
            else if (context.Item.Name == nameof(OutputEntity.TaishoSeisanbi))
            {
                if (dataRow.TaishoSeisanbi == IntDate.Empty)
                {
                    context.Item.Value = null;
                }
                else
                {
                    context.Item.Value = (int)dataRow.TaishoSeisanbi;
                }
            }
            else if (context.Item.Name == nameof(OutputEntity.DenpyoNo))
            {
                // A missing slip number (int.MinValue) gives an empty Excel cell, the same as in
                // print.
                if (dataRow.DenpyoNo==int.MinValue)
                {
                    context.Item.Value = null;
                }
                else
                {
                    context.Item.Value = dataRow.DenpyoNo;
                }
            }
            else if (context.Item.Name == nameof(OutputEntity.TegataKijitsu))
            {
                // In per-type display, the bill due date is shown only when the bill amount is
                // non-zero. In same-column display, the row must be a bill row with a non-zero
                // payment. In both cases the date must not be empty.
                if (m_Condition.KingakuDisplayType==PaymentsDisplayType.SyubetsuBetu)
                {
                    // 種別ごと表示の時の判定処理
                    if (dataRow.Tegata != 0 && dataRow.TegataKijitsu != IntDate.Empty)
                    {
                        context.Item.Value = (int)dataRow.TegataKijitsu;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else
                {
                    // 同列表示の時の判定処理
                    if (dataRow.Syubetsu == SyubetsuType.Tegata && dataRow.Shiharaigaku != 0 && dataRow.TegataKijitsu != IntDate.Empty)
                    {
                        context.Item.Value = (int)dataRow.TegataKijitsu;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
            }
            else if (context.Item.Name == "Kijitsu")
            {
                // The "Kijitsu" column applies the same rule to electronic debts, using
                // ShiharaiKijitsu.
                if (m_Condition.KingakuDisplayType == PaymentsDisplayType.SyubetsuBetu)
                {
                    // 種別ごと表示の時の判定処理
                    if (dataRow.Densai != 0 && dataRow.ShiharaiKijitsu != IntDate.Empty)
                    {
                        context.Item.Value = (int)dataRow.ShiharaiKijitsu;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else
                {
                    // 同列表示の時の判定処理
                    if (dataRow.Syubetsu == SyubetsuType.Densai && dataRow.Shiharaigaku!=0 && dataRow.ShiharaiKijitsu!=IntDate.Empty)
                    {
                        context.Item.Value = (int)dataRow.ShiharaiKijitsu;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// 帳票で印刷できる行が無い状態の通知
        /// </summary>
        /// <remarks>戻り値で次行を印刷するか判定する。</remarks>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages here, and neither does a missing current record.
            if (context.OutputType == OutputType.Excel || context.Record == null)
            {
                return false;
            }

            OutputEntity dataRow = context.Record as OutputEntity;
            OutputEntity nextDataRow = context.PeekNextRecord() as OutputEntity;

            // With no next record (end of data) or a row of another type, no break is requested.
            if (dataRow == null || nextDataRow == null)
            {
                return false;
            }

            // After a Key1 total, a new page starts unless the next row is another Key1 or period
            // total. For example, a Key1 total followed by a detail row breaks the page, while one
            // followed by a period total does not.
            if (OutputEntity.Key1Totals.Contains(dataRow.DataKubun)
                && !OutputEntity.Key1Totals.Concat(OutputEntity.KikanTotals).Contains(nextDataRow.DataKubun))
            {
                m_IsFirstHeader = true;
                return true;
            }

            // 表形式出力のとき
            if (m_OutputCondition.OtherOutputCondition.IsTabular == true)
            {
                // 表形式の中段、下段の組み合せのときは対象行が印刷できなくなるまで印刷する
                if (nextDataRow.RowType == "RowSyubetsugotoGokeiBodyMiddle"
                    && dataRow.RowType != "RowSyubetsugotoGokeiBodyTop"
                    || nextDataRow.RowType == "RowSyubetsugotoGokeiBodyBottom"
                    && dataRow.RowType != "RowSyubetsugotoGokeiBodyTop"
                    && OutputTableEntity.GetRowHeightType(m_Condition) == OutputEntity.RowHeightType.TwoLine
                    || nextDataRow.RowType == "RowSyubetsugotoGokeiBodyTop")
                {
                    // In tabular output, when the next row belongs to a per-type total block, this
                    // list collects the row types that must fit on the page together.
                    List<string> rowTypes = new List<string>();

                    // 3段表示のとき
                    if (OutputTableEntity.GetRowHeightType(m_Condition) == OutputEntity.RowHeightType.ThreeLine)
                    {
                        if (dataRow.RowType != "RowSyubetsugotoGokeiBodyTop")
                        {
                            rowTypes.Add(nextDataRow.RowType);
                            rowTypes.Add("RowSyubetsugotoGokeiBodyMiddle");
                        }
                        else
                        {
                            rowTypes.Add("RowSyubetsugotoGokeiHeader");
                            rowTypes.Add(nextDataRow.RowType);
                        }

                        rowTypes.Add("RowSyubetsugotoGokeiBodyBottom");
                    }
                    // 1段表示のとき
                    else
                    {
                        // In other layouts: the heading comes first unless the current row is the
                        // top row, then the next row, then the bottom row only after a top row.
                        if (dataRow.RowType != "RowSyubetsugotoGokeiBodyTop")
                        {
                            rowTypes.Add("RowSyubetsugotoGokeiHeader");
                        }
                        rowTypes.Add(nextDataRow.RowType);
                        if (dataRow.RowType == "RowSyubetsugotoGokeiBodyTop")
                        {
                            rowTypes.Add("RowSyubetsugotoGokeiBodyBottom");
                        }
                    }
                    
                    // If the group will not fit, the page breaks before it so the block is not
                    // split.
                    if (context.IsPrintAbleRow(rowTypes) == false)
                    {
                        m_IsFirstHeader = true;
                        return true;
                    }
                }
            }

            // 対象行が印刷できないとき
            if (context.IsPrintAbleRow(new List<string>() { nextDataRow.RowType }) == false)
            {
                // If only the next row itself will not fit, the header flag is reset so group
                // values print again on the new page, but this method still returns false.
                m_IsFirstHeader = true;
            }

            return false;
        }

        /// <summary>
        /// 集計コードの見出しを設定
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // A department group uses a fixed caption, and other keys use their configured name.
            var caption = string.Empty;
            var result = sysInfo.GetName(key, false);

            if (key == KomokuID.BumonGroupCode)
            {
                caption = "部門グループ";
            }
            else
            {
                caption = sysInfo.GetName(key, false);
            }

            // Summary and purchase keys keep the bare caption, while other keys get "コード" added: a
            // key named X gives "Xコード".
            switch (key)
            {
                case KomokuID.Tekiyo:
                case KomokuID.Konyu:
                    {
                        result = caption;
                        break;
                    }
                default:
                    {
                        result = caption + "コード";
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// 集計名称を設定
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Purchase has no name column caption, while summary and department group use fixed
            // captions; other keys get their name plus "名".
            if(key == KomokuID.Konyu)
            {
                return string.Empty;
            }
            else if(key == KomokuID.Tekiyo)
            {
                return "摘要名";
            }
            else if(key==KomokuID.BumonGroupCode)
            {
                return "部門グループ名";
            }

            return sysInfo.GetName(key, false) + "名";
        }

        /// <summary>
        /// 集計名称２を設定
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The second-name caption is always the key's configured name plus "名２", with no
            // special cases.
            return sysInfo.GetName(key, false) + "名２";
        }
    }

    /// <summary>
    /// Helpers shared by the report.
    /// </summary>
    internal static class ReportOutputTool
    {
        /// <summary>
        /// 全支払条件をTrueの判定
        /// </summary>
        public static bool IsAllSyubetsu(BES6300Condition condition)
        {
            // True only when all eight payment type flags are set; any one false gives false.
            if (condition.IsGenkin && condition.IsKogite && condition.IsFurikomi && condition.IsTegata && condition.IsSosai && condition.IsNebiki && condition.IsSonota && condition.IsDensai)
            {
                return true;
            }
            return false;
        }
    }
}
