/*
 * Fills the Excel cells of the HP200 report as each item block begins. Header caption items
 * (CLASS1) take their text from the first condition in the header list. The key item 3 captions
 * are built by the three caption helpers below, for Section or Person depending on the ABC type.
 * The comparison period captions come from ABCTool.EditKikanTitle. Detail items (DETAIL1) take
 * their marks from the current record with trailing blanks trimmed. SetRowType resets every record
 * to a single default row type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    class HP200OutputDocumentExcel : HP200OutputDocument
    {
        #region コンストラクタ
        public HP200OutputDocumentExcel()
        {
        }
        #endregion

        #region レコード出力前の処理を記述します
        /// <summary>
        /// レコード出力前の処理を記述します。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }
        #endregion

        #region レコード出力後の処理を記述します。
        /// <summary>
        /// レコード出力後の処理を記述します。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }
        #endregion

        #region 行種別を指定する…
        /// <summary>
        /// 行種別を指定する
        /// </summary>
        /// <remarks>OnPreviewRecordOutput,OnBeforeRecordOutput,OnAfterRecordOutput,OnAfterOutputRecordOutputから呼び出すと行種別が変更できます。
        ///</remarks> 
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            // context.Record must be an HP200OutputEntity: with the as cast, any other type gives
            // null, and the Clear call on the next line then throws.
            HP200OutputEntity re = context.Record as HP200OutputEntity;

            // Clearing the extra row types before assigning RowType leaves "RowDefault" as the
            // only row type, so every record uses the same row layout whatever was set on it
            // earlier.
            re.AnyRowTypes.Clear();
            re.RowType = "RowDefault";
        }
        #endregion

        #region ブロックが開始したとき
        /// <summary>
        /// ブロックが開始したとき
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The base handler runs first, so for the item names handled below, any value it put
            // on the item is replaced.
            base.OnBeginItemExcel(context);

            // CLASS1 items are captions filled from the condition header; DETAIL1 items are filled
            // from the current record; items of other classes keep whatever the base handler set.
            if (context.Item.OutputClass == OutputClass.CLASS1)
            {
                // Only list[0] is read, so the header must be a non-empty List<BEHP200Condition>;
                // an empty list throws when indexed, and a header of another type gives null.
                List<BEHP200Condition> list = context.Header as List<BEHP200Condition>;

                // ABCType.Primary selects the Section captions and any other type selects the
                // Person captions, so for example a Primary condition gets the Section name
                // followed by "コード".
                if (context.Item.Name == "Key3CodeCaption")
                {
                    //キー項目３ 体系の状態によって「担当者」「部門」のどちらかを表示する。

                    context.Item.Value = SetExcelKeyCodeCaption(list[0].ABCType == ABCType.Primary ? KomokuID.Section :
                                                                                                                                    KomokuID.Person,
                                                                                                               list[0].SysInfo);


                }
                else if (context.Item.Name == "Key3Mei1Caption")
                {
                    //キー項目３名称１
                    context.Item.Value = SetExcelKeyMei1Caption(list[0].ABCType == ABCType.Primary ? KomokuID.Section :
                                                                                                                                    KomokuID.Person,
                                                                                                               list[0].SysInfo);
                }
                else if(context.Item.Name == "Key3Mei2Caption")
                {
                    //キー項目３名称２
                    context.Item.Value = SetExcelKeyMei2Caption(list[0].ABCType == ABCType.Primary ? KomokuID.Section :
                                                                                                                                KomokuID.Person,
                                                                                                               list[0].SysInfo);
                }
                else if (context.Item.Name == "Hikaku1JuniCaption")
                {
                    // The Juni, Rank and Mark captions of comparison 1 all get the same period
                    // title from ABCKikanHikaku1; the three comparison 2 captions below do the
                    // same with ABCKikanHikaku2.
                    List<BEHP200Condition> list1 = context.Header as List<BEHP200Condition>;

                    context.Item.Value = ABCTool.EditKikanTitle(list1[0].SysInfo, list1[0].ABCKikanHikaku1);
                }
                else if (context.Item.Name == "Hikaku1RankCaption")
                {
                    List<BEHP200Condition> list1 = context.Header as List<BEHP200Condition>;

                    context.Item.Value = ABCTool.EditKikanTitle(list1[0].SysInfo, list1[0].ABCKikanHikaku1);
                }
                else if (context.Item.Name == "Hikaku1MarkCaption")
                {
                    List<BEHP200Condition> list1 = context.Header as List<BEHP200Condition>;

                    context.Item.Value = ABCTool.EditKikanTitle(list1[0].SysInfo, list1[0].ABCKikanHikaku1);
                }
                else if (context.Item.Name == "Hikaku2JuniCaption")
                {
                    List<BEHP200Condition> list1 = context.Header as List<BEHP200Condition>;

                    context.Item.Value = ABCTool.EditKikanTitle(list1[0].SysInfo, list1[0].ABCKikanHikaku2); ;
                }
                else if (context.Item.Name == "Hikaku2RankCaption")
                {
                    List<BEHP200Condition> list1 = context.Header as List<BEHP200Condition>;

                    context.Item.Value = ABCTool.EditKikanTitle(list1[0].SysInfo, list1[0].ABCKikanHikaku2);
                }
                else if (context.Item.Name == "Hikaku2MarkCaption")
                {
                    List<BEHP200Condition> list1 = context.Header as List<BEHP200Condition>;

                    context.Item.Value = ABCTool.EditKikanTitle(list1[0].SysInfo, list1[0].ABCKikanHikaku2);
                }

            }
            else if (context.Item.OutputClass == OutputClass.DETAIL1)
            {
                // Detail values come from the record being output, not from the header conditions.
                HP200OutputEntity entity = context.Record as HP200OutputEntity;

                if (context.Item.Name == "JisekiKanri")
                {
                    // TrimEnd drops trailing whitespace from the mark so padding does not reach
                    // the Excel cell; a null mark would throw here.
                    context.Item.Value = entity.JisekiKanriMark.TrimEnd();
                }
                else if (context.Item.Name == "Hikaku1Mark")
                {
                    context.Item.Value = entity.Hikaku1Mark.TrimEnd();
                }
                else if (context.Item.Name == "Hikaku2Mark")
                {
                    context.Item.Value = entity.Hikaku2Mark.TrimEnd();
                }
            }
        }

        /// <summary>
        /// Excel用キー項目コード見出しセット
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The caption is the item name from sysInfo with "コード" appended, so a name X becomes
            // "Xコード".
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// Excel用キー項目名称１見出しセット
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // GetName is called with false here, as in the other two caption helpers, so all three
            // captions start with the same form of the name.
            string name = sysInfo.GetName(key, false);
            string result = string.Empty;

            // Only Section numbers its first name caption ("名１"); Person gets a plain "名" here,
            // although the Key3Mei2Caption branch still appends "名２" for either key.
            if (key == KomokuID.Section)
            {
                result = name + "名１";
            }
            else
            {
                result = name + "名";
            }

            return result;
        }

        /// <summary>
        /// Excel用キー項目名称２見出しセット
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sysInfo"></param>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The second name caption gets the same suffix for both keys, with no branch on the
            // key.
            return sysInfo.GetName(key, false) + "名２";
        }
        #endregion
    }
}
