/*
 * Exposes the state of a running output job to output procedures: which phase is active, the
 * current record, paging and bookmark settings, the paper direction, and helpers that read values
 * or measure remaining space. Nearly every public member checks ProcessState before reading or
 * writing. ProcessState is set internally and copied into the owned ItemContext, so the item-level
 * checks follow the same phase. Record lookups, drawing access and row measurement go through the
 * engine assigned via OutputEngine, so that engine must be set before they are called. DrawContext
 * lets callers select a layout item and then read its font, colours and format, which throw until
 * an item is selected.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力ドキュメントの情報などを公開するクラスを表現します。
    /// </summary>
    public partial class DocumentContext
    {
        #region パブリックフィールド

        /// <summary>
        /// 出力ドキュメントの処理状態を取得します。
        /// </summary>
        private OutputProcessState m_ProcessState;

        /// <summary>
        /// 処理を中止する場合はtrueを指定します。
        /// </summary>
        private bool m_Cancel;

        /// <summary>
        /// 出力に使用するデザイン情報を取得または設定します。
        /// </summary>
        private OutputDesignLayout m_DesignLayout;

        /// <summary>
        /// ページを送る場合はtrueを指定します。
        /// </summary>
        private bool m_NextPage;

        /// <summary>
        /// 出力したいレコード
        /// </summary>
        private object m_Record;

        /// <summary>
        /// ヘッダ情報
        /// </summary>
        private object m_Heder;

        /// <summary>
        /// フッタ情報
        /// </summary>
        private object m_Footer;

        /// <summary>
        /// 行区分を取得または設定します。
        /// </summary>
        private string m_RowType;

        /// <summary>
        /// カレントページの始めのレコード発生時にfalseを返します。
        /// </summary>
        private bool m_PageFirstRecord;

        /// <summary>
        /// 印刷用紙の向きを取得、設定します
        /// </summary>
        private PaperDirection? m_CurrentPaperDirection;

        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// 出力ドキュメントの処理状態を取得します。
        /// </summary>
        public OutputProcessState ProcessState
        {
            get
            {
                return m_ProcessState;
            }
            internal set
            {
                m_ProcessState = value;
                // The same state is pushed into the ItemContext, because its checks read only its
                // own ProcessState; without this copy the item properties would be judged against
                // a stale phase.
                m_Item.ProcessState = value;
            }
        }

        /// <summary>
        /// 処理を中止する場合はtrueを指定します。
        /// </summary>
        public bool Cancel
        {
            get
            {
                return m_Cancel;
            }
            set
            {
                m_Cancel = value;
            }
        }

        /// <summary>
        /// 出力に使用するデザイン情報を取得または設定します。
        /// </summary>
        public OutputDesignLayout DesignLayout
        {
            get
            {
                return m_DesignLayout;
            }
            set
            {
                // The layout can be replaced only while a page is being processed; in any other
                // state this throws before the field or any listener is touched.
                if (ProcessState != OutputProcessState.Page)
                {
                    throw new Exception("出力ドキュメントの処理状態がページ処理中以外のときに、このプロパティを設定することはできません。");
                }

                // Only a value that differs under != is stored and announced, so assigning the
                // current layout again raises no DesignLayoutChanged.
                if (m_DesignLayout != value)
                {
                    m_DesignLayout = value;
                    // Listeners are optional; with none subscribed the new layout is still stored.
                    if (DesignLayoutChanged != null)
                    {
                        DesignLayoutChanged();
                    }
                }
            }
        }


        /// <summary>
        /// ページを送る場合はtrueを指定します。
        /// </summary>
        public bool NextPage
        {
            get
            {
                // Readable and writable only in the Page or Record phase; Clear resets the flag to
                // false.
                if (ProcessState != OutputProcessState.Page && ProcessState != OutputProcessState.Record)
                {
                    throw new Exception("出力ドキュメントの処理状態が、ページまたはレコードの処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_NextPage;
            }
            set
            {
                if (ProcessState != OutputProcessState.Page && ProcessState != OutputProcessState.Record)
                {
                    throw new Exception("出力ドキュメントの処理状態が、ページまたはレコードの処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_NextPage = value;
            }
        }


        /// <summary>
        /// カレントレコードを次のレコードへ送りたい場合にfalseを指定します。
        /// <para>出力したレコードを再出力したい場合はfalseを指定します。</para>
        /// </summary>
        public bool MoveNext
        {
            get
            {
                // Usable only in the Record or Item phase. The backing field starts as true and
                // Clear does not reset it, so a false written for one record stays false until it
                // is written again.
                if (ProcessState != OutputProcessState.Record && ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が、レコードまたは出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_MoveNext;
            }
            set
            {
                if (ProcessState != OutputProcessState.Record && ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が、レコードまたは出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_MoveNext = value;
            }
        }

        /// <summary>
        /// 出力したいレコードを設定します。
        /// </summary>
        public object Record
        {
            get
            {
                // Reading is allowed in the Page, Record or Item phase, while the setter below
                // accepts only Page or Record.
                if (ProcessState != OutputProcessState.Record
                    && ProcessState != OutputProcessState.Item
                    && ProcessState != OutputProcessState.Page)
                {
                    throw new Exception("出力ドキュメントの処理状態が、ページまたはレコードまたは出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_Record;
            }
            set
            {
                if (ProcessState != OutputProcessState.Record && ProcessState != OutputProcessState.Page)
                {
                    throw new Exception("出力ドキュメントの処理状態がレコード処理中以外のときに、このプロパティを設定することはできません。");
                }
                // Null is rejected, so after a caller assigns a record the field returns to null
                // only through Clear.
                if (value == null)
                {
                    throw new Exception("このプロパティをnullに設定することはできません。");
                }

                // RecordChangeFlg is raised only when a different object is assigned; assigning
                // the same instance again leaves the flag as it was, and nothing in this class
                // lowers it.
                if (m_Record != value)
                {
                    m_Record = value;
                    RecordChangeFlg = true;
                }
            }
        }


        /// <summary>
        /// フォーマット情報を取得、設定するオブジェクトを取得します。
        /// </summary>
        public object Header
        {
            get
            {
                // Header and Footer carry no phase check; any caller can read them, and only
                // internal code can assign them.
                return m_Heder;
            }
            internal set
            {
                m_Heder = value;
            }
        }



        /// <summary>
        /// フォーマット情報を取得、設定するオブジェクトを取得します。
        /// </summary>
        public object Footer
        {
            get
            {
                return m_Footer;
            }
            internal set
            {
                m_Footer = value;
            }
        }


        /// <summary>
        /// 行区分を取得または設定します。
        /// </summary>
        public string RowType
        {
            get
            {
                if (ProcessState != OutputProcessState.Record && ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が、レコードまたは出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_RowType;
            }
            set
            {
                // The value goes to EntityValidator.CheckNull before the phase is checked, so that
                // check runs in every phase.
                EntityValidator.CheckNull(value);
                // Only the Record phase may set the row type, although the getter also allows the
                // Item phase.
                if (ProcessState != OutputProcessState.Record)
                {
                    throw new Exception("出力ドキュメントの処理状態がレコード処理中以外のときに、このプロパティを設定することはできません。");
                }
                if (m_RowType != value)
                {
                    m_RowType = value;
                }
            }
        }


        /// <summary>
        /// 出力項目を取得します。
        /// </summary>
        public ItemContext Item
        {
            get
            {
                return m_Item;
            }
        }


        /// <summary>
        /// 帳票描画を取得します。
        /// </summary>
        public DrawContext DrawContext
        {
            get
            {
                // The draw context is not stored here but read through the engine's output on
                // every access, so it depends on OutputEngine having been assigned.
                return m_OutputEngine.m_Output.DrawContext;
            }
        }


        /// <summary>
        /// カレントページの始めのレコード発生時にfalseを返します。
        /// </summary>
        public bool PageFirstRecord
        {
            get
            {
                // Readable only in the Record or Item phase; the value itself is written by
                // internal code through the setter below.
                if (ProcessState != OutputProcessState.Record && ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が、レコードまたは出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_PageFirstRecord;
            }
            internal set
            {
                m_PageFirstRecord = value;
            }
        }

        /// <summary>
        /// 現在のレコードをドキュメントの終端のレポートで判別します
        /// </summary>
        private bool m_DocumentEndRecord;

        /// <summary>
        /// Unlike most neighbouring properties this has no phase check, and only internal code can
        /// set it.
        /// </summary>
        public bool DocumentEndRecord
        {
            get { return m_DocumentEndRecord; }
            internal set { m_DocumentEndRecord = value; }
        }


        /// <summary>
        /// レコードの終端になったが、出力終わりの判定を終えた状態 
        /// </summary>
        private bool m_MoveNext = true;

        /// <summary>
        /// 出力項目情報を取得、設定するオブジェクトを取得します。
        /// </summary>
        private ItemContext m_Item = new ItemContext();

        /// <summary>
        /// しおりの名称
        /// </summary>
        private string[] m_BookMarks = new string[10];

        #endregion

        #region プロパティ

        /// <summary>
        /// 出力ドキュメントがもつ印刷するデータがあれば、true
        /// </summary>
        public bool HasMorePages { get; set; }

        /// <summary>
        /// 現在のページ
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        /// 1ページ当たりの行数
        /// </summary>
        public int RowsPerPage { get; set; }

        /// <summary>
        /// ドキュメントの関数で出力するページの制御文字列
        /// </summary>
        public string OutputPage { get; set; }

        /// <summary>
        /// 改ページをするかどうか
        /// </summary>
        public bool FeedPaper { get; set; }

        /// <summary>
        /// クライアント描画の場合はtrue
        /// </summary>
        public bool ClientDraw { get; set; }

        /// <summary>
        /// 印刷用紙の向きを取得、設定します
        /// </summary>
        public PaperDirection? CurrentPaperDirection
        {
            get
            {
                return m_CurrentPaperDirection;
            }
            set
            {
                // Clearing the direction to null while one is set raises ResetPaperDirection. Any
                // later assignment that reaches the else branch lowers it. For example, Landscape
                // then null gives a raised flag. A second null then lowers it, because by then the
                // current value is already null. Setting Portrait after the first null also lowers
                // it.
                if (!value.HasValue && m_CurrentPaperDirection.HasValue)
                {
                    this.ResetPaperDirection = true;
                }
                else if (this.ResetPaperDirection)
                {
                    //元の設定値に戻したので、変更されたフラグを元に戻す(印刷開始前にもとの値にもどしてしまうと、宣言では印刷開始前になるが、設定前に宣言しているので元に戻らない)
                    this.ResetPaperDirection = false;
                }

                // The nullable comparison treats two nulls as equal, so the field is written only
                // when the direction or its presence actually changes.
                if (m_CurrentPaperDirection != value)
                {
                    m_CurrentPaperDirection = value;
                }
            }
        }

        /// <summary>
        /// 印刷用紙の向きを元に戻す時に、Trueを設定する
        /// </summary>
        internal bool ResetPaperDirection { get; set; }
        #endregion

        #region 処理関数

        /// <summary>
        /// しおりの名称を取得します。
        /// </summary>
        /// <param name="layer">取得値を表現する階層を指定します。</param>
        public string GetBookMark(short layer)
        {
            // Layers are 1-based and map to index layer − 1 of the ten-slot array, so layer 3
            // reads slot 2. A layer of 0, a negative layer or 11 throws with the valid range in
            // the message.
            if (layer <= 0 || m_BookMarks.Length < layer)
            {
                throw new Exception(string.Format("指定した階層 '{0}' は範囲外です。1 ～ {1} で指定する必要があります。"
                    , layer, m_BookMarks.Length));
            }
            return m_BookMarks[layer - 1];
        }

        /// <summary>
        /// しおりの名称をすべて取得します。
        /// </summary>
        public string[] GetBookMarks()
        {
            // Returns the backing array itself, so elements changed through it are the same ones
            // GetBookMark later reads.
            return m_BookMarks;
        }

        /// <summary>
        /// しおりの名称を設定します。
        /// </summary>
        /// <param name="layer">設定値を表現する階層を指定します。</param>
        /// <param name="value">設定値を指定します。</param>
        public void SetBookMark(short layer, string value)
        {
            // Bookmarks can be written only in the Page phase, whereas GetBookMark and
            // GetBookMarks carry no phase check.
            if (ProcessState != OutputProcessState.Page)
            {
                throw new Exception("出力ドキュメントの処理状態がページ処理中以外のときに、しおりの名称を設定することはできません。");
            }
            if (layer <= 0 || m_BookMarks.Length < layer)
            {
                throw new Exception(string.Format("指定した階層 '{0}' は範囲外です。1 ～ {1} で指定する必要があります。"
                    , layer, m_BookMarks.Length));
            }
            m_BookMarks[layer - 1] = value;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        internal DocumentContext(OutputDesignLayout designLayout)
        {
            // Clear runs first to put the context in the Neutral phase with empty bookmarks and
            // item data. The layout is then written to the field directly, since the DesignLayout
            // setter would throw outside the Page phase and would also raise the change event.
            Clear();
            m_DesignLayout = designLayout;
        }

        #endregion

        #region クリア処理

        /// <summary>
        /// ドキュメント情報をクリアします。
        /// </summary>
        internal void Clear()
        {
            // The field is written directly rather than through the ProcessState setter, and
            // ItemContext.Clear does not touch its own ProcessState, so the item keeps whatever
            // phase it last received.
            m_ProcessState = OutputProcessState.Neutral;

            m_NextPage = false;
            m_RowType = null;
            m_Record = null;
            m_PageFirstRecord = false;
            // Every layer is reset to an empty string rather than null. Cancel, MoveNext, the
            // design layout, header, footer and paper direction are not reset here and keep their
            // values across Clear.
            for (int i = 0; i < m_BookMarks.Length; i++)
            {
                m_BookMarks[i] = string.Empty;
            }

            m_Item.Clear();
        }

        #endregion



        /// <summary>
        /// 印刷出力エンジンインスタンス
        /// </summary>
        OutputEngine m_OutputEngine;

        /// <summary>
        /// 印刷出力エンジンをセットする
        /// </summary>
        internal OutputEngine OutputEngine
        {
            // The engine is only stored here. It must already be set when DocumentHeader is
            // assigned for the header to be forwarded.
            set { m_OutputEngine = value; }
        }

        OutputDocumentHeader m_DocumentHeader;

        /// <summary>
        /// ドキュメントヘッダをセットする
        /// </summary>
        internal OutputDocumentHeader DocumentHeader
        {
            set
            {
                m_DocumentHeader = value;
                // A header assigned before the engine exists is kept locally but never forwarded,
                // because setting OutputEngine later does not pass it on.
                if (m_OutputEngine != null)
                {
                    m_OutputEngine.DocumentHeader = value;
                }
            }
        }

        /// <summary>
        /// 各レコードの入れ替わり時にチェック用フラグをOn
        /// <para>頭紙・項目などの計算値が正しく取得できなかった</para>
        /// <para>すでに計算済みの値は新規に値を取得しない</para>
        /// <para>変数の値として取得するとき</para>
        /// </summary>
        internal bool RecordChangeFlg { get; set; }

        /// <summary>
        /// デザイン情報が変更されたときに発生します。
        /// </summary>
        internal event Action DesignLayoutChanged;

        /// <summary>
        /// カレントレコードフラグ 一つ前のレコードポインタを参照します。 カーソルは移動しません。
        /// </summary>
        /// <returns></returns>
        public object PeekPreviousRecord()
        {
            // Without an engine this returns null, so a null result can mean either that no engine
            // is set or whatever the reader itself returns.
            if (m_OutputEngine == null)
            {
                return null;
            }

            return m_OutputEngine.m_Output.DocumentReader.PeekPreviousRecord();
        }

        /// <summary>
        /// カレントレコードフラグ 一つ先のレコードポインタを参照します。 カーソルは移動しません。
        /// </summary>
        /// <returns></returns>
        public object PeekNextRecord()
        {
            if (m_OutputEngine == null)
            {
                return null;
            }

            return m_OutputEngine.m_Output.DocumentReader.PeekNextRecord();
        }

        /// <summary>
        /// 最初のレコードまで移動する 入力ドキュメントリーダを頭から再作成する
        /// </summary>
        /// <returns></returns>
        public void MoveFirstRecord()
        {
            // Rebuilds the reader from the start of the input and marks that there is more to
            // print. When the engine or its output is missing the call does nothing and
            // HasMorePages is left unchanged.
            if ((m_OutputEngine != null) && (m_OutputEngine.m_Output != null))
            {
                m_OutputEngine.m_Output.CreateDocumetnReader();
                this.HasMorePages = true;
            }
        }

        /// <summary>
        /// 対象項目の前レコードと現在のレコードの値を比較します。
        /// </summary>
        /// <param name="targetName"></param>
        /// <returns></returns>
        public bool IsEqualPreviousValue(string targetName)
        {
            // This requires OutputEngine and its output to be set; unlike the peek methods there
            // is no null fallback here.
            OutputDocumentReader docReader = m_OutputEngine.m_Output.DocumentReader;
            object curent = docReader.GetValue(targetName);
            object previous = docReader.GetPreviousValue(targetName);
            // A missing value on either side yields false, so two nulls never count as equal. On
            // the first record, where the previous value is null, the result is always false.
            if (previous == null)
            {
                return false;
            }

            if (curent == null)
            {
                return false;
            }
            else
            {
                // The comparison uses the current value's Equals, so the boxed types must match as
                // well as the values: a boxed int 1 against a boxed decimal 1 gives false.
                return curent.Equals(previous);
            }

        }
        /// <summary>
        /// 対象項目の次レコードと現在のレコードの値を比較します。
        /// </summary>
        /// <param name="targetName"></param>
        /// <returns></returns>
        public bool IsEqualNextValue(string targetName)
        {
            OutputDocumentReader docReader = m_OutputEngine.m_Output.DocumentReader;
            object curent = docReader.GetValue(targetName);
            object next = docReader.GetNextValue(targetName);
            // Mirrors IsEqualPreviousValue against the following record: a null on either side
            // yields false, and the boxed types must match for true.
            if (next == null)
            {
                return false;
            }

            if (curent == null)
            {
                return false;
            }
            else
            {
                return curent.Equals(next);
            }
        }

        /// <summary>
        /// 項目の値を取得します。
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public object GetValue(string itemName)
        {
            // Reads the named item from the current record through the engine's document reader;
            // it needs OutputEngine to be set.
            return m_OutputEngine.m_Output.DocumentReader.GetValue(itemName);
        }

        /// <summary>
        /// 出力可能な行であるかどうかを判定する
        /// </summary>
        /// <param name="addRowName"></param>
        /// <returns></returns>
        public bool IsPrintAbleRow(List<string> addRowName)
        {
            // Measuring rows is allowed only in the Record phase; any other phase throws.
            if (ProcessState != OutputProcessState.Record)
            {
                throw new Exception("出力ドキュメントの処理状態がレコード処理中以外のときに、このプロパティを設定することはできません。");
            }
            bool rtn = true;

            TormetoOutput engien = m_OutputEngine.m_Output;
            // All measurements are converted to decimal before any arithmetic, so the fit checks
            // are done in decimal.
            decimal pageBottom = (decimal)engien.OutputArea.Bottom;
            decimal currentTop = (decimal)engien.CurrentTop;
            // The space kept free at the bottom is the footer height plus one line interval, and
            // every row must fit above it.
            decimal bottmMageg = (decimal)(engien.OutputLayout.Page.FooterHeight + engien.OutputLayout.Page.LineInterval);
            decimal rowHeight = 0;

            // Rows are checked in list order, and each row that fits moves the running top down by
            // its height. Example: bottom 100, top 60, margin 10, rows of 15 and 20. The first
            // gives 85 ≤ 100 and moves top to 75; the second gives 105 > 100, so the result is
            // false. An empty list returns true.
            foreach (string s in addRowName)
            {
                rowHeight = (decimal)engien.GetRowType(s).Height;

                //行の高さと余白を足してページの高さを超えたら、ループを抜ける。
                if (pageBottom < currentTop + rowHeight + bottmMageg)
                {
                    // The test is strict, so a row that ends exactly on the limit still counts as
                    // fitting.
                    rtn = false;
                    break;
                }

                currentTop += rowHeight;
            }

            return rtn;
        }
        /// <summary>
        /// 指定した行の出力可能な回数を取得する
        /// </summary>
        /// <param name="rowName"></param>
        /// <returns></returns>
        public int IsPrintAbleRowCount(string rowName)
        {
            if (ProcessState != OutputProcessState.Record)
            {
                throw new Exception("出力ドキュメントの処理状態がレコード処理中以外のときに、このプロパティを設定することはできません。");
            }

            TormetoOutput engien = m_OutputEngine.m_Output;
            decimal pageBottom = (decimal)engien.OutputArea.Bottom;
            decimal currentTop = (decimal)engien.CurrentTop;
            decimal bottmMageg = (decimal)(engien.OutputLayout.Page.FooterHeight + engien.OutputLayout.Page.LineInterval);
            decimal rowHeight = 0;
            int rowCount = 0;

            // A row type of height zero or less would never move currentTop, so the loop runs
            // only for positive heights.
            rowHeight = (decimal)engien.GetRowType(rowName).Height;

            //行の高さと余白を足してページの高さを超えたら、ループを抜ける。
            while (rowHeight > 0 && (currentTop + rowHeight + bottmMageg) <= pageBottom)
            {
                // Example: bottom 100, top 60, margin 10, row height 12. The sums 82 and 94 fit,
                // while 106 does not, so two rows are counted.
                currentTop += rowHeight;
                rowCount++;
            }

            // Zero means either that not even one row fits or that the row type's height is zero
            // or less.
            return rowCount;
        }

        /// <summary>
        /// 出力ページのサイズを変更した場合の1ページに表示する明細数を算出して取得
        /// </summary>
        /// <returns></returns>
        public int CalculateRowCount(OutputDesignLayout layout)
        {
            // Needs the engine, and it is allowed only in the Document or Page phase; the
            // calculation itself is delegated to the engine with the given layout.
            if (m_OutputEngine == null)
            {
                throw new Exception("出力の準備が整っていません。");
            }

            if (ProcessState != OutputProcessState.Document && ProcessState != OutputProcessState.Page)
            {
                throw new Exception("出力ドキュメントの処理状態業務データ全体またはページ以外のときに、このプロパティを設定することはできません。");
            }


            return m_OutputEngine.CalculateRowCount(layout);
        }

    }
    /// <summary>
    /// 帳票描画情報の項目
    /// </summary>
    public class DrawContext
    {
        private TormetoRenderer m_Renderer;

        /// <summary>
        /// 描画を行うレンダラー
        /// </summary>
        public TormetoRenderer Renderer
        {
            get { return m_Renderer; }
            // Only internal code assigns the renderer; callers can only read it.
            internal set { m_Renderer = value; }
        }


        /// <summary>
        /// 出力レイアウト
        /// </summary>
        internal OutputLayout OutputLayout { get; set; }

        /// <summary>
        /// 明細部の描画矩形
        /// </summary>
        public System.Drawing.RectangleF BodyRect { get; internal set; }

        /// <summary>
        /// 現在アイテム
        /// </summary>
        internal OutputItem Item { get; set; }

        /// <summary>
        /// 指定した行の高さを取得します。
        /// </summary>
        /// <param name="rowName"></param>
        /// <returns></returns>
        public float GetRowHeight(string rowName)
        {
            // An unknown row name returns 0 rather than throwing; OutputLayout must be assigned
            // before this is called.
            RowType rowType = this.OutputLayout.RowTypes.Find(rowName);
            if (rowType != null)
            {
                return rowType.Height;
            }

            return 0;
        }

        /// <summary>
        /// 指定したアイテムを現在アイテムにします。
        /// </summary>
        public bool SetCurrentItem(OutputClass outputClass, string rowType, string columnType, string itemName)
        {
            // The collection is picked by output class. Any class other than Header, Body, Footer
            // or Global leaves it null, so no item is selected and the method returns false.
            OutputItemCollection items = null;
            if (outputClass == OutputClass.Header)
            {
                items = this.OutputLayout.HeaderItems;
            }
            else if (outputClass == OutputClass.Body)
            {
                items = this.OutputLayout.BodyItems;
            }
            else if (outputClass == OutputClass.Footer)
            {
                items = this.OutputLayout.FooterItems;
            }
            else if (outputClass == OutputClass.Global)
            {
                items = this.OutputLayout.GlobalItems;
            }

            // The previous selection is dropped before searching, so after a failed lookup the
            // Font, colour and format getters throw instead of reporting the old item.
            this.Item = null;
            if (items != null)
            {
                this.Item = items.Find(item =>
                {
                    // A null or empty row or column type matches any value, while the item name
                    // must be equal. For example, (Body, "", "C1", "Amount") accepts any Body item
                    // named Amount in column C1, whatever its row.
                    if ((string.IsNullOrEmpty(rowType) || item.RowType == rowType)
                        && (string.IsNullOrEmpty(columnType) || item.ColumnType == columnType)
                        && item.Name == itemName)
                    {
                        return true;
                    }
                    return false;
                });
            }

            // The return value tells the caller whether the property getters below can now be
            // used.
            return this.Item != null;
        }

        /// <summary>
        /// 現在アイテムのフォントを取得します。
        /// </summary>
        public System.Drawing.Font Font
        {
            get
            {
                // A new Font is built from the item's name, size and style on every read, and
                // since Font is disposable, each instance belongs to the caller.
                OutputItem item = this.Item;
                if (item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                return new System.Drawing.Font(item.FontName, item.FontSize, item.FontStyle);
            }
        }

        /// <summary>
        /// 現在アイテムの文字色を取得します。
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get
            {
                // Like every getter below, this throws until SetCurrentItem has found an item.
                if (this.Item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                return this.Item.ForeColor;
            }
        }

        /// <summary>
        /// 現在アイテムの背景色を取得します。
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get
            {
                if (this.Item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                return this.Item.BackColor;
            }
        }

        /// <summary>
        /// 現在アイテムのハッチングを表すかを取得します。
        /// </summary>
        public bool UseHatchBrush
        {
            get
            {
                if (this.Item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                return this.Item.UseHatchBrush;
            }
        }

        /// <summary>
        /// ハッチングの色を取得します。
        /// </summary>
        public System.Drawing.Color HatchColor
        {
            get
            {
                if (this.Item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                return this.Item.HatchColor;
            }
        }

        /// <summary>
        /// 現在アイテムの文字列書式情報を取得します。
        /// </summary>
        public TormetoStringFormat DrawFormat
        {
            get
            {
                OutputItem item = this.Item;
                if (item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                // A new format object is built from the selected item on every read.
                return new TormetoStringFormat(item);
            }
        }

        /// <summary>
        /// 現在アイテムのフォーマット済み数値項目の表示けた数を取得します。
        /// </summary>
        public int DisplayDigits
        {
            get
            {
                if (this.Item == null)
                {
                    throw new Exception("現在アイテムが設定されていません。SetCurrentItemメソッドにて設定してください。");
                }
                return this.Item.DisplayDigits;
            }
        }
    }

    /// <summary>
    /// 出力プロシージャの出力項目情報を公開するクラスを表現します。
    /// </summary>
    public class ItemContext
    {
        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        internal ItemContext()
        {
        }

        #endregion


        #region クリア処理

        /// <summary>
        /// 出力項目情報をクリアします。
        /// </summary>
        internal void Clear()
        {
            // Clear resets the name, column name, value, format, image name, condition, top and
            // bottom borders, lock and overflow lengths, formula and strike. It leaves the display
            // digits, section, rectangles, left and right borders, Cancel, UseMinusColor,
            // DataType, ImageSizeMode and ProcessState as they were.
            m_Name = null;
            ColumnName = string.Empty;
            m_Value = null;
            // The Header class is the default after a reset.
            m_OutputClass = OutputClass.Header;
            m_Format = string.Empty;
            m_ImageName = string.Empty;
            m_Condition = 0;
            m_ConditionText = string.Empty;
            m_BorderTop = LineStyle.None;
            m_BorderBottom = LineStyle.None;
            m_LockLength = 0;
            m_OverflowLength = 0;
            Formula = String.Empty;
            m_Strike = false;
        }

        #endregion

        #region パブリックフィールド

        /// <summary>
        /// 出力項目の項目名を取得します。
        /// </summary>
        private string m_Name;

        /// <summary>
        /// 出力値を取得、設定します。
        /// </summary>
        private object m_Value;

        /// <summary>
        /// 出力区分を取得します。
        /// </summary>
        private OutputClass m_OutputClass;

        /// <summary>
        /// 書式を取得、設定します。
        /// </summary>
        private string m_Format;

        /// <summary>
        /// イメージファイル名を取得、設定します。
        /// </summary>
        private string m_ImageName;

        /// <summary>
        /// 条件文字列を満たした場合の文字列を設定します。
        /// </summary>
        private int m_Condition;

        /// <summary>
        /// 条件文字列を満たした場合の文字列を設定します。
        /// </summary>
        private string m_ConditionText;

        /// <summary>
        /// フォーマット済み数値項目の表示けた数を取得します。
        /// </summary>
        private int m_DisplayDigits;

        /// <summary>
        /// オーバーフロー制御(詳細不明)
        /// </summary>
        private int m_Section;

        /// <summary>
        /// 項目部分の矩形を取得、設定します。
        /// </summary>
        private System.Drawing.RectangleF m_Rect;

        /// <summary>
        /// 項目内容部分の矩形を取得、設定します。
        /// </summary>
        private System.Drawing.RectangleF m_InnerRect;

        /// <summary>
        /// 左罫線の種類を取得します。（詳細不明）
        /// </summary>
        private LineStyle m_BorderLeft;
        /// <summary>
        /// 上罫線の種類を取得します。
        /// </summary>
        private LineStyle m_BorderTop;

        /// <summary>
        /// 右罫線の種類を取得します。（詳細不明）
        /// </summary>
        private LineStyle m_BorderRight;
        /// <summary>
        /// 下罫線の種類を取得します。
        /// </summary>
        private LineStyle m_BorderBottom;

        /// <summary>
        /// ロック長を変更したい場合の設定値
        /// </summary>
        private short m_LockLength;

        /// <summary>
        /// てん球長を返す
        /// </summary>
        private short m_OverflowLength;

        /// <summary>
        /// 処理を中止する場合はtrueを指定します。
        /// </summary>
        private bool m_Cancel;

        /// <summary>
        /// 文字色をマイナス色を使用するかどうかを設定
        /// </summary>
        private bool m_UseMinusColor;

        /// <summary>
        /// 文字に取消線を付けるかどうか
        /// </summary>
        private bool m_Strike;
        #endregion

        #region プロパティ

        /// <summary>
        /// 出力項目の項目名を取得します。
        /// </summary>
        public string Name
        {
            get
            {
                // The phase tested here is the copy pushed in by DocumentContext.ProcessState, so
                // this succeeds only while an output item is being processed.
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_Name;
            }
            internal set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// 明細行でない場合は必ず空文字が返ります。
        /// </summary>
        public string ColumnName
        {
            // ColumnName has no phase check, unlike Name and Value.
            get;
            internal set;
        }


        /// <summary>
        /// 出力値を取得、設定します。
        /// </summary>
        public object Value
        {
            get
            {
                // Both reading and writing the value require the Item phase.
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_Value;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_Value = value;


            }
        }


        /// <summary>
        /// 出力区分を取得します。
        /// </summary>
        public OutputClass OutputClass
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_OutputClass;
            }
            internal set
            {
                m_OutputClass = value;
            }
        }

        /// <summary>
        /// データ型を取得、設定します。
        /// </summary>
        public DataType DataType
        {
            // DataType is an unchecked auto-property that any caller may set in any phase.
            get;
            set;
        }

        /// <summary>
        /// 書式を取得、設定します。
        /// </summary>
        public string Format
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_Format;
            }
            set
            {
                // Writing the format also requires the Item phase.
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                m_Format = value;
            }
        }

        /// <summary>
        /// イメージファイル名を取得、設定します。
        /// </summary>
        public string ImageName
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_ImageName;
            }
            internal set
            {
                m_ImageName = value;
            }
        }

        /// <summary>
        /// 条件文字列を満たした場合の文字列を設定します。
        /// </summary>
        public int Condition
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_Condition;
            }
            internal set
            {
                m_Condition = value;
            }
        }

        /// <summary>
        /// 条件文字列を満たした場合の文字列を設定します。
        /// </summary>
        public string ConditionText
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_ConditionText;
            }
            internal set
            {
                m_ConditionText = value;
            }
        }


        /// <summary>
        /// フォーマット済み数値項目の表示けた数を取得します。
        /// </summary>
        public int DisplayDigits
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_DisplayDigits;
            }
            internal set
            {
                m_DisplayDigits = value;
            }
        }


        /// <summary>
        /// 詳細不明
        /// オーバーフロー制御
        /// </summary>
        public int Section
        {
            get
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを取得することはできません。");
                }
                return m_Section;
            }
            internal set
            {
                m_Section = value;
            }
        }

        /// <summary>
        /// 項目部分の矩形を取得、設定します。
        /// </summary>
        public System.Drawing.RectangleF Rect
        {
            get
            {
                return m_Rect;
            }
            internal set
            {
                m_Rect = value;
            }
        }

        /// <summary>
        /// 項目内容部分の矩形を取得、設定します。
        /// </summary>
        public System.Drawing.RectangleF InnerRect
        {
            get
            {
                return m_InnerRect;
            }
            internal set
            {
                m_InnerRect = value;
            }
        }

        /// <summary>
        /// 左罫線の種類を取得または設定します。（詳細不明）
        /// </summary>
        public LineStyle BorderLeft
        {
            // The border getters are internal and carry no check, while the public setters accept
            // only the Item phase.
            internal get
            {
                return m_BorderLeft;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_BorderLeft = value;
            }
        }

        /// <summary>
        /// 上罫線の種類を取得または設定します。
        /// </summary>
        public LineStyle BorderTop
        {
            internal get
            {
                return m_BorderTop;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_BorderTop = value;
            }
        }

        /// <summary>
        /// 右罫線の種類を取得または設定します。（詳細不明）
        /// </summary>
        public LineStyle BorderRight
        {
            internal get
            {
                return m_BorderRight;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_BorderRight = value;
            }
        }

        /// <summary>
        /// 下罫線の種類を取得または設定します。
        /// </summary>
        public LineStyle BorderBottom
        {
            internal get
            {
                return m_BorderBottom;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_BorderBottom = value;
            }
        }

        /// <summary>
        /// ロック長を取得または設定します。
        /// </summary>
        public short LockLength
        {
            // Reading needs no particular phase. Writing requires the Item phase and rejects
            // negatives, so 0, the value after Clear, is the smallest accepted length.
            get
            {
                return m_LockLength;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                if (value < 0)
                {
                    throw new Exception("0未満の値は設定できません。");
                }
                m_LockLength = value;
            }
        }

        /// <summary>
        /// てん球長を取得または設定します。
        /// </summary>
        public short OverflowLength
        {
            get
            {
                return m_OverflowLength;
            }
            set
            {
                // Same rules as LockLength: the Item phase is required and values below 0 throw.
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                if (value < 0)
                {
                    throw new Exception("0未満の値は設定できません。");
                }
                m_OverflowLength = value;
            }
        }


        /// <summary>
        /// 数式textを設定します。
        /// </summary>
        public string Formula
        {
            // Formula has no phase check; Clear resets it to an empty string.
            get;
            set;
        }


        /// <summary>
        /// 処理を中止する場合はtrueを指定します。
        /// </summary>
        public bool Cancel
        {
            get
            {
                // This flag belongs to the item and is separate from DocumentContext.Cancel.
                // Reading it is unrestricted, but writing requires the Item phase.
                return m_Cancel;
            }
            set
            {
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_Cancel = value;
            }
        }


        /// <summary>
        /// 文字色(マイナス)
        /// </summary>
        public bool UseMinusColor
        {
            get
            {
                return m_UseMinusColor;
            }
            set
            {
                // Reading is unrestricted, and Clear does not reset this flag.
                if (ProcessState != OutputProcessState.Item)
                {
                    throw new Exception("出力ドキュメントの処理状態が出力項目の処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_UseMinusColor = value;
            }
        }


        /// <summary>
        /// 文字に取消線を付けるかどうかの設定
        /// </summary>
        public bool Strike
        {
            get
            {
                return m_Strike;
            }
            set
            {
                // Unlike the other item setters, Strike is written in the Record phase, not the
                // Item phase, so it is set per record; Clear resets it to false.
                if (ProcessState != OutputProcessState.Record)
                {
                    throw new Exception("出力ドキュメントの処理状態が、レコード処理中以外のときに、このプロパティを設定することはできません。");
                }
                m_Strike = value;
            }
        }

        /// <summary>
        /// ImageSizeMode has no phase check, and Clear does not reset it.
        /// </summary>
        public ImageSizeMode ImageSizeMode {get;set;}

        /// <summary>
        /// ドキュメント出力時のプロセス
        /// </summary>
        internal OutputProcessState ProcessState { get; set; }
        #endregion
    }
}
