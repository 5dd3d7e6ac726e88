/*
 * Holds the business data for one report: header, footer and user objects, two separate record
 * lists with their row counts, and output passwords. It also exposes the overridable hooks that
 * OutputEngine calls while rendering. Records can only be added once either the linked
 * OutputEngine or the TextFileCreator reports IsPrepared. Each batch is counted, offered to
 * OnDocumentChanging for approval, stored as one block and followed by OnDocumentChanged. The
 * engine drives the remaining hooks for each document, page, record and item, reaching the
 * protected ones through the Raise methods and the protected internal ones directly.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 印刷する業務データを定義します。
    /// </summary>
    public partial class OutputDocument
    {
        #region フィールド
        // 帳票出力の出力本体部分の業務データ。
        private OutputRecords m_OutputRecords = new OutputRecords();
        // 帳票出力の出力本体2部分の業務データ。
        private OutputRecords m_OutputRecords2 = new OutputRecords();

        // 1番目に追加した業務データレコード件数。
        private int m_RecordsCount1 = 0;

        // 2番目に追加した業務データレコード件数。
        private int m_RecordsCount2 = 0;
        #endregion

        #region プロパティ

        /// <summary>
        /// 出力エンジンクラスを取得します。
        /// </summary>
        internal OutputEngine Engine
        {
            // Set by the OutputEngine constructor and by OutputEngine.Document's setter, so a
            // document obtained from an engine always points back to it; JobName and
            // AddOutputRecord read it.
            get;
            set;
        }

        /// <summary>
        /// テキスト ファイルに出力するとき、出力しているクラスを取得します（出力の準備から終わりまで）。
        /// </summary>
        public TextFileCreator TextFileCreator
        {
            // Second way to reach a prepared state: AddOutputRecord accepts records when this
            // creator is prepared even if no engine is, and then takes its Context.
            get;
            internal set;
        }

        /// <summary>
        /// ファイル名を取得または設定します。
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// ジョブの名前を取得します。
        /// </summary>
        public string JobName
        {
            get
            {
                // Reads through Engine, so on a document never attached to an engine this getter
                // throws NullReferenceException.
                return this.Engine.JobName;
            }
        }

        /// <summary>
        /// 帳票のヘッダーに反映する内容を設定、または取得します。
        /// </summary>
        public object Header
        {
            get;
            set;
        }

        /// <summary>
        /// 帳票の本体に反映する配列（または集合）された業務データを取得します。
        /// </summary>
        internal OutputRecords OutputRecords
        {
            get
            {
                return this.m_OutputRecords;
            }
        }

        /// <summary>
        /// 帳票の本体2に反映する配列（または集合）された業務データを取得します。
        /// </summary>
        internal OutputRecords OutputRecords2
        {
            get
            {
                return this.m_OutputRecords2;
            }
        }

        /// <summary>
        /// 帳票のフッターに反映する内容を取得、または設定します。
        /// </summary>
        public object Footer
        {
            get;
            set;
        }

        /// <summary>
        /// 帳票のユーザー指定情報を設定、または取得します。
        /// </summary>
        public object Global
        {
            get;
            set;
        }

        /// <summary>
        /// 追加された業務データのレコード件数を取得します。
        /// </summary>
        public int RecordsCount
        {
            get
            {
                // Sum of both entity counts; the engine sets ExistData from it and skips output
                // and finalization when it is zero.
                return this.m_RecordsCount1 + this.m_RecordsCount2;
            }
        }

        /// <summary>
        /// 追加された1番目のエンティティの業務データのレコード件数を取得します。
        /// </summary>
        public int RecordsCount1
        {
            get
            {
                return this.m_RecordsCount1;
            }
        }

        /// <summary>
        /// 追加された2番目のエンティティの業務データのレコード件数を取得します。
        /// </summary>
        public int RecordsCount2
        {
            get
            {
                return this.m_RecordsCount2;
            }
        }

        /// <summary>
        /// テストデータ区分を取得、または設定します。
        /// </summary>
        public bool IsTestData
        {
            get;
            set;
        }

        /// <summary>
        /// 出力パスワードの一覧を取得します。
        /// </summary>
        internal Dictionary<DocumentPasswordOption, string> PasswordDictionary
        {
            get
            {
                // Returns the live dictionary field, which is created at declaration and so never
                // null; the engine side can read what SetPassword stored.
                return this.m_PasswordDictionary;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        ///  PDFファイルに「開く」および「変更」パスワードを設定します。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="password"></param>
        public void SetPassword(DocumentPasswordOption option, string password)
        {
            // Keeps one password per option, so a second call for the same option replaces the
            // first; the net effect equals a plain indexer assignment.
            if (!this.PasswordDictionary.ContainsKey(option))
            {
                this.PasswordDictionary.Add(option, password);
                return;
            }

            this.PasswordDictionary[option] = password;
        }

        /// <summary>
        /// 出力する業務データを追加する
        /// </summary>
        /// <param name="records">業務データ</param>
        public void AddRecords(object records)
        {
            // Records added here go to OutputRecords and RecordsCount1.
            this.AddOutputRecord(records, false);
        }

        /// <summary>
        /// 追加する2番目のエンティティの業務データ
        /// </summary>
        /// <param name="records">業務データ</param>
        public void AddRecords2(object records)
        {
            // Records added here go to OutputRecords2 and RecordsCount2, kept apart from the first
            // entity's data.
            this.AddOutputRecord(records, true);
        }

        /// <summary>
        /// 出力する業務データを追加する
        /// </summary>
        /// <param name="records">追加するレコードクラスの配列（または、同様に型指定が可能なシーケンス型）のオブジェクト参照</param>
        /// <param name="secondEntity">追加する2番目のエンティティの業務データ区分</param>
        private void AddOutputRecord(object records, bool secondEntity)
        {
            // Throws unless at least one of Engine or TextFileCreator is prepared, since a
            // DocumentContext is needed for the change hooks.
            if ((this.Engine == null || this.Engine.IsPrepared == false)
                && (this.TextFileCreator == null || this.TextFileCreator.IsPrepared == false))
            {
                throw new Exception("処理の実行準備が整う前に、このメソッドを呼び出すことはできません。");
            }

            DocumentContext context = null;
            // When both are prepared the engine's context wins over the text file creator's.
            if (this.Engine != null &&
                this.Engine.IsPrepared == true)
            {
                context = this.Engine.Context;
            }
            else if (this.TextFileCreator != null)
            {
                context = this.TextFileCreator.Context;
            }

            int count = 0;
            //
            // レコード数は [Count] プロパティで取得する
            //
            object temp = records;
            // ICollection objects report Count directly; anything else must expose a public int
            // Count property read by reflection. A null argument, a type without Count, or a Count
            // that is not int throws here.
            count = (temp is System.Collections.ICollection)
                ? ((System.Collections.ICollection)temp).Count
                : (int)temp.GetType().GetProperty("Count").GetValue(temp, null);

            // An empty batch is ignored completely: no hooks run and no block is stored. Example:
            // adding a 3-item list then a 2-item array gives RecordsCount1 = 5 and
            // OutputRecords.BlockCount = 2, because each call adds the whole object as one block.
            if (count > 0 &&
                this.OnDocumentChanging(context, records))
            {
                if (secondEntity == false)
                {
                    this.m_RecordsCount1 += count;
                    this.OutputRecords.AddRecords(records);
                }
                else
                {
                    this.m_RecordsCount2 += count;
                    this.OutputRecords2.AddRecords(records);
                }
                // Runs only after the count and the stored block are updated, so an override sees
                // the new totals.
                this.OnDocumentChanged(context);
            }
        }

        #endregion

        #region ドキュメント処理

        /// <summary>
        /// ドキュメントが変更されようとしているときに呼び出されるメソッドです。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="records"></param>
        /// <returns></returns>
        protected internal virtual bool OnDocumentChanging(DocumentContext context, object records)
        {
            // Default accepts every batch; an override returning false drops the batch without
            // changing any count.
            return true;
        }

        /// <summary>
        /// ドキュメントが変更されたときに呼び出されるメソッドです。
        /// </summary>
        /// <param name="context"></param>
        protected internal virtual void OnDocumentChanged(DocumentContext context)
        {
        }

        /// <summary>
        /// ドキュメントの項目数の取得が開始されたときに発生するイベントを表します。
        /// </summary>
        /// <param name="context"></param>
        protected virtual void OnBeginDocument(DocumentContext context)
        {
        }

        /// <summary>
        /// ドキュメントの項目数の取得が終了されたときに発生するイベントを表します。
        /// </summary>
        /// <param name="context"></param>
        protected internal virtual void OnEndDocument(DocumentContext context)
        {
        }

        /// <summary>
        /// ドキュメントの取得が中断されたときに発生するイベントを表します。
        /// </summary>
        /// <param name="context"></param>
        protected internal virtual void OnCancelDocument(DocumentContext context)
        {
        }

        #endregion

        #region ページ処理

        /// <summary>
        /// ページの項目数の取得が開始されたときに発生するイベントを表します。
        /// </summary>
        /// <param name="context"></param>
        protected virtual void OnBeginPage(DocumentContext context)
        {

        }

        /// <summary>
        /// ページ描画の完成直前に発生するイベントを表します。
        /// </summary>
        /// <param name="drawContext"></param>
        protected internal virtual void OnBeforeEndPage(DrawContext drawContext)
        {
        }

        /// <summary>
        /// ページの項目数が終了されたときに発生するイベントを表します。
        /// </summary>
        /// <param name="context"></param>
        protected virtual void OnEndPage(DocumentContext context)
        {

        }

        #endregion

        #region レコード処理

        /// <summary>
        /// Called through RaiseBeginRecord when a record starts; Context.Record already holds that
        /// record and ColumnName, RowType and RecordChangeFlg have just been reset.
        /// </summary>
        protected virtual void OnBeginRecord(DocumentContext context)
        {
        }

        protected virtual void OnEndRecord(DocumentContext context)
        {
        }

        #endregion 

        #region データアイテム処理

        /// <summary>
        /// Called through RaiseBeginItem after the engine has filled Context.Item with the item's
        /// value, metadata, section and minus-colour flag.
        /// </summary>
        protected virtual void OnBeginItem(DocumentContext context)
        {
        }

        /// <summary>
        /// Protected internal so the engine calls it directly at the end of each item, without a
        /// Raise wrapper.
        /// </summary>
        protected internal virtual void OnEndItem(DocumentContext context)
        {
        }

        #endregion

        #region エンジンからの呼び出し
        // 派生クラスは各処理を protected でオーバーライドするため、エンジンはこれらを経由して呼び出す。
        internal void RaiseBeginDocument(DocumentContext context) { this.OnBeginDocument(context); }
        internal void RaiseBeginPage(DocumentContext context) { this.OnBeginPage(context); }
        internal void RaiseEndPage(DocumentContext context) { this.OnEndPage(context); }
        internal void RaiseBeginRecord(DocumentContext context) { this.OnBeginRecord(context); }
        internal void RaiseEndRecord(DocumentContext context) { this.OnEndRecord(context); }
        internal void RaiseBeginItem(DocumentContext context) { this.OnBeginItem(context); }
        #endregion
        // 出力パスワード
        private Dictionary<DocumentPasswordOption, string> m_PasswordDictionary = new Dictionary<DocumentPasswordOption, string>();
    }
}
