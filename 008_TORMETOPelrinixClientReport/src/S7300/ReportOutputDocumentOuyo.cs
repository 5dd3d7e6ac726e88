/*
 * Adjusts how the S7300 ledger-style report prints: it decides page breaks, adds extra and blank
 * rows, and sets or cancels single print items. It works from the first header condition's paper
 * style and options and from each record's fields. SetMeisaiRowType appends extra row types to a
 * record's AnyRowTypes. OnBeforeRecordOutput checks whether those rows and the record's own row
 * can still print, and forces a new page when they cannot. OnAfterRecordOutput inserts those rows,
 * and adds blank rows through InsertRowBlank depending on the current and next record.
 * OnBeginItemPrint fills item values using otherOutputCondition and the base members m_Page,
 * m_PrintDate and m_Kamoku.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES7300;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
	class ReportOutputDocumentOuyo : S7300OutputDocumentBase
	{
        #region フィールド

        /// <summary>
        /// 行投げ様式用備考見出し
        /// </summary>
        private const string BikoCaptionOuyoLine = "備      考";

        /// <summary>
        /// 通常様式用備考見出し
        /// </summary>
        private const string BikoCaptionNormal = "備   考";
        #endregion

        #region プロパティ

        /// <summary>
        /// その他出力設定のプロパティを取得・設定
        /// </summary>
        private OtherOutputCondition otherOutputCondition { get; set; }

        #endregion

        /// <summary>
        /// 規定出力帳票クラス行投げ様式用のコンストラクタ
        /// </summary>
        public ReportOutputDocumentOuyo(OtherOutputCondition outputCondition)
		{
            //その他出力設定のプロパティ値ｾｯﾄ
            this.otherOutputCondition = outputCondition;
		}

		/// <summary>
		/// Runs before a record prints and may set context.NextPage so that a heading row and its
		/// extra rows start on a new page.
		/// </summary>
		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			// Preview output skips page-break handling entirely.
			if (context.OutputType == OutputType.Preview) return;

			// The header is expected to be a non-empty list of BES7300Condition, and only element
			// 0 is ever read.
			List<BES7300Condition> header = context.Header as List<BES7300Condition>;
			S7300OutputEntity dataRow = context.Record as S7300OutputEntity;

			// Both KobetsuGyonageYoshi styles return here, so they never force a page break in
			// this hook.
			if ((header[0].Paper == YoshiType.KobetsuGyonageYoshi) ||
				(header[0].Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2))
			{
				return;
			}

			// This is the same Shire and MasterKubun 0–4 range for which OnAfterRecordOutput
			// inserts the AnyRowTypes rows.
			if ((dataRow.Kubun == KubunType.Shire) &&
				(dataRow.MasterKubun >= 0) && (dataRow.MasterKubun <= 4))
			{
				// The list is copied, so adding RowType for the check does not change the record's
				// own AnyRowTypes.
				List<string> printAbleRows = new List<string>(dataRow.AnyRowTypes);
				printAbleRows.Add(dataRow.RowType);

				// The whole group is checked together: the extra row types plus the record's own
				// RowType. A false result moves the record to the next page.
				if (context.IsPrintAbleRow(printAbleRows) == false)
				{
					context.NextPage = true;
				}
			}

		}

		/// <summary>
		/// Runs after a record prints and queues follow-up rows. Which rule applies depends on the
		/// paper style and on the kind of the current record. Every blank-row insertion needs a
		/// next record, so nothing is added after the last one.
		/// </summary>
		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			if (context.OutputType == OutputType.Preview) return;

			BES7300Condition header = (context.Header as List<BES7300Condition>)[0];
			S7300OutputEntity dataRow = context.Record as S7300OutputEntity;
			// Looks ahead without consuming the record. A null result means there is no next
			// record, and all blank-row rules then do nothing.
			S7300OutputEntity dataNextRow = context.PeekNextRecord() as S7300OutputEntity;

			//行投げ様式
			if (header.Paper == YoshiType.KobetsuGyonageYoshi)
			{
				///明細書式「品名明細」かつ
				///品名欄2、2行見出し、金額内訳が表示されない場合は
				///対象明細行の次の明細行出力後に空行を１行挿入する。
				if ((header.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai) &&
					!header.IsKikakuColorSize &&
					!header.IsBiko &&
					!header.IsShiharaiTekiyo &&
					(dataNextRow != null) &&
					(dataNextRow.Kikan == BES7300.KikanType.Zeigaku) &&
					(context.IsPrintAbleRowCount("RowZeiUchiwakeCaption") == 2))
				{
					// Fires only when the rows counted for "RowZeiUchiwakeCaption" are exactly 2,
					// the next record is a Zeigaku row and none of the extra columns are enabled.
					InsertRowBlank(dataRow, dataNextRow, context);
				}

			}
			//行投げ様式（品名２）
			else if (header.Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2)
			{
				///品名２、規格欄2、2行見出し、金額内訳が表示されない場合は
				///対象明細行の次の明細行出力後に空行を１行挿入する。
				if (!header.IsSyohinMei2 &&
					!header.IsKikakuColorSize &&
					(dataNextRow != null) &&
					(dataNextRow.Kikan == BES7300.KikanType.Zeigaku) &&
					(context.IsPrintAbleRowCount("RowZeiUchiwakeCaption") == 2))
				{
					// Unlike the plain row-throwing style, this rule does not look at
					// MeisaiSyoshiki or IsBiko.
					InsertRowBlank(dataRow, dataNextRow, context);
				}

			}
			else
			{
				//期間明細
				if (dataRow.Kikan == KikanType.Kaishi) //開始
				{
					//次の明細行出力後に空行を１行挿入する。
					if (dataNextRow != null)
					{
						// The Kaishi check comes first, so a Kaishi record of any Kubun takes this
						// branch and never reaches the rules below.
						InsertRowBlank(dataRow, dataNextRow, context);
					}
				}
				//伝票見出し
				else if (dataRow.Kubun == KubunType.Shire &&
					dataRow.MasterKubun >= 0 &&
					dataRow.MasterKubun <= 5)
				{
					//課税区分
					if (dataRow.MasterKubun >= 0 && dataRow.MasterKubun <= 4)
					{
						// Each extra row is a copy of the record with only RowType replaced,
						// inserted in AnyRowTypes order. MasterKubun 5 gets no extra rows but
						// still follows the blank-row rules below.
						foreach (string type in dataRow.AnyRowTypes)
						{
							//対象明細行の追加行を挿入する。
							InsertRow(new S7300OutputEntity(dataRow) { RowType = type });
						}
					}

					//次の明細行出力後に空行を１行挿入する。
					if (dataNextRow != null)
					{
						// A following heading row gets a blank row only if it shows a date or slip
						// number; otherwise the two headings print with no gap.
						if (dataNextRow.Kubun == KubunType.Shire)
						{
							///伝票見出しの次の明細行が「伝票見出し」で
							///伝票日付、伝票№が表示されない場合は空行を挿入しない。
							if (dataNextRow.IsOutputHizuke || dataNextRow.IsOutputDenpyoNo)
							{
								// Here dataNextRow is also a Shire row, so InsertRowBlank never
								// takes its RowTegataNo path, which needs an Item row.
								InsertRowBlank(dataRow, dataNextRow, context);
							}
						}
						else if (dataNextRow.Kubun != KubunType.Biko &&
							dataNextRow.Kikan != KikanType.Kaisen)
						{
							///時分(「品名」、「品名２」  ・「事前値引」・「金額内訳」・「取引先」・「領収書」・「摘要」のみ)
							InsertRowBlank(dataRow, dataNextRow, context);
						}
					}
				}
				//品名行
				else if (dataRow.Kubun == KubunType.Item)
				{
					// Item rows get a blank row unless the next record is a Biko row or a Kaisen
					// row.
					if (dataNextRow != null &&
						dataNextRow.Kubun != KubunType.Biko &&
						dataNextRow.Kikan != KikanType.Kaisen)
					{
						InsertRowBlank(dataRow, dataNextRow, context);
					}
				}
				//時分(取引先・領収書・摘要のみ)行
				else if ((dataRow.Kubun == KubunType.Shire
					&& dataRow.MasterKubun == 6) ||
					dataRow.Kubun == KubunType.Bumon ||
					dataRow.Kubun == KubunType.Biko)
				{
					// Covers Shire MasterKubun 6, Bumon and Biko records. A blank row follows only
					// when the next record is Kanryo or Keizoku and is not itself a Biko row.
					if (dataNextRow != null)
					{
						// Any other Kikan on the next record leaves no gap.
						if ((dataNextRow.Kikan == KikanType.Kanryo ||
							dataNextRow.Kikan == KikanType.Keizoku) &&
							dataNextRow.Kubun != KubunType.Biko)
						{
							// Here dataNextRow is non-null, so InsertRowBlank's null check always
							// passes.
							InsertRowBlank(dataRow, dataNextRow, context);
						}
					}
				}
				//区切り線行
				else if (dataRow.Kikan == KikanType.Kaisen)
				{
					//次の明細行出力後に空行を１行挿入する。
					if ((dataNextRow != null) && (dataNextRow.Kikan == KikanType.Zeigaku))
					{
						// Reached only by records that matched none of the branches above, so a
						// Shire heading with Kikan Kaisen is handled as a heading instead. A
						// Kaisen row followed by a Zeigaku row always gets one blank row.
						InsertRowBlank(dataRow, dataNextRow, context);
						// When the "RowZeiUchiwakeCaption" count is 4, a second blank row is
						// added. For example, a count of 4 gives two blank rows and a count of 2
						// gives one.
						if (context.IsPrintAbleRowCount("RowZeiUchiwakeCaption") == 4)
						{
							// The second blank row is also built from dataRow, so both gap rows
							// copy the Kaisen record.
							InsertRowBlank(dataRow, dataNextRow, context);
						}
					}
				}
			}
		}

        /// <summary>
        /// 空行を挿入(印字フラグとその他印刷項目の手形番号を見て空行を挿入するか判断)
        /// </summary>
        private void InsertRowBlank(S7300OutputEntity dataRow, S7300OutputEntity dataNextRow, DocumentContext context)
		{
			// Normally inserts one "RowBlank" copy of dataRow. On YokoYoshi2 with
			// IsTegataNoKirokuNo, when the next record is an Item with Edaban 4 or 8, it instead
			// inserts a RowTegataNo row, with a blank row before it only when the "RowTegataNo"
			// count is at most 2.
			List<BES7300Condition> header = context.Header as List<BES7300Condition>;

			if (header[0].Paper == YoshiType.YokoYoshi2)
			{
                //その他の印刷項目の手形番号
                if (header[0].IsTegataNoKirokuNo)
				{
					//対象明細行の次の明細行が手形番号であれば手形番号の前に空行を挿入する。
					if ((dataNextRow != null) && (dataNextRow.Kubun == KubunType.Item) && (dataNextRow.Edaban == 4 || dataNextRow.Edaban == 8))
					{
						// 対象行の次の行が手形情報であった場合、１行目の空行出力のみ
						if (context.IsPrintAbleRowCount("RowTegataNo") <= 2) 
						{
							// Counts above 2 drop this leading blank, and only the RowTegataNo row
							// is inserted.
							InsertRow(new S7300OutputEntity(dataRow) { RowType = "RowBlank" });
						}
						// The RowTegataNo row copies dataNextRow, not dataRow.
						InsertRow(new S7300OutputEntity(dataNextRow) { RowType = "RowTegataNo" });
						// Returning here skips the ordinary trailing blank row, so this path never
						// inserts more than two rows.
						return;
                    }
				}
            }

			//出力対象行の次行に空行を挿入
			InsertRow(new S7300OutputEntity(dataRow) { RowType = "RowBlank" });
		}

		/// <summary>
		/// Appends up to three extra row types to the record's AnyRowTypes, always in the order
		/// SyohinMei2, Shire2, Shire3. Each is added only when its text is not null or empty.
		/// </summary>
		protected override void SetMeisaiRowType(DocumentContext context)
		{
			List<BES7300Condition> header = context.Header as List<BES7300Condition>;
			S7300OutputEntity dataRow = context.Record as S7300OutputEntity;

			//行投げ様式又は、伝票明細は何もしない
			if ((header[0].Paper == YoshiType.KobetsuGyonageYoshi) ||
				(header[0].Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2) ||
				(header[0].MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo))
			{
				// The row-throwing styles and the Denpyo format get no extra rows, so their
				// AnyRowTypes stays as it was.
				return;
			}

			//仕品2
			if (!PelrinixStringTool.IsNullOrEmpty(dataRow.ShireSyohinMei2))
			{
				// 行投げ様式（未清算）条明細
				dataRow.AnyRowTypes.Add("RowMeisaiShireSyohinMei2");
			}

			//仕先2
			if (!PelrinixStringTool.IsNullOrEmpty(dataRow.ShireMei2))
			{
				// 行投げ様式（未清算）条明細
				dataRow.AnyRowTypes.Add("RowMeisaiShire2");
			}

			//仕先3
			if (!PelrinixStringTool.IsNullOrEmpty(dataRow.ShireMei3))
			{
				// 行投げ様式（未清算）条明細
				dataRow.AnyRowTypes.Add("RowMeisaiShire3");
			}
		}

		/// <summary>
		/// Sets or cancels one print item. Setting context.Item.Cancel suppresses the item, and a
		/// branch that leaves Value alone keeps whatever value the item already had.
		/// </summary>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			// The base handling runs first, so any branch below overrides what it set.
			base.OnBeginItemPrint(context);

			// Items with a null or empty name are left exactly as the base set them.
			if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) return;

			//明細項目
			if (context.Item.OutputClass == OutputClass.Meisai)
			{
				BES7300Condition header = (context.Header as List<BES7300Condition>)[0];
				S7300OutputEntity dataRow = context.Record as S7300OutputEntity;

				// For both row-throwing styles, code plus name prints only when ShiharaisakiMei2
				// exists. Every other paper style always prints code plus name through EditCode
				// with KomokuID.Tokuisaki.
				if (context.Item.Name == "ShiharaisakiCodeMei1")
				{
					//行投  or  行投（品名２）　時
					if ((header.Paper == YoshiType.KobetsuGyonageYoshi) ||
						(header.Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2))
					{
						//仕先２ 無しの場合 表示しない。
						if (PelrinixStringTool.IsNullOrEmpty(dataRow.ShiharaisakiMei2))
						{
							// Cancelling and returning hides the item and skips the remaining item
							// branches.
							context.Item.Cancel = true;
							return;
						}

						// 仕先コードと名称 結合
						context.Item.Value =
							KomokuEdit.EditCode(KomokuID.Tokuisaki,
												header.SysInfo,
												dataRow.ShiharaisakiCode,
												dataRow.ShiharaisakiMei1);

					}
					// 行投（未清算）条
					else
					{
						// 仕先コードと名称 結合
						context.Item.Value =
							KomokuEdit.EditCode(KomokuID.Tokuisaki,
												header.SysInfo,
												dataRow.ShiharaisakiCode,
												dataRow.ShiharaisakiMei1);
					}
				}
				else if (context.Item.Name == "ShiharaisakiCodeMei2")
				{
					//仕先２ 無しの場合
					if (PelrinixStringTool.IsNullOrEmpty(dataRow.ShiharaisakiMei2))
					{
						//通常通り 仕先コードと名称 結合
						context.Item.Value =
							KomokuEdit.EditCode(KomokuID.Tokuisaki,
                                                header.SysInfo,
												dataRow.ShiharaisakiCode,
												dataRow.ShiharaisakiMei1);
					}
					else
					{
						//空白(コード桁数+2) + 仕先２
						context.Item.Value =
							(new string(' ', header.SysInfo.ShireKeta + 2) + dataRow.ShiharaisakiMei2);
					}
				}
				else if (context.Item.Name == "ShiharaisakiMei2")
				{
					//仕先２ 無しの場合、表示しない。
					if (PelrinixStringTool.IsNullOrEmpty(dataRow.ShiharaisakiMei2))
					{
						// ShiharaisakiMei2 prints only when it has text. ShiharaisakiCodeMei2
						// falls back to code plus name when it has none. Otherwise that item
						// prints ShireKeta + 2 spaces before ShiharaisakiMei2, so a ShireKeta of 6
						// gives 8 spaces.
						context.Item.Cancel = true;
						return;
					}
					else
					{
						// Prints the stored second name as it is, with no code and no padding.
						context.Item.Value = dataRow.ShiharaisakiMei2;
					}
				}
				else if (context.Item.Name == "PageManually")
				{
					// The "#####0" format prints the page with no leading zeros but at least one
					// digit, so page 12 gives "12ページ".
					context.Item.Value = m_Page.ToString("#####0") + "ページ";
				}
				else if (context.Item.Name == "PrintDate")
				{
					// The creation date prints only when the other-output setting asks for it;
					// otherwise the item is cancelled.
					if (otherOutputCondition.IsOutputDate == true)
					{
						// Formats m_PrintDate with the header's Nengo setting and appends 作成.
						context.Item.Value = StringConverter.ToDateString("yyyy年2M月2d日|ggyyyy年2M月2d日", header.SysInfo.Nengo, m_PrintDate) + "作成";
					}
					else
					{
						context.Item.Cancel = true;
						return;
					}
					
				}
				else if (context.Item.Name == "TyohyoMei")
				{
					// Only FlId.KAIKAKE gives 買掛金, and any other m_Kamoku gives 未払金. Likewise only
					// Meisai gives 品名明細. For example, KAIKAKE with Denpyo gives 【買掛金元帳・伝票明細】.
					string kamoku = (m_Kamoku == FlId.KAIKAKE) ? "買掛金" : "未払金";
					// Any MeisaiSyoshiki other than Meisai, not only Denpyo, is captioned 伝票明細.
					string meisai = (header.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai) ? "品名明細" : "伝票明細";
					// The caption is wrapped in 【】 brackets, with a 元帳・ separator between its two
					// parts.
					context.Item.Value = "【" + kamoku + "元帳・" + meisai + "】";
				}
				else if (context.Item.Name == "MeiCaption2")
				{
					//行投げ様式（品名２）
					if (header.Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2)
					{
						//品名行 品名２
						if (header.IsSyohinMei2)
							context.Item.Value = header.SysInfo.SyohinMei2Mei;
						else if (header.IsKikakuColorSize)
							context.Item.Value = header.SysInfo.KikakuMei;
					}
					//行投げ様式（未清算）条
					else if (header.Paper == YoshiType.YokoYoshi2)
					{
						//品名２
						if (header.IsSyohinMei2)
							context.Item.Value = header.SysInfo.SyohinMei2Mei;
						//規格とカラーサイズ
						else if (header.IsKikakuColorSize)
							context.Item.Value = KomokuEdit.EditKikakuColorSize(header.SysInfo.KikakuMei, header.SysInfo.ColorMei, header.SysInfo.SizeMei);
						//備考
						else if (header.IsBiko)
							//通常用備考見出し
							context.Item.Value = BikoCaptionNormal;
					}
					//行投げ様式
					else
					{
						// The last branch also covers every paper style not named above. If
						// neither flag is on, the caption keeps its existing value.
						if (header.IsKikakuColorSize)
							context.Item.Value = header.SysInfo.KikakuMei;
						else if (header.IsBiko)
							//行策用備考見出し
							context.Item.Value = BikoCaptionOuyoLine;
					}
				}
				else if ((context.Item.Name == "MeiCaption3"))
				{
					//行投げ様式（品名２）
					if (header.Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2)
					{
						//規格とカラーサイズ
						context.Item.Value = header.SysInfo.KikakuMei;
					}
					//行投げ様式（未清算）条
					else if (header.Paper == YoshiType.YokoYoshi2)
					{
						//品名２で且つ規格とカラーサイズの時は行列型を設定
						if (header.IsSyohinMei2 && header.IsKikakuColorSize)
							context.Item.Value = KomokuEdit.EditKikakuColorSize(header.SysInfo.KikakuMei, header.SysInfo.ColorMei, header.SysInfo.SizeMei);
						//通常の備考出力
						else
							//通常用備考見出し
							context.Item.Value = BikoCaptionNormal;
					}
					//行投げ様式
					else
					{
						//行策用備考見出し
						context.Item.Value = BikoCaptionOuyoLine;
					}
				}
				else if ((context.Item.Name == "MeiCaption4"))
				{
					//行投げ様式（未清算）条
					if (header.Paper == YoshiType.YokoYoshi2)
					{
						// Other paper styles leave MeiCaption4 unchanged.
						context.Item.Value = BikoCaptionNormal;
					}
				}
				else if ((context.Item.Name == "ColorCaption") || (context.Item.Name == "SizeCaption"))
				{
					// With kikaku/color/size off, both captions are blanked but not cancelled.
					if (!header.IsKikakuColorSize)
					{

						// Blanking keeps the item in place, whereas Cancel would suppress it
						// entirely.
						context.Item.Value = string.Empty;
					}
				}
			}

			//見出項目
			else if (context.Item.OutputClass == OutputClass.Midashi)
			{
				// Heading items use the same first header condition and current record as the
				// detail items above.
				BES7300Condition header = (context.Header as List<BES7300Condition>)[0];
				S7300OutputEntity dataRow = context.Record as S7300OutputEntity;

				// The date is followed by one mark column, "*" when Raikan is 1 and a space
				// otherwise. The mark column is left out only for KobetsuGyonageYoshi with the
				// Denpyo format.
				if (context.Item.Name == "Hizuke")
				{
					// Starts empty, and each branch below replaces it with either the edited date
					// or 8 spaces.
					string value = string.Empty;
					// The date goes through EditDate with the Nengo setting, or is replaced by 8
					// spaces when the record hides it.
					if (dataRow.IsOutputHizuke)
					{
						//日付を8byte（和暦7byte+空白1）で出力する。
						value = KomokuEdit.EditDate(header.SysInfo.Nengo, 1, (int)dataRow.Hizuke);
					}
					else if (!dataRow.IsOutputHizuke)
					{
						//日付を印字しない場合はスペース８文字（和暦7byte+空白1）
						value = new string(' ', 8);
					}

					// This is the only paper and format pair where the date value is used without
					// a trailing mark column.
					if ((header.Paper == YoshiType.KobetsuGyonageYoshi) &&
						(header.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo))
					{
						//１、欄外記号（*）出力の処理を実施しない。
						context.Item.Value = value;
					}
					else
					{
						//行端 欄外記号(*)
						if (dataRow.Raikan == 1)
						{
							context.Item.Value = value + "*";
						}
						else
						{
							context.Item.Value = value + " ";
						}
					}
				}
				else if (context.Item.Name == "Tani")
				{
					// For MasterKubun 3, "%ﾚｽ" prints only on row-throwing styles with a non-zero
					// Suryo, and every other case is cancelled. Other kinds print only when IsTani
					// is on.
					if (dataRow.MasterKubun == 3)
					{
						if ((header.Paper == YoshiType.KobetsuGyonageYoshi) ||
							(header.Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2))
						{
							if (dataRow.Suryo != 0)
							{
								context.Item.Value = "%ﾚｽ";
								return;
							}
						}

						context.Item.Cancel = true;
						return;
					}
					else
					{
						if (header.IsTani == false)
						{
							context.Item.Cancel = true;
							return;
						}
					}
				}
				else if (context.Item.Name == "NebikiTani")
				{
					// Unlike Tani, this ignores the paper style. MasterKubun 3 with a non-zero
					// Suryo shows "%ﾚｽ", and every other case is cancelled.
					if (dataRow.MasterKubun == 3)
					{
						if (dataRow.Suryo != 0)
						{
							context.Item.Value = "%ﾚｽ";
							return;
						}
					}

					context.Item.Cancel = true;
					return;
				}
				else if (context.Item.Name == "ZeiDenku")
				{
					// Builds the rate part, then the tax mark, then padding, and on YokoYoshi2
					// with IsTransitionalMeasures also the transitional text.
					string zeiritsuZei = string.Empty;

					// MasterKubun 4 or a zero rate leaves the rate part empty whatever the print
					// options.
					if ((dataRow.MasterKubun != 4) &&
						(dataRow.ZeiRitsu != 0)
						)
					{
						if (header.IsZeiritsu & header.IsKeigenZeiritsuMark)
						{
							//印刷条件　「税率」項目ON と　印刷条件　「軽減税率マーク」項目ON
							//	税率 + 軽減税率マーク
							zeiritsuZei = KomokuEdit.EditZeiSyubetsu(dataRow.ZeiRitsu, dataRow.ZeiSyubetsu, header.SysInfo.KeigenZeiritsuMark);
						}
						else if (header.IsZeiritsu)
						{
							//印刷条件　「税率」項目ON のみ
							//	税率
							zeiritsuZei = KomokuEdit.EditZeiRitsu(dataRow.ZeiRitsu);
						}
						else if (header.IsKeigenZeiritsuMark)
						{
							//印刷条件　「軽減税率マーク」項目ON のみ
							//
							//外税                 ：「軽減税率マーク」
							//上記に該当しない場合 ：「軽減税率マーク」文字数と同じスペースを出力
							var keigenZeiritsuMark = header.SysInfo.KeigenZeiritsuMark;
							// Only Soto tax shows the reduced-rate mark. Other kinds get spaces of
							// the same display width, so the columns still line up.
							zeiritsuZei = dataRow.ZeiSyubetsu == TaxKind.Soto ? keigenZeiritsuMark : new string(' ', BaseFramework.StringTool.GetStringWidth(keigenZeiritsuMark));
						}
					}

					// Without IsZeiShikibetsu, the mark slot is filled with the None mark only on
					// the final detail row (SaisyuMeisaiFlag 1); otherwise it is empty.
					string zeiMark = header.IsZeiShikibetsu ? EditZeiMark(dataRow.ZeiMark) : dataRow.SaisyuMeisaiFlag == 1 ? EditZeiMark(ZeikomiMarkType.None) : string.Empty;

					string zeiDenKu = zeiritsuZei + zeiMark;
					// YokoYoshi2 adds one leading space before the rate and mark text.
					if (header.Paper == YoshiType.YokoYoshi2)
					{
						// 行投（未清算）条
						zeiDenKu = " " + zeiDenKu;
					}

					// Trailing spaces are trimmed, then the text is padded to the width from
					// GetTransitionalMeasuresSpaceKeta, then a space and the transitional text are
					// added.
					if (header.IsTransitionalMeasures && header.Paper == YoshiType.YokoYoshi2)
					{
						// 行投（未清算）条
						zeiDenKu = BaseFramework.StringTool.PadRightSpace(zeiDenKu.TrimEnd(), GetTransitionalMeasuresSpaceKeta(header)) + " " + GetTransitionalMeasures(dataRow, header, context);
					}
					context.Item.Value = zeiDenKu;
				}
				else if (context.Item.Name == "HoseiDenku")
				{
					string stHouSeiDenKu = string.Empty;

					if (dataRow.HoseiMark == 1)
					{
						// A "*" marks HoseiMark 1, and any other value leaves the field empty.
						stHouSeiDenKu = "*";
					}
					string hoseiDenku = stHouSeiDenKu;

					if (header.IsTransitionalMeasures && header.Paper == YoshiType.YokoYoshi2)
					{
						// Uses the same padding as ZeiDenku but without TrimEnd, so the
						// transitional text lines up in both items.
						hoseiDenku = BaseFramework.StringTool.PadRightSpace(hoseiDenku, GetTransitionalMeasuresSpaceKeta(header)) + " " + GetTransitionalMeasures(dataRow, header, context);
					}
					context.Item.Value = hoseiDenku;
				}
				else if (context.Item.Name == "HoseiDenku2")
				{
					//消費税を分けて出力する場合
					if ((header.OutputSyohizei == ZeiOutputType.No) && (dataRow.HoseiMark == 1))
					{
						// The "*" shows here only when consumption tax is printed separately
						// (OutputSyohizei No).
						context.Item.Value = "*";
					}
					else
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "Denku")
				{
					// The value is set before the checks, and a cancel suppresses it. The Denpyo
					// format always shows it. In Meisai, RowMeisaiShire and RowMeisaiZei rows show
					// it only on the final detail with IsDenpyoGokei off, and other rows only with
					// IsDenpyoGokei on.
					context.Item.Value = EditDenku(dataRow.Denku);
					if (header.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai)
					{
						if ((dataRow.RowType == "RowMeisaiShire") || (dataRow.RowType == "RowMeisaiZei"))
						{
							if ((dataRow.SaisyuMeisaiFlag == 0) || (header.IsDenpyoGokei == true))
							{
								context.Item.Cancel = true;
								return;
							}
						}
						else
						{
							if (!header.IsDenpyoGokei)
							{
								context.Item.Cancel = true;
								return;
							}
						}
					}
				}
				else if (context.Item.Name == "Suryo")
				{
					// The digit format is applied even when the item is cancelled just after.
					SetDigitFormat(context, dataRow.SuryoKeta);
					// MasterKubun 1 and 2 never print a quantity.
					if ((dataRow.MasterKubun == 1) ||
						(dataRow.MasterKubun == 2))
					{
						context.Item.Cancel = true;
						return;
					}

					// MasterKubun 3 and 4 hide a zero quantity, while other kinds print it.
					if (((dataRow.MasterKubun == 3) ||
						(dataRow.MasterKubun == 4)) &&
						dataRow.Suryo == 0)
					{
						context.Item.Cancel = true;
						return;
					}
				}
				else if (context.Item.Name == "Tanka")
				{
					// The unit price prints only for MasterKubun 0, using its own digit count.
					if (dataRow.MasterKubun == 0)
					{
						SetDigitFormat(context, dataRow.TankaKeta);
						return;

					}
					else
					{
						context.Item.Cancel = true;
						return;
					}
				}
				// 経過措置
				else if (context.Item.Name == "TransitionalMeasures")
				{
					// 行投げ様式、または、行投げ様式（品名２）で、「経過措置」項目がオンの場合
					if (header.IsTransitionalMeasures && header.Paper == YoshiType.KobetsuGyonageYoshi || // 行投
						header.IsTransitionalMeasures && header.Paper == YoshiType.KobetsuGyonageYoshi_Syohinmei2)    // 行投（品名２）
					{
						// The separate item is used only by the two row-throwing styles.
						// YokoYoshi2 appends the same text inside ZeiDenku and HoseiDenku instead.
						context.Item.Value = GetTransitionalMeasures(dataRow, header, context);
					}

				}
				else if (context.Item.Value != null)
				{
					switch (context.Item.Name)
					{
						case "Irisu":
							{
								SetDigitFormat(context,dataRow.IrisuKeta);
								break;
							}
						case "Hakosu":
							{
								SetDigitFormat(context,dataRow.HakosuKeta);
								break;
							}
					}
				}
			}
		}

		/// <summary>
		/// 経過措置の前スペース数計算
		/// </summary>
		private int GetTransitionalMeasuresSpaceKeta(BES7300Condition beCondition)
    {
			// Width is 1, plus 5 for the rate, 2 for the reduced-rate mark and 6 for the tax
			// classification. With all three on, that is 14; with rate and classification only, it
			// is 12.
			int spaceKeta = 1;    // 印刷条件が全部OFFの場合でも、経過措置を印字するため、１スペース設定

      // 「税率」項目
			if (beCondition.IsZeiritsu)
      {
				spaceKeta += 5;
      }
      // 「軽減税率マーク」項目
			if (beCondition.IsKeigenZeiritsuMark)
      {
				spaceKeta += 2;
      }
			// 「税区分」項目
			if (beCondition.IsZeiShikibetsu)
      {
				spaceKeta += 6;
      }

			return spaceKeta;
	}

	}
}
