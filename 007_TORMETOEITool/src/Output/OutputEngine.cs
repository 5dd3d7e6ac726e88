/*
 * Drives one report output from setup to completion. A caller builds it with a job name, sets
 * DocumentHeader, Document, DesignLayout and PrintSettings, then calls PrepareDocument. That call
 * creates an Excel or PDF output object and a DocumentContext, and subscribes handlers to the
 * output's document, page, record and item stage events. Data is then added to Document, and
 * ExecuteCurrentDocument and FinalizeDocument follow, each throwing if preparation has not
 * happened. The handlers refresh the shared DocumentContext and forward it to the matching
 * OutputDocument hook; exceptions from the output calls are mostly caught and stored in one shared
 * m_Result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.CodeDom.Compiler;
using System.Reflection;

using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力を行うエンジンクラスです。
    /// </summary>
    public partial class OutputEngine : IOutputEngine
    {
        #region フィールド

        /// <summary>
        /// Holds the object returned by Clone in the DocumentHeader setter, not the object the
        /// caller passed.
        /// </summary>
        private OutputDocumentHeader m_DocumentHeader;
        /// <summary>
        /// Default document so Document is usable before a caller supplies one; the constructor
        /// links it back to this engine.
        /// </summary>
        private OutputDocument m_Document = new OutputDocument();
        private OutputDesignLayout m_DesignLayout;

        /// <summary>
        /// Read by CalculateRowCount and by the layout-change handler when the paper direction is
        /// reset.
        /// </summary>
        private PdfCondition m_PrintSettings;

        private List<string> m_InvisibleTypeNames = new List<string>();

        private List<string> m_SecondEntityNames = new List<string>();

        /// <summary>
        /// One result object shared by PrepareDocument, ExecuteCurrentDocument and
        /// FinalizeDocument; each stores its error here and the later calls check its Status.
        /// </summary>
        internal BusinessEntityResult<BEOutput> m_Result = new BusinessEntityResult<BEOutput>();
        //
        // 結果コード及び、エラーメッセージを格納するフィールド。
        //
        internal string OutputErrorCode = "999";

        /// <summary>
        /// Created by PrepareDocument as ExcelOutput or PdfOutput; being non-null is half of
        /// IsPrepared.
        /// </summary>
        internal TormetoOutput m_Output;
        private bool m_bCancel;
        /// <summary>
        /// Created by PrepareDocument; the Cancel setter writes into it, so setting Cancel to true
        /// before preparation throws NullReferenceException.
        /// </summary>
        private DocumentContext m_DocumentContext;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// PCA帳票デザイナのジョブ名を指定して、出力エンジンを初期化する。
        /// </summary>
        /// <param name="jobName">PCA帳票デザイナのジョブ名</param>
        public OutputEngine(string jobName)
        {
            //// 自分自身のレファレンスを、自分が保持している出力業務データへセットしておく
            this.Document.Engine = this;

            // The only place JobName is set, since its setter is private.
            this.JobName = jobName;

            // Default sheet count of 1 until the caller changes it.
            this.DefaultSheetCount = 1;
        }

        #endregion 

        #region プロパティ

        /// <summary>
        /// 出力ドキュメントのヘッダー情報を取得、または設定します。
        /// </summary>
        public OutputDocumentHeader DocumentHeader
        {
            get
            {
                return this.m_DocumentHeader;
            }
            set
            {
                EntityValidator.CheckNull(value);
                // EntityValidator.CheckNull runs first, so a null header is refused before Clone
                // is called.
                this.m_DocumentHeader = (OutputDocumentHeader)value.Clone();
            }
        }

        /// <summary>
        /// 出力業務データを取得、または設定します。
        /// </summary>
        public OutputDocument Document
        {
            get
            {
                return this.m_Document;
            }
            set
            {
                EntityValidator.CheckNull(value);
                // Unlike the header and layout setters, replacing the document is refused once the
                // engine is prepared, because the output already hooks into the current one.
                this.ValidateBoforePrepare("OutputDocument");
                // The new document is relinked to this engine so its JobName and AddRecords keep
                // working.
                this.m_Document = value;
                // 自分自身のレファレンスを、自分が保持している出力業務データへセットしておく
                this.m_Document.Engine = this;
            }
        }

        /// <summary>
        /// 出力デザインの設計情報を取得、または設定します。
        /// </summary>
        public OutputDesignLayout DesignLayout
        {
            get
            {
                return this.m_DesignLayout;
            }
            set
            {
                EntityValidator.CheckNull(value);
                // Also reassigned from DocumentContext_DesignLayoutChanged whenever the context
                // switches layouts.
                this.m_DesignLayout = value;
            }
        }

        /// <summary>
        /// 印刷オプションを取得、または設定します。
        /// </summary>
        public PdfCondition PrintSettings
        {
            get
            {
                return this.m_PrintSettings;
            }
            set
            {
                this.m_PrintSettings = value;
            }
        }

        /// <summary>
        /// 印刷しないアイテムを定義したリストを取得、または設定します。
        /// </summary>
        public List<string> InvisibleTypeNames
        {
            get
            {
                return this.m_InvisibleTypeNames;
            }
            set
            {
                this.m_InvisibleTypeNames = value;
            }
        }

        /// <summary>
        /// 2行目に印刷する項目を定義したリストを取得、または設定します。
        /// </summary>
        public List<string> SecondEntityNames
        {
            get
            {
                return this.m_SecondEntityNames;
            }
            set
            {
                this.m_SecondEntityNames = value;
            }
        }

        /// <summary>
        /// 現在のページ番号を取得します。
        /// </summary>
        public int CurrentPage
        {
            get;
            internal set;
        }

        /// <summary>
        /// ジョブの名前を取得します。
        /// </summary>
        public string JobName
        {
            get;
            private set;
        }

        /// <summary>
        /// 指定出力枚数を取得、または設定します。
        /// </summary>
        public short DefaultSheetCount
        {
            get;
            set;
        }

        /// <summary>
        /// 列数を自動計算するか否かのフラグを取得、または設定します。
        /// </summary>
        public bool AutoVisibleColumn
        {
            get;
            set;
        }

        internal int VisibleColumnCount
        {
            get;
            set;
        }

        /// <summary>
        /// 出力エンジンの処理の中断を示すフラグを取得、または設定します。
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.m_bCancel;
            }
            set
            {
                // Only a true value is pushed to the context; setting false clears the engine flag
                // but leaves a cancel already recorded in the context in place.
                this.m_bCancel = value;
                if (this.m_bCancel)
                {
                    this.m_DocumentContext.Cancel = this.m_bCancel;
                }
            }
        }

        /// <summary>
        /// 処理中のデータを一意に判別するキーを取得します。
        /// </summary>
        internal string UniqueKey
        {
            get;
            set;
        }

        /// <summary>
        /// Pdf新規出力バージョン。
        /// falseまたは、設定なしの場合は、後方互換の為V13Pdfドロー処理。
        /// trueの場合は、V15PDFドロー。
        /// </summary>
        public PdfDrawProcess PdfDrawProcess
        {
            get;
            set;
        }

        #endregion

        #region 参照イベント

        /// <summary>
        /// ページが変更されたときに発生するイベントを表します。
        /// </summary>
        public event EventHandler PageChanged;

        #endregion

        /// <summary>
        /// 出力エンジンの出力準備を行います。
        /// </summary>
        /// <returns></returns>
        public bool PrepareDocument()
        {
            // Sets only the engine flag; the context does not exist yet, and a new one is built
            // further down.
            this.Cancel = false;

            // The header, document and layout must all be set before anything is created; each
            // missing one throws.
            if (this.DocumentHeader == null)
            {
                throw new Exception("出力設定に対するヘッダー情報が設定されていません。");
            }

            if (this.Document == null)
            {
                throw new Exception("出力する業務データをあらわすOutputDocumentオブジェクトが設定されていません。");
            }

            if (this.DesignLayout == null)
            {
                throw new Exception("出力データに対するデザイン設計情報が設定されていません。");
            }

            // A new key on every preparation, so repeated runs of the same engine are told apart.
            this.UniqueKey = Guid.NewGuid().ToString();

            // An empty output path throws after the key is assigned but before any output object
            // exists.
            if (this.DocumentHeader.FilePath.Length == 0)
            {
                throw new Exception("出力先のファイルパスが指定されていません。");
            }

            // PDF出力を生成する（Excel への出力は Office で書く）。
            this.m_Output = this.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel ? (TormetoOutput)new ExcelOutput(this) : new PdfOutput(this);

            if (this.m_Output == null)
            {
                throw new Exception("対応されていない出力先が指定されています。");
            }

            // ドキュメントコンテキストにレイアウトを持たせる。
            this.m_DocumentContext = new DocumentContext(this.DesignLayout);
            // The context carries the engine and header so hooks receiving only the context can
            // reach them.
            this.m_DocumentContext.OutputEngine = this;
            this.m_DocumentContext.DocumentHeader = this.DocumentHeader;
            // Lets a hook switch layouts mid-output; the handler rebuilds the output layout from
            // the new design.
            this.m_DocumentContext.DesignLayoutChanged += new Action(this.DocumentContext_DesignLayoutChanged);

            // 出力処理の各段階のイベントを登録する。
            this.m_Output.BeginDocument += new Action(this.TormetoOutput_BeginDocument);
            // Handlers are attached to the newly created output object, so they fire only for this
            // preparation's output.
            this.m_Output.EndDocument += new Action(this.TormetoOutput_EndDocument);
            this.m_Output.BeginPage += new Action<object>(this.TormetoOutput_BeginPage);
            this.m_Output.EndPage += new Action<object>(this.TormetoOutput_EndPage);
            this.m_Output.BeginRecord += new Action<object>(this.TormetoOutput_BeginRecord);
            this.m_Output.EndRecord += new Action(this.TormetoOutput_EndRecord);
            this.m_Output.BeginItem += new Action<OutputItem, object, int>(this.TormetoOutput_BeginItem);
            this.m_Output.EndItem += new Action(this.TormetoOutput_EndItem);
            this.m_Output.BeforeEndPage += new Action<DrawContext>(this.TormetoOutput_BeforeEndPage);

            // 結果のエンティティを生成する。
            this.m_Result.Target = new BEOutput();

            try
            {
                // A false return from the output ends preparation with false and records no error.
                if (this.m_Output.BeginOutputDocument(this.JobName, this.PrintSettings) == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception is recorded in m_Result, and the output and document are cancelled,
                // yet the method still returns true; the failure is only visible through m_Result.
                this.m_Result.ErrorCode = this.OutputErrorCode;
                // Inner exceptions, such as those wrapped by reflection calls, give the more
                // specific message.
                this.m_Result.ErrorMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                this.m_Output.CancelDocument();
                this.Document.OnCancelDocument(this.Context);
            }
            return true;
        }

        /// <summary>
        /// 出力エンジンの出力実行を行います。
        /// </summary>
        /// <returns></returns>
        public BusinessEntityResult<BEOutput> ExecuteCurrentDocument()
        {
            // IsPrepared requires both the context and the output object, which only
            // PrepareDocument creates.
            if (this.IsPrepared == false)
            {
                throw new Exception("PrepareDocumentプロパティを呼び出さずに、この処理を実行することはできません。");
            }

            // Recomputed here because records may have been added since preparation.
            this.m_Result.Target.ExistData = this.Document.RecordsCount != 0;

            // DocumentContextクラスの中断状態が[false]かつ成功している場合
            if (this.Context.Cancel == false
                && this.m_Result.Status == BusinessStatus.Succeeded)
            {
                try
                {
                    // データがある場合のみ出力を実行する
                    if (this.m_Result.Target.ExistData)
                    {
                        // Output runs only when nothing cancelled the context, no earlier step
                        // failed, and at least one record was added; an exception is stored in
                        // m_Result instead of propagating.
                        this.m_Output.ExecuteCurrentDocument();
                    }
                }
                catch (Exception ex)
                {
                    this.m_Result.ErrorCode = this.OutputErrorCode;
                    this.m_Result.ErrorMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                }
            }

            // The same m_Result instance is returned by every call, so errors from earlier steps
            // remain visible.
            return this.m_Result;
        }

        /// <summary>
        /// 出力エンジンの終了処理を行います。
        /// </summary>
        /// <returns></returns>
        public BusinessEntityResult<BEOutput> FinalizeDocument()
        {
            if (this.IsPrepared == false)
            {
                throw new Exception("PrepareDocumentプロパティを呼び出さずに、この処理を実行することはできません。");
            }

            // Recomputed so the result reflects every record added before finalization.
            this.m_Result.Target.ExistData = this.Document.RecordsCount != 0;

            try
            {

                // DocumentContextクラスの中断状態が[true]の場合
                if (this.Context.Cancel)
                {
                    // A cancelled context discards the output and notifies the document instead of
                    // finalizing.
                    this.m_Output.CancelDocument();
                    this.Document.OnCancelDocument(this.Context);
                }
                // DocumentContextクラスの中断状態が[false]かつ成功している場合
                else if (this.m_Result.Status == BusinessStatus.Succeeded
                    && this.Document.RecordsCount != 0)
                {
                    // 各種出力先用の終了処理を行います。
                    this.m_Output.FinalizeDocument();
                }

                // The check repeats after finalization so a cancel raised while
                // m_Output.FinalizeDocument ran still leads to CancelDocument and
                // OnCancelDocument.
                if (this.Context.Cancel)
                {
                    this.m_Output.CancelDocument();
                    this.Document.OnCancelDocument(this.Context);
                }
            }
            catch (Exception ex)
            {
                // Any failure here is recorded, and the output is cancelled rather than left
                // half-written.
                this.m_Result.ErrorCode = this.OutputErrorCode;
                this.m_Result.ErrorMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                this.m_Output.CancelDocument();
                this.Document.OnCancelDocument(this.Context);
            }
            finally
            {
                // データがなくて終了した場合はシート作成されないので
                if (this.Document.RecordsCount == 0)
                {
                    try
                    {
                        // Runs only when no records were added; TargetInvocationException and
                        // COMException from disposal are swallowed, while other exception types
                        // still propagate.
                        m_Output.Dispose();
                    }
                    catch (System.Reflection.TargetInvocationException)
                    {
                        // 無視する
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        // 無視する

                    }
                }
            }

            return this.m_Result;
        }

        /// <summary>
        /// 出力エンジンが現在準備状態にあるか否かを示す値を取得します。
        /// </summary>
        public bool IsPrepared
        {
            get
            {
                // Nothing in this class clears the context or output object, so once prepared the
                // engine stays prepared after execution and finalization.
                return this.Context != null &&
                    this.m_Output != null;
            }
        }

        internal DocumentContext Context
        {
            get
            {
                return this.m_DocumentContext;
            }
        }

        #region プロパティ設定前検証メソッド

        /// <summary>
        /// プロパティの設定を受けたときに、実行準備が終った後に設定出来ないようにチェックする。
        /// </summary>
        private void ValidateBoforePrepare(string propertyName)
        {
            // Used by the Document setter so the data source cannot change under an output that is
            // already subscribed to it.
            if (this.IsPrepared)
            {
                throw new Exception(
                    string.Format("出力の準備ができてから{0}オブジェクトを設定することはできません。"
                    , propertyName));
            }
        }
        /// <summary>
        /// [出力設計書]が更新されたら呼び出されるメソッド。
        /// </summary>
        private void DocumentContext_DesignLayoutChanged()
        {
            // Copies the context's new layout into the engine; the DesignLayout setter throws if
            // the context's layout is null.
            this.DesignLayout = this.Context.DesignLayout;
            // 出力クラスのインスタンス[m_Output]が未設定ならば、処理しない
            if (this.m_Output != null)
            {
                // 出力先デザインの設定をセットしている
                this.m_Output.OutputLayout.DesignSource = this.DesignLayout;

                //印刷しない項目を定義したリストを[OutputLayout]にセットしている
                this.m_Output.OutputLayout.InvísibleTypeNames = this.InvisibleTypeNames;

                // The design source, hidden item names and paper size are set before
                // MakeUpOutputLayout, which builds the output layout from them.
                SizeF size = this.m_Output.GetOutputAreaSize();
                this.m_Output.OutputLayout.PaperWidth = size.Width;
                this.m_Output.OutputLayout.PaperHeight = size.Height;
                // デザイン設計情報から出力情報を作成する。
                this.m_Output.OutputLayout.MakeUpOutputLayout();
                if (this.m_Output.OutputLayout.AutoVisibleColumn)
                {
                    // VisibleColumnCount is only overwritten when the output layout computes
                    // columns itself; otherwise the previous value stays.
                    this.VisibleColumnCount = this.m_Output.OutputLayout.VisibleColumnCount;
                }
                // An explicit direction in the context takes precedence; otherwise
                // ResetPaperDirection restores the direction from PrintSettings; with neither, the
                // renderer keeps its current direction.
                if (this.Context.CurrentPaperDirection.HasValue)
                {
                    ((PdfRenderer)this.m_Output.TormetoRenderer).SetPaperDirection(
                        this.Context.CurrentPaperDirection.Value);
                }
                else if (this.Context.ResetPaperDirection)
                {
                    ((PdfRenderer)this.m_Output.TormetoRenderer).SetPaperDirection(
                        this.PrintSettings.PaperDirection);
                }

                if (this.m_Output.TormetoRenderer != null)
                {
                    // The renderer is cleared after the new layout and direction are in place.
                    this.m_Output.TormetoRenderer.Clear();
                }
            }
        }
        #endregion

        #region TormetoOutput イベント処理

        /// <summary>
        /// ドキュメント単位(帳票作成単位)の開始時の処理。
        /// </summary>
        private void TormetoOutput_BeginDocument()
        {
            // Clears any cancel left from a previous document before the document hook runs, so
            // the hook can still cancel this one.
            this.Context.Cancel = false;

            this.Context.Clear();
            this.Context.ProcessState = OutputProcessState.Document;
            // IsPreview is true only when a header exists and its OutputType is Preview.
            this.Context.IsPreview = this.DocumentHeader != null && this.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Preview;
            this.Document.RaiseBeginDocument(this.Context);
            // Reset to 0 so the first BeginPage numbers the page 1.
            this.CurrentPage = 0;
            this.Context.FeedPaper = false;
            this.Context.HasMorePages = true;

            // フラグ初期化 
            this.Context.DocumentEndRecord = false;

            if (this.m_Output.TormetoRenderer != null)
            {
                this.m_Output.TormetoRenderer.Clear();
            }
        }
        /// <summary>
        /// ドキュメント(帳票)単位の終了時の処理。
        /// </summary>
        private void TormetoOutput_EndDocument()
        {
            this.Context.ProcessState = OutputProcessState.Document;
            // FeedPaper is reset to false at document start and takes UseFeedPaper only at
            // document end.
            this.Context.FeedPaper = this.UseFeedPaper;
            this.Document.OnEndDocument(this.Context);
        }

        /// <summary>
        /// ページ単位の開始時の処理。
        /// </summary>
        private void TormetoOutput_BeginPage(object record)
        {
            // Incremented before the context is filled, so page hooks see 1 for the first page, 2
            // for the second, and so on.
            this.CurrentPage++;

            // Each page starts from a cleared context; Header, Footer, Record and CurrentPage are
            // then set again from the document and engine.
            this.Context.Clear();
            this.Context.ProcessState = OutputProcessState.Page;

            // ページ先頭レコードフラグの初期化
            this.Context.PageFirstRecord = true;

            this.Context.Header = this.Document.Header;
            this.Context.Footer = this.Document.Footer;
            this.Context.Record = record;
            this.Context.CurrentPage = this.CurrentPage;

            // Called only after all page fields are set, so OnBeginPage sees the page's first
            // record and number.
            this.Document.RaiseBeginPage(this.Context);
        }

        /// <summary>
        /// ページ描画の完成直前の処理。
        /// </summary>
        /// <param name="context"></param>
        private void TormetoOutput_BeforeEndPage(DrawContext context)
        {
            // Passes the draw context straight through; the DocumentContext is not updated here.
            this.Document.OnBeforeEndPage(context);
        }

        /// <summary>
        /// ページ単位の終了時の処理。
        /// </summary>
        private void TormetoOutput_EndPage(object record)
        {
            // The context is cleared again at page end, so page-start values are not available to
            // OnEndPage unless set again here.
            this.Context.Clear();
            this.Context.ProcessState = OutputProcessState.Page;
            this.Context.Record = record;

            this.Document.RaiseEndPage(this.Context);

            // Subscribers to PageChanged are notified once per finished page, after the document's
            // own end-page hook.
            if (this.PageChanged != null)
            {
                this.PageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// レコード単位の開始時の処理。
        /// </summary>
        private void TormetoOutput_BeginRecord(object record)
        {
            // No Clear at record level, so page values such as Header and CurrentPage stay; only
            // column name, row type and the change flag are reset.
            this.Context.ProcessState = OutputProcessState.Record;
            this.Context.Record = record;

            this.Context.Item.ColumnName = string.Empty;
            this.Context.RowType = string.Empty;
            // レコード変更フラグの初期化
            this.Context.RecordChangeFlg = false;

            this.Document.RaiseBeginRecord(this.Context);
        }

        /// <summary>
        /// レコード単位の終了時の処理。
        /// </summary>
        private void TormetoOutput_EndRecord()
        {
            // Only the process state is updated; the record set at BeginRecord is still in the
            // context.
            this.Context.ProcessState = OutputProcessState.Record;
            this.Document.RaiseEndRecord(this.Context);
        }

        /// <summary>
        /// 項目単位の開始時の処理。
        /// </summary>
        private void TormetoOutput_BeginItem(OutputItem item, object itemValue, int section)
        {
            // Every item overwrites the item fields in the shared context, so a hook must read
            // them during this item.
            this.Context.ProcessState = OutputProcessState.Item;
            this.Context.Item.Value = itemValue;
            this.Context.Item.Name = item.Name;
            this.Context.Item.ColumnName = item.ColumnType;
            this.Context.Item.DataType = item.DataType;
            // 集計した値のフォーマットを取得する。
            this.Context.Item.Format = item.Format;
            this.Context.Item.Condition = item.Condition;
            this.Context.Item.ConditionText = item.ConditionText;
            this.Context.Item.DisplayDigits = item.DisplayDigits;
            this.Context.Item.ImageName = item.ImageName;

            // Borders, lengths and formula are reset for every item so values a previous item's
            // hook set are not carried into this one.
            this.Context.Item.BorderTop = LineStyle.None;
            this.Context.Item.BorderBottom = LineStyle.None;
            this.Context.Item.LockLength = 0;
            this.Context.Item.OverflowLength = 0;
            this.Context.Item.Formula = string.Empty;
            //出力エンジンに区分の値を渡す
            this.Context.Item.Section = section;

            //
            // あらかじめ数値判別してから、各アイテムに値を設定する
            //
            this.Context.Item.UseMinusColor = false;
            // UseMinusColor turns true only for Money or Number items with a non-empty
            // MinusValueColor whose value parses as a negative decimal. Example: "-120" gives
            // true, "0", "abc" and null give false. Parsing uses the current culture.
            if (item.DataType == DataType.Money || item.DataType == DataType.Number)
            {
                Color minusValueColor = item.MinusValueColor;
                if (!minusValueColor.IsEmpty)
                {
                    decimal d;
                    if (itemValue != null && Decimal.TryParse(itemValue.ToString(), out d))
                    {
                        if (d < 0)
                        {
                            this.Context.Item.UseMinusColor = true;
                        }
                    }
                }
            }

            this.Document.RaiseBeginItem(this.Context);
        }

        /// <summary>
        /// 項目単位の終了時の処理。
        /// </summary>
        private void TormetoOutput_EndItem()
        {
            this.Context.ProcessState = OutputProcessState.Item;
            // OnEndItem is protected internal, so it is called directly rather than through a
            // Raise method.
            this.Document.OnEndItem(this.Context);
        }
        #endregion

        /// <summary>
        /// 指定したデザインにおける印刷設定情報から、 出力エリアを求める
        /// </summary>
        /// <param name="layout">出力デザイン</param>
        /// <returns>出力されうる行数</returns>
        public int CalculateRowCount(OutputDesignLayout layout)
        {
            // データ行数
            var rowCount = 0;

            // 印刷
            try
            {
                // 余白
                var borderMargin = new float[2] { m_PrintSettings.MarginTop
                        , m_PrintSettings.MarginBottom };

                // 紙サイズ分取得する
                float size = 0;

                // 出力行単位
                float heightRate = 1.0f;

                // 出力領域
                float area = 0.0f;

                // サイズ取得
                Size sz = TORMETO.UITools.PrinterTool.PaperSizeFromPeperKind(m_PrintSettings.PaperKind);

                // 単位の取得
                float rate = OutputUtility.GetUnitRateFromGraphicUnit(System.Drawing.GraphicsUnit.Document
                            , OutputUtility.Unit.Millimeter);

                // 用紙方向の判断
                if (m_PrintSettings.PaperDirection == PaperDirection.Portrait)
                {
                    // 縦置き
                    size = sz.Height * rate;
                }
                else
                {
                    // 横置き
                    size = sz.Width * rate;
                }

                // 上下の余白
                area = borderMargin[0] + borderMargin[1];

                // Each data row is counted at the height of the layout's default row type.
                heightRate = layout.RowTypes.FindDefaultRow().Height;

                // 改頁単位ごとの計算
                if (layout.Page.SectionCount <= 1)
                {
                    // With one section, the page header, footer and both page margins are
                    // subtracted once from the paper length.
                    size -= layout.Page.HeaderHeight + layout.Page.FooterHeight
                        + layout.Page.Margin.Top + layout.Page.Margin.Bottom;

                    // Rate is reused, now converting the print margins into the layout's graphics
                    // unit before subtraction.
                    rate = OutputUtility.GetUnitRateFromGraphicUnit(layout.Page.GraphicsUnit
                                , OutputUtility.Unit.MillimeterDivide10);

                    // 余白の単位を換算
                    size -= area * rate;

                    // 小数点の切り捨て
                    rowCount = (int)(size / heightRate);
                }
                else
                {
                    // With several sections, header and top margin repeat per section, while
                    // footer and bottom margin are subtracted once. The remainder is split evenly.
                    // Example: SectionCount 2, 1800 units left after margins and row height 40
                    // gives 900 / 40 = 22.5, truncated to 22 rows per section.
                    size -= (layout.Page.HeaderHeight + layout.Page.Margin.Top) * layout.Page.SectionCount
                        + layout.Page.FooterHeight + layout.Page.Margin.Bottom;

                    rate = OutputUtility.GetUnitRateFromGraphicUnit(layout.Page.GraphicsUnit
                            , OutputUtility.Unit.MillimeterDivide10);

                    // 余白の単位を換算
                    size -= area * rate;

                    // 改ページ単位
                    size = size / layout.Page.SectionCount;

                    // 小数点の切り捨て
                    rowCount = (int)(size / heightRate);
                }


            }
            catch (System.Exception)
            {
                // 予期しない例外
            }
            // Any exception, such as unset PrintSettings or a layout without a default row, leaves
            // the result at 0.
            return rowCount;
        }
    }
}
