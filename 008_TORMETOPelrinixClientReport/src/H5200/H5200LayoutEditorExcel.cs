/*
 * Expands an Excel output design so that it holds one group of tax-rate breakdown columns per
 * entry in a tax-rate list. Edit loads the stored design text for a caller and file, parses it
 * into an OutputDesignLayoutBuilder and hands it to EditCore. When the breakdown is shown,
 * EditCore treats the six column types ending in 1, together with their header, body, footer and
 * global items, as a template. GetAddingColumnType and EditOutputItem rename copies of that
 * template with suffix 2, 3 and so on; the copies are then inserted or appended, and the builder's
 * final layout is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// Excelڋoü‚H5200‚V—p‚ца³ˆф—пѓЌѓCѓAѓEѓg•ТЏW
    /// </summary>
    public class H5200LayoutEditorExcel
    {
        #region ’иҒ|€Stҡ|

        /// <summary>
        /// ”сҢёҽ‚Њ—с‰ب–јЂҒGExcelڋo‹ى‰ОЉW’в‚з‚ўАС‚”јBҳAСҮBKXSӂө‚Ф
        /// </summary>
        private List<string> ColZeiuchiwakeList
        {
            get
            {
                // Built anew on every access; its six names are the template set ending in 1, and
                // the count must equal UchiwakeColCount so the insertion index in EditCore lands
                // after each added set.
                return new List<string>() 
                {
                    ColumnTypeName.ColZeiritsu1,
                    ColumnTypeName.ColKeigenZeiritsuMark1,
                    ColumnTypeName.ColUriagedaka1,
                    ColumnTypeName.ColSyohizeiTo1,
                    ColumnTypeName.ColZeikomiUriagedaka1,
                    ColumnTypeName.ColUchiSyohizeiTo1,
                };
            }
        }

        /// <summary>
        /// ”х‚«ڞҚvէд╣’лҢьڠ•”߀
        /// </summary>
        private readonly bool m_IsDisplayUchiwake;

        /// <summary>
        /// ”х‚«ҚҖҡ–јПоߪ‚·‚йԧ{
        /// </summary>
        private readonly bool m_IsDisplayItemName = true;

        /// <summary>
        /// Е—¦ѓXѓgѓbѓN
        /// </summary>
        private readonly List<ZeiritsuUchiwakeSet> m_ZeiritsuLayoutList;

        ///<summary>“а–у–јҚБљ6ҚвҢҖЃA1ҚЯA</summary>
        private const int UchiwakeColCount = 6;

        #endregion

        #region ѓRѓ“ѓXѓgѓүѓNѓ^

        /// <summary>
        /// ѓRѓ“ѓXѓgѓүѓNѓ^
        /// </summary>
        /// <param name="isDisplayUchiwake">Е—¦•ехЃҶ‚щ‚©”╗’и</param>
        /// <param name="zeiritsuList">Е—¦•К“а–у•\</param>
        public H5200LayoutEditorExcel(bool isDisplayUchiwake, List<ZeiritsuUchiwakeSet> zeiritsuList, bool isDisplayItemName)
        {
            // The list is kept by reference and only its Count is read, so it must be non-null
            // when isDisplayUchiwake is true; it is not touched otherwise.
            this.m_IsDisplayUchiwake = isDisplayUchiwake;
            this.m_ZeiritsuLayoutList = zeiritsuList;
            this.m_IsDisplayItemName = isDisplayItemName;
        }

        #endregion

        #region ڞ’Рƒƒ\ƒbƒh

        /// <summary>
        /// ’Tч
        /// </summary>
        /// <param name="callerId">ңд—§‰ب–љEҒ^100Ң÷”eXҒEԀ“үҢ{QıQ’Қlҡƒpғlғ‹‚с’Үћ›Ґ“)</param>
        /// <param name="fileName">’ПҚXз гҐэ‹t¬е“Ǟҡғtғ@ғCғ‹‘A•КƒfғUғCғ“–З‹าҢ¤ЏьѓTѓ“Ғ•ғvғЌғOғүѓ€гы’HEXҒ|БҒЯҮ|ТЏ</param>
        public OutputDesignLayout Edit(string callerId, string fileName)
        {
            // The StringReader over the loaded design text is disposed when the using block ends,
            // after EditCore has returned the edited layout.
            using (var sr = new StringReader(CPCommonOutputDesignFactory.Create().GetDesign(callerId, fileName).Target.DesignLayout))
            {
                var editor = new OutputDesignLayoutBuilder(sr);
                return this.EditCore(editor);
            }
        }

        /// <summary>
        /// ѓЊѓCѓAѓEѓg•ТЏW
        /// </summary>
        /// <param name="builder">ѓrғӮҡ[ғ_Ғ[</param>
        /// <returns>•Тёчңше‚µ‚Ѕѓ‰ғCғAғEғgԧ</returns>
        private OutputDesignLayout EditCore(OutputDesignLayoutBuilder builder)
        {
            // Header hiding comes before the breakdown check, so it applies even when the layout
            // is returned without expansion.
            if (!this.m_IsDisplayItemName)
            {
                builder.HideHeader(true);
            }

            if (!this.m_IsDisplayUchiwake)
            {
                //‘ΕҢ™‚б
                return builder.ToDesignLayout();               
            }

            // These snapshots are taken before any insertion, so the loop clones only the original
            // set-1 column types and items, never the copies it adds.
            var newVisibleColumnTypeListA = builder.ColumnTypes.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.TypeName == listitem));
            var newVisibleOutputItemListA = builder.HeaderItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var newVisibleOutputItemListB = builder.BodyItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var newVisibleOutputItemListC = builder.FooterItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));
            var newVisibleOutputItemListD = builder.GlobalItems.FindAll(item => ColZeiuchiwakeList.Any(listitem => item.ColumnType == listitem));

            // Insertion starts right after ColUchiSyohizeiTo1 and advances by UchiwakeColCount per
            // set, so with three tax rates set 2 goes directly after set 1 and set 3 directly
            // after set 2.
            int index = builder.ColumnTypes.FindIndex("ColUchiSyohizeiTo1") + 1;
            // Pass 1 adds nothing because set 1 is the template already in the design; a list of
            // zero or one entries leaves the columns as loaded.
            for (int i = 1; i <= this.m_ZeiritsuLayoutList.Count; i++)
            {                
                if (i != 1)
                {

                    builder.ColumnTypes.InsertRange(index, GetAddingColumnType(newVisibleColumnTypeListA, i));
                    index += UchiwakeColCount;
                    // Header, body, footer and global items are appended to the ends of their
                    // lists, whereas column types are inserted at the tracked index.
                    builder.HeaderItems.AddRange(EditOutputItem(newVisibleOutputItemListA, i));
                    builder.BodyItems.AddRange(EditOutputItem(newVisibleOutputItemListB, i));
                    builder.FooterItems.AddRange(EditOutputItem(newVisibleOutputItemListC, i));
                    builder.GlobalItems.AddRange(EditOutputItem(newVisibleOutputItemListD, i));
                }
            }

            return builder.ToDesignLayout();
        }

        /// <summary>
        /// —с—ρX‚р•ТЏW
        /// </summary>
        /// <param name="columnTypeList">ڞѓڂ‘Ф„в†Ҙи›[н®]¦ƒXғgғbғN</param>
        /// <param name="index">ғCғ“ғfғbғN³ХҮXфК</param>
        /// <returns>³ˆф—пѓЌѓCѓAѓEѓg•ТЏWً¦Hҡ…іћЯҮ|—pԧ{</returns>
        private List<ColumnType> GetAddingColumnType(List<ColumnType> columnTypeList, int index)
        {
            List<ColumnType> newColumnType = new List<ColumnType>(columnTypeList.Select(columnType =>
            {
                ColumnType newColumnObj = (ColumnType)columnType.Clone();                
                // The last character of TypeName is replaced by the set number: ColUriagedaka1
                // with index 2 becomes ColUriagedaka2, and index 10 gives ColUriagedaka10 because
                // ToString("0") writes all digits.
                string tmpColumnName = newColumnObj.TypeName.Substring(0, newColumnObj.TypeName.Length - 1);
                newColumnObj.TypeName = tmpColumnName + index.ToString("0");

                return newColumnObj;
            }));

            return newColumnType;
        }

        /// <summary>
        /// ƒ‰ƒCƒAѓEғgеәYЃQ9””-
        /// </summary>
        /// <param name="outputItemList">Ҳۆҡд•rذӮБrп</param>
        /// <returns>Ҳۆҡд•rˆ’ûђ€ۋpԧ{</returns>
        private List<OutputItem> EditOutputItem(List<OutputItem> outputItemList, int index)
        {
            List<OutputItem> newList = new List<OutputItem>();

            foreach (OutputItem item in outputItemList)
            {
                OutputItem newOutputItem = (OutputItem)item.Clone();

                // ColumnType and Name must be non-empty and end in the one-character template
                // suffix, which is swapped for the set number, so an item Uriagedaka1 on
                // ColUriagedaka1 becomes Uriagedaka3 on ColUriagedaka3 for index 3; an empty
                // string makes Substring throw ArgumentOutOfRangeException.
                string tmpColumnType = newOutputItem.ColumnType.Substring(0, newOutputItem.ColumnType.Length - 1);
                string tmpName = newOutputItem.Name.Substring(0, newOutputItem.Name.Length - 1);
                newOutputItem.ColumnType = tmpColumnType + index.ToString("0");
                newOutputItem.Name = tmpName + index.ToString("0");

                newList.Add(newOutputItem);
            }

            return newList;
        }
        #endregion

        #region ‚‘”‰ƒƒ\ƒbƒh
        public class ColumnTypeName
        {
            #region ”сҢёҽ‚Њ•t‰БѓxҒ|ғXғ‰ғCғЯҚёҚƒIӮыօi
            /// <summary>
            /// Names ending in 1 are the template set listed in ColZeiuchiwakeList; the unsuffixed
            /// names below are the base names without a set number.
            /// </summary>
            public const string ColZeiritsu1 = "ColZeiritsu1";
            public const string ColKeigenZeiritsuMark1 = "ColKeigenZeiritsuMark1";
            public const string ColUriagedaka1 = "ColUriagedaka1";
            public const string ColSyohizeiTo1 = "ColSyohizeiTo1";
            public const string ColZeikomiUriagedaka1 = "ColZeikomiUriagedaka1";
            public const string ColUchiSyohizeiTo1 = "ColUchiSyohizeiTo1";
            #endregion

            #region ‘ΕҢ™ƒuƒ‹ҚBқX‹ьБЉЕ—¦ѓxҒ|ғXғ‰ғCғЯйИў
            public const string ColZeiritsu = "ColZeiritsu";
            public const string ColKeigenZeiritsuMark = "ColKeigenZeiritsuMark";
            public const string ColUriagedaka = "ColUriagedaka";
            public const string ColSyohizeiTo = "ColSyohizeiTo";
            public const string ColZeikomiUriagedaka = "ColZeikomiUriagedaka";
            public const string ColUchiSyohizeiTo = "ColUchiSyohizeiTo";
            #endregion
        }

        public class ItemName
        {
            #region ”сҢёҽ‚Њ•t‰БѓVҒ|ғXғ‰ғCғЯҚёҚƒJғEғ“ғg
            /// <summary>
            /// Each value carries a {0} composite-format placeholder to be filled by string.Format.
            /// </summary>
            public const string ZeiritsuCaption = "ZeiritsuCaption{0}";
            public const string KeigenZeiritsuMarkCaption = "KeigenZeiritsuMarkCaption{0}";
            public const string UriagedakaCaption = "UriagedakaCaption{0}";
            public const string SyohizeiToCaption = "SyohizeiToCaption{0}";
            public const string ZeikomiUriagedakaCaption = "ZeikomiUriagedakaCaption{0}";
            public const string UchiSyohizeiToCaption = "UchiSyohizeiToCaption{0}";
            #endregion

            #region ‘ΕҢ™ƒuƒ‹ҚBқX‹ьБЉғVҒ|ғXғ‰ғCғЯҚёҚƒJғEғ“ғg
            public const string Zeiritsu = "Zeiritsu{0}";
            public const string KeigenZeiritsuMark = "KeigenZeiritsuMark{0}";
            public const string Uriagedaka = "Uriagedaka{0}";
            public const string SyohizeiTo = "SyohizeiTo{0}";
            public const string ZeikomiUriagedaka = "ZeikomiUriagedaka{0}";
            public const string UchiSyohizeiTo = "UchiSyohizeiTo{0}";
            #endregion
        }

        public class CaptionFormat
        {
            #region ”сҢёҽ‚Њ•t‰БѓvҒ|zFüҮ|
            /// <summary>
            /// The caption texts likewise take a {0} placeholder after their fixed wording.
            /// </summary>
            public const string ZeiritsuCaption = "税率{0}";
            public const string KeigenZeiritsuMarkCaption = "軽減税率マーク{0}";
            public const string UriagedakaCaption = "税抜売上高{0}";
            public const string SyohizeiToCaption = "消費税等{0}";
            public const string ZeikomiUriagedakaCaption = "税込売上高{0}";
            public const string UchiSyohizeiToCaption = "内消費税等{0}";
            #endregion
        }
        #endregion
    }
}
