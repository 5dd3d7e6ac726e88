/*
 * Produces the output layout for this report by loading a design file and, when a tax-rate
 * breakdown is requested, adding one numbered group of columns and items for each tax rate after
 * the first. Edit loads the design into a builder and passes it to EditCore. EditCore duplicates
 * columns first, then applies hidden columns, OnEdit and SetDefaultFont in that order, then builds
 * the layout. Passing a non-null tax-rate list to the constructor turns on Excel mode, which skips
 * width adjustment, row marking and the base font. ColNames supplies the template columns to copy
 * and the column that the copies follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using System.IO;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// 仕入先元帳出力エディターを提供するクラスです。
    /// </summary>
    internal class LayoutEditorS5400 : PelrinixReportLayoutEditor
    {
        /// <summary>列名を提供するクラス</summary>
        private class ColNames
        {
            /// <summary>カテゴリ内訳列リスト</summary>
            private static List<string> ColCategoryUchiwakeList = new List<string> { ColZeiritsu1, ColKeigenZeiritsuMark1, ColGenkin1, 
                        ColKogite1, ColFurikomi1, ColTegata1, ColSosai1, ColDensai1};
            /// <summary>同一内訳列リスト</summary>
            private static List<string> ColSameUchiwakeList = new List<string> { ColZeiritsu1, ColKeigenZeiritsuMark1, ColShiharaiYoteigaku1};

            /// <summary>内訳列リスト取得</summary>
            /// <param name="displayType">内訳表示種類</param>
            /// <returns>内訳列リスト</returns>
            public static List<string> GetUchiwakeList(PaymentsDisplayType displayType)
            {
                // The category view copies the tax-rate and mark columns plus one amount column
                // per payment method; any other view copies only the tax-rate, mark and
                // scheduled-payment columns.
                if (displayType == PaymentsDisplayType.Category)
                {
                    // Both lists are shared static instances, so callers must only read them and
                    // never add or remove entries.
                    return ColCategoryUchiwakeList;
                }
                else
                {
                    return ColSameUchiwakeList;
                }
            }

            /// <summary>入替列名取得</summary>
            /// <param name="displayType">内訳表示種類</param>
            /// <returns>入替列名</returns>
            public static string GetInsertColName(PaymentsDisplayType displayType)
            {
                // The returned name is the last entry of the list that GetUchiwakeList gives for
                // the same view, so copied groups land right after the original group.
                if (displayType == PaymentsDisplayType.Category)
                {
                    return ColDensai1;
                }
                else
                {
                    return ColShiharaiYoteigaku1;
                }
            }

            /// <summary>
            /// 税率１
            /// </summary>
            public const string ColZeiritsu1 = "ColZeiritsu1";
            /// <summary>
            /// 軽減税率マーク１
            /// </summary>
            public const string ColKeigenZeiritsuMark1 = "ColKeigenZeiritsuMark1";
            /// <summary>
            /// 支払予定額
            /// </summary>
            public const string ColShiharaiYoteigaku1 = "ColShiharaiYoteigaku1";
            /// <summary>
            /// 現金１
            /// </summary>
            public const string ColGenkin1 = "ColGenkin1";
            /// <summary>
            /// 小切手１
            /// </summary>
            public const string ColKogite1 = "ColKogite1";
            /// <summary>
            /// 振込１
            /// </summary>
            public const string ColFurikomi1 = "ColFurikomi1";
            /// <summary>
            /// 手形１
            /// </summary>
            public const string ColTegata1 = "ColTegata1";
            /// <summary>
            /// 相殺１
            /// </summary>
            public const string ColSosai1 = "ColSosai1";
            /// <summary>
            /// でんさい１
            /// </summary>
            public const string ColDensai1 = "ColDensai1";
        }

        /// <summary>出力条件</summary>
        private readonly BES5400Condition m_Condition;
        /// <summary>
        /// True exactly when the constructor receives a non-null tax-rate list; when true,
        /// SetDefaultFont, AdjustItems and the rest of OnEdit are skipped.
        /// </summary>
        private readonly bool m_IsExcel;
        /// <summary>
        /// Tax rate and kind pairs; only the count is read, fixing how many numbered column groups
        /// exist and how many numbered columns GetInvisibleColumnNames hides.
        /// </summary>
        private List<Tuple<decimal, TaxKind>> m_UsingZeiList;

        /// <summary>
        /// 仕入先元帳出力エディタークラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="beCondition"></param>
        public LayoutEditorS5400(BES5400Condition beCondition, List<Tuple<decimal, TaxKind>> usingZeiList)
        {
            m_Condition = beCondition;
            m_IsExcel = (usingZeiList != null);
            m_UsingZeiList = usingZeiList;
        }

        /// <summary>標準フォント設定</summary>
        /// <param name="builder">帳票レイアウトビルダ</param>
        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
            // Excel output keeps the fonts the design already has.
            if (!this.m_IsExcel)
            {
                base.SetDefaultFont(builder);
            }
        }

        /// <summary>
        /// 不可視な列の名称を取得して返します。
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var list = new List<string>();
            // Payment-method columns are hidden only in the category view; for any other view the
            // returned list is empty.
            if (m_Condition.KingakuDisplayType == PaymentsDisplayType.Category)
            {
                if (!m_Condition.IsGenkin)
                {
                    // The unnumbered column is hidden even without a tax-rate list; with one, the
                    // numbered copies 1..N are hidden too, e.g. two rates and IsGenkin false give
                    // ColGenkin, ColGenkin1 and ColGenkin2. The five blocks below follow the same
                    // pattern.
                    list.Add("ColGenkin");
                    if (this.m_UsingZeiList != null && this.m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColGenkin" + index));
                    }
                }
                if (!m_Condition.IsKogite)
                {
                    list.Add("ColKogite");
                    if (this.m_UsingZeiList != null && this.m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColKogite" + index));
                    }
                }
                if (!m_Condition.IsFurikomi)
                {
                    list.Add("ColFurikomi");
                    if (this.m_UsingZeiList != null && this.m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColFurikomi" + index));
                    }
                }
                if (!m_Condition.IsTegata)
                {
                    list.Add("ColTegata");
                    if (this.m_UsingZeiList != null && this.m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColTegata" + index));
                    }
                }
                if (!m_Condition.IsSosai)
                {
                    list.Add("ColSosai");
                    if (this.m_UsingZeiList != null && this.m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColSosai" + index));
                    }
                }
                if (!m_Condition.IsDensai)
                {
                    list.Add("ColDensai");
                    if (this.m_UsingZeiList != null && this.m_UsingZeiList.Any())
                    {
                        list.AddRange(Enumerable.Range(1, m_UsingZeiList.Count).Select(index => "ColDensai" + index));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// レイアウト内の一部の項目の幅や文字数を、出力条件に応じて調整します。
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Excel output keeps the design's own column widths.
            if (m_IsExcel)
            {
                return;
            }
            // e.g. TorihikisakiWidthDigits 20 and SysInfo.ShireKeta 5 give a ColShiharaisaki width
            // of 27.
            var width = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.ShireKeta + 2;

            editor.SetColumnDigits("ColShiharaisaki", width,
                m_Condition.TorihikisakiDisplayDigits);
        }

        /// <summary>
        /// レイアウト内容に演出を加えます。
        /// </summary>
        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            // The base edit always runs, even for Excel output.
            base.OnEdit(editor);
            if (m_IsExcel)
            {
                return;
            }
            RowType defaultRowType = editor.RowTypes.Find("RowDefault");
            // Without a rate breakdown and outside Excel designs, RowDefault becomes the default
            // row type; otherwise its Default flag stays as the design set it.
            if (!m_Condition.IsZeiritsuUchiwake && !editor.IsExcelDesign)
            {
                defaultRowType.Default = true;
            }
        }

        /// <summary>
        /// 帳票レイアウトを編集して返します。
        /// </summary>
        public OutputDesignLayout Edit(string callerId, string fileName, PaymentsDisplayType displayType)
        {
            // The design is read from the project's design folder, as Edit(callerId, designName) reads it.
            var builder = new OutputDesignLayoutBuilder(PelrinixOutputControllerBase.GetDesign(callerId, fileName), m_IsExcel);
            {
                // EditCore gets a freshly built builder, so each call to Edit starts from the
                // unmodified design.
                return this.EditCore(builder);
            }
        }
        /// <summary>内訳も含めた編集レイアウト取得</summary>
        /// <param name="builder">既存デザイン出力ビルダ</param>
        /// <returns>出力設計レイアウト</returns>
        private OutputDesignLayout EditCore(OutputDesignLayoutBuilder builder)
        {
            // Without a rate breakdown no columns are copied, and the same three finishing steps
            // as at the end of the method run before the layout is built.
            if (!m_Condition.IsZeiritsuUchiwake)
            {
                builder.SetInvisibleColumn(this.GetInvisibleColumnNames());
                OnEdit(builder);
                this.SetDefaultFont(builder);
                return builder.ToDesignLayout();
            }
            // Templates are collected before any copies are added, so every copy is made only from
            // the originals ending in 1.
            var uchiwakeList = ColNames.GetUchiwakeList(m_Condition.KingakuDisplayType);
            var addTargetColTypes = builder.ColumnTypes.FindAll(item =>
                    uchiwakeList.Any(name => item.TypeName == name));
            var addTargetHeaderItems = builder.HeaderItems.FindAll(item =>
                    uchiwakeList.Any(name => item.ColumnType == name));
            var addTargetBodyItems = builder.BodyItems.FindAll(item =>
                    uchiwakeList.Any(name => item.ColumnType == name));
            var addTargetFooterItems = builder.FooterItems.FindAll(item =>
                    uchiwakeList.Any(name => item.ColumnType == name));
            var addTargetGlobalItems = builder.GlobalItems.FindAll(item =>
                    uchiwakeList.Any(name => item.ColumnType == name));
            var index = 1;
            // Copies go right after the last template column; in the category view that is
            // ColDensai1.
            int insertIndex = builder.ColumnTypes.FindIndex(ColNames.GetInsertColName(m_Condition.KingakuDisplayType)) + 1;
            foreach (var zeiritsu in m_UsingZeiList)
            {
                // Entry 1 uses the template columns themselves, so copies start at 2; with three
                // tax rates, groups numbered 2 and 3 such as ColZeiritsu2 and ColZeiritsu3 are
                // added after the group numbered 1.
                if (index != 1)
                {
                    builder.ColumnTypes.InsertRange(insertIndex, this.GetColumnTypes(addTargetColTypes, index));
                    // Advancing by the group size keeps groups in rate order: with 8 category
                    // templates found, group 3 is inserted 8 positions after where group 2 began.
                    insertIndex = insertIndex + addTargetColTypes.Count;
                    // Items are appended to the end of their lists, not placed by position; only
                    // the column types are inserted at a position.
                    builder.HeaderItems.AddRange(this.GetOutputItems(addTargetHeaderItems, index));
                    builder.BodyItems.AddRange(this.GetOutputItems(addTargetBodyItems, index));
                    builder.FooterItems.AddRange(this.GetOutputItems(addTargetFooterItems, index));
                    builder.GlobalItems.AddRange(this.GetOutputItems(addTargetGlobalItems, index));
                }
                index++;
            }
            // Hiding runs after duplication so that the numbered copies created above can be
            // hidden too.
            builder.SetInvisibleColumn(GetInvisibleColumnNames());
            OnEdit(builder);
            SetDefaultFont(builder);

            return builder.ToDesignLayout();
        }

        /// <summary>帳票設計内の列を取得する</summary>
        /// <param name="columnTypes">帳票設計内の列</param>
        /// <param name="index">付番</param>
        /// <returns>付番をつけた列</returns>
        private List<ColumnType> GetColumnTypes(List<ColumnType> columnTypes, int index)
        {
            var result = new List<ColumnType>();

            foreach (var columnType in columnTypes)
            {
                // Each copy is a clone, so the template columns in the layout keep their names.
                ColumnType col = (ColumnType)columnType.Clone();
                // Only the last character is dropped, so template names must end in a single-digit
                // number, as every ColNames template ends in 1; e.g. ColGenkin1 with index 2
                // becomes ColGenkin2.
                string columnName = col.TypeName.Substring(0, col.TypeName.Length - 1);
                col.TypeName = columnName + index;
                result.Add(col);
            }
            return result;
        }

        /// <summary>出力設計項目を取得する</summary>
        /// <param name="outputItems">出力設計項目</param>
        /// <param name="index">付番</param>
        /// <returns>付番をつけた出力設計項目</returns>
        private List<OutputItem> GetOutputItems(List<OutputItem> outputItems, int index)
        {
            var result = new List<OutputItem>();

            foreach (var outputItem in outputItems)
            {
                // Both the column reference and the item name get the new number through the same
                // last-character rule, so copies stay distinct from the template items and point
                // at the matching copied column.
                OutputItem item = (OutputItem)outputItem.Clone();
                string columnName = item.ColumnType.Substring(0, item.ColumnType.Length - 1);
                string name = item.Name.Substring(0, item.Name.Length - 1);
                item.ColumnType = columnName + index;
                item.Name = name + index;
                result.Add(item);
            }
            return result;
        }
    }
}
