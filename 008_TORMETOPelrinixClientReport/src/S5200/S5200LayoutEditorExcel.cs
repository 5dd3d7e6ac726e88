/*
 * Loads a stored report design and edits it for Excel output. It can hide the header title bar,
 * and when the tax-rate breakdown is on it repeats the breakdown columns once per tax-rate entry.
 * Edit parses the stored layout text into a builder and passes it to EditCore. EditCore takes the
 * six suffix-1 breakdown columns and their header, body, footer and global items as templates.
 * GetAddingColumnType and EditOutputItem clone those templates and rename them for entries 2
 * onward. The constructor's flags and list size decide what is changed.
 */
namespace TORMETO.Pelrinix.Client.Report.S5200
{
    using TORMETO.BaseFramework.ClientProxy;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 税率内訳のLayoutEditor用。
    /// </summary>
    public class S5200LayoutEditorExcel
    {
        #region プロパティ
        /// <summary>
        /// 税率内訳を表示するかどうか。
        /// </summary>
        private bool m_IsDisplayUchiwake = false;

        /// <summary>
        /// 項目名を表示するかどうか。
        /// </summary>
        private bool m_IsDisplayItemName = false;

        /// <summary>
        /// 税率内訳の列一覧。
        /// </summary>
        private readonly List<ZeiritsuUchiwakeSet> m_ZeiritsuLayoutList = null;

        /// <summary>
        /// 内訳列数。
        /// </summary>
        private const int UchiwakeColCount = 6;

        /// <summary>
        /// 増やす外税率内訳の列名（1件目）
        /// </summary>
        private List<string> ColZeiuchiwakeList
        {
            // Builds a new six-name list on every access, and each FindAll predicate in EditCore
            // reads it for every item it tests.
            get
            {
                return new List<string>()
                {
                    ColumnTypeName.ColZeiritsu1 ,
                    ColumnTypeName.ColKeigenZeiritsuMark1 ,
                    ColumnTypeName.ColShiredaka1,
                    ColumnTypeName.ColSyohizeiTo1,
                    ColumnTypeName.ColZeikomiShiredaka1,
                    ColumnTypeName.ColUchiSyohizeiTo1,
                };
            }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public S5200LayoutEditorExcel(bool isDisplayUchiwake, List<ZeiritsuUchiwakeSet> zeiritsuList, bool isDisplayItemName)
        {
            this.m_IsDisplayUchiwake = isDisplayUchiwake;
            this.m_ZeiritsuLayoutList = zeiritsuList;
            this.m_IsDisplayItemName = isDisplayItemName;
        }
        #endregion

        #region パブリック メソッド
        /// <summary>
        /// 帳票定義編集を実行します。
        /// </summary>
        /// <param name="callerId">CallerID</param>
        /// <param name="fileName">FileName</param>
        public OutputDesignLayout Edit(string callerId, string fileName)
        {
            var design = CPCommonOutputDesignFactory.Create().GetDesign(callerId, fileName);
            // The reader is disposed only after EditCore has produced the finished layout from the
            // builder.
            using (var reader = new System.IO.StringReader(design.Target.DesignLayout))
            {
                var designBuilder = new OutputDesignLayoutBuilder(reader);
                return this.EditCore(designBuilder);
            }
        }

        private OutputDesignLayout EditCore(OutputDesignLayoutBuilder builder)
        {
            // 項目名を表示しない場合は、ヘッダのタイトルバーを消す
            if (!m_IsDisplayItemName)
            {
                builder.HideHeader(hide: true);
            }

            // Returning here means the tax-rate list is never read when the breakdown is hidden.
            if (!this.m_IsDisplayUchiwake)
            {
                return builder.ToDesignLayout();
            }

            // buliderの中身を増やす
            var columnTypeList = builder.ColumnTypes.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.TypeName == listitem));
            // These lists are captured before anything is inserted, so only the original suffix-1
            // entries act as templates and the new copies are never copied again.
            var headerOutputItemList = builder.HeaderItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var bodyOutputItemList = builder.BodyItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var footerOutputItemList = builder.FooterItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var globalOutputItemList = builder.GlobalItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));


            // Copies are inserted directly after the ColUchiSyohizeiTo1 column, the last of the
            // six template columns.
            var index = builder.ColumnTypes.FindIndex(ColumnTypeName.ColUchiSyohizeiTo1) + 1;
            // Entry 1 uses the existing suffix-1 columns, so copies start at i = 2. For example,
            // with three tax rates, i = 2 inserts six columns ending in 2, and i = 3 inserts six
            // ending in 3 right after them. With zero or one entry, the layout gets no new
            // columns.
            for (int i = 1; i <= this.m_ZeiritsuLayoutList.Count; i++)
            {
                if (i != 1)
                {
                    builder.ColumnTypes.InsertRange(index, GetAddingColumnType(columnTypeList, i));
                    // Moving the insert point past the block just added keeps the sets in
                    // ascending order: 1, 2, 3 and so on.
                    index = index + UchiwakeColCount;

                    // Output items are appended at the end of each section, not placed by
                    // position, and refer to their column through the renamed ColumnType string.
                    builder.HeaderItems.AddRange(EditOutputItem(headerOutputItemList, i));
                    builder.BodyItems.AddRange(EditOutputItem(bodyOutputItemList, i));
                    builder.FooterItems.AddRange(EditOutputItem(footerOutputItemList, i));
                    builder.GlobalItems.AddRange(EditOutputItem(globalOutputItemList, i));
                }
            }
            return builder.ToDesignLayout();
        }

        /// <summary>
        /// 増やす列タイプを生成する
        /// </summary>
        private List<ColumnType> GetAddingColumnType( List<ColumnType> columnTypeList, int index)
        {

            return new List<ColumnType>(columnTypeList.Select(columnType =>
            {
                // The clone leaves the template column unchanged for later iterations. Only the
                // last character of the name is dropped, so with index 2, ColZeiritsu1 becomes
                // ColZeiritsu2, and with index 10 it becomes ColZeiritsu10.
                var addingColumnType = (ColumnType)columnType.Clone();
                var columnTypeName = addingColumnType.TypeName.Substring(0, addingColumnType.TypeName.Length - 1);
                addingColumnType.TypeName = columnTypeName + index.ToString("0");

                return addingColumnType;
            }));
        }

        /// <summary>
        /// 増やす出力項目を生成する
        /// </summary>
        private List<OutputItem> EditOutputItem(List<OutputItem> outputItemList, int index)
        {
            var addingOutputItemList = new List<OutputItem>();
            foreach (var outputItem in outputItemList)
            {
                // The template item is cloned so each set gets its own copy while the same
                // template list is reused for every index.
                var addingOutputItem = (OutputItem)outputItem.Clone();

                // ColumnType and Name must each end in a single replaceable character. An empty
                // string makes Substring throw ArgumentOutOfRangeException, because the computed
                // length is -1.
                var columnTypeName = addingOutputItem.ColumnType.Substring(0, addingOutputItem.ColumnType.Length - 1);
                var name = addingOutputItem.Name.Substring(0, addingOutputItem.Name.Length - 1);

                addingOutputItem.ColumnType = columnTypeName + index.ToString("0");
                // For example, with index 3 a template named Shiredaka1 becomes Shiredaka3.
                addingOutputItem.Name = name + index.ToString("0");

                addingOutputItemList.Add(addingOutputItem);
            }

            return addingOutputItemList;
        }

        /// <summary>
        /// 列タイプの名前
        /// </summary>
        public class ColumnTypeName
        {
            /// <summary>
            /// The six names ending in 1 are the templates matched by ColZeiuchiwakeList and
            /// renumbered for later tax-rate entries.
            /// </summary>
            public const string ColZeiritsu1 = @"ColZeiritsu1";
            public const string ColKeigenZeiritsuMark1 = @"ColKeigenZeiritsuMark1";
            public const string ColShiredaka1 = @"ColShiredaka1";
            public const string ColSyohizeiTo1 = @"ColSyohizeiTo1";
            public const string ColZeikomiShiredaka1 = @"ColZeikomiShiredaka1";
            public const string ColUchiSyohizeiTo1 = @"ColUchiSyohizeiTo1";

            public const string ColZeiritsu = @"ColZeiritsu";
            public const string ColKeigenZeiritsuMark = @"ColKeigenZeiritsuMark";
            public const string ColShiredaka = @"ColShiredaka";
            public const string ColSyohizeiTo = @"ColSyohizeiTo";
            public const string ColZeikomiShiredaka = @"ColZeikomiShiredaka";
            public const string ColUchiSyohizeiTo = @"ColUchiSyohizeiTo";
        }

        /// <summary>
        /// 項目の名前
        /// </summary>
        public class ItemName
        {
            /// <summary>
            /// Each {0} is a composite-format placeholder for the breakdown number.
            /// </summary>
            public const string ZeiritsuCaption = @"ZeiritsuCaption{0}";
            public const string KeigenZeiritsuMarkCaption = @"KeigenZeiritsuMarkCaption{0}";
            public const string ShiredakaCaption = @"ShiredakaCaption{0}";
            public const string SyohizeiToCaption = @"SyohizeiToCaption{0}";
            public const string ZeikomiShiredakaCaption = @"ZeikomiShiredakaCaption{0}";
            public const string UchiSyohizeiToCaption = @"UchiSyohizeiToCaption{0}";

            public const string Zeiritsu = @"Zeiritsu{0}";
            public const string KeigenZeiritsuMark = @"KeigenZeiritsuMark{0}";
            public const string Shiredaka = @"Shiredaka{0}";
            public const string SyohizeiTo = @"SyohizeiTo{0}";
            public const string ZeikomiShiredaka = @"ZeikomiShiredaka{0}";
            public const string UchiSyohizeiTo = @"UchiSyohizeiTo{0}";
        }

        /// <summary>
        /// 項目のExcelフォーマット
        /// </summary>
        public class CaptionFormat
        {
            /// <summary>
            /// These are the caption texts for the breakdown columns, with {0} as the placeholder
            /// for the entry number.
            /// </summary>
            public const string ZeiritsuCaption = "税率{0}";
            public const string KeigenZeiritsuMarkCaption = "軽減税率マーク{0}";
            public const string ShiredakaCaption = "税抜仕入高{0}";
            public const string SyohizeiToCaption = "消費税等{0}";
            public const string ZeikomiShiredakaCaption = "税込仕入高{0}";
            public const string UchiSyohizeiToCaption = "内消費税等{0}";
        }
        #endregion

    }
}
