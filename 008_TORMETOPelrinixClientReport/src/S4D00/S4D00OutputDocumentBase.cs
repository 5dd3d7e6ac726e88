/*
 * Turns pre-aggregated purchase rows into printed pages and Excel sheets: each record gets a row
 * layout, and its quantity and amount lines become the record's own line plus extra inserted
 * copies. SetRowType and its helpers fill the record's GyoKubun and two parallel lists,
 * AnyRowTypes and AnyGyoTypes, and OnAfterRecordOutput turns each list entry into a copied row.
 * The item hooks then fill header, detail and footer cells from the condition taken from the
 * header list and from the current record. Page state is shared across the hooks: main and sub
 * page counters, a sub page index that picks which block of 12 columns a page shows, and cached
 * bookmark values. OnBeginDocument resets that state, OnBeginPage uses it, and NeedToNextPage
 * advances it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.Common;
using static TORMETO.Pelrinix.BusinessEntity.BES4D00;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 仕入行列表レポートの出力ドキュメント基底クラス
    /// </summary>
    class S4D00OutputDocumentBase :
        PelrinixReportOutputDocumentBase<BES4D00Condition>
    {
        #region メンバ
        // 現在のメインページ番号
        private int m_MainPage = 0;
        // 現在のサブページ番号
        private int m_SubPage = 1;
        // 現在のサブページインデックス(０～) 
        private int m_CurrentSubPageIndex = 0;
        // 現在の空のしおり用仕入科目
        private short m_BookMarkShireKamoku = -1;
        // 現在の空のしおり用伝区
        private int m_BookMarkDenku = -1;
        // 現在のしおり用コード
        private string m_BookMarkCode = null;

        // 空のしおり用仕入科目のデフォルト値
        private const short BookMarkShireKamoku_DefaultValue = -1;

        // 空のしおり用伝区のデフォルト値
        private const short BookMarkDenku_DefaultValue = -1;

        #endregion

        #region プロパティ
        /// <summary> 仕切行表示設定 </summary>
        public List<bool> SubPageVisibles { get; set; }
        /// <summary> 印刷列情報 </summary>
        public List<ColumnInfo> ColumnList { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// ドキュメント開始イベント
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginDocument(DocumentContext context)
        {
            // The base handler runs first, then every counter and bookmark cache is reset so a new
            // run never inherits pages or bookmarks. m_MainPage starts at 0 because OnBeginPage
            // increments it before the page number is printed, so the first page shows 1-1.
            base.OnBeginDocument(context);
            m_CurrentSubPageIndex = 0;
            m_MainPage = 0;
            m_SubPage = 1;
            m_BookMarkShireKamoku = BookMarkShireKamoku_DefaultValue;
            m_BookMarkCode = null;
            m_BookMarkDenku = BookMarkDenku_DefaultValue;
        }
        
        /// <summary>
        /// 行タイプ抽出(明細行)
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            // Only Excel output gets a detail layout here; for other output types the record keeps
            // the RowType it already has, and overrides can choose another one.
            S4D00OutputEntity recode = context.Record as S4D00OutputEntity;
            if (context.OutputType == OutputType.Excel)
            {
                recode.RowType = "RowDefault";
            }
        }

        /// <summary>
        /// 行タイプ抽出
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            S4D00OutputEntity recode = context.Record as S4D00OutputEntity;
            // The lists and GyoKubun must be cleared first, because SetAnyRowType decides between
            // filling the record's own line and appending an extra row by testing GyoKubun against
            // None. Leftover values would make it append rows again.
            recode.AnyRowTypes.Clear();
            recode.AnyGyoTypes.Clear();
            recode.GyoKubun = GyoKubunType.None;

            // Detail and unmanaged rows share the detail layout, group subtotals and the period
            // total get fixed layouts, and any other DataKubun keeps its current RowType.
            switch (recode.DataKubun)
            {
                case DataKubunType.Meisai:
                case DataKubunType.KanriGai:
                    SetMeisaiRowType(context);
                    break;
                case DataKubunType.Key1Total:
                    recode.RowType = "RowKey1Total";
                    break;
                case DataKubunType.Total:
                    recode.RowType = "RowKikanTotal";
                    break;
                default:
                    break;
            }

            // Runs after RowType is settled, because SetAnyRowType copies the current RowType into
            // AnyRowTypes for each extra row.
            SetAnyRowTypes(context);
        }

        /// <summary>
        /// 任意行表示情報を抽出 
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetAnyRowTypes(DocumentContext context)
        {
            // The header is cast to a list of conditions and its first element is used, so the
            // header must hold at least one condition here.
            BES4D00Condition condition = ((List<BES4D00Condition>)context.Header)[0];
            S4D00OutputEntity recode = context.Record as S4D00OutputEntity;

            // 数量行
            if (recode.HasSuryoGyo)
            {
                // Quantity is checked before purchase, so with both present the record itself
                // becomes the quantity line. For example, both flags true gives GyoKubun Suryo,
                // AnyGyoTypes [Shire] and AnyRowTypes [current RowType], which adds one inserted
                // amount row.
                SetAnyRowType(context, GyoKubunType.Suryo);
            }
            // 仕入行
            if (recode.HasShireGyo)
            {
                SetAnyRowType(context, GyoKubunType.Shire);
            }

            // 追加明細行は集計キーが商品の明細行で、Excel出力以外かつ数量行、仕入行が無い場合表示する。
            if (recode.DataKubun == DataKubunType.Meisai && condition.Key2 == KomokuID.Syohin && context.OutputType != OutputType.Excel)
            {
                // The product-name-2 and spec/colour/size lines only apply to product detail rows
                // outside Excel. The block below runs only when AnyGyoTypes is still empty, which
                // means at most one of the quantity and purchase lines was assigned.
                bool hasSyohinMei2Row = HasSyohinMei2Row(condition, recode.SyohinMei2);
                bool hasKikakuRow = HasKikakuRow(condition, recode);
                if ((recode.AnyGyoTypes.Count == 0) && (hasSyohinMei2Row || hasKikakuRow))
                {
                    // 数量行、仕入行が無い場合ここから追加する
                    recode.AnyGyoTypes.Add(GyoKubunType.None);
                    SetAnyRowType(context, GyoKubunType.None);
                }
            }
        }

        /// <summary>
        /// 行毎の表示行及び行区分を抽出。
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetAnyRowType(DocumentContext context, GyoKubunType gyoKubun)
        {
            // The first call for a record fills the record's own line. Each later call appends one
            // GyoKubun and one RowType at the same position, and OnAfterRecordOutput pairs them by
            // index.
            S4D00OutputEntity recode = context.Record as S4D00OutputEntity;
            // GyoKubunが割り当てられていない場合
            if (recode.GyoKubun == GyoKubunType.None)
            {
                // 一行目に設定する
                recode.GyoKubun = gyoKubun;
            }
            // 任意行を追加する
            else
            {
                recode.AnyGyoTypes.Add(gyoKubun);
                recode.AnyRowTypes.Add(recode.RowType);
            }
        }

        /// <summary>
        /// ページ開始イベント
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The counter goes up at every page start and is set back to 0 by NeedToNextPage when
            // the purchase subject changes or a sub page starts, so numbering restarts at 1.
            m_MainPage++;
            switch (context.OutputType)
            {
                case OutputType.Printer: //印刷
                    List<BES4D00Condition> conditions = context.Header as List<BES4D00Condition>;
                    BES4D00Condition condition = conditions?.FirstOrDefault();
                    S4D00OutputEntity rec = context.Record as S4D00OutputEntity;
                    // Bookmarks are written only for printer output, and only when both the
                    // condition and the record are available.
                    if (condition == null || rec == null)
                    {
                        return;
                    }
                    // 仕入科目が前に出力したものと違う場合
                    if (m_BookMarkShireKamoku != (short)rec.ShireKamoku)
                    {
                        SetBookMarkShireKamoku(context, rec);
                    }
                    if (condition.IsDenkuGoto)
                    {
                        SetBookMarkDenku(context, rec);
                    }
                    if (condition.Key1 != KomokuID.None)
                    {
                        SetBookMarkKey1(context, rec, condition);
                    }
                    break;
                case OutputType.Excel: //Excel
                    // Excel output always uses this fixed sheet name; no bookmarks are written.
                    context.SheetName = "仕入行列表";
                    break;
            }
        }

        /// <summary>
        /// しおり用仕入科目を設定する。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dataRow"></param>
        private void SetBookMarkShireKamoku(DocumentContext context, S4D00OutputEntity dataRow)
        {
            // 仕入科目出力先キー
            short key = 1;
            // Writing a new subject clears the cached Denku and code. The next page under a new
            // subject therefore writes the lower levels again, even if their values match those
            // under the previous subject.
            context.SetBookMark(key, KomokuEdit.EditKamoku(dataRow.ShireKamoku));
            m_BookMarkShireKamoku = (short)dataRow.ShireKamoku;
            // しおり用伝区、しおり用コードをリセットする
            m_BookMarkDenku = BookMarkDenku_DefaultValue;
            m_BookMarkCode = null;
        }

        /// <summary>
        /// しおり用伝区を設定する。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dataRow"></param>
        private void SetBookMarkDenku(DocumentContext context, S4D00OutputEntity dataRow)
        {
            //伝区出力先キー
            short key = 2;
            // After a reset the cache holds -1, so the first page after a reset writes a Denku
            // bookmark unless the Denku value itself casts to -1.
            if (m_BookMarkDenku != (int)dataRow.Key0Denku)
            {
                context.SetBookMark(key, EditDenku(dataRow.Key0Denku));
                // Clearing the cached code makes the Key1 bookmark be written again under each new
                // Denku level.
                m_BookMarkDenku = (int)dataRow.Key0Denku;
                // しおり用コードをリセットする
                m_BookMarkCode = null;
            }
        }

        /// <summary>
        /// しおり用集計キー（帳票集計キー）を設定する。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dataRow"></param>
        private void SetBookMarkKey1(DocumentContext context, S4D00OutputEntity dataRow, BES4D00Condition condition)
        {
            //集計キー出力先キー
            short key = condition.IsDenkuGoto ? (short)3 : (short)2;

            // The comparison is on BookMarkCode only, but the bookmark text is built from the code
            // and name fields. The null cache after a reset forces a write for any non-null code.
            if (m_BookMarkCode != dataRow.BookMarkCode)
            {
                context.SetBookMark(key, EditKey1(condition, dataRow).Trim());
                m_BookMarkCode = dataRow.BookMarkCode;
            }
        }

        /// <summary>
        /// 伝区の編集を行う。
        /// </summary>
        /// <param name="denku"></param>
        /// <returns></returns>
        private string EditDenku(Denku denku)
        {
            // Maps each known Denku value to its label. Any value not listed yields an empty
            // string, and callers write that as is.
            switch (denku)
            {
                case Denku.Card:
                    return "カード";
                case Denku.Cash:
                    return "現金";
                case Denku.Contract:
                    return "契約";
                case Denku.Kakai:
                    return "掛買";
                case Denku.Other:
                    return "その他";
                case Denku.Self:
                    return "内製";
            }
            return string.Empty;
        }

        /// <summary>
        /// 集計キーコードの編集を行う。
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        private string EditKey1(BES4D00Condition condition, S4D00OutputEntity dataRow)
        {
            // Department groups use their own formatter with the department digit count and no
            // second name. Every other key uses the generic code editor, which also receives the
            // second name.
            if (condition.Key1 == KomokuID.BumonGroup)
            {
                return KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, dataRow.BookMarkCode, dataRow.BookMarkMei1);
            }
            else
            {
                return KomokuEdit.EditCode(condition.Key1, condition.SysInfo, dataRow.BookMarkCode, dataRow.BookMarkMei1, dataRow.BookMarkMei2);
            }

        }

        /// <summary>
        /// レコード出力の後トリガ
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            S4D00OutputEntity dataRow = context.Record as S4D00OutputEntity;
            // Each extra row is a copy of the record made with the copy constructor, with the
            // RowType and GyoKubun at index i, passed to InsertRow. The loop follows AnyRowTypes,
            // so AnyGyoTypes must hold at least as many entries, which SetAnyRowType keeps true.
            for (int i = 0; i < dataRow.AnyRowTypes.Count; i++)
            {
                var recode = new S4D00OutputEntity(dataRow);
                recode.RowType = dataRow.AnyRowTypes[i];
                recode.GyoKubun = dataRow.AnyGyoTypes[i];
                InsertRow(recode);
            }
        }

        /// <summary>
        /// CommonItem出力の前トリガ
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base handler runs first; the cases below then overwrite only the named items.
            // Key2Caption in the header gets the Key2 name from SysInfo with trailing spaces
            // removed, and Key1Kei in detail or footer rows gets the Key1 subtotal caption.
            base.OnBeginItemCommon(context);
            BES4D00Condition condition = ((List<BES4D00Condition>)context.Header)[0];
            switch (context.Item.OutputClass)
            {
                case OutputClass.Header:
                    // 集計キー名、商品名編集
                    if (context.Item.Name == "Key2Caption")
                    {
                        context.Item.Value = condition.SysInfo.GetName(condition.Key2, true).TrimEnd();
                    }
                    break;
                case OutputClass.Detail:
                case OutputClass.Footer:
                    // 集計キー名（後方集計）編集
                    if (context.Item.Name == "Key1Kei")
                    {
                        context.Item.Value = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Print_Item出力の前トリガ
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Printer items are filled by name per section. An item whose name matches no branch
            // keeps whatever value the base handler left.
            base.OnBeginItemPrint(context);

            BES4D00Condition condition = ((List<BES4D00Condition>)context.Header)[0];
            S4D00OutputEntity dataRow = context.Record as S4D00OutputEntity;
            switch (context.Item.OutputClass)
            {
                case OutputClass.Header:
                    // When IsDenkuGoto is off, the Denku header item is left untouched rather than
                    // cleared.
                    if (context.Item.Name == "Denku")
                    {
                        if (condition.IsDenkuGoto)
                        {
                            context.Item.Value = EditDenku(dataRow.Key0Denku);
                        }
                    }
                    else if (context.Item.Name == "Key1Title")
                    {
                        // The title is the Key1 caption, a full-width colon, then the formatted
                        // code and name. Department groups again use their own formatter.
                        string caption = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                        if (condition.Key1 == KomokuID.BumonGroup)
                        {
                            context.Item.Value = caption + "：" + KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                        }
                        else
                        {
                            context.Item.Value = caption + "：" + KomokuEdit.EditCode(condition.Key1, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
                        }
                    }
                    else if (context.Item.Name == "ShireKamoku")
                    {
                        context.Item.Value = "【" + KomokuEdit.EditKamoku(dataRow.ShireKamoku) + "】";
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        // The title text joins three parts. The quantity label appears only when
                        // Key2 or Key3 is a product key and IsSuryo is set. The amount label
                        // appears when IsShire is set. The date range always appears. For example,
                        // IsShire with Komi and Sen gives "   【金額：千円 税込】" before the dates.
                        string quantity = string.Empty;
                        if (condition.CheckSyohin(condition.Key2) || condition.CheckSyohin(condition.Key3))
                        {
                            if (condition.IsSuryo)
                            {
                                quantity = "):数量 ";
                            }
                        }
                        string gaku = string.Empty;
                        if (condition.IsShire)
                        {
                            string inKomi = (condition.InKomiFlg == InKomiFlg.Komi) ? " 税込" : " 税抜";
                            string unit = (condition.OutputTani == KingakuOutputTani.Yen) ? "一" : "千";
                            gaku = "   " + string.Format("【金額：{0}円{1}】", unit, inKomi);
                        }
                        context.Item.Value = quantity + gaku + "  " + KomokuEdit.EditDateFromTo(condition.SysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
                    }
                    else if (context.Item.Name == "Page")
                    {
                        // Shows the main page within the sub page, then the sub page. For example,
                        // the third page of the second sub page prints "3-2ページ".
                        context.Item.Value = string.Format("{0}-{1}ページ", m_MainPage, m_SubPage);
                    }
                    else if (context.Item.Name.Contains("Caption1"))
                    {
                        // The caption slot in the item name is shifted to the current sub page's
                        // columns. If no column matches that number, the item keeps its existing
                        // value.
                        int retsuNo = GetRetsuNo(dataRow, context.Item.Name);
                        ColumnInfo colInfo = GetColInfo(retsuNo);
                        if (colInfo != null)
                        {
                            context.Item.Value = colInfo.DisplayName1;
                        }
                    }
                    else if (context.Item.Name.Contains("Caption2"))
                    {
                        int retsuNo = GetRetsuNo(dataRow, context.Item.Name);
                        ColumnInfo colInfo = GetColInfo(retsuNo);
                        if (colInfo != null)
                        {
                            context.Item.Value = colInfo.DisplayName2;
                        }
                    }

                    break;
                case OutputClass.Detail:
                case OutputClass.Footer:
                    if (context.Item.Name == "Key2CodeMei1")
                    {
                        #region 明細行
                        // Detail rows are formatted according to the Key2 kind. Most branches cut
                        // only the name to the width set in the condition and then add the code. A
                        // Key2 kind with no branch leaves the item unchanged.
                        if (dataRow.DataKubun == DataKubunType.Meisai)
                        {
                            if (condition.Key2 == KomokuID.Syohin)
                            {
                                // With IsScd the product code is shown before the cut name;
                                // without it only the cut name appears.
                                if (condition.IsScd)
                                {
                                    context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.SyohinMeiDisplayDigits));
                                }
                                else
                                {
                                    context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.SyohinMeiDisplayDigits);
                                }
                            }
                            else if (condition.Key2 == KomokuID.Torihikisaki)
                            {
                                // Suppliers cut the combined code-and-name text. The limit is
                                // TorihikisakiDisplayDigits plus ShireKeta + 2; for example, 30
                                // and 6 give 38.
                                int padding = condition.SysInfo.ShireKeta + 2;
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, dataRow.Key2Mei1), condition.TorihikisakiDisplayDigits + padding);
                            }
                            else if ((condition.Key2 == KomokuID.Syain) || (condition.Key2 == KomokuID.Tantosya))
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.TantosyaDisplayDigits));
                            }
                            else if (condition.Key2 == KomokuID.BumonGroup)
                            {
                                context.Item.Value = KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.BumonDisplayDigits));
                            }
                            else if ((condition.Key2 == KomokuID.BumonKubun1) || (condition.Key2 == KomokuID.BumonKubun2))
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.BumonDisplayDigits));
                            }
                            else if ((condition.Key2 == KomokuID.TorihikisakiKubun1) || (condition.Key2 == KomokuID.TorihikisakiKubun2) || (condition.Key2 == KomokuID.TorihikisakiKubun3) || (condition.Key2 == KomokuID.TorihikisakiKubun4) || (condition.Key2 == KomokuID.TorihikisakiKubun5))
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.TorihikisakiKubunDisplayDigits));
                            }
                            else if ((condition.Key2 == KomokuID.SyohinKubun1) || (condition.Key2 == KomokuID.SyohinKubun2) || (condition.Key2 == KomokuID.SyohinKubun3) || (condition.Key2 == KomokuID.SyohinKubun4) || (condition.Key2 == KomokuID.SyohinKubun5))
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.SyohinKubunDisplayDigits));
                            }
                            else if (condition.Key2 == KomokuID.Tekiyo)
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.TekiyoDisplayDigits));
                            }
                            else if (condition.Key2 == KomokuID.Tag)
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code);
                            }
                            else if (condition.Key2 == KomokuID.FormHaifuSaki)
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, dataRow.Key2Mei1, dataRow.Key2Mei2);
                            }
                        }
                        #endregion

                        #region 管理外
                        else if (dataRow.DataKubun == DataKubunType.KanriGai)
                        {
                            // Unmanaged rows show a fixed label. When a code column is shown, the
                            // label is pushed right by the code length plus 2 and the cut limit
                            // grows by the same amount. For example, a code length of 8 gives 10
                            // leading spaces and a limit of SyohinMeiDisplayDigits + 10.
                            int masterCodeLength = condition.SysInfo.GetCodeLength(condition.Key2) + 2;
                            if (condition.Key2 == KomokuID.Syohin)
                            {
                                if (condition.IsScd)
                                {
                                    context.Item.Value = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(masterCodeLength) + "管  理  外", condition.SyohinMeiDisplayDigits + masterCodeLength);
                                }
                                else
                                {
                                    context.Item.Value = KomokuEdit.GetDisplayDigitText("管  理  外", condition.SyohinMeiDisplayDigits);
                                }
                            }
                            else if (condition.Key2 == KomokuID.Torihikisaki)
                            {
                                context.Item.Value = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(masterCodeLength) + "管  理  外", condition.TorihikisakiDisplayDigits + masterCodeLength);
                            }
                        }
                        #endregion
                    }
                    else if (context.Item.Name == "Key2Mei2")
                    {
                        if (condition.Key2 == KomokuID.Torihikisaki)
                        {
                            int masterCodeLength = condition.SysInfo.ShireKeta + 2 + 4;
                            context.Item.Value = (string.Empty.PadLeft(masterCodeLength) + KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei2, condition.TorihikisakiDisplayDigits - 4));
                        }
                        else if (condition.Key2 == KomokuID.Syohin)
                        {
                            // For products, RowDefault rows get an empty value here. Other row
                            // layouts repeat the product name logic of Key2CodeMei1, including the
                            // unmanaged label.
                            if (context.RowType == "RowDefault")
                            {
                                context.Item.Value = string.Empty;
                            }
                            else
                            {
                                if (dataRow.DataKubun == DataKubunType.KanriGai)
                                {
                                    int masterCodeLength = condition.SysInfo.GetCodeLength(condition.Key2) + 2;
                                    if (condition.IsScd)
                                    {
                                        context.Item.Value = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(masterCodeLength) + "管  理  外", condition.SyohinMeiDisplayDigits + masterCodeLength);
                                    }
                                    else
                                    {
                                        context.Item.Value = KomokuEdit.GetDisplayDigitText("管  理  外", condition.SyohinMeiDisplayDigits);
                                    }
                                }
                                else
                                {
                                    if (condition.IsScd)
                                    {
                                        context.Item.Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, dataRow.Key2Code, KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.SyohinMeiDisplayDigits));
                                    }
                                    else
                                    {
                                        context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key2Mei1, condition.SyohinMeiDisplayDigits);
                                    }
                                }
                            }
                        }
                    }
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        if (condition.Key2 == KomokuID.Syohin)
                        {
                            // When codes are shown, the second name is indented by SyohinKeta + 2
                            // spaces so it lines up below the name rather than the code.
                            string space = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                            context.Item.Value = space + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, condition.SyohinMei2DisplayDigits);
                        }
                    }
                    else if (context.Item.Name == "Kikaku_Color_Size")
                    {
                        if (condition.Key2 == KomokuID.Syohin)
                        {
                            string space = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                            // Uses the same indent as SyohinMei2; the spec, colour and size text
                            // is built from the three record fields and the condition.
                            context.Item.Value = space + KomokuEdit.EditKikakuColorSize(dataRow.KikakuKataban, dataRow.Color, dataRow.Size, condition);
                        }
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Excel_Item出力の前トリガ
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The base handler runs first. Header captions are merged into one cell, and footer
            // items carry numeric codes and values.
            base.OnBeginItemExcel(context);
            S4D00OutputEntity dataRow = context.Record as S4D00OutputEntity;
            switch (context.Item.OutputClass)
            {
                case OutputClass.Header:
                    //列見出し１を10桁まで空白で埋め、列見出し２と連結して出力する。
                    if (context.Item.Name.Contains("Caption"))
                    {
                        int retsuNo = GetRetsuNo(dataRow, context.Item.Name);
                        ColumnInfo info = GetColInfo(retsuNo);
                        if (info != null)
                        {
                            string caption = info.DisplayName1;
                            // Pads the first caption with spaces until StringTool.GetStringLength
                            // reports 10. A caption already 10 or longer gets no padding before
                            // the second caption is appended.
                            for (int i = StringTool.GetStringLength(caption); i < 10; i++)
                            {
                                caption += " ";
                            }
                            context.Item.Value = caption + info.DisplayName2;
                        }
                    }
                    break;
                case OutputClass.Footer:
                    // Purchase subject, Denku, DataKubun and GyoKubun are written as their integer
                    // values. Denku is written only when IsDenkuGoto is set.
                    BES4D00Condition condition = ((List<BES4D00Condition>)context.Header)[0];
                    if (context.Item.Name == "ShireKamoku")
                    {
                        context.Item.Value = (int)dataRow.ShireKamoku;
                    }
                    else if ((context.Item.Name == "Key0Denku" && condition.IsDenkuGoto))
                    {
                        context.Item.Value = (int)dataRow.Key0Denku;
                    }
                    else if (context.Item.Name == "DataKubun")
                    {
                        context.Item.Value = (int)dataRow.DataKubun;
                    }
                    else if (context.Item.Name == "GyoKubun")
                    {
                            context.Item.Value = (int)dataRow.GyoKubun;
                    }
                    else if (context.Item.Name == "GyoKubunMei")
                    {
                        // Suryo becomes "数量" and Shire becomes "金額". Any other line type, such as
                        // None, produces an empty cell.
                        string gyoKubunMei = string.Empty;
                        switch (dataRow.GyoKubun)
                        {
                            case GyoKubunType.Suryo:
                                gyoKubunMei = "数量";
                                break;
                            case GyoKubunType.Shire:
                                gyoKubunMei = "金額";
                                break;
                        }
                        context.Item.Value = gyoKubunMei;
                    }
                    else if (context.Item.Name == "Key2Mei1")
                    {
                        // Only unmanaged rows get the fixed label; for other rows the item keeps
                        // the value it already has.
                        if (dataRow.DataKubun == DataKubunType.KanriGai)
                        {
                            context.Item.Value = "管  理  外";
                        }
                    }
                    else if (context.Item.Name.Contains("Data"))
                    {
                        // The column number comes straight from the item name without the sub page
                        // offset, and the record's GyoKubun decides which figure SetValue writes.
                        SetValue(context, DataHelper.GetData(dataRow, DataHelper.GetRetsuNo(context.Item.Name)), dataRow.GyoKubun);
                    }
                    break;
            }
        }
        

        /// <summary>
        /// 改ページ
        /// ① 集計キー計行の後で改ページ
        /// ② 合計行の後、次行の伝区が大きい場合改ページ
        /// ③ 仕入科目毎に改ページ
        /// ④ 合計行の後、次の可視仕切行へ改ページ
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages, so all rows stay on one sheet.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }
            bool retVal = false;

            S4D00OutputEntity dataRow = context.Record as S4D00OutputEntity;
            S4D00OutputEntity nextDataRow = context.PeekNextRecord() as S4D00OutputEntity;
            // The last record has no next record, so it never forces a break. The rules below are
            // checked in order, and the first match wins.
            if (dataRow != null && nextDataRow != null)
            {
                // 当行が集計キー計行で、次行が合計行でなければあたらしいページ
                if (dataRow.DataKubun == DataKubunType.Key1Total
                    && nextDataRow.DataKubun != DataKubunType.Total)
                {
                    retVal = true;
                }
                // 当行が合計行で、次行の伝区が大きければあたらしいページ
                else if (dataRow.DataKubun == DataKubunType.Total
                    && (int)dataRow.Key0Denku < (int)nextDataRow.Key0Denku)
                {
                    retVal = true;
                }
                // 次行の仕入科目が変わる場合改ページ
                else if (dataRow.ShireKamoku != nextDataRow.ShireKamoku)
                {
                    m_MainPage = 0;
                    m_SubPage = 1;
                    m_CurrentSubPageIndex = 0;
                    retVal = true;
                }
                else if (dataRow.DataKubun == DataKubunType.Total)
                {
                    m_MainPage = 0;
                    // 改ページは次の仕切行に進める。
                    m_SubPage++;
                    m_CurrentSubPageIndex++;
                    while (m_CurrentSubPageIndex < SubPageVisibles.Count)
                    {
                        if (SubPageVisibles[m_CurrentSubPageIndex])
                        {
                            // 可視仕切行を見つかる場合退出
                            break;
                        }
                        m_CurrentSubPageIndex++;
                    }
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 印刷列情報を取得する
        /// </summary>
        /// <param name="retsuNo"></param>
        /// <returns></returns>
        private ColumnInfo GetColInfo(int retsuNo)
        {
            // Returns the first column whose RestuNo equals the number, or null when none matches.
            return ColumnList.Find((col) => col.RestuNo == retsuNo);
        }

        /// <summary>
        /// 列番号を取得する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        protected int GetRetsuNo(S4D00OutputEntity target, string name)
        {
            int retsuNo = DataHelper.GetRetsuNo(name);
            // Each sub page shows 12 columns, so the slot number from the item name is offset by
            // the block index. For example, slot 3 on index 2 becomes 27. A number with no
            // matching column becomes -1.
            retsuNo += m_CurrentSubPageIndex * 12;
            
            // 有効列かを判断する
            if (GetColInfo(retsuNo) == null)
            {
                retsuNo = -1;
            }

            return retsuNo;
        }

        /// <summary>
        /// 値セット処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        protected void SetValue(DocumentContext context, BES4D00Data data, GyoKubunType gyoType)
        {
            // Missing or empty data leaves the cell blank.
            if (data == null || data.IsEmpty)
            {
                context.Item.Value = null;
                return;
            }

            //空データの場合は出力しない。
            BES4D00Condition condition = ((List<BES4D00Condition>)context.Header)[0];
            S4D00OutputEntity info = context.Record as S4D00OutputEntity;
            string suffix = DataHelper.GetSuffix(gyoType, true);
            // The suffix for the line type is fetched up front, and DataHelper.GetValueMode
            // chooses one of three results: blank, suffix text only, or a formatted value.
            ValueMode valueMode = DataHelper.GetValueMode(info, data, gyoType);
            if (valueMode == ValueMode.Empty)
            {
                context.Item.Value = null;
                return;
            }

            if (valueMode == ValueMode.SuffixOnly)
            {
                // Outside Excel the suffix is written as text and the numeric format is cleared.
                // In Excel the cell is left empty so that no text enters a numeric column.
                if (context.OutputType != OutputType.Excel)
                {
                    //数値の場合Excelが正的に認識しない為「－」、「△」文字列は出力しない
                    context.Item.Value = suffix;
                    context.Item.Format = string.Empty;
                }
                else
                {
                    context.Item.Value = null;
                }
                return;
            }


            if (valueMode == ValueMode.Value)
            {
                // The item's format string is parsed, given the suffix and written back. The minus
                // colour is set from the sign of the value before any unit conversion.
                MoneyFormat mf = MoneyFormat.ToMoneyFormat(context.Item.Format);
                mf.Suffix = suffix;
                context.Item.Format = MoneyFormat.ToFormatString(mf);
                decimal val = DataHelper.GetValue(data, gyoType, condition.InKomiFlg);
                // セルの色を変更する
                context.Item.UseMinusColor = (val < 0m);

                switch (gyoType)
                {
                    case GyoKubunType.Suryo:
                        // Quantities use the record's MaxSuryoKeta for their digit format. Amounts
                        // are converted with rounding only when the output unit is thousands.
                        int max = info.MaxSuryoKeta;
                        SetDigitFormat(context, max);
                        break;
                    case GyoKubunType.Shire:
                        if (condition.OutputTani == KingakuOutputTani.Sen)
                        {
                            val = ClTool.KingakuToThousands(val, FractionRoundType.Round);
                        }
                        break;
                }
                context.Item.Value = val;
            }
        }

        /// <summary>
        /// Excel code column captions: tag, Tekiyo and FormHaifuSaki use the bare item name,
        /// department groups use a fixed caption, and all others append "コード" to the name.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            if ((key == KomokuID.Tag) || (key == KomokuID.Tekiyo) || (key == KomokuID.FormHaifuSaki))
            {
                return sysInfo.GetName(key, false);
            }
            else if (key == KomokuID.BumonGroup)
            {
                return "部門グループコード";
            }
            else
            {
                return sysInfo.GetName(key, false) + "コード";
            }
        }

        /// <summary>
        /// Suppliers get a numbered first-name caption, Tekiyo uses the TagMei name, tags and
        /// FormHaifuSaki get no caption, and all others append "名".
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.Torihikisaki)
            {
                return sysInfo.GetName(key, false) + "名１";
            }
            else if (key == KomokuID.Tekiyo)
            {
                return sysInfo.GetName(KomokuID.TagMei, false);
            }
            else if ((key == KomokuID.FormHaifuSaki) || (key == KomokuID.Tag))
            {
                return string.Empty;
            }
            else if (key == KomokuID.BumonGroup)
            {
                return "部門グループ名";
            }
            else
            {
                return sysInfo.GetName(key, false) + "名";
            }
        }
        /// <summary>
        /// Only suppliers have a second-name caption; every other key returns an empty string.
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.Torihikisaki)
            {
                return sysInfo.GetName(key, false) + "名２";
            }
            else
            {
                return string.Empty;
            }
        }
                
        protected bool HasSyohinMei2Row(BES4D00Condition condition, string syohinMei2)
        {
            // The extra line needs both the condition switch and a non-empty second name; null and
            // empty names both count as absent.
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        protected bool HasKikakuRow(BES4D00Condition condition, S4D00OutputEntity dataRow)
        {
            // Any one enabled field with a non-empty value, whether spec/model, colour or size, is
            // enough for the extra line; the checks stop at the first match.
            if (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban))
            {
                return true;
            }
            if (condition.IsColor && !string.IsNullOrEmpty(dataRow.Color))
            {
                return true;
            }
            if (condition.IsSize && !string.IsNullOrEmpty(dataRow.Size))
            {
                return true;
            }
            
            return false;
        }
        #endregion
    }
}
