/*
 * Lays out a sales summary report whose header is a list of BEH4B00Condition, of which only the
 * first entry is read, and whose records are H4B00OutputEntity rows. For form printing,
 * OnBeginPage writes bookmarks when the Denku or the Key1 code changes, and it tracks the last
 * values in two fields that are reset at the start of each document. SetRowType picks layout row
 * names from each record's DataKubun. The common, print and Excel item hooks then fill in field
 * values or cancel fields, depending on the output kind. NeedToNextPage forces page breaks after
 * total rows in non-Excel output, and the Excel caption overrides build the column headings for
 * key columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// Report output for the H4B00 conditions. The bookmark fields make this instance stateful
    /// across the pages of one document, so OnBeginDocument must run before the pages that use
    /// them.
    /// </summary>
    internal class H4B00OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH4B00Condition>
    {
        /// <summary>
        /// Marks that no Denku bookmark has been written yet. The first row compared in
        /// SetBookMarkDenku then gets a bookmark, unless that row's Denku casts to -1.
        /// </summary>
        private const Int16 BookMarkDenku_DefaultValue = -1;
        /// <summary>
        /// Last Key1 code that got a bookmark, with null meaning none so far. A row whose Key1Code
        /// is also null matches it, so that row gets no bookmark.
        /// </summary>
        private string m_BookMarkCode;
        private int m_BookMarkDenku = BookMarkDenku_DefaultValue;

        public H4B00OutputDocumentBase()
        {
        }

        /// <summary>
        /// Clears the bookmark tracking so a new document run does not inherit the last Denku or
        /// Key1 code of an earlier one. Without this, the first group of the new run could miss its
        /// bookmark.
        /// </summary>
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);

            m_BookMarkDenku = BookMarkDenku_DefaultValue;
            m_BookMarkCode = null;
        }

        /// <summary>
        /// Excel output gets a fixed sheet name. Form printing writes bookmarks for the current
        /// record, and the Denku bookmark is set before the Key1 bookmark because a Denku change
        /// clears m_BookMarkCode, which makes the next Key1 bookmark get written under the new
        /// Denku even when the code repeats.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "売上集計表";
            }

            if (context.OutputType == OutputType.FormPrint)
            {
                List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;
                BEH4B00Condition condition = (conditionList == null ? null : conditionList.FirstOrDefault());
                H4B00OutputEntity dataRow = context.Record as H4B00OutputEntity;

                // With no usable header or record (header not a List, list empty, or record of
                // another type), the page gets no bookmarks and the tracking fields stay as they
                // were.
                if (condition == null || dataRow == null)
                {
                    return;
                }

                if (condition.IsDenkuGoto)
                {
                    SetBookMarkDenku(context, dataRow);
                }

                if (condition.Key1 != KomokuID.Empty)
                {
                    SetBookMarkKey1(context, dataRow, condition);
                }
            }
        }

        /// <summary>
        /// Writes a level-1 bookmark only when this row's Denku differs from the last one
        /// bookmarked. It then stores that Denku and resets the Key1 tracking so the first Key1
        /// group under the new Denku is bookmarked again.
        /// </summary>
        private void SetBookMarkDenku(DocumentContext context, H4B00OutputEntity dataRow)
        {
            var denkuLevel = (Int16)1;

            if (m_BookMarkDenku != (int)dataRow.Key0Denku)
            {
                context.SetBookMark(denkuLevel, EditDenku(dataRow.Key0Denku));
                m_BookMarkDenku = (int)dataRow.Key0Denku;
                m_BookMarkCode = null;
            }
        }

        private void SetBookMarkKey1(DocumentContext context, H4B00OutputEntity dataRow, BEH4B00Condition condition)
        {
            // Key1 bookmarks nest one level below Denku when Denku grouping is on. For example,
            // IsDenkuGoto true gives level 2, and false gives level 1.
            var key1Level = (Int16)(condition.IsDenkuGoto ? 2 : 1);

            if (m_BookMarkCode != dataRow.Key1Code)
            {
                // The edited code text is trimmed before it is used as the bookmark caption, so
                // padding from the edit helpers does not show in the bookmark.
                context.SetBookMark(key1Level, EditKey1(condition, dataRow).Trim());
                m_BookMarkCode = dataRow.Key1Code;
            }
        }

        /// <summary>
        /// Maps a Denku to its fixed display label. Any value without a case gives an empty string,
        /// which then becomes an empty bookmark caption or header value.
        /// </summary>
        private String EditDenku(Denku denku)
        {
            switch (denku)
            {
                case Denku.Card:
                    return "カード";
                case Denku.Genshu:
                    return "現収";
                case Denku.Keiyaku:
                    return "契約";
                case Denku.Kake:
                    return "掛売上";
                case Denku.Sonota:
                    return "その他";
                case Denku.Credit:
                    return "ｸﾚｼﾞｯﾄ";
                case Denku.Kari:
                    return "仮納品";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Chooses how the Key1 code and names are formatted by the kind of Key1: department groups
        /// use the department digit count, lot kinds use the lot caption, and every other kind uses
        /// EditCode. The Key1Title header in OnBeginItemCommon repeats this same branching, so keep
        /// the two in step.
        /// </summary>
        private string EditKey1(BEH4B00Condition condition, H4B00OutputEntity dataRow)
        {
            if (condition.Key1 == KomokuID.BumonGroup)
            {
                return KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
            }
            else if (condition.Key1 == KomokuID.Lot || condition.Key1 == KomokuID.LotKubun)
            {
                return KomokuEdit.EditLotCaption(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
            }
            else
            {
                return KomokuEdit.EditCode(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);

            }
        }

        /// <summary>
        /// Sets the detail row layout. Only a Meisai Key3 with at least one optional sub-line flag,
        /// in non-Excel output, gets the one-line base row plus extra rows. Every other case, Excel
        /// included, falls through to RowDefault.
        /// </summary>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;
            H4B00OutputEntity dataRow = context.Record as H4B00OutputEntity;

            // Expects a non-empty List header, because a missing or empty list makes this indexing
            // throw.
            BEH4B00Condition Condition = conditionList[0];

            if (Condition.Key3 == KomokuID.Meisai)
            {
                // Any one of the four flags is enough to enter the multi-row layout, even if its
                // field later turns out empty.
                if (Condition.IsSyohinMei2 || Condition.IsKikaku || Condition.IsColor || Condition.IsSize)
                {
                    if (context.OutputType != OutputType.Excel)
                    {
                        dataRow.RowType = H4B00RowType.RowDefault_1Line;

                        // Adds the second product-name row only when that option is on and this
                        // row actually has a second name.
                        if (Condition.IsSyohinMei2)
                        {
                            if (!String.IsNullOrEmpty(dataRow.SyohinMei2))
                            {
                                dataRow.AnyRowTypes.Add(H4B00RowType.RowSyohinMei2);
                            }
                        }

                        if (Condition.IsKikaku || Condition.IsColor || Condition.IsSize)
                        {
                            // One shared row covers spec, color and size, and it is added if any
                            // enabled one of them has text. For example, IsKikaku on with an empty
                            // KikakuKataban, plus IsColor on with a non-empty Color, still adds
                            // RowKikakuKataban.
                            if ((Condition.IsKikaku && !String.IsNullOrEmpty(dataRow.KikakuKataban))
                                || (Condition.IsColor && !String.IsNullOrEmpty(dataRow.Color))
                                || (Condition.IsSize && !String.IsNullOrEmpty(dataRow.Size)))
                            {
                                dataRow.AnyRowTypes.Add(H4B00RowType.RowKikakuKataban);
                            }
                        }

                        // When every enabled sub-field is empty, a blank row name is added
                        // instead, so AnyRowTypes is never left empty on this path.
                        if (dataRow.AnyRowTypes.Count == 0)
                        {
                            dataRow.AnyRowTypes.Add("RowBlank");
                        }

                        // Returns early so the RowDefault assignment below does not overwrite the
                        // one-line row type.
                        return;
                    }
                }
            }

            dataRow.RowType = H4B00RowType.RowDefault;
        }

        /// <summary>
        /// Clears the extra row list first so a repeated call on the same record does not append
        /// duplicates. DataKubun values without a case leave RowType as it was.
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            H4B00OutputEntity dataRow = context.Record as H4B00OutputEntity;
            dataRow.AnyRowTypes.Clear();

            switch (dataRow.DataKubun)
            {
                case BEH4B00.DataKubunType.SubTotal:
                    dataRow.RowType = H4B00RowType.RowKey2;
                    break;
                case BEH4B00.DataKubunType.Detail:
                case BEH4B00.DataKubunType.BackUp:
                    SetMeisaiRowType(context);
                    break;
                case BEH4B00.DataKubunType.KeyTotal:
                    dataRow.RowType = H4B00RowType.RowKey2Total;
                    break;
                case BEH4B00.DataKubunType.LegendTotal:
                    dataRow.RowType = H4B00RowType.RowKey1Total;
                    break;
                case BEH4B00.DataKubunType.PeriodTotal:
                    dataRow.RowType = H4B00RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// Runs for every item in both output kinds. It fills computed header texts and, for detail
        /// number fields, either sets the digit format or cancels the field based on the row's
        /// master kind and amounts. Items without a name are skipped.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            H4B00OutputEntity dataRow = context.Record as H4B00OutputEntity;

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    if (context.Item.Name == "Denku")
                    {
                        List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;

                        // When Denku grouping is off, the Denku header item keeps whatever value
                        // it already had.
                        if ((conditionList[0]).IsDenkuGoto)
                        {
                            context.Item.Value = EditDenku(dataRow.Key0Denku);
                        }
                    }
                    else if (context.Item.Name == "Key1Title")
                    {
                        List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;

                        if ((conditionList[0]).Key1 != KomokuID.Empty)
                        {
                            // The Key1 title is the system name for the Key1 kind, with trailing
                            // spaces removed before its width is measured.
                            string Key1Title = (conditionList[0].SysInfo.GetName((conditionList[0]).Key1, true)).TrimEnd();
                            // The title is padded with spaces to a width of 10 as measured by
                            // StringTool.GetStringLength, so the colons line up. For example, a
                            // title of width 4 gets 6 spaces. A title wider than 10 gets no
                            // spaces.
                            string SpaceCount = new String(' ', Math.Max(0, 10 - StringTool.GetStringLength(Key1Title)));
                            // Uses the same branching as EditKey1, but the result is not trimmed
                            // here.
                            string Key1Code = "";
                            if (conditionList[0].Key1 == KomokuID.BumonGroup)   // 部門グループ
                            {
                                Key1Code = KomokuEdit.EditFormBumonGroupCode(conditionList[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                            }
                            else if (conditionList[0].Key1 == KomokuID.Lot || conditionList[0].Key1 == KomokuID.LotKubun)
                            {
                                Key1Code = KomokuEdit.EditLotCaption(conditionList[0].Key1, conditionList[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
                            }
                            else
                            {
                                Key1Code = KomokuEdit.EditCode(conditionList[0].Key1, conditionList[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                            }

                            // Produces the title, the padding, a full-width colon and the edited
                            // code, for example a title of width 6 followed by 4 spaces, the colon
                            // and the code.
                            context.Item.Value = (Key1Title + SpaceCount + "：" + Key1Code);
                        }
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;
                        // Only InKomiFlg.SotoInkomi picks the first tax label, and every other
                        // value picks the second. The label is followed by the calculation date
                        // range edited with the era setting.
                        String TangoTitle = (conditionList[0].InKomiFlg == InKomiFlg.SotoInkomi) ? "税込" : "税抜";
                        context.Item.Value = ("【金額：" + TangoTitle + "】 " + KomokuEdit.EditDateFromTo(conditionList[0].SysInfo.Nengo, conditionList[0].CalcDateFrom, conditionList[0].CalcDateTo));
                    }
                    else if (context.Item.Name == "Key3Title")
                    {
                        List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;
                        // The Key3 heading is the system name for the Key3 kind, with trailing
                        // spaces removed.
                        context.Item.Value = (conditionList[0].SysInfo.GetName(conditionList[0].Key3, true)).TrimEnd();
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;

                    if (context.Item.Name == "Key2Title")
                    {
                        if (conditionList[0].Key2 != KomokuID.Empty)
                        {
                            string Key2Code = "";
                            if (conditionList[0].Key2 == KomokuID.BumonGroup)   // 部門グループ
                            {
                                Key2Code = KomokuEdit.EditFormBumonGroupCode(conditionList[0].SysInfo.BumonKeta, dataRow.Key2Code, dataRow.Key2Mei1);
                            }
                            else if (conditionList[0].Key2 == KomokuID.Lot || conditionList[0].Key2 == KomokuID.LotKubun)
                            {
                                // For a lot Key2, the lot caption is used only when Key1 is
                                // neither Meisai nor a lot key. Otherwise the plain code edit is
                                // used.
                                if (conditionList[0].Key1 != KomokuID.Meisai && !conditionList[0].Key1ContainsLotKey)
                                {
                                    Key2Code = KomokuEdit.EditLotCaption(conditionList[0].Key2, conditionList[0].SysInfo, dataRow.Key2Code, dataRow.Key2Mei1);
                                }
                                else
                                {
                                    Key2Code = KomokuEdit.EditCode(conditionList[0].Key2, conditionList[0].SysInfo, dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2);
                                }
                            }
                            else
                            {
                                Key2Code = KomokuEdit.EditCode(conditionList[0].Key2, conditionList[0].SysInfo, dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2);
                            }
                            // The edited Key2 text is shown after a fixed leading mark. When Key2
                            // is Empty, the item keeps its own value.
                            context.Item.Value = ("■" + Key2Code);
                        }
                    }

                    // The four quantity fields are shown with the row's maximum quantity digits
                    // when KanrigaiFlag is 1 or the master kind is Nothing or SyohinBunrui. Any
                    // other master kind cancels them.
                    if (context.Item.Name == "Syukasu"
                        || context.Item.Name == "Henpinsu"
                        || context.Item.Name == "JunUriagesu"
                        || context.Item.Name == "KariNohinsu")
                    {
                        if (dataRow.KanrigaiFlag == 1)
                        {
                            SetDigitFormat(context, dataRow.MaxSuryoKeta);
                        }
                        else if (dataRow.MasterKubun == MasterType.Nothing
                                 || dataRow.MasterKubun == MasterType.SyohinBunrui)
                        {
                            SetDigitFormat(context, dataRow.MaxSuryoKeta);
                        }
                        else
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "HeikinBaika")
                    {
                        // The average price is cancelled when the three counts sum to zero. For
                        // example, Syukasu 3, Henpinsu -3 and TorihikisakiKaisu 0 give 0, so
                        // nothing prints. Otherwise it uses the row's maximum unit-price digits.
                        if (dataRow.Syukasu + dataRow.Henpinsu + dataRow.TorihikisakiKaisu == 0)
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            SetDigitFormat(context, dataRow.MaxTankaKeta);
                        }
                    }
                    else if (context.Item.Name == "Genka")
                    {
                        // Cost is kept for Nothing, SyohinBunrui and TorihikisakiMaster, or when
                        // KanrigaiFlag is 1, and cancelled for every other master kind.
                        if (dataRow.MasterKubun != MasterType.Nothing
                            && dataRow.MasterKubun != MasterType.SyohinBunrui
                            && dataRow.MasterKubun != MasterType.TorihikisakiMaster
                            && dataRow.KanrigaiFlag != 1)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Ararieki")
                    {
                        // Gross profit follows the same rule as cost but also allows YusyouSyurui.
                        if (dataRow.MasterKubun != MasterType.Nothing
                            && dataRow.MasterKubun != MasterType.SyohinBunrui
                            && dataRow.MasterKubun != MasterType.YusyouSyurui
                            && dataRow.MasterKubun != MasterType.TorihikisakiMaster
                            && dataRow.KanrigaiFlag != 1)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "RiekiRitsu")
                    {
                        // The profit rate is cancelled in three cases, checked in this order: a
                        // zero pre-tax amount; a negative amount with a positive profit (for
                        // example, ZeinukiKingaku -1000 with Ararieki 200); or a master kind
                        // outside Nothing, TorihikisakiMaster and SyohinBunrui when KanrigaiFlag
                        // is not 1.
                        if (dataRow.ZeinukiKingaku == decimal.Zero)
                        {
                            context.Item.Cancel = true;
                        }
                        else if (dataRow.ZeinukiKingaku < decimal.Zero && dataRow.Ararieki > decimal.Zero)
                        {
                            context.Item.Cancel = true;
                        }
                        else if (dataRow.MasterKubun != MasterType.Nothing
                            && dataRow.MasterKubun != MasterType.TorihikisakiMaster
                            && dataRow.MasterKubun != MasterType.SyohinBunrui
                            && dataRow.KanrigaiFlag != 1)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Print-only texts for the detail sub-rows added by SetMeisaiRowType.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Detail)   // Print 形式
                {
                    List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;
                    H4B00OutputEntity dataRow = context.Record as H4B00OutputEntity;

                    if (context.Item.Name == "SyohinMei2")   // 商品マスター名２
                    {
                        // When IsScd is on, the text is pushed right by the product-code digit
                        // count plus two spaces. For example, SyohinKeta 6 gives 8 spaces. When
                        // IsScd is off, no offset is added.
                        string spaceCount = (conditionList[0].IsScd ? "".PadLeft((conditionList[0].SysInfo.SyohinKeta) + 2) : "");
                        context.Item.Value = (spaceCount + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, conditionList[0].SyohinMei2DisplayDigits));
                    }
                    else if (context.Item.Name == "Kikaku_Color_Size")   // 規格型番・カラー・サイズ
                    {
                        string spaceCount = (conditionList[0].IsScd ? "".PadLeft((conditionList[0].SysInfo.SyohinKeta) + 2) : "");
                        // The spec text is first limited by its display-digit setting, and then
                        // combined with color and size by EditKikakuColorSize using the condition.
                        context.Item.Value = (spaceCount + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, conditionList[0].KikakuKatabanDisplayDigits), dataRow.Color, dataRow.Size, conditionList[0]));
                    }
                }
            }
        }

        /// <summary>
        /// Excel-only values for detail columns. The branches form one else-if chain, so only the
        /// first matching name-and-key test applies. For example, Key1Code with a lot Key1 writes
        /// SyohinCode, and the tax-rate branches at the end are reached only when no earlier test
        /// matched.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // Excel 形式
                if (context.Item.OutputClass != OutputClass.Header)
                {
                    if (context.Item.OutputClass == OutputClass.Detail)
                    {
                        List<BEH4B00Condition> conditionList = context.Header as List<BEH4B00Condition>;
                        H4B00OutputEntity dataRow = context.Record as H4B00OutputEntity;

                        if (context.Item.Name == "Key0Denku")
                        {
                            if (conditionList[0].IsDenkuGoto)
                            {
                                // Excel gets the Denku as its integer value rather than the label,
                                // and only when Denku grouping is on.
                                context.Item.Value = (int)dataRow.Key0Denku;
                            }
                        }
                        else if (context.Item.Name == "DataKubun")
                        {
                            context.Item.Value = (int)dataRow.DataKubun;
                        }
                        else if (context.Item.Name == "Key1Code" && conditionList[0].Key1ContainsLotKey)
                        {
                            context.Item.Value = dataRow.SyohinCode;
                        }
                        else if (context.Item.Name == "Key1Mei1" && conditionList[0].Key1ContainsLotKey)
                        {
                            context.Item.Value = dataRow.Key1Mei1;
                        }
                        else if (context.Item.Name == "Key1Mei2" && conditionList[0].Key1 == KomokuID.LotKubun)
                        {
                            // For a LotKubun key, the code is the product part of SyohinKeta
                            // characters plus one more character, followed by the lot part. For
                            // example, SyohinKeta 6 and a 10-character code give the last 3
                            // characters. A length of exactly SyohinKeta + 1 gives an empty
                            // string, and a shorter code also gives empty.
                            if (dataRow.Key1Code.Length > conditionList[0].SysInfo.SyohinKeta)
                            {
                                context.Item.Value = dataRow.Key1Code.Substring(conditionList[0].SysInfo.SyohinKeta + 1);
                            }
                            else
                            {
                                context.Item.Value = String.Empty;
                            }
                        }
                        else if (context.Item.Name == "Key1Mei2" && conditionList[0].Key1 == KomokuID.Lot)
                        {
                            // An empty lot date gives an empty cell. Otherwise the date is written
                            // as its integer value.
                            if (dataRow.LotLimit == IntDate.Empty)
                            {
                                context.Item.Value = String.Empty;
                            }
                            else
                            {
                                context.Item.Value = (int)dataRow.LotLimit;
                            }
                        }
                        else if (context.Item.Name == "Key2Code" && conditionList[0].Key2ContainsLotKey)
                        {
                            context.Item.Value = dataRow.SyohinCode;
                        }
                        else if (context.Item.Name == "Key2Mei1" && conditionList[0].Key2ContainsLotKey)
                        {
                            // When Key1 is Meisai or a lot key, the product name sits in Key1Mei1,
                            // so that name is used for Key2 as well.
                            if (conditionList[0].Key1 == KomokuID.Meisai || conditionList[0].Key1ContainsLotKey)
                            {
                                context.Item.Value = dataRow.Key1Mei1;
                            }
                            else
                            {
                                context.Item.Value = dataRow.Key2Mei1;
                            }
                        }
                        else if (context.Item.Name == "Key2Mei2" && conditionList[0].Key2 == KomokuID.LotKubun)
                        {
                            // If an outer key is Meisai or a lot key, the whole Key2Code is
                            // written. Otherwise only the part after the product digits and one
                            // extra character is written, as for Key1.
                            if (conditionList[0].Key1 == KomokuID.Meisai || conditionList[0].Key1ContainsLotKey)
                            {
                                context.Item.Value = dataRow.Key2Code;
                            }
                            else if (dataRow.Key2Code.Length > conditionList[0].SysInfo.SyohinKeta)
                            {
                                context.Item.Value = dataRow.Key2Code.Substring(conditionList[0].SysInfo.SyohinKeta + 1);
                            }
                            else
                            {
                                context.Item.Value = String.Empty;
                            }
                        }
                        else if (context.Item.Name == "Key2Mei2" && conditionList[0].Key2 == KomokuID.Lot)
                        {
                            if (dataRow.LotLimit == IntDate.Empty)
                            {
                                context.Item.Value = String.Empty;
                            }
                            else
                            {
                                context.Item.Value = (int)dataRow.LotLimit;
                            }
                        }
                        else if (context.Item.Name == "Key3Code" && conditionList[0].Key3ContainsLotKey)
                        {
                            context.Item.Value = dataRow.SyohinCode;
                        }
                        else if (context.Item.Name == "Key3Mei1" && conditionList[0].Key3ContainsLotKey)
                        {
                            // Takes the product name from the outermost key that is Meisai or a
                            // lot key, checking Key1 before Key2, and falls back to Key3's own
                            // name.
                            if (conditionList[0].Key1 == KomokuID.Meisai || conditionList[0].Key1ContainsLotKey)
                            {
                                context.Item.Value = dataRow.Key1Mei1;
                            }
                            else if (conditionList[0].Key2 == KomokuID.Meisai || conditionList[0].Key2ContainsLotKey)
                            {
                                context.Item.Value = dataRow.Key2Mei1;
                            }
                            else
                            {
                                context.Item.Value = dataRow.Key3Mei1;
                            }
                        }
                        else if (context.Item.Name == "Key3Mei2" && conditionList[0].Key3 == KomokuID.LotKubun)
                        {
                            // If either outer key is Meisai or a lot key, the full Key3Code is
                            // written. Otherwise the lot part is cut out as for Key1.
                            if (conditionList[0].Key1 == KomokuID.Meisai
                                || conditionList[0].Key2 == KomokuID.Meisai
                                || conditionList[0].Key1ContainsLotKey
                                || conditionList[0].Key2ContainsLotKey)
                            {
                                context.Item.Value = dataRow.Key3Code;
                            }
                            else if (dataRow.Key3Code.Length > conditionList[0].SysInfo.SyohinKeta)
                            {
                                context.Item.Value = dataRow.Key3Code.Substring(conditionList[0].SysInfo.SyohinKeta + 1);
                            }
                            else
                            {
                                context.Item.Value = String.Empty;
                            }
                        }
                        else if (context.Item.Name == "Key3Mei2" && conditionList[0].Key3 == KomokuID.Lot)
                        {
                            if (dataRow.LotLimit == IntDate.Empty)
                            {
                                context.Item.Value = String.Empty;
                            }
                            else
                            {
                                context.Item.Value = (int)dataRow.LotLimit;
                            }
                        }
                        else if (context.Item.Name == "Key1Code" && conditionList[0].Key1 == KomokuID.SyohinZeiritsu)
                        {
                            // Tax-rate keys write their code through AdjustZeiritsuText, with the
                            // last argument set to true.
                            context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key1Code, conditionList[0].SysInfo, true);
                        }
                        else if (context.Item.Name == "Key2Code" && conditionList[0].Key2 == KomokuID.SyohinZeiritsu)
                        {
                            context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key2Code, conditionList[0].SysInfo, true);
                        }
                        else if (context.Item.Name == "Key3Code" && conditionList[0].Key3 == KomokuID.SyohinZeiritsu)
                        {
                            context.Item.Value = KomokuEdit.AdjustZeiritsuText(dataRow.Key3Code, conditionList[0].SysInfo, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Excel output never breaks pages. In print output, a page break follows a LegendTotal row
        /// unless the next row is a PeriodTotal, which keeps the two together. A page break also
        /// follows every PeriodTotal row. The last record (no next row) never forces a break.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            H4B00OutputEntity currentRow = context.Record as H4B00OutputEntity;
            H4B00OutputEntity nextRow = context.PeekNextRecord() as H4B00OutputEntity;

            if (currentRow != null && nextRow != null)
            {
                if (currentRow.DataKubun == BEH4B00.DataKubunType.LegendTotal && nextRow.DataKubun != BEH4B00.DataKubunType.PeriodTotal)
                {
                    return true;
                }
                else if (currentRow.DataKubun == BEH4B00.DataKubunType.PeriodTotal)
                {
                    return true;
                }
            }

            return false;
        }

        #region Excel出力時のキー項目名編集

        /// <summary>
        /// Builds the Excel heading for a key's code column from the category name. Denpyou uses a
        /// fixed date heading, the listed text-like kinds use the bare category name, lot kinds use
        /// a product-code heading, and every other kind adds a code suffix. For example, a category
        /// "X" gives "Xコード".
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string bunrui = String.Empty;
            string caption = String.Empty;

            if (key == KomokuID.BumonGroup)
            {
                bunrui = "部門グループ";
            }
            else
            {
                // Only BumonGroup uses a fixed category name. Every other key takes its name from
                // EditBunruiId, with trailing spaces removed.
                bunrui = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            }

            switch (key)
            {
                case KomokuID.Denpyou:
                    caption = "売上日";
                    break;
                case KomokuID.Tekiyou1:
                case KomokuID.Tekiyou:
                case KomokuID.HyojiKubun2:
                case KomokuID.HyojiKubun3:
                case KomokuID.HyojiKubun4:
                case KomokuID.HyojiKubun6:
                case KomokuID.ChuryoKubun:
                case KomokuID.SyohinZeiritsu:
                    caption = bunrui;
                    break;
                case KomokuID.Lot:
                case KomokuID.LotKubun:
                    caption = "商品コード";
                    break;
                default:
                    caption = bunrui + "コード";
                    break;
            }

            return caption;
        }

        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string bunrui = String.Empty;
            String name = String.Empty;

            // Tekiyou and BumonGroup get fixed category names, and the rest use the system name
            // for the key.
            if (key == KomokuID.Tekiyou)
            {
                bunrui = "摘要";
            }
            else if(key  == KomokuID.BumonGroup)
            {
                bunrui = "部門グループ";
            }
            else
            {
                bunrui = sysInfo.GetName(key, false);
            }

            // The listed kinds get no name heading, and Tekiyou is not among them (only Tekiyou1
            // is), so Tekiyou falls to the default and gets its fixed name plus the name suffix.
            // Tantou and HakoTekiyo get a numbered name-1 suffix instead.
            switch (key)
            {
                case KomokuID.Tekiyou1:
                case KomokuID.HyojiKubun2:
                case KomokuID.HyojiKubun3:
                case KomokuID.HyojiKubun4:
                case KomokuID.HyojiKubun6:
                case KomokuID.Denpyou:
                case KomokuID.ChuryoKubun:
                    name = "";
                    break;
                case KomokuID.SyohinZeiritsu:
                    name = "軽減税率マーク";
                    break;
                case KomokuID.Tantou:
                case KomokuID.HakoTekiyo:         // 箱摘要
                    name = bunrui + "名１";
                    break;
                case KomokuID.LotKubun:
                case KomokuID.Lot:
                    name = "商品名";
                    break;
                default:
                    name = bunrui + "名";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Lot kinds get the bare category name because their second name column holds the lot part
        /// or lot date written in OnBeginItemExcel. Every other kind gets a name-2 suffix.
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.LotKubun || key == KomokuID.Lot)
            {
                return KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            }
            else
            {
                return KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd() + "名２";
            }
        }
        #endregion

        /// <summary>
        /// True only when the second product name is on, at least one of spec, color or size is on,
        /// and Key3 is Meisai.
        /// </summary>
        protected bool Has3LineRow(BEH4B00Condition condition)
        {
            if (condition.IsSyohinMei2)
            {
                if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                {
                    return (condition.Key3 == KomokuID.Meisai);
                }
            }
            return false;
        }

        /// <summary>
        /// Layout row names assigned to RowType and AnyRowTypes. Each value is the same text as its
        /// constant name.
        /// </summary>
        protected static class H4B00RowType
        {
            public const string RowKey2 = "RowKey2";
            public const string RowKey2_3Line = "RowKey2_3Line";
            public const string RowDefault = "RowDefault";
            public const string RowDefault2 = "RowDefault2";
            public const string RowDefault_1Line = "RowDefault_1Line";
            public const string RowSyohinMei2 = "RowSyohinMei2";
            public const string RowKikakuKataban = "RowKikakuKataban";
            public const string RowDefault_3Line = "RowDefault_3Line";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
            public const string RowLine = "RowLine";
        }
    }
}
