/*
 * Takes calculation results of type T through AddResult, puts them in a queue, and lets
 * ConvertView turn them into DisplayEntity. By default only the last result dequeued is kept.
 * InitializeView resets the document between runs. If DisplayEntity is a writable list, it is
 * emptied in place and not replaced, so a screen that holds that list keeps the same reference.
 */
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の画面表示用ドキュメントの基本クラスです。計算結果はキューに入り、ConvertView で表示用に変換されます。
    /// </summary>
    /// <typeparam name="T">計算結果の型</typeparam>
    public abstract class PelrinixReportViewDocumentBase<T> : IViewDocument
    {
        private readonly Queue<T> m_QueuedEntities = new Queue<T>();

        /// <summary>画面に表示している結果</summary>
        public T DisplayEntity { get; set; }

        /// <summary>受け取った行数</summary>
        public int AddedRecordCount { get; set; }

        /// <summary>表示の計算が取り消されたら true</summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// 状態を初期化します。受け取った結果と行数を消します。
        /// </summary>
        public virtual void InitializeView()
        {
            this.m_QueuedEntities.Clear();
            this.AddedRecordCount = 0;
            this.Canceled = false;
            // For a T that is not a list, or a read-only list, the `as` and IsReadOnly checks lead
            // to the else branch, which sets DisplayEntity to default(T).
            System.Collections.IList list = this.DisplayEntity as System.Collections.IList;
            if (list != null && !list.IsReadOnly)
            {
                // 画面が作った表示用のリストはそのまま空にします（画面はそのリストを持ち続けます）。
                list.Clear();
            }
            else
            {
                this.DisplayEntity = default(T);
            }
        }

        /// <summary>
        /// 計算結果を受け取ってキューに入れ、表示用に変換します。結果の型が違えば受け取りません。
        /// </summary>
        public void AddResult(object target)
        {
            // `is T` is false for null and for any other type, so those results are dropped.
            // AddedRecordCount is not changed here.
            if (target is T)
            {
                this.m_QueuedEntities.Enqueue((T)target);
                // Conversion runs after every enqueue, so with the default ConvertView the queue
                // is empty again after each call.
                this.ConvertView(this.m_QueuedEntities);
            }
        }

        /// <summary>
        /// キューの結果を表示用に変換します。既定では取り出した最後の結果を表示します。
        /// </summary>
        protected virtual void ConvertView(Queue<T> queuedEntities)
        {
            // If three results are queued, the loop dequeues all three and DisplayEntity ends up
            // as the third.
            while (queuedEntities.Count > 0)
            {
                this.DisplayEntity = queuedEntities.Dequeue();
            }
        }
    }
}
