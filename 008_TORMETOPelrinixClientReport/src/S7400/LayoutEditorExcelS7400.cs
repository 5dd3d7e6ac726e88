/*
 * Expands the Excel design of this statement so that the tax-rate breakdown columns repeat once
 * for each entry in the rate list. Edit loads the design into a builder. When the condition asks
 * for the breakdown, EditCore gathers the six template columns whose names end in "1", together
 * with the header, body, footer and global items bound to them. For each rate entry after the
 * first, it clones that set, replaces the trailing "1" of every column and item name with the
 * entry's position, and adds the copies to the builder. The condition and the rate list come from
 * the two-argument constructor and must be set before Edit runs, because EditCore reads both.
 */
using System.Linq;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// 明細書(実績版) EXCEL出力レイアウト編集クラス
    /// </summary>
    public class LayoutEditorExcelS7400
    {
        //列名称
        public class ColumnTypeName
        {
            /// <summary>仕入税率１</summary>
            public const string ColZeiritsu1 = "ColZeiritsu1";
            /// <summary>軽減税率マーク１</summary>
            public const string ColKeigenZeiritsuMark1 = "ColKeigenZeiritsuMark1";
            /// <summary>税抜仕入等１</summary>
            public const string ColShiredaka1 = "ColShiredaka1";
            /// <summary>消費税等１</summary>
            public const string ColSyohizeiTo1 = "ColSyohizeiTo1";
            /// <summary>税込仕入等１</summary>
            public const string ColZeikomiShire1 = "ColZeikomiShire1";
            /// <summary>内消費税等１</summary>
            public const string ColUchiSyohizeiTo1 = "ColUchiSyohizeiTo1";
            /// <summary>仕入税率</summary>
            public const string ColZeiritsu= "ColZeiritsu";
            /// <summary>軽減税率マーク</summary>
            public const string ColKeigenZeiritsuMark = "ColKeigenZeiritsuMark";
            /// <summary>税抜仕入等</summary>
            public const string ColShiredaka = "ColShiredaka";
            /// <summary>消費税等</summary>
            public const string ColSyohizeiTo = "ColSyohizeiTo";
            /// <summary>税込仕入等</summary>
            public const string ColZeikomiShire = "ColZeikomiShire";
            /// <summary>内消費税等</summary>
            public const string ColUchiSyohizeiTo = "ColUchiSyohizeiTo";
        }

        /// <summary>出力項目名称</summary>
        public class ItemName
        {
            /// <summary>仕入税率キャプション</summary>
            public const string ZeiritsuCaption = "ZeiritsuCaption{0}";
            /// <summary>軽減税率マークキャプション</summary>
            public const string KeigenZeiritsuMarkCaption = "KeigenZeiritsuMarkCaption{0}";
            /// <summary>税抜仕入れキャプション</summary>
            public const string ShiredakaCaption = "ShiredakaCaption{0}";
            /// <summary>消費税等キャプション</summary>
            public const string SyohizeiToCaption = "SyohizeiToCaption{0}";
            /// <summary>税込仕入等キャプション</summary>
            public const string ZeikomiShireCaption = "ZeikomiShireCaption{0}";
            /// <summary>内消費税等キャプション</summary>
            public const string UchiSyohizeiToCaption = "UchiSyohizeiToCaption{0}";
            /// <summary>仕入税率</summary>
            public const string Zeiritsu = "Zeiritsu{0}";
            /// <summary>軽減税率マーク</summary>
            public const string KeigenZeiritsuMark = "KeigenZeiritsuMark{0}";
            /// <summary>税抜仕入れ</summary>
            public const string Shiredaka = "Shiredaka{0}";
            /// <summary>消費税等</summary>
            public const string SyohizeiTo = "SyohizeiTo{0}";
            /// <summary>税込仕入等</summary>
            public const string ZeikomiShire = "ZeikomiShire{0}";
            /// <summary>内消費税等</summary>
            public const string UchiSyohizeiTo = "UchiSyohizeiTo{0}";
        }

        //キャプションのフォーマット
        public class CaptionFormat
        {
            /// <summary>仕入税率キャプション</summary>
            public const string ZeiritsuCaption = "税率{0}";

            /// <summary>軽減税率マークキャプション</summary>
            public const string KeigenZeiritsuMarkCaption = "軽減税率マーク{0}";
            /// <summary>税抜仕入れキャプション</summary>
            public const string ShiredakaCaption = "税抜仕入等{0}";
            /// <summary>消費税等キャプション</summary>
            public const string SyohizeiToCaption = "消費税等{0}";
            /// <summary>税込仕入等キャプション</summary>
            public const string ZeikomiShireCaption = "税込仕入等{0}";
            /// <summary>内消費税等キャプション</summary>
            public const string UchiSyohizeiToCaption = "内消費税等{0}";
        }

        ///<summary>帳票オプション指定設定値</summary>
        private BusinessEntity.BES7400Condition m_Condition;

        //その他の場合必要項目数(事前知識)
        private const int UchiwakeColCount = 6;

        // 仕入れ税率関連の列名
        private System.Collections.Generic.List<string> ColZeiuchiwakeList = new System.Collections.Generic.List<string>()
        {
            ColumnTypeName.ColZeiritsu1 ,
            ColumnTypeName.ColKeigenZeiritsuMark1 ,
            ColumnTypeName.ColShiredaka1,
            ColumnTypeName.ColSyohizeiTo1,
            ColumnTypeName.ColZeikomiShire1,
            ColumnTypeName.ColUchiSyohizeiTo1
        };

        ///<summary>仕入れ税率紐付リスト</summary>
        private System.Collections.Generic.List<ZeiritsuUchiwakeSet> m_ZeiritsuList = new System.Collections.Generic.List<ZeiritsuUchiwakeSet>();
        #region プロパティ

        /// <summary>
        /// Rate entries that decide how many copies of the breakdown column set EditCore produces;
        /// EditCore reads only the number and order of the entries, not their rate or tax kind.
        /// </summary>
        public System.Collections.Generic.List<ZeiritsuUchiwakeSet> ZeiritsuList
        {
            get { return m_ZeiritsuList; }
            set { m_ZeiritsuList = value; }
        }
        #endregion
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public LayoutEditorExcelS7400()
        {
        }
        /// <summary>
        /// 印字条件を使用したコンストラクタ
        /// </summary>
        /// <param name="condition">帳票オプション指定設定値</param>
        /// <param name="zeiritsuList">仕入れ税率紐付リスト</param>
        public LayoutEditorExcelS7400(BusinessEntity.BES7400Condition condition, System.Collections.Generic.List<ZeiritsuUchiwakeSet> zeiritsuList)
        {
            // Both values are stored as given. EditCore later reads the condition's breakdown flag
            // and iterates this list, so neither may be null by the time Edit runs.
            this.m_Condition = condition;
            this.m_ZeiritsuList = zeiritsuList;
        }

        #endregion
        #region publicメソッド

        /// <summary>
        /// Excelレイアウトを編集します
        /// </summary>
        /// <param name="callerId">帳票を呼び出し元画面のID</param>
        /// <param name="fileName">帳票ファイル名</param>
        /// <returns>編集した帳票レイアウト</returns>
        public OutputDesignLayout Edit(string callerId, string fileName)
        {
            // 業務帳票デザイン定義を取得（PelrinixReportLayoutEditor.Edit と同じく、プロジェクトの設計書のフォルダーから読みます）
            var editor = new OutputDesignLayoutBuilder(PelrinixOutputControllerBase.GetDesign(callerId, fileName), true);

            // EditCore edits the builder in place and converts it back to a layout, whether or not
            // any columns were added.
            return this.EditCore(editor);
        }
        #endregion
        #region privateメソッド

        /// <summary>
        /// 帳票レイアウトを編集します
        /// </summary>
        /// <param name="builder">出力帳票レイアウト情報</param>
        /// <returns>編集した帳票レイアウト情報</returns>
        private OutputDesignLayout EditCore(OutputDesignLayoutBuilder builder)
        {
            //仕入れ消費税独自印字設定の場合は終了
            if (!m_Condition.IsZeiritsuUchiwake)
            {
                // Without the breakdown flag the design is returned as loaded, so it keeps only
                // the single template column set.
                return builder.ToDesignLayout();
            }


            //仕入消費税列
            System.Collections.Generic.List<ColumnType> zeiuchiwakeColTypeList = builder.ColumnTypes.FindAll(item =>
            {
                //仕入消費税関連の列を取得
                return ColZeiuchiwakeList.Any(listitem =>
                    {
                        // A column joins the template set when its type name equals one of the six
                        // "...1" names. The item searches below match on the column type an item
                        // is bound to, so every copied item follows its column.
                        return item.TypeName == listitem;
                    });
            });

            //仕入消費項目(ヘッダ)
            System.Collections.Generic.List<OutputItem> headerOutputItemList = builder.HeaderItems.FindAll(item =>
            {
                //仕入消費税関連の項目を取得
                return ColZeiuchiwakeList.Any(listitem =>
                    {
                        return item.ColumnType == listitem;
                    });
            });

            //仕入消費項目(明細)
            System.Collections.Generic.List<OutputItem> BodyOutputItemList = builder.BodyItems.FindAll(item =>
            {
                //仕入消費税関連の項目を取得
                return ColZeiuchiwakeList.Any(listitem =>
                    {
                        return item.ColumnType == listitem;
                    });
            });

            //仕入消費項目(フッタ)
            System.Collections.Generic.List<OutputItem> footerOutputItemList = builder.FooterItems.FindAll(item =>
            {
                //仕入消費税関連の項目を取得
                return ColZeiuchiwakeList.Any(listitem =>
                    {
                        return item.ColumnType == listitem;
                    });
            });

            //仕入消費項目(グローバル)
            System.Collections.Generic.List<OutputItem> globalOutputItemList = builder.GlobalItems.FindAll(item =>
            {
                //仕入消費税関連の項目を取得
                return ColZeiuchiwakeList.Any(listitem =>
                    {
                        return item.ColumnType == listitem;
                    });
            });

            int i = 1; // 1から始まっているとは限らないのでカウンターが必要
            // j is the insertion point just after the last template column, ColUchiSyohizeiTo1, so
            // the copies follow the template set instead of going to the end of the column list.
            int j = builder.ColumnTypes.FindIndex(ColumnTypeName.ColUchiSyohizeiTo1) + 1;
            // i is the entry's position in the list and becomes the suffix of its copies; with
            // three entries, the copies are suffixed 2 and 3.
            foreach (ZeiritsuUchiwakeSet z in ZeiritsuList)
            {
                // Entry 1 uses the template columns already in the design, so only later entries
                // produce copies.
                if (i != 1)
                {
                    //編集1 : 列情報を挿入する。
                    builder.ColumnTypes.InsertRange(j, this.EditColumnType(zeiuchiwakeColTypeList, i));
                    // Advancing j by six, the size of the template set, places the next copy after
                    // this one. With three entries, set 2 lands after ColUchiSyohizeiTo1 and set 3
                    // after ColUchiSyohizeiTo2.
                    j = j + UchiwakeColCount;

                    //編集1 : 各アイテム情報を挿入する。
                    builder.HeaderItems.AddRange(this.EditOutputItem(headerOutputItemList, i));
                    builder.BodyItems.AddRange(this.EditOutputItem(BodyOutputItemList, i));
                    builder.FooterItems.AddRange(this.EditOutputItem(footerOutputItemList, i));
                    builder.GlobalItems.AddRange(this.EditOutputItem(globalOutputItemList, i));
                }
                i++;
            }
            return builder.ToDesignLayout();
        }
        /// <summary>
        /// 出力列情報リストを編集します。
        /// </summary>
        /// <param name="columntypeList">編集元の出力列情報リスト</param>
        /// <param name="index">列要素名に付加するindex</param>
        /// <returns>編集後の出力列情報リスト</returns>
        private System.Collections.Generic.List<ColumnType> EditColumnType(System.Collections.Generic.List<ColumnType> columntypeList, int index)
        {
            System.Collections.Generic.List<ColumnType> columntypeListIndex = new System.Collections.Generic.List<ColumnType>();

            foreach (ColumnType list in columntypeList)
            {
                // Each column is cloned, so the template columns in the builder keep their names
                // and every pass starts again from the "...1" originals.
                ColumnType cloneColumnType = (ColumnType)list.Clone();
                // Dropping the last character removes the template's "1", so ColZeiritsu1 with
                // index 3 becomes ColZeiritsu3. Every source name ends in a single "1", so a
                // two-digit index still gives a whole name such as ColZeiritsu10.
                string colname = cloneColumnType.TypeName.Substring(0, cloneColumnType.TypeName.Length - 1);

                cloneColumnType.TypeName = colname + index.ToString("0");
                columntypeListIndex.Add(cloneColumnType);

            }
            return columntypeListIndex;
        }
        /// <summary>
        /// 出力アイテムリストを編集します。
        /// </summary>
        /// <param name="outputItemList">編集元の出力アイテムリスト</param>
        /// <param name="index">列要素名に付加するindex</param>
        /// <returns>編集後の出力アイテムリスト</returns>
        private System.Collections.Generic.List<OutputItem> EditOutputItem(System.Collections.Generic.List<OutputItem> outputItemList, int index)
        {
            System.Collections.Generic.List<OutputItem> outputItemListItemIndex = new System.Collections.Generic.List<OutputItem>();
            foreach (OutputItem  outputItem in outputItemList)
            {
                // The item is cloned so the template items already in the builder keep their "1"
                // bindings and names.
                OutputItem cloneOutputItem = (OutputItem)outputItem.Clone();


                // The bound column type and the item's own name both lose their last character and
                // gain the index. With index 2, an item bound to ColZeiritsu1 is bound to
                // ColZeiritsu2, and a name ending in 1 ends in 2; a name needs a one-character
                // suffix to come out matching.
                string colname = cloneOutputItem.ColumnType.Substring(0, cloneOutputItem.ColumnType.Length - 1);
                string itemname = cloneOutputItem.Name.Substring(0, cloneOutputItem.Name.Length - 1);

                cloneOutputItem.ColumnType = colname + index.ToString("0");
                cloneOutputItem.Name = itemname + index.ToString("0");
                outputItemListItemIndex.Add(cloneOutputItem);
            }
            return outputItemListItemIndex;
        }
        #endregion
    }
}
