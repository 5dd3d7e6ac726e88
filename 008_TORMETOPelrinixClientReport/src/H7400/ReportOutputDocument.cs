/*
 * Lays out the accounts-receivable balance report (売掛金残高表) for print and Excel by overriding the
 * hooks of PelrinixReportOutputDocumentBase. SetRowType maps each record's DataKubun to a row
 * template name, and the record hooks read those names. OnBeforeRecordOutput blanks repeated
 * names, OnEndRecordOutput and OnAfterRecordOutput insert extra rows, and NeedToNextPage and
 * IsPageLastRow decide page breaks from how many rows still fit. The item hooks fill captions and
 * cells; in Excel the tax-rate breakdown is spread over numbered columns ordered by
 * UsingZeiritsuList. The output condition passed to the constructor supplies the tabular flag that
 * many of these decisions depend on.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 帳票出力用ドキュメントクラスです。
    /// </summary>
	class ReportOutputDocument
        : PelrinixReportOutputDocumentBase<BEH7400Condition>
    {
        /// <summary>出力条件情報</summary>
        private readonly OutputConditionEx m_OutputCondition;

		/// <summary>
		/// [Method] コンストラクタ
		/// </summary>
		/// <param name="outputCondition"></param>
		public ReportOutputDocument(OutputConditionEx outputCondition)
            : base()
		{
            // Kept for its OtherOutputCondition.IsTabular flag, which decides row types, end
            // lines, blank rows and page breaks below.
            this.m_OutputCondition = outputCondition;
        }
        #region Override Method
        /// <summary>
        /// ページ開始処理
        /// </summary>
        /// <param name="context"></param>
        /// <remarks>売掛金残高表/シートの名前を設定する</remarks>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page setup runs first; only Excel output is then given a fixed sheet name
            // here, and other output types get none from this method.
            base.OnBeginPage(context);

            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "売掛金残高表";
            }
        }
        /// <summary>
        /// 出力行処理後の処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            #region 出力不要
            // Extra rows are inserted only for non-Excel output with the tax-rate breakdown on;
            // Excel formats show the breakdown as columns instead, through
            // OnBeginItemExcelZeiritsuUchiwake.
            if (context.OutputType == OutputType.Excel 
                || context.OutputType == OutputType.Excel_Csv)
            {
                return;
            }
            var parameter = context.Header as List<BEH7400Condition>;
            // Only the first condition entry is consulted; the header is expected to be a
            // List<BEH7400Condition>.
            var isZeiritsuUchiwake = parameter[0].IsZeiritsuUchiwake;
            if (!isZeiritsuUchiwake)
            {
                return;
            }
            var row = context.Record as H7400OutputEntity;
            if (row is null)
            {
                return;
            }

			// Blank rows, key-2 heading rows and end-line rows get no follow-up row of their own.
			if (row.RowType == "RowBlank"
				|| row.RowType == "RowKey2"
                || row.RowType == "RowEndLine") { return; }

			#endregion

            #region 一行データを挿入

            var curRow = context.Record as H7400OutputEntity;
            var nextRow = context.PeekNextRecord() as H7400OutputEntity;

            // A detail row laid out as RowDefaultLine1 with no breakdown entries gets a RowMei2
            // row carrying the customer's second name, so it still takes two lines; the early
            // return also skips the end-line checks for that record.
            if (context.RowType == "RowDefaultLine1")
			{
                if (curRow.ZeiritsuUchiwake is null || curRow.ZeiritsuUchiwake.Count == 0)
                {
                    base.InsertRow(new H7400OutputEntity(new BEH7400()
                    {
                        DataKubun = curRow.DataKubun,
                        TokuisakiMei2 = curRow.TokuisakiMei2,
                        RowType = "RowMei2",
                    }));
                    return;
                }
            }

            // Total rows in their Line1 form with no breakdown entries likewise get a RowMei2 row,
            // with only the data kind copied.
            if (context.RowType == "RowKey1TotalLine1"
                || context.RowType == "RowKikanTotalLine1" 
                || context.RowType == "RowKey2TotalLine1")
            {
                if ( curRow.ZeiritsuUchiwake is null || curRow.ZeiritsuUchiwake.Count == 0)
                {
                    base.InsertRow(new H7400OutputEntity(new BEH7400()
                    {
                        DataKubun = curRow.DataKubun,
                        RowType = "RowMei2",
                    }));
                    return;
                }
            }

            #endregion

            #region 一行終了罫線挿入

            // In tabular layout, the last record of the whole output closes the table with an end
            // line. Because of this return, IsPageLastRow is only reached when a next record
            // exists.
            if (nextRow is null && this.m_OutputCondition.OtherOutputCondition.IsTabular)
			{
                //最後の行を終了区切り
                InsertEndLine(context);
                return;
            }

            //表形式のページ最後に罫線挿入   
            if (this.m_OutputCondition.OtherOutputCondition.IsTabular && IsPageLastRow(context))
            {
                // A page break is coming, so the table on this page is closed with an end line;
                // NeedToNextPage then always breaks after a RowEndLine that has a following
                // record.
                InsertEndLine(context);
            }
            #endregion
        }
        /// <summary>
        /// 出力行処理前の処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            #region 事前準備       
            if (context.OutputType == OutputType.Excel
                || context.OutputType == OutputType.Excel_Csv)
            {
                return;
            }
            // The pattern match both checks and binds the header; any other header type ends the
            // hook.
            if (!(context.Header is List<BEH7400Condition> parameter))
            {
                return;
            }

            var isZeiritsuUchiwake = parameter[0].IsZeiritsuUchiwake;
            if (!isZeiritsuUchiwake)
            {
                return;
            }
            var row = context.Record as H7400OutputEntity;
            if (row is null)
            {
                return;
            }

            #endregion

            #region 消費税拡張行で顧客名を消費税拡張行の時だけ消す処理

            var preRow = context.PeekPreviousRecord() as H7400OutputEntity;

            // Only the first of consecutive RowZeiUchiwake rows keeps the customer's second name;
            // the following ones are cleared so the name is not repeated down the breakdown.
            if (row.RowType == "RowZeiUchiwake" && preRow.RowType == "RowZeiUchiwake")
            {
               row.TokuisakiMei2 = string.Empty;
            }

            #endregion
        }

        /// <summary>
        /// ページ最後の行
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool IsPageLastRow(DocumentContext context)
		{
			var row = context.Record as H7400OutputEntity;
			// nexRow is non-null here because OnEndRecordOutput returns on a null next record
			// before calling this in tabular mode. The first test ends the page after a key-1
			// group: a Key1Total or its tax row followed by anything other than a period total or
			// another key-1 tax row.
			var nexRow = context.PeekNextRecord() as H7400OutputEntity;

			// 表形式表示の場合
			if ((row.DataKubun == BEH7400.DataKubunType.Key1Total && nexRow.DataKubun != BEH7400.DataKubunType.KokyakumeiKingakuGoukei && nexRow.DataKubun != BEH7400.DataKubunType.Key1TotalShohizeiZeiritsuRow)
				|| (row.DataKubun == BEH7400.DataKubunType.Key1TotalShohizeiZeiritsuRow && nexRow.DataKubun != BEH7400.DataKubunType.KokyakumeiKingakuGoukei && nexRow.DataKubun != BEH7400.DataKubunType.Key1TotalShohizeiZeiritsuRow)) { return true; }

			// A next record without a breakdown list never forces the page to end.
			if (nexRow.ZeiritsuUchiwake is null) return false;

			// A next key-2 heading needs room for its breakdown entries plus two, with at least
			// four rows. Other records need their entries plus one, with at least two. For
			// example, a Key2Code with 3 entries needs 5 RowDefaultLine1 rows, so with 4 left this
			// returns true.
			if (nexRow.DataKubun == BEH7400.DataKubunType.Key2Code)
			{
				// 消費税明細が1行以下の場合
				if (nexRow.ZeiritsuUchiwake.Count <= 1)
				{
					return context.IsPrintAbleRowCount("RowDefaultLine1") < 4;
				}
				else
				{
					return context.IsPrintAbleRowCount("RowDefaultLine1") < nexRow.ZeiritsuUchiwake.Count + 2;
				}
			}
			else    // それ以外の場合
			{
				// 消費税明細が1行以下の場合
				if (nexRow.ZeiritsuUchiwake.Count <= 1)
				{
					return context.IsPrintAbleRowCount("RowDefaultLine1") < 2;
				}
				else
				{
					return context.IsPrintAbleRowCount("RowDefaultLine1") < nexRow.ZeiritsuUchiwake.Count + 1;
				}
			}
		}

        /// <summary>
        /// 最終行出力時に罫線行を挿入する
        /// </summary>
        /// <param name="context">OutputDocument の処理コンテキスト</param>
        private void InsertEndLine(DocumentContext context)
        {
            var row = context.Record as H7400OutputEntity;

			if (row is null) { return; }

            // The end line is only added when a RowEndLine row still fits on the page; it carries
            // the key-1 code and name of the current record.
            if (context.IsPrintAbleRowCount("RowEndLine") >= 1)
            {
                // 表形式印刷
                base.InsertRow(new H7400OutputEntity(new BEH7400()
                {
                    Key1Code = row.Key1Code,
                    Key1Mei1 = row.Key1Mei1,
                    RowType = "RowEndLine",
                }));
            }
        }

        /// <summary>
        /// 出力行にタグ属性を設定する
        /// </summary>
        protected override void SetRowType(TORMETO.OutputTools.DocumentContext context)
        {
            // Each record must carry one of the listed DataKubun values; any other value throws
            // TormetoArgumentException. The Line1 templates are chosen only for non-Excel output
            // with the breakdown on, and for totals only in tabular layout as well.
            // OnEndRecordOutput keys its inserted rows off those names.
            var parameter = context.Header as List<BEH7400Condition>;
            var record = context.Record as H7400OutputEntity;

            //データ区分を基準に行タイプを決める
            switch (record.DataKubun)
            {
                //2階層キーコード
                case BEH7400.DataKubunType.Key2Code:
                    record.RowType = "RowKey2";
                    break;

                //データ区分：０（デフォルト行）
                case BEH7400.DataKubunType.KokyakumeiKin:
                    if (parameter[0].IsZeiritsuUchiwake)
					{
                        //行拡張ありかつ、印字対象帳票が印刷プレビュー、または印刷
                        if ((context.OutputType == OutputType.Excel) || (context.OutputType == OutputType.Excel_Csv))
						{
                            record.RowType = "RowDefault"; ;
                        }
						else
						{
                            record.RowType = "RowDefaultLine1";
                        }
                    }
					else
					{
                        record.RowType = "RowDefault";
                    }
                    break;

                //データ区分：１（消費税、軽減マーク、軽減税率行）
                case BEH7400.DataKubunType.ShohizeAndKeigenMarkZeiritsuRow:
                    record.RowType = "RowZeiUchiwake";
                    break;

                //データ区分：２（２階層キー毎合計行）
                case BEH7400.DataKubunType.Key2Total:
                    //行拡張ありかつ、表形式
                    if (parameter[0].IsZeiritsuUchiwake && this.m_OutputCondition.OtherOutputCondition.IsTabular)
					{
                        //行拡張ありかつ、印字対象帳票が印刷プレビュー、または印刷
                        if ((context.OutputType == OutputType.Excel) || (context.OutputType == OutputType.Excel_Csv))
						{
                            record.RowType = "RowKey2Total";
                        }
						else
						{
                            record.RowType = "RowKey2TotalLine1";
                        }
                    }
					else
					{
                        record.RowType = "RowKey2Total";
                    }
                    break;

                //データ区分：２（２階層キー毎消費税拡張）
                case BEH7400.DataKubunType.Key2TotalShohizeiZeiritsuRow:
                    record.RowType = "RowKey2ZeiUchiwake";
                    break;

                //データ区分：３（１階層キー毎合計行）
                case BEH7400.DataKubunType.Key1Total:
                    //行拡張ありかつ、表形式
                    if (parameter[0].IsZeiritsuUchiwake && this.m_OutputCondition.OtherOutputCondition.IsTabular)
					{
                        //行拡張ありかつ、印字対象帳票が印刷プレビュー、または印刷
                        if ((context.OutputType == OutputType.Excel)
                            || (context.OutputType == OutputType.Excel_Csv))
						{
                            record.RowType = "RowKey1Total";
                        }
						else
						{
                            record.RowType = "RowKey1TotalLine1";
                        }
                    }
					else
					{
                        record.RowType = "RowKey1Total";
                    }
                    break;

                //データ区分：３（１階層キー毎消費税拡張）
                case BEH7400.DataKubunType.Key1TotalShohizeiZeiritsuRow:
                    record.RowType = "RowKey1ZeiUchiwake";
                    break;

				//データ区分：４（期間合計行）
				case BEH7400.DataKubunType.KokyakumeiKingakuGoukei:
                    //行拡張ありかつ、表形式
                    if (parameter[0].IsZeiritsuUchiwake && this.m_OutputCondition.OtherOutputCondition.IsTabular)
					{
                        //行拡張ありかつ、印字対象帳票が印刷プレビュー、または印刷
                        if ((context.OutputType == OutputType.Excel)
                            || (context.OutputType == OutputType.Excel_Csv))
						{
                            record.RowType = "RowKikanTotal";
                        }
						else
						{
                            record.RowType = "RowKikanTotalLine1";
                        }
                    }
					else
					{
                        record.RowType = "RowKikanTotal";
                    }
                    break;

                //データ区分：４（期間合計行の消費税の拡張）
                case BEH7400.DataKubunType.KikanGoukeiShohizeiZeiritsuRow:
                    record.RowType = "RowKikanZeiUchiwake";
                    break;

                default:
                    throw new TORMETO.BaseFramework.TormetoArgumentException();
            }
        }

        /// <summary>
        /// 後の処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
			OutputType outputType = context.OutputType;
			// This relies on enum order: Excel and any OutputType declared after it skip this
			// hook, as does tabular layout.
			if (outputType >= OutputType.Excel)
			{
				return;
			}
			if (this.m_OutputCondition.OtherOutputCondition.IsTabular)
			{
				return;
			}
			var row = context.Record as H7400OutputEntity;
			var nextrow = context.PeekNextRecord() as H7400OutputEntity;
			// In non-tabular print, a blank row built from the key-2 total record separates that
			// total from a following key-2 heading or detail row.
			if (row.DataKubun != BEH7400.DataKubunType.Key2Total || nextrow == null)
			{
				return;
			}
			if (nextrow.DataKubun == BEH7400.DataKubunType.Key2Code || nextrow.DataKubun == BEH7400.DataKubunType.KokyakumeiKin)
			{
				base.InsertRow(new H7400OutputEntity(row)
				{
					RowType = "RowBlank",
				});
			}
		}
        #endregion

        #region 印刷、Excel

        /// <summary>
        /// 項目の評価開始時に呼ばれる
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

			// Unnamed items, and any item that is not a FixedOutputItem, are left as the base hook
			// set them.
			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}
            var parameter = context.Header as List<BEH7400Condition>;
            var row = context.Record as H7400OutputEntity;
			OutputClass outputClass = context.Item.OutputClass;
			if (outputClass != OutputClass.FixedOutputItem)
			{
				return;
			}

			// Header captions are filled from the first condition entry and, for Key1Title, from
			// the current record's key-1 code and name.
			switch (context.Item.Name)
			{
				case "Key1Title":
					// Without key-1 grouping, the title keeps its template value.
					if (parameter[0].Key1 == KomokuID.None)
					{
						return;
					}
					string str = KomokuEdit.EditBunruiId(parameter[0].Key1, parameter[0].SysInfo, true);
					// Department groups use their own code formatter with BumonKeta digits; other
					// keys go through EditCode.
					if (parameter[0].Key1 == KomokuID.BumonGroup)
					{
						context.Item.Value = str + "：" + KomokuEdit.EditFormBumonGroupCode(parameter[0].SysInfo.BumonKeta, row.Key1Code, row.Key1Mei1);
						return;
					}
					context.Item.Value = str + "：" + KomokuEdit.EditCode(parameter[0].Key1, parameter[0].SysInfo, row.Key1Code, row.Key1Mei1, null);
					break;

				case "UriagedakaCaption2":
					// With inclusive amounts, the sales and tax columns are labelled C and D and D
					// is added to the balance formula; otherwise the balance caption is E(A-B+C).
					if (parameter[0].AmountDisplayType == AmountDisplayType.Inclusive)
					{
						context.Item.Value = "C";
					}
					break;

				case "SyohizeiToCaption2":
					if (parameter[0].AmountDisplayType == AmountDisplayType.Inclusive)
					{
						context.Item.Value = "D";
					}
					break;

				case "SashihikiZandakaCaption2":
					if (parameter[0].AmountDisplayType == AmountDisplayType.Inclusive)
					{
						context.Item.Value = "E(A-B+C+D)";
						return;
					}
					context.Item.Value = "E(A-B+C)";
					break;

				case "NyukinUchiwake1Caption":
					// The eight receipt breakdown captions read UchiwakeList by position, so the
					// list needs an entry at each index from 0 to 7 that the layout uses.
					context.Item.Value = parameter[0].UchiwakeList[0].Name;
					break;

				case "NyukinUchiwake2Caption":
					context.Item.Value = parameter[0].UchiwakeList[1].Name;
					break;

				case "NyukinUchiwake3Caption":
					context.Item.Value = parameter[0].UchiwakeList[2].Name;
					break;

				case "NyukinUchiwake4Caption":
					context.Item.Value = parameter[0].UchiwakeList[3].Name;
					break;

				case "NyukinUchiwake5Caption":
					context.Item.Value = parameter[0].UchiwakeList[4].Name;
					break;

				case "NyukinUchiwake6Caption":
					context.Item.Value = parameter[0].UchiwakeList[5].Name;
					break;

				case "NyukinUchiwake7Caption":
					context.Item.Value = parameter[0].UchiwakeList[6].Name;
					break;

				case "NyukinUchiwake8Caption":
					context.Item.Value = parameter[0].UchiwakeList[7].Name;
					break;

				case "TegataZandakaCaption":
					// The two payment-kind names from SysInfo are joined with a middle dot and
					// followed by 残高.
					context.Item.Value = string.Format("{0}・{1}残高", parameter[0].SysInfo.NyukinSyubetsuTegataMei, parameter[0].SysInfo.NyukinSyubetsuDensaiMei);
					break;

				case "TitleOther":
					// The period caption is built from the era setting and the calculation date
					// range.
					string value = KomokuEdit.EditDateFromTo(parameter[0].SysInfo.Nengo, parameter[0].CalcDateFrom, parameter[0].CalcDateTo);
					context.Item.Value = value;
					break;
			}
        }
        /// <summary>
        /// 項目の評価開始時に呼ばれる
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}
			// Fixed items get nothing here. Only row items named Code_Mei1, Mei2 or
			// ZeiUchiwakeCaption are formatted; all other row items return untouched.
			OutputClass outputClass = context.Item.OutputClass;
			if (outputClass != OutputClass.FixedOutputItem)
			{
				if (outputClass != OutputClass.RowOutputItem)
				{
					return;
				}
				var header = context.Header as List<BEH7400Condition>;
				var row = context.Record as H7400OutputEntity;
				// This is the width of the code-and-name column: name digits plus code digits plus
				// 2. For example, 30 name digits and 6 code digits give 38.
				var num = header[0].TorihikisakiDisplayDigits + header[0].SysInfo.TokuisakiKeta + 2;
				string a2 = context.Item.Name;
				if (!(a2 == "Code_Mei1"))
				{
					if (!(a2 == "Mei2"))
					{
						if (!(a2 == "ZeiUchiwakeCaption"))
						{
							return;
						}
						// A zero rate prints 非課税; otherwise EditZeiSyubetsu formats the rate and
						// tax kind, with ※ as the marker.
						if (row.UriageZeiRitsu == 0)
						{
							context.Item.Value = "非課税";
							return;
						}
						string value = KomokuEdit.EditZeiSyubetsu(row.UriageZeiRitsu, row.UriageZeiSyubetsu, "※");
						context.Item.Value = value;
						return;
					}
					else
					{
						// The second name is indented by the code digits plus 6 and cut 4
						// characters shorter, so the line still totals num. With 6 code digits and
						// 30 name digits, 12 spaces plus up to 26 characters give 38.
						string value2 = StringTool.GetStartSubString(row.TokuisakiMei2, ((header[0].TorihikisakiDisplayDigits - 4)));
						context.Item.Value = StringTool.PadRightSpace(new string(' ', ((header[0].SysInfo.TokuisakiKeta + 2 + 4))) + value2, num);
						return;
					}
				}
				else
				{
					// The first name is cut to the display digits, joined to the code by EditCode,
					// stripped of trailing white space, then padded to num.
					string value3 = StringTool.GetStartSubString(row.TokuisakiMei1, header[0].TorihikisakiDisplayDigits);
					context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Torihikisaki, header[0].SysInfo, row.TokuisakiCode, value3).TrimEnd(new char[0]), num);
				}
			}
        }

        /// <summary>
        /// 項目の評価開始時に呼ばれる
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}
			OutputClass outputClass = context.Item.OutputClass;
			if (outputClass == OutputClass.RowOutputItem)
			{
				var row = context.Record as H7400OutputEntity;
				// DataKubun is written to Excel as its integer value.
				if (context.Item.Name == "DataKubun")
				{
					context.Item.Value = (int)row.DataKubun;
				}
			}
			// Every named item, fixed or row, is then passed to the tax-column mapping.
			this.OnBeginItemExcelZeiritsuUchiwake(context);
        }

        #endregion

        #region Excelのみ
        /// <summary>消費税拡張</summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

        /// <summary>
        /// 消費税行拡張の設定、出力処理
        /// </summary>
        private void OnBeginItemExcelZeiritsuUchiwake(DocumentContext context)
        {
            // This runs only with the breakdown on; UsingZeiritsuList must then be assigned,
            // because both branches enumerate it.
            var parameter = (context.Header as List<BEH7400Condition>)[0];
            if (parameter is null || !parameter.IsZeiritsuUchiwake) 
			{ 
				return; 
			}
            // setNo is the 1-based position in UsingZeiritsuList and is matched against the
            // numeric suffix of the item name, so column N always describes the N-th rate set
            // whether or not the record has it. For example, with two sets, Uriagedaka2 is matched
            // on the second pass.
            var setNo = 1;
            switch (context.Item.OutputClass)
            {
                case OutputClass.FixedOutputItem:
                    // Fixed captions are labelled with the position number, for example 税率2 for
                    // the second set.
                    foreach(var zeiritsu in this.UsingZeiritsuList)
                    {
                        if (context.Item.Name == $"ZeiritsuCaption{setNo}")
                        {
                            context.Item.Value = $"税率{setNo}";
                            return;
                        }
                        if (context.Item.Name == $"KeigenZeiritsuMarkCaption{setNo}")
                        {
                            context.Item.Value = $"軽減税率マーク{setNo}";
                            return;
                        }
                        if (context.Item.Name == $"UriagedakaCaption{setNo}")
                        {
                            context.Item.Value = $"税抜売上高{setNo}";
                            return;
                        }
                        if (context.Item.Name == $"SyohizeiToCaption{setNo}")
                        {
                            context.Item.Value = $"消費税等{setNo}";
                            return;
                        }
                        if (context.Item.Name == $"ZeikomiUriageCaption{setNo}")
                        {
                            context.Item.Value = $"税込売上高{setNo}";
                            return;
                        }
                        if (context.Item.Name == $"UchiSyohizeiToCaption{setNo}")
                        {
                            context.Item.Value = $"内消費税等{setNo}";
                            return;
                        }
                        setNo++;
                    }
                    break;

                case OutputClass.RowOutputItem:
                    var row = context.Record as H7400OutputEntity;
                    foreach(var zeiritsu in UsingZeiritsuList)
                    {
                        // This is the record's entry with the same rate and tax kind, or null when
                        // the record has no list or no such entry.
                        var record = row.ZeiritsuUchiwake?.Find(item => item.UriageZeiRitsu == zeiritsu.UriageZeiRitsu && item.UriageZeiSyubetsu == zeiritsu.UriageZeiSyubetsu);
                        if (context.Item.Name == $"Zeiritsu{setNo}")
                        {
                            if (record is null)
                            {
                                // Without a matching entry, the rate and reduced-rate mark come
                                // from the set itself and the amount columns below are written as
                                // 0.
                                context.Item.Value = zeiritsu.UriageZeiRitsu;
                                return;
                            }
                            context.Item.Value = record.UriageZeiRitsu;
                            return;
                        }

                        if (context.Item.Name == $"KeigenZeiritsuMark{setNo}")
                        {
                            if (record is null)
                            {
                                context.Item.Value = (zeiritsu.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu) ? "※" : string.Empty;
                                return;
                            }
                            context.Item.Value = (record.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu) ? "※" : string.Empty;
                            return;
                        }

                        if (context.Item.Name == $"Uriagedaka{setNo}")
                        {
                            if (record is null)
                            {
                                context.Item.Value = 0m;
                                return;
                            }
                            context.Item.Value = record.Uriagedaka;
                            // Negative amounts are flagged for minus colouring.
                            context.Item.UseMinusColor = (record.Uriagedaka < 0);
                            return;
                        }
                        if (context.Item.Name == $"SyohizeiTo{setNo}")
                        {
                            if (record is null)
                            {
                                context.Item.Value = 0m;
                                return;
                            }
                            context.Item.Value = record.SyohizeiTo;
                            context.Item.UseMinusColor = (record.SyohizeiTo < 0);
                            return;
                        }
                        if (context.Item.Name == $"ZeikomiUriage{setNo}")
                        {
                            if (record is null)
                            {
                                context.Item.Value = 0m;
                                return;
                            }
                            context.Item.Value = record.ZeikomiUriage;
                            context.Item.UseMinusColor = (record.ZeikomiUriage < 0);
                            return;
                        }
                        if (context.Item.Name == $"UchiSyohizeiTo{setNo}")
                        {
                            if (record is null)
                            {
                                context.Item.Value = 0m;
                                return;
                            }
                            context.Item.Value = record.UchiSyohizeiTo;
                            context.Item.UseMinusColor = (record.UchiSyohizeiTo < 0);
                            return;
                        }

                        setNo++;
                    }
                    break;
            }
        }

        /// <summary>
        /// ページ送るどうかをチェック
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
			// Excel output is never paged here.
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}
			var row = context.Record as H7400OutputEntity;
			var nexRow = context.PeekNextRecord() as H7400OutputEntity;
			var nextH7400Condition = (context.Header as List<BEH7400Condition>);
			// No break is requested unless there is both a current and a next record.
			if (row != null && nexRow != null)
			{
				if (context.PageFirstRecord && row.DataKubun == BEH7400.DataKubunType.Key2Code)
				{
					return false;
				}
				if (row.RowType == "RowEndLine")
				{
					// Each end line that has a following record is followed by a page break.
					return true;
				}
				// This is the same end-of-key-1-group rule as in IsPageLastRow: a key-1 total or
				// its tax row, followed by anything other than a period total or another key-1 tax
				// row.
				var datakubun = (row.DataKubun == BEH7400.DataKubunType.Key1Total || row.DataKubun == BEH7400.DataKubunType.Key1TotalShohizeiZeiritsuRow) && (nexRow.DataKubun != BEH7400.DataKubunType.KokyakumeiKingakuGoukei && nexRow.DataKubun != BEH7400.DataKubunType.Key1TotalShohizeiZeiritsuRow);

				if (datakubun)
				{
					return true;
				}

				if (nextH7400Condition[0].IsZeiritsuUchiwake)
				{
					// A detail or total row with no breakdown entries needs two free rows,
					// matching the RowMei2 row that OnEndRecordOutput adds after a Line1 row with
					// no entries.
					if ((nexRow.ZeiritsuUchiwake == null || nexRow.ZeiritsuUchiwake.Count == 0) && (nexRow.DataKubun == BEH7400.DataKubunType.KokyakumeiKin || nexRow.DataKubun == BEH7400.DataKubunType.Key1Total || nexRow.DataKubun == BEH7400.DataKubunType.Key2Total || nexRow.DataKubun == BEH7400.DataKubunType.KokyakumeiKingakuGoukei))
					{
						if (context.IsPrintAbleRowCount("RowDefaultLine1") < 2)
						{
							return true;
						}
					}

					if (nexRow.ZeiritsuUchiwake != null)
					{
						if (!this.m_OutputCondition.OtherOutputCondition.IsTabular)
						{
							// In non-tabular layout, a total row needs its entries plus 2 rows.
							if ((nexRow.DataKubun == BEH7400.DataKubunType.Key1Total || nexRow.DataKubun == BEH7400.DataKubunType.Key2Total || nexRow.DataKubun == BEH7400.DataKubunType.KokyakumeiKingakuGoukei) && (nexRow.ZeiritsuUchiwake.Count + 2 > context.IsPrintAbleRowCount("RowDefaultLine1")))
							{
								return true;
							}

						}

						// Any next record with a list needs its entries plus one row. For example,
						// 3 entries with 3 rows left gives 4 > 3, and the page breaks.
						if ((nextH7400Condition[0].IsZeiritsuUchiwake) && (nexRow.ZeiritsuUchiwake.Count + 1) > context.IsPrintAbleRowCount("RowDefaultLine1"))
						{
							return true;
						}

					}
				}

			}

			return false;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// キーコードのキャプションを設定する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string result = string.Empty;

            // Department groups get a fixed label; other keys take their configured name from
            // sysInfo, and コード is appended in both cases.
            if(key == KomokuID.BumonGroup)
            {
                result = "部門グループ";
            }
            else
            {
                result = sysInfo.GetName(key, false);
            }
            return result + "コード";
        }

        /// <summary>
        /// キー名称(1)のキャプションを設定する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        /// <returns></returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
			string result = string.Empty;
            // Uses the same label rule as SetExcelKeyCodeCaption, with 名 appended.
            if (key == KomokuID.BumonGroup)
            {
                result = "部門グループ";
            }
            else
            {
                result = sysInfo.GetName(key, false);
            }
            return result + "名";
        }
        #endregion
    }
}
