/*
 * Drives the printing of the ABC rank list through the output engine's callbacks. For each record,
 * SetRowType picks the main row type and any extra rows. OnBeforeRecordOutput asks for a page
 * break if the main row plus its extras cannot be printed, and OnAfterRecordOutput inserts one
 * copy of the record for each extra row type. OnBeginItemPrint fills the header captions and
 * detail cells, and it keeps the last printed rank and position in fields so repeated values are
 * left blank until they change or a new page begins. The table subclass gives each record a single
 * multi-line row type instead of extra rows, and it moves the product code and name into the Mei2
 * cell.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    #region OutputDocument

    /// <summary>
    /// ビジネスロジックを管理します。
    /// </summary>
    internal class HP200OutputDocument : PelrinixReportOutputDocumentBase<BEHP200Condition>
    {
        /// <summary>
        /// 前ページの出力対象順位の保存
        /// </summary>
        protected int m_PrevJuni = 0;
        /// <summary>
        /// 前ページのランクの保存
        /// </summary>
        protected string m_PrevRank = string.Empty;

        #region コンストラクタ

        /// <summary>
        /// ビジネスロジックを管理するクラスのコンストラクタです。    
        /// </summary>
        public HP200OutputDocument()
        { }

        #endregion コンストラクタ

        #region プロテクテッド メソッド
        /// <summary>
        /// Both remembered values are reset here, so a new document never compares against the last
        /// rows of an earlier document.
        /// </summary>
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);
            this.m_PrevRank = string.Empty;
            this.m_PrevJuni = 0;

        }

        /// <summary>
        /// The base page setup runs first, and then the sheet name is overridden for Excel output
        /// only.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);

            #region シート名を変更
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "ABCランク一覧表";
            }
            #endregion 
        }

        /// <summary>
        /// Only data rows are checked; records with any other DataKubun print without this fit
        /// test.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            HP200OutputEntity current = context.Record as HP200OutputEntity;

            if (current.DataKubun == BEHP200.DataKubunType.Data)
            {
                // The list is copied so that adding the main RowType does not change the record's
                // own AnyRowTypes, which OnAfterRecordOutput later walks.
                List<string> rows = new List<string>(current.AnyRowTypes);
                {
                    rows.Add(current.RowType);
                }
                // Example: a product record with RowDefault_Syohin plus RowSyohinMei2 and
                // RowKikakuKataban is tested as three rows together. If IsPrintAbleRow reports
                // they cannot all be printed, NextPage is set before this record is output.
                if (!context.IsPrintAbleRow(rows))
                {
                    // 指定した行技が出力できない場合に、改ページ
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            HP200OutputEntity dataRow = context.Record as HP200OutputEntity;
            List<BEHP200Condition> headers = context.Header as List<BEHP200Condition>;
            BEHP200Condition beCondition = headers[0];
            // Rows are inserted only after a data row; other kinds of record add nothing.
            if (dataRow.DataKubun == BEHP200.DataKubunType.Data)
            {
                // Each extra row type gets a new entity built from this record with that RowType
                // set, so the same values print again in that row's layout.
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    //通常行の印刷
                    this.InsertRow(new HP200OutputEntity(dataRow)
                    {
                        RowType = type
                    });
                });
            }
        }

        /// <summary>
        /// 出力行のレベルを決めます
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            // Record and header are read by casting the context objects. The condition is always
            // the first entry of the header list.
            HP200OutputEntity dataRow = context.Record as HP200OutputEntity;
            List<BEHP200Condition> headers = context.Header as List<BEHP200Condition>;
            BEHP200Condition beCondition = headers[0];

            // The list is cleared first so entries are never appended twice if this runs again for
            // the same record.
            dataRow.AnyRowTypes.Clear();
            // Unknown ABCType values take the product branch here, while HP200LayoutEditor puts
            // them in its customer branch.
            switch (beCondition.ABCType)
            {
                case ABCType.TokuisakiMei:
                    {
                        dataRow.RowType = "RowDefault";
                        break;
                    }
                case ABCType.BunsekiKubunMei:
                default:
                    {
                        dataRow.RowType = "RowDefault_Syohin";

                        // An extra row is added only when the option is on and the record actually
                        // has a value, so empty fields add no lines.
                        if (beCondition.IsSyohinMei2
                            && !string.IsNullOrEmpty(dataRow.SyohinMei2))
                        {
                            dataRow.AnyRowTypes.Add("RowSyohinMei2");
                        }

                        // One RowKikakuKataban row covers kikaku, color and size together. It is
                        // added once if at least one enabled field has a value.
                        if ((beCondition.IsKikaku &&
                            !string.IsNullOrEmpty(dataRow.KikakuKataban))
                            || (beCondition.IsColor
                            && !string.IsNullOrEmpty(dataRow.Color))
                            || (beCondition.IsSize
                            && !string.IsNullOrEmpty(dataRow.Size)))
                        {
                            dataRow.AnyRowTypes.Add("RowKikakuKataban");
                        }

                        // Example: all options off, or options on but every field empty, leaves
                        // the list empty, so one RowBlank row is queued. Every product record
                        // therefore gets at least one extra row.
                        if (dataRow.AnyRowTypes.Count == 0)
                        {
                            dataRow.AnyRowTypes.Add("RowBlank");
                        }

                        break;
                    }
            }
        }


        /// <summary>
        /// 印刷項目ごとの印刷内容を作成し、設定項目に出力方法を設定します。
        /// 先に、行の列数をオーバーライドで上書き、その後に呼びます。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            // The base handler runs first, so the values set below replace any it set. Each header
            // branch returns once its item is filled.
            BEHP200Condition beCondition = (context.Header as List<BEHP200Condition>)[0];
            if (context.Item.OutputClass == OutputClass.Header)
            {
                // 帳票タイトルに得意先or商品別を表示
                if (context.Item.Name == "Title")
                {
                    // The title text depends only on whether the report is product-based; every
                    // other ABCType gets the customer wording.
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        context.Item.Value = "商品別" + "・ランク一覧表";
                    }
                    else
                    {
                        context.Item.Value = "得意先別" + "・ランク一覧表";
                    }
                    return;
                }
                if (context.Item.Name == "TitleOther")
                {
                    // TitleOther is built from the target period (ABCKikanTaisyo) together with
                    // SysInfo.
                    context.Item.Value = ABCTool.EditTitleOther(beCondition.SysInfo, beCondition.ABCKikanTaisyo, true);
                    return;
                }
                if (context.Item.Name == "Key3Caption")
                {
                    if ((context.Header as List<BEHP200Condition>)[0].ABCType == ABCType.BunsekiKubunMei)
                    {
                        // The Key3 column caption follows the report type: Bunrui_Cd_03 for
                        // product reports and Bunrui_Cd_01 otherwise. The edited text is trimmed.
                        context.Item.Value = KomokuEdit.EditBunruiId(KomokuID.Bunrui_Cd_03, beCondition.SysInfo, true).Trim();
                    }
                    else
                    {
                        context.Item.Value = KomokuEdit.EditBunruiId(KomokuID.Bunrui_Cd_01, beCondition.SysInfo, true).Trim();
                    }
                    return;
                }

                if (context.Item.Name == "Hikaku1Caption")
                {
                    // Each comparison column's caption is built from its own period, Hikaku1 or
                    // Hikaku2.
                    context.Item.Value = ABCTool.EditKikanTitle(beCondition.SysInfo, beCondition.ABCKikanHikaku1);
                    return;
                }

                if (context.Item.Name == "Hikaku2Caption")
                {
                    context.Item.Value = ABCTool.EditKikanTitle(beCondition.SysInfo, beCondition.ABCKikanHikaku2);
                    return;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Details)
            {
                HP200OutputEntity beDataRow = context.Record as HP200OutputEntity;

                if (context.Item.Name == "TaisyoRank")
                {
                    // The rank prints on the first record of each page and whenever it changes;
                    // otherwise the cell is null. Example: ranks A, A, B on one page print as A,
                    // blank, B. A page that starts at the second A prints A again.
                    if (context.PageFirstRecord || this.m_PrevRank != beDataRow.TaisyoRank)
                    {
                        this.m_PrevRank = beDataRow.TaisyoRank;
                        context.Item.Value = beDataRow.TaisyoRank;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "TaisyoJuni")
                {
                    // The same rule applies to the position number. m_PrevJuni starts at 0 for
                    // each document, so a first record on a page still prints through
                    // PageFirstRecord.
                    if (context.PageFirstRecord || this.m_PrevJuni != beDataRow.TaisyoJuni)
                    {
                        this.m_PrevJuni = beDataRow.TaisyoJuni;
                        context.Item.Value = beDataRow.TaisyoJuni;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "Kanri_Code_Mei1")
                {
                    int keta;
                    string text;

                    // The digit limit adds keta to the configured display digits, so the code and
                    // its offset do not reduce the name's share. Example: SyohinKeta 13 with IsScd
                    // gives keta 16, and SyohinMeiDisplayDigits 30 allows 46. Without IsScd, keta
                    // is 1 and only the mark and name are printed.
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        text = "";
                        if (beCondition.IsScd)
                        {
                            keta = beCondition.SysInfo.SyohinKeta + 2 + 1;
                            text = beDataRow.JisekiKanriMark
                                 + KomokuEdit.EditCode(KomokuID.Bunrui_Cd_03, beCondition.SysInfo
                                 , beDataRow.Key3Code, beDataRow.Key3Mei1);

                        }
                        else
                        {
                            keta = 1;
                            text = beDataRow.JisekiKanriMark + beDataRow.Key3Mei1;
                        }
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(text, (beCondition.SyohinMeiDisplayDigits + keta));
                    }
                    else
                    {
                        // Customer rows always print the code. With TokuisakiKeta 6 and
                        // TorihikisakiDisplayDigits 30, the text is cut to 30 + 9 = 39 digits.
                        string text1 = beDataRow.JisekiKanriMark
                            + KomokuEdit.EditCode(KomokuID.Bunrui_Cd_01, beCondition.SysInfo
                            , beDataRow.Key3Code, beDataRow.Key3Mei1);
                        keta = beCondition.SysInfo.TokuisakiKeta + 2 + 1;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(text1, (beCondition.TorihikisakiDisplayDigits + keta));
                    }

                }
                else if (context.Item.Name == "Mei2")
                {
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        // In this class the Mei2 cell stays empty for product reports.
                        context.Item.Value = null;
                        return;
                    }

                    int keta = beCondition.SysInfo.TokuisakiKeta + 2 + 1;
                    // Key3Mei2 is indented by TokuisakiKeta + 7 spaces, which is 13 when
                    // TokuisakiKeta is 6. The whole string is then cut to
                    // TorihikisakiDisplayDigits + TokuisakiKeta + 3 digits.
                    string text = new string(' ', (beCondition.SysInfo.TokuisakiKeta + 2 + 4 + 1)) + beDataRow.Key3Mei2;
                    context.Item.Value = KomokuEdit.GetDisplayDigitText(text, (beCondition.TorihikisakiDisplayDigits + keta));

                }
                else if (context.Item.Name == "SyohinMei2")
                {
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        // The indent is SyohinKeta + 3 spaces when the code is printed and 1 space
                        // otherwise, the same keta used for Kanri_Code_Mei1 above.
                        string keta = beCondition.IsScd ?
                            string.Empty.PadLeft(beCondition.SysInfo.SyohinKeta + 2 + 1) : string.Empty.PadLeft(1);

                        // Only the name is cut to SyohinMei2DisplayDigits; the indent is added on
                        // top of that limit.
                        context.Item.Value = keta + KomokuEdit.GetDisplayDigitText(beDataRow.SyohinMei2, beCondition.SyohinMei2DisplayDigits);
                        return;
                    }
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        string keta = beCondition.IsScd ?
                            string.Empty.PadLeft(beCondition.SysInfo.SyohinKeta + 2 + 1) : string.Empty.PadLeft(1);
                        // Kikaku is cut to the configured digit count, while color and size are
                        // cut to fixed lengths of 7 and 5 before being combined by
                        // EditKikakuColorSize.
                        string strKikaku = StringTool.GetSubString(beDataRow.KikakuKataban, 0, beCondition.KikakuKatabanDisplayDigits);
                        string strColor = StringTool.GetSubString(beDataRow.Color, 0, 7);
                        string strSize = StringTool.GetSubString(beDataRow.Size, 0, 5);
                        context.Item.Value = keta + KomokuEdit.EditKikakuColorSize(strKikaku, strColor, strSize, beCondition);
                        return;
                    }
                }
                else if (context.Item.Name == "Hikaku1Rank_Mark")
                {
                    // The comparison rank and its mark are joined with two spaces. Both comparison
                    // columns are filled for every report type.
                    context.Item.Value = beDataRow.Hikaku1Rank + "  " + beDataRow.Hikaku1Mark;
                }
                else if (context.Item.Name == "Hikaku2Rank_Mark")
                {
                    context.Item.Value = beDataRow.Hikaku2Rank + "  " + beDataRow.Hikaku2Mark;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// テーブル用のOutputDocument
    /// </summary>
    internal class HP200OutputDocumentTable : HP200OutputDocument
    {
        #region コンストラクタ

        /// <summary>
        /// ビジネスロジックを管理するクラスのコンストラクタです。    
        /// </summary>
        public HP200OutputDocumentTable() { }

        #endregion コンストラクタ

        /// <summary>
        /// 出力行のレベルを決めます
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            // Uses the same row choice as the tabular branch of HP200LayoutEditor.SetRowDigits, so
            // each record's RowType is a row that editor switched on. AnyRowTypes stays empty, so
            // OnAfterRecordOutput inserts nothing and the fit check tests only this one row.
            HP200OutputEntity dataRow = context.Record as HP200OutputEntity;
            List<BEHP200Condition> headers = context.Header as List<BEHP200Condition>;
            BEHP200Condition beCondition = headers[0];

            dataRow.AnyRowTypes.Clear();

            // Unknown ABCType values take the product branch here.
            switch (beCondition.ABCType)
            {
                case ABCType.TokuisakiMei:
                    {
                        dataRow.RowType = "RowDefault";
                        break;
                    }

                case ABCType.BunsekiKubunMei:
                default:
                    {
                        // The flags are tested in a fixed order. With product name 2 and any
                        // detail flag on, the three-line row wins before the two-line checks below
                        // are reached.
                        if (beCondition.IsSyohinMei2)
                        {
                            if (beCondition.IsColor || beCondition.IsKikaku || beCondition.IsSize)
                            {
                                dataRow.RowType = "RowDefault_3Line";
                                break;
                            }
                        }

                        if (beCondition.IsSyohinMei2 && !beCondition.IsColor
                            && !beCondition.IsKikaku && !beCondition.IsSize)
                        {
                            dataRow.RowType = "RowSyohinMei2";
                            break;
                        }
                        if (!beCondition.IsSyohinMei2)
                        {
                            if (beCondition.IsColor || beCondition.IsKikaku || beCondition.IsSize)
                            {
                                dataRow.RowType = "RowKikakuKataban";
                                break;
                            }
                        }

                        // This is reached when product name 2 and all detail flags are off.
                        dataRow.RowType = "RowDefault";
                        break;
                    }
            }
        }

        /// <summary>
        /// 印刷項目ごとの印刷内容を作成し、設定項目に出力方法を設定します。
        /// 先に、行の列数をオーバーライドで上書き、その後に呼びます。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base class has already filled every cell. The branches below override only
            // Kanri_Code_Mei1 and Mei2, and only for product reports.
            base.OnBeginItemPrint(context);

            if (context.Item.OutputClass == OutputClass.Details)
            {
                List<BEHP200Condition> headers = context.Header as List<BEHP200Condition>;
                HP200OutputEntity dataRow = context.Record as HP200OutputEntity;
                BEHP200Condition beCondition = headers[0];

                if (context.Item.Name == "Kanri_Code_Mei1")
                {
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        // In the table layout the product code and name print in the Mei2 cell
                        // instead, so this cell is emptied.
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "Mei2")
                {
                    if (beCondition.ABCType == ABCType.BunsekiKubunMei)
                    {
                        // Mei2 gets the same text and digit limit the base class builds for
                        // Kanri_Code_Mei1. Example: SyohinKeta 13 with IsScd gives keta 16, so
                        // SyohinMeiDisplayDigits 30 allows 46 digits.
                        int keta;
                        string text = "";
                        if (beCondition.IsScd)
                        {
                            keta = beCondition.SysInfo.SyohinKeta + 2 + 1;
                            text = dataRow.JisekiKanriMark
                                + KomokuEdit.EditCode(KomokuID.Bunrui_Cd_03, beCondition.SysInfo
                                , dataRow.Key3Code, dataRow.Key3Mei1);
                        }
                        else
                        {
                            keta = 1;
                            text = dataRow.JisekiKanriMark + dataRow.Key3Mei1;
                        }
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(text, beCondition.SyohinMeiDisplayDigits + keta);
                    }
                }
            }
        }
    }

    #endregion OutputDocument
}
