/*
 * Applies the H7300 report's rules to page setup, row layouts and individual fields for print,
 * preview, PDF and XLS output. OnBeginDocument resets the counters, and OnBeginPage then advances
 * the page number, writes PDF bookmarks and names the XLS sheet. SetRowType maps each
 * H7300OutputEntity to a row layout from its Kikan, Kubun and MasterKubun. The OnBeginItem hooks
 * hide or rewrite single items using options from the first BEH7300Condition in the header list.
 * NeedToNextPage looks at the next record to decide page breaks and keeps its decision in
 * m_FeedPaper, which OnEndPage passes to the context.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using Yoshiki = TORMETO.Pelrinix.BusinessEntity.YoshiType;

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>
    /// のクラスにおいて帳票出力基本クラスの機能を実装
    /// </summary>
    internal class H7300OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH7300Condition>
    {
        #region 定数

        /// <summary>
        /// Row layout names that SetRowType assigns to entity.RowType; each constant's value is
        /// spelled the same as its name.
        /// </summary>
        protected static class H7300RowType
        {
            public const string RowKurikoshiZandaka = "RowKurikoshiZandaka";
            public const string RowNonyusakiMei = "RowNonyusakiMei";
            public const string RowMeisaiNyukin = "RowMeisaiNyukin";
            public const string RowMeisaiUriage = "RowMeisaiUriage";
            public const string RowMeisaiUriage2 = "RowMeisaiUriage2";
            public const string RowMeisaiUriage3 = "RowMeisaiUriage3";
            public const string RowMeisaiUriageSyohinMei2 = "RowMeisaiUriageSyohinMei2";
            public const string RowMeisaiZei = "RowMeisaiZei";
            public const string RowDenpyoKei = "RowDenpyoKei";
            public const string RowDenpyoKeiLine = "RowDenpyoKeiLine";
            public const string RowKessaiInfo1 = "RowKessaiInfo1";
            public const string RowKessaiInfo2 = "RowKessaiInfo2";
            public const string RowNonyusakiKei = "RowNonyusakiKei";
            public const string RowKikanZei = "RowKikanZei";
            public const string RowKikanGokei = "RowKikanGokei";
            public const string RowTegataNo = "RowTegataNo";
            public const string RowZeiUchiwakeCaption = "RowZeiUchiwakeCaption";
            public const string RowZeiUchiwake = "RowZeiUchiwake";
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// Current page number; 0 means no page has begun since OnBeginDocument, which makes the
        /// next OnBeginPage load StartPage instead of incrementing.
        /// </summary>
        protected int m_Page;
        /// <summary>
        /// Captured once per document in OnBeginDocument, so every page of one run shares the same
        /// date.
        /// </summary>
        protected IntDate m_PrintDate;
        /// <summary>
        /// Bookmark code of the last page that received a PDF bookmark; null after OnBeginDocument,
        /// so the first page with a non-null code gets one.
        /// </summary>
        private string m_BookMarkCode;
        /// <summary>
        /// Page-break decision written by NeedToNextPage and copied to the context by OnEndPage
        /// when the FeedPaper option is on.
        /// </summary>
        private Boolean m_FeedPaper;

        #endregion

        #region プロパティ

        /// <summary>
        /// 現在のページ番号
        /// </summary>
        public new int Page
        {
            // Hides the base Page with this class's own counter, so callers going through this
            // type see the number maintained in OnBeginPage.
            get { return m_Page; }
        }

        /// <summary>
        /// ページ番号設定
        /// </summary>
        public Boolean IsSetPageNo { get; private set; }

        #endregion

        #region コンストラクタ
        public H7300OutputDocumentBase()
        {
            // Stays false until OnBeginPage runs with a usable header and record.
            IsSetPageNo = false;
        }

        #endregion

        #region オーバーライド

        protected override void OnBeginDocument(DocumentContext context)
        {
            // The base runs first, and the three fields are then reset, so a second run from the
            // same instance starts again at StartPage and writes its bookmarks again.
            base.OnBeginDocument(context);
            m_Page = 0;
            m_BookMarkCode = null;
            m_PrintDate = IntDate.Today;
        }

        protected override void OnBeginPage(DocumentContext context)
        {
            // Both casts must succeed; otherwise the page gets no number advance, no bookmark and
            // no sheet name, and IsSetPageNo keeps its previous value.
            List<BEH7300Condition> entities = context.Header as List<BEH7300Condition>;
            IPelrinixBookMarkOutputEntity entity2 = context.Record as IPelrinixBookMarkOutputEntity;
            if (entities == null || entity2 == null)
            {
                return;
            }

            //ページ番号を設定します
            if (m_Page == 0)
            {
                // The first page takes StartPage from the first condition; for example, StartPage
                // 5 gives page 5 and then 6 and 7 on later pages.
                m_Page = entities[0].StartPage;
            }
            else
            {
                m_Page++;
                // Wraps after six digits: page 999999 increments to 1000000, which is replaced by
                // 1.
                if (m_Page > 999999)
                {
                    m_Page = 1;
                }
            }

            // A bookmark is written only for PDF and only when the record's bookmark code differs
            // from the last one, so consecutive pages with the same code share one bookmark.
            if (context.OutputType == OutputType.PDF
                && m_BookMarkCode != entity2.BookMarkCode)
            {
                //帳票IDを付けてコードを編集(得意先元帳)
                string str = KomokuEdit.EditCode(KomokuID.tbl_tokuisakimoto,
                        entities[0].SysInfo, entity2.BookMarkCode,
                            entity2.BookMarkMei1, entity2.BookMarkMei2);
                // KomokuEdit.EditCode builds the text from SysInfo, the code and both names under
                // the tbl_tokuisakimoto item; the result is trimmed before it becomes the level-1
                // bookmark.
                context.BookMark1 = str.Trim();
                // Remembered so that following pages with the same code skip the check above.
                m_BookMarkCode = entity2.BookMarkCode;
            }

            if (context.OutputType == OutputType.XLS)
            {
                // The sheet name follows MeisaiSyoshiki; a value other than Hinmei or Denpyo
                // leaves SheetName unchanged.
                if (entities[0].MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                {
                    //シート名
                    context.SheetName = "得意先元帳（品名明細版）";
                }
                else if (entities[0].MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    //シート名
                    context.SheetName = "得意先元帳（伝票明細版）";
                }
            }

            // Recomputed on every page: preview pages set IsSetPageNo to false and every other
            // output sets it to true.
            if (context.IsPreview)
            {
                IsSetPageNo = false;
            }
            else
            {
                IsSetPageNo = true;
            }
        }

        /// <summary>
        /// 印刷の場合は、品名明細版の明細行印刷にページ番号がつくので
        /// 扱いが特殊のため品名明細版は特化ページクラスで対応
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
        }

        /// <summary>
        /// 行ごとの設定
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            // Assumes that Header is a non-empty List<BEH7300Condition> and Record is an
            // H7300OutputEntity, because both are dereferenced without checks.
            List<BEH7300Condition> conditions = context.Header as List<BEH7300Condition>;
            H7300OutputEntity entity = context.Record as H7300OutputEntity;

            // Cleared on every record before the row type is chosen, so extra row types from an
            // earlier record are not carried over.
            entity.AnyRowTypes.Clear();

            // Kikan picks the layout; a Blank row, an unlisted Kikan, or a Meisai row whose Kubun
            // or MasterKubun matches no branch leaves RowType at whatever the entity already
            // holds.
            switch (entity.Kikan)
            {
                case BEH7300.KikanType.Blank:
                    //空行
                    break;

                case BEH7300.KikanType.KurikoshiZandaka:
                    //繰越残高
                    entity.RowType = H7300RowType.RowKurikoshiZandaka;
                    break;

                //明細
                case BEH7300.KikanType.Meisai:

                    // Kubun chooses among four layouts, and sales rows are split further by format
                    // and MasterKubun.
                    if (entity.Kubun == BEH7300.KubunType.DenpyouNyuuka)
                    {
                        //入出情報
                        entity.RowType = H7300RowType.RowNonyusakiMei;

                    }
                    else if (entity.Kubun == BEH7300.KubunType.DenpyouGokei)
                    {
                        //入出情報小計
                        entity.RowType = H7300RowType.RowNonyusakiKei;

                    }
                    else if (entity.Kubun == BEH7300.KubunType.NyukinMeisai)
                    {
                        //縦型は入出に入金は入らない、横型は貸方
                        entity.RowType = H7300RowType.RowMeisaiNyukin;

                    }
                    else if (entity.Kubun == BEH7300.KubunType.UriageMeisai)
                    {
                        // The Denpyo format uses one sales layout for every MasterKubun; only the
                        // other format looks at MasterKubun.
                        if (conditions[0].MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                        {
                            //伝票明細
                            entity.RowType = H7300RowType.RowMeisaiUriage;

                        }
                        else
                        {
                            //品名明細
                            if (entity.MasterKubun == 0 || entity.MasterKubun == 1 || entity.MasterKubun == 2 || entity.MasterKubun == 3
                                || entity.MasterKubun == 4)
                            {
                                //商品区分
                                entity.RowType = H7300RowType.RowMeisaiUriage;

                                // The subclass hook runs only for non-XLS output and only for
                                // MasterKubun 0 to 4, after RowType has already been set to
                                // RowMeisaiUriage.
                                if (context.OutputType != OutputType.XLS)
                                {
                                    SetMeisaiRowType(context);
                                }

                            }
                            else if (entity.MasterKubun == 5)
                            {
                                //消費税 (税抜・税込)
                                entity.RowType = H7300RowType.RowMeisaiZei;

                            }
                            else if (entity.MasterKubun == 6)
                            {
                                //縦型：売上伝票合計行
                                if (conditions[0].IsDenpyoGokei
                                    && conditions[0].Paper != Yoshiki.FileTsunagi
                                    && conditions[0].Paper != Yoshiki.FileTsunagiGenkinBbs
                                    && context.OutputType != OutputType.XLS)
                                {
                                    // RowDenpyoKeiLine requires IsDenpyoGokei on, Paper other than
                                    // FileTsunagi and FileTsunagiGenkinBbs, and non-XLS output;
                                    // failing any one gives RowDenpyoKei, so XLS always gets
                                    // RowDenpyoKei.
                                    entity.RowType = H7300RowType.RowDenpyoKeiLine;

                                }
                                else
                                {
                                    entity.RowType = H7300RowType.RowDenpyoKei;

                                }
                            }
                        }
                    }
                    // A MasterKubun outside 0 to 6 leaves RowType unchanged.
                    break;

                //決済情報
                case BEH7300.KikanType.KessaiInfo:
                    entity.RowType = H7300RowType.RowKessaiInfo1;
                    break;

                case BEH7300.KikanType.KessaiInfo2:
                    entity.RowType = H7300RowType.RowKessaiInfo2;
                    break;

                //グループ合計
                case BEH7300.KikanType.GroupGokei:
                    entity.RowType = H7300RowType.RowKikanZei;
                    break;

                //期間合計
                case BEH7300.KikanType.KikanGokei:
                    entity.RowType = H7300RowType.RowKikanGokei;
                    break;

                //消費税内訳
                case BEH7300.KikanType.ZeiUchiwake:
                    entity.RowType = H7300RowType.RowZeiUchiwake;
                    break;

                //消費税内訳見出し
                case BEH7300.KikanType.ZeiUchiwakeMidashi:
                    entity.RowType = H7300RowType.RowZeiUchiwakeCaption;
                    break;
            }
        }

        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base runs first; the checks below only set Cancel or Value on named Record items
            // and leave MenuBase and other item classes alone.
            base.OnBeginItemCommon(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                if (context.Item.OutputClass != OutputClass.MenuBase)
                {
                    if (context.Item.OutputClass == OutputClass.Record)
                    {
                        List<BEH7300Condition> conditions = context.Header as List<BEH7300Condition>;
                        H7300OutputEntity entity = context.Record as H7300OutputEntity;

                        //伝票No
                        if (context.Item.Name == "DenpyoNo")
                        {
                            // DenpyoNo is suppressed for rows whose Edaban is 200.
                            if (entity.Edaban == 200)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        //摘要名
                        else if (context.Item.Name == "TekiyoMei")
                        {
                            // TekiyoMei is hidden only on sales detail rows in Hinmei format when
                            // IsUriageTekiyo is off; all other rows keep it.
                            if (conditions[0].MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei
                                    && entity.Kubun == BEH7300.KubunType.UriageMeisai)
                            {
                                if (conditions[0].IsUriageTekiyo == false)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        else if (context.Item.Name == "Zeiritsu")
                        {
                            // Zeiritsu is cancelled for sales rows with MasterKubun 4, or for any
                            // row with a zero rate.
                            if (entity.Kubun == BEH7300.KubunType.UriageMeisai
                                    && entity.MasterKubun == 4)
                            {
                                context.Item.Cancel = true;
                            }
                            else if (entity.ZeiRitsu == decimal.Zero)
                            {
                                context.Item.Cancel = true;
                            }

                            // The value is assigned whenever IsZeiritsu is on, even if Cancel was
                            // set above; for example, a zero rate with IsZeiritsu on gives Cancel
                            // true and Value 0.
                            if (conditions[0].IsZeiritsu)
                            {
                                context.Item.Value = entity.ZeiRitsu;
                            }
                        }
                        else if (context.Item.Name == "Uriage"
                                    || context.Item.Name == "UriageOverLength")
                        {
                            // The two tests are independent: the first hides sales rows with
                            // MasterKubun 4, and the second hides sales rows with MasterKubun 6
                            // only when IsDenpyoGokei is off.
                            if (entity.Kubun == BEH7300.KubunType.UriageMeisai
                                    && entity.MasterKubun == 4)
                            {
                                context.Item.Cancel = true;
                            }

                            if (entity.Kubun == BEH7300.KubunType.UriageMeisai
                                    && entity.MasterKubun == 6)
                            {
                                if (conditions[0].IsDenpyoGokei == false)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        else if (context.Item.Name == "SyohiZei1"
                            || context.Item.Name == "SyohiZei1OverLength")
                        {
                            // On DenpyouGokei rows the tax is hidden for HyoujiZeiniGaiku in any
                            // format, while sales rows also need the Denpyo format.
                            if (entity.Kubun == BEH7300.KubunType.DenpyouGokei)
                            {
                                if (conditions[0].OutputSyohizei == ZeiOutputType.HyoujiZeiniGaiku)
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                            else if (entity.Kubun == BEH7300.KubunType.UriageMeisai
                                        && conditions[0].MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo
                                        && conditions[0].OutputSyohizei == ZeiOutputType.HyoujiZeiniGaiku)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "Zandaka"
                                    || context.Item.Name == "ZandakaOverLength")
                        {
                            // A ZandakaMark of 0 hides both the normal and the OverLength balance
                            // item.
                            if (entity.ZandakaMark == 0)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "TegataNo")
                        {
                            // メイン検索条件欄:手形記録番号出力区分に応じて項目を設定
                            if (conditions[0].IsTegataNoKirokuNo == false)
                            {
                                // OnBeginItemExcel also chooses the TegataNo value by Edaban.
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Unlike OnBeginItemCommon, this also handles MenuBase items, which are used for the
            // title text.
            base.OnBeginItemPrint(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                if (context.Item.OutputClass == OutputClass.MenuBase)
                {
                    List<BEH7300Condition> conditions = context.Header as List<BEH7300Condition>;
                    object entity = context.Record;

                    if (context.Item.Name == "TitleOther")
                    {
                        // Both ends of the CalcDateFrom to CalcDateTo range use the same pattern
                        // and SysInfo.Nengo, and are then joined with a wave dash inside 【 】
                        // brackets.
                        String calcDateFrom = StringConverter.ToDateString("yyyy年2M月2d日|ggyyyy年2M月2d日",
                                                conditions[0].SysInfo.Nengo, conditions[0].CalcDateFrom);
                        String calcDateTo = StringConverter.ToDateString("yyyy年2M月2d日|ggyyyy年2M月2d日",
                                                conditions[0].SysInfo.Nengo, conditions[0].CalcDateTo);

                        context.Item.Value = "【" + calcDateFrom + "～" + calcDateTo + "】";
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Record)
                {
                    List<BEH7300Condition> conditions = context.Header as List<BEH7300Condition>;
                    H7300OutputEntity entity = context.Record as H7300OutputEntity;

                    //来館フラグ
                    if (context.Item.Name == "Raikan")
                    {
                        // Only Raikan 1 prints an asterisk; every other value, including 0, prints
                        // blank.
                        if (entity.Raikan == 1)
                        {
                            context.Item.Value = "*";
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    //伝票No
                    else if (context.Item.Name == "DenpyoNo")
                    {
                        // DenpyoNo keeps its bound value unless IsOutputDenpyoNo is false, in
                        // which case it is blanked rather than cancelled.
                        if (entity.IsOutputDenpyoNo == false)
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "HoseiMark")
                    {
                        // The asterisk needs both OutputSyohizei Hyouji and HoseiMark 1; the other
                        // tax output modes always blank it.
                        if (conditions[0].OutputSyohizei == ZeiOutputType.Hyouji
                                && entity.HoseiMark == 1)
                        {
                            context.Item.Value = "*";
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Color")
                    {
                        // Color and Size are blanked with an empty value, while Irisu and Hakosu
                        // below are cancelled; each follows its own option flag.
                        if (conditions[0].IsKikakuColorSize == false)
                        {
                            //規格色サイズを印刷しない場合はブランク
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Size")
                    {
                        if (conditions[0].IsKikakuColorSize == false)
                        {
                            //規格色サイズを印刷しない場合はブランク
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Irisu")
                    {
                        // IsIriHako controls Irisu and Hakosu together.
                        if (conditions[0].IsIriHako == false)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                    else if (context.Item.Name == "Hakosu")
                    {
                        if (conditions[0].IsIriHako == false)
                        {
                            context.Item.Cancel = true;
                        }
                    }
                }
            }
        }

        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // XLS-only item handling after the base; only named Record items are touched.
            base.OnBeginItemExcel(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name) == false)
            {
                if (context.Item.OutputClass != OutputClass.MenuBase)
                {
                    if (context.Item.OutputClass == OutputClass.Record)
                    {
                        List<BEH7300Condition> conditions = context.Header as List<BEH7300Condition>;
                        H7300OutputEntity entity = context.Record as H7300OutputEntity;

                        if (context.Item.Name == "Hizuke")
                        {
                            // The date fields are cast to int, so the cell receives a plain number
                            // instead of the date value.
                            context.Item.Value = (int)entity.Hizuke;
                        }
                        else if (context.Item.Name == "Hizuke2")
                        {
                            context.Item.Value = (int)entity.Hizuke2;
                        }
                        else if (context.Item.Name == "Kessaibi")
                        {
                            context.Item.Value = (int)entity.Kessaibi;
                        }
                        else if (context.Item.Name == "TegataKijitsu")
                        {
                            // Edaban 4 takes TegataKijitsu and Edaban 8 takes ShiharaiKijitsu; any
                            // other Edaban cancels the cell, and TegataNo below uses the same
                            // Edaban split.
                            if (entity.Edaban == 4)
                            {
                                context.Item.Value = (int)entity.TegataKijitsu;
                            }
                            else if (entity.Edaban == 8)
                            {
                                context.Item.Value = (int)entity.ShiharaiKijitsu;
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "TegataNo")
                        {
                            if (entity.Edaban == 4)
                            {
                                context.Item.Value = entity.TegataBango;
                            }
                            else if (entity.Edaban == 8)
                            {
                                context.Item.Value = entity.KirokuBango;
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "Irisu")
                        {
                            // SetDigitFormat takes the record's own IrisuKeta, HakosuKeta or
                            // SuryoKeta value, so the format can differ from row to row.
                            SetDigitFormat(context, entity.IrisuKeta);
                        }
                        else if (context.Item.Name == "Hakosu")
                        {
                            SetDigitFormat(context, entity.HakosuKeta);
                        }
                        else if (context.Item.Name == "Suryo")
                        {
                            // The format is applied before the cancel tests below, so it is set
                            // even on cells that end up cancelled.
                            SetDigitFormat(context, entity.SuryoKeta);

                            //データ項目が「売上」、「返品」の時は数量を出力しない
                            if (entity.MasterKubun == 1
                                || entity.MasterKubun == 2)
                            {
                                context.Item.Cancel = true;
                            }
                            else if ((entity.MasterKubun == 3 ||
                                      entity.MasterKubun == 4)
                                && entity.Suryo == decimal.Zero)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "Tanka")
                        {
                            //データ項目が「商品名」の時だけ
                            if (entity.MasterKubun == 0)
                            {
                                SetDigitFormat(context, entity.TankaKeta);
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                        else if (context.Item.Name == "Tani")
                        {
                            // For MasterKubun 3, a non-zero quantity replaces the unit with a
                            // fixed text and a zero quantity cancels it; other MasterKubun values
                            // keep the bound unit.
                            if (entity.MasterKubun == 3)
                            {
                                if (entity.Suryo != decimal.Zero)
                                {
                                    context.Item.Value = "%ﾚｽ";
                                }
                                else
                                {
                                    context.Item.Cancel = true;
                                }
                            }
                        }
                        else if (context.Item.Name == "KeigenZeiritsuMark")
                        {
                            // Sales rows with MasterKubun 4 get no mark; other rows get
                            // SysInfo.KeigenZeiritsuMark only for TaxKind.Keigen and a blank
                            // otherwise.
                            if (entity.Kubun == BEH7300.KubunType.UriageMeisai
                                    && entity.MasterKubun == 4)
                            {
                                context.Item.Cancel = true;
                            }
                            else
                            {
                                if (entity.ZeiSyubetsu == TaxKind.Keigen)
                                {
                                    context.Item.Value = conditions[0].SysInfo.KeigenZeiritsuMark;
                                }
                                else
                                {
                                    context.Item.Value = string.Empty;
                                }
                            }
                        }
                        else if (context.Item.Name == "ZeiKubun")
                        {
                            if (conditions[0].IsZeiShikibetsu)
                            {
                                // TrimEnd strips EditZeiMark's trailing padding; for example,
                                // zeiMark 0 becomes an empty string instead of six spaces.
                                context.Item.Value = EditZeiMark(entity.ZeiMark).TrimEnd();
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 縦型か横型かで条件が変わるため、現在行と次行を比較したいので
        /// つ 改ページ判定で特化ページクラスで対応
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override Boolean NeedToNextPage(DocumentContext context)
        {
            // XLS output never breaks pages, and m_FeedPaper is not reset on this path.
            if (context.OutputType == OutputType.XLS)
            {
                //改ページは不要なので以降の処理をさせない
                return false;
            }

            // Reset on every call so that a break decided for an earlier record does not carry
            // over into this one.
            m_FeedPaper = false;

            H7300OutputEntity entity1 = context.Record as H7300OutputEntity;
            // Looks one record ahead; if the peek yields null or another type, the cast gives null
            // and false is returned.
            H7300OutputEntity entity2 = context.PeekNextRecord() as H7300OutputEntity;
            List<BEH7300Condition> conditions = context.Header as List<BEH7300Condition>;

            if (entity1 != null && entity2 != null)
            {
                // With IsZeiritsuUchiwake on, a KikanGokei row, its ZeiUchiwakeMidashi caption and
                // the ZeiUchiwake rows that follow stay together. For example, KikanGokei,
                // Midashi, Uchiwake, Uchiwake, Meisai breaks only between the last Uchiwake and
                // Meisai.
                if (conditions[0].IsZeiritsuUchiwake)
                {
                    if ((entity1.Kikan == BEH7300.KikanType.ZeiUchiwake
                            && entity2.Kikan != BEH7300.KikanType.ZeiUchiwake)
                        || (entity1.Kikan == BEH7300.KikanType.ZeiUchiwakeMidashi
                            && entity2.Kikan != BEH7300.KikanType.ZeiUchiwake)
                        || (entity1.Kikan == BEH7300.KikanType.KikanGokei
                            && entity2.Kikan != BEH7300.KikanType.ZeiUchiwakeMidashi))
                    {
                        //改ページ
                        m_FeedPaper = true;
                        return true;
                    }
                }
                else
                {
                    // Without the tax breakdown, every KikanGokei row that has a following record
                    // ends its page.
                    if (entity1.Kikan == BEH7300.KikanType.KikanGokei)
                    {
                        //改ページ
                        m_FeedPaper = true;
                        return true;
                    }
                }
            }
            return false;
        }

        protected override void OnEndPage(DocumentContext context)
        {
            base.OnEndPage(context);

            // context.FeedPaper receives the value left by the latest NeedToNextPage call only
            // when the first condition's FeedPaper option is on; otherwise it is not touched.
            if ((context.Header as List<BEH7300Condition>)[0].FeedPaper)
            {
                // 改ページ設定
                context.FeedPaper = m_FeedPaper;
            }
        }

        #endregion

        #region プロテクト

        /// <summary>
        /// 伝区を編集します
        /// </summary>
        /// <param name="denku"></param>
        /// <returns></returns>
        protected String EditDenku(Int16 denku)
        {
            String str = String.Empty;
            // The Int16 is cast to Denku, and any value without a case returns String.Empty;
            // several labels carry trailing spaces, and HenkinChuushi yields six spaces.
            switch ((Denku)denku)
            {
                case Denku.HenkinChuushi:
                    str = new String(' ', 6);
                    break;

                case Denku.Genkin:
                    str = "現収  ";
                    break;

                case Denku.Card:
                    str = "カード";
                    break;

                case Denku.Other:
                    str = "その他";
                    break;

                case Denku.Credit:
                    str = "ｸﾚｼﾞｯﾄ";
                    break;

                case Denku.Karaden:
                    str = "仮伝  ";
                    break;

                case Denku.Keiyaku:
                    str = "契約  ";
                    break;
            }

            return str;
        }

        /// <summary>
        /// 課否を編集します
        /// </summary>
        /// <param name="zeiMark"></param>
        /// <returns></returns>
        protected String EditZeiMark(Int16 zeiMark)
        {
            String s = string.Empty;
            // Only 1 and 2 have their own labels; 0 and every other value fall to the default and
            // return six spaces.
            switch (zeiMark)
            {
                // 1:非課税
                case 1:
                    s = "非課税";
                    break;
                // 2:税込
                case 2:
                    s = "税込  ";
                    break;
                // 0:課税
                default:
                    s = "      ";
                    break;
            }
            return s;
        }
        #endregion
    }
}
