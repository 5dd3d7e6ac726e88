/*
 * Lays out the 入金明細表 report by handling the output framework's page, record and item events for
 * each OutputEntity row. OnBeginPage updates the first header and the Excel bookmark when the
 * key-1 code changes, and names the sheet for CSVAndExcel output. OnBeforeRecordOutput and
 * OnAfterRecordOutput insert heading and blank rows around total rows, except in CSVAndExcel
 * output. The item handlers fill captions from system settings, drop empty amounts, blank repeated
 * key-3 values and adjust Excel columns. NeedToNextPage and OnBeginItemPrint share
 * m_IsFirstHeader, which is set when a page breaks so that the first rows of the new page show
 * their key-3 values again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    internal class ReportOutputDocument
        : PelrinixReportOutputDocumentBase<BEH6300Condition>
    {
        #region private メンバ変数
		/// <summary>
		/// Kept as a clone so that the tabular flag and other options read during output come from
		/// this document's own instance, not the caller's.
		/// </summary>
		private readonly OutputConditionEx m_OutputCondition;
        private readonly BEH6300Condition m_Condition;
        /// <summary>
        /// Set to true by NeedToNextPage when a page break is chosen. Cleared by OnBeginItemPrint
        /// once a key-3 value has been printed. While it is true, a key-3 value equal to the
        /// previous row's is still printed, unless the two rows share a HeaderId.
        /// </summary>
        bool m_IsFirstHeader = true;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputCondition"></param>
        /// <param name="condition"></param>
        public ReportOutputDocument(OutputConditionEx outputCondition, BEH6300Condition condition)
        {
            // Both arguments are cloned so that later changes to the caller's objects do not reach
            // this document.
            m_OutputCondition = (OutputConditionEx)outputCondition.Clone();
            m_Condition = condition.Clone();
        }

        #endregion

        #region イベント

        /// <summary>
        /// ページ開始イベント
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page handling runs first, so the header and sheet settings below are
            // applied on top of it.
            base.OnBeginPage(context);

            //改頁：　１ページ目は改頁しない　：　２ページ目以降から①、②、③キーが切り替わったときか、継続するか
            var prev = context.PeekPreviousRecord() as OutputEntity;
            var current = context.Record as OutputEntity;

            // The first record has no previous record, so it always takes this branch. After that,
            // the branch is taken only where the key-1 code differs from the previous row's.
            if (prev == null || (prev.Key1Code != current.Key1Code))
            {
                //本当は削除したいが,どこからexcelに出力しているのかわからないので。
                var header = context.Header as List<Header>;
                var firstHeader = header?.First();

                if (firstHeader != null)
                {
                    // Only the first header in the list is retitled with the current row's key-1
                    // code and name.
                    firstHeader.ChangeKey1(current.Key1Code, current.Key1Mei1);

                    // A bookmark is written only for Excel output and only when a key-1 item has
                    // been chosen.
                    if (context.OutputType == OutputType.Excel && m_Condition.Key1 != KomokuID.None)
                    {
                        string formatedBookMark;

                        //コードの場合、桁数調整
                        if (m_Condition.Key1 == KomokuID.BumonGroup)
                        {
                            // A department-group bookmark is formatted using the configured
                            // department code width (BumonKeta). Every other key uses the general
                            // code formatter, which also receives the second name.
                            formatedBookMark = KomokuEdit.EditFormBumonGroupCode(m_Condition.SysInfo.BumonKeta, current.BookMarkCode, current.BookMarkMei1);
                        }
                        else
                        {
                            formatedBookMark = KomokuEdit.EditCode(m_Condition.Key1, m_Condition.SysInfo, current.BookMarkCode, current.BookMarkMei1, current.BookMarkMei2);
                        }

                        // Trimmed because the formatted code and name may carry padding.
                        context.BookMark1 = formatedBookMark.Trim();
                    }
                }
            }

            //頁始めにシート名をセット
            if (context.OutputType == OutputType.CSVAndExcel)
            {
                // The sheet name is rebuilt on every page, so the suffix is appended to a fresh
                // base name each time and never accumulates.
                context.SheetName = "入金明細表";
                switch (m_Condition.KingakuDisplayType)
                {
                    // Amounts shown per payment type get the (種別毎表示) suffix. Any other display
                    // type gets (同列表示).
                    case PaymentsDisplayType.Type:
                        context.SheetName += "(種別毎表示)";
                        break;

                    default:
                        context.SheetName += "(同列表示)";
                        break;
                }
            }
        }

        /// <summary>
        /// エキスパンドする直前の動作
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //CSVの場合小計は出さない
            if (context.OutputType == OutputType.CSVAndExcel)
                return;

            // Both heading insertions below need a previous row. The first record of the output
            // therefore never gets a heading or a spacer row in front of it.
            var current = context.Record as OutputEntity;
            // Pairing the data class with SameTotalType limits the insertion to the first row of a
            // run of the same total type. For example, three consecutive type-total rows get one
            // heading, above the first of them.
            var prev = context.PeekPreviousRecord() as OutputEntity;

            if (prev != null)
            {
                //種別合計用のDataKubunならば
                if (OutputEntity.SyubetsuTotals.Contains(current.DataKubun) && (!current.SameTotalType(prev.DataKubun)))
                {
                    //種別毎合計の見出し行を挿入
                    this.InsertRow(new OutputSyubetsugotoGokeiHeader());
                }

                //表形式ではない場合、各合計行の上に空行を1行挿入
                if (!m_OutputCondition.OtherOutputCondition.IsTabular && OutputEntity.Key2Totals.Concat(OutputEntity.Key1Totals).Concat(OutputEntity.KikanTotals).Contains(current.DataKubun) && (!current.SameTotalType(prev.DataKubun)))
                {
                    //空行を挿入
                    InsertRow(new OutputLine());
                }
            }
        }

        /// <summary>
        /// エキスパンドした後の動作
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.CSVAndExcel)
                return;

            // Tabular layouts get no extra blank rows, so this handler does nothing for them.
            if (m_OutputCondition.OtherOutputCondition.IsTabular)
                return;

            // Only a row classed as a key-2 total can be followed by a blank row.
            if ((OutputEntity.Key2Totals.Contains((context.Record as OutputEntity).DataKubun) == true))
            {
                var next = context.PeekNextRecord() as OutputEntity;

                // A blank separator is added only when the next record is a Key1JikanTotal or a
                // Key2JikobunKijitsuNot row. The last record, which has no next record, gets none.
                if ((next != null) && (next.DataKubun == OutputEntity.DataKubunType.Key1JikanTotal || next.DataKubun == OutputEntity.DataKubunType.Key2JikobunKijitsuNot))
                {
                    InsertRow(new OutputBlank());
                }
            }
        }

        /// <summary>
        /// 帳票明細部の表示を開始する前の動作
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // Runs for every item of a row, for both captions and values.
            var dataRow = context.Record as OutputEntity;

            //強い色指定
            context.Item.UseMinusColor = dataRow.GetUseMinusColor(context.Item.Name);

            //ヘッダ行、フッタ行、グループヘッダー、グループフッターの場合、各キー毎に表見出しを書き出す
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // Each caption label is replaced with the payment-type name configured in the
                // system settings. Labels with any other name keep their template text.
                if (context.Item.OutputClass == OutputClass.Label)
                {
                    switch (context.Item.Name)
                    {
                        case "GenkinCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuGenkinMei;
                            break;

                        case "KogiteCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuKogiteMei;
                            break;

                        case "FurikomiCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuFurikomiMei;
                            break;

                        case "TegataCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuTegataMei;
                            break;

                        case "SosaiCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuSosaiMei;
                            break;

                        case "NebikiCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuNebikiMei;
                            break;

                        case "SonotaCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuSonotaMei;
                            break;

                        case "DensaiCaption":
                            context.Item.Value = m_Condition.SysInfo.NyukinSyubetsuDensaiMei;
                            break;
                    }
                }

                // Each amount cell is cancelled when its amount is zero and its ExistData flag is
                // false. A zero that comes from actual data is therefore still printed, while a
                // type with no data at all leaves the cell empty.
                if (context.Item.OutputClass == OutputClass.Value)
                {
                    switch (context.Item.Name)
                    {
                        case "Genkin":
                            if (dataRow.Genkin == 0 && dataRow.ExistDataGenkin == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Kogite":
                            if (dataRow.Kogite == 0 && dataRow.ExistDataKogite == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Furikomi":
                            if (dataRow.Furikomi == 0 && dataRow.ExistDataFurikomi == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Tegata":
                            if (dataRow.Tegata == 0 && dataRow.ExistDataTegata == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Sosai":
                            if (dataRow.Sosai == 0 && dataRow.ExistDataSosai == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Nebiki":
                            if (dataRow.Nebiki == 0 && dataRow.ExistDataNebiki == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Sonota":
                            if (dataRow.Sonota == 0 && dataRow.ExistDataSonota == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Densai":
                            if (dataRow.Densai == 0 && dataRow.ExistDataDensai == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;

                        case "Sentakugai":
                            if (dataRow.Sentakugai == 0 && dataRow.ExistDataSentakugai == false)
                            {
                                context.Item.Cancel = true;
                            }
                            break;
                    }
                }
            }
        }

		//OnBeginItemPrint　：　項目名ごとに処理　【選択項目】
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			// The base item handling runs first. The cases below then override the value only for
			// the items they name.
			base.OnBeginItemPrint(context);

            var dataRow = context.Record as OutputEntity;
            var headerRow = dataRow as BEH6300;
            // A direct cast, so on the first record prevHeaderRow is null. The ?. comparisons then
            // yield null, and equality with a value fails, so the first record always prints.
            var prevHeaderRow = (BEH6300)context.PeekPreviousRecord();

            switch (context.Item.Name)
			{
				case "Nyukinbi":
					Func<object> nurFunc = () => {
                        // An empty date is turned into null so that the cell is left blank rather
                        // than showing a sentinel date.
                        return (dataRow.Nyukinbi != IntDate.Empty) ? (object)dataRow.Nyukinbi : null;
                    };

                    if (m_Condition.Key3 == KomokuID.Nyukinbi)
                    {
                        // Example: the previous row has the same date and m_IsFirstHeader is
                        // false, so the date is blanked. On the first row of a new page the flag
                        // is true; if the HeaderId differs, the date is printed and the flag is
                        // cleared.
                        if ((headerRow.Nyukinbi == prevHeaderRow?.Nyukinbi)
                            && ((m_IsFirstHeader == false) || (headerRow.HeaderId == prevHeaderRow?.HeaderId)))
                        {
                            context.Item.Value = null;
                            return;
                        }

                        context.Item.Value = nurFunc();
                        m_IsFirstHeader = false;
                        return;
                    }

                    // When the payment date is not key 3, it is printed on every row without
                    // suppressing repeats.
                    context.Item.Value = nurFunc();
                    return;

                case "TaishoSeikyubi":
					Func<object> seitFunc = () => {
						return (dataRow.TaishoSeikyubi != IntDate.Empty) ? (object)dataRow.TaishoSeikyubi : null;
					};

					if (m_Condition.Key3 == KomokuID.TaishoSeikyubi)
					{
						if ((headerRow.TaishoSeikyubi == prevHeaderRow?.TaishoSeikyubi)
							&& ((m_IsFirstHeader == false) || (headerRow.HeaderId == prevHeaderRow?.HeaderId)))
						{
							context.Item.Value = null;
							return;
						}

						context.Item.Value = seitFunc();
						m_IsFirstHeader = false;
						return;
					}

					context.Item.Value = seitFunc();
					return;

				// Applies only when the customer (Tokuisaki) is key 3. Repeats are detected by
				// customer code, not by the displayed text.
				case "Key3CodeMei1":
					if (m_Condition.Key3 == KomokuID.Tokuisaki)
					{
						if ((headerRow.TokuisakiCode == prevHeaderRow?.TokuisakiCode)
                            && ((m_IsFirstHeader == false) || (headerRow.HeaderId == prevHeaderRow?.HeaderId)))
						{
							context.Item.Value = null;
						}
						else
						{
							// This case leaves m_IsFirstHeader unchanged. Among the key-3 customer
							// items, only Key3Mei2 clears it.
							context.Item.Value = dataRow.Key3CodeMei1;
						}
					}
					return;

				case "Key3Mei2":
					if (m_Condition.Key3 == KomokuID.Tokuisaki)
					{
                        if ((headerRow.TokuisakiCode == prevHeaderRow?.TokuisakiCode)
                            && ((m_IsFirstHeader == false) || (headerRow.HeaderId == prevHeaderRow?.HeaderId)))
						{
							context.Item.Value = null;
						}
						else
						{
							context.Item.Value = dataRow.Key3Mei2;
							m_IsFirstHeader = false;
						}
					}
					return;

				case "DenpyoNo":
					// Int32.MinValue marks a missing slip number, which is shown as blank.
					context.Item.Value = ((dataRow.DenpyoNo != Int32.MinValue) ? (object)dataRow.DenpyoNo : null);
					return;
			}
        }

		/// <summary>
		/// Excel出力用明細部出力処理
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemExcel(DocumentContext context)
		{
			// Excel output gets its own handler because cells here hold raw integers for dates and
			// kinds rather than display values.
			base.OnBeginItemExcel(context);

            var dataRow = context.Record as OutputEntity;

			switch (context.Item.Name)
			{
                case "DataKubun":

                    //Excel表示
                    switch (dataRow.DataKubun)
                    {
                        case OutputEntity.DataKubunType.Key1JikobunTotal:
                        case OutputEntity.DataKubunType.Key1JikobunKijitsuIri:
                        case OutputEntity.DataKubunType.Key1JikobunKijitsuNot:
                            context.Item.Value = (int)OutputEntity.DataKubunType.Key1Total;
                            break;

                        case OutputEntity.DataKubunType.Key2JikanTotal:
                        case OutputEntity.DataKubunType.Key2KikanTotal:
                        case OutputEntity.DataKubunType.Key2KikanOutTotal:
                            context.Item.Value = (int)OutputEntity.DataKubunType.Key2Total;
                            break;

                        case OutputEntity.DataKubunType.Key3JikanTotal:
                        case OutputEntity.DataKubunType.Key3KikanTotal:
                        case OutputEntity.DataKubunType.Key3KikanOutTotal:
                            context.Item.Value = (int)OutputEntity.DataKubunType.Key3Total;
                            break;

                        case OutputEntity.DataKubunType.Key4JikanTotal:
                        case OutputEntity.DataKubunType.Key4KikanTotal:
                        case OutputEntity.DataKubunType.Key4KikanOutTotal:
                            context.Item.Value = (int)OutputEntity.DataKubunType.Key4Total;
                            break;

                        default:
                            context.Item.Value = (int)dataRow.DataKubun;
                            break;
                    }

                    break;

                case "Nyukinbi":
                    // The date is written as its integer form, and an empty date is written as
                    // null.
                    context.Item.Value = dataRow.Nyukinbi == IntDate.Empty ? null : (object)(int)dataRow.Nyukinbi;
                    break;

                case "TaishoSeikyubi":
                    context.Item.Value = dataRow.TaishoSeikyubi == IntDate.Empty ? null : (object)(int)dataRow.TaishoSeikyubi;
                    break;

                case "DenpyoNo":
                    context.Item.Value = dataRow.DenpyoNo == Int32.MinValue ? null : (object)dataRow.DenpyoNo;
                    break;

				case "TegataKijitsu":
                    // In per-type display, the bill due date is written only when the row has a
                    // non-zero bill amount. In combined display, the row must instead be a
                    // bill-type row with a non-zero payment amount. Either way an empty date gives
                    // null.
                    if(m_Condition.KingakuDisplayType == PaymentsDisplayType.Type)
					{
						if ((dataRow.Tegata != 0) && (dataRow.TegataKijitsu != IntDate.Empty))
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
						if ((dataRow.Syubetsu == OutputEntity.SyubetsuType.Tegata) && (dataRow.Nyukingaku != 0) && (dataRow.TegataKijitsu != IntDate.Empty))
						{
							context.Item.Value = (int)dataRow.TegataKijitsu;
						}
						else
						{
							context.Item.Value = null;
						}
					}
					break;

				case "Kijitsu":
					// Follows the same rule as the bill due date, applied to densai amounts and
					// ShiharaiKijitsu.
					if (m_Condition.KingakuDisplayType == PaymentsDisplayType.Type)
					{
						if ((dataRow.Densai != 0) && (dataRow.ShiharaiKijitsu != IntDate.Empty))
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
						if ((dataRow.Syubetsu == OutputEntity.SyubetsuType.Densai) && (dataRow.Nyukingaku != 0) && (dataRow.ShiharaiKijitsu != IntDate.Empty))
						{
							context.Item.Value = (int)dataRow.ShiharaiKijitsu;
						}
						else
						{
							context.Item.Value = null;
						}
					}
					break;

				case "SyokaiKozaNo":
                    // These number columns are only ever cleared, never set. When the related
                    // amount is zero they are nulled; otherwise the value from the base handling
                    // is kept. In combined display, only rows of the matching type with a zero
                    // amount are cleared.
                    if (m_Condition.KingakuDisplayType == PaymentsDisplayType.Type)
					{
						if (dataRow.Furikomi == 0)
						{
							context.Item.Value = null;
						}
					}
					else
					{
						if ((dataRow.Syubetsu == OutputEntity.SyubetsuType.Furikomi) && (dataRow.Nyukingaku == 0))
						{
							context.Item.Value = null;
						}
					}
					break;

				case "TegataNo":
                    if (m_Condition.KingakuDisplayType == PaymentsDisplayType.Type)
					{
						if (dataRow.Tegata == 0)
						{
							context.Item.Value = null;
						}
					}
					else
					{
						if ((dataRow.Syubetsu == OutputEntity.SyubetsuType.Tegata) && (dataRow.Nyukingaku == 0))
						{
							context.Item.Value = null;
						}
					}
					break;

				case "KirokuNo":
                    if (m_Condition.KingakuDisplayType == PaymentsDisplayType.Type)
					{
						if (dataRow.Densai == 0)
						{
							context.Item.Value = null;
						}
					}
					else
					{
						if ((dataRow.Syubetsu == OutputEntity.SyubetsuType.Densai) && (dataRow.Nyukingaku == 0))
						{
							context.Item.Value = null;
						}
					}
					break;
            }
        }

		protected override bool NeedToNextPage(DocumentContext context)
		{
			// CSVAndExcel output never breaks pages here. A break is also skipped when there is no
			// current or next record.
			if (context.OutputType == OutputType.CSVAndExcel || context.Record == null)
				return false;

            var current = context.Record as OutputEntity;
            var next = context.PeekNextRecord() as OutputEntity;
			
            if(current == null || next == null)
				return false;
            
            //Key1合計があれば改頁　２ページ目からKey1は改頁なし
            if (OutputEntity.Key1Totals.Contains(current.DataKubun) && 
                !OutputEntity.Key1Totals.Concat(OutputEntity.KikanTotals).Contains(next.DataKubun))
			{
                // Resetting the flag makes the first rows of the new page print their key-3 values
                // again.
                m_IsFirstHeader = true;
                return true;
			}

            //①表形式の場合：最終３行の小計が含まれたら
            if (m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // In the tabular layout, a page break is checked only when the next row belongs to
                // the type-total block. The block's remaining rows are then tested together so
                // they are not split across pages.
                if ((next.RowType == "RowSyubetsugotoGokeiBodyMiddle" && current.RowType != "RowSyubetsugotoGokeiBodyTop") ||
                    (next.RowType == "RowSyubetsugotoGokeiBodyBottom" && current.RowType != "RowSyubetsugotoGokeiBodyTop" && 
                   OutputTableEntity.GetRowHeightType(m_Condition) == 0) ||
                    (next.RowType == "RowSyubetsugotoGokeiBodyTop"))
                {
                    var printRows = new List<string>();

                    // Example for the three-line height: the current row is a detail row and the
                    // next is BodyTop. The rows checked are BodyTop, BodyMiddle and BodyBottom. If
                    // the current row is BodyTop, the rows checked are Header, BodyTop and
                    // BodyBottom.
                    if (OutputTableEntity.GetRowHeightType(m_Condition) == OutputEntity.RowHeightType.ThreeLine)
                    {
                        if (current.RowType != "RowSyubetsugotoGokeiBodyTop")
                        {
                            printRows.Add(next.RowType);
                            printRows.Add("RowSyubetsugotoGokeiBodyMiddle");
                        }
                        else
                        {
                            printRows.Add("RowSyubetsugotoGokeiHeader");
                            printRows.Add(next.RowType);
                        }
                        printRows.Add("RowSyubetsugotoGokeiBodyBottom");
                    }
                    else
                    {
                        // Example for other heights: the current row is not BodyTop and the next
                        // is BodyMiddle, so Header and BodyMiddle are checked.
                        if (current.RowType != "RowSyubetsugotoGokeiBodyTop")
                        {
                            printRows.Add("RowSyubetsugotoGokeiHeader");
                        }

                        printRows.Add(next.RowType);

                        if (current.RowType == "RowSyubetsugotoGokeiBodyTop")
                        {
                            printRows.Add("RowSyubetsugotoGokeiBodyBottom");
                        }
                    }

                    // A break is forced when these rows cannot all be printed in the space left on
                    // the page.
                    if (context.IsPrintAbleRow(printRows) == false)
                    {
                        m_IsFirstHeader = true;  //上から見出し部出しから書き出し
                        return true;
                    }
                }
            }

            //改ページ条件に該当しなかった場合は, 後続の行が印刷可能な行か否かによって改ページするかどうかを判断する
            if (context.IsPrintAbleRow(new List<string>() { next.RowType }) == false)
            {
                m_IsFirstHeader = true;  //上から見出し部出しから書き出し
            }
            return false;
        }

		//外部印刷　Excel用コードキャプション
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			string name = string.Empty;
			string ret = string.Empty;

			// The department group uses a fixed caption. Every other key takes its name from the
			// system settings.
			if (key == KomokuID.BumonGroup)
			{
				name = "部門グループ";
			}
			else
			{
				name = sysInfo.GetName(key, false);
			}

			// MiseCode and Tekiyo captions get no コード suffix. For example, BumonGroup gives
			// 部門グループコード.
			if ((key == KomokuID.MiseCode) || (key == KomokuID.Tekiyo))
			{
				ret = (name);
			}
			else
			{
				ret = name + "コード";
			}

			return ret;
		}

		//外部印刷　Excel用キー１出力キャプション
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			// MiseCode has no name column, so it gets an empty caption. Tekiyo and BumonGroup use
			// fixed captions. Any other key gets its configured name with 名 appended.
			if (key == KomokuID.MiseCode)
			{
				return string.Empty;
			}
			else if (key == KomokuID.Tekiyo)
			{
				return "摘要名";
			}
			else if (key == KomokuID.BumonGroup)
			{
				return "部門グループ名";
			}
			else
			{
				return sysInfo.GetName(key, false) + "名";
			}
		}

		//外部印刷　Excel用キー２出力キャプション
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Unlike the code and name captions, this caption has no special cases: every key gets
			// its configured name with 名２ appended.
			return sysInfo.GetName(key, false) + "名２";
		}
		#endregion
	}
}
