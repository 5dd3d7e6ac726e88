/*
 * Expands a report design for Excel output so that the tax-rate breakdown columns repeat once for
 * each entry in ZeiritsuList. Edit loads the design into an OutputDesignLayoutBuilder and hands it
 * to EditCore, which leaves the design unchanged unless the condition asks for a per-rate
 * breakdown. Otherwise EditCore collects the column types and the header, body, footer and global
 * items whose type name is one of the template names ending in 1. For each further rate it clones
 * them through EditColumnType and EditOutputItem, changes the suffix to 2, 3 and so on, and adds
 * the clones back into the builder.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.BaseFramework.ClientProxy;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    public class LayoutEditorExcelH7400
    {
        #region === フィールド ===
        /// <summary>条件</summary>
        private BEH7400Condition m_Condition;

        /// <summary>
        /// 帳票編集の繰り返し数の数を定義する
        /// </summary>
        private const int UchiwakeColCount = 6;
        #endregion

        #region === プロパティ ===

        /// <summary>
        /// Template type names of the first rate set. A column or item is copied only if its type
        /// name equals one of these, and each copy gets the trailing 1 replaced.
        /// </summary>
        private List<string> ColZeiuchiwakeList = new List<string>()
        {
            "ColZeiritsu1",
            "ColKeigenZeiritsuMark1",
            "ColUriagedaka1",
            "ColSyohizeiTo1",
            "ColZeikomiUriage1",
            "ColUchiSyohizeiTo1",
        };

        /// <summary>
        /// EditCore reads only the number of entries, not their values. One entry leaves the design
        /// as it is, and three entries add sets 2 and 3.
        /// </summary>
        private List<ZeiritsuUchiwakeSet> m_ZeiritsuList = new List<ZeiritsuUchiwakeSet>();

        /// <summary>
        /// 税率別内訳情報のリスト
        /// </summary>
        public List<ZeiritsuUchiwakeSet> ZeiritsuList
        {
            set { m_ZeiritsuList = value; }
            get { return m_ZeiritsuList; }
        }

        /// <summary>
        /// 設定ごとのColType名を定義するクラス
        /// （したの数値は、ZeiritsuSetの数）
        /// </summary>
        public class ColumnTypeName
        {
            /// <summary>
            /// Of these names, only ColUchiSyohizeiTo1 is read in this code, as the anchor after
            /// which cloned column types are inserted.
            /// </summary>
            public const string ColZeiritsu1 = "ColZeiritsu1";
            public const string ColKeigenZeiritsuMark1 = "ColKeigenZeiritsuMark1";
            public const string ColUriagedaka1 = "ColUriagedaka1";
            public const string ColSyohizeiTo1 = "ColSyohizeiTo1";
            public const string ColZeikomiUriage1 = "ColZeikomiUriage1";
            public const string ColUchiSyohizeiTo1 = "ColUchiSyohizeiTo1";
            
            /// <summary>
            /// The unsuffixed names are the same strings that LayoutEditorH7400 hides according to
            /// the amount display type.
            /// </summary>
            public const string ColZeiritsu = "ColZeiritsu";
            public const string ColKeigenZeiritsuMark = "ColKeigenZeiritsuMark";
            public const string ColUriagedaka = "ColUriagedaka";
            public const string ColSyohizeiTo = "ColSyohizeiTo";
            public const string ColZeikomiUriage = "ColZeikomiUriage";
            public const string ColUchiSyohizeiTo = "ColUchiSyohizeiTo";
        }

        /// <summary>
        /// 表示される項目名を定義するクラス
        /// </summary>
        public class ItemName
        {
            public const string ZeiritsuCaption = "ZeiritsuCaption{0}";
            public const string KeigenZeiritsuMarkCaption = "KeigenZeiritsuMarkCaption{0}";
            public const string UriagedakaCaption = "UriagedakaCaption{0}";
            public const string SyohizeiToCaption = "SyohizeiToCaption{0}";
            public const string ZeikomiUriageCaption = "ZeikomiUriageCaption{0}";
            public const string UchiSyohizeiToCaption = "UchiSyohizeiToCaption{0}";
            public const string Zeiritsu = "Zeiritsu{0}";
            public const string KeigenZeiritsuMark = "KeigenZeiritsuMark{0}";
            public const string Uriagedaka = "Uriagedaka{0}";
            public const string SyohizeiTo = "SyohizeiTo{0}";
            public const string ZeikomiUriage = "ZeikomiUriage{0}";
            public const string UchiSyohizeiTo = "UchiSyohizeiTo{0}";
        }

        /// <summary>
        /// 表示される項目名をフォーマットするクラス
        /// </summary>
        public class CaptionFormat
        {
            /// <summary>
            /// Formatting with a number fills {0}; for example, 税率{0} with 2 gives 税率2.
            /// </summary>
            public const string ZeiritsuCaption = "税率{0}";
            public const string KeigenZeiritsuMarkCaption = "軽減税率マーク{0}";
            public const string UriagedakaCaption = "税抜売上高{0}";
            public const string SyohizeiToCaption = "消費税等{0}";
            public const string ZeikomiUriageCaption = "税込売上高{0}";
            public const string UchiSyohizeiToCaption = "内消費税等{0}";
        }
        #endregion

        #region === コンストラクタ ===
        /// <summary>
        /// Leaves m_Condition null, while EditCore reads m_Condition.IsZeiritsuUchiwake, so Edit
        /// needs an instance built with the two-argument constructor.
        /// </summary>
        public LayoutEditorExcelH7400()
        {
        }

        /// <summary>
        /// Stores both references as given. The list is not copied, so whatever the caller later
        /// puts in it is what EditCore sees.
        /// </summary>
        public LayoutEditorExcelH7400(BEH7400Condition condition, List<ZeiritsuUchiwakeSet> zeiritsuList)
        {
            m_Condition = condition;
            m_ZeiritsuList = zeiritsuList;
        }

        /// <summary>
        /// 得意先別売上集計表 帳票レイアウトの
        /// 編集メソッドです。
        /// </summary>
        /// <param name="callerId"></param>
        /// <param name="fileName"></param>
        public OutputDesignLayout Edit(string callerId, string fileName)
        {
            // The design is read from the project's design folder, as PelrinixReportLayoutEditor.Edit reads it.
            {
                //ビルダーにセット
                OutputDesignLayoutBuilder builder = new OutputDesignLayoutBuilder(PelrinixOutputControllerBase.GetDesign(callerId, fileName), true);

                //編集する
                return EditCore(builder);
            }
        }
        #endregion

        #region === 編集 ===
        private OutputDesignLayout EditCore(OutputDesignLayoutBuilder builder)
        {

            //内訳別を混合して印字の場合
            if (!m_Condition.IsZeiritsuUchiwake)
                return builder.ToDesignLayout();

            // Templates are gathered once, before anything is added, and only by the names ending
            // in 1, so clones added in the loop never become templates for later rounds.
            var cols = builder.ColumnTypes.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.TypeName == listitem));
            var header = builder.HeaderItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var body = builder.BodyItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var footer = builder.FooterItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var global = builder.GlobalItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));

            int count = 1;
            // Cloned column types go right after ColUchiSyohizeiTo1, which keeps the sets next to
            // each other in column order. Items are appended at the end of their lists.
            int insertIndex = builder.ColumnTypes.FindIndex(ColumnTypeName.ColUchiSyohizeiTo1) + 1;
            foreach (ZeiritsuUchiwakeSet zeiritsu in ZeiritsuList)
            {
                // Count 1 is the template set already in the design, so a list with a single rate
                // adds nothing, and an empty list adds nothing either.
                if (count != 1)
                {
                    builder.ColumnTypes.InsertRange(insertIndex, EditColumnType(cols, count));
                    insertIndex += UchiwakeColCount;
                    builder.HeaderItems.AddRange(EditOutputItem(header, count));
                    builder.BodyItems.AddRange(EditOutputItem(body, count));
                    builder.FooterItems.AddRange(EditOutputItem(footer, count));
                    builder.GlobalItems.AddRange(EditOutputItem(global, count));
                }

                count++;
            }

            return builder.ToDesignLayout();
        }

        /// <summary>
        /// 列定義を編集する
        /// </summary>
        /// <param name="columntypeList"></param>
        /// <param name="index"></param>
        private List<ColumnType> EditColumnType(List<ColumnType> columntypeList, int index)
        {
            List<ColumnType> collist = new List<ColumnType>();

            foreach (var tmp in columntypeList)
            {
                // Renaming a clone leaves the template in EditCore's list with its 1 name, so the
                // same template can be cloned again for the next index.
                ColumnType coltype = (ColumnType)tmp.Clone();
                // Drops only the last character and appends the index. With index 2, ColZeiritsu1
                // becomes ColZeiritsu2; with index 10, it becomes ColZeiritsu10.
                string columnname = coltype.TypeName.Substring(0, coltype.TypeName.Length - 1);

                coltype.TypeName = (columnname + index.ToString("0"));

                collist.Add(coltype);
            }

            return collist;
        }

        /// <summary>
        /// 指定範囲の帳票項目を編集する
        /// </summary>
        /// <param name="outputItemList"></param>
        /// <param name="index"></param>
        private List<OutputItem> EditOutputItem(List<OutputItem> outputItemList, int index)
        {
            List<OutputItem> itemlist = new List<OutputItem>();

            foreach (var tmp in outputItemList)
            {
                var outputitem = (OutputItem)tmp.Clone();
                // Both the column type and the item name lose their last character. For index 2,
                // an item named Zeiritsu1 on column ColZeiritsu1 becomes Zeiritsu2 on
                // ColZeiritsu2.
                string columnName = outputitem.ColumnType.Substring(0, outputitem.ColumnType.Length - 1);
                string itemName = outputitem.Name.Substring(0, outputitem.Name.Length - 1);


                outputitem.ColumnType = (columnName + index.ToString("0"));
                outputitem.Name = (itemName + index.ToString("0"));

                itemlist.Add(outputitem);
            }
            return itemlist;
        }
        #endregion
    }
}
