/*
 * Lays out a purchase ledger report keyed by item name. The output framework calls these overrides
 * for each page, record and item, and each one reads the condition list from context.Header and
 * the current record from context.Record. SetRowType picks the template row name for each record
 * and queues extra follow-on row names in AnyRowTypes. OnBeforeRecordOutput uses those names to
 * move a row group to a new page when it would not fit, and OnAfterRecordOutput inserts a copy of
 * the record for each queued name plus blank separator rows. NeedToNextPage breaks pages on a
 * change of denku or Key1Code. OnBeginPage writes Excel bookmarks and keeps the last denku and
 * range code in two fields, and OnBeginItemPrint fills or suppresses single header and body cells
 * with help from GetHoseiValue and SetMinusColor.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 仕入帳／購買帳（品名）のドキュメント出力処理定義クラス。
    /// </summary>
    public class ReportOutputDocumentHinmei : PelrinixReportOutputDocumentBase<BES7600Condition>
    {
        /// <summary>
        /// しおり出力用レンジコードバックアップ
        /// </summary>
        private string m_BookMarkCode = null;
        /// <summary>
        /// しおり出力用伝区バックアップ
        /// </summary>
        private short m_BookMarkDenku = -1;

        #region 継承元ドキュメントメソッドオーバーライド

        /// <summary>
        /// ページの開始時に発生します。
        /// Excel出力時に、しおり（伝区、レンジコード）を設定します。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginPage(TORMETO.OutputTools.DocumentContext context)
        {
            // Header is expected to be a List<BES7600Condition>, and every method in this class
            // reads only its first element. The `as` cast gives null for any other type, and the
            // guard below turns that into a no-op.
            List<BES7600Condition> headerList = context.Header as List<BES7600Condition>;
            S7600OutputEntityHinmei outputEntityHinmei = context.Record as S7600OutputEntityHinmei;

            // Without a condition list or a record of this entity type there is nothing to
            // bookmark, so the page start is ignored.
            if (headerList == null || outputEntityHinmei == null) { return; }

            //--- ブックマーク処理
            if (context.OutputType == OutputType.Excel)
            {
                // When a Key1 break item is chosen, two bookmark levels are written: denku at
                // level one and the Key1 range code at level two. With KomokuID.None only the
                // denku level is written.
                if (headerList[0].Key1 != KomokuID.None)
                {
                    //--- ブックマークの伝区を設定する。
                    if ((int)outputEntityHinmei.denku != m_BookMarkDenku)
                    {
                        string denku = Define.EditDenkuForBookmark(outputEntityHinmei.denku);
                        context.BookMark1 = denku.Trim();
                        m_BookMarkDenku = (short)outputEntityHinmei.denku;

                        // Forgetting the remembered range code makes the level-two bookmark be
                        // rewritten under the new denku even when the code repeats. For example,
                        // code A under denku X followed by code A under denku Y still gets its own
                        // second-level bookmark.
                        m_BookMarkCode = null;
                    }
                    //--- ブックマークのレンジコードを設定する。
                    if (outputEntityHinmei.BookMarkCode != m_BookMarkCode)
                    {
                        // Department group codes are edited with the department digit count and
                        // first name only. Every other Key1 item goes through the generic
                        // code-and-name editor with both names.
                        string codeBookmark = string.Empty;
                        if (headerList[0].Key1 == KomokuID.KaiharaitsukeBumonGroupCode)
                        {
                            codeBookmark = KomokuEdit.EditFormBumonGroupCode(headerList[0].SysInfo.BumonKeta, outputEntityHinmei.BookMarkCode, outputEntityHinmei.BookMarkMei1);
                        }
                        else
                        {
                            //--- それ以外はコードと名称を編集
                            codeBookmark = KomokuEdit.EditCode(headerList[0].Key1, headerList[0].SysInfo, outputEntityHinmei.BookMarkCode, outputEntityHinmei.BookMarkMei1, outputEntityHinmei.BookMarkMei2);
                        }

                        // The edited text is trimmed so that padding from the edit helpers is not
                        // carried into the bookmark caption.
                        context.BookMark2 = codeBookmark.Trim();
                        // The raw code is remembered, not the edited caption, so the comparison
                        // above checks codes.
                        m_BookMarkCode = outputEntityHinmei.BookMarkCode;
                    }
                }
                else
                {
                    //--- ブックマークの伝区を設定する。
                    if ((int)outputEntityHinmei.denku != m_BookMarkDenku)
                    {
                        // Without a Key1 break only denku drives bookmarks, and m_BookMarkCode is
                        // left untouched here.
                        string denku = Define.EditDenkuForBookmark(outputEntityHinmei.denku);
                        context.BookMark1 = denku.Trim();
                        m_BookMarkDenku = (short)outputEntityHinmei.denku;
                    }
                }
            }
        }

        /// <summary>
        /// 行名の設定を行います。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void SetRowType(TORMETO.OutputTools.DocumentContext context)
        {
            //--- Condition
            List<BES7600Condition> headerList = context.Header as List<BES7600Condition>;

            //--- OutputEntity
            S7600OutputEntityHinmei dataRow = context.Record as S7600OutputEntityHinmei;
            // The previously output record is needed only to alternate the names of consecutive
            // consumption-tax adjustment rows further down.
            S7600OutputEntityHinmei dataRowPrev = context.PeekPreviousRecord() as S7600OutputEntityHinmei; //前に出力したレコード

            //--- 行名追加用の入れ物を削除
            dataRow.AnyRowTypes.Clear();

            // Only header, detail and breakdown rows get a name here. Any other DataKubun, such as
            // the total rows, keeps whatever RowType it already carries. AnyRowTypes is cleared
            // above first, so a repeated call does not pile up duplicate follow-on names.
            switch (dataRow.DataKubun)
            {
                case BES7600.DataKubunType.Header: //画面ヘッダは常にRowDefault_Hedarとする
                    dataRow.RowType = "RowDefault_Hedar"; break;

                // Detail rows map master kind and tax kind to RowDefault1–8. Within each master
                // kind, NaiZei or GaiZei gives the odd name and Hikazei or Menzei gives the even
                // one, so a customer-master line with Menzei becomes RowDefault4. Other-master
                // rows get RowDefault9 for zero quantity and RowDefault10 otherwise. Only when
                // none of these match is the adjustment-row test tried. If that also fails,
                // RowType keeps its previous value.
                case BES7600.DataKubunType.Syousai:
                    //--- （非）課税取引
                    if ((dataRow.MasterKubun == MasterType.Hinmei) && (dataRow.ZeiKubun == BES7600.ZeiType.NaiZei || dataRow.ZeiKubun == BES7600.ZeiType.GaiZei))
                        dataRow.RowType = "RowDefault1";
                    else if ((dataRow.MasterKubun == MasterType.Hinmei) && (dataRow.ZeiKubun == BES7600.ZeiType.Hikazei || dataRow.ZeiKubun == BES7600.ZeiType.Menzei))
                        dataRow.RowType = "RowDefault2";
                    else if ((dataRow.MasterKubun == MasterType.Kokyaku) && (dataRow.ZeiKubun == BES7600.ZeiType.NaiZei || dataRow.ZeiKubun == BES7600.ZeiType.GaiZei))
                        dataRow.RowType = "RowDefault3";
                    else if ((dataRow.MasterKubun == MasterType.Kokyaku) && (dataRow.ZeiKubun == BES7600.ZeiType.Hikazei || dataRow.ZeiKubun == BES7600.ZeiType.Menzei))
                        dataRow.RowType = "RowDefault4";
                    else if ((dataRow.MasterKubun == MasterType.Tekiyo) && (dataRow.ZeiKubun == BES7600.ZeiType.NaiZei || dataRow.ZeiKubun == BES7600.ZeiType.GaiZei))
                        dataRow.RowType = "RowDefault5";
                    else if ((dataRow.MasterKubun == MasterType.Tekiyo) && (dataRow.ZeiKubun == BES7600.ZeiType.Hikazei || dataRow.ZeiKubun == BES7600.ZeiType.Menzei))
                        dataRow.RowType = "RowDefault6";
                    else if ((dataRow.MasterKubun == MasterType.Wari) && (dataRow.ZeiKubun == BES7600.ZeiType.NaiZei || dataRow.ZeiKubun == BES7600.ZeiType.GaiZei))
                        dataRow.RowType = "RowDefault7";
                    else if ((dataRow.MasterKubun == MasterType.Wari) && (dataRow.ZeiKubun == BES7600.ZeiType.Hikazei || dataRow.ZeiKubun == BES7600.ZeiType.Menzei))
                        dataRow.RowType = "RowDefault8";

                    //--- 建値／為替
                    else if ((dataRow.MasterKubun == MasterType.Other) && (dataRow.Suryo == 0))
                        dataRow.RowType = "RowDefault9";
                    else if ((dataRow.MasterKubun == MasterType.Other) && (dataRow.Suryo != 0))
                        dataRow.RowType = "RowDefault10";

                    //--- 消費税負担金額（丸め端数処理で調整された場合）
                    else if ((dataRow.DataKubun == BES7600.DataKubunType.Syousai) &&
                             (dataRow.ChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || dataRow.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei))
                    {
                        // Consecutive adjustment rows alternate names: if the previous record was
                        // Cyosei1 this one becomes Cyosei2, otherwise it becomes Cyosei1. A run of
                        // three therefore reads 1, 2, 1. When there is no previous record the `?.`
                        // yields null, so the row gets Cyosei1.
                        if (dataRowPrev?.RowType == "RowDefaultSyohizeiCyosei1")
                            dataRow.RowType = "RowDefaultSyohizeiCyosei2";
                        else
                            dataRow.RowType = "RowDefaultSyohizeiCyosei1";
                    }

                    // 上記では行名を設定したが、ここでは行名の設定は上記では行わず
                    // ２行目以降の行名一覧へ行名を追加する。
                    //--- 商品名２
                    if (headerList[0].IsSyohinMei2 && !string.IsNullOrEmpty(dataRow.SyohinMei2))
                    {
                        // Names in AnyRowTypes do not replace RowType. OnAfterRecordOutput inserts
                        // one copy of the record per name, in the order added, so the second
                        // product-name line comes before the spec line.
                        dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                    }

                    // 上記では行名を設定したが、ここでは行名の設定は上記では行わず
                    // ２行目以降の行名一覧へ行名を追加する。
                    //--- 規格型番、色、サイズ
                    if (HasKikakuRow(headerList[0], dataRow))
                    {
                        // The spec, colour and size line is queued only when HasKikakuRow finds at
                        // least one enabled, non-empty value.
                        dataRow.AnyRowTypes.Add("RowDefault_KikakuKataban");
                    }
                    break;
                // Breakdown rows always use the single RowUchiwake template regardless of master
                // or tax kind.
                case BES7600.DataKubunType.Uchiwake:
                    dataRow.RowType = "RowUchiwake"; break;
            }
        }

        /// <summary>
        /// 規格型番・色・サイズの行を出力するか判定します
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="dataRow">出力レコード</param>
        /// <returns>出力する場合は true</returns>
        protected bool HasKikakuRow(BES7600Condition condition, S7600OutputEntityHinmei dataRow)
        {
            // Returns true as soon as one of spec number, colour or size is both switched on in
            // the condition and non-empty on the record. For example, IsKikaku false but IsColor
            // true with a non-empty Color gives true. A null value counts the same as an empty
            // one.
            if (!(condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban))
                && !(condition.IsColor && !string.IsNullOrEmpty(dataRow.Color))
                && !(condition.IsSize && !string.IsNullOrEmpty(dataRow.Size)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 改ページが必要か判定し必要なら改ページをします
        /// </summary>
        /// <param name="context">出力コンテキスト</param>
        /// <returns></returns>
        protected override bool NeedToNextPage(TORMETO.OutputTools.DocumentContext context)
        {
            //--- OutputEntity
            S7600OutputEntityHinmei outputEntity = context.Record as S7600OutputEntityHinmei;
            // At the final record PeekNextRecord yields nothing (or another type), and the guard
            // below then asks for no break.
            S7600OutputEntityHinmei nextOutputEntity = context.PeekNextRecord() as S7600OutputEntityHinmei;

            if (outputEntity == null || nextOutputEntity == null) { return false; }

            // A change of denku always starts a new page, since the header SubTitle is taken from
            // the current record's denku.
            if (outputEntity.denku != nextOutputEntity.denku)
            {
                return true;
            }
            // A change of Key1Code breaks the page unless the next row is a breakdown row, so a
            // Key1Code change alone never breaks before an Uchiwake row. A denku change above
            // still does.
            if (outputEntity.Key1Code != nextOutputEntity.Key1Code && nextOutputEntity.DataKubun != BES7600.DataKubunType.Uchiwake)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// レコードの出力直前に発生します。
        /// 出力対象の行がページに印刷できない場合は改ページします。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeforeRecordOutput(TORMETO.OutputTools.DocumentContext context)
        {
            // The base handling runs first, and the checks below can only add a page break on top
            // of it.
            base.OnBeforeRecordOutput(context);

            S7600OutputEntityHinmei dataRow = context.Record as S7600OutputEntityHinmei;
            if (dataRow == null) { return; }

            switch (dataRow.DataKubun)
            {
                //--- 明細行
                case BES7600.DataKubunType.Syousai:
                    // This is a copy, so adding the main RowType does not add it to AnyRowTypes
                    // itself. OnAfterRecordOutput later iterates AnyRowTypes to insert rows, and
                    // adding to it would print the detail line twice.
                    List<string> rowNames = new List<string>(dataRow.AnyRowTypes);
                    rowNames.Add(dataRow.RowType);
                    // The main row and all of its follow-on rows are tested together. If the group
                    // does not fit, the whole detail moves to the next page rather than leaving
                    // its continuation lines behind.
                    if (!context.IsPrintAbleRow(rowNames))
                    {
                        context.NextPage = true;
                    }
                    break;

                // --- 伝票計レコード
                case BES7600.DataKubunType.Denpyo:
                // All six total kinds use the row names the entity itself reports in
                // PrintableRowNames. Header and breakdown rows get no fit check here.
                case BES7600.DataKubunType.DenpyoDaihyoHoka:

                // --- 日計レコード
                case BES7600.DataKubunType.Hi:
                case BES7600.DataKubunType.HiDaihyoHoka:

                // --- 期間合計レコード
                case BES7600.DataKubunType.Ki:
                case BES7600.DataKubunType.KiDaihyoHoka:

                    if (!context.IsPrintAbleRow(dataRow.PrintableRowNames))
                    {
                        context.NextPage = true;
                    }
                    break;

            }
        }

        /// <summary>
        /// レコードの出力直後に発生します。
        /// 明細行の２行目以降の行と、必要な空行を挿入します。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnAfterRecordOutput(TORMETO.OutputTools.DocumentContext context)
        {
            // Read for consistency with the other handlers; nothing below uses it.
            List<BES7600Condition> headerList = context.Header as List<BES7600Condition>;

            //--- OutputEntity
            S7600OutputEntityHinmei dataRow = context.Record as S7600OutputEntityHinmei;
            S7600OutputEntityHinmei nextDataRow = context.PeekNextRecord() as S7600OutputEntityHinmei;

            // When there is no following record, the method returns before any insertion, so
            // nothing below runs for the final record.
            if (nextDataRow == null) { return; }

            // 内訳行以外の行の後に内訳行が続く場合は空行を挿入する。
            if (dataRow.DataKubun != BES7600.DataKubunType.Uchiwake &&
                nextDataRow != null && nextDataRow.DataKubun == BES7600.DataKubunType.Uchiwake)
            {
                // A blank row is inserted when any non-breakdown row is directly followed by a
                // breakdown row. Each inserted row is built from dataRow through the entity's
                // copying constructor, with only RowType set.
                base.InsertRow(new S7600OutputEntityHinmei(dataRow) { RowType = "RowBlank" });
            }

            switch (dataRow.DataKubun)
            {
                //--- 明細行
                case BES7600.DataKubunType.Syousai:
                    // One copy of the detail record is inserted for each follow-on name queued by
                    // SetRowType, in the queued order.
                    dataRow.AnyRowTypes.ForEach(delegate (string type)
                    {
                        base.InsertRow(new S7600OutputEntityHinmei(dataRow) { RowType = type });
                    });
                    // 明細行の後に別のヘッダ行が続く場合は空行を挿入
                    if (dataRow.HeaderId != nextDataRow.HeaderId && nextDataRow.DataKubun == BES7600.DataKubunType.Header)
                    {
                        // A detail row followed by a header row with a different HeaderId gets a
                        // blank line before the new header block.
                        base.InsertRow(new S7600OutputEntityHinmei(dataRow) { RowType = "RowBlank" });
                    }
                    break;

                //--- 集計行
                case BES7600.DataKubunType.Denpyo:
                // Only slip and daily totals are listed. Period totals (Ki, KiDaihyoHoka) get no
                // blank row before a following header.
                case BES7600.DataKubunType.DenpyoDaihyoHoka:
                case BES7600.DataKubunType.Hi:
                case BES7600.DataKubunType.HiDaihyoHoka:

                    // 次の行がヘッダ行であれば空行を挿入
                    if (nextDataRow.DataKubun == BES7600.DataKubunType.Header)
                    {
                        base.InsertRow(new S7600OutputEntityHinmei(dataRow) { RowType = "RowBlank" });
                    }
                    break;
            }

        }

        /// <summary>
        /// 項目の出力を開始する直前に発生します。本メソッドでのみ、<see cref="DocumentContext.Item"/> プロパティがゼロ数パディングされた Value で返されます。
        /// </summary>
        /// <param name="context"></param>
        /// <exception cref="TormetoArgumentException">想定外の TaxKind が渡された場合にスローされます。</exception>
        /// <remarks>
        /// 各出力項目単位に割り当てられたハンドラです。
        /// 条件を判定し出力させたい文字列を Item.Value へ代入します。
        /// また上書きして出力されたくない項目 はnullを設定して出力を抑制してください。
        /// </remarks>
        protected override void OnBeginItemPrint(TORMETO.OutputTools.DocumentContext context)
        {
            // Per the summary, the base call is where Item.Value arrives zero-padded. Each case
            // below replaces or nulls that value, or leaves it as it is.
            base.OnBeginItemPrint(context);

            // Unnamed items are left exactly as the base produced them.
            if (string.IsNullOrEmpty(context.Item.Name)) { return; }

            //Condition
            List<BES7600Condition> headerList = context.Header as List<BES7600Condition>;

            //OutputEntity
            S7600OutputEntityHinmei outputEntity = context.Record as S7600OutputEntityHinmei;

            //RecordIndex は、有効なレコードのみを対象としたレコードインデックスであり、呼び出し時点で有効なレコードを指しております。
            //処理済みの前のレコードを取得するには PeekPreviousRecord() を使用してください。
            S7600OutputEntityHinmei outputEntityPrev = context.PeekPreviousRecord() as S7600OutputEntityHinmei; //１件前に出力したレコードです

            //--- ワーク
            string str = string.Empty;

            // Only Header and Body items are handled. Items of any other OutputClass, and names
            // not listed in a case, keep the base value.
            switch (context.Item.OutputClass)
            {
                case OutputClass.Header:
                    switch (context.Item.Name)
                    {
                        //--- 全ヘッダ共通
                        case "Title":
                            // Program key S760001 selects the purchase-book title. Any other key,
                            // including null, selects the other title.
                            context.Item.Value = (headerList[0].ProgramKey == "S760001") ? "仕入帳" : "購買帳"; break;
                        case "SubTitle":
                            // Only the four listed denku values set a subtitle. Any other denku
                            // leaves the item's existing value.
                            switch (outputEntity.denku)
                            {
                                case Denku.Kake: context.Item.Value = "掛  買"; break;
                                case Denku.Genkin: context.Item.Value = "現  金"; break;
                                case Denku.Card: context.Item.Value = "カード"; break;
                                case Denku.Sonota: context.Item.Value = "その他"; break;
                            }
                            break;

                        //--- 品名毎
                        case "Key1Title":
                            // With no Key1 chosen the caption item is left unchanged. Otherwise it
                            // reads "item name：edited code", joined with a full-width colon.
                            if (headerList[0].Key1 != KomokuID.None)
                            {
                                // The final true argument is passed through to the name editor
                                // unchanged.
                                string kubunName = KomokuEdit.EditBunruiId(headerList[0].Key1, headerList[0].SysInfo, true);
                                string kubunValue = string.Empty;
                                if (headerList[0].Key1 == KomokuID.KaiharaitsukeBumonGroupCode)
                                {
                                    //--- 部門グループコードの場合のみ、以降を部門名で編集したものを表示
                                    kubunValue = KomokuEdit.EditFormBumonGroupCode(headerList[0].SysInfo.BumonKeta, outputEntity.Key1Code, outputEntity.Key1Mei1);
                                }
                                else
                                {
                                    //--- それ以外はコードと名称を編集
                                    kubunValue = KomokuEdit.EditCode(headerList[0].Key1, headerList[0].SysInfo, outputEntity.Key1Code, outputEntity.Key1Mei1, outputEntity.Key1Mei2);
                                }

                                context.Item.Value = kubunName + "：" + kubunValue;
                            }
                            break;
                        case "TitleOther":
                            // Period caption built from the era setting and the calculated from/to
                            // dates in the condition.
                            context.Item.Value = KomokuEdit.EditDateFromTo(headerList[0].SysInfo.Nengo, headerList[0].CalcDateFrom, headerList[0].CalcDateTo);
                            break;

                        // Builds the column caption so that each label lines up with the digit
                        // width of its column.
                        case "DenpyoHeaderCaption":
                            int keta = -1;
                            int butsumonKetaWork = -1;
                            switch (headerList[0].SysInfo.DenpyoNoKeta)
                            {
                                //--- 伝票№６桁
                                case DenpyoNoKetaType.Roku:
                                    keta = 6;
                                    break;
                                //--- 伝票№８桁
                                case DenpyoNoKetaType.Hachi:
                                    keta = 8;
                                    break;
                            }

                            // 部門は最低４桁とし、４桁以上の場合はその桁数を使用
                            butsumonKetaWork = headerList[0].SysInfo.BumonKeta >= 4 ? headerList[0].SysInfo.BumonKeta : 4;
                            // Each label is padded to its width minus 2. With 6-digit slips,
                            // "伝票No".PadLeft(4) is unchanged, while 8 digits gives PadLeft(6) and
                            // two leading spaces. The department width is at least 4: BumonKeta 3
                            // gives PadRight(2), which leaves "部門" unchanged, and BumonKeta 6 adds
                            // two trailing spaces.
                            context.Item.Value =
                                   "伝票No".PadLeft(keta - 2) + " "
                                 + "部門".PadRight(butsumonKetaWork - 2) + " "
                                 + "担当".PadRight(headerList[0].SysInfo.TantosyaKeta - 2) + "     取 引 先";
                            break;

                        case "Irisu":
                            // The captions for case quantity and box count come from the system
                            // settings rather than fixed text.
                            context.Item.Value = headerList[0].SysInfo.IrisuMei;
                            break;

                        case "Hakosu":
                            context.Item.Value = headerList[0].SysInfo.HakosuMei;
                            break;
                    }
                    break;

                case OutputClass.Body:
                    switch (context.Item.Name)
                    {
                        //--- 共通
                        case "Ku":
                            // The slip-kind column is blank on consumption-tax adjustment rows.
                            // Otherwise Ku is written as a short number.
                            if (outputEntity.ChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || outputEntity.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei) context.Item.Value = null;
                            else context.Item.Value = (short)outputEntity.Ku;
                            break;
                        case "TotalTitle":
                            str = string.Empty;
                            // IsUchiwakeWithWari is true only when both the tax-rate column and
                            // the per-rate breakdown are printed. In that mode the plain Hi and Ki
                            // rows carry the caption and the DaihyoHoka rows are blank. Otherwise
                            // it is the reverse, so with the breakdown off a Hi row is blank and
                            // HiDaihyoHoka shows 日計. Any other DataKubun leaves the value alone.
                            bool IsUchiwakeWithWari = headerList[0].IsZeiRitsu && headerList[0].IsZeiRitsuBetsuUchiwake;
                            switch (outputEntity.DataKubun)
                            {
                                case BES7600.DataKubunType.Hi:
                                    //--- ヘッダに「税率別内訳」印刷時の制御
                                    if (IsUchiwakeWithWari)
                                    {
                                        context.Item.Value = "【日        計】";
                                    }
                                    else
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                    break;
                                case BES7600.DataKubunType.HiDaihyoHoka:
                                    //--- ヘッダに「税率別内訳」印刷時の制御
                                    if (IsUchiwakeWithWari)
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                    else
                                    {
                                        context.Item.Value = "【日        計】";
                                    }
                                    break;
                                case BES7600.DataKubunType.Ki:
                                    //--- ヘッダに「税率別内訳」印刷時の制御
                                    if (IsUchiwakeWithWari)
                                    {
                                        context.Item.Value = "【期 間  合 計】";
                                    }
                                    else
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                    break;
                                case BES7600.DataKubunType.KiDaihyoHoka:
                                    //--- ヘッダに「税率別内訳」印刷時の制御
                                    if (IsUchiwakeWithWari)
                                    {
                                        context.Item.Value = string.Empty;
                                    }
                                    else
                                    {
                                        context.Item.Value = "【期 間  合 計】";
                                    }
                                    break;
                            }
                            break;
                        case "Irisu":
                            decimal irisu = 0;
                            // Only a value that parses as a decimal gets the record's digit
                            // format. A null or non-numeric value is left exactly as it came in.
                            if (context.Item.Value == null || !decimal.TryParse(context.Item.Value.ToString(), out irisu)) { break; }

                            //--- 桁数を設定
                            SetDigitFormat
                            (
                                context,
                                outputEntity.IrisuKeta
                            );
                            context.Item.OverflowLength = 0;

                            break;
                        case "Hakosu":
                            decimal hakosu = 0;
                            // Same rule as Irisu, using the box-count digit setting from the
                            // record.
                            if (context.Item.Value == null || !decimal.TryParse(context.Item.Value.ToString(), out hakosu)) { break; }

                            //--- 桁数を設定
                            SetDigitFormat
                            (
                                context,
                                outputEntity.HakosuKeta
                            );
                            context.Item.OverflowLength = 0;
                            break;

                        case "Suryo":
                            // Quantity is hidden on adjustment rows. Otherwise its digit format
                            // follows the record's SuryoKeta.
                            if (outputEntity.ChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || outputEntity.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei) context.Item.Value = null;
                            else
                            {
                                //--- 桁数を設定
                                SetDigitFormat
                                (
                                    context,
                                    outputEntity.SuryoKeta
                                );
                            }
                            break;
                        case "Tanka":
                            // Unit price is hidden on adjustment rows and whenever it is zero.
                            if (outputEntity.ChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || outputEntity.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || outputEntity.Tanka == 0) context.Item.Value = null;
                            else
                            {
                                //--- 桁数を設定
                                SetDigitFormat
                                (
                                    context,
                                    outputEntity.TankaKeta
                                );
                            }
                            break;

                        // Only a discount line with a non-zero quantity overrides the unit with
                        // the percent-off text. Every other row keeps the template's unit value.
                        case "Tani":
                            //--- 割引時に"％ﾚｽ"を出力する。
                            if (outputEntity.MasterKubun == MasterType.Wari && outputEntity.Suryo != 0) context.Item.Value = "％ﾚｽ";
                            break;
                        // A non-zero amount always prints. A zero amount is hidden only for
                        // Other-master rows, adjustment-flagged rows, or rows with no tax kind
                        // that carry an out-of-period adjustment total.
                        case "kingaku":
                            //--- 建値／為替の場合は金額を出力しない（金額には建値、為替により増減した値が入っているため） + 消費税[調整差額]のみの場合
                            if (outputEntity.kingaku == 0 && ((outputEntity.MasterKubun == MasterType.Other) || outputEntity.ChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || outputEntity.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei || (outputEntity.ZeiKubun == BES7600.ZeiType.None && outputEntity.HoseiKikanGaiGokei != 0) || (outputEntity.ZeiKubun == BES7600.ZeiType.None && outputEntity.UchiZeiHoseiKikanGaiGokei != 0))) context.Item.Value = null;
                            break;
                        // Tax rate rules are checked in order: first a zero rate with an outer tax
                        // amount, then suppression, then formatting by tax kind.
                        case "ZeiRitsu":
                            //--- 消費税率が未設定(0)で外税額あり
                            if (outputEntity.ZeiRitsu == 0 && outputEntity.SotoZeigaku2 != 0)
                            {
                                // On slip, daily and period totals, a zero rate with a tax amount
                                // shows the non-taxable text. The format is cleared so the text is
                                // not pushed through the numeric format. DaihyoHoka and detail
                                // rows fall through to the next test, where the zero rate hides
                                // them.
                                if (outputEntity.DataKubun == BES7600.DataKubunType.Denpyo || outputEntity.DataKubun == BES7600.DataKubunType.Hi || outputEntity.DataKubun == BES7600.DataKubunType.Ki)
                                {
                                    //--- 「非課税」 表示
                                    context.Item.Value = "非課税";
                                    context.Item.Format = string.Empty;
                                    break;
                                }
                            }
                            //--- 消費税率が0％、または集計行で前の行と同じ税率の場合は出力しない
                            if ((outputEntity.ZeiRitsu == 0) || (outputEntity.DataKubun != BES7600.DataKubunType.Syousai && outputEntity.DataKubun == outputEntityPrev.DataKubun && outputEntity.ZeiRitsu == outputEntityPrev.ZeiRitsu && outputEntity.ZeiSyubetsu == outputEntityPrev.ZeiSyubetsu))
                            {
                                // A zero rate is always hidden. On total rows, a rate whose
                                // DataKubun, rate and tax kind all match the previous record is
                                // also hidden, so two consecutive Hi rows at the same standard
                                // rate print the rate only once.
                                context.Item.Value = null;
                                break;
                            }

                            string format;
                            // Standard rates end in a full-width space and reduced rates end in
                            // the system's reduced-rate mark, which is how the printout tells them
                            // apart. Any other TaxKind throws.
                            switch (outputEntity.ZeiSyubetsu)
                            {
                                case TaxKind.Hyojun: format = "Z.9　"; break;
                                case TaxKind.Keigen: format = "Z.9" + headerList[0].SysInfo.KeigenZeiritsuMark; break;
                                default:
                                    throw new TormetoArgumentException("想定外のTaxKindが渡されました。");
                            }
                            //--- ゼロ数パディングされた消費税率を扱う。
                            context.Item.Value = StringConverter.ToMoneyString
                            (
                                MoneyFormat.ToMoneyFormat(format),
                                outputEntity.ZeiRitsu
                            );
                            break;

                        case "Syohizei":
                            //--- 消費税の印刷出力制御
                            decimal syohiOutputSyohizeigaku = 0;
                            // The tax-amount cell depends on the tax kind first and then on the
                            // row kind. NaiZei prints SotoZeigaku2 in angle brackets, and GaiZei
                            // prints UchiZeigaku2 in parentheses.
                            switch (outputEntity.ZeiKubun)
                            {
                                case BES7600.ZeiType.NaiZei:
                                    switch (outputEntity.DataKubun)
                                    {
                                        //--- 明細行
                                        case BES7600.DataKubunType.Syousai:
                                            // A NaiZei detail row flagged as a tax adjustment
                                            // prints its Hosei adjustment instead of the tax
                                            // amount.
                                            if (outputEntity.ChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei)
                                            {
                                                syohiOutputSyohizeigaku = outputEntity.Hosei;
                                            }
                                            else
                                            {
                                                syohiOutputSyohizeigaku = outputEntity.SotoZeigaku2;
                                            }
                                            break;
                                        //--- 集計行
                                        case BES7600.DataKubunType.Denpyo:
                                        case BES7600.DataKubunType.DenpyoDaihyoHoka:
                                        case BES7600.DataKubunType.Hi:
                                        case BES7600.DataKubunType.HiDaihyoHoka:
                                        case BES7600.DataKubunType.Ki:
                                        case BES7600.DataKubunType.KiDaihyoHoka:
                                            syohiOutputSyohizeigaku = outputEntity.SotoZeigaku2;
                                            // A total row whose amount and tax are both zero is
                                            // blanked, and the method returns at once, so the
                                            // format and minus colour below are skipped. Row kinds
                                            // not listed here fall through with a tax of 0, which
                                            // is then printed.
                                            if (outputEntity.kingaku == 0 && syohiOutputSyohizeigaku == 0)
                                            {
                                                context.Item.Value = null;
                                                return;
                                            }
                                            break;
                                    }
                                    context.Item.Value = syohiOutputSyohizeigaku;
                                    // Angle brackets mark this tax kind's amount, against the
                                    // parentheses used in the GaiZei branch below.
                                    context.Item.Format = "<S,SSS,SSS,SS9>";
                                    //--- 消費税額がマイナスの場合、色を変更
                                    SetMinusColor(syohiOutputSyohizeigaku, context);
                                    break;

                                case BES7600.ZeiType.GaiZei:
                                    switch (outputEntity.DataKubun)
                                    {
                                        //--- 明細行
                                        case BES7600.DataKubunType.Syousai:
                                            // The mirror of the NaiZei rule: an adjustment-flagged
                                            // detail row prints UchiZeiHosei in place of
                                            // UchiZeigaku2.
                                            if (outputEntity.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Syouhizei)
                                            {
                                                syohiOutputSyohizeigaku = outputEntity.UchiZeiHosei;
                                            }
                                            else
                                            {
                                                syohiOutputSyohizeigaku = outputEntity.UchiZeigaku2;
                                            }
                                            break;
                                        //--- 集計行
                                        case BES7600.DataKubunType.Denpyo:
                                        case BES7600.DataKubunType.DenpyoDaihyoHoka:
                                        case BES7600.DataKubunType.Hi:
                                        case BES7600.DataKubunType.HiDaihyoHoka:
                                        case BES7600.DataKubunType.Ki:
                                        case BES7600.DataKubunType.KiDaihyoHoka:
                                            syohiOutputSyohizeigaku = outputEntity.UchiZeigaku2;
                                            // Same zero-and-zero blanking as the NaiZei totals,
                                            // here using UchiZeigaku2.
                                            if (outputEntity.kingaku == 0 && syohiOutputSyohizeigaku == 0)
                                            {
                                                context.Item.Value = null;
                                                return;
                                            }
                                            break;
                                    }
                                    context.Item.Value = syohiOutputSyohizeigaku;
                                    context.Item.Format = "(S,SSS,SSS,SS9)";
                                    //--- 消費税額がマイナスの場合、色を変更
                                    SetMinusColor(syohiOutputSyohizeigaku, context);
                                    break;

                                case BES7600.ZeiType.Hikazei:
                                    // For Hikazei, the slip, daily and period totals print
                                    // SotoZeigaku2 when it is non-zero. Otherwise they print the
                                    // non-taxable text, or nothing when the amount is zero.
                                    // DaihyoHoka totals skip the tax-amount test. Every other row
                                    // kind, detail lines included, always prints the non-taxable
                                    // text.
                                    switch (outputEntity.DataKubun)
                                    {
                                        //--- 外税で消費税額がセットされている場合は消費税額を出力
                                        case BES7600.DataKubunType.Denpyo:
                                        case BES7600.DataKubunType.Hi:
                                        case BES7600.DataKubunType.Ki:
                                            if (outputEntity.SotoZeigaku2 != 0)
                                            {
                                                context.Item.Value = outputEntity.SotoZeigaku2;
                                                context.Item.Format = "<S,SSS,SSS,SS9>";
                                                //--- 消費税額がマイナスの場合、色を変更
                                                SetMinusColor(outputEntity.SotoZeigaku2, context);
                                            }
                                            else
                                            {
                                                if (outputEntity.kingaku == 0)
                                                {
                                                    context.Item.Value = null;
                                                }
                                                else
                                                {
                                                    context.Item.Value = "非課税";
                                                }
                                            }
                                            break;
                                        case BES7600.DataKubunType.DenpyoDaihyoHoka:
                                        case BES7600.DataKubunType.HiDaihyoHoka:
                                        case BES7600.DataKubunType.KiDaihyoHoka:
                                            if (outputEntity.kingaku == 0)
                                            {
                                                context.Item.Value = null;
                                            }
                                            else
                                            {
                                                context.Item.Value = "非課税";
                                            }
                                            break;
                                        default:
                                            context.Item.Value = "非課税";
                                            break;
                                    }
                                    break;

                                case BES7600.ZeiType.Menzei:
                                    switch (outputEntity.DataKubun)
                                    {
                                        //--- 明細行は値を変更しない
                                        case BES7600.DataKubunType.Syousai:
                                            // Detail rows keep the value the base placed in the
                                            // cell. Only total rows are replaced below.
                                            break;
                                        case BES7600.DataKubunType.Denpyo:
                                        case BES7600.DataKubunType.DenpyoDaihyoHoka:
                                        case BES7600.DataKubunType.Hi:
                                        case BES7600.DataKubunType.HiDaihyoHoka:
                                        case BES7600.DataKubunType.Ki:
                                        case BES7600.DataKubunType.KiDaihyoHoka:
                                            // On totals the exemption caption appears only when
                                            // there is an amount. A zero amount blanks the cell.
                                            if (outputEntity.kingaku == 0)
                                            {
                                                context.Item.Value = null;
                                            }
                                            else
                                            {
                                                context.Item.Value = "免税";
                                            }
                                            break;
                                        // Any kind not listed above always shows the exemption
                                        // caption, even when the amount is zero.
                                        default:
                                            context.Item.Value = "免税";
                                            break;
                                    }
                                    break;

                                // Rows with no tax kind never print a tax cell.
                                case BES7600.ZeiType.None:
                                    //--- 出力を抑制
                                    context.Item.Value = null;
                                    break;
                            }
                            break;
                        case "Biko":
                            //--- 改訂対応・調整額は0円のとき出力しない
                            Tuple<decimal, string> chouseigaku = GetHoseiValue(outputEntity);
                            // The remark cell is overwritten only when there is adjustment text,
                            // and it is coloured red only then. With no adjustment, the template
                            // value is kept.
                            if (chouseigaku.Item2 != string.Empty)
                            {
                                context.Item.Value = chouseigaku.Item2;
                                SetMinusColor(chouseigaku.Item1, context);
                            }
                            break;

                        case "Hosei":
                            //--- 改訂対応・調整額は0円のとき出力しない
                            Tuple<decimal, string> chouseigakuAdd = GetHoseiValue(outputEntity);
                            // Unlike Biko, this cell is blanked when there is no adjustment text.
                            // SetMinusColor still runs every time, but with empty text the amount
                            // is 0, so no colour is applied.
                            if (chouseigakuAdd.Item2 != string.Empty)
                            {
                                context.Item.Value = chouseigakuAdd.Item2;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                            SetMinusColor(chouseigakuAdd.Item1, context);
                            break;

                        case "HoseiGokei":
                            // Prints the first non-zero of four totals in fixed priority:
                            // in-period, out-of-period, inner-tax in-period, then inner-tax
                            // out-of-period. In-period totals use braces and out-of-period totals
                            // use square brackets. For example, a zero HoseiKikanNaiGokei and -120
                            // out of period gives the bracket format with the minus colour. All
                            // four zero blanks the cell.
                            decimal HosukiTaishoGaku = 0;
                            string HosukiTaishoFormat = null;

                            //--- 内税・外税の端数期間内・外の合計
                            if (outputEntity.HoseiKikanNaiGokei != 0)
                            {
                                HosukiTaishoGaku = outputEntity.HoseiKikanNaiGokei;
                                HosukiTaishoFormat = "{S,SSS,SSS,SS9}";
                            }
                            else if ((outputEntity.HoseiKikanGaiGokei != 0))
                            {
                                HosukiTaishoGaku = outputEntity.HoseiKikanGaiGokei;
                                HosukiTaishoFormat = "[S,SSS,SSS,SS9]";
                            }
                            else if ((outputEntity.UchiZeiHoseiKikanNaiGokei != 0))
                            {
                                HosukiTaishoGaku = outputEntity.UchiZeiHoseiKikanNaiGokei;
                                HosukiTaishoFormat = "{S,SSS,SSS,SS9}";
                            }
                            else if ((outputEntity.UchiZeiHoseiKikanGaiGokei != 0))
                            {
                                HosukiTaishoGaku = outputEntity.UchiZeiHoseiKikanGaiGokei;
                                HosukiTaishoFormat = "[S,SSS,SSS,SS9]";
                            }
                            else
                            {
                                context.Item.Value = null;
                                break;
                            }

                            context.Item.Value = StringConverter.ToMoneyString
                            (
                                MoneyFormat.ToMoneyFormat(HosukiTaishoFormat),
                                HosukiTaishoGaku
                            );
                            SetMinusColor(HosukiTaishoGaku, context);
                            break;

                        case "SyohinMei":
                            // The name is first cut to the configured display width. When the code
                            // column is switched on, EditCode combines the product code with that
                            // shortened name.
                            string buf = KomokuEdit.GetDisplayDigitText(outputEntity.SyohinMei, headerList[0].SyohinMeiDisplayDigits);
                            if (headerList[0].IsScd)
                            {
                                context.Item.Value = KomokuEdit.EditCode(KomokuID.Syohin, headerList[0].SysInfo, outputEntity.SyohinCode, buf);
                            }
                            else
                            {
                                // new string(' ', 0) is empty, so the cell holds just the
                                // shortened name.
                                context.Item.Value = new string(' ', 0) + buf;
                            }
                            break;
                        case "SyohinMei2":
                            str = "";
                            // When codes are shown, continuation lines are indented by the code
                            // width plus 2 so they line up under the name. For example, SyohinKeta
                            // 8 gives 10 leading spaces, and without codes there is no indent.
                            str = str.PadLeft(headerList[0].IsScd ? headerList[0].SysInfo.SyohinKeta + /* 半角スペース、括弧ですので２ */ 2 : 0);
                            context.Item.Value = str + KomokuEdit.GetDisplayDigitText(outputEntity.SyohinMei2, headerList[0].SyohinMei2DisplayDigits);
                            break;
                        case "KikakuKataban":
                            str = "";
                            str = str.PadLeft(headerList[0].IsScd ? headerList[0].SysInfo.SyohinKeta + /* 半角スペース、括弧ですので２ */ 2 : 0);
                            // The same indent is applied, then the shortened spec number, colour
                            // and size are combined. The condition, viewed as
                            // IOutputKikakuColorSize, decides which parts appear.
                            context.Item.Value = str + KomokuEdit.EditKikakuColorSize(
                                KomokuEdit.GetDisplayDigitText(outputEntity.KikakuKataban, headerList[0].KikakuKatabanDisplayDigits), outputEntity.Color, outputEntity.Size,
                                headerList[0] as IOutputKikakuColorSize
                            );
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 改訂対応・調整額の取得
        /// </summary>
        /// <remarks>
        /// 取得した値と、調整額の表示文字列とを返す
        /// </remarks>
        private Tuple<decimal, string> GetHoseiValue(S7600OutputEntityHinmei outputEntity)
        {
            // Returns the amount together with its display text, and empty text means nothing
            // should print. With both adjustments zero the result is (0, empty).
            if (outputEntity.Hosei == 0 && outputEntity.UchiZeiHosei == 0)
            {
                return new Tuple<decimal, string>(0, string.Empty);
            }

            // Hosei takes priority. When it is non-zero its own flag and value are used, and only
            // otherwise are the inner-tax flag and UchiZeiHosei used.
            var chouseigakuFlag = outputEntity.Hosei != 0 ? outputEntity.ChoseigakuFlag : outputEntity.UchiZeiChoseigakuFlag;
            var chouseigaku = outputEntity.Hosei != 0 ? outputEntity.Hosei : outputEntity.UchiZeiHosei;

            switch (chouseigakuFlag)
            {
                // Hanasu-flagged adjustments are never shown.
                case BES7600.ChoseigakuType.Hanasu:
                    return new Tuple<decimal, string>(0, string.Empty);

                case BES7600.ChoseigakuType.Kihon:
                    // Base adjustments are shown only on total and other non-detail rows, in
                    // square brackets.
                    if (outputEntity.DataKubun == BES7600.DataKubunType.Syousai)
                    {
                        //--- 明細行の調整額は印刷しない
                        return new Tuple<decimal, string>(0, string.Empty);
                    }
                    else
                    {
                        //--- 角括弧「[]」で囲んで出力する。
                        string hoseiFormat = "[S,SSS,SSS,SS9]";
                        return new Tuple<decimal, string>(
                            chouseigaku,
                            StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat(hoseiFormat), chouseigaku)
                        );
                    }
                // Consumption-tax adjustments print on any row kind, in braces. This is the same
                // brace style as the in-period totals in HoseiGokei.
                case BES7600.ChoseigakuType.Syouhizei:
                    //--- 波括弧「{}」で囲んで出力する。
                    string chouseigakuKikan = "{S,SSS,SSS,SS9}";
                    return new Tuple<decimal, string>(
                        chouseigaku,
                        StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat(chouseigakuKikan), chouseigaku)
                    );
                default:
                    // Any other flag value throws, which stops printing of the current item.
                    throw new TormetoArgumentException("想定外のBES7600.ChoseigakuTypeが渡されました。");
            }
        }

        /// <summary>
        /// 数値がマイナスの場合、マイナス色を使用する
        /// </summary>
        /// <param name="value">対象のデータ</param>
        /// <param name="context">ドキュメントコンテキスト</param>
        private static void SetMinusColor(decimal value, TORMETO.OutputTools.DocumentContext context)
        {
            // This only ever switches the flag on and never resets it, so a zero or positive value
            // leaves UseMinusColor as it already was.
            if (value < 0) context.Item.UseMinusColor = true;
        }
        #endregion
    }
}
