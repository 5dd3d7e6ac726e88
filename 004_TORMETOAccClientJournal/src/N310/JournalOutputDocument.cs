/*
 * Turns input slips into print rows for a journal ordered by input date, and then drives how those
 * rows are drawn. ConvertForPrint must run first. It fills the lookup dictionaries and LabelList,
 * and flattens each slip into one Normal row per detail line, blank padding rows up to six, and
 * one Total row that carries the totals, remarks and company/manager text. While printing,
 * header[0] is the one header object every header item reads. OnBeginPage fills it from the first
 * record on page 1, and OnEndRecord refills it from the next record after each Total row.
 * OnBeginRecord picks the layout row, and OnBeginItem hides, fills or draws each item according to
 * OutputCondition and company settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using TORMETO.Acc.BusinessEntity;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using DataType = TORMETO.Acc.BusinessEntity.DataType;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// 入力日付順仕訳帳の出力帳票です。
    /// </summary>
    internal class JournalOutputDocument : AccDFOutputDocumentBase
    {
        #region 定数

        /// <summary>
        /// 出力部署名表示部分の、１行あたりの文字数です。
        /// </summary>
        private const int BuNameLength = 20;

        #endregion

        #region プロパティ

        /// <summary>
        /// 印刷条件です。
        /// </summary>
        public BEAccOutputCondition OutputCondition { get; set; }

        /// <summary>
        /// 管理キーのディクショナリです。
        /// </summary>
        public Dictionary<int, BEMgr> MgrDict { get; set; }

        /// <summary>
        /// 勘定科目のディクショナリです。
        /// </summary>
        public Dictionary<int, BEKmk> KmkDict { get; set; }

        /// <summary>
        /// 補助科目のディクショナリです。
        /// </summary>
        public Dictionary<int, BEHojo> HojoDict { get; set; }

        /// <summary>
        /// 部署情報のディクショナリです。
        /// </summary>
        public Dictionary<int, BEBu> BuDict { get; set; }

        /// <summary>
        /// 税区分のディクショナリです。
        /// </summary>
        public Dictionary<int, BETaxClass> TaxDict { get; set; }

        /// <summary>
        /// 承認印です。
        /// </summary>
        public BEApprovalSeal ApprovalSeal { get; set; }

        /// <summary>
        /// 消費税の優先借貸区分です。
        /// </summary>
        public TaxDrCrPriority TaxDrCrPriority { get; set; }

        #endregion

        #region オーバーライド

        /// <summary>
        /// Runs at the start of each page but acts only on page 1, where it seeds header[0] from
        /// the first record. Later slips reach the header through OnEndRecord. It expects the
        /// header list to hold at least one element and returns quietly if the header or the record
        /// has the wrong type.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            List<BEJournalPrintHeader> header = context.Header as List<BEJournalPrintHeader>;
            if (header == null || header[0] == null)
            {
                return;
            }

            BEInputDatePrintBody body = context.Record as BEInputDatePrintBody;
            if (body == null)
            {
                return;
            }

            // Only page 1 needs this. From then on, each Total row's OnEndRecord has already
            // copied the next slip into header[0] before that slip's rows are drawn.
            if (context.CurrentPage == 1)
            {// 先頭行
                header[0].JournalDate = body.DenpDate;
                header[0].JournalNumber = body.DenpNum;
                header[0].BuName = body.BuName;
                header[0].DrKmkName = body.DrKmkName;
                header[0].DrHojoName = body.DrHojoName;
                header[0].DrCyuName = body.DrCyuName;
                header[0].DrShoName = body.DrShoName;
                header[0].DrKmkFormalName = body.DrKmkFormalName;
                header[0].DrHojoFormalName = body.DrHojoFormalName;
                header[0].DrCyuFormalName = body.DrCyuFormalName;
                header[0].DrShoFormalName = body.DrShoFormalName;
                header[0].CrKmkName = body.CrKmkName;
                header[0].CrHojoName = body.CrHojoName;
                header[0].CrCyuName = body.CrCyuName;
                header[0].CrShoName = body.CrShoName;
                header[0].CrKmkFormalName = body.CrKmkFormalName;
                header[0].CrHojoFormalName = body.CrHojoFormalName;
                header[0].CrCyuFormalName = body.CrCyuFormalName;
                header[0].CrShoFormalName = body.CrShoFormalName;

                // A stamp is built only when ConvertForPrint found the approval user. A null stamp
                // makes OnBeginItem leave the item's value as the layout gave it.
                header[0].ApprovalStamp1 =
                    (body.ApprovalUser1 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = body.ApprovalUser1.ShortNameCache,
                        ApprovalDate = body.ApprovalDateTime1
                    };
                header[0].ApprovalStamp2 =
                    (body.ApprovalUser2 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = body.ApprovalUser2.ShortNameCache,
                        ApprovalDate = body.ApprovalDateTime2
                    };
                header[0].ApprovalStamp3 =
                    (body.ApprovalUser3 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = body.ApprovalUser3.ShortNameCache,
                        ApprovalDate = body.ApprovalDateTime3
                    };
                header[0].ApprovalStamp4 =
                    (body.ApprovalUser4 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = body.ApprovalUser4.ShortNameCache,
                        ApprovalDate = body.ApprovalDateTime4
                    };
                header[0].ApprovalStamp5 =
                    (body.ApprovalUser5 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = body.ApprovalUser5.ShortNameCache,
                        ApprovalDate = body.ApprovalDateTime5
                    };
            }
        }

        /// <summary>
        /// Maps the row's DataType to the layout row name. OnEndRecord relies on "Total" here to
        /// know when a slip has ended. Any other type leaves RowType unchanged.
        /// </summary>
        protected override void OnBeginRecord(DocumentContext context)
        {
            BEInputDatePrintBody body = context.Record as BEInputDatePrintBody;
            if (body == null)
            {
                return;
            }

            switch (body.Type)
            {
                case DataType.Normal:
                    context.RowType = "Default";
                    break;
                case DataType.Total:
                    context.RowType = "Total";
                    break;
            }
        }

        /// <summary>
        /// Called for each item before it is drawn. Header items read header[0] and Details items
        /// read the current record. Setting Cancel suppresses the framework's own drawing of the
        /// item, which several branches replace with custom drawing.
        /// </summary>
        protected override void OnBeginItem(DocumentContext context)
        {
            if (context.Item.OutputClass == OutputClass.Header)
            {
                // Checked before the header lookup, so the company name is blanked even when no
                // header list is available.
                if (context.Item.Name == "CompName" && !this.OutputCondition.OtherOutputCondition.IsCompanyName)
                {
                    context.Item.Value = null;
                    return;
                }

                List<BEJournalPrintHeader> bodies = context.Header as List<BEJournalPrintHeader>;
                if (bodies == null || bodies[0] == null)
                {
                    return;
                }

                // All three journal-number items are blanked together when the company does not
                // use journal numbers. This matches ConvertForPrint writing 0 into DenpNum in that
                // mode.
                if (context.Item.Name == "JournalNumber" || context.Item.Name == "PscJournalNumberItem" || context.Item.Name == "SscJournalNumberItem")
                {
                    if (this.Comp.JournalNumberMode == JournalNumberMode.NotUse)
                    {// 仕訳番号印字しない
                        context.Item.Value = null;
                        return;
                    }
                }

                // 承認印がキャンセルならば承認印欄もキャンセル
                if (context.Item.Name == "ApprovalStamp1" || context.Item.Name == "ApprovalLabel1")
                {
                    // Stamp/label 1 needs five frames and 2 needs four. For example, FrameCount 3
                    // cancels both columns, 4 cancels only column 1, and 5 or more cancels
                    // neither. Columns 3 to 5 are not affected here.
                    context.Item.Cancel = (this.ApprovalSeal.FrameCount < 5) ? true : false;
                }
                if (context.Item.Name == "ApprovalStamp2" || context.Item.Name == "ApprovalLabel2")
                {
                    context.Item.Cancel = (this.ApprovalSeal.FrameCount < 4) ? true : false;
                }

                // Stamps are filled only when approval printing is on. A null stamp for a slot
                // leaves whatever value the layout item already holds.
                if (this.OutputCondition.OtherOutputCondition.IsApprove)
                {
                    if (context.Item.Name == "ApprovalStamp1")
                    {
                        if (bodies[0].ApprovalStamp1 != null)
                        {
                            context.Item.Value = bodies[0].ApprovalStamp1;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp2")
                    {
                        if (bodies[0].ApprovalStamp2 != null)
                        {
                            context.Item.Value = bodies[0].ApprovalStamp2;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp3")
                    {
                        if (bodies[0].ApprovalStamp3 != null)
                        {
                            context.Item.Value = bodies[0].ApprovalStamp3;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp4")
                    {
                        if (bodies[0].ApprovalStamp4 != null)
                        {
                            context.Item.Value = bodies[0].ApprovalStamp4;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp5")
                    {
                        if (bodies[0].ApprovalStamp5 != null)
                        {
                            context.Item.Value = bodies[0].ApprovalStamp5;
                        }
                    }
                }

                // Month and Day come from header[0].JournalDate. For a slip dated on the 7th of
                // March this gives 3 and 7.
                if (context.Item.Name == "Month")
                {
                    context.Item.Value = bodies[0].JournalDate.Month;
                }
                else if (context.Item.Name == "Day")
                {
                    context.Item.Value = bodies[0].JournalDate.Day;
                }
                else if (context.Item.Name == "DrKmkName" || context.Item.Name == "DrHojoName" || context.Item.Name == "DrCyuName" || context.Item.Name == "DrShoName"
                      || context.Item.Name == "CrKmkName" || context.Item.Name == "CrHojoName" || context.Item.Name == "CrCyuName" || context.Item.Name == "CrShoName")
                {
                    // Short names and formal names are mutually exclusive. Short names are
                    // cancelled when formal names are requested, and the Hojo formal items below
                    // are cancelled in the opposite case.
                    context.Item.Cancel = this.OutputCondition.OtherOutputCondition.IsKmkFormalName ? true : false;
                }
                else if (context.Item.Name == "DrHojoFormalName" || context.Item.Name == "CrHojoFormalName")
                {
                    context.Item.Cancel = this.OutputCondition.OtherOutputCondition.IsKmkFormalName ? false : true;
                }
                else if (context.Item.Name == "DrKmkFormalName" || context.Item.Name == "DrCyuFormalName" || context.Item.Name == "DrShoFormalName"
                      || context.Item.Name == "CrKmkFormalName" || context.Item.Name == "CrCyuFormalName" || context.Item.Name == "CrShoFormalName")
                {
                    // Kmk, Cyu and Sho formal names go through DrawFormatName. It always cancels
                    // the item and, when formal names are on, draws the text itself so it can
                    // change the alignment.
                    this.DrawFormatName(context);
                }
                else if (context.Item.Name == "BuName")
                {
                    // An empty or null department name leaves the item as it is. Otherwise the
                    // item is cancelled and each piece is drawn on its own line.
                    if (!String.IsNullOrEmpty(bodies[0].BuName))
                    {
                        // 文字列部分をキャンセルして、別途出力する
                        context.Item.Cancel = true;
                        int row = 1;
                        // Each line is half the inner height, and the top of line r is Top +
                        // height*(r-1). For example, Top 10 and Height 8 give bands at 10 and 14,
                        // each 4 high. A third piece would start at 18, which is the bottom edge
                        // of the box.
                        float height = (context.Item.InnerRect.Height * 0.5f);
                        foreach (String buName in StringTool.SplitByLength(bodies[0].BuName, BuNameLength))
                        {
                            float top = context.Item.InnerRect.Top + ((height * row) - height);
                            RectangleF rect = new RectangleF(context.Item.InnerRect.Left, top, context.Item.InnerRect.Width, height);
                            DrawContext draw = context.DrawContext;
                            ItemContext item = context.Item;
                            // Makes this item the current one on the draw context before drawing
                            // by hand, the same way DrawFormatNameCore does.
                            draw.SetCurrentItem(item.OutputClass, String.Empty, String.Empty, item.Name);
                            draw.Renderer.DrawString(buName, draw.Font, draw.ForeColor, rect, new TormetoStringFormat(), "");
                            row++;
                        }
                    }
                }
            }
            else if (context.Item.OutputClass == OutputClass.Details)
            {
                // Detail items read the current record. A record that is not a
                // BEInputDatePrintBody leaves every detail item unchanged.
                BEInputDatePrintBody body = context.Record as BEInputDatePrintBody;
                if (body == null)
                {
                    return;
                }

                if (context.Item.Name == "LabelArea")
                {
                    this.DrawLabelArea(context, body);
                }
                else if (context.Item.Name == "InTranArea")
                {
                    this.DrawInTranArea(context, body);
                }
                else if (context.Item.Name == "ExistCircle")
                {
                    // VoucherMode is set only on Total rows by ConvertForPrint, so on other rows
                    // it holds the body's default value.
                    context.Item.Cancel = (body.VoucherMode != VoucherMode.Exist);
                }
                else if (context.Item.Name == "NotExistCircle")
                {
                    context.Item.Cancel = (body.VoucherMode != VoucherMode.NotExist);
                }
                else if (context.Item.Name == "DetailHojoFormal")
                {
                    // The formal detail Hojo column shows only when formal names are on. The short
                    // DetailHojo column is handled the opposite way below.
                    context.Item.Cancel = !this.OutputCondition.OtherOutputCondition.IsKmkFormalName;
                }
                else if (context.Item.Name == "DetailCyuAndShoFormal")
                {
                    this.DrawDetailFormatName(context);
                }
                // This is a separate if, not part of the chain above, so it is checked for every
                // detail item. It hides the short detail sub-account names whenever formal names
                // are printed.
                if (context.Item.Name == "DetailHojo" || context.Item.Name == "DetailCyuAndSho")
                {
                    context.Item.Cancel = this.OutputCondition.OtherOutputCondition.IsKmkFormalName;
                }
            }
        }

        /// <summary>
        /// 正式名称出力を行います。
        /// </summary>
        /// <param name="context">DocumentContext</param>
        private void DrawFormatName(DocumentContext context)
        {
            // Header formal names use right alignment in Normal and SpaceCut modes.
            this.DrawFormatNameCore(context, TormetoStringAlignment.Right);
        }

        /// <summary>
        /// 明細行の正式名称出力を行います。
        /// </summary>
        /// <param name="context">DocumentContext</param>
        private void DrawDetailFormatName(DocumentContext context)
        {
            // Detail formal names use center alignment in Normal and SpaceCut modes.
            this.DrawFormatNameCore(context, TormetoStringAlignment.Center);
        }

        /// <summary>
        /// The item is always cancelled first, so nothing is drawn when formal names are off or the
        /// value is empty. Otherwise the text is drawn into InnerRect. EqualSpacing forces Near
        /// alignment, Normal and SpaceCut use the caller's alignment, and any other mode throws
        /// InvalidOperationException.
        /// </summary>
        private void DrawFormatNameCore(DocumentContext context, TormetoStringAlignment normalAlignment)
        {
            // 正式名称出力した項目を、枠線を描画しないよう、Cancel を true とする。
            context.Item.Cancel = true;

            if (!this.OutputCondition.OtherOutputCondition.IsKmkFormalName)
            {// 正式名称出力しないならば、
                return;
            }

            DrawContext draw = context.DrawContext;
            ItemContext item = context.Item;

            // 件名リストの値を取得
            String nameList = (String)item.Value;
            if (String.IsNullOrEmpty(nameList))
            {
                return;
            }

            // 描画処理
            draw.SetCurrentItem(item.OutputClass, String.Empty, String.Empty, item.Name);
            // The alignment is written onto the format object that draw.DrawFormat returns, after
            // SetCurrentItem has selected this item.
            TormetoStringFormat format = draw.DrawFormat;

            // 正式名称出力設定の内容を元に、文字列をいじり、描画する。
            // 正式名称出力設定に応じて、アライメントを指定する
            switch (this.Comp.FormalNameOutputMode)
            {
                case FormalNameOutputMode.EqualSpacing:
                    format.Alignment = TormetoStringAlignment.Near;
                    break;
                case FormalNameOutputMode.Normal:
                    format.Alignment = normalAlignment;
                    break;
                case FormalNameOutputMode.SpaceCut:
                    format.Alignment = normalAlignment;
                    nameList = nameList.
                        Replace(" ", String.Empty).
                        Replace("　", String.Empty);
                    break;
                default:
                    throw new InvalidOperationException("想定外の正式名称出力形態になっています。");
            }

            // 描画
            draw.Renderer.DrawString(nameList, draw.Font, draw.ForeColor, item.InnerRect, format, "");
        }

        /// <summary>
        /// Draws the label mark in a square whose side equals the item height at the left edge,
        /// then the label text to its right. For example, Left 100, Width 60 and Height 10 put the
        /// text rect at X 114 with Width 46.
        /// </summary>
        private void DrawLabelArea(DocumentContext context, BEInputDatePrintBody body)
        {
            float height = context.Item.InnerRect.Height;
            float top = context.Item.InnerRect.Top;
            RectangleF labelRect = new RectangleF(context.Item.InnerRect.Left, top, context.Item.InnerRect.Width, height);
            // The mark receives the full item rect plus the height. The text rect is then moved
            // right by the height plus a 4-unit gap.
            this.DrawLabel(context, labelRect, body.LabelId, height);

            labelRect.X += height + 4;
            labelRect.Width -= height + 4;
            DrawLabelString(context, labelRect, body.LabelString);
        }

        /// <summary>
        /// Places the in-transaction mark at the item's right edge. For example, Right 200 and
        /// Height 10 give X 190. InTran is 0 on rows where ConvertForPrint did not copy it because
        /// IsInTran was off.
        /// </summary>
        private void DrawInTranArea(DocumentContext context, BEInputDatePrintBody body)
        {
            float height = context.Item.InnerRect.Height;
            float top = context.Item.InnerRect.Top;
            RectangleF labelRect = new RectangleF(context.Item.InnerRect.Right - height, top, context.Item.InnerRect.Width, height);
            DrawInTran(context, labelRect, (InTranType)body.InTran, height);
        }

        /// <summary>
        /// After a Total row, it copies the next record's slip data into header[0], so the header
        /// items drawn for the following slip show its date, number, approvals, department and
        /// account names. On the last record PeekNextRecord yields null and nothing changes.
        /// </summary>
        protected override void OnEndRecord(DocumentContext context)
        {
            List<BEJournalPrintHeader> header = context.Header as List<BEJournalPrintHeader>;
            BEInputDatePrintBody nextBody = context.PeekNextRecord() as BEInputDatePrintBody;
            if (header == null || header[0] == null || nextBody == null)
            {
                return;
            }

            BEJournalPrintHeader nextHeader = header[0];
            // 明細行合計の印字前に、次行データ（明細行合計の印字対象行）でmark印字する様にヘッダー情報の中に格納
            if (context.RowType == "Total")
            {
                // If IsChangingPageBySlip is true, a page break is forced after every total row,
                // so each voucher starts a page.
                if (this.OutputCondition.OtherOutputCondition.IsChangingPageBySlip)
                {
                    context.NextPage = true;
                }

                // These fields mirror the page-1 copy in OnBeginPage. A header field added in one
                // place must be added in the other, or slips after the first would show stale
                // values.
                nextHeader.JournalDate = nextBody.DenpDate;
                nextHeader.JournalNumber = nextBody.DenpNum;
                nextHeader.ApprovalStamp1 =
                    (nextBody.ApprovalUser1 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = nextBody.ApprovalUser1.ShortNameCache,
                        ApprovalDate = nextBody.ApprovalDateTime1
                    };
                nextHeader.ApprovalStamp2 =
                    (nextBody.ApprovalUser2 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = nextBody.ApprovalUser2.ShortNameCache,
                        ApprovalDate = nextBody.ApprovalDateTime2
                    };
                nextHeader.ApprovalStamp3 =
                    (nextBody.ApprovalUser3 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = nextBody.ApprovalUser3.ShortNameCache,
                        ApprovalDate = nextBody.ApprovalDateTime3
                    };
                nextHeader.ApprovalStamp4 =
                    (nextBody.ApprovalUser4 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = nextBody.ApprovalUser4.ShortNameCache,
                        ApprovalDate = nextBody.ApprovalDateTime4
                    };
                nextHeader.ApprovalStamp5 =
                    (nextBody.ApprovalUser5 == null) ?
                    null : new ApprovalStamp
                    {
                        UserName = nextBody.ApprovalUser5.ShortNameCache,
                        ApprovalDate = nextBody.ApprovalDateTime5
                    };
                // 部署
                nextHeader.BuName = nextBody.BuName;
                // 取引先、部門、プロジェクト、セグメント
                nextHeader.DrKmkName = nextBody.DrKmkName;
                nextHeader.DrHojoName = nextBody.DrHojoName;
                nextHeader.DrCyuName = nextBody.DrCyuName;
                nextHeader.DrShoName = nextBody.DrShoName;
                // 勘定科目、補助科目（正式名称）
                nextHeader.DrKmkFormalName = nextBody.DrKmkFormalName;
                nextHeader.DrHojoFormalName = nextBody.DrHojoFormalName;
                nextHeader.DrCyuFormalName = nextBody.DrCyuFormalName;
                nextHeader.DrShoFormalName = nextBody.DrShoFormalName;
                // 取引先、部門、プロジェクト、セグメント
                nextHeader.CrKmkName = nextBody.CrKmkName;
                nextHeader.CrHojoName = nextBody.CrHojoName;
                nextHeader.CrCyuName = nextBody.CrCyuName;
                nextHeader.CrShoName = nextBody.CrShoName;
                // 勘定科目・補助科目（正式名称）
                nextHeader.CrKmkFormalName = nextBody.CrKmkFormalName;
                nextHeader.CrHojoFormalName = nextBody.CrHojoFormalName;
                nextHeader.CrCyuFormalName = nextBody.CrCyuFormalName;
                nextHeader.CrShoFormalName = nextBody.CrShoFormalName;
            }
        }

        #endregion

        #region データ変換処理

        /// <summary>
        /// 帳票印刷用データクラスへ変換処理を行います。
        /// </summary>
        /// <param name="slipList">入力伝票リスト</param>
        /// <param name="conditionData">条件検索クラス</param>
        public List<BEInputDatePrintBody> ConvertForPrint(List<BEInputSlip> slipList, ConditionData conditionData)
        {
            // Returns an empty list for a null or empty slip list, before the dictionaries or
            // LabelList are built.
            List<BEInputDatePrintBody> bodyList = new List<BEInputDatePrintBody>();

            if (slipList == null || slipList.Count == 0)
            {
                return bodyList;
            }

            // 各種のディクショナリを作成しておく
            this.MgrDict = conditionData.MgrList.ToDictionary(target => { return target.Id; });
            this.KmkDict = conditionData.KmkList.ToDictionary(target => { return target.Id; });
            this.HojoDict = conditionData.HojoList.ToDictionary(target => { return target.Id; });
            this.BuDict = conditionData.BuList.ToDictionary(target => { return target.Id; });
            this.TaxDict = conditionData.TaxClassList.ToDictionary(target => { return target.Id; });

            // ラベルリストを作成しておく
            this.LabelList = new List<BELabel>(conditionData.LabelList);

            // 各伝票ごとに帳票印刷用データクラスのリストを作成していく
            slipList.ForEach(slip =>
            {
                // Per-slip totals for the Total row. mark is set from the first taxed row on the
                // chosen side and reused for every later row and for the total.
                decimal moneyTotal = 0;
                decimal taxTotal = 0;

                String mark = null;
                bool existDrTax = false;
                bool existCrTax = false;
                // Exists is used only as a scan. It sets the two flags as side effects and stops
                // as soon as both sides have shown tax. For example, a debit-taxed row followed by
                // a credit-taxed row stops after the second row.
                slip.DataList.Exists(target =>
                {
                    if (existDrTax == false)
                    {
                        existDrTax = target.DrTaxMoney != 0m;
                    }
                    if (existCrTax == false)
                    {
                        existCrTax = target.CrTaxMoney != 0m;
                    }
                    return existDrTax && existCrTax;
                });

                // Tax on only one side selects that side. Tax on both or on neither falls back to
                // TaxDrCrPriority. For example, a slip with credit tax only prints credit money
                // even when the priority is debit.
                DrCrMode showDrCrMoney = (this.TaxDrCrPriority == TaxDrCrPriority.Credit) ? DrCrMode.Cr : DrCrMode.Dr;
                if (existDrTax == true && existCrTax == false)
                {
                    showDrCrMoney = DrCrMode.Dr;
                }
                else if (existDrTax == false && existCrTax == true)
                {
                    showDrCrMoney = DrCrMode.Cr;
                }

                // 工程①　通常の仕訳
                BEMgr beMgr = this.MgrDict[slip.Header.MgrId];
                slip.DataList.ForEach(data =>
                {
                    BEInputDatePrintBody body = new BEInputDatePrintBody();

                    body.Type = DataType.Normal;
                    body.DenpId = slip.Header.Id;
                    body.DenpDate = slip.Header.Date;
                    body.MgrCode = beMgr.Code;
                    body.MgrName = beMgr.Name;
                    // This uses conditionData.Comp, while the rest of the class reads this.Comp
                    // for company settings.
                    if (conditionData.Comp.JournalNumberMode == JournalNumberMode.NotUse)
                    {
                        body.DenpNum = 0;
                    }
                    else
                    {
                        body.DenpNum = slip.Header.Number;
                    }
                    body.Rem = data.Summary;

                    // ラベル付帯
                    if (this.OutputCondition.OtherOutputCondition.IsLabel)
                    {
                        body.LabelId = data.LabelId;
                        body.LabelString = data.LabelString;
                    }

                    // 入消区分付帯
                    if (this.OutputCondition.OtherOutputCondition.IsInTran)
                    {
                        body.InTran = (Int32)data.InTranType;
                    }

                    // 部署名表示
                    if (this.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        BEBu beBu;
                        if (this.BuDict.TryGetValue(data.DrBuId, out beBu))
                        {
                            body.BuName = beBu.Name;
                        }
                    }

                    // 承認者欄の取得
                    if (slip.Header.ApprovalAreaUserId1 != 0)
                    {
                        body.ApprovalUser1 = conditionData.AreaUserList.Find(beAreaUser => beAreaUser.Id == slip.Header.ApprovalAreaUserId1);
                        body.ApprovalDateTime1 = slip.Header.ApprovalDateTime1;
                    }
                    if (slip.Header.ApprovalAreaUserId2 != 0)
                    {
                        body.ApprovalUser2 = conditionData.AreaUserList.Find(beAreaUser => beAreaUser.Id == slip.Header.ApprovalAreaUserId2);
                        body.ApprovalDateTime2 = slip.Header.ApprovalDateTime2;
                    }
                    if (slip.Header.ApprovalAreaUserId3 != 0)
                    {
                        body.ApprovalUser3 = conditionData.AreaUserList.Find(beAreaUser => beAreaUser.Id == slip.Header.ApprovalAreaUserId3);
                        body.ApprovalDateTime3 = slip.Header.ApprovalDateTime3;
                    }
                    if (slip.Header.ApprovalAreaUserId4 != 0)
                    {
                        body.ApprovalUser4 = conditionData.AreaUserList.Find(beAreaUser => beAreaUser.Id == slip.Header.ApprovalAreaUserId4);
                        body.ApprovalDateTime4 = slip.Header.ApprovalDateTime4;
                    }
                    if (slip.Header.ApprovalAreaUserId5 != 0)
                    {
                        body.ApprovalUser5 = conditionData.AreaUserList.Find(beAreaUser => beAreaUser.Id == slip.Header.ApprovalAreaUserId5);
                        body.ApprovalDateTime5 = slip.Header.ApprovalDateTime5;
                    }

                    // 勘定科目名、補助科目名（正式名称）
                    BEKmk beKmk;
                    // The same beKmk variable serves both lookups. A missing credit id leaves the
                    // credit names unset instead of reusing the debit ones.
                    if (this.KmkDict.TryGetValue(data.DrKmkId, out beKmk))
                    {
                        body.DrKmkFormalName = beKmk.FormalName;
                        body.DrKmkName = beKmk.Name;
                    }
                    if (this.KmkDict.TryGetValue(data.CrKmkId, out beKmk))
                    {
                        body.CrKmkFormalName = beKmk.FormalName;
                        body.CrKmkName = beKmk.Name;
                    }

                    // 科目・補助科目
                    // 主に補助がキャンセル
                    BEHojo beHojo;
                    // The input style decides which side's sub-accounts go into the header fields
                    // and which go into the detail columns. In each case HojoType.Hojo goes to the
                    // Hojo fields and any other type to the Cyu fields. Sho is looked up only
                    // after its Hojo was found.
                    switch (slip.Keiri.DetailInputStyle)
                    {
                        // Normal: the debit sub-accounts fill the header Dr fields. On the credit
                        // side, CrShoId 0 puts the credit sub-account into the detail column.
                        // Otherwise the credit sub-account fills the header Cr fields and the
                        // credit Sho fills the detail column.
                        case DetailInputStyle.Normal:
                            if (this.HojoDict.TryGetValue(data.DrHojoId, out beHojo))
                            {
                                if (beHojo.HojoType == HojoType.Hojo)
                                {
                                    body.DrHojoFormalName = beHojo.FormalName;
                                    body.DrHojoName = beHojo.Name;
                                }
                                else
                                {
                                    body.DrCyuFormalName = beHojo.FormalName;
                                    body.DrCyuName = beHojo.Name;
                                }
                                if (this.HojoDict.TryGetValue(data.DrShoId, out beHojo))
                                {
                                    body.DrShoFormalName = beHojo.FormalName;
                                    body.DrShoName = beHojo.Name;
                                }
                            }

                            if (data.CrShoId == 0)
                            {
                                if (this.HojoDict.TryGetValue(data.CrHojoId, out beHojo))
                                {
                                    if (beHojo.HojoType == HojoType.Hojo)
                                    {
                                        body.DetailHojoFormal = beHojo.FormalName;
                                        body.DetailHojo = beHojo.Name;
                                    }
                                    else
                                    {
                                        body.DetailCyuAndShoFormal = beHojo.FormalName;
                                        body.DetailCyuAndSho = beHojo.Name;
                                    }
                                }
                            }
                            else
                            {
                                if (this.HojoDict.TryGetValue(data.CrHojoId, out beHojo))
                                {
                                    if (beHojo.HojoType == HojoType.Hojo)
                                    {
                                        body.CrHojoFormalName = beHojo.FormalName;
                                        body.CrHojoName = beHojo.Name;
                                    }
                                    else
                                    {
                                        body.CrCyuFormalName = beHojo.FormalName;
                                        body.CrCyuName = beHojo.Name;
                                    }
                                    if (this.HojoDict.TryGetValue(data.CrShoId, out beHojo))
                                    {
                                        if (beHojo.HojoType == HojoType.Hojo)
                                        {
                                            body.DetailHojoFormal = beHojo.FormalName;
                                            body.DetailHojo = beHojo.Name;
                                        }
                                        else
                                        {
                                            body.DetailCyuAndShoFormal = beHojo.FormalName;
                                            body.DetailCyuAndSho = beHojo.Name;
                                        }
                                    }
                                }
                            }
                            break;

                        // Dr style mirrors Normal. The credit side always goes to the header, and
                        // the debit sub-account or the debit Sho goes to the detail column
                        // depending on whether DrShoId is 0.
                        case DetailInputStyle.Dr:
                            if (this.HojoDict.TryGetValue(data.CrHojoId, out beHojo))
                            {
                                if (beHojo.HojoType == HojoType.Hojo)
                                {
                                    body.CrHojoFormalName = beHojo.FormalName;
                                    body.CrHojoName = beHojo.Name;
                                }
                                else
                                {
                                    body.CrCyuFormalName = beHojo.FormalName;
                                    body.CrCyuName = beHojo.Name;
                                }
                                if (this.HojoDict.TryGetValue(data.CrShoId, out beHojo))
                                {
                                    body.CrShoFormalName = beHojo.FormalName;
                                    body.CrShoName = beHojo.Name;
                                }
                            }

                            if (data.DrShoId == 0)
                            {
                                if (this.HojoDict.TryGetValue(data.DrHojoId, out beHojo))
                                {
                                    if (beHojo.HojoType == HojoType.Hojo)
                                    {
                                        body.DetailHojoFormal = beHojo.FormalName;
                                        body.DetailHojo = beHojo.Name;
                                    }
                                    else
                                    {
                                        body.DetailCyuAndShoFormal = beHojo.FormalName;
                                        body.DetailCyuAndSho = beHojo.Name;
                                    }
                                }
                            }
                            else
                            {
                                if (this.HojoDict.TryGetValue(data.DrHojoId, out beHojo))
                                {
                                    if (beHojo.HojoType == HojoType.Hojo)
                                    {
                                        body.DrHojoFormalName = beHojo.FormalName;
                                        body.DrHojoName = beHojo.Name;
                                    }
                                    else
                                    {
                                        body.DrCyuFormalName = beHojo.FormalName;
                                        body.DrCyuName = beHojo.Name;
                                    }
                                    if (this.HojoDict.TryGetValue(data.DrShoId, out beHojo))
                                    {
                                        if (beHojo.HojoType == HojoType.Hojo)
                                        {
                                            body.DetailHojoFormal = beHojo.FormalName;
                                            body.DetailHojo = beHojo.Name;
                                        }
                                        else
                                        {
                                            body.DetailCyuAndShoFormal = beHojo.FormalName;
                                            body.DetailCyuAndSho = beHojo.Name;
                                        }
                                    }
                                }
                            }
                            break;

                        // Cr style puts both sides into the header fields and leaves the detail
                        // sub-account columns empty.
                        case DetailInputStyle.Cr:
                            if (this.HojoDict.TryGetValue(data.DrHojoId, out beHojo))
                            {
                                if (beHojo.HojoType == HojoType.Hojo)
                                {
                                    body.DrHojoFormalName = beHojo.FormalName;
                                    body.DrHojoName = beHojo.Name;
                                }
                                else
                                {
                                    body.DrCyuFormalName = beHojo.FormalName;
                                    body.DrCyuName = beHojo.Name;
                                }
                                if (this.HojoDict.TryGetValue(data.DrShoId, out beHojo))
                                {
                                    body.DrShoFormalName = beHojo.FormalName;
                                    body.DrShoName = beHojo.Name;
                                }
                            }

                            if (this.HojoDict.TryGetValue(data.CrHojoId, out beHojo))
                            {
                                if (beHojo.HojoType == HojoType.Hojo)
                                {
                                    body.CrHojoFormalName = beHojo.FormalName;
                                    body.CrHojoName = beHojo.Name;
                                }
                                else
                                {
                                    body.CrCyuFormalName = beHojo.FormalName;
                                    body.CrCyuName = beHojo.Name;
                                }
                                if (this.HojoDict.TryGetValue(data.CrShoId, out beHojo))
                                {
                                    body.CrShoFormalName = beHojo.FormalName;
                                    body.CrShoName = beHojo.Name;
                                }
                            }
                            break;
                        default:
                            // An unknown input style throws TormetoException and stops the
                            // conversion of every slip, not just this one.
                            throw new TormetoException("想定外の明細行入力形態です。");
                    }

                    // Only the chosen side's money is printed and totalled. Tax and mark are set
                    // on a row only when that row's tax is non-zero. Uchiwake also adds the tax to
                    // moneyTotal. For example, money 1000 with tax 100 gives moneyTotal 1000 and
                    // mark "(" under Soto, or 1100 and mark ">" under Uchiwake.
                    switch (showDrCrMoney)
                    {
                        case DrCrMode.Dr:
                            body.Money = data.DrMoney;
                            if (data.DrTaxMoney != 0m)
                            {
                                // Because the mark is fixed by the first taxed row, a later row
                                // with a different calculation mode still shows the first row's
                                // mark. The exception is when that first mark was empty, in which
                                // case a later row can set it.
                                if (String.IsNullOrEmpty(mark))
                                {
                                    mark = this.GetTaxMark(data.DrTaxCalcMode);
                                }
                                body.Mark = mark;
                                body.TaxMoney = data.DrTaxMoney;
                            }
                            moneyTotal += data.DrMoney;
                            taxTotal += data.DrTaxMoney;
                            if (data.DrTaxCalcMode == TaxCalcMode.Uchiwake)
                            {
                                moneyTotal += data.DrTaxMoney;
                            }
                            break;
                        case DrCrMode.Cr:
                            body.Money = data.CrMoney;
                            if (data.CrTaxMoney != 0m)
                            {
                                if (String.IsNullOrEmpty(mark))
                                {
                                    mark = this.GetTaxMark(data.CrTaxCalcMode);
                                }
                                body.Mark = mark;
                                body.TaxMoney = data.CrTaxMoney;
                            }
                            moneyTotal += data.CrMoney;
                            taxTotal += data.CrTaxMoney;
                            if (data.CrTaxCalcMode == TaxCalcMode.Uchiwake)
                            {
                                moneyTotal += data.CrTaxMoney;
                            }
                            break;
                        default:
                            throw new TormetoException("想定外の金額表示区分が指定されました。");
                    }

                    bodyList.Add(body);
                });

                // 工程①後、合計行が常に印字されるように、6行分を満たすように、内容を空にした行を印字する
                for (int i = slip.DataList.Count; i < 6; i++)
                {
                    bodyList.Add(new BEInputDatePrintBody());
                }

                // 工程②　明細行合計
                BEInputDatePrintBody meisaiTotalBody = new BEInputDatePrintBody();
                meisaiTotalBody.Type = DataType.Total;
                if (this.OutputCondition.OtherOutputCondition.IsRemark)
                {
                    // Remarks must be non-null. SplitRemarks always returns at least two strings,
                    // so both indexes exist.
                    String[] remarks = SplitRemarks(slip.Keiri);
                    meisaiTotalBody.Remarks1 = remarks[0];
                    meisaiTotalBody.Remarks2 = remarks[1];
                }

                meisaiTotalBody.MgrCode = beMgr.Code;
                meisaiTotalBody.MgrName = beMgr.Name;

                meisaiTotalBody.VoucherMode = slip.Keiri.VoucherMode;
                // The reference numbers come from the first detail line, so the code expects every
                // slip to have at least one detail line.
                meisaiTotalBody.Number1 = slip.DataList[0].Number1;
                meisaiTotalBody.Number2 = slip.DataList[0].Number2;
                meisaiTotalBody.Money = moneyTotal;

                // Joins the company formal name and the manager name with " - " when both are
                // enabled. For example, both on gives "Company - Manager", only the manager gives
                // "Manager", and neither gives an empty string.
                StringBuilder mgrAndBu = new StringBuilder();
                if (this.OutputCondition.OtherOutputCondition.IsCompanyName)
                {
                    mgrAndBu.Append(this.Comp.FormalName);
                }
                if (this.OutputCondition.OtherOutputCondition.IsMgr)
                {
                    if (mgrAndBu.Length > 0)
                    {
                        mgrAndBu.Append(" - ");
                    }
                    mgrAndBu.Append(beMgr.Name);
                }
                meisaiTotalBody.MgrAndBu = mgrAndBu.ToString();

                // The total row carries tax only when the chosen side's taxes add up to non-zero.
                // In that case at least one row on that side had tax, so mark has already been
                // assigned.
                if (taxTotal != 0m)
                {
                    meisaiTotalBody.Mark = mark;
                    meisaiTotalBody.TaxMoney = taxTotal;
                }
                // The Total row is added last for each slip, so OnEndRecord's peek after it
                // reaches the next slip's first detail row.
                bodyList.Add(meisaiTotalBody);
            });

            return bodyList;
        }

        /// <summary>
        /// Soto maps to "(" and Uchiwake to "&gt;", and every other mode gives String.Empty. The
        /// caller treats an empty mark as unset, so a later row may replace it.
        /// </summary>
        private String GetTaxMark(TaxCalcMode mode)
        {
            switch(mode)
            {
                case TaxCalcMode.Soto:
                    return "(";
                case TaxCalcMode.Uchiwake:
                    return ">";
                default :
                    return String.Empty;
            }
        }

        /// <summary>
        /// Splits the remarks into printable lines. Text containing Environment.NewLine is split on
        /// every newline, and the caller uses only the first two parts. Otherwise text up to width
        /// 34 stays whole with an empty second line, and longer text is cut into two pieces with
        /// StringTool.GetSubString(…, 0, 34) and GetSubString(…, 34, 34).
        /// </summary>
        private static string[] SplitRemarks(BEInputSlipKeiri keiri)
        {
            if (keiri.Remarks.Contains(Environment.NewLine) == true)
            {
                // 明細行に「備考」が含まれていたら、改行コードで２行分に分ける
                return keiri.Remarks.Split(new String[] { Environment.NewLine }, StringSplitOptions.None);
            }
            else
            {
                // 「備考」の長さから２行分に分ける
                String[] remarks = new String[2];
                // The 34 limit is measured with StringTool.GetStringWidth, not with the string's
                // Length.
                if (StringTool.GetStringWidth(keiri.Remarks) <= 34)
                {
                    remarks[0] = keiri.Remarks;
                    remarks[1] = String.Empty;
                }
                else
                {
                    remarks[0] = StringTool.GetSubString(keiri.Remarks, 0, 34);
                    remarks[1] = StringTool.GetSubString(keiri.Remarks, 34, 34);
                }
                return remarks;
            }
        }

        #endregion
    }
}
