/*
 * Renders a report page by page from a design layout and the engine's document records.
 * ExecutePage runs a loop that raises page events and calls ExecutePageCore, which draws the
 * header, the body, the global items, the outline frame and the footer in that order. ExecuteBody
 * sends the body to one of several layouts (column-based rows, repeated columns, paired two-record
 * sets, stacked sections or plain rows); all of them advance the shared CurrentTop cursor and pull
 * records through DocumentReader or DocumentReader2. Each item passes through DrawOutputItem,
 * which raises BeginItem and EndItem around DrawCommand, and all drawing goes to TormetoRenderer
 * with one reused Pen. When a body stops at the last data block, it saves its row and top in the
 * interrupt fields so the next call resumes the same page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// PCAプリンタで出力するクラス
    /// 分割出力,コピー出力,自動改頁,プリンター用紙幅設定
    /// </summary>
    internal class TormetoOutput
    {
        /// <summary>
        /// Renderer that receives every draw call. It is assigned through the TormetoRenderer
        /// property, disposed by Dispose(true), and FinalizeDocument, CancelDocument and
        /// PrepareRenderdr call it only when it is non-null.
        /// </summary>
        private TormetoRenderer m_TormetoRenderer;
        /// <summary>
        /// Layout that every drawing method reads. The constructor and MakeUpLayout both point it
        /// at the engine's design, but its derived values exist only after MakeUpLayout calls
        /// MakeUpOutputLayout.
        /// </summary>
        private OutputLayout m_OutputLayout = new OutputLayout();
        /// <summary>
        /// A single pen shared by borders, final lines, plain lines, arcs and rounded rectangles.
        /// SetOutputPen rewrites its color, dash style and width before each use, so every drawing
        /// step must set it first instead of relying on the previous item's state.
        /// </summary>
        private Pen m_Pen = new Pen(Color.Black);
        /// <summary>
        /// True while a data-backed body row is being drawn. ExecuteBody and ExecuteItem set it,
        /// and GetOutputLineStyle reads it to drop variable borders on body rows drawn without
        /// data.
        /// </summary>
        private bool m_IsDataRow;
        /// <summary>
        /// Set by Dispose(bool) so that the pen and renderer are released at most once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Stores the engine and points the layout at its design. Page geometry, the readers and
        /// the renderer are all filled in later by other members.
        /// </summary>
        public TormetoOutput(OutputEngine outputEngine)
        {
            this.Engine = outputEngine;
            this.OutputLayout.DesignSource = outputEngine.DesignLayout;
            this.DrawContext = new DrawContext();
        }

        /// <summary>
        /// The finalizer passes false, so it releases no managed objects. The pen and the renderer
        /// are released only through Dispose().
        /// </summary>
        ~TormetoOutput()
        {
            this.Dispose(false);
        }

        #region 描画メソッド(プロパティ)

        /// <summary>
        /// Engine that owns the document records, the context flags shared with event handlers,
        /// page counters and print settings.
        /// </summary>
        protected OutputEngine Engine { get; private set; }
        internal OutputLayout OutputLayout { get { return this.m_OutputLayout; } }
        /// <summary>
        /// Reader over the first record set. CreateDocumetnReader creates it and primes it with one
        /// Read() only when RecordsCount1 is above zero; otherwise it stays null.
        /// </summary>
        internal OutputDocumentReader DocumentReader { get; set; }
        /// <summary>
        /// Reader over the second record set. It is created only when RecordsCount2 is above zero
        /// and is used when IsAccessSecondData is true.
        /// </summary>
        internal OutputDocumentReader DocumentReader2 { get; set; }
        /// <summary>
        /// Rebuilt from context.Record whenever RecordChangeFlg is set after BeginRecord.
        /// ExecuteItem then reads business values from it instead of from the document readers.
        /// </summary>
        internal CoreEntityReader EntityReader { get; set; }
        /// <summary>
        /// Passed to BeforeEndPage. ExecutePage sets its Renderer and OutputLayout before the first
        /// page is drawn.
        /// </summary>
        internal DrawContext DrawContext { get; set; }

        /// <summary>
        /// 想定する出力範囲
        /// </summary>
        public SizeF PaperSize { get; set; }

        /// <summary>
        /// 安全を見た出力範囲で、マージン上の左上（０，０）になる。
        /// </summary>
        public RectangleF OutputAbleArea { get; set; }

        /// <summary>デザインの余白</summary>
        public PaddingF SettingsPadding { get; set; }

        /// <summary>出力範囲（用紙マージン＋デザイン余白）</summary>
        public RectangleF OutputArea { get; set; }

        ///<summary>固定ヘッダー部出力範囲</summary>
        public RectangleF FixedHeaderArea { get; set; }

        /// <summary>
        /// Vertical drawing cursor shared by the header, body, outline and section code. Each drawn
        /// row adds its height, and the section, repeat and two-record layouts reset it to draw
        /// another block from a saved top.
        /// </summary>
        public double CurrentTop { get; set; }
        /// <summary>
        /// CurrentTop saved when a body stops early because the last data block was reached.
        /// ExcuteDetailsNormal restores it when the page resumes.
        /// </summary>
        protected double InterruptedTop { get; set; }
        /// <summary>
        /// Row counter saved with InterruptedTop. On resume, counting continues from here, so fixed
        /// row counts and filler rows still cover the whole page.
        /// </summary>
        protected int InterruptedRow { get; set; }
        /// <summary>
        /// True while a page is paused mid-body. ExecuteHeader, ExecuteFooter, ExecuteGlobalItem
        /// and DrawOutlineItem return early while it is set. ExecutePage skips BeginPage and
        /// EndPage for such a page, and ExcuteDetailsNormal clears the flag when it resumes.
        /// </summary>
        protected bool IsInterruptPage { get; set; }
        /// <summary>
        /// Chooses DocumentReader2 over DocumentReader for reading and advancing records. When
        /// second entity names exist, it also decides which named items ExecuteItem draws.
        /// </summary>
        protected bool IsAccessSecondData { get; set; }
        /// <summary>
        /// Set once the first record set has run out in the two-record layout. After that,
        /// ExcuteTwoEntity stops calling the body for the first set.
        /// </summary>
        protected bool IsEndOfFirstData { get; set; }
        protected bool IsEndOfSecondData { get; set; }
        /// <summary>
        /// RecordsCount2 as it was when the second set ran out. If the count grows later,
        /// ExcuteTwoEntity reopens the second set.
        /// </summary>
        protected int Record2CountAtEnd { get; set; }

        [System.Diagnostics.DebuggerNonUserCode]
        internal TormetoRenderer TormetoRenderer
        {
            // ExecutePage and the other drawing code call this renderer without a null check, so
            // it must be assigned before paging starts.
            get { return this.m_TormetoRenderer; }
            set { this.m_TormetoRenderer = value; }
        }
        #endregion

        #region 描画メソッド(デリゲート)

        /// <summary>
        /// Raised by MakeUpLayout. Like BeginRecord, EndRecord, BeforeEndPage, BeginItem and
        /// EndItem, it is invoked without a null check, so a handler must be attached or the call
        /// throws.
        /// </summary>
        internal event Action BeginDocument;

        internal event Action EndDocument;

        /// <summary>
        /// BeginPage and EndPage both receive the current record of DocumentReader, or of
        /// DocumentReader2 when the first reader is null. ExecutePage throws before paging if
        /// either has no handler.
        /// </summary>
        internal event Action<object> BeginPage;

        /// <summary>
        /// Invoked after the page body and footer are drawn and before EndPage, with the shared
        /// DrawContext.
        /// </summary>
        internal event Action<DrawContext> BeforeEndPage;

        internal event Action<object> EndPage;

        /// <summary>
        /// Receives the record about to be drawn. Afterwards the body loops read NextPage, RowType,
        /// RecordChangeFlg and MoveNext from the context.
        /// </summary>
        internal event Action<object> BeginRecord;

        internal event Action EndRecord;

        /// <summary>
        /// Receives the item, its raw value and a section index: 0 outside the copy layout, 1 to 4
        /// inside it. Setting Context.Item.Cancel skips the drawing for that call.
        /// </summary>
        internal event Action<OutputItem, object, int> BeginItem;

        internal event Action EndItem;
        #endregion

        #region exe_ebgｸﾗｲｱﾝﾄ向印刷用メソッド

        #region ページ処理

        #region 描画プロセス(1ページ全体の出力処理)
        /// <summary>
        /// ページ処理(ページが継続する場合はtrueを返す)
        /// </summary>
        /// <remarks>
        /// BeginPage,BeginRecord,EndRecord,EndPageを呼び出す
        /// </remarks>
        protected virtual bool ExecutePageCore(bool blockOutput)
        {
            // A cancelled run draws nothing and reports that no page follows.
            if (this.Engine.Context.Cancel)
            {
                return false;
            }

            bool result = true;
            // The page's header and outline are measured from OutputArea.Top, not from CurrentTop.
            float top = this.OutputArea.Top;

            //ヘッダー部出力
            this.ExecuteHeader(top);
            // HeaderHeight is added even when ExecuteHeader returned early during an interrupt.
            // ExcuteDetailsNormal then overwrites CurrentTop with InterruptedTop, so the extra
            // height has no effect in that case.
            this.CurrentTop += this.OutputLayout.Page.HeaderHeight;

            //明細部出力
            result = this.ExecuteBody(blockOutput);

            //最終レコードの場合
            if (!result)
            {
                // Marks the end of data on the context so that the check after the footer returns
                // false.
                this.Engine.Context.DocumentEndRecord = true;
            }

            // When the layout is a divided page, the outline frame is not drawn at all.
            if (!this.OutputLayout.IsDevidePage())
            {

                switch (this.OutputLayout.Page.Frame)
                {
                    case FrameStyle.GridAndOutline:
                        // For GridAndOutline, the outer frame is drawn only for single-record
                        // layouts. With second entity names, the two passes of ExcuteTwoEntity
                        // leave no single bottom to frame.
                        if ((this.Engine.SecondEntityNames.Count == 0))
                        {
                            //罫線出力
                            this.DrawOutlineItem(this.OutputArea.Top);
                        }
                        break;
                    case FrameStyle.Outline:
                    case FrameStyle.GridAndOutlineSingle:
                    case FrameStyle.AroundOutline:

                        //罫線出力
                        this.DrawOutlineItem(this.OutputArea.Top);
                        break;
                }
            }
            //フッター部出力
            this.ExecuteGlobalItem(this.OutputArea.Top);
            this.ExecuteFooter();

            //改ページフォーカスの場合はページ処理を中止
            if (this.Engine.Context.DocumentEndRecord)
            {
                result = false;
            }
            return result;
        }

        private void ExecuteGlobalItem(float top)
        {
            // Global items belong to a whole page, so a resumed page does not repeat them
            // mid-body.
            if (this.IsInterruptPage)
            {
                return;
            }
            var records = this.Engine.Document.Global;
            // Returns null when the document has no Global record. GetHeaderValue then throws, but
            // only for BusinessValue items.
            OutputDocumentReader grobalReader = CreateDocumentReader(records);

            object itemValue = null;
            this.OutputLayout.GlobalItems.ForEach((item) =>
            {
                itemValue = this.GetHeaderValue(grobalReader, item.Type, item.Name);
                // Global items are drawn with no horizontal offset and with events active, so
                // handlers can supply or cancel each value.
                this.DrawOutputItem(OutputClass.Global, top, 0, item, itemValue, true);
            });
        }

        #region ヘッダー出力処理
        /// <summary>
        /// ヘッダーの出力処理
        /// </summary>
        private void ExecuteHeader(float top)
        {
            // The header is drawn once per page. A resumed page keeps the header drawn before the
            // interrupt.
            if (this.IsInterruptPage)
            {
                return;
            }
            var records = this.Engine.Document.Header;
            OutputDocumentReader haedReader = CreateDocumentReader(records);

            object itemValue = null;

            RowType caption;
            var headerTop = top;
            var captionTop = headerTop;

            // The cursor restarts at the given top. The section layout calls this method again
            // with a lower top for each later section.
            this.CurrentTop = headerTop;

            // The caption row is found by its Kind. Without one, captionTop equals headerTop and
            // every header item starts at the same top.
            caption = this.OutputLayout.RowTypes.Find(rowType => rowType.Kind == RowKind.Caption);
            if (caption != null)
            {
                // The caption sits at the bottom of the header band. With top 10, HeaderHeight 40
                // and a caption height of 8, captionTop = 10 + 40 - 8 = 42.
                captionTop = (float)(this.CurrentTop + this.OutputLayout.Page.HeaderHeight);
                captionTop = captionTop - caption.Height;
            }

            this.OutputLayout.HeaderItems.ForEach((item) =>
            {
                itemValue = this.GetHeaderValue(haedReader, item.Type, item.Name);
                // Any item with a non-empty RowType is placed at captionTop; items without a row
                // type go at headerTop.
                this.DrawOutputItem(OutputClass.Header, string.IsNullOrEmpty(item.RowType) ? headerTop : captionTop, 0, item, itemValue, true);

            });

            // Header items on non-fixed columns are drawn again for each repeated column. With
            // VariableColumnWidth 40, the copies are shifted by 40, 80 and so on, matching the
            // body offsets used by ExcuteDetailsRepeatColumn.
            for (var count = 0; count < this.OutputLayout.Page.RepeatColumnCount; count++)
            {
                this.OutputLayout.HeaderItems.ForEach((item) =>
                {
                    // Reads ColumnType.Length directly, so header items are expected to carry a
                    // non-null column type here.
                    if (item.ColumnType.Length != 0)
                    {
                        var col = this.OutputLayout.ColumnTypes.Find(item.ColumnType);
                        if (col != null)
                        {
                            // Fixed columns appear once on the left; only variable columns are
                            // repeated.
                            if (col.Fix == false)
                            {
                                itemValue = this.GetHeaderValue(haedReader, item.Type, item.Name);

                                this.DrawOutputItem(OutputClass.Header, string.IsNullOrEmpty(item.RowType) ? headerTop : captionTop, (this.OutputLayout.VariableColumnWidth * (count + 1)), item, itemValue, true);
                            }
                        }
                    }
                });
            }
        }
        #endregion

        #region フッター出力処理
        /// <summary>
        /// フッターの出力
        /// </summary>
        private void ExecuteFooter()
        {
            // The footer is skipped while the page is paused, so it is drawn only when the page is
            // actually completed.
            if (this.IsInterruptPage)
            {
                return;
            }
            // FixedFooterTop, when non-zero, replaces the computed top as an absolute position; it
            // is not an offset.
            float top = this.GetFooterTop();

            if (this.OutputLayout.Page.FixedFooterTop != 0)
            {
                top = this.OutputLayout.Page.FixedFooterTop;
            }

            OutputDocument documentRecords = this.Engine.Document;
            var records = documentRecords.Footer;
            OutputDocumentReader footerReader = CreateDocumentReader(records);

            // Clearing the item context keeps the format, lock length and border state of the last
            // body item from carrying over into the footer items.
            this.Engine.Context.Item.Clear();

            // The optional footer top line spans from the output area's left edge across
            // TotalColumnWidth. It is drawn in black unless OuterFrameColor is set.
            if (this.OutputLayout.Page.FooterTopLine)
            {
                var p = new Pen(Brushes.Black);
                if (!this.OutputLayout.Page.OuterFrameColor.IsEmpty)
                {
                    p.Color = this.OutputLayout.Page.OuterFrameColor;
                }
                this.m_TormetoRenderer.DrawLine(p, this.OutputArea.Left, top, this.OutputArea.Left + this.OutputLayout.TotalColumnWidth, top);
                // The pen is created per call and disposed immediately; the shared m_Pen is not
                // involved.
                p.Dispose();
            }

            object itemValue;
            this.OutputLayout.FooterItems.ForEach((item) =>
            {
                if (item.Type == OutputItemType.BusinessValue)
                {
                    // Footer business values need a Footer record. Without one, the first such
                    // item throws instead of printing blanks.
                    if (footerReader == null)
                    {
                        throw new Exception("TypeにOutputItemType.BusinessValueが設定されていますが フッターレコードが設定されていません。");
                    }
                    itemValue = footerReader.GetValue(item.Name);
                }
                else
                {
                    // Non-business items pass a null value. Their text comes from the fixed text
                    // or the built-in lookup in DrawCommand.
                    itemValue = null;
                }

                this.DrawOutputItem(OutputClass.Footer, top, 0, item, itemValue, true);
            });
        }
        #endregion

        #endregion

        #region 明細部の出力

        #region 明細部の振り分け
        /// <summary>
        /// レイアウトの種類に応じて明細部を出力する
        /// </summary>
        private bool ExecuteBody(bool blockOutput)
        {
            // Starts as true so that variable borders draw on data rows until ExecuteItem finds a
            // row without data.
            bool result = true;
            this.m_IsDataRow = true;

            float headerHeight = this.OutputLayout.Page.HeaderHeight;
            float footerHeight = this.OutputLayout.Page.FooterHeight + this.OutputLayout.Page.LineInterval;

            // BodyRect is the area between header and footer. For example, with Top 10, Height
            // 277, HeaderHeight 40, FooterHeight 20 and LineInterval 1, it starts at 50 and is 277
            // - 40 - 21 = 216 high.
            this.Engine.Context.DrawContext.BodyRect = new RectangleF(
                this.OutputArea.Left,
                this.OutputArea.Top + headerHeight,
                this.OutputArea.Width,
                this.OutputArea.Height - headerHeight - footerHeight);

            // The order of the checks decides the layout: RowBase beats repeated columns, which
            // beat the two-record layout, which beats sections. Sections are used only when
            // SectionCount is above 1 and Copy is off, because copy mode places section copies
            // inside DrawOutputItem instead.
            if (this.OutputLayout.Page.RowBase)
            {
                //列罫線
                this.IsAccessSecondData = false;
                result = this.ExcuteDetailsColumn();
            }
            else if (this.OutputLayout.Page.RepeatColumnCount != 0)
            {
                //列繰り返し
                this.IsAccessSecondData = false;
                result = this.ExcuteDetailsRepeatColumn();
            }
            else if (0 < this.Engine.SecondEntityNames.Count)
            {
                //２レコード
                result = this.ExcuteTwoEntity();
            }
            else if (1 < this.OutputLayout.Page.SectionCount && !this.OutputLayout.Page.Copy)
            {
                //セクション
                result = this.ExcuteDetailsSection();
            }
            else
            {
                //通常明細
                this.IsAccessSecondData = false;
                // A plain body starts at left offset 0, honors block interruption and reads data
                // from the first row.
                result = this.ExcuteDetailsNormal(0, blockOutput, true);
            }

            return result;
        }
        #endregion

        #region 通常明細部（改行）
        /// <summary>
        /// Draws rows downward from CurrentTop at the given left offset until the page, the fixed
        /// row count or the data ends. It returns whether the active reader still has records
        /// (obtainData). dataAccess false draws only empty ruled rows. blockOutput lets the loop
        /// pause at the last data block.
        /// </summary>
        private bool ExcuteDetailsNormal(float left, bool blockOutput, bool dataAccess)
        {
            RowType rowType;
            DocumentContext context = this.Engine.Context;
            // obtainData tracks whether the reader still holds a record. dataAccess tracks whether
            // the current row should show that data; it turns false on a page break or at the end
            // of data, while obtainData may stay true.
            bool obtainData = dataAccess;

            // For grid frames, the loop keeps running after data ends, drawing blank ruled rows
            // until the page is full.
            bool drawLastLine = this.IsDrawLastLine();
            bool result = true;

            int row = 0;
            string rowTypeName = string.Empty;
            int rowsPerPage = 0;
            double rowHeight = 0;
            double bodyPageHeight = 0;
            double footerHeight = 0;

            //明細部高さの算出
            if (this.OutputLayout.Page.DetailsHeight != 0)
            {
                // With a fixed details height, the limit is measured from the header's bottom,
                // using OutputArea.Top when resuming because CurrentTop is not yet restored. The
                // footer is then not subtracted because it sits below the fixed band.
                bodyPageHeight = (this.IsInterruptPage
                    ? this.OutputArea.Top + this.OutputLayout.Page.HeaderHeight
                    : this.CurrentTop) + this.OutputLayout.Page.DetailsHeight;
                footerHeight = 0;
            }
            else
            {
                // Without a fixed details height, rows may run to the page bottom as long as the
                // footer and one line interval still fit below them.
                bodyPageHeight = this.OutputArea.Bottom;
                footerHeight = this.OutputLayout.Page.FooterHeight + this.OutputLayout.Page.LineInterval;
            }

            if (this.IsInterruptPage)
            {
                // Resuming a paused page restores its cursor and row count and clears the pause,
                // so the rest of this page draws its footer normally.
                this.CurrentTop = this.InterruptedTop;
                row = this.InterruptedRow;
                this.IsInterruptPage = false;
            }

            while (obtainData || drawLastLine)
            {
                //改ブロック対応
                if ((blockOutput == true) &&
                    this.Engine.Document.OutputRecords.BlockCount <= (this.DocumentReader.ChunkIndex + 1))     
                {
                    this.IsInterruptPage = true;
                    this.InterruptedRow = row;
                    this.InterruptedTop = this.CurrentTop;
                    break;
                }


                if (this.Engine.Context.Cancel)
                {
                    return false;
                }

                if (obtainData)
                {
                    // BeginRecord gets the current record from whichever reader is active. Its
                    // handler may set NextPage, RowType, RecordChangeFlg or MoveNext on the
                    // context.
                    this.BeginRecord(!IsAccessSecondData ? this.DocumentReader.GetRecord() : this.DocumentReader2.GetRecord());
                }


                // A page break requested for this record ends plain pages before the row is drawn.
                // Grid frames instead continue with blank rows so that the ruling reaches the
                // bottom.
                if (context.NextPage)
                {
                    if (!drawLastLine)
                    {
                        break;
                    }
                    //最終行の強制表示
                    dataAccess = false;
                }

                // Data rows use the row type chosen by the handler. Blank rows use the default row
                // through the empty name.
                rowType = this.GetRowType(dataAccess ? context.RowType : string.Empty);

                rowHeight = rowType.Height;

                // row counts the row being placed, so after a break on page height the rows that
                // fit are row - 1.
                row++;

                if (dataAccess)
                {
                    //ソートキーでEntityを作っている場合
                    if ((context.RecordChangeFlg == true))
                    {
                        // A changed record replaces the entity reader, and ExecuteItem then reads
                        // this row's values from it.
                        this.EntityReader = new CoreEntityReader(context.Record);
                    }
                }

                // A fixed row count overrides the height check. With FixRowCount 10, the eleventh
                // row ends the loop regardless of remaining space.
                if (this.OutputLayout.Page.FixRowCount != 0)
                {
                    //行数固定の場合
                    if (this.OutputLayout.Page.FixRowCount < row)
                    {
                        break;
                    }
                }
                else if (bodyPageHeight <  (this.CurrentTop + rowHeight + footerHeight) && !context.PageFirstRecord)
                {
                    //１行目が改ページ条件に合致するのを回避するために1行目より下で判定する
                    rowsPerPage = row - 1;
                    result = true;
                    break;
                }

                rowTypeName = rowType.TypeName;

                if (rowType.Kind == RowKind.Footer)
                {
                    // A footer-kind row is placed at the end of the body. The rows above it are
                    // padded with default-row blanks first.
                    var defaultRow = this.OutputLayout.RowTypes.FindDefaultRow();
                    var defaultRowName = defaultRow.TypeName;
                    var defaultRowHeight = defaultRow.Height;

                    //固定行の場合で、まだ固定行数に達していない場合
                    if (this.OutputLayout.Page.FixRowCount != 0)
                    {
                        // With FixRowCount 10 and the footer reached at row 4, blank default rows
                        // are drawn for rows 4 through 9, six in all. The footer row then follows,
                        // and rowsPerPage reports 10.
                        for (; row < this.OutputLayout.Page.FixRowCount; row++)
                        {
                            this.OutputLayout.BodyItems.ForEach((item) =>
                            {
                                this.ExecuteItem(OutputClass.Body, (float)this.CurrentTop, left, item, defaultRowName, false);
                            });
                            this.CurrentTop += defaultRowHeight;
                        }
                        rowsPerPage = this.OutputLayout.Page.FixRowCount;
                    }
                    else
                    {
                        //ページの終わりまでフッター行で埋める場合
                        while (this.CurrentTop + rowHeight + footerHeight + defaultRowHeight < bodyPageHeight)
                        {
                            this.OutputLayout.BodyItems.ForEach((item) =>
                            {
                                this.ExecuteItem(OutputClass.Body, (float)this.CurrentTop, left, item, defaultRowName, false);
                            });
                            this.CurrentTop += defaultRowHeight;
                            row++;
                        }
                        rowsPerPage = row;
                    }
                }

                //明細行の出力
                this.OutputLayout.BodyItems.ForEach((item) =>
                {
                    this.ExecuteItem(OutputClass.Body, (float)this.CurrentTop, left, item, rowType.TypeName, dataAccess);
                });

                // The cursor moves down by the row's height after drawing, so the next row starts
                // directly below it.
                this.CurrentTop += rowHeight;

                if (dataAccess)
                {
                    // EndRecord is raised only for rows that showed data, never for blank filler
                    // rows.
                    this.EndRecord();
                }

                // After the first drawn row, the page-height check applies to every later row.
                context.PageFirstRecord = false;


                // The reader advances only when the handler leaves MoveNext set. Otherwise the
                // next pass shows the same record again, for example to spread one record over
                // several rows.
                if (dataAccess && context.MoveNext)
                {
                    if (IsAccessSecondData == false)
                    {
                        obtainData = this.DocumentReader.Read();
                    }
                    else
                    {
                        obtainData = this.DocumentReader2.Read();
                    }
                    
                    if (!obtainData)
                    {
                        dataAccess = false;
                    }
                }


                //ページ途中の改ページ
                if (context.NextPage)
                {
                    dataAccess = false;
                }

                //ページ内データ無しチェックは伝票データ部のみ行う
                if (!drawLastLine && !dataAccess)
                {
                    break;
                }

                // The footer row is always the last row on the page.
                if (rowType.Kind == RowKind.Footer) {
                    break;
                }
            }

            // When no break set rowsPerPage, the capacity is estimated by counting how many more
            // rows would fit. With CurrentTop 200, footer 21, row height 8 and bottom 287, the
            // counter starts at 221 and steps by 8 while below 279, adding 8 rows.
            if (rowsPerPage == 0)
            {
                if (0 < rowHeight)
                {
                    var bl = this.CurrentTop + footerHeight;
                    //明細部の判定
                    while (bl + rowHeight < bodyPageHeight)
                    {
                        bl += rowHeight;
                        row++;
                    }
                }

                rowsPerPage = row;
            }

            // The context receives the number of rows the page holds, for handlers and later
            // processing to read.
            context.RowsPerPage = rowsPerPage;

            if (!result)
            {
                if (obtainData)
                {
                    this.IsInterruptPage = true;
                    this.InterruptedRow = row;
                    this.InterruptedTop = this.CurrentTop;
                }
                else
                {
                    result = true;
                }
            }
            //表示行の下に改行を入れる設定がある場合。
            this.ExecuteFinalLine(rowTypeName, (float)this.CurrentTop, left);
            // Returns whether the reader still has a record, not whether the page filled. A caller
            // can treat false as the end of data.
            return obtainData;
        }
        #endregion

        #region セクション
        /// <summary>
        /// セクション形式
        /// </summary>
        /// <remarks>
        /// 明細部ヘッダー部 および 出力終わり帳票以外は通常帳票と同じ処理
        /// </remarks>
        private bool ExcuteDetailsSection()
        {

            // Sections stack several copies of the header and body on one page. A later section
            // starts only when the handler requests a page break while the earlier section is
            // being drawn.
            bool result = true;
            
            float footerHeight = this.OutputLayout.Page.FooterHeight + this.OutputLayout.Page.LineInterval;
            // footerTop is a height, not a position, and is divided evenly among the sections when
            // no explicit section top is set.
            float footerTop = this.OutputArea.Height - footerHeight;

            //１セクション目
            result = this.ExcuteDetailsNormal(0, false, true);

            //罫線
            switch (this.OutputLayout.Page.Frame)
            {
                case FrameStyle.GridAndOutline:
                    if ((this.Engine.SecondEntityNames.Count == 0))
                    {
                        //罫線出力
                        this.DrawOutlineItem(this.OutputArea.Top);             
                    }
                    break;
                case FrameStyle.Outline:
                case FrameStyle.GridAndOutlineSingle:
                case FrameStyle.AroundOutline:
                    //罫線出力
                    this.DrawOutlineItem(this.OutputArea.Top);
                    break;
            }

            //１ページに３セクション以上出力できる帳票では、自動改ページをする
            for (int section = 2; (this.Engine.Context.NextPage)
                            && (section <= this.OutputLayout.Page.SectionCount); section++)
            {
                //改：ページ送りが２セクションで無く、
                //３セクション以上だった場合は、想定外のページ送り要求と
                //なるため、次セクションへのページ送りはしない
                this.Engine.Context.NextPage = false;

                //下部セクションの開始Topの算出
                if (section == 2)
                {
                    // With no explicit Section2Top, the top is derived. For example, with height
                    // 280, FooterHeight 18 and LineInterval 2, footerTop is 260; with two
                    // sections, section 2 starts at 130 plus Margin.Top.
                    if (this.OutputLayout.Page.Section2Top == 0)
                    {
                        this.CurrentTop = footerTop / this.OutputLayout.Page.SectionCount;
                        this.CurrentTop += this.OutputLayout.Page.Margin.Top;
                    }
                    else
                    {
                        this.CurrentTop = this.OutputLayout.Page.Section2Top;
                    }
                }
                else if (section == 3)
                {
                    if (this.OutputLayout.Page.Section3Top == 0)
                    {
                        // Section 3 starts two shares down. With footerTop 260 and SectionCount 3,
                        // that is 86.67 × 2, about 173.3, plus Margin.Top.
                        this.CurrentTop = (footerTop / this.OutputLayout.Page.SectionCount) * 2;
                        this.CurrentTop += this.OutputLayout.Page.Margin.Top;
                    }
                    else
                    {
                        this.CurrentTop = this.OutputLayout.Page.Section3Top;
                    }
                }
                else if (section == 4)
                {
                    if (this.OutputLayout.Page.Section4Top == 0)
                    {
                        // Section 4 starts three shares down by the same rule. An explicit
                        // Section4Top replaces the computed value.
                        this.CurrentTop = (footerTop / this.OutputLayout.Page.SectionCount) * 3;
                        this.CurrentTop += this.OutputLayout.Page.Margin.Top;
                    }
                    else
                    {
                        this.CurrentTop = this.OutputLayout.Page.Section4Top;
                    }
                }

                var top = (float)this.CurrentTop;

                // Each later section repeats the header at its own top. The body then starts below
                // that header.
                this.ExecuteHeader(top);
                this.CurrentTop += this.OutputLayout.Page.HeaderHeight;

                result = this.ExcuteDetailsNormal(0, false, true);

                switch (this.OutputLayout.Page.Frame)
                {
                    case FrameStyle.GridAndOutline:
                        if ((this.Engine.SecondEntityNames.Count == 0))
                        {
                            //罫線出力
                            this.DrawOutlineItem(top);             
                        }
                        break;
                    case FrameStyle.Outline:
                    case FrameStyle.GridAndOutlineSingle:
                    case FrameStyle.AroundOutline:
                        //罫線出力
                        this.DrawOutlineItem(top);
                        break;
                }
            }

            // Returns the result of the last section drawn, so the page loop continues only if
            // that section left data.
            return result;
        }

        #endregion

        #region 列罫線
        /// <summary>
        /// 列罫線
        /// </summary>
        /// <returns></returns>
        private bool ExcuteDetailsColumn()
        {
            // Draws a column-based layout. Fixed columns are drawn once from header values; each
            // record then fills one variable column, moving right by VariableColumnWidth per
            // record, up to VariableCount records per page.
            bool result = true;
            bool obtainData = true;

            double bodyHeight = 0;
            double lastBottom = 0;
            float left = 0;
            string lastRowName = string.Empty;

            // Footer-kind rows are excluded, so fixed cells stack only over data row types.
            List<RowType> rowTypes = this.OutputLayout.RowTypes.FindAll(rowType => rowType.Kind != RowKind.Footer);

            var top = (float)this.CurrentTop;

            object itemValue = null;

            var records = this.Engine.Document.Header;
            OutputDocumentReader haedReader = CreateDocumentReader(records);

            //印刷しない場合は、帳票コピーで帳票固定部
            if (this.Engine.Context.ClientDraw == false)
            {
                var items = this.OutputLayout.BodyItems.FindAll(item => this.IsFixColumn(item.ColumnType));

                rowTypes.ForEach((rowType) =>
                {
                    items.ForEach((item) =>
                    {
                        if (this.IsFixColumn(item.ColumnType))
                        {
                            if (rowType.TypeName == item.RowType)
                            {
                                itemValue = this.GetHeaderValue(haedReader, item.Type, item.Name);

                                this.DrawOutputItem(OutputClass.Body, (float)this.CurrentTop, 0, item, itemValue, true);
                            }
                        }
                    });

                    // Each row type adds its height, so the fixed columns form a vertical stack
                    // whose bottom becomes lastBottom.
                    bodyHeight = this.GetRowType(rowType.TypeName).Height;

                    this.CurrentTop += bodyHeight;

                    lastRowName = rowType.TypeName;
                    lastBottom = this.CurrentTop;
                });

            }

            short variableColumnCount = 0;
            short noFixColumnCoumn = 0;
            string prevRowType = string.Empty;
            List<float> columnWidth = new List<float>();

            this.OutputLayout.ColumnTypes.ForEach((ColumnType column) =>
           {
               if (!column.Fix)
               {
                   noFixColumnCoumn++;
                   columnWidth.Add(column.Width);
               }
           });

            //コピー帳票時の繰り返しは可変長項目のみ、それ以外はすべてを繰り返して出力する。
            while (result)
            {
                variableColumnCount++;
                // VariableCount caps the records drawn side by side. With VariableCount 5, the
                // sixth pass breaks before reading a record.
                if (this.OutputLayout.VariableCount < variableColumnCount)
                {
                    break;
                }

                this.BeginRecord(result ? this.DocumentReader.GetRecord() : null);

                // A page break requested for this record stops before anything is drawn for it.
                if (this.Engine.Context.NextPage)
                {
                    break;
                }

                prevRowType = string.Empty;
                this.CurrentTop = top;
                // Items are stacked by row type in list order. An item whose row type matches the
                // previous item reuses the same top; a new row type moves down. For example, rows
                // A, A and B with heights 5 and 7 draw at top, top and top + 5.
                this.OutputLayout.BodyItems.ForEach((item) =>
                {
                    if (this.IsVariableColumn(item.ColumnType))
                    {
                        if (prevRowType != item.RowType)
                        {
                            bodyHeight = this.GetRowType(item.RowType).Height;
                        }
                        else
                        {
                            this.CurrentTop -= bodyHeight;
                        }

                        this.ExecuteItem(OutputClass.Body, (float)this.CurrentTop, left, item, item.RowType, obtainData);

                        this.CurrentTop += bodyHeight;
                        prevRowType = item.RowType;
                    }
                });
                // The next record's column starts one variable column width to the right.
                left += this.OutputLayout.VariableColumnWidth;

                this.EndRecord();

                this.Engine.Context.PageFirstRecord = false;

                // The reader advances only when MoveNext stays set. When it runs dry, result
                // becomes false, which both ends the loop and becomes the return value.
                if (obtainData && this.Engine.Context.MoveNext)
                {
                    result = this.DocumentReader.Read();
                    if (!result)
                    {
                        obtainData = false;
                    }
                }

                if (this.Engine.Context.NextPage)
                {
                    break;
                }
            }

            this.CurrentTop = top;

            prevRowType = string.Empty;

            // After the records, items without a column type are drawn once with null values,
            // stacked by the same row-type rule from the saved top.
            this.OutputLayout.BodyItems.ForEach((item) =>
            {
                if (prevRowType != item.RowType)
                {
                    bodyHeight = this.GetRowType(item.RowType).Height;
                }
                else
                {
                    this.CurrentTop -= bodyHeight;
                }

                if (string.IsNullOrEmpty(item.ColumnType))
                {
                    this.DrawOutputItem(OutputClass.Body, (float)this.CurrentTop, 0, item, null, true);
                }

                this.CurrentTop += bodyHeight;
                prevRowType = item.RowType;
            });

            this.ExecuteFinalLine(lastRowName, (float)lastBottom, 0);
            // The cursor ends at the bottom of the fixed stack, which the outline and footer code
            // then use.
            this.CurrentTop = (float)lastBottom;
            return result;
        }
        #endregion

        #region 繰り返し明細
        /// <summary>
        /// 列繰り返し
        /// </summary>
        private bool ExcuteDetailsRepeatColumn()
        {
            float top = (float)this.CurrentTop;
            bool result = true;

            // The first pass fills the leftmost column. Its return value tells whether any records
            // remain for the repeated columns.
            result = this.ExcuteDetailsNormal(0, false, true);

            bool drawLastLine = this.IsDrawLastLine();

            if (result || drawLastLine)
            {
                // Each repeat restarts at the same top and shifts right by VariableColumnWidth.
                // With width 40, repeats are drawn at 40, 80 and so on.
                for (int i = 0; i < this.OutputLayout.Page.RepeatColumnCount; i++)
                {
                    this.CurrentTop = top;
                    // Passing the previous result as dataAccess makes a column draw only blank
                    // rows once data has run out. Grid frames still fill those columns.
                    result = this.ExcuteDetailsNormal(this.OutputLayout.VariableColumnWidth * (i + 1), false, result);

                    // Without grid frames, drawing stops at the first column that ran out of data.
                    if (!result && !drawLastLine)
                    {
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 2レコード
        /// <summary>
        /// ２レコードレイアウト
        /// </summary>
        /// <returns></returns>
        /// <remarks>eco販売管理のEDIなどで使用したレイアウト。
        /// 1レコード目には一部の項目だけを出力し、改行しない。
        /// 2レコードには残りすべての項目の出力を行い、改行を行う。
        /// 1～2レコードを「セット」として扱い、
        /// 指定したレコード数が満たされなかった場合は、1レコード目終了時点の改行を出力しない。
        /// </remarks>
        private bool ExcuteTwoEntity()
        {
            // Both record sets start their rows at the same top. The first set draws its subset of
            // items, then the second set draws over the same rows.
            float top = (float)this.CurrentTop;

            // Once the first set is exhausted, it is not drawn again on later pages.
            if (!(this.IsEndOfFirstData))
            {
                this.IsAccessSecondData = false;
                if (this.DocumentReader != null)
                {
                    this.IsEndOfFirstData = !this.ExcuteDetailsNormal(0, false, true);
                }
                else
                {
                    this.IsEndOfFirstData = true;
                }
            }

            float bottom = (float)this.CurrentTop;

            // If records were added to the second set after it ran out, the set is reopened and
            // the reader advanced to continue with the new records.
            if ((this.IsEndOfSecondData) && (this.Record2CountAtEnd < this.Engine.Document.RecordsCount2))
            {
                this.IsEndOfSecondData = false;
                this.DocumentReader2.Read();
            }

            if (!this.IsEndOfSecondData)
            {
                this.CurrentTop = top;
                this.IsAccessSecondData = true;

                if (this.DocumentReader != null)
                {
                    // A break request from the first pass is cleared so that the second pass is
                    // not cut off before its first row.
                    this.Engine.Context.NextPage = false;   //ページ途中の改ページには対応していないため、フラグをクリアする
                }

                // The second pass starts as a new page start, so its first row is exempt from the
                // page-height check.
                this.Engine.Context.PageFirstRecord = true;
                if (this.DocumentReader2 != null)
                {
                    this.IsEndOfSecondData = !this.ExcuteDetailsNormal(0, false, true);
                }
                else
                {
                    this.IsEndOfSecondData = true;
                }
                if (this.IsEndOfSecondData)
                {
                    // Remembers how many second records existed at the end, so any later growth
                    // can be detected.
                    this.Record2CountAtEnd = this.Engine.Document.RecordsCount2;
                }
            }

            //１レコード目に出た行数と２レコード目に出た行数が異なる場合、位置を統一する。
            this.CurrentTop = Math.Max(this.CurrentTop, bottom);

            // Data ends only when both sets are exhausted. One set may still produce pages after
            // the other has ended.
            if (this.IsEndOfFirstData && this.IsEndOfSecondData)
            {
                return false;   //データ終了
            }
            else
            {
                return true;    //データ有り
            }
        }
        #endregion

        #endregion

        #region 単項目の描画

        /// <summary>
        /// 単項目の配置
        /// </summary>
        private void ExecuteItem(OutputClass outputClass, float top, float left, OutputItem item, string rowType, bool dataAccess)
        {
            // Draws one item for one row if it belongs there. Business values come from the active
            // reader, or from EntityReader when the record changed.
            object itemValue = null;

            //行タイプ名の検査
            if (this.GetRowTypeName(item.RowType) != rowType)
            {
                return;
            }

            //2レコード目専用項目かどうかのチェック
            if (0 < this.Engine.SecondEntityNames.Count)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    if (this.IsAccessSecondData == false)
                    {
                        if (this.Engine.SecondEntityNames.Contains(item.Name))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!this.Engine.SecondEntityNames.Contains(item.Name))
                        {
                            return;
                        }
                    }
                }
            }

            //明細終了%明細などはデータ部の値は取得しない
            if (!dataAccess)
            {
                this.m_IsDataRow = false;
                //HTMLの時、罫線を出力する。
                switch (this.OutputLayout.Page.Frame)
                {
                    case FrameStyle.Grid:
                    case FrameStyle.GridAndOutline:
                    case FrameStyle.GridAndOutlineSingle:
                        this.DrawOutputItem(outputClass, top, left, item, itemValue, false);
                        break;
                }
            }
            else
            {
                this.m_IsDataRow = true;

                if (item.Type == OutputItemType.BusinessValue)
                {
                    // RecordChangeFlg switches the value source to the entity reader built in
                    // ExcuteDetailsNormal. Non-business items keep a null value.
                    if (!this.Engine.Context.RecordChangeFlg)
                    {
                        if (this.IsAccessSecondData == false)
                        {
                            itemValue = this.DocumentReader.GetValue(item.Name);
                        }
                        else
                        {
                            itemValue = this.DocumentReader2.GetValue(item.Name);
                        }
                    }
                    else
                    {
                        itemValue = this.EntityReader.GetItemValue(item.Name);
                    }
                }

                //単項目出力
                this.DrawOutputItem(outputClass, top, left, item, itemValue, true);
            }
        }
        #endregion

        #region 最終行罫線出力

        /// <summary>
        /// Draws the bottom line of every FinalLine body item in rowName, measured back from
        /// lastRowBottom. With a bottom of 200 and a row height of 8, the line sits at the bottom
        /// of the item rectangle placed at top 192.
        /// </summary>
        protected virtual void ExecuteFinalLine(string rowName, float lastRowBottom, float left)
        {
            float lastRowTop = lastRowBottom - this.GetRowType(rowName).Height;

            this.OutputLayout.BodyItems.ForEach((OutputItem item) =>
            {
                //下罫線の種類が最終行下線の場合
                if (item.BorderBottom == LineStyle.FinalLine)
                {
                    // Only items of the last row's type are underlined. An empty item row type
                    // counts as the default row.
                    if (this.GetRowTypeName(item.RowType) == rowName)
                    {
                        this.SetOutputPen(item.Pen, LineKind.Default);

                        var rect = this.GetDrawRect(lastRowTop, left, item);
                        this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                    }
                }
            });
        }
        #endregion
        #endregion

        #region 罫線
        /// <summary>
        /// 罫線を引くかどうかを判定する
        /// </summary>
        private bool IsDrawLastLine()
        {
            // Only the three grid frame styles keep drawing blank rows after data ends.
            // Outline-only styles and every other style return false.
            bool drawLastLine = false;

            switch (this.OutputLayout.Page.Frame)
            {
                case FrameStyle.Grid:
                case FrameStyle.GridAndOutline:
                case FrameStyle.GridAndOutlineSingle:
                    drawLastLine = true;
                    break;
            }

            return drawLastLine;
        }
        #endregion

        #region 帳票全体の処理

        #region ドキュメント開始
        /// <summary>
        /// レイアウト情報からPDF　Rendererクラスを作成する。
        /// </summary>
        /// <returns></returns>
        public virtual bool BeginOutputDocument(string documentName, PdfCondition printerSettings)
        {
            // The base class prepares nothing and always reports success. Derived classes override
            // it.
            return true;
        }
        #endregion

        #region 帳票出力ループ
        /// <summary>
        /// 1帳票分の出力をする。
        /// </summary>
        public virtual void ExecuteCurrentDocument()
        {
        }
        #endregion

        #region レンダラー終了
        /// <summary>
        /// ごみ処理
        /// </summary>
        public virtual void FinalizeDocument()
        {
            // Ends the renderer's document when a renderer is set. Without one, nothing happens.
            if (m_TormetoRenderer != null)
            {
                m_TormetoRenderer.EndDocument();
            }
        }

        /// <summary>
        /// Passes the cancellation to the renderer when it is set.
        /// </summary>
        public virtual void CancelDocument()
        {
            if (m_TormetoRenderer != null)
            {
                m_TormetoRenderer.CancelDocument();
            }
        }

        #endregion

        #region ドキュメントのセットアップ

        /// <summary>
        /// doc.Documentの作成
        /// </summary>
        public bool PrepareRenderdr()
        {
            // With no renderer the call succeeds. With one, the result of its BeginDocument
            // decides success.
            if ((this.m_TormetoRenderer != null) && !this.m_TormetoRenderer.BeginDocument())
            {
                return false;
            }

            return true;
        }

        internal void CreateDocumetnReader()
        {
            // Resetting both end flags lets the two-record layout start from scratch on a new
            // document.
            this.IsEndOfFirstData = false;
            this.IsEndOfSecondData = false;

            if (0 < this.Engine.Document.RecordsCount1)
            {
                DocumentReader = new OutputDocumentReader(this.Engine.Document.OutputRecords);
                // Each reader is primed with one Read(), so GetRecord and GetValue already refer
                // to the first record when paging begins.
                DocumentReader.Read();
            }
            if (0 < this.Engine.Document.RecordsCount2)
            {
                DocumentReader2 = new OutputDocumentReader(this.Engine.Document.OutputRecords2);
                DocumentReader2.Read();
            }
        }
        /// <summary>
        /// レコードの出力用Readersクラスを作成
        /// </summary>
        /// <param name="record">OutputRecordクラス</param>
        /// <returns></returns>
        private OutputDocumentReader CreateDocumentReader(object record)
        {
            // Wraps a single record object such as Header, Footer or Global in its own record list
            // and primes it. A null record yields a null reader.
            OutputDocumentReader reader = null;

            if (record != null)
            {
                var records = new OutputRecords();
                records.AddRecords(record);
                reader = new OutputDocumentReader(records);
                reader.Read();
            }
            return reader;
        }
        #endregion

        #region レイアウト情報を確定する。

        /// <summary>
        /// Fixes the layout for a paper size, copies the engine's visibility settings and builds
        /// the output layout. It then raises BeginDocument, so the layout is complete before any
        /// handler runs.
        /// </summary>
        protected void MakeUpLayout(SizeF size)
        {
            //印刷用紙の本体幅サイズライン確認
            this.OutputLayout.PaperWidth = size.Width;
            this.OutputLayout.PaperHeight = size.Height;

            this.OutputLayout.DesignSource = this.Engine.DesignLayout;
            this.OutputLayout.InvísibleTypeNames = this.Engine.InvisibleTypeNames;
            this.OutputLayout.AutoVisibleColumn = this.Engine.AutoVisibleColumn;
            this.OutputLayout.MakeUpOutputLayout();

            //UI側で参照できるように列出力かつ自動出力切り替えオプションの場合列数を設定する。
            if (this.OutputLayout.AutoVisibleColumn)
            {
                this.Engine.VisibleColumnCount = this.OutputLayout.VisibleColumnCount;
            }
            //印刷開始イベントをUI側に送る
            this.BeginDocument();
        }
        #endregion

        internal virtual SizeF GetOutputAreaSize()
        {
            // The base class has no size. Derived classes provide the actual output area size.
            return SizeF.Empty;
        }

        #region 出力可能領域の算出
        /// <summary>
        /// 出力可能領域の算出
        /// </summary>
        protected virtual void SetOutputArea()
        {
        }
        #endregion

        #region ドキュメント＞ページ
        /// <summary>
        /// 指定したページまでを出力する
        /// </summary>
        protected bool ExecutePage(int outputPage, bool blockOutput)
        {
            // Runs pages until Engine.CurrentPage reaches outputPage, drawing only that page.
            // Returns whether more pages follow. Only BeginPage and EndPage are checked here; the
            // other events are called unchecked.
            if (BeginPage == null || EndPage == null)
            {
                throw new Exception("BeginPageまたはEndPageイベントが設定されていません。");
            }


            this.DrawContext.Renderer = this.TormetoRenderer;
            this.DrawContext.OutputLayout = this.OutputLayout;

            // Earlier pages are laid out with SuspendDraw set, so records and cursors advance
            // without output. Within this method only the resume branch increments CurrentPage, so
            // reaching the target depends on the page events and context advancing it.
            while (this.Engine.CurrentPage < outputPage)
            {

                if (this.Engine.Context.Cancel)
                {
                    break;
                }

                if (!IsInterruptPage)
                {

                    // Drawing stays off unless the page turns out to be the one requested.
                    m_TormetoRenderer.SuspendDraw = true;

                    BeginPage(DocumentReader != null ? DocumentReader.GetRecord() : DocumentReader2.GetRecord());
                    this.DrawContext.OutputLayout = this.OutputLayout;

                    // SetOutputArea runs after BeginPage, so a handler's changes for this page are
                    // applied before the area is computed.
                    SetOutputArea();
                    // Only the requested page enables drawing, receives bookmarks and paper
                    // direction, and starts a renderer page.
                    if (outputPage == this.Engine.CurrentPage)		//表示要求ページのみ描画
                    {
                        m_TormetoRenderer.SuspendDraw = false;
                        PdfRenderer drPdf = m_TormetoRenderer as PdfRenderer;
                        drPdf.SetBookMarks(this.Engine.Context.GetBookMarks());
                        // A paper direction set for this page wins. Otherwise ResetPaperDirection
                        // restores the direction from the print settings.
                        if (this.Engine.Context.CurrentPaperDirection != null)
                        {
                            drPdf.SetPaperDirection(this.Engine.Context.CurrentPaperDirection);
                        }
                        else if (this.Engine.Context.ResetPaperDirection == true) {
                            drPdf.SetPaperDirection(this.Engine.PrintSettings.PaperDirection);
                        }
                        m_TormetoRenderer.BeginPage();
                    }

                }
                else
                {
                    // A paused page continues without a new BeginPage; only the page counter moves
                    // on.
                    this.Engine.CurrentPage++;
                }

                //ページの描画

                this.Engine.Context.HasMorePages = this.ExecutePageCore(blockOutput);   //change delegate to overrideable method

                // A page paused again mid-body skips BeforeEndPage and EndPage, because it has not
                // been completed.
                if (!IsInterruptPage)
                {
                    BeforeEndPage(this.DrawContext);

                    EndPage(DocumentReader != null ? DocumentReader.GetRecord() : DocumentReader2.GetRecord());

                    // The renderer's page is closed only if it was opened, which is when drawing
                    // was enabled for the requested page.
                    if (!m_TormetoRenderer.SuspendDraw)
                    {
                        m_TormetoRenderer.EndPage();
                    }

                    //指定したページまで描いた場合は終了とする
                    if (this.Engine.Context.CurrentPage != outputPage)
                    {
                        // If data ends before the requested page is reached, the run is cancelled
                        // so the loop and later calls stop.
                        if (!this.Engine.Context.HasMorePages)
                        {
                            this.Engine.Context.Cancel = true;
                            break;
                        }
                    }
                }

                // A pause returns control to the caller. The next call resumes the same page.
                if (IsInterruptPage)
                {
                    break;
                }
            }

            // EndDocument is raised once data runs out, whether on the requested page or earlier.
            if (!this.Engine.Context.HasMorePages)
            {
                this.EndDocument();
            }

            return this.Engine.Context.HasMorePages;
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// 行タイプを取得する
        /// </summary>
        /// <param name="rowName">行タイプ名</param>
        /// <returns>行タイプクラス</returns>
        /// <remarks>rowNameが空の場合はデフォルトの行タイプを返す</remarks>
        internal RowType GetRowType(string rowName)
        {
            //行タイプ名が空の場合は再初期の行タイプを返す（明細）
            if (string.IsNullOrEmpty(rowName))
            {
                return this.OutputLayout.RowTypes.FindDefaultRow();
            }

            // A name that is not in the design throws, so a handler that sets an unknown RowType
            // stops output with an error.
            RowType rowType = this.OutputLayout.RowTypes.Find(rowName);

            if (rowType == null)
            {
                throw new Exception(string.Format(
                    "デザインファイルに存在しない行タイプ名'{0}'が指定されました。", rowName));
            }

            return rowType;
        }

        private string GetRowTypeName(string rowTypeSrc)
        {
            // Empty row type names map to the default row's name, so items without a row type
            // compare equal to default rows.
            string rowName = rowTypeSrc;

            if (string.IsNullOrEmpty(rowName))
            {
                rowName = this.OutputLayout.RowTypes.FindDefaultRow().TypeName;
            }

            return rowName;
        }


        /// <summary>
        /// 固定長であるかを確認
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool IsFixColumn(string columnName)
        {
            // An unknown or empty column name gives false here and in IsVariableColumn, so such
            // items are neither fixed nor variable.
            var column = this.OutputLayout.ColumnTypes.Find(columnName);
            if ((column != null) && column.Fix)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 可変長であるかを確認
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool IsVariableColumn(string columnName)
        {
            var column = this.OutputLayout.ColumnTypes.Find(columnName);
            if ((column != null) && (column.Fix == false))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region 伝票ヘッダー部&フッター部の項目

        /// <summary>
        /// ヘッダー部項目の値を取得する。
        /// </summary>
        private object GetHeaderValue(OutputDocumentReader reader, OutputItemType itemType, string itemName)
        {
            // Only business values are looked up. Other types return null because their text comes
            // from the item itself. A missing record with a business item throws instead of
            // printing blanks.
            if (itemType == OutputItemType.BusinessValue)
            {
                if (reader == null)
                {
                    throw new Exception("TypeにOutputItemType.BusinessValueが設定されていますが、レコードが設定されていません。");
                }
                return reader.GetValue(itemName);
            }
            return null;
        }
        #endregion

        #region 項目値の取得
        /// <summary>
        /// 固定文字項目文字の取得
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 固定文字項目は処理中のみ取得可能
        /// </remarks>
        protected string GetFixString(OutputItem item)
        {
            // Fixed text exists only while an item is being processed. A lock length replaces the
            // text with a lock string built from an empty string.
            var ctx = this.Engine.Context;

            //項目内でない場合は空文字を返す
            if (ctx.ProcessState != OutputProcessState.Item)
            {
                return string.Empty;
            }

            if (ctx.Item.LockLength != 0)
            {
                return StringConverter.LockString(string.Empty, ctx.Item.LockLength, item.DataType);
            }

            return item.FixText;
        }

        /// <summary>
        /// 項目文字の取得
        /// </summary>
        /// <returns></returns>
        private string GetItemString(OutputItem item)
        {
            // The value, format and type are read from the item context, not from the value passed
            // to BeginItem. Whatever the BeginItem handler leaves in the context is what gets
            // printed.
            var ctx = this.Engine.Context;

            //項目内でない場合は空文字を返す
            if (ctx.ProcessState != OutputProcessState.Item)
            {
                return string.Empty;
            }

            var format = ctx.Item.Format;
            var type = ctx.Item.DataType;
            var value = ctx.Item.Value;

            // A lock length takes precedence over an overflow length, and both take precedence
            // over the value. Each returns a converter string built from the format rather than
            // from the value.
            if (ctx.Item.LockLength != 0)
            {
                return StringConverter.LockString(format, ctx.Item.LockLength, item.DataType);
            }
            if (ctx.Item.OverflowLength != 0)
            {
                return StringConverter.OverflowString(format, ctx.Item.OverflowLength, item.DataType);
            }
            string itemString = string.Empty;

            // A null value prints nothing. With no format, the value is printed with its default
            // string form.
            if (value == null)
            {
                return string.Empty;
            }
            else if (string.IsNullOrEmpty(format))
            {
                itemString = string.Format("{0}", value);
            }
            else
            {
                switch (type)
                {
                    case DataType.Money:
                    case DataType.Number:
                        var moneyFormat = MoneyFormat.ToMoneyFormat(format);
                        decimal moneyValue;

                        // Money and number values go through Decimal.TryParse on their string
                        // form. A value that does not parse prints an empty string instead of
                        // throwing.
                        if (Decimal.TryParse(value.ToString(), out moneyValue))
                        {
                            itemString = StringConverter.ToMoneyString(moneyFormat, moneyValue);
                        }
                        else
                        {
                            return string.Empty;
                        }

                        break;
                    case DataType.Date:
                        // Dates are formatted with the document header's calendar mode and require
                        // the value to be an IntDate.
                        itemString = StringConverter.ToDateString(format, this.Engine.DocumentHeader.KoyomiMode, (IntDate)value);
                        break;
                    case DataType.Time:

                        if (string.IsNullOrEmpty(format))
                        {
                            itemString = ((IntTime)value).ToString();
                        }
                        else
                        {
                            itemString = ((IntTime)value).ToString(format);
                        }
                        break;
                    case DataType.String:
                        // A format with digits, a colon, digits or bars or hyphens, and then B,
                        // for example {0:10B}, is handled by StringByteFormat. Any other format
                        // goes to string.Format.
                        if(Regex.IsMatch(format , @"[0-9]*:[0-9|-]*B"))
                        {
                            StringByteFormat byteFormat = new StringByteFormat();
                            itemString = string.Format(byteFormat, format, value);
                        }
                        else
                        {
                            itemString = string.Format(format, value);
                        }
                        break;
                    case DataType.General:
                        // General values ignore the format and use the value's own string form.
                        itemString = value.ToString();
                        break;
                    default:
                        break;
                }
            }

            return itemString;
        }
        #endregion

        #region 通常帳票出力ビルドイン項目

        /// <summary>
        /// 会社ヘッダー情報の取得
        /// </summary>
        protected string GetBuildInItemValue(string itemName)
        {
            // Resolves a built-in name to text. Unknown names and items hidden by the document
            // header settings give an empty string.
            var itemValue = string.Empty;
            DateTime date;
            string format = this.Engine.Context.Item.Format;

            switch (itemName)
            {
                case "CompName":
                    if (this.Engine.DocumentHeader.CompanyNameVisible) 
                    {
                        itemValue = this.Engine.DocumentHeader.CompanyName;
                    }
                    break;
                case "Page":
                    if (this.Engine.DocumentHeader.PageVisible)
	                {
                        // An explicit OutputPage on the context replaces the engine's page
                        // counter. Without a format, the number is followed by the page word.
                        if (string.IsNullOrEmpty(this.Engine.Context.OutputPage) == true)
                        {
                            if (string.IsNullOrEmpty(format))
                            {
                                itemValue = string.Format("{0} ページ", this.Engine.CurrentPage);
                            }
                            else
                            {
                                itemValue = string.Format(format, this.Engine.CurrentPage);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(format))
                            {
                                itemValue = string.Format("{0} ページ", this.Engine.Context.OutputPage);
                            }
                            else
                            {
                                itemValue = string.Format(format, this.Engine.Context.OutputPage);
                            }
                        }
	                }
                    break;
                case "PrintDateTime":
                    if (this.Engine.DocumentHeader.PrintDateVisible)
                    {
                        // The print time is taken at the moment each item is drawn. The default
                        // layout shows the year, then month and day padded to width two, then the
                        // time.
                        date = System.DateTime.Now;

                        if (string.IsNullOrEmpty(format))
                        {
                            itemValue = string.Format(@"{0:yyyy}年{0,2:%M}月{0,2:%d}日 {0:HH:mm:ss}", date);
                        }
                        else
                        {
                            itemValue = StringConverter.ToDateString(format, this.Engine.DocumentHeader.KoyomiMode, new IntDate(date));
                        }
                    }
                    break;
                case "OutputUserInfo":
                    if (this.Engine.DocumentHeader.PrintUserInfoVisible)
                    {
                        string version = string.Empty;
                        // The user name is followed by two empty fields, so the text ends in two
                        // spaces.
                        itemValue = string.Format(@"{0} {1} {2}",
                            this.Engine.PrintSettings.UserName,
                            string.Empty,
                            version);
                    }
                    break;
                default:

                    break;
            }

            return itemValue;
        }

        #endregion

        #endregion
        #endregion

        #region 項目

        /// <summary>
        /// Places one item and raises BeginItem and EndItem when eventActive is true. In the
        /// copy-section layout, the item is drawn once per section it belongs to, each time at its
        /// section's offset.
        /// </summary>
        private void DrawOutputItem(OutputClass outputClass, float top, float left, OutputItem item, object itemValue, bool eventActive)
        {
            RectangleF rect = this.GetDrawRect(top, left, item);
            this.Engine.Context.Item.OutputClass = outputClass;

            // Copy mode applies only with at least two sections, Copy set, and outside the footer.
            // In that mode nothing is drawn when eventActive is false.
            if (2 <= this.OutputLayout.Page.SectionCount
                && this.OutputLayout.Page.Copy == true
                && outputClass != OutputClass.Footer)
            {
                var sectionTop = rect.Top;

                if (eventActive)
                {
                    var fl = false;
                    //１ページにコピーする場合
                    for (int i = 1; i <= 4; i++)
                    {
                        fl = false;
                        switch (i)
                        {
                            // Sections 1 and 2 need only the item's flag. Sections 3 and 4 also
                            // need a section count that large. Each copy is placed at the item's
                            // top plus that section's top; for example, 12 + 140 for Section2Top
                            // 140.
                            case 1: if (item.Section1) { rect.Y = sectionTop + this.OutputLayout.Page.Section1Top; fl = true;} break;
                            case 2: if (item.Section2) { rect.Y = sectionTop + this.OutputLayout.Page.Section2Top; fl = true;} break;
                            case 3: if (item.Section3) if (3 <= this.OutputLayout.Page.SectionCount) { rect.Y = sectionTop + this.OutputLayout.Page.Section3Top; fl = true; } break;
                            case 4: if (item.Section4) if (4 <= this.OutputLayout.Page.SectionCount) { rect.Y = sectionTop + this.OutputLayout.Page.Section4Top; fl = true; } break;
                        }
                        if (fl)
                        {
                            this.Engine.Context.Item.Rect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
                            this.Engine.Context.Item.InnerRect = this.GetInnerRect(rect, item);

                            // The handler sees the section index. Its Cancel skips only that copy
                            // and is reset, so the next section is still offered.
                            BeginItem(item, itemValue, i);
                            if (this.Engine.Context.Item.Cancel)
                            {
                                this.Engine.Context.Item.Cancel = false;
                            }
                            else
                            {
                                this.DrawCommand(outputClass, item, rect);
                            }

                        }
                    }
                }
            }
            else
            {
                if (eventActive)
                {
                    this.Engine.Context.Item.Rect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
                    this.Engine.Context.Item.InnerRect = this.GetInnerRect(rect, item);

                    // Outside copy mode, a cancelled item is reset and returns before EndItem, so
                    // EndItem is raised only for items that were not cancelled.
                    BeginItem(item, itemValue, 0);
                    if (this.Engine.Context.Item.Cancel)
                    {
                        this.Engine.Context.Item.Cancel = false;
                        return;
                    }
                }
                this.DrawCommand(outputClass, item, rect);
            }
            if (eventActive)
            {
                EndItem();
            }
        }

        /// <summary>
        /// Chooses the drawing by item type. Text types get their string from the business value,
        /// the fixed text or the built-in lookup. Circles draw their fixed text and then the arc.
        /// Unknown types draw nothing.
        /// </summary>
        protected virtual void DrawCommand(OutputClass outputClass, OutputItem item, RectangleF rect)
        {
            switch (item.Type)
            {
                case OutputItemType.BusinessValue:
                    this.DrawCommandString(outputClass, item, this.GetItemString(item), rect);
                    break;
                case OutputItemType.FixText:
                    this.DrawCommandString(outputClass, item, this.GetFixString(item), rect);
                    break;
                case OutputItemType.BuildInItem:
                    this.DrawCommandString(outputClass, item, this.GetBuildInItemValue(item.Name), rect);
                    break;
                case OutputItemType.Rectangle:
                    // Rectangles without round corners share the fill and border drawing of text
                    // items. Rounded ones go to the rounded-rectangle drawing.
                    if (item.RoundFlags == RoundRectFlags.None)
                    {
                        this.DrawCommandRect(outputClass, item, rect);
                    }
                    else
                    {
                        this.DrawCommandRoundRect(item, rect);
                    }
                    break;
                case OutputItemType.Circle:
                    this.DrawCommandString(outputClass, item, item.FixText, rect);
                    this.DrawCommandCircle(item, rect);
                    break;
                case OutputItemType.Line:
                case OutputItemType.LineRightUp:
                    this.DrawCommandLine(item, rect);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws the caption-to-body frame and the line under the last row. It does nothing while
        /// paused, while drawing is suspended, or when the design has no row type named Caption.
        /// </summary>
        private void DrawOutlineItem(float headerTop)
        {
            //中断の場合はスキップ
            if (this.IsInterruptPage)
            {
                return;
            }

            if (this.m_TormetoRenderer.SuspendDraw)
            {
                return;
            }

            RowType caption = this.OutputLayout.RowTypes.Find("Caption");

            float bottom = (float)this.CurrentTop;
            if (caption != null)
            {
                RectangleF rect = new RectangleF();
                Pen p = new Pen(Brushes.Black);

                //外枠線色を出力情報から変更する
                if (!this.OutputLayout.Page.OuterFrameColor.IsEmpty)
                {
                    p.Color = this.OutputLayout.Page.OuterFrameColor;
                }

                PenType penType = this.OutputLayout.PenTypes.Find(this.OutputLayout.Page.OuterFramePenType);

                if (penType != null)
                {
                    p.Width = penType.Width;
                }

                // The bottom line sits at CurrentTop, the bottom of the last body row, and spans
                // TotalColumnWidth.
                this.m_TormetoRenderer.DrawLine(p, this.OutputArea.Left, bottom, this.OutputArea.Left + this.OutputLayout.TotalColumnWidth, bottom);

                // The frame starts at the caption's top inside the header band. With top 10,
                // caption height 8 and header height 40, it starts at 42.
                rect.Y = headerTop - caption.Height + this.OutputLayout.Page.HeaderHeight;
                rect.X = this.OutputArea.Left;
                rect.Width = this.OutputLayout.TotalColumnWidth;

                // These two styles draw the frame one line interval outside on every side. With
                // interval 1, Y 42 and bottom 200, the frame runs from 41 and is 160 high, 1
                // further left and 2 wider.
                if (this.OutputLayout.Page.Frame == FrameStyle.GridAndOutline
                    || this.OutputLayout.Page.Frame == FrameStyle.AroundOutline)
                {
                    rect.Y -= this.OutputLayout.Page.LineInterval;
                    rect.Height = (bottom + this.OutputLayout.Page.LineInterval) - rect.Top;

                    rect.X -= this.OutputLayout.Page.LineInterval;
                    rect.Width += (this.OutputLayout.Page.LineInterval * 2);
                }
                else
                {
                    rect.Height = (bottom - rect.Top);       //明細はフッター行からFooterHeight及びLineIntervalを引いた領域
                }

                this.m_TormetoRenderer.DrawRectangle(p, rect);
                p.Dispose();
            }
        }

        /// <summary>
        /// Fills the background, draws the borders and then the text inside the padded inner
        /// rectangle. An empty text still gets its fill and borders.
        /// </summary>
        private void DrawCommandString(OutputClass outputClass, OutputItem item, string text, RectangleF rect)
        {
            if (item.UseHatchBrush)
            {
                this.m_TormetoRenderer.FillRectangle(item.HatchStyle, item.HatchColor, item.BackColor, rect);
            }
            else if (!item.BackColor.IsEmpty)
            {
                this.m_TormetoRenderer.FillRectangle(item.BackColor, rect);
            }

            //内部罫線
            this.DrawBorderLine(outputClass, item, rect);

            Page layout = this.OutputLayout.Page;

            rect = this.GetInnerRect(rect, item);

            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // A separate font is created only when the item differs from the page base font in
            // name, size or style. It is disposed after drawing.
            Font font = null;
            if (string.Compare(layout.BaseFont.Name, item.FontName) != 0
                || layout.BaseFont.Size != item.FontSize
                || item.FontStyle != FontStyle.Regular)
            {
                font = new Font(item.FontName, item.FontSize, item.FontStyle);
            }

            // With a lock or overflow length, the text is cut to what the renderer measures as
            // fitting the inner width, using the item's data type and alignment.
            if (Engine.Context.Item.LockLength != 0 || Engine.Context.Item.OverflowLength != 0)
            {
                int limitLength = this.m_TormetoRenderer.CalcLimitLength(text, font ?? layout.BaseFont, rect.Width);
                text = StringConverter.RemoveLimitOverString(text, limitLength, item.DataType, item.Alignment);
            }

            var format = new TormetoStringFormat(item);
            var foreColor = item.ForeColor;
            // The minus color is used only for color output, when the item context asks for it and
            // no lock is active, and only if the item defines one.
            if (Engine.DesignLayout.Monochrome == false
                 && Engine.Context.Item.UseMinusColor == true
                 && Engine.Context.Item.LockLength == 0)
            {
                // マイナス色が相違なかったら
                if (!item.MinusValueColor.IsEmpty)
                {
                    foreColor = item.MinusValueColor;
                }
            }

            this.m_TormetoRenderer.DrawString(text, font ?? layout.BaseFont, foreColor, rect, format);

            if (font != null)
            {
                font.Dispose();
            }
        }

        private void DrawCommandRect(OutputClass outputClass, OutputItem item, RectangleF rect)
        {
            if (item.UseHatchBrush)
            {
                this.m_TormetoRenderer.FillRectangle(item.HatchStyle, item.HatchColor, item.BackColor, rect);
            }
            else if (!item.BackColor.IsEmpty)
            {
                this.m_TormetoRenderer.FillRectangle(item.BackColor, rect);
            }

            //内部罫線
            this.DrawBorderLine(outputClass, item, rect);
        }

        /// <summary>
        /// Draws a rounded outline with corner size capped at half the smaller side: 5 in
        /// millimetres, 16 otherwise. For example, 30 × 8 mm gives min(15, 4, 5) = 4, and 100 × 50
        /// points gives 16.
        /// </summary>
        private void DrawCommandRoundRect(OutputItem item, RectangleF rect)
        {
            this.SetOutputPen(item.Pen, LineKind.Default);
            float round = 0;
            // 丸め長方形のround情報を mmまたはポイントで設定する OKです
            if (this.m_TormetoRenderer.GraphicsUnit == GraphicsUnit.Millimeter)
            {
                round = Math.Min(rect.Width / 2, rect.Height / 2);
                round = Math.Min(5, round);
            }
            else 
            {
                round = Math.Min(rect.Width / 2, rect.Height / 2);
                round = Math.Min(16, round);
            }
            // If any side is None, the extended call receives each side's style. Only a box with
            // every side set uses the plain rounded rectangle.
            if (item.BorderLeft == LineStyle.None
                || item.BorderTop == LineStyle.None
                || item.BorderRight == LineStyle.None
                || item.BorderBottom == LineStyle.None)
            {
                this.m_TormetoRenderer.RoundRectangleEX(this.m_Pen, false, rect, round, item.RoundFlags, item.BorderLeft, item.BorderTop, item.BorderRight, item.BorderBottom);

            }
            else
            {
                this.m_TormetoRenderer.RoundRectangle(this.m_Pen, false, rect, round, item.RoundFlags);
            }

        }

        private void DrawCommandLine(OutputItem item, RectangleF rect)
        {
            this.SetOutputPen(item.Pen, LineKind.Default);

            // Line items run from top-left to bottom-right. LineRightUp items run from bottom-left
            // to top-right of the same rectangle.
            if (item.Type == OutputItemType.Line)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
            }
            else if (item.Type == OutputItemType.LineRightUp)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Bottom, rect.Right, rect.Top);
            }
        }

        private void DrawCommandCircle(OutputItem item, RectangleF rect)
        {
            this.SetOutputPen(item.Pen, LineKind.Default);

            // The arc fits the rectangle reduced by the item's own padding only; the page padding
            // is not applied here.
            rect.X = rect.X + item.PaddingLeft;
            rect.Y = rect.Y + item.PaddingTop;
            rect.Width = rect.Width - (item.PaddingLeft + item.PaddingRight);
            rect.Height = rect.Height - (item.PaddingTop + item.PaddingBottom);
            this.m_TormetoRenderer.DrawArc(this.m_Pen, rect, item.StartAngle, item.EndAngle);
        }

        /// <summary>
        /// Draws the four sides with their resolved styles and pens. DoubleInner adds a second line
        /// one line interval inward. FinalLine bottoms are left to ExecuteFinalLine.
        /// </summary>
        private void DrawBorderLine(OutputClass outputClass, OutputItem item, RectangleF rect)
        {
            this.SetOutputPen(item.Pen, LineKind.Left);

            var lineInterval = this.OutputLayout.Page.LineInterval;

            // Design styles are resolved against the item context, so handlers can turn variable
            // borders on or off per row.
            var borderLeft = this.GetOutputLineStyle(outputClass, item.BorderLeft, this.Engine.Context.Item.BorderLeft);
            var borderRight = this.GetOutputLineStyle(outputClass, item.BorderRight, this.Engine.Context.Item.BorderRight);
            var borderTop = this.GetOutputLineStyle(outputClass, item.BorderTop, this.Engine.Context.Item.BorderTop);
            var borderBottom = this.GetOutputLineStyle(outputClass, item.BorderBottom, this.Engine.Context.Item.BorderBottom);

            //四方がシングルの場合

            //全方向デフォルトの時
            if ((borderLeft == LineStyle.Single)
                && (borderRight == LineStyle.Single)
                && (borderTop == LineStyle.Single)
                && (borderBottom == LineStyle.Single)
                && (item.PenTypeLeft.Length == 0)
                && (item.PenTypeTop.Length == 0)
                && (item.PenTypeRight.Length == 0)
                && (item.PenTypeBottom.Length == 0))
            {
                this.SetOutputPen(item.Pen, LineKind.Default);

                //一回の処理で四方出力
                this.m_TormetoRenderer.DrawRectangle(this.m_Pen, rect);
                return;
            }

            //左線
            if (borderLeft != LineStyle.None)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
            }
            if (borderLeft == LineStyle.DoubleInner)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left + lineInterval, rect.Top, rect.Left + lineInterval, rect.Bottom);
            }

            //右線
            this.SetOutputPen(item.Pen, LineKind.Right);

            if (borderRight != LineStyle.None)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Right, rect.Top, rect.Right, rect.Bottom);
            }
            if (borderRight == LineStyle.DoubleInner)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Right - lineInterval, rect.Top, rect.Right - lineInterval, rect.Bottom);
            }

            //上罫線
            this.SetOutputPen(item.Pen, LineKind.Top);
            //グリッドを引かないとき。グリッドも外の線の色を使用する。
            if (string.IsNullOrEmpty(item.Pen.TopName) && this.OutputLayout.Page.Frame == FrameStyle.GridAndOutline
                && outputClass == OutputClass.Body)
            {
                if (!this.OutputLayout.Page.InnerFrameColor.IsEmpty)
                {
                    //強制的に内部用の線色に設定
                    this.m_Pen.Color = this.OutputLayout.Page.InnerFrameColor;
                }
            }
            if (borderTop != LineStyle.None)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Top, rect.Right, rect.Top);
            }
            if (borderTop == LineStyle.DoubleInner)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Top + lineInterval, rect.Right, rect.Top + lineInterval);
            }

            //下罫線
            this.SetOutputPen(item.Pen, LineKind.Bottom);
            //下罫線の出力
            //グリッドを引かないとき。グリッドも外の線の色を使用する。
            if (string.IsNullOrEmpty(item.Pen.BottomName) && this.OutputLayout.Page.Frame == FrameStyle.GridAndOutline
                && outputClass == OutputClass.Body)
            {
                if (!this.OutputLayout.Page.InnerFrameColor.IsEmpty)
                {
                    //強制的に内部用の線色に設定
                    this.m_Pen.Color = this.OutputLayout.Page.InnerFrameColor;
                }
            }

            // FinalLine behaves like None here. Any other style, including DoubleInner, draws the
            // outer bottom line.
            switch (borderBottom)
            {
                case LineStyle.None:
                case LineStyle.FinalLine:
                    break;
                default:
                    this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                    break;
            }

            if (borderBottom == LineStyle.DoubleInner)
            {
                this.m_TormetoRenderer.DrawLine(this.m_Pen, rect.Left, rect.Bottom - lineInterval, rect.Right, rect.Bottom - lineInterval);
            }
        }


        /// <summary>
        /// Non-variable design styles pass through unchanged. Variable styles take the item
        /// context's style, with VariableSingle becoming Single and VariableDoubleInner becoming
        /// DoubleInner. Body rows drawn without data get None.
        /// </summary>
        private LineStyle GetOutputLineStyle(OutputClass outputClass, LineStyle designStyle, LineStyle itemStyle)
        {

            LineStyle outputStyle = designStyle;

            //可変罫線
            if ((designStyle == LineStyle.VariableSingle) ||
                (designStyle == LineStyle.VariableDoubleInner))
            {
                switch (itemStyle)
                {
                    case LineStyle.VariableSingle:
                        outputStyle = LineStyle.Single;
                        break;
                    case LineStyle.VariableDoubleInner:
                        outputStyle = LineStyle.DoubleInner;
                        break;
                    default:
                        outputStyle = itemStyle;
                        break;
                }
                if (outputClass == OutputClass.Body && !m_IsDataRow)
                {
                    outputStyle = LineStyle.None;
                }

            }

            return outputStyle;
        }

        private void SetOutputPen(OutputPen pen, LineKind lineKind)
        {
            // A pen with no side-specific settings always uses its default color, dash style and
            // width.
            if (!pen.IsSpecific)
            {
                this.m_Pen.Color = pen.DefaultColor;
                this.m_Pen.DashStyle = pen.DefaultStyle;
                this.m_Pen.Width = pen.DefaultThick;
                return;
            }

            bool changeLineKindOwn = false;

            switch (lineKind)
            {
                case LineKind.Left:
                    if (pen.LeftName.Length != 0)
                    {
                        changeLineKindOwn = true;
                        this.m_Pen.Color = pen.LeftColor;
                        this.m_Pen.DashStyle = pen.LeftStyle;
                        this.m_Pen.Width = pen.LeftThick;
                    }
                    break;
                case LineKind.Top:
                    if (pen.TopName.Length != 0)
                    {
                        changeLineKindOwn = true;
                        this.m_Pen.Color = pen.TopColor;
                        this.m_Pen.DashStyle = pen.TopStyle;
                        this.m_Pen.Width = pen.TopThick;
                    }
                    break;
                case LineKind.Right:
                    if (pen.RightName.Length != 0)
                    {
                        changeLineKindOwn = true;
                        this.m_Pen.Color = pen.RightColor;
                        this.m_Pen.DashStyle = pen.RightStyle;
                        this.m_Pen.Width = pen.RightThick;
                    }
                    break;
                case LineKind.Bottom:
                    if (pen.BottomName.Length != 0)
                    {
                        changeLineKindOwn = true;
                        this.m_Pen.Color = pen.BottomColor;
                        this.m_Pen.DashStyle = pen.BottomStyle;
                        this.m_Pen.Width = pen.BottomThick;
                    }
                    break;
            }

            // A side with no pen name of its own, and LineKind.Default, falls back to the default
            // settings.
            if (!changeLineKindOwn)
            {
                this.m_Pen.Color = pen.DefaultColor;
                this.m_Pen.DashStyle = pen.DefaultStyle;
                this.m_Pen.Width = pen.DefaultThick;
            }
        }

        /// <summary>
        /// 項目領域
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// 独自スタイルの場合、内部罫線の指定を除いた外寸</remarks>
        protected virtual RectangleF GetDrawRect(float top, float left, OutputItem item)
        {
            RectangleF rect = new RectangleF();

            // The item's position is page left plus the repeat offset plus its column's left plus
            // its own bounds. For example, 10 + 0 + 20 + 3 gives X 33.
            left = left + this.OutputLayout.GetColumnLeft(item.ColumnType);

            rect.X = this.OutputArea.Left + left + item.Bounds.Left;
            rect.Width = item.Bounds.Width;
            rect.Y = top + item.Bounds.Top;
            rect.Height = item.Bounds.Height;

            return rect;
        }
        #endregion

        private RectangleF GetInnerRect(RectangleF rect, OutputItem item)
        {
            // Shrinks the rectangle by the page padding and the item padding. For example, X 33
            // and width 50 with page padding 1/1 and item padding 2/0 give X 36 and width 46.
            RectangleF innerRect = new RectangleF();
            var margin = this.OutputLayout.Page.Padding;

            innerRect.X = rect.Left + margin.Left + item.PaddingLeft;
            innerRect.Y = rect.Top + margin.Top + item.PaddingTop;
            innerRect.Width = rect.Width - (margin.Left + margin.Right + item.PaddingLeft + item.PaddingRight);
            innerRect.Height = rect.Height - (margin.Top + margin.Bottom + item.PaddingTop + item.PaddingBottom);

            return innerRect;
        }

        protected virtual float GetFooterTop()
        {

            // With a fixed details height, the footer starts right under that band: top 10 +
            // header 40 + details 200 = 250. Otherwise it sits FooterHeight above the bottom of
            // the output area.
            if (this.OutputLayout.Page.DetailsHeight != 0)
            {
                //明細高さが設定されているなら
                return this.OutputArea.Top + this.OutputLayout.Page.HeaderHeight + this.OutputLayout.Page.DetailsHeight;
            }

            return this.OutputArea.Bottom - this.OutputLayout.Page.FooterHeight;
        }

        #region Dispose
        public void Dispose()
        {
            // The pen and renderer are released here, and the finalizer call is suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Managed objects are disposed only on the Dispose() path. Both references are set
                // to null after disposal.
                if (disposing)
                {
                    if (this.m_Pen != null)
                    {
                        this.m_Pen.Dispose();
                        this.m_Pen = null;
                    }
                    if (m_TormetoRenderer != null)
                    {
                        m_TormetoRenderer.Dispose();
                        m_TormetoRenderer = null;
                    }
                }

            }
            disposed = true;
        }

        #endregion
    }
}
