/*
 * Lays out a sales matrix report for print and Excel output. The base framework drives it, one
 * record at a time. For each record, SetRowType picks a row type from the data kind and lists any
 * extra measure rows (quantity, sales, gross profit, margin, item detail). OnAfterRecordOutput
 * then inserts a clone of the record for each extra row. The item hooks fill each cell. Print
 * header captions come from ColumnList, shifted by the current column block. NeedToNextPage breaks
 * pages and steps through the visible blocks in SubPageVisibles, which drives the "main-sub" page
 * label and the per-page bookmarks. OnBeginDocument resets this shared paging and bookmark state
 * before each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.Common;

using BEPelrinixConditionBase = TORMETO.Pelrinix.BusinessEntity.BEPelrinixConditionBase;

using GyoKubunType = TORMETO.Pelrinix.BusinessEntity.BEH4D00.GyoKubunType;
using DataKubunType = TORMETO.Pelrinix.BusinessEntity.BEH4D00.DataKubunType;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// 売上行列表の出力処理のベースクラスです。
    /// </summary>
    internal class H4D00OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH4D00Condition>
    {
        //画面上に表示するページ数（コード表内のページ数）
        private int m_MainPage;
        //列情報のリスト
        public List<ColumnInfo> ColumnList { get; set; }
        //実コード表のページ数
        private int m_SubPage = 1;
        //現在の非表示のページ
        public List<bool> SubPageVisibles { get; set; }
        //現在のサブページindex
        private int m_CurrentSubPageIndex;

        //データ伝区のブックマークの初期値
        private const short BookMarkDenku_DefaultValue = -1;
        /// <summary>
        /// Holds the last data slip kind that got a bookmark, as an int. It starts at -1, so the
        /// first print page gets a slip bookmark unless its Key0Denku casts to -1.
        /// </summary>
        private int m_BookMarkDenku = BookMarkDenku_DefaultValue;
        //一行ごとのブックマークの初期値
        private string m_BookMarkCode;

        /// <summary>
        /// H4D00OutputDocumentBaseの新しいインスタンスを初期化します。
        /// </summary>
        public H4D00OutputDocumentBase()
        {

        }

        /// <summary>
        /// 帳票開始時の処理を行います。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void OnBeginDocument(DocumentContext context)
        {
            // The base setup runs first, then the paging and bookmark state is cleared. Without
            // this, a second run on the same instance would continue page numbers, the column
            // block and bookmark comparisons from the previous run.
            base.OnBeginDocument(context);
            // The column block index starts at 0 and the sub-page label at 1. The first page of a
            // run therefore prints as "1-1ページ" once OnBeginPage has incremented m_MainPage.
            m_CurrentSubPageIndex = 0;
            m_MainPage = 0;
            m_SubPage = 1;
            m_BookMarkDenku = BookMarkDenku_DefaultValue;
            m_BookMarkCode = null;
        }

        /// <summary>
        /// 明細行の行タイプを設定します。行タイプはドキュメントに関係しているので、
        /// サブクラスでオーバーライドして定義を行います。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            // The default only sets a row type for Excel. For print, RowType keeps whatever value
            // the record already carries, unless a subclass overrides this method.
            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;
            if (context.OutputType == OutputType.Excel)
            {
                eRow.RowType = "RowDefault";
            }
        }

        /// <summary>
        /// 見出し行の行タイプを設定します。行タイプはドキュメントに関係しているので、
        /// サブクラスでオーバーライドして定義を行います。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void SetRowType(DocumentContext context)
        {
            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

            // The extra-row lists are cleared on every call. Rows from an earlier pass over the
            // same record are then not inserted twice by OnAfterRecordOutput.
            eRow.AnyRowTypes.Clear();
            eRow.AnyGyoTypes.Clear();

            // GyoKubun starts as None so that the first SetAnyRowType call claims the record
            // itself, and only later calls create extra rows.
            eRow.GyoKubun = GyoKubunType.None;
            // Data kinds not listed here leave RowType unchanged. Both detail kinds share the
            // subclass hook, while the two total kinds get fixed total row types.
            switch (eRow.DataKubun)
            {
                case DataKubunType.HonbuRen:
                case DataKubunType.HonbuKishu:
                    SetMeisaiRowType(context);
                    break;
                case DataKubunType.GokeiChushu:
                    eRow.RowType = "RowKey1Total";
                    break;
                case DataKubunType.GokeiKishu:
                    eRow.RowType = "RowKikanTotal";
                    break;
            }

            // This must run after RowType is set, because SetAnyRowType copies the current RowType
            // into each extra row.
            SetAnyRowTypes(context);
            
        }

        /// <summary>
        /// その他の行を設定します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected virtual void SetAnyRowTypes(DocumentContext context)
        {
            // The condition list is read without a null or empty check, so a header with at least
            // one condition is required here.
            BEH4D00Condition condition = (context.Header as List<BEH4D00Condition>)[0];
            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

            //数量行が存在する
            if (eRow.HasSuryoGyo)
                SetAnyRowType(context, GyoKubunType.ZenNendou);

            //売上行が存在する
            if (eRow.HasUriageGyo)
                SetAnyRowType(context, GyoKubunType.ZenUriage);

            //粗利益行が存在する
            if (eRow.HasArariekiGyo)
                SetAnyRowType(context, GyoKubunType.ZenArarieki);

            //利益率行が存在する
            if (eRow.HasRiekiRitsuGyo)
                SetAnyRowType(context, GyoKubunType.ZenRiekiritsu);

            //基幹行の場合、要素コードが品目且つ品名２／規格／色／サイズの設定がされている場合
            if (eRow.DataKubun == DataKubunType.HonbuRen && condition.Key2 == KomokuID.Syohin && context.OutputType != OutputType.Excel)
            {

                // The item-detail row only applies to linked detail rows keyed by item in
                // non-Excel output. It is needed when a second item name is on and present, or
                // when any of spec, colour or size is on and filled.
                bool bKikaku = HasKikakuRow(condition, eRow);
                bool bSyohinMei2 = HasSyohinMei2Row(condition, eRow.SyohinMei2);
                //粗利益及び率＋その他はその他行のみ
                if ((eRow.AnyGyoTypes.Count == 0) && (bSyohinMei2 || bKikaku))
                {
                    // This branch runs only when no extra measure row was added. With no measure
                    // flag, the record itself keeps GyoKubun None and nothing is inserted. With
                    // exactly one flag, the record keeps that measure, AnyGyoTypes becomes [None,
                    // None] and AnyRowTypes gets one entry, so one clone with GyoKubun None is
                    // inserted.
                    eRow.AnyGyoTypes.Add(GyoKubunType.None);
                    SetAnyRowType(context, GyoKubunType.None);
                }
            }
        }

        /// <summary>
        /// 各行タイプを設定します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        /// <param name="gyoKubun">行区分</param>
        protected virtual void SetAnyRowType(DocumentContext context, GyoKubunType gyoKubun)
        {
            // The first requested measure is written onto the record itself; each later one is
            // queued as an extra row. Example: quantity and sales both on gives the record
            // GyoKubun ZenNendou, plus one queued ZenUriage row with the same RowType.
            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

            if (eRow.GyoKubun == GyoKubunType.None)
            {
                //行区分
                eRow.GyoKubun = gyoKubun;

                return;
            }

            // The two lists grow in pairs here, and OnAfterRecordOutput reads them by the same
            // index.
            eRow.AnyGyoTypes.Add(gyoKubun);
            eRow.AnyRowTypes.Add(eRow.RowType);
          
        }

        /// <summary>
        /// ページ開始時の処理を行います。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The main page counter counts pages within the current column block. NeedToNextPage
            // resets it to 0 when moving to the next block.
            m_MainPage++;
            // Bookmarks are only set for print output. Because they are set at page start, a
            // bookmark marks the first page on which a new slip kind or a new first-key code
            // appears.
            if (context.OutputType == OutputType.Print)
            {
                List<BEH4D00Condition> lstCondition = context.Header as List<BEH4D00Condition>;
                BEH4D00Condition condition = lstCondition?.FirstOrDefault();

                H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

                // A missing condition or a record of another type skips the bookmarks for this
                // page, with no error.
                if (condition == null || eRow == null)
                    return;

                // Slip-kind bookmarks come first. A change of slip kind clears m_BookMarkCode, so
                // the first-key bookmark on the same page is always set as well.
                if (condition.IsDenkuGoto)
                    SetBookMarkDenku(context, eRow);
                if (condition.Key1 != KomokuID.NoChecked)
                    SetBookMarkKey1(context, eRow, condition);
            }
            else if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "売上行列表";
            }
        }

        /// <summary>
        /// データ伝区ごとのブックマークを設定します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        /// <param name="dataRow">データ行</param>
        private void SetBookMarkDenku(DocumentContext context, H4D00OutputEntity dataRow)
        {
            // Slip-kind bookmarks always sit at level 1.
            short mark = 1;
            // A bookmark is set only when the slip kind differs from the last bookmarked one, so
            // consecutive pages of the same kind share one bookmark.
            if (m_BookMarkDenku != (int)dataRow.Key0Denku)
            {
                context.SetBookMark(mark, EditDenku(dataRow.Key0Denku));
                m_BookMarkDenku = (int)dataRow.Key0Denku;
                //現在のコードをnullにして、次の行が同じ操作であっても、強制的に表示する。
                m_BookMarkCode = null;
            }
        }

        /// <summary>
        /// 集計項目ごとのブックマークを設定します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        /// <param name="dataRow">データ行</param>
        /// <param name="condition">検索条件</param>
        private void SetBookMarkKey1(DocumentContext context, H4D00OutputEntity dataRow, BEH4D00Condition condition)
        {
            // The first-key bookmark nests under the slip-kind bookmark (level 2) when slip
            // grouping is on, and is top-level otherwise.
            short mark = condition.IsDenkuGoto? (short)2: (short)1;
            // The code is compared with a plain string comparison. A row whose BookMarkCode is
            // null while m_BookMarkCode is also null gets no bookmark.
            if(m_BookMarkCode != dataRow.BookMarkCode)
            {
                context.SetBookMark(mark, EditKey1(condition, dataRow).Trim());
                m_BookMarkCode = dataRow.BookMarkCode;
            }
        }

        /// <summary>
        /// データ伝区を文字列に変換します。
        /// </summary>
        /// <param name="denku">データ伝区</param>
        /// <returns>データ伝区文字列</returns>
        private string EditDenku(Denku denku)
        {
            // Maps each known slip kind to its display label. Any other value yields an empty
            // string, which both the bookmark text and the Denku cell then show.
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
                case Denku.Other:
                    return "その他";
                case Denku.Credit:
                    return "ｸﾚｼﾞｯﾄ";
                case Denku.Karinou:
                    return "仮納品";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// ブックマークを指定する集計項目を文字列に変換します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <param name="dataRow">データ行</param>
        /// <returns>文字列</returns>
        private string EditKey1(BEH4D00Condition condition, H4D00OutputEntity dataRow)
        {
            // Department groups use their own formatter with the department code width. Every
            // other key uses the generic code formatter with code, name 1 and name 2. The caller
            // trims the result.
            if (condition.Key1 == KomokuID.BumonGroup)
            {
                return KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta,
                                                             dataRow.BookMarkCode, dataRow.BookMarkMei1);
            }
            else
            {
                return KomokuEdit.EditCode(condition.Key1, condition.SysInfo,
                                                    dataRow.BookMarkCode, dataRow.BookMarkMei1, dataRow.BookMarkMei2);
            }
        }

        /// <summary>
        /// 明細行を出力後の処理を行います。ここでは次に出力する他の集計項目の配列を
        /// 現在の位置に挿入しています。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Runs after each record is written. It relies on SetRowType having filled AnyRowTypes
            // and AnyGyoTypes for this record.
            H4D00OutputEntity dataRow = context.Record as H4D00OutputEntity;

            // The loop count comes from AnyRowTypes. A longer AnyGyoTypes list, as in the
            // item-detail case, leaves its trailing entries unused.
            for (int i = 0; i < dataRow.AnyRowTypes.Count; i++)
            {
                // Each extra row is a copy of the record with its own row type and measure. The
                // copy is built through the entity's copy constructor, and the base class inserts
                // it at the current position.
                H4D00OutputEntity cloneDataRow = new H4D00OutputEntity(dataRow);
                cloneDataRow.RowType = dataRow.AnyRowTypes[i];
                cloneDataRow.GyoKubun = dataRow.AnyGyoTypes[i];
                base.InsertRow(cloneDataRow);
            }

        }

        /// <summary>
        /// 全ての出力形式に共通するプロパティを設定します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // First() throws on an empty list, so a non-empty condition list is required for every
            // item.
            base.OnBeginItemCommon(context);

            List<BEH4D00Condition> lstCondition = context.Header as List<BEH4D00Condition>;
            // The condition is fetched for each item; only the first entry is used.
            BEH4D00Condition condition = lstCondition.First();

            if (context.Item.OutputClass == OutputClass.Text)
            {
                #region 共通の文字列（品目等の要素が文字列になる場合は別途、その他処理へ）※
                if (context.Item.Name == "Denku")
                {
                    #region 共通の文字列／データ伝区
                    // Without slip grouping the Denku item's value is left as the layout supplies
                    // it.
                    if (condition.IsDenkuGoto)
                    {
                        H4D00OutputEntity hRow = context.Record as H4D00OutputEntity;
                        context.Item.Value = EditDenku(hRow.Key0Denku);
                    }
                    #endregion
                }
                else if (context.Item.Name == "Key2Caption")
                {
                    #region 共通の文字列／第２集計項目
                    // The caption for the second key is its system-defined name with trailing
                    // blanks removed.
                    context.Item.Value = condition.SysInfo.GetName(condition.Key2, true).TrimEnd();
                    #endregion
                }
                #endregion
            }
            else if (context.Item.OutputClass == OutputClass.Detail)
            {
                #region 切り替え文字列
                if (context.Item.Name == "Key1Kei")
                {
                    #region 切り替え文字列／第１集計項目
                    // Detail items named Key1Kei show the classification label of the first key,
                    // which is the same label used in the print title.
                    context.Item.Value = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                    #endregion
                }
                #endregion
            }
        }

        /// <summary>
        /// プリンター出力をする場合の共通プロパティを処理します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            List<BEH4D00Condition> lstCondition = context.Header as List<BEH4D00Condition>;
            // The record is taken with an as-cast and used without a null check, so every item
            // call needs an H4D00OutputEntity record.
            BEH4D00Condition condition = lstCondition.First();
            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

            if (context.Item.OutputClass == OutputClass.Text)
            {
                if (context.Item.Name == "Key1Title")
                {
                    #region タイトル制御部／第１集計項目
                    // The title reads "<first-key label>：<code and name>", using the record's Key1
                    // fields rather than its bookmark fields.
                    string bunruiId = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                    if (condition.Key1 == KomokuID.BumonGroup)
                    {
                        context.Item.Value = bunruiId + "：" + KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, eRow.Key1Code, eRow.Key1Mei1);
                    }
                    else
                    {
                        context.Item.Value = bunruiId + "：" + KomokuEdit.EditCode(condition.Key1, condition.SysInfo, eRow.Key1Code, eRow.Key1Mei1);
                    }                    
                    #endregion
                }
                else if (context.Item.Name == "TitleOther")
                {
                    #region タイトル制御部／その他
                    // Builds the legend, then the amount unit block, then the date range. Example:
                    // quantity on with an item key, gross-profit user with gross profit on, sales
                    // on, tax included, thousands unit. That gives "):数量  >:粗利益/利益率    【金額：千円 税込】
                    // " followed by the date range.
                    string freeString1 = String.Empty;

                    // The quantity legend appears only when item is the second or third key and
                    // quantity output is on.
                    if (condition.CheckSyohin(condition.Key2) || condition.CheckSyohin(condition.Key3))
                    {
                        if (condition.IsSuryo)
                            freeString1 += "):数量 ";
                    }
                    // The gross-profit legend requires both the user's gross-profit permission and
                    // gross profit or margin output.
                    if (condition.SysInfo.IsArariekiUser)
                    {
                        if (condition.IsArarieki || condition.IsRiekiRitsu)
                            freeString1 += " >:粗利益/利益率 ";
                    }

                    string freeString2 = string.Empty;
                    // The amount block appears when sales is on, or when a gross-profit user has
                    // gross profit on. The tax note is added only when sales is on, so
                    // gross-profit-only output shows "【金額：千円】" with no tax word.
                    if (condition.IsUriage || (condition.SysInfo.IsArariekiUser && condition.IsArarieki))
                    {
                        string kazei = string.Empty;
                        if(condition.IsUriage)
                        {
                            kazei = (condition.InKomiFlg == InKomiFlg.Komi)? " 税込": " 税抜";
                        }

                        // "千" is used for the thousands unit and "一" otherwise.
                        string tani = (condition.OutputTani == KingakuOutputTani.OutputTaniisen)? "千": "一";
                        freeString2 = "   " + string.Format("【金額：{0}円{1}】", tani, kazei);
                    }

                    context.Item.Value = freeString1 + freeString2 + "  " + KomokuEdit.EditDateFromTo(condition.SysInfo.Nengo
                                                                                                    , condition.CalcDateFrom
                                                                                                    , condition.CalcDateTo);
                    #endregion
                }
                else if (context.Item.Name == "Page")
                {
                    #region タイトル制御部／ページ
                    // Example: the third page of the second visible column block prints "3-2ページ".
                    // m_SubPage counts only visible blocks, not the raw block index.
                    context.Item.Value = string.Format("{0}-{1}ページ", m_MainPage, m_SubPage);
                    #endregion
                }
                else if (context.Item.Name.Contains("Caption1"))
                {
                    #region ヘッダ／見出し１（品目等の要素が文字列になる場合は別途、その他処理へ）※
                    //表示列番号
                    int retsuNo = GetRetsuNo(eRow, context.Item.Name);
                    // GetRetsuNo has already added the block offset. An unmatched name asks
                    // GetColInfo for column -1, and a null result leaves the caption as the layout
                    // supplies it.
                    var col = GetColInfo(retsuNo);
                    if (col != null)
                    {
                        context.Item.Value = col.DisplayName1;
                    }
                    #endregion
                }
                else if (context.Item.Name.Contains("Caption2"))
                {
                    #region ヘッダ／見出し２
                    //表示列番号
                    int retsuNo = GetRetsuNo(eRow, context.Item.Name);
                    var col = GetColInfo(retsuNo);
                    if (col != null)
                    {
                        context.Item.Value = col.DisplayName2;
                    }
                    #endregion
                }
            }
            else if (context.Item.OutputClass == OutputClass.Detail)
            {
                if (context.Item.Name == "Key2CodeMei1")
                {
                    #region 明細項目／コード＋名称１（データ区分毎に表示内容が異なるため注意）
                    // What the code-and-name cell shows depends on the data kind. Linked detail
                    // rows show real codes and names; the other detail kind shows an
                    // out-of-management label; any other kind leaves the cell unchanged.
                    if (eRow.DataKubun == DataKubunType.HonbuRen)
                    {
                        #region データ区分／基幹連携
                        // For items, the code is shown only when IsScd is on. In both cases the
                        // name is cut to the item-name display width.
                        if (condition.Key2 == KomokuID.Syohin)
                        {
                            if (condition.IsScd)
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code, KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.SyohinMeiDisplayDigits));
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.SyohinMeiDisplayDigits);
                            }
                        }
                        else if (condition.Key2 == KomokuID.Torihikisaki)
                        {
                            // Here the width limit applies to the whole code-plus-name text rather
                            // than to the name alone. The limit is therefore widened by the
                            // customer code length plus 2. Example: code length 6 and name width
                            // 30 give a limit of 38.
                            int keta = condition.SysInfo.TokuisakiKeta + 2;
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code, eRow.Key2Mei1),
                                                                                condition.TorihikisakiDisplayDigits + keta);
                        }
                        else if (condition.Key2 == KomokuID.Uketsuke || condition.Key2 == KomokuID.UketsukeBumon)
                        {
                            // For the remaining key types, the name alone is cut to that key's
                            // display width, then combined with the code. Each key type uses the
                            // width setting chosen in its branch.
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code
                                                                     , KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.TantosyaDisplayDigits));
                        }
                        else if (condition.Key2 == KomokuID.BumonGroup)
                        {
                            context.Item.Value = KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, eRow.Key2Code
                                                                     , KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.BumonDisplayDigits));
                        }
                        else if (condition.Key2 == KomokuID.Tantosya || condition.Key2 == KomokuID.TantosyaBumon)
                        {
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code
                                                                     , KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.BumonDisplayDigits));
                        }
                        else if (condition.Key2 == KomokuID.Rank || condition.Key2 == KomokuID.Rank2 || condition.Key2 == KomokuID.Rank3
                                    || condition.Key2 == KomokuID.Rank4 || condition.Key2 == KomokuID.Rank5)
                        {
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code
                                                                     , KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.TorihikisakiKubunDisplayDigits));
                        }
                        else if (condition.Key2 == KomokuID.Syohin_Kubun || condition.Key2 == KomokuID.Syohin_Kubun2
                                    || condition.Key2 == KomokuID.Syohin_Kubun3 || condition.Key2 == KomokuID.Syohin_Kubun4
                                    || condition.Key2 == KomokuID.Syohin_Kubun5)
                        {
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code
                                                                     , KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.SyohinKubunDisplayDigits));
                        }
                        else if (condition.Key2 == KomokuID.Tekiyo)
                        {
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code
                                                                     , KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.TekiyoDisplayDigits));
                        }
                        else if (condition.Key2 == KomokuID.Nendo)
                        {
                            // Fiscal-year keys print the code only, with no name.
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code);
                        }
                        else if (condition.Key2 == KomokuID.Tsukibetu)
                        {
                            // Monthly keys pass both names to the formatter and apply no width
                            // limit.
                            context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code, eRow.Key2Mei1, eRow.Key2Mei2);
                        }
                        #endregion
                    }
                    else if (eRow.DataKubun == DataKubunType.HonbuKishu)
                    {
                        #region データ区分／基集連携
                        // The padding equals the key's code length plus 2, so the label starts
                        // where a name would start after a code. Example: code length 8 pads 10
                        // spaces.
                        int keta = condition.SysInfo.GetCodeLength(condition.Key2) + 2;
                        if (condition.Key2 == KomokuID.Syohin)
                        {
                            if (condition.IsScd)
                            {
                                // With codes shown, the limit is widened by the same padding so
                                // that the label itself is not cut.
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(keta) + "管  理  外",
                                                                    condition.SyohinMeiDisplayDigits + keta);
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.GetDisplayDigitText("管  理  外", condition.SyohinMeiDisplayDigits);
                            }
                        }
                        else if (condition.Key2 == KomokuID.Torihikisaki)
                        {
                            // Customer rows always reserve the code area, since customer codes are
                            // always printed on linked rows.
                            context.Item.Value = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(keta) + "管  理  外"
                                                                        , condition.TorihikisakiDisplayDigits + keta);
                        }
                        #endregion
                    }
                    #endregion
                }
                else if (context.Item.Name == "Key2Mei2")
                {
                    #region 明細項目／２行目（品目等の要素が文字列になる場合は別途、その他処理へ）※
                    // The second detail line only changes the cell for customer and item keys.
                    // Other keys leave it as the layout supplies it.
                    int keta = 0;
                    if (condition.Key2 == KomokuID.Torihikisaki)
                    {
                        #region 取引先コードに対する処理
                        // The indent is the customer code length plus 2, plus 4 more, and the name
                        // width is reduced by the same 4. Example: code length 6 and width 30 give
                        // 12 spaces plus at most 26 characters. That is 38 in total, the same as
                        // the first line's limit.
                        keta = condition.SysInfo.TokuisakiKeta + 2 + 4;
                        context.Item.Value = string.Empty.PadLeft(keta) +
                                             KomokuEdit.GetDisplayDigitText(eRow.Key2Mei2, condition.TorihikisakiDisplayDigits - 4);
                        #endregion
                    }
                    else if (condition.Key2 == KomokuID.Syohin)
                    {
                        // This tests the row type in the context, not the record. Default rows
                        // leave this line blank, while other row types repeat the first-line
                        // content here.
                        if (context.RowType == "RowDefault")
                        {
                            //品目コードに対する処理
                            context.Item.Value = string.Empty;
                        }
                        else if (eRow.DataKubun == DataKubunType.HonbuKishu)
                        {
                            #region 基集連携
                            // Same padding rule as the first line: code length plus 2 when codes
                            // are shown.
                            keta = condition.SysInfo.GetCodeLength(condition.Key2) + 2;
                            if (condition.IsScd)
                            {
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(keta) + "管  理  外",
                                                                    condition.SyohinMeiDisplayDigits + keta);
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.GetDisplayDigitText("管  理  外",
                                                                        condition.SyohinMeiDisplayDigits);
                            }
                            #endregion
                        }
                        else
                        {
                            #region 基幹連携
                            // Linked rows repeat the first line's item text: code plus cut name
                            // with IsScd on, the cut name alone otherwise.
                            if (condition.IsScd)
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, eRow.Key2Code,
                                                                          KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.SyohinMeiDisplayDigits));
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(eRow.Key2Mei1, condition.SyohinMeiDisplayDigits);
                            }
                            #endregion
                        }
                    }
                    #endregion
                }
                else if (context.Item.Name == "SyohinMei2")
                {
                    #region 明細項目／品目名２行目
                    if (condition.Key2 == KomokuID.Syohin)
                    {
                        // With codes shown, the indent is the item code length plus 2, which
                        // places the second item name under the first name.
                        string tyouhyoSyohinCodeSpace = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                        context.Item.Value = tyouhyoSyohinCodeSpace + KomokuEdit.GetDisplayDigitText(eRow.SyohinMei2, condition.SyohinMei2DisplayDigits);
                    }
                    #endregion
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    #region 明細項目／規格、色、サイズ
                    if (condition.Key2 == KomokuID.Syohin)
                    {
                        // Uses the same indent rule as the second item name, so the spec, colour
                        // and size line lines up with the names above.
                        string tyouhyoSyohinCodeSpace = condition.IsScd
                                                    ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                        // The condition is passed through an as-cast to the spec, colour and size
                        // interface that the formatter expects.
                        context.Item.Value = tyouhyoSyohinCodeSpace + KomokuEdit.EditKikakuColorSize(eRow.KikakuKataban, eRow.Color,
                                                                        eRow.Size, condition as IKikakuColorSizeCondition);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Excel出力をする場合のプロパティを処理します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Excel items use the record only, with no page or column-block state, because Excel
            // output never breaks pages.
            base.OnBeginItemExcel(context);

            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

            if (context.Item.OutputClass == OutputClass.Text)
            {
                if (context.Item.Name.Contains("Caption"))
                {
                    #region ヘッダ／見出し（見出し１と見出し２を連結）
                    // Any caption item is shown as one cell that joins header 1 and header 2,
                    // using the same block-offset lookup as print.
                    int retsuNo = GetRetsuNo(eRow, context.Item.Name);
                    var col = GetColInfo(retsuNo);
                    if (col != null)
                    {
                        string caption = col.DisplayName1;
                        // Pads header 1 with spaces until the length from
                        // StringTool.GetStringLength reaches 10, then appends header 2. Example: a
                        // length of 6 adds 4 spaces; a length of 10 or more adds none.
                        for (int length = StringTool.GetStringLength(caption); length < 10; length++)
                        {
                            caption += " ";
                        }
                        context.Item.Value = caption + col.DisplayName2;
                    }
                    #endregion
                }
            }
            else if (context.Item.OutputClass == OutputClass.Detail)
            {
                BEH4D00Condition condition = (context.Header as List<BEH4D00Condition>)[0];

                // The slip kind is written as its numeric value, and only when slip grouping is
                // on.
                if (context.Item.Name == "Key0Denku" && condition.IsDenkuGoto)
                {
                    context.Item.Value = (int)eRow.Key0Denku;
                }
                else if (context.Item.Name == "DataKubun")
                {
                    // This exact-name check must stay ahead of the Contains("Data") branch below,
                    // since "DataKubun" also contains "Data".
                    context.Item.Value = (int)eRow.DataKubun;
                }
                else if (context.Item.Name == "GyoKubun")
                {
                    context.Item.Value = (int)eRow.GyoKubun;
                }
                else if (context.Item.Name == "GyoKubunMei")
                {
                    #region 明細項目／行区分名
                    string gyoKubunMei = string.Empty;
                    // The measure name is derived from GyoKubun. None, as used by item-detail
                    // rows, gives an empty cell.
                    switch (eRow.GyoKubun)
                    {
                        case GyoKubunType.ZenNendou:
                            gyoKubunMei = "数量";
                            break;
                        case GyoKubunType.ZenUriage:
                            gyoKubunMei = "売上高";
                            break;
                        case GyoKubunType.ZenArarieki:
                            gyoKubunMei = "粗利益";
                            break;
                        case GyoKubunType.ZenRiekiritsu:
                            gyoKubunMei = "利益率";
                            break;
                    }
                    context.Item.Value = gyoKubunMei;
                    #endregion
                }
                else if (context.Item.Name == "Key2Mei1")
                {
                    // Only the out-of-management kind gets a fixed label. Other rows keep the
                    // value the base class set.
                    if (eRow.DataKubun == DataKubunType.HonbuKishu)
                    {
                        context.Item.Value = "管  理  外";
                    }
                }
                else if (context.Item.Name.Contains("Data"))
                {
                    // Uses DataHelper.GetRetsuNo directly, without the column-block offset that
                    // GetRetsuNo adds for print.
                    SetValue(context, DataHelper.GetData(eRow, DataHelper.GetRetsuNo(context.Item.Name)), eRow.GyoKubun);
                }
            }
        }

        /// <summary>
        /// 改ページが必要かどうかを判定します。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        /// <returns>改ページする場合はtrue</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages, so the column-block state never advances there.
            if (context.OutputType == OutputType.Excel)
                return false;

            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;
            // On the last record there is no next record, so the method returns false.
            H4D00OutputEntity nextRow = context.PeekNextRecord() as H4D00OutputEntity;

            if (eRow != null && nextRow != null)
            {
                // A first-key total forces a break unless the period total follows it directly.
                if (eRow.DataKubun == DataKubunType.GokeiChushu && nextRow.DataKubun != DataKubunType.GokeiKishu)
                    return true;

                // After a period total, a next record with a higher slip kind starts a new page in
                // the same column block.
                if (eRow.DataKubun == DataKubunType.GokeiKishu && eRow.Key0Denku < nextRow.Key0Denku)
                    return true;

                // A period total followed by the same or a lower slip kind means the data has
                // started the next column block.
                if (eRow.DataKubun == DataKubunType.GokeiKishu)
                {
                    //次の表示対象のサブページへ進める
                    m_MainPage = 0;
                    // The sub-page label counts blocks actually printed, while the block index
                    // also skips hidden ones.
                    m_SubPage++;
                    m_CurrentSubPageIndex++;
                    // Skips hidden blocks. Example: visibility [true, false, true] from index 0
                    // moves past index 1 and stops at 2. If no later block is visible, the index
                    // ends at the list's count.
                    while (m_CurrentSubPageIndex < SubPageVisibles.Count)
                    {
                        if (SubPageVisibles[m_CurrentSubPageIndex])
                            break;
                        m_CurrentSubPageIndex++;
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 列情報を取得する。
        /// </summary>
        /// <param name="retsuNo">列</param>
        private ColumnInfo GetColInfo(int retsuNo)
        {
            // Returns the first column whose number matches, or null when none does.
            return ColumnList.Find(col => col.RestuNo == retsuNo);
        }

        /// <summary>
        /// データクラスのプロパティ名から該当する列番号を取得します。
        /// </summary>
        /// <param name="target">該当する行</param>
        /// <param name="name">名前</param>
        protected int GetRetsuNo(H4D00OutputEntity target, string name)
        {
            // Example: an item name that maps to column 3, read while block index 2 is current,
            // gives 3 + 24 = 27.
            int index = DataHelper.GetRetsuNo(name);

            // Each column block spans 12 columns, so the block index moves the lookup into that
            // block's range.
            index += (m_CurrentSubPageIndex * 12);

            // Column numbers with no ColumnInfo are reported as -1.
            if (GetColInfo(index) == null)
                index = -1;

            return index;
        }

        /// <summary>
        /// Excelまたはプリンター出力をする場合の各要素値の設定を行います。
        /// </summary>
        /// <param name="context">帳票制御情報</param>
        /// <param name="data">明細行の項目</param>
        /// <param name="gyoType">行区分</param>
        protected void SetValue(DocumentContext context, BEH4D00Data data, GyoKubunType gyoType)
        {
            // Missing or empty data clears the cell before any format or value is touched.
            if (data == null || data.IsEmpty)
            {
                context.Item.Value = null;
                return;
            }

            BEH4D00Condition condition = (context.Header as List<BEH4D00Condition>)[0];
            H4D00OutputEntity eRow = context.Record as H4D00OutputEntity;

            // The suffix is taken from the measure kind, which is the row's GyoKubun.
            string suffix = DataHelper.GetSuffix(gyoType, true);

            // DataHelper decides per row, data and measure whether to show the value, only the
            // percent sign, or nothing.
            ValueMode mode = DataHelper.GetValueMode(eRow, data, gyoType);

            //表示しない場合
            if (mode == ValueMode.NotOutputValue)
            {
                context.Item.Value = null;
                return;
            }
            //「％」のみ表示する場合
            else if (mode == ValueMode.OnlyOutputPersent)
            {
                // In Excel, the percent-sign-only case becomes an empty cell. In print it shows
                // the suffix as text with the number format cleared.
                if (context.OutputType == OutputType.Excel)
                {
                    context.Item.Value = null;
                }
                else
                {
                    context.Item.Value = suffix;
                    context.Item.Format = string.Empty;
                }
            }
            //値を表示する場合
            else if (mode == ValueMode.OutputValue)
            {
                // The item's existing number format is parsed, given the suffix and written back,
                // so other format settings are kept.
                MoneyFormat mFormat = MoneyFormat.ToMoneyFormat(context.Item.Format);
                mFormat.Suffix = suffix;
                context.Item.Format = MoneyFormat.ToFormatString(mFormat);

                // The value is read for the measure and the tax flag. The minus colour is decided
                // from this value before any thousands conversion.
                decimal value = DataHelper.GetValue(data, gyoType, condition.InKomiFlg);
                context.Item.UseMinusColor = value < 0;

                int integerPartDigit = Digit.None;
                switch (gyoType)
                {
                    case GyoKubunType.ZenNendou:
                        // Quantities use the record's largest quantity width as the integer digit
                        // count.
                        integerPartDigit = eRow.MaxSuryoKeta;
                        base.SetDigitFormat(context, integerPartDigit);
                        break;
                    case GyoKubunType.ZenUriage:
                    case GyoKubunType.ZenArarieki:
                        // Amounts are converted to thousands only for the thousands unit, with
                        // Higher rounding. Their digit format is left unchanged.
                        if (condition.OutputTani == KingakuOutputTani.OutputTaniisen)
                            value = ClTool.KingakuToThousands(value, FractionRoundType.Higher);
                        break;
                    case GyoKubunType.ZenRiekiritsu:
                        // Margins use the Digit.Header3 integer width.
                        integerPartDigit = Digit.Header3;
                        base.SetDigitFormat(context, integerPartDigit);
                        break;
                }
                context.Item.Value = value;
            }
        }

        /// <summary>
        /// Excelまたはプリンター出力をする場合のコード見出しを設定を行います。
        /// </summary>
        /// <param name="key">集計項目</param>
        /// <param name="sysInfo">システム情報</param>
        /// <returns></returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // Fiscal-year, summary and monthly keys use the bare name. Department groups use a
            // fixed caption. Every other key appends "コード" to its name.
            switch (key)
            {
                case KomokuID.Nendo:
                case KomokuID.Tekiyo:
                case KomokuID.Tsukibetu:
                    return sysInfo.GetName(key, false);
                case KomokuID.BumonGroup:
                    return "部門グループコード";
                default:
                    return sysInfo.GetName(key, false) + "コード";
            }
        }

        /// <summary>
        /// Excelまたはプリンター出力をする場合の名称１見出しを設定を行います。
        /// </summary>
        /// <param name="key">集計項目</param>
        /// <param name="sysInfo">システム情報</param>
        /// <returns></returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Customers get "名１". Summary keys use the name of the summary-name item. Fiscal-year
            // and monthly keys get no name-1 caption.
            switch (key)
            {
                case KomokuID.Torihikisaki:
                    return sysInfo.GetName(key, false) + "名１";
                case KomokuID.Tekiyo:
                    return sysInfo.GetName(KomokuID.TekiyoName, false);
                case KomokuID.BumonGroup:
                    return "部門グループ名";
                case KomokuID.Nendo:
                case KomokuID.Tsukibetu:
                    return string.Empty;
                default:
                    return sysInfo.GetName(key, false) + "名";
            }
        }

        /// <summary>
        /// Excelまたはプリンター出力をする場合の名称２見出しを設定を行います。
        /// </summary>
        /// <param name="key">集計項目</param>
        /// <param name="sysInfo">システム情報</param>
        /// <returns></returns>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Only customers have a second name column; every other key gets an empty caption.
            switch (key)
            {
                case KomokuID.Torihikisaki:
                    return sysInfo.GetName(key, false) + "名２";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// その他で出力する品名２行目の存在のチェック
        /// </summary>
        /// <param name="condition">sub</param>
        /// <param name="syohinMei2">sub</param>
        /// <returns></returns>
        protected bool HasSyohinMei2Row(BEH4D00Condition condition, string syohinMei2)
        {
            // True only when the second item name is switched on and the row has a non-empty value
            // for it.
            return condition.IsSyohinMei2 && !String.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// その他で出力する規格、色、サイズの存在のチェック
        /// </summary>
        /// <param name="condition">sub</param>
        /// <param name="dataRow">sub</param>
        /// <returns></returns>
        protected bool HasKikakuRow(BEH4D00Condition condition, H4D00OutputEntity dataRow)
        {
            // True if any one of spec, colour or size is switched on and has a non-empty value on
            // the row.
            return (condition.IsKikaku && (!String.IsNullOrEmpty(dataRow.KikakuKataban)))
                || (condition.IsColor && (!String.IsNullOrEmpty(dataRow.Color)))
                || (condition.IsSize && (!String.IsNullOrEmpty(dataRow.Size)));
        }
    }
}
