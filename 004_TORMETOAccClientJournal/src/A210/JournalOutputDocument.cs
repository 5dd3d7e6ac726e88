/*
 * Turns input journal slips into printable rows and drives a banded report engine through its
 * begin and end hooks to print them as slips. ConvertForPrint first flattens every slip into one
 * Normal row per detail line, followed by a System total row that carries the debit and credit
 * sums. Codes and names are resolved through lookup dictionaries built from the condition data.
 * During output, the engine calls OnBeginDocument, OnBeginPage, OnBeginRecord, OnBeginItem and
 * OnEndRecord, and these hooks share mutable state: a queue of summary-text chunks, the current
 * slip id, a row counter, a slip counter and a per-slip sheet counter. Long summaries are drawn
 * over several rows by holding the current record (MoveNext false) until the queue drains, and
 * header fields are copied from the first record or from the next slip's record. PrintCondition,
 * OutputCondition and SlipStyle must be set, and ConvertForPrint must run to fill MaxRemLine,
 * before output starts.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using System.Linq;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A210
{
    using BaseCommon = TORMETO.Acc.BusinessEntity.ApplicationConfig;
    using DataType = TORMETO.Acc.BusinessEntity.DataType;
    /// <summary>
    /// 入金伝票帳票出力クラス
    /// </summary>
    internal class JournalOutputDocument : AccDFOutputDocumentBase
    {
        /// <summary>
        /// 入金伝票の残分の出力の定義
        /// </summary>
        private const int RemOutputLength = 34;
        /// <summary>
        /// 次伝票の出力メッセージ
        /// </summary>
        private const string NextSlip = "*次の伝票へ*";

        /// <summary>
        /// 印刷条件
        /// </summary>
        private PrintCondition m_PrintCondition;

        /// <summary>
        /// 伝票連番のValueを入れる
        /// </summary>
        private int m_CacheId;
        /// <summary>
        /// ヘッダー再描画フラグ
        /// </summary>
        private bool m_ChangedHeader = false;
        /// <summary>
        /// ページ再描画フラグ
        /// </summary>
        private bool m_ChangedPage = false;

        /// <summary>
        /// 現在行数
        /// </summary>
        private int m_RowCount = 0;

        /// <summary>
        /// 開始伝票位置指定の為のカウンタ
        /// １スタート
        /// </summary>
        private int m_ParagraphCount = 1;

        /// <summary>
        /// 表示用仕訳伝票カウント・カウント開始は１
        /// </summary>
        private int m_JournalPageCount = 1;

        /// <summary>
        /// 仕訳伝票枚数を表示するフラグ
        /// </summary>
        private bool m_IsShowJournalPage;

        /// <summary>
        /// 摘要キュー
        /// </summary>
        private Queue<string> m_RemStringQueue;

        /// <summary>
        /// スリップ方式
        /// </summary>
        public DisplaySlipStyle SlipStyle { get; set; }

        /// <summary>
        /// 出力条件
        /// </summary>
        public BEAccOutputCondition OutputCondition { get; set; }

        /// <summary>
        /// 管理区分リスト
        /// Key : Id
        /// </summary>
        public Dictionary<int, BEMgr> MgrDict { get; set; }
        /// <summary>
        /// 科目リスト
        /// Key : Id
        /// </summary>
        public Dictionary<int, BEKmk> KmkDict { get; set; }
        /// <summary>
        /// 補助科目リスト
        /// すべてのタイプ
        /// Key : Id
        /// </summary>
        public Dictionary<int, BEHojo> HojoDict { get; set; }
        /// <summary>
        /// 部門リスト
        /// Key : Id
        /// </summary>
        public Dictionary<int, BEBu> BuDict { get; set; }
        /// <summary>
        /// 拠点リスト
        /// Key : Id
        /// </summary>
        public Dictionary<int, BEBuGroup> BuGroupDict { get; set; }
        /// <summary>
        /// 税区分リスト
        /// Key : Id
        /// </summary>
        public Dictionary<int, BETaxClass> TaxDict { get; set; }
        /// <summary>
        /// エリアユーザリスト
        /// Key : Id
        /// </summary>
        public Dictionary<int, BEAreaUser> AreaUserDict { get; set; }

        /// <summary>
        /// 承認印
        /// </summary>
        public BEApprovalSeal ApprovalSeal { get; set; }

        /// <summary>
        /// 印刷条件
        /// </summary>
        internal PrintCondition PrintCondition
        {
            // Write-only. Every hook reads m_PrintCondition.StartParagraph without a null check,
            // so this must be assigned before output begins.
            set { m_PrintCondition = value; }
        }

        /// <summary>
        /// 伝票連番のValueを取得・格納する
        /// </summary>
        private int CacheId
        {
            get
            {
                return m_CacheId;
            }
            set
            {
                // Raises m_ChangedHeader only when the slip id actually changes (for example 17 to
                // 18, but not 17 to 17). CreateRemArea reads this flag to print the input-user
                // line once at the start of each new slip.
                if (m_CacheId != value)
                {
                    m_ChangedHeader = true;
                }
                m_CacheId = value;
            }
        }

        /// <summary>
        /// 摘要キューが有効かどうか
        /// </summary>
        private bool IsRemText
        {
            // True while summary chunks from a record are still waiting to be drawn. The queue is
            // created in Initialize, so this property only works after OnBeginDocument.
            get { return m_RemStringQueue.Count > 0; }
        }

        #region override
        protected override void OnBeginDocument(DocumentContext context)
        {
            // Resets all per-run counters and the queue so that each document output starts from
            // the first slip with a clean state.
            Initialize();
        }
        #endregion

        #region Event
        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // A fresh queue discards any summary chunks left over from an earlier output run.
            m_RemStringQueue = new Queue<string>();

            // Assigned through the property, so a nonzero previous id also sets m_ChangedHeader.
            // m_ChangedPage is not reset here.
            CacheId = 0;
            m_RowCount = 0;

            // Slips are numbered from 1 to match StartParagraph. With StartParagraph 1, nothing is
            // skipped.
            m_ParagraphCount = 1;
            m_JournalPageCount = 1;
            // The sheet-number label stays hidden until a page or record hook finds a slip that
            // spans more than one sheet.
            m_IsShowJournalPage = false;
        }

        /// <summary>
        /// 印刷情報を反映させる為に、
        /// 帳票出力処理が呼ばれる前のスキーマ変更イベント
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            // 開始伝票番号までだったらアイテムを出力させないように
            if (m_ParagraphCount < m_PrintCondition.StartParagraph)
            {
                // Items of slips before the start slip are blanked while their records still flow.
                // For example, with StartParagraph 3, slips 1 and 2 produce empty output.
                context.Item.Value = null;
                return;
            }
            #region 明細アイテム
            // Detail-band items are read against the current record. Rows that are not
            // BEInputDatePrintBody leave the item untouched.
            if (context.Item.OutputClass == OutputClass.Detail)
            {
                var data = context.Record as BEInputDatePrintBody;
                if (data == null) { return; }
                // The summary area is drawn line by line by CreateRemArea. The item's own value is
                // then cleared so the engine does not print it again over those lines.
                if (context.Item.Name == "RemArea")
                {
                    // 摘要行出力
                    CreateRemArea(context, data);
                    context.Item.Value = null;
                    return;
                }
                if (context.Item.Name == "DenpNum")
                {
                    // 伝票番号管理区分がキャッシュ型かどうか
                    if (base.Comp.JournalNumberMode == JournalNumberMode.NotUse)
                    {
                        context.Item.Value = null;
                        return;
                    }
                }
                else if (context.Item.Name == "PscComp")
                {
                    // 地方公除外対象
                    if (!OutputCondition.OtherOutputCondition.IsCompanyName
                        || BaseCommon.AppId != "Psc20")
                    {
                        context.Item.Cancel = true;
                        return;
                    }
                    context.Item.Value = base.Comp.FormalName;
                }
                else if (context.Item.Name == "MgrAndBu" && this.SlipStyle == DisplaySlipStyle.Gaibu
                        && BaseCommon.AppId != "Ssc20")
                {
                    // Under the Gaibu slip style, the combined manager and section column is
                    // cancelled, except when the application is Ssc20.
                    context.Item.Cancel=true;
                    return;
                }
                // Only the amount items get an overflow length. Every other detail item passes
                // through unchanged.
                switch (context.Item.Name)
                {
                    case "DrTaxMoney":
                    case "DrMoney":
                    case "CrMoney":
                    case "CrTaxMoney":
                    case "DrTotal":
                    case "CrTotal":
                        // A value outside the printable range gets 12 here; a value in range or a
                        // null value gets 0 (see GetOverflowLength).
                        context.Item.OverflowLength = GetOverflowLength(context.Item);
                        break;
                }
            }
            #endregion
            #region ヘッダーアイテム
            else if (context.Item.OutputClass == OutputClass.Header)
            {
                // 会社指定がない場合
                if (!OutputCondition.OtherOutputCondition.IsCompanyName
                    && context.Item.Name == "CompName")
                {
                    // This check runs before the header-list null check, so the company name is
                    // blanked even when no header list is present.
                    context.Item.Value = null;
                    return;
                }

                // Only the first header entry is used. A null list or a null first entry leaves
                // the remaining header items as the engine set them.
                var headerList = context.Header as List<BEJournalPrintHeader>;
                // NULLチェック
                if (headerList == null || headerList[0] == null) { return; }

                // 伝票番号管理区分がキャッシュ型かどうかで印字する項目の制御
                if (base.Comp.JournalNumberMode == JournalNumberMode.NotUse)
                {
                    // In the NotUse number mode, the plain slip number is blanked and returns
                    // early. The series-specific number items are cancelled instead, and they
                    // still fall through to the later checks.
                    if (context.Item.Name == "JournalNumber")
                    {
                        // 伝票番号は非表示
                        context.Item.Value = null;
                        return;
                    }
                    else if (context.Item.Name == "SscJournalNumber"
                        || context.Item.Name == "SscJournalNumberItem"
                        || context.Item.Name == "PscJournalNumber"
                        || context.Item.Name == "PscJournalNumberItem")
                    {
                        // キャッシュ型では伝票番号項目を出力しない
                        context.Item.Cancel = true;
                    }
                }
                // 承認印の枠数によって制御
                if (context.Item.Name == "ApprovalStamp1" || context.Item.Name == "ApprovalLabel1")
                {
                    // The approval frames count from the left. With FrameCount 5 both stamp 1 and
                    // stamp 2 print, with 4 only stamp 2 prints, and with 3 or fewer neither
                    // prints. Stamps 3 to 5 are never cancelled here.
                    context.Item.Cancel = ApprovalSeal.FrameCount < 5;
                }
                if (context.Item.Name == "ApprovalStamp2" || context.Item.Name == "ApprovalLabel2")
                {
                    context.Item.Cancel = ApprovalSeal.FrameCount < 4;
                }
                // 承認印出力にチェック、またはテストモード
                if (OutputCondition.OtherOutputCondition.IsApprove || IsTestMode)
                {
                    // 承認印が5つ分
                    if (context.Item.Name == "ApprovalStamp1")
                    {
                        if (headerList[0].ApprovalStamp1 != null)
                        {
                            context.Item.Value = headerList[0].ApprovalStamp1;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp2")
                    {
                        if (headerList[0].ApprovalStamp2 != null)
                        {
                            context.Item.Value = headerList[0].ApprovalStamp2;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp3")
                    {
                        if (headerList[0].ApprovalStamp3 != null)
                        {
                            context.Item.Value = headerList[0].ApprovalStamp3;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp4")
                    {
                        if (headerList[0].ApprovalStamp4 != null)
                        {
                            context.Item.Value = headerList[0].ApprovalStamp4;
                        }
                    }
                    else if (context.Item.Name == "ApprovalStamp5")
                    {
                        if (headerList[0].ApprovalStamp5 != null)
                        {
                            context.Item.Value = headerList[0].ApprovalStamp5;
                        }
                    }
                }
                // 行数によってアイテムを出力する
                if (context.Item.Name == "JournalPage"
                    || context.Item.Name == "PscJournalPage"
                    || context.Item.Name == "SscJournalPage")
                {
                    // 対象シリーズ以外をキャンセル
                    if ((context.Item.Name == "PscJournalPage" && BaseCommon.AppId != "Psc20")
                       || (context.Item.Name == "SscJournalPage" && BaseCommon.AppId != "Ssc20"))
                    {
                        // Each series-specific sheet-number item is cancelled outside its own
                        // application. The generic JournalPage item is never cancelled here.
                        context.Item.Cancel = true;
                    }
                    else if (m_IsShowJournalPage)
                    {
                        // The header shows the counter before the footer advances it. For example,
                        // the second sheet of a slip shows "(2枚目)".
                        context.Item.Value = string.Format("({0}枚目)", m_JournalPageCount);
                    }
                }
                else
                {
                    // The date, number and manager items of one series are cancelled whenever
                    // another application is running, so only the running series' header layout
                    // prints.
                    if (BaseCommon.AppId != "Psc20"
                        && (context.Item.Name == "PscJournalDate"
                            || context.Item.Name == "PscJournalNumber"
                            || context.Item.Name == "PscJournalNumberItem"
                            || context.Item.Name == "PscMgr"))
                    {
                        context.Item.Cancel = true;
                    }
                    else if (BaseCommon.AppId != "Ssc20"
                        && (context.Item.Name == "SscJournalDate"
                            || context.Item.Name == "SscJournalNumber"
                            || context.Item.Name == "SscJournalNumberItem"
                            || context.Item.Name == "SscComp"))
                    {
                        context.Item.Cancel = true;
                    }
                    // 税区分名称をキャンセル
                    else if (context.Item.Name == "SscZeiAndBuItem")
                    {
                        // The label depends on how sections are managed. Under SinHan it shows the
                        // tax-class heading only; otherwise it uses the shared tax-and-section
                        // short heading.
                        if (BaseCommon.AppId != "Ssc20")
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            context.Item.Value=( base.Comp.BuManageMode == BuManageMode.SinHan ? "税区分" : AccCommonTableDefine.HeaderString.TaxAndBuHalfShortText);
                        }
                    }// 税区分名称をキャンセル
                    else if (context.Item.Name == "PscZeiItem")
                    {
                        if (BaseCommon.AppId != "Psc20")
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            context.Item.Value="税";
                        }
                    }
                    else if (context.Item.Name == "PscBuItem")
                    {
                        if (BaseCommon.AppId != "Psc20")
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            // In SinHan mode the section heading is empty, because CreatePrintBody
                            // never fills section codes in that mode.
                            context.Item.Value= (base.Comp.BuManageMode == BuManageMode.SinHan ? string.Empty : TermTool.事業);
                        }
                    }
                    else if (context.Item.Name == "SscComp")
                    {
                        // This branch is reached only when the application is Ssc20, because the
                        // earlier branch already cancels SscComp for the other applications. So
                        // here only the company-name option decides.
                        if (!OutputCondition.OtherOutputCondition.IsCompanyName
                            || BaseCommon.AppId != "Ssc20")
                        {
                            context.Item.Cancel = true;
                        }
                    }
                }

                // 正規帳票印刷の時のみ伝票上部右上を印刷
                if (IsFormalPrint)
                {
                    // The top-right date fields are filled only for formal printing, from
                    // JournalDate, which the page and record hooks copy into the header.
                    if (context.Item.Name == "Year")
                    {
                        // The Seireki mode prints the plain year number. Any other mode prints the
                        // Wareki year through ToDisplayString in its simple style.
                        if (base.Comp.KoyomiMode == KoyomiMode.Seireki)
                        {
                            context.Item.Value = headerList[0].JournalDate.Year.ToString(); 
                        }
                        else
                        {
                            context.Item.Value = headerList[0].JournalDate.ToDisplayString(KoyomiMode.Wareki, IntDateDisplayStyle.Simple);
                        }
                    }
                    else if (context.Item.Name == "Month")
                    {
                        // Month and Day are assigned as numbers, not strings, and the layout
                        // formats them.
                        context.Item.Value = headerList[0].JournalDate.Month; 
                    }
                    else if (context.Item.Name == "Day")
                    {
                        context.Item.Value = headerList[0].JournalDate.Day; 
                    }
                }
            }
            #endregion
            #region フッターアイテム
            else if (context.Item.OutputClass == OutputClass.Footer)
            {
                // 行数で出力するアイテムが変わるので
                if (context.Item.Name != "JournalPage"
                    && context.Item.Name != "PscJournalPage"
                    && context.Item.Name != "SscJournalPage")
                { return; }

                // 判定
                if (context.Item.Name == "PscJournalPage" && BaseCommon.AppId != "Psc20"
                    || context.Item.Name == "SscJournalPage" && BaseCommon.AppId != "Ssc20" )
                { return; }

                //  仕訳伝票
                if (OutputCondition.OtherOutputCondition.IsJournalCnt)
                {
                    // Peeks at the next record to learn whether the current slip continues on the
                    // next sheet; CacheId holds the current slip's id.
                    BEInputDatePrintBody body = context.PeekNextRecord() as BEInputDatePrintBody;
                    // Shows the count once the slip is past its first sheet, or on its first sheet
                    // when the next record has the same slip id. Example for a three-sheet slip:
                    // the footers read (1枚目), (2枚目), (3枚目), and the count then reaches 4.
                    if ((m_JournalPageCount > 1)
                        || (m_JournalPageCount == 1 && body != null && m_CacheId == body.DenpId))
                    {
                        // 印字 フラグ ON
                        m_IsShowJournalPage = true;
                        context.Item.Value = string.Format("({0}枚目)", m_JournalPageCount);
                        m_JournalPageCount++;
                    }
                    // A counter above 1 combined with a next record from another slip means the
                    // slip just ended, so the count restarts at 1 for the next slip. On the last
                    // record, body is null and nothing resets.
                    if (m_JournalPageCount > 1 && body != null && m_CacheId != body.DenpId)
                    {
                        m_JournalPageCount = 1;
                        return;
                    }
                }
                // 印字させない時
                else
                {
                    // With the slip-count option off, both the flag and the counter are forced
                    // back to their defaults, so the header never shows a sheet number either.
                    m_IsShowJournalPage = false;
                    m_JournalPageCount = 1;
                }
            }
            #endregion
        }
        /// <summary>
        /// 金額に初期値 - 999999999999が入っている事と金額に
        /// Decimal.MinValueが入っている事があるのでthrow回避
        /// </summary>
        /// <param name="item">金額項目のアイテムコンテキスト</param>
        /// <returns>出力桁数を返す</returns>
        private short GetOverflowLength(ItemContext item)
        {
            // Returns 12 for a value outside the printable range and 0 otherwise. For example,
            // Decimal.MinValue gives 12, and 5000 or a null value gives 0.
            short outputLength = 0;
            decimal money = 0;
            if (item.Value == null)
            {
                return outputLength;
            }
            // This is an unboxing cast, so the item value must be a boxed decimal; any other boxed
            // type throws InvalidCastException.
            money = (decimal)item.Value;
            if (money < -99999999999m || 999999999999m < money)
            {
                outputLength = 12;
            }
            return outputLength;
        }
        /// <summary>
        /// 摘要描画処理
        /// </summary>
        /// <param name="context">DocumentContext</param>
        /// <param name="body">現在の明細情報</param>
        private void CreateRemArea(DocumentContext context, BEInputDatePrintBody body)
        {
            // 1行目のログインユーザー表示しない画面表示で元来摘要のある行は何も出力しない
            short startLine = 1;
            // An empty queue means this is the first pass over this record. Only then is the slip
            // id recorded and the user line considered.
            if (!this.IsRemText)
            {
                this.CacheId = body.DenpId;

                if ((this.m_ChangedHeader || this.m_ChangedPage)
                    && !string.IsNullOrEmpty(body.InputUserName))
                {
                    var userText = GetInputUserText(body);
                    this.DrawRemItem(context, startLine, userText);
                    startLine++;
                    m_ChangedHeader = false;
                    m_ChangedPage = false;
                }

            }

            // The queue is filled with the summary chunks, followed by the number line. MoveNext
            // false holds the record, and OnEndRecord releases it only once the queue is empty, so
            // leftover chunks are drawn in the next pass.
            if (m_RemStringQueue.Count == 0)
            {
                SplitRemText(body.Rem);
                SetNumberText(body.Number1, body.Number2);
                context.MoveNext = false;
            }

            for (; m_RemStringQueue.Count > 0 && startLine <= this.MaxRemLine; startLine++)
            {
                var text = m_RemStringQueue.Dequeue();
                this.DrawRemItem(context, startLine, text);
            }
        }
        /// <summary>
        /// 入力ユーザー名を摘要欄に表示するテキストを取得
        /// </summary>
        /// <param name="body">印刷する情報</param>
        /// <returns>摘要欄に表示するテキスト</returns>
        private string GetInputUserText(BEInputDatePrintBody body)
        {
            // Three formats are used. The name alone appears when no manager code was resolved; a
            // name with the manager code and "(拠点なし)" appears when no section-group code was
            // resolved; otherwise the name appears with both codes.
            if (string.IsNullOrEmpty(body.InputUserMgr))
            {
                return string.Format("入力ユーザー:{0}",
                                     body.InputUserName);
            }
            if (string.IsNullOrEmpty(body.InputUserBuGroup))
            {
                return string.Format("入力ユーザー:{0}({1} - {2})",
                                     body.InputUserName,
                                     body.InputUserMgr,
                                     "(拠点なし)");
            }
            else
            {
                return string.Format("入力ユーザー:{0}({1} - {2})",
                                     body.InputUserName,
                                     body.InputUserMgr,
                                     body.InputUserBuGroup);
            }
        }
        /// <summary>
        /// 摘要を指定文字数ずつ分割
        /// </summary>
        /// <param name="rem">摘要文字</param>
        private void SplitRemText(string rem)
        {
            // An empty summary returns without clearing the queue, so SetNumberText may still add
            // a number line afterwards.
            if (string.IsNullOrEmpty(rem)) { return; }

            // Uses the same chunk length as GetLineCount, so the precomputed detail count and the
            // drawn lines stay consistent.
            var splitRems = StringTool.SplitByLength(rem, JournalOutputDocument.RemOutputLength);
            if (splitRems.Length == 0) { return; }

            // The queue is cleared before refilling so that no chunk from an earlier record is
            // mixed into this one.
            m_RemStringQueue.Clear();
            foreach (var item in splitRems)
            {
                m_RemStringQueue.Enqueue(item);
            }
        }
        /// <summary>
        /// 番号を摘要キューに設定
        /// </summary>
        /// <param name="num1">番号文字列1</param>
        /// <param name="num2">番号文字列2</param>
        private void SetNumberText(string num1, string num2)
        {
            // With both numbers empty, no extra line is queued.
            if (string.IsNullOrEmpty(num1) && string.IsNullOrEmpty(num2))
            {
                return;
            }

            var numText = string.Empty;
            if (string.IsNullOrEmpty(num1))
            {
                // An empty or null first number becomes six spaces, so the second number starts at
                // the same offset. For example, "" and "A12" give six spaces, a full-width space,
                // then "A12".
                num1 = (num1 ?? string.Empty).PadRight(6, ' ');
            }

            // This line is always queued after the summary chunks, so it is the last line drawn
            // for a detail record.
            numText = string.Format("{0}　{1}", num1, num2);

            m_RemStringQueue.Enqueue(numText);
        }

        /// <summary>
        /// ページ開始時に伝票ヘッダー情報を設定
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeginPage(DocumentContext context)
        {

            // No header data is prepared for pages that belong to skipped slips, and the
            // confirmation step below is not reached for them either.
            if (m_ParagraphCount < m_PrintCondition.StartParagraph)
            {
                // 開始伝票番号までなら何もしない
                return;
            }

            // Only the first header entry is filled. A missing header list also skips the
            // confirmation step below.
            var list = context.Header as List<BEJournalPrintHeader>;
            // NULLチェック
            if (list == null || list[0] == null) { return; }

            var bodyData = context.Record as BEInputDatePrintBody;
            if (bodyData != null)
            {
                // １ページ目の時のみなので伝票ヘッダー情報を格納する
                if (context.CurrentPage == 1)
                {
                    // ヘッダー領域には伝票番号が必ず入っている
                    // SSC分（伝票上部）
                    list[0].SscJournalDate = bodyData.DenpDate;
                    list[0].SscJournalNumber = bodyData.DenpNum;
                    // PSC分（罫線下の上）
                    list[0].PscJournalDate = bodyData.DenpDate;
                    list[0].PscJournalNumber = bodyData.DenpNum;
                    // 正規帳票印刷用
                    list[0].JournalDate = bodyData.DenpDate;
                    list[0].JournalNumber = bodyData.DenpNum;
                    // PSC分（罫線下の管理区分）
                    list[0].PscMgr = bodyData.MgrAndBu;
                    // A stamp is built only for a resolved approval user, using its short name and
                    // the approval time. An unresolved user leaves null, which OnBeginItem then
                    // does not print.
                    list[0].ApprovalStamp1 = (bodyData.ApprovalUser1 != null) ? new ApprovalStamp()
                                                                               {
                                                                                   UserName = bodyData.ApprovalUser1.ShortNameCache,
                                                                                   ApprovalDate = bodyData.ApprovalDateTime1
                                                                               } : null;
                    list[0].ApprovalStamp2 = (bodyData.ApprovalUser2 != null) ? new ApprovalStamp()
                                                                               {

                                                                                   UserName = bodyData.ApprovalUser2.ShortNameCache,
                                                                                   ApprovalDate = bodyData.ApprovalDateTime2
                                                                               } : null;
                    list[0].ApprovalStamp3 = (bodyData.ApprovalUser3 != null) ? new ApprovalStamp()
                                                                               {

                                                                                   UserName = bodyData.ApprovalUser3.ShortNameCache,
                                                                                   ApprovalDate = bodyData.ApprovalDateTime3
                                                                               } : null;
                    list[0].ApprovalStamp4 = (bodyData.ApprovalUser4 != null) ? new ApprovalStamp()
                                                                               {

                                                                                   UserName = bodyData.ApprovalUser4.ShortNameCache,
                                                                                   ApprovalDate = bodyData.ApprovalDateTime4
                                                                               } : null;
                    list[0].ApprovalStamp5 = (bodyData.ApprovalUser5 != null) ? new ApprovalStamp()
                                                                               {

                                                                                   UserName = bodyData.ApprovalUser5.ShortNameCache,
                                                                                   ApprovalDate = bodyData.ApprovalDateTime5
                                                                               } : null;

                    // Setting the first slip's id here raises m_ChangedHeader whenever the id
                    // changed, so the user line prints on the first row.
                    CacheId = bodyData.DenpId;

                    // SSCで明細行数の制限を超えている場合条件を判定しtrueなら
                    // 決められた維持表行数の次に進む前に複数枚分を印刷しておく
                    if (context.DesignLayout.Page.SectionCount > 1
                        && bodyData.DetailCount >= context.FixRowCount)
                    {
                        m_IsShowJournalPage = true;
                    }
                }
                // Set on every page that has a record, so CreateRemArea prints the input-user line
                // again at the top of each page.
                m_ChangedPage = true;
            }
            // When ShowComfirmMeaage returns false for this output type, the whole output is
            // cancelled.
            if (!ShowComfirmMeaage(context.OutputType))
            {
                context.Cancel = true;
            }
        }

        /// <summary>
        /// 一レコードごとのフィールド設定前のイベント
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeginRecord(DocumentContext context)
        {
            // While slips are being skipped, the record is held here, and OnEndRecord decides how
            // the counting and advancing proceed.
            if (m_ParagraphCount < m_PrintCondition.StartParagraph)
            {
                // 開始伝票番号までなら何もしない
                context.MoveNext = false;
                return;
            }

            var data = context.Record as BEInputDatePrintBody;
            if (data == null) { return; }

            // Row-type decisions below use cloneWork's Type, which is changed for continuation
            // rows, while data still supplies DetailCount.
            var cloneWork = data.Clone();
            // たまたま最終行の場合はそのまま出力で終わればいいので
            if (!context.MoveNext && this.NeedStepOverRecord(context))
            {
                // The replacement row carries the "*次の伝票へ*" marker and the manager column but no
                // amounts, so the continuation total prints without sums.
                context.Record = CreateStepOverRecord(cloneWork);
                cloneWork.Type = DataType.System;

                // 改ページの処理はスリップが変わったからもう改ページを行っていいのでここで initialize                
                m_RowCount = 0;
            }
            else
            {
                // Counts printed rows for NeedStepOverRecord. For example, with FixRowCount 6, the
                // sixth row triggers the continuation total.
                m_RowCount++;
            }
            #region 摘要キューが残っている時の赤伝方式
            // A detail row printed while summary chunks remain is swapped for an empty record, so
            // its codes and amounts appear only on the first row and only the summary continues.
            if (cloneWork.Type == DataType.Normal && this.IsRemText)
            {
                context.Record = new BEInputDatePrintBody();
            }
            #endregion
            #region 罫線を切り替えるだけの処理
            // Only the line style changes here: Normal rows use "Default", and both kinds of total
            // use "Total". Any other type keeps the engine's current row type.
            switch (cloneWork.Type)
            {
                case DataType.Normal:
                    context.RowType = "Default";
                    break;
                case DataType.Total:
                case DataType.System:
                    context.RowType = "Total";
                    break;
            }
            #endregion
            // SSCで明細行数の制限を超えている場合
            // 条件を判定しtrueなら決められた維持表行数の次に進む前に複数枚分を印刷しておく
            if (context.DesignLayout.Page.SectionCount > 1)
                if (data.DetailCount >= context.FixRowCount || (this.IsRemText && data.DetailCount >= context.FixRowCount))
                {
                    m_IsShowJournalPage = true;
                }
        }

        /// <summary>
        /// 一レコードごとのフィールド設定後のイベント
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnEndRecord(DocumentContext context)
        {
            // The record is released for advancing only when its summary has been fully drawn;
            // otherwise the same record comes around again.
            if (!IsRemText)
            {
                context.MoveNext = true;
            }
            // 現在のレコードを参照
            var record = context.Record as BEInputDatePrintBody;
            if (record == null) { return; }

            var headerList = context.Header as List<BEJournalPrintHeader>;
            // NULLチェック
            if (headerList == null || headerList[0] == null) { return; }

            //　ヘッダー領域にも入れとく
            var header = headerList[0];

            // The next record decides the continuation logic and the header contents for the
            // following slip. On the last record it is null and nothing more happens.
            var nextData = context.PeekNextRecord() as BEInputDatePrintBody;

            if (nextData != null)
            {
                // If the row limit is reached between two ordinary rows, the current record is
                // held, so the next OnBeginRecord replaces it with a continuation total. A limit
                // reached at a slip's own total row is not split.
                if (this.NeedStepOverRecord(context)
                    && record.Type != DataType.System
                    && nextData.Type != DataType.System)
                {
                    context.MoveNext = false;
                }

                // While skipping, each record end advances the slip counter by one, holds the
                // record and copies its data into the header, so the first printed slip starts
                // with correct header values.
                if (m_ParagraphCount < m_PrintCondition.StartParagraph)
                {
                    // 開始伝票番号までならカウント進めるだけで他の処理はさせない
                    m_ParagraphCount++;
                    context.MoveNext = false;
                    // スリップ改ページではない、または正規帳票印刷
                    if (!OutputCondition.OtherOutputCondition.IsChangingPageBySlip || IsFormalPrint)
                    {
                        // 改ページ処理させておく
                        context.NextPage = true;
                    }
                    // 印刷条件（先頭伝票番号まで）
                    // SSC分（伝票上部）
                    header.SscJournalDate = record.DenpDate;
                    header.SscJournalNumber = record.DenpNum;
                    // PSC分（罫線下の上）
                    header.PscJournalDate = record.DenpDate;
                    header.PscJournalNumber = record.DenpNum;
                    header.PscMgr = record.MgrAndBu;
                    // 正規帳票印刷用
                    header.JournalDate = record.DenpDate;
                    header.JournalNumber = record.DenpNum;
                    // 承認印
                    header.ApprovalStamp1 = (record.ApprovalUser1 != null) ? new ApprovalStamp()
                                                                            {
                                                                                UserName = record.ApprovalUser1.ShortNameCache,
                                                                                ApprovalDate = record.ApprovalDateTime1
                                                                            } : null;
                    header.ApprovalStamp2 = (record.ApprovalUser2 != null) ? new ApprovalStamp()
                                                                            {

                                                                                UserName = record.ApprovalUser2.ShortNameCache,
                                                                                ApprovalDate = record.ApprovalDateTime2
                                                                            } : null;
                    header.ApprovalStamp3 = (record.ApprovalUser3 != null) ? new ApprovalStamp()
                                                                            {

                                                                                UserName = record.ApprovalUser3.ShortNameCache,
                                                                                ApprovalDate = record.ApprovalDateTime3
                                                                            } : null;
                    header.ApprovalStamp4 = (record.ApprovalUser4 != null) ? new ApprovalStamp()
                                                                            {

                                                                                UserName = record.ApprovalUser4.ShortNameCache,
                                                                                ApprovalDate = record.ApprovalDateTime4
                                                                            } : null;
                    header.ApprovalStamp5 = (record.ApprovalUser5 != null) ? new ApprovalStamp()
                                                                            {

                                                                                UserName = record.ApprovalUser5.ShortNameCache,
                                                                                ApprovalDate = record.ApprovalDateTime5
                                                                            } : null;


                }
                // A total row ends either a slip or a sheet, so the page counters, page break and
                // header for the next part are set here.
                if (context.RowType == "Total")
                {
                    // SSCで明細行数の制限を超えている場合次のレコードを読んで
                    // 条件を判定しtrueなら決められた維持表行数の次に進む前に複数枚分を印刷しておく
                    if (context.DesignLayout.Page.SectionCount > 1)
                    {
                        // キャッシュ型対応
                        if (this.CacheId == nextData.DenpId)
                        {
                            // Same slip id means a continuation sheet of the same slip, so the
                            // count advances when sheet numbers are shown.
                            if (m_IsShowJournalPage) { m_JournalPageCount++; }
                        }
                        // ディフォルト化ではなくキャッシュ化で同一キャッシュ連番だとそのまま続けて印刷する為
                        else
                        {
                            // 印字させない時はfalse
                            m_IsShowJournalPage = false;
                            // A new slip restarts the count at 1. Assigning CacheId raises
                            // m_ChangedHeader for the user line.
                            m_JournalPageCount = 1;
                            this.CacheId = nextData.DenpId;
                        }
                        // 印刷上限を超えるなら
                        if (nextData.DetailCount >= context.FixRowCount
                            || (this.IsRemText && record.DetailCount >= context.FixRowCount))
                        {
                            // 印字 フラグ ON
                            m_IsShowJournalPage = true;
                        }

                        // DrawLineAreaがキャンセルで合計行枠用紙だとレイアウトがずれまくるから
                        m_ParagraphCount++;
                    }
                    // The row counter restarts after every total row, so each sheet counts its
                    // rows from zero.
                    m_RowCount = 0;
                    // スリップ改ページではない、または正規帳票印刷
                    if (!OutputCondition.OtherOutputCondition.IsChangingPageBySlip || IsFormalPrint)
                    {
                        // 次伝票出力（改ページ）
                        context.NextPage = true;
                    }
                    // With summary chunks still pending, the current slip continues, so the header
                    // keeps its values.
                    if (IsRemText)
                    {
                        return;
                    }
                    // １ページ目の時のみなので伝票ヘッダー情報を格納する
                    // ヘッダー領域には伝票番号が必ず入っている
                    // SSC分（伝票上部）
                    header.SscJournalDate = nextData.DenpDate;
                    header.SscJournalNumber = nextData.DenpNum;
                    // PSC分（罫線下の上）
                    header.PscJournalDate = nextData.DenpDate;
                    header.PscJournalNumber = nextData.DenpNum;
                    header.PscMgr = nextData.MgrAndBu;
                    // 正規帳票印刷用
                    header.JournalDate = nextData.DenpDate;
                    header.JournalNumber = nextData.DenpNum;
                    // 承認印
                    header.ApprovalStamp1 = (nextData.ApprovalUser1 != null) ? new ApprovalStamp()
                                                                              {
                                                                                  UserName = nextData.ApprovalUser1.ShortNameCache,
                                                                                  ApprovalDate = nextData.ApprovalDateTime1
                                                                              } : null;
                    header.ApprovalStamp2 = (nextData.ApprovalUser2 != null) ? new ApprovalStamp()
                                                                              {

                                                                                  UserName = nextData.ApprovalUser2.ShortNameCache,
                                                                                  ApprovalDate = nextData.ApprovalDateTime2
                                                                              } : null;
                    header.ApprovalStamp3 = (nextData.ApprovalUser3 != null) ? new ApprovalStamp()
                                                                              {

                                                                                  UserName = nextData.ApprovalUser3.ShortNameCache,
                                                                                  ApprovalDate = nextData.ApprovalDateTime3
                                                                              } : null;

                    header.ApprovalStamp4 = (nextData.ApprovalUser4 != null) ? new ApprovalStamp()
                                                                              {

                                                                                  UserName = nextData.ApprovalUser4.ShortNameCache,
                                                                                  ApprovalDate = nextData.ApprovalDateTime4
                                                                              } : null;
                    header.ApprovalStamp5 = (nextData.ApprovalUser5 != null) ? new ApprovalStamp()
                                                                              {

                                                                                  UserName = nextData.ApprovalUser5.ShortNameCache,
                                                                                  ApprovalDate = nextData.ApprovalDateTime5
                                                                              } : null;

                }
            }
        }
        #endregion


        #region 処理
        /// <summary>
        /// 合計行レコードを生成
        /// </summary>
        /// <param name="source">出力レコード</param>
        /// <returns>合計行レコード</returns>
        private BEInputDatePrintBody CreateStepOverRecord(BEInputDatePrintBody source)
        {
            // The row is typed Total rather than System, which marks it as a continuation total
            // and not a slip's closing row. It carries no DenpId or amounts.
            return new BEInputDatePrintBody()
            {
                Type = DataType.Total,
                TotalLabel = "合　　計",
                NextSlip = NextSlip,
                MgrAndBu = source.MgrAndBu
            };
        }

        /// <summary>
        /// 入力伝票を印刷用の明細に変換する
        /// </summary>
        /// <param name="slipList">入力伝票リスト</param>
        /// <param name="conditionData">条件データ</param>
        /// <returns>印刷用明細リスト</returns>
        public List<BEInputDatePrintBody> ConvertForPrint(List<BEInputSlip> slipList, ConditionData conditionData)
        {
            // Null or empty input returns an empty list and leaves the lookup dictionaries and
            // MaxRemLine unchanged.
            var bodyList = new List<BEInputDatePrintBody>();
            if (slipList == null || slipList.Count == 0)
            {
                return bodyList;
            }

            // ToDictionary throws on a duplicate Id or a null list, so the condition data must
            // hold unique ids in every list.
            MgrDict = conditionData.MgrList.ToDictionary(target => target.Id);
            KmkDict = conditionData.KmkList.ToDictionary(target => target.Id);
            HojoDict = conditionData.HojoList.ToDictionary(target => target.Id);
            BuDict = conditionData.BuList.ToDictionary(target => target.Id);
            BuGroupDict = conditionData.BuGroupList.ToDictionary(target => target.Id);
            TaxDict = conditionData.TaxClassList.ToDictionary(target => target.Id);
            AreaUserDict = conditionData.AreaUserList.ToDictionary(target => target.Id);

            // 摘要の最大行数
            this.MaxRemLine = SlipStyle == DisplaySlipStyle.Gaibu ? 3 : 4;
            if (SlipStyle == DisplaySlipStyle.Gaibu && OutputCondition.OtherOutputCondition.IsTwoLine)
            {
                this.MaxRemLine -= 1;
            }

            // Each slip adds its detail rows followed by one closing System row, which the output
            // hooks use to detect slip ends.
            slipList.ForEach(slip =>
            {
                decimal drTotal = 0;
                decimal crTotal = 0;
                int detailCount = 0;
                string mgrAndBu = string.Empty;

                BEMgr mgr;
                // The manager name fills the shared column only when the manager option is on and
                // the id resolves; otherwise it stays empty.
                if (OutputCondition.OtherOutputCondition.IsMgr && MgrDict.TryGetValue(slip.Header.MgrId, out mgr))
                {
                    mgrAndBu = mgr.Name;
                }
                // The detail count is computed only when the slip-count option is on. Otherwise it
                // stays 0 and CreatePrintBody leaves the row's count at its default.
                if (OutputCondition.OtherOutputCondition.IsJournalCnt)
                {
                    detailCount = GetLineCount(slip);
                }

                slip.DataList.ForEach(data =>
                {
                    // drTotal and crTotal are passed by ref, so each detail line adds its amounts
                    // to the slip's running sums.
                    bodyList.Add(CreatePrintBody(conditionData, ref drTotal, ref crTotal, detailCount, slip, data, mgrAndBu));
                });

                // 合計行
                var totalBody = new BEInputDatePrintBody();
                // The total row keeps the slip id, so CacheId comparisons treat it as part of the
                // same slip, while System marks it as the slip's last row.
                totalBody.DenpId = slip.Header.Id;
                totalBody.Type = DataType.System;
                totalBody.TotalLabel = "合　　計";
                totalBody.DrTotal = drTotal;
                totalBody.CrTotal = crTotal;
                totalBody.MgrAndBu = mgrAndBu;
                bodyList.Add(totalBody);
            });

            return bodyList;
        }

        /// <summary>
        /// 伝票の明細行数を取得する
        /// </summary>
        /// <param name="slip">入力伝票</param>
        /// <returns>明細行数</returns>
        private int GetLineCount(BEInputSlip slip)
        {
            int slipLineCount = 0;
            slip.DataList.ForEach(data =>
            {
                int lineCount = 0;
                // Counts the printed rows one detail line needs, using the same chunk length as
                // SplitRemText.
                var splitRems = StringTool.SplitByLength(data.Summary, RemOutputLength);
                if (splitRems.Length == 0)
                {
                    // A detail line with no summary chunks still takes one row.
                    lineCount = 1;
                }
                else
                {
                    // Whole rows of MaxRemLine chunks, plus one row for a remainder or any number.
                    // With MaxRemLine 4: 8 chunks give 2, 8 chunks with a number give 3, 5 chunks
                    // give 2, and 4 chunks give 1.
                    lineCount = splitRems.Length / this.MaxRemLine;
                    if (splitRems.Length % this.MaxRemLine > 0
                        || !string.IsNullOrEmpty(data.Number1)
                        || !string.IsNullOrEmpty(data.Number2))
                    {
                        lineCount++;
                    }
                }
                slipLineCount += lineCount;
            });
            return slipLineCount;
        }

        /// <summary>
        /// 印刷用の明細を生成する
        /// </summary>
        /// <param name="conditionData">条件データ</param>
        /// <param name="drTotal">借方合計</param>
        /// <param name="crTotal">貸方合計</param>
        /// <param name="detailCount">明細行数</param>
        /// <param name="inputSlip">入力伝票</param>
        /// <param name="data">明細データ</param>
        /// <param name="mgrAndBu">管理区分</param>
        /// <returns>印刷用明細</returns>
        private BEInputDatePrintBody CreatePrintBody(ConditionData conditionData, ref decimal drTotal, ref decimal crTotal, int detailCount, BEInputSlip inputSlip, BEInputSlipData data, string mgrAndBu)
        {
            var body = new BEInputDatePrintBody();
            BEKmk drKmk = null;
            BEKmk crKmk = null;
            BEHojo drHojo = null;
            BEHojo crHojo = null;
            BEHojo drSho = null;
            BEHojo crSho = null;
            BEBu drBu = null;
            BEBu crBu = null;
            BETaxClass drTax;
            BETaxClass crTax;

            // Only a positive count is stored, so a count of 0 leaves the row's DetailCount at its
            // default.
            if (detailCount > 0)
            {
                body.DetailCount = detailCount;
            }
            body.Type = DataType.Normal;
            body.DenpId = inputSlip.Header.Id;
            body.DenpDate = inputSlip.Header.Date;
            // In the NotUse number mode every row gets slip number 0, which OnBeginItem then
            // blanks for the detail item.
            if (conditionData.Comp.JournalNumberMode == JournalNumberMode.NotUse)
            {
                body.DenpNum = 0;
            }
            else
            {
                body.DenpNum = inputSlip.Header.Number;
            }

            // 入力ユーザー
            BEAreaUser inputUser;
            // The input-user data is filled only when the option is on and the user resolves. A
            // missing manager or section group leaves its code unset, which selects the shorter
            // GetInputUserText formats.
            if (OutputCondition.OtherOutputCondition.IsInputUser
                && AreaUserDict.TryGetValue(inputSlip.Header.InputAreaUserId, out inputUser))
            {
                body.InputUserName = inputUser.NameCache;
                BEMgr mgr;
                if (MgrDict.TryGetValue(inputUser.MgrId, out mgr))
                {
                    body.InputUserMgr = mgr.Code;
                }
                BEBuGroup buGroup;
                if (BuGroupDict.TryGetValue(inputUser.BuGroupId, out buGroup))
                {
                    body.InputUserBuGroup = buGroup.Code;
                }
            }
            body.Rem = data.Summary;
            body.Number1 = data.Number1;
            body.Number2 = data.Number2;

            // 承認者
            if (inputSlip.Header.ApprovalAreaUserId1 != 0)
            {
                body.ApprovalUser1 = conditionData.AreaUserList.Find(user => user.Id == inputSlip.Header.ApprovalAreaUserId1);
                body.ApprovalDateTime1 = inputSlip.Header.ApprovalDateTime1;
            }
            if (inputSlip.Header.ApprovalAreaUserId2 != 0)
            {
                body.ApprovalUser2 = conditionData.AreaUserList.Find(user => user.Id == inputSlip.Header.ApprovalAreaUserId2);
                body.ApprovalDateTime2 = inputSlip.Header.ApprovalDateTime2;
            }
            if (inputSlip.Header.ApprovalAreaUserId3 != 0)
            {
                body.ApprovalUser3 = conditionData.AreaUserList.Find(user => user.Id == inputSlip.Header.ApprovalAreaUserId3);
                body.ApprovalDateTime3 = inputSlip.Header.ApprovalDateTime3;
            }
            if (inputSlip.Header.ApprovalAreaUserId4 != 0)
            {
                body.ApprovalUser4 = conditionData.AreaUserList.Find(user => user.Id == inputSlip.Header.ApprovalAreaUserId4);
                body.ApprovalDateTime4 = inputSlip.Header.ApprovalDateTime4;
            }
            if (inputSlip.Header.ApprovalAreaUserId5 != 0)
            {
                body.ApprovalUser5 = conditionData.AreaUserList.Find(user => user.Id == inputSlip.Header.ApprovalAreaUserId5);
                body.ApprovalDateTime5 = inputSlip.Header.ApprovalDateTime5;
            }

            #region 借方
            // Without a resolved debit account, no subsidiary names are filled and no tax amount
            // is copied, although section, tax-class and money fields may still be set.
            if (KmkDict.TryGetValue(data.DrKmkId, out drKmk))
            {
                body.DrKmkCode = drKmk.Code;
                body.DrKmkName = drKmk.Name;
                // The two-line Gaibu layout has a single subsidiary column. The Sho entry is
                // preferred and the Hojo entry is the fallback; Excel output always writes the
                // name into HojoName.
                if (SlipStyle == DisplaySlipStyle.Gaibu && OutputCondition.OtherOutputCondition.IsTwoLine)
                {
                    if (HojoDict.TryGetValue(data.DrShoId, out drHojo) || HojoDict.TryGetValue(data.DrHojoId, out drHojo))
                    {
                        body.DrHojoCode = drHojo.Code;
                        if (drHojo.HojoType == HojoType.Hojo || this.SelectedOutputMethodType == OutputMethodType.Excel)
                        {
                            body.DrHojoName = drHojo.Name;
                        }
                        else
                        {
                            body.DrCyuName = drHojo.Name;
                        }
                    }
                }
                else if (HojoDict.TryGetValue(data.DrHojoId, out drHojo))
                {
                    body.DrHojoCode = drHojo.Code;
                    if (drHojo.HojoType == HojoType.Hojo)
                    {
                        body.DrHojoName = drHojo.Name;
                    }
                    else
                    {
                        body.DrCyuName = drHojo.Name;
                        if (HojoDict.TryGetValue(data.DrShoId, out drSho))
                        {
                            body.DrShoCode = drSho.Code;
                            body.DrShoName = drSho.Name;
                        }
                    }
                }
            }
            // Section data is never printed in SinHan mode. In PLKmk mode it is dropped for
            // accounts where IsBS is true, but kept when the account did not resolve.
            if (BuDict.TryGetValue(data.DrBuId, out drBu) && conditionData.Comp.BuManageMode != BuManageMode.SinHan)
            {
                if (conditionData.Comp.BuManageMode != BuManageMode.PLKmk || drKmk == null || !drKmk.IsBS(base.Comp.ProductType))
                {
                    body.DrBuCode = drBu.Code;
                    body.DrBuName = drBu.Name;
                }
            }
            if (TaxDict.TryGetValue(data.DrTaxClassId, out drTax))
            {
                body.DrTaxClassCode = drTax.Code;
                body.DrTaxClassName = drTax.Name;
            }
            // The tax mark appears only when there is a tax amount, so a zero-tax line shows no
            // mark.
            if (data.DrTaxMoney != 0)
            {
                body.DrMark = GetTaxMark(data.DrTaxCalcMode);
            }
            // A zero tax amount is still written for CSV output, so the column gets an explicit 0
            // instead of staying empty.
            if (drKmk != null
                && (data.DrTaxMoney != 0 || this.SelectedOutputMethodType == OutputMethodType.Csv))
            {
                body.DrTaxMoney = data.DrTaxMoney;
            }
            // A zero amount changes neither the row nor the total. Sotozei adds its tax into the
            // total: 10000 with 1000 tax gives +11000, while Uchizei gives +10000.
            if (data.DrMoney != 0)
            {
                body.DrMoney = data.DrMoney;
                drTotal += data.DrMoney;
                if (data.DrTaxCalcMode == TaxCalcMode.Sotozei)
                {
                    drTotal += data.DrTaxMoney;
                }
            }
            #endregion

            #region 貸方
            // The credit side follows the same rules as the debit side, using the credit ids and
            // amounts.
            if (KmkDict.TryGetValue(data.CrKmkId, out crKmk))
            {
                body.CrKmkCode = crKmk.Code;
                body.CrKmkName = crKmk.Name;
                if (SlipStyle == DisplaySlipStyle.Gaibu && OutputCondition.OtherOutputCondition.IsTwoLine)
                {
                    if (HojoDict.TryGetValue(data.CrShoId, out crHojo) || HojoDict.TryGetValue(data.CrHojoId, out crHojo))
                    {
                        body.CrHojoCode = crHojo.Code;
                        if (crHojo.HojoType == HojoType.Hojo || this.SelectedOutputMethodType == OutputMethodType.Excel)
                        {
                            body.CrHojoName = crHojo.Name;
                        }
                        else
                        {
                            body.CrCyuName = crHojo.Name;
                        }
                    }
                }
                else if (HojoDict.TryGetValue(data.CrHojoId, out crHojo))
                {
                    body.CrHojoCode = crHojo.Code;
                    if (crHojo.HojoType == HojoType.Hojo)
                    {
                        body.CrHojoName = crHojo.Name;
                    }
                    else
                    {
                        body.CrCyuName = crHojo.Name;
                        if (HojoDict.TryGetValue(data.CrShoId, out crSho))
                        {
                            body.CrShoCode = crSho.Code;
                            body.CrShoName = crSho.Name;
                        }
                    }
                }
            }
            // The same section rules apply as on the debit side: skipped in SinHan mode, and
            // dropped in PLKmk mode for credit accounts where IsBS is true.
            if (BuDict.TryGetValue(data.CrBuId, out crBu) && conditionData.Comp.BuManageMode != BuManageMode.SinHan)
            {
                if (conditionData.Comp.BuManageMode != BuManageMode.PLKmk || crKmk == null || !crKmk.IsBS(base.Comp.ProductType))
                {
                    body.CrBuCode = crBu.Code;
                    body.CrBuName = crBu.Name;
                }
            }
            if (TaxDict.TryGetValue(data.CrTaxClassId, out crTax))
            {
                body.CrTaxClassCode = crTax.Code;
                body.CrTaxClassName = crTax.Name;
            }
            if (data.CrTaxMoney != 0)
            {
                body.CrMark = GetTaxMark(data.CrTaxCalcMode);
            }
            if (crKmk != null
                && (data.CrTaxMoney != 0 || this.SelectedOutputMethodType == OutputMethodType.Csv))
            {
                body.CrTaxMoney = data.CrTaxMoney;
            }
            // Only a nonzero credit amount adds to crTotal, and only Sotozei adds its tax on top.
            if (data.CrMoney != 0)
            {
                body.CrMoney = data.CrMoney;
                crTotal += data.CrMoney;
                if (data.CrTaxCalcMode == TaxCalcMode.Sotozei)
                {
                    crTotal += data.CrTaxMoney;
                }
            }
            #endregion

            // Every detail row of the slip carries the same manager text as its closing total row.
            body.MgrAndBu = mgrAndBu;
            return body;
        }

        /// <summary>
        /// 税計算方式の記号を取得する
        /// </summary>
        /// <param name="mode">税計算方式</param>
        /// <returns>記号</returns>
        private string GetTaxMark(TaxCalcMode mode)
        {
            // Uchizei maps to "(" and Sotozei maps to ">". Every other mode gives no mark.
            switch (mode)
            {
                case TaxCalcMode.Uchizei:
                    return "(";
                case TaxCalcMode.Sotozei:
                    return ">";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region 判定
        /// <summary>
        /// レコードをスキップ可能かどうかを判定する
        /// </summary>
        /// <param name="context">ドキュメント共通領域</param>
        /// <returns>true:スキップ可能,false:不可</returns>
        private bool NeedStepOverRecord(DocumentContext context)
        {
            // A single-section layout asks the engine whether exactly one "Default" row still
            // fits. That last row is kept free for the continuation total.
            if (context.DesignLayout.Page.SectionCount == 1)
            {
                return context.IsPrintAbleRowCount("Default") == 1;
            }
            else
            {
                // Multi-section layouts use this class's own row counter instead. With FixRowCount
                // 6, this returns true once 5 rows are counted, leaving the sixth row for the
                // continuation total.
                return m_RowCount == context.FixRowCount - 1;
            }
        }
        #endregion
    }
}
