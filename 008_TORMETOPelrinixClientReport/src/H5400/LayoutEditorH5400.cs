/*
 * Adapts a payment report layout design before output. It hides the payment-kind columns the
 * condition leaves out and sizes the client column. When a per-tax-rate breakdown is asked for, it
 * also clones the breakdown columns and items numbered 1 into one numbered set per tax rate in
 * use. Edit loads the design into a builder and hands it to EditCore, which may first insert those
 * copies and then always applies hidden columns, OnEdit and the default font in that order.
 * Passing a tax-rate list to the constructor selects Excel output, which skips the font,
 * default-row and column-width steps.
 */
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// Holds the report condition and, for Excel output, the tax rates in use, and feeds both into
    /// the layout editing hooks of the base editor.
    /// </summary>
    class LayoutEditorH5400 : PelrinixReportLayoutEditor
    {
        // 条件情報
        private readonly BEH5400Condition m_Condition;
        /// <summary>エクセル出力かどうか</summary>
        private readonly bool m_IsExcel;
        /// <summary>
        /// Only the count and presence of entries are read here, so the tuple values themselves
        /// never reach the layout; each entry yields one numbered set of breakdown columns.
        /// </summary>
        private List<Tuple<decimal, TaxKind>> m_UsingZeiList;

        public LayoutEditorH5400(BEH5400Condition beCondition, List<Tuple<decimal, TaxKind>> usingZeiList)
        {
            m_Condition = beCondition;
            // A non-null list is the only signal for Excel output, so a caller that wants a
            // printed layout must pass null here.
            m_IsExcel = (usingZeiList != null);
            m_UsingZeiList = usingZeiList;
        }

        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
            // Excel output keeps the fonts defined in the design instead of applying the base
            // default.
            if (this.m_IsExcel)
            {
                return;
            }
            else
            {
                base.SetDefaultFont(builder);
            }
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> list = new List<string>();
            // Hidden payment columns are worked out only for the per-category display; other
            // display types hide nothing here.
            if (this.m_Condition.KingakuDisplayType == PaymentsDisplayType.Category)
            {
                if (!this.m_Condition.IsGenkin)
                {
                    list.Add("ColGenkin");
                    if(m_UsingZeiList != null && m_UsingZeiList.Any())
                    {
                        // Hides every numbered copy of an excluded payment kind as well as the
                        // plain column; with three tax rates and cash not selected, this adds
                        // ColGenkin1, ColGenkin2 and ColGenkin3 after ColGenkin.
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColGenkin" + index));
                    }
                }

                if (!this.m_Condition.IsKogite)
                {
                    list.Add("ColKogite");
                    if(m_UsingZeiList != null && m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColKogite" + index));
                    }
                }

                if (!this.m_Condition.IsFurikomi)
                {
                    list.Add("ColFurikomi");
                    if(m_UsingZeiList != null && m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColFurikomi" + index));
                    }
                }

                if (!this.m_Condition.IsTegata)
                {
                    list.Add("ColTegata");
                    if(m_UsingZeiList != null && m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColTegata" + index));
                    }
                }

                if (!this.m_Condition.IsSosai)
                {
                    list.Add("ColSosai");
                    if(m_UsingZeiList != null && m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColSosai" + index));
                    }
                }

                if (!this.m_Condition.IsDensai)
                {
                    list.Add("ColDensai");
                    if(m_UsingZeiList != null && m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColDensai" + index));
                    }
                }
            }
            return list;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // エクセル出力時は不要
            if (this.m_IsExcel) return;
            // The client column width is the configured width digits plus the client code digits,
            // plus two more, so 20 and 6 give a width of 28 while the display digits come straight
            // from the condition.
            int displayDigits = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.TokuisakiKeta;
            editor.SetColumnDigits("ColTokuisaki", displayDigits + 2, m_Condition.TorihikisakiDisplayDigits);
        }

        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            base.OnEdit(editor);

            // エクセル出力時は不要
            if (this.m_IsExcel) return;

            // The row found by this name must exist in the design, because its Default flag is set
            // without a null check.
            RowType rowTypeDefault = editor.RowTypes.Find("RowDefault");
            
            // The default row is marked only for a printed layout without the tax-rate breakdown;
            // with the breakdown or an Excel design the design's own setting stays.
            if (!(this.m_Condition.IsZeiritsuUchiwake || editor.IsExcelDesign))
            {
                rowTypeDefault.Default = true;
            }
        }

        public OutputDesignLayout Edit(string callerId, string fileName, PaymentsDisplayType displayType)
        {
            // displayType is not used; the display type is taken from the condition.
            // The design is read from the project's design folder, as Edit(callerId, designName) reads it.
            OutputDesignLayoutBuilder builder = new OutputDesignLayoutBuilder(PelrinixOutputControllerBase.GetDesign(callerId, fileName), m_IsExcel);
            {
                // EditCore owns the whole edit sequence, so this method only supplies a builder
                // loaded with the named design and the Excel flag.
                return this.EditCore(builder);
            }
        }

        /// <summary>
        /// Without the tax breakdown the design is used as it stands; with it, m_UsingZeiList must
        /// be non-null, since the copy loop enumerates it. Hidden columns are set after the copies
        /// exist, so the numbered names from GetInvisibleColumnNames find their columns.
        /// </summary>
        private OutputDesignLayout EditCore(OutputDesignLayoutBuilder builder)
        {
            // 税別内訳を表示しない場合は、通常どおり編集する
            if (this.m_Condition.IsZeiritsuUchiwake == false)
            {
                // 列非表示
                builder.SetInvisibleColumn(this.GetInvisibleColumnNames());

                // 条件別処理
                this.OnEdit(builder);

                // フォント設定
                this.SetDefaultFont(builder);
                // 帳票レイアウト返却
                return builder.ToDesignLayout();
            }

            // 内訳情報リストを取得（表示区分により異なるため）
            List<string> uchiwakeList = ColNames.GetUchiwakeList(this.m_Condition.KingakuDisplayType);

            // 列情報作成
            List<ColumnType> colMold = builder.ColumnTypes.FindAll(
                                            item => uchiwakeList.Any(name => item.TypeName == name)
                                        );

            // ヘッダ項目情報作成
            List<OutputItem> headerMold = builder.HeaderItems.FindAll(
                                            item => uchiwakeList.Any(name => item.ColumnType == name)
                                        ).ToList();


            // 明細項目情報作成
            List<OutputItem> bodyMold = builder.BodyItems.FindAll(
                                            item => uchiwakeList.Any(name => item.ColumnType == name)
                                        ).ToList();

            // フッタ項目情報作成
            List<OutputItem> footerMold = builder.FooterItems.FindAll(
                                            item => uchiwakeList.Any(name => item.ColumnType == name)
                                        ).ToList();

            // グローバル項目情報作成
            List<OutputItem> globalMold = builder.GlobalItems.FindAll(
                                            item => uchiwakeList.Any(name => item.ColumnType == name)
                                        ).ToList();

            // 入れ込み対象列の先頭位置を取得（表示区分により異なるため）
            int cnt = 1;
            // Copies start right after the last column of set 1, which is ColDensai1 in the
            // per-category display and ColKaisyuYoteigaku1 otherwise.
            int index = builder.ColumnTypes.FindIndex(ColNames.GetInsertColName(this.m_Condition.KingakuDisplayType)) + 1;

            // 列の数だけ繰り返し
            foreach (var be in this.m_UsingZeiList)
            {
                // The layout already holds the set numbered 1, so only the second and later tax
                // rates are copied. With three rates in use, sets 2 and 3 are added and the column
                // count grows by twice the number of breakdown columns found.
                if (cnt != 1)
                {
                    // 列情報入れ込み
                    builder.ColumnTypes.InsertRange(index, ToColumnTypeList(colMold, cnt));
                    // Moves past the block just inserted so the next copy lands after it.
                    index += colMold.Count;

                    // ヘッダ項目情報入れ込み
                    builder.HeaderItems.AddRange(ToOutputItemList(headerMold, cnt));

                    // 明細項目情報入れ込み
                    builder.BodyItems.AddRange(ToOutputItemList(bodyMold, cnt));

                    // フッタ項目情報入れ込み
                    builder.FooterItems.AddRange(ToOutputItemList(footerMold, cnt));

                    // グローバル項目情報入れ込み
                    builder.GlobalItems.AddRange(ToOutputItemList(globalMold, cnt));
                }

                // cnt is advanced for the first entry too, so the first copy is numbered 2 and the
                // numbers follow the list order.
                cnt += 1;
            }

            // 列非表示
            builder.SetInvisibleColumn(this.GetInvisibleColumnNames());

            // 条件別処理
            this.OnEdit(builder);

            // フォント設定
            this.SetDefaultFont(builder);
            // 帳票レイアウト返却
            return builder.ToDesignLayout();
        }

        /// <summary>
        /// 引数で受け取った列情報リストをコピーし、列名の末尾の番号を繰り返し番号に置き換える
        /// </summary>
        /// <param name="columnTypes">列情報</param>
        /// <param name="index">繰り返し番号</param>
        /// <returns>列情報</returns>
        private List<ColumnType> ToColumnTypeList(List<ColumnType> columnTypes, int index = 0)
        {
            // Each column is cloned, so renaming the copy leaves the mold and the columns already
            // in the builder unchanged.
            List<ColumnType> destList = new List<ColumnType>();

            // 列名末尾の番号を繰り返し番号に置き換え、設計情報として登録
            foreach (ColumnType column in columnTypes)
            {
                //ディープコピー
                ColumnType colsType = column.Clone() as ColumnType;

                // Only the last character is dropped, so a mold name must end in a single digit;
                // ColGenkin1 with index 2 becomes ColGenkin2, and index 10 gives ColGenkin10.
                string columnTypeNameCore = colsType.TypeName.Substring(0, colsType.TypeName.Length - 1);
                colsType.TypeName = columnTypeNameCore + index.ToString();

                destList.Add(colsType);
            }

            return destList;
        }

        /// <summary>
        /// Clones each item and renumbers both its column type and its own name the same way as
        /// ToColumnTypeList, so the copied items point at the copied columns.
        /// </summary>
        private List<OutputItem> ToOutputItemList(List<OutputItem> outputItems, int index = 0)
        {
            List<OutputItem> resultList = new List<OutputItem>();
            foreach (OutputItem outItems in outputItems)
            {
                OutputItem newItem = outItems.Clone() as OutputItem;

                // Both names must be at least one character long and end in the digit to be
                // replaced; a column type ColSosai1 with index 3 becomes ColSosai3.
                string columnTypeNameCore = newItem.ColumnType.Substring(0, newItem.ColumnType.Length - 1);
                string nameCore = newItem.Name.Substring(0, newItem.Name.Length - 1);

                newItem.ColumnType = columnTypeNameCore + index.ToString();
                newItem.Name = nameCore + index.ToString();

                resultList.Add(newItem);
            }

            return resultList;
        }

        /// <summary>
        /// Names the columns that form set 1 of the tax breakdown, all ending in 1 so that the copy
        /// helpers can swap that digit for the set number.
        /// </summary>
        private class ColNames
        {
            public const string ColZeiritsu1 = "ColZeiritsu1";
            public const string ColKeigenZeiritsuMark1 = "ColKeigenZeiritsuMark1";
            public const string ColKaisyuYoteigaku1 = "ColKaisyuYoteigaku1";
            public const string ColGenkin1 = "ColGenkin1";
            public const string ColKogite1 = "ColKogite1";
            public const string ColFurikomi1 = "ColFurikomi1";
            public const string ColTegata1 = "ColTegata1";
            public const string ColSosai1 = "ColSosai1";
            public const string ColDensai1 = "ColDensai1";

            /// <summary>
            /// The per-category set holds the rate, the reduced-rate mark and one column for each
            /// payment kind.
            /// </summary>
            private static List<string> ColCategoryUchiwakeList = new List<string>()
                { 
                    ColZeiritsu1
                    , ColKeigenZeiritsuMark1
                    , ColGenkin1
                    , ColKogite1
                    , ColFurikomi1
                    , ColTegata1
                    , ColSosai1
                    , ColDensai1
                };
            /// <summary>
            /// For other display types the set holds the rate, the reduced-rate mark and a single
            /// scheduled-collection amount column.
            /// </summary>
            private static List<string> ColSameUchiwakeList = new List<string>()
                {
                    ColZeiritsu1
                    , ColKeigenZeiritsuMark1
                    , ColKaisyuYoteigaku1
                };

            /// <summary>
            /// 表示区分により内訳情報の対象とする列リストを返す
            /// </summary>
            /// <param name="displayType">表示区分</param>
            /// <returns>内訳出力列名称</returns>
            public static List<string> GetUchiwakeList(PaymentsDisplayType displayType)
            {
                // Picks the set by display type, so the columns copied in EditCore match the
                // columns that GetInvisibleColumnNames can hide in the per-category display.
                return (displayType == PaymentsDisplayType.Category ? ColCategoryUchiwakeList : ColSameUchiwakeList);
            }

            /// <summary>
            /// 表示区分により内訳情報を入れ込む対象となる列名を返す
            /// </summary>
            /// <param name="displayType">表示区分</param>
            /// <returns>内訳入れ込み位置列名称</returns>
            public static string GetInsertColName(PaymentsDisplayType displayType)
            {
                // Returns the last column of the chosen set, which fixes where the copied sets are
                // inserted.
                return (displayType == PaymentsDisplayType.Category ? ColDensai1 : ColKaisyuYoteigaku1);
            }
        }
    }
}
