/*
 * Lays out a report as paged print or as an Excel sheet from a stream of SF300OutputEntity
 * records, whose DataKubun marks key-1 headers, key-2 details, key-2 totals and key-1 totals.
 * SetRowType gives each record a template row type. For print details, SetMeisaiRow also fills
 * AnyRowTypes with the extra rows that follow the detail. OnBeforeRecordOutput relies on that list
 * to check that a detail fits on the page, and it adds ruled-line rows for totals;
 * OnAfterRecordOutput emits the extra rows and blank spacers. NeedToNextPage breaks the page after
 * a key-1 total that is not the last record, and the item events fill captions and text from the
 * first condition in the header list.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
	/// <summary>
	/// 帳票出力クラス
	/// </summary>
	internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BESF300Condition>
	{
        /// <summary>
		/// SF300の行タイプの定義
		/// </summary>
		protected static class SF300RowType
		{
			/// <summary>
			/// Row type names select template rows. RowKey2 is the row chosen for Key1 header
			/// records in SetRowType, and RowDefault is the main row for Key2 details.
			/// </summary>
			public const string RowKey2 = "RowKey2";
            public const string RowDefault = "RowDefault";
            public const string RowSyohinMei2 = "RowSyohinMei2";
            public const string RowKikakuKataban = "RowKikakuKataban";

            /// <summary>
            /// Total rows: SetRowType picks RowKey2Kei for Key2Kei records and RowKey1Kei for
            /// Key1Kei records.
            /// </summary>
            public const string RowKey2Kei = "RowKey2Kei";
            public const string RowKey1Kei = "RowKey1Kei";

            /// <summary>
            /// SetRowType never picks these line rows; OnBeforeRecordOutput inserts them as copies
            /// of total records.
            /// </summary>
            public const string RowKey2Line = "RowKey2Line";
            public const string RowKey1Line = "RowKey1Line";
		}

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public ReportOutputDocument(): base()
		{
		}

        /// <summary>
		/// ページ開始時データ展開用イベント
		/// </summary>
		/// <param name="context">DocumentContextオブジェクト</param>
		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);

			if (context.OutputType == OutputType.Excel)
			{
                // The sheet name is set only for Excel output and is applied again at every page
                // start.
                context.SheetName = "振替一覧表";
			}

        }

        /// <summary>
        /// 行の出力フラグの設定
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            SF300OutputEntity self = context.Record as SF300OutputEntity;

            // AnyRowTypes is cleared on every call, so it holds only what this call adds; records
            // other than Key2 leave with an empty list.
            self.AnyRowTypes.Clear();

            // A DataKubun value outside these four cases leaves RowType as it was.
            switch (self.DataKubun)
            {
                case BESF300.DataKubunType.Key1:
                    {
                        self.RowType = SF300RowType.RowKey2;
                        break;
                    }
                case BESF300.DataKubunType.Key2:
                    {
                        // Detail records get RowDefault plus optional extra rows, which
                        // SetMeisaiRow decides.
                        this.SetMeisaiRow(context);
                        break;
                    }
                case BESF300.DataKubunType.Key2Kei:
                    {
                        self.RowType = SF300RowType.RowKey2Kei;
                        break;
                    }
                case BESF300.DataKubunType.Key1Kei:
                    {
                        self.RowType = SF300RowType.RowKey1Kei;
                        break;
                    }
            }
        }

        /// <summary>
        /// 商品明細用に条件項目の出力のON/OFF設定
        /// </summary>
        /// <param name="context"></param>
        private void SetMeisaiRow(DocumentContext context)
        {
            // Only the first condition is read, so the header must be a non-empty
            // List<BESF300Condition>.
            BESF300Condition cond = (context.Header as List<BESF300Condition>)[0];
            SF300OutputEntity self = context.Record as SF300OutputEntity;

            self.RowType = SF300RowType.RowDefault;

            // Excelの場合はここで処理を終了
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            // An extra row is added only when its option is on and its value is non-empty, so a
            // flag without data adds nothing.
            if (cond.IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty(self.SyohinMei2))
            {
                self.AnyRowTypes.Add(SF300RowType.RowSyohinMei2);
            }

            // One RowKikakuKataban row serves spec, color and size together and is added at most
            // once. Example: IsKikaku is on with an empty KikakuKataban and IsSize is on with a
            // non-empty Size; the result is a single row.
            if ((cond.IsKikaku && (!PelrinixStringTool.IsNullOrEmpty(self.KikakuKataban))
                || (cond.IsColor && !PelrinixStringTool.IsNullOrEmpty(self.Color))
                || (cond.IsSize && !PelrinixStringTool.IsNullOrEmpty(self.Size))))
            {
                self.AnyRowTypes.Add(SF300RowType.RowKikakuKataban);
            }

            // When no extra row was added, RowBlank is used, so every print detail is followed by
            // at least one row. Example: IsSyohinMei2, IsKikaku, IsColor and IsSize are all off,
            // which gives AnyRowTypes = [RowBlank].
            if (self.AnyRowTypes.Count == 0)
            {
                self.AnyRowTypes.Add("RowBlank");
            }

        }

        /// <summary>
        /// Runs before a record is printed. It does nothing for Excel, so Excel output gets no
        /// page-fit check and no line rows here.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            SF300OutputEntity self = context.Record as SF300OutputEntity;

            if (self.DataKubun == BESF300.DataKubunType.Key2)
            {
                // The list is copied so that adding the main RowType leaves the record's own
                // AnyRowTypes untouched, because OnAfterRecordOutput later expands that list into
                // rows.
                List<string> anyRowTypes = new List<string>(self.AnyRowTypes);
                anyRowTypes.Add(self.RowType);

                // 動的な渡り罫線が印字できるか判断
                if (context.IsPrintAbleRow(anyRowTypes) == false)
                {
                    // When the combined list fails IsPrintAbleRow, NextPage is set and the method
                    // returns at once; the list is, for example, [RowSyohinMei2, RowKikakuKataban,
                    // RowDefault].
                    context.NextPage = true;
                    return;
                }
            }
            else if (self.DataKubun == BESF300.DataKubunType.Key2Kei)
            {
                // Each key-2 total gets an extra RowKey2Line row built from a copy of itself, so
                // the total record keeps its own RowType.
                InsertRow(new SF300OutputEntity(self) { RowType = SF300RowType.RowKey2Line });
            }
            else if (self.DataKubun == BESF300.DataKubunType.Key1Kei)
            {
                // Key-1 totals get a RowKey1Line copy in the same way.
                InsertRow(new SF300OutputEntity(self) { RowType = SF300RowType.RowKey1Line });
            }
        }

        /// <summary>
        /// 見出し／明細の共通項目の出力時イベント
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            //数量：10進数桁合わせ
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name)
                && context.Item.OutputClass != OutputClass.Label
                && context.Item.OutputClass == OutputClass.Normal)
            {
                // Only the Suryo item on Normal rows gets a decimal format. The digit count comes
                // from each record's own SuryoKeta, so quantities in the same report can differ in
                // digits.
                if (context.Item.Name == "Suryo")
                {
                    SF300OutputEntity self = context.Record as SF300OutputEntity;
                    base.SetDigitFormat(context, self.SuryoKeta);
                }
            }
        }

        /// <summary>
		/// フィールド出力時データ設定用イベント
		/// </summary>
		/// <param name="context">DocumentContextオブジェクト</param>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Label)
                {
                    // Every label value below depends on the first header condition.
                    BESF300Condition condition = (context.Header as List<BESF300Condition>)[0];

                    if (context.Item.Name == "SokoTitle")
                    {
                        SF300OutputEntity target = context.Record as SF300OutputEntity;

                        // SokoTitle reads as the key-1 classification name, a full-width colon,
                        // then the key-1 code and name of the current record.
                        string key1Bunrui = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                        context.Item.Value =
                            key1Bunrui + "：" + KomokuEdit.EditCode(condition.Key1, condition.SysInfo, target.Key1Code, target.Key1Mei1);
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        // The period caption is built from SysInfo.Nengo and the computed From and
                        // To dates.
                        context.Item.Value = KomokuEdit.EditDateFromTo(condition.SysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
                    }
                    else if (context.Item.Name == "AiteSokoCaption")
                    {
                        // The caption names the opposite side of the key. When Key1 is Soko, the
                        // column is captioned AiteSoko; for any other Key1 it is captioned Soko.
                        if (condition.Key1 == KomokuID.Soko)
                        {
                            //相手倉庫項目
                            context.Item.Value = condition.SysInfo.GetName(KomokuID.AiteSoko, false);
                        }
                        else
                        {
                            context.Item.Value = condition.SysInfo.GetName(KomokuID.Soko, false);
                        }
                    }
                    else if (context.Item.Name == "SyohinCaption")
                    {
                        // The product caption is always indented by six spaces, whatever IsScd or
                        // SyohinKeta hold.
                        string cd = string.Empty.PadLeft(6);
                        context.Item.Value = cd + "商  品";
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Normal)
                {
                    BESF300Condition condition = (context.Header as List<BESF300Condition>)[0];
                    SF300OutputEntity target = context.Record as SF300OutputEntity;

                    // cdLen indents sub-lines past the product code when codes are shown, using
                    // SyohinKeta + 2 spaces. For example, SyohinKeta 8 gives 10 spaces; with IsScd
                    // off the indent is empty.
                    string cdLen = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;

                    if (context.Item.Name == "Key2Title")
                    {
                        // When Key2 is Blank, the item's value is left as the base class set it.
                        if (condition.Key2 != KomokuID.Blank)
                        {
                            context.Item.Value =
                                "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, target.Key2Code, target.Key2Mei1);
                        }
                    }
                    else if (context.Item.Name == "SyohinMei")
                    {
                        // The name is first cut to SyohinMeiDisplayDigits and then combined with
                        // the product code only when IsScd is on.
                        string syohinMei = KomokuEdit.GetDisplayDigitText(target.SyohinMei, condition.SyohinMeiDisplayDigits);
                        if (condition.IsScd)
                        {
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Syohin, condition.SysInfo, target.SyohinCode, syohinMei);
                        }
                        else
                        {
                            context.Item.Value = syohinMei;
                        }
                    }
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        // SyohinMei2 and Kikaku_Color_Size are prefixed with cdLen, so they start
                        // in the same column as the name that follows the code.
                        context.Item.Value = cdLen + KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);
                    }
                    else if (context.Item.Name == "Kikaku_Color_Size")
                    {
                        context.Item.Value = cdLen + KomokuEdit.EditKikakuColorSize(target.KikakuKataban, target.Color, target.Size, condition);
                    }
                }
            }
        }


		/// <summary>
		/// EXCEL帳票出力時用アイテム書式設定イベント
		/// </summary>
		/// <param name="context">DocumentContextオブジェクト</param>
		protected override void OnBeginItemExcel(DocumentContext context)
		{
			base.OnBeginItemExcel(context);

			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // ラベルフィールドの値を置き換える
                if (context.Item.OutputClass == OutputClass.Label)
                {
                    // In Excel the caption is the opposite key's name with the code suffix from
                    // SetExcelKeyCodeCaption, following the same Soko and AiteSoko choice as the
                    // print output.
                    if (context.Item.Name == "AiteSokoCaption")
                    {
                        BESF300Condition cond = (context.Header as List<BESF300Condition>)[0];
                        if (cond.Key1 == KomokuID.Soko)
                        {
                            //相手倉庫項目
                            context.Item.Value = SetExcelKeyCodeCaption(KomokuID.AiteSoko, cond.SysInfo);
                        }
                        else
                        {
                            context.Item.Value = SetExcelKeyCodeCaption(KomokuID.Soko, cond.SysInfo);
                        }
                    }

                }
                else if (context.Item.OutputClass == OutputClass.Normal)
                {
                    // 項目のエクセルパス名によって特定の項目の属性を設定する
                    if (context.Item.Name == "DataKubun")
                    {
                        SF300OutputEntity target = context.Record as SF300OutputEntity;
                        // DataKubun is written as its integer value, so the sheet records the kind
                        // of each row as a number.
                        context.Item.Value = (int)target.DataKubun;
                    }

                }
            }
        }

        /// <summary>
        /// Runs after a record is printed and does nothing for Excel.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            SF300OutputEntity dataRow = context.Record as SF300OutputEntity;

            // After a key-1 header or a key-2 total, a blank spacer row is added only if the next
            // record is a Key2 detail or a Key1 header. A null next record adds no spacer.
            if ((dataRow.DataKubun == BESF300.DataKubunType.Key1)
                || (dataRow.DataKubun == BESF300.DataKubunType.Key2Kei))
            {
                SF300OutputEntity nextRow = context.PeekNextRecord() as SF300OutputEntity;

                if (nextRow != null
                    && (nextRow.DataKubun == BESF300.DataKubunType.Key2
                    || nextRow.DataKubun == BESF300.DataKubunType.Key1))
                {
                    InsertRow(new SF300OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            }
            else if (dataRow.DataKubun == BESF300.DataKubunType.Key2)
            {
                // This expands the AnyRowTypes that SetMeisaiRow filled, inserting one copy per
                // entry in list order. For example, [RowSyohinMei2, RowKikakuKataban] inserts two
                // rows, and [RowBlank] inserts one.
                dataRow.AnyRowTypes.ForEach(delegate(string type)
                {
                    InsertRow(new SF300OutputEntity(dataRow) { RowType = type });
                });
            }
        }

        /// <summary>
        /// Excel output never gets a page break from this method.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            SF300OutputEntity self = context.Record as SF300OutputEntity;
            SF300OutputEntity next = context.PeekNextRecord() as SF300OutputEntity;

            // A key-1 total forces a page break only when another record follows it, so the last
            // record never triggers one.
            if (self != null && next != null)
            {
                if (self.DataKubun == BESF300.DataKubunType.Key1Kei)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The three Excel caption methods append a suffix to the key's SysInfo name: コード for the
        /// code column, 名 for the name and 名２ for the second name.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "コード";
        }

        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名";
        }

        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名２";
        }


    }

}
