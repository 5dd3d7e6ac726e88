/*
 * Gathers a calculation's results from a worker and turns them into a display form in one batch.
 * The queue and both flags change only under one lock. Completed and Cleared run on whichever
 * thread called Complete or InitializeView, so UI handlers may need to marshal to the UI thread.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.ClientTemplates.OutputClients
{
    /// <summary>
    /// 画面に表示する計算結果のドキュメントです。計算する側（コントローラの作業スレッド）が AddResult で結果を入れ、
    /// Complete で終わりを知らせると、ConvertView で表示用に変えてから Completed を起こします。
    /// </summary>
    /// <typeparam name="T">計算結果の型</typeparam>
    public abstract class ViewDocument<T>
    {
        /// <summary>
        /// AddResult from another thread waits while ConvertView runs, because conversion happens
        /// inside this lock.
        /// </summary>
        private readonly object m_SyncRoot = new object();
        private readonly Queue<T> m_QueuedEntities = new Queue<T>();

        /// <summary>表示を始めからにしたとき（InitializeView）</summary>
        public event EventHandler Cleared;

        /// <summary>計算が終わった（取り消した）とき</summary>
        public event EventHandler Completed;

        /// <summary>計算が終わったか</summary>
        public bool IsCompleted { get; private set; }

        /// <summary>計算を取り消したか</summary>
        public bool Canceled { get; private set; }

        /// <summary>表示を始めからにします（入れた結果を捨てます）。</summary>
        public virtual void InitializeView()
        {
            lock (m_SyncRoot)
            {
                m_QueuedEntities.Clear();
                this.IsCompleted = false;
                this.Canceled = false;
            }
            EventHandler handler = this.Cleared;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>計算結果を入れます。</summary>
        public void AddResult(T entities)
        {
            lock (m_SyncRoot)
            {
                m_QueuedEntities.Enqueue(entities);
            }
        }

        /// <summary>計算の終わりを知らせます。取り消しでなければ、入れた結果を表示用に変えます。</summary>
        public void Complete(bool cancel)
        {
            lock (m_SyncRoot)
            {
                this.Canceled = cancel;
                if (!cancel)
                {
                    this.ConvertView(m_QueuedEntities);
                }
                // The queue is cleared right after ConvertView, so an override must copy what it
                // needs rather than keep the Queue reference. For example, AddResult(a),
                // AddResult(b), Complete(false) converts [a, b], while Complete(true) discards
                // both.
                m_QueuedEntities.Clear();
                this.IsCompleted = true;
            }
            // Handlers are copied to a local and invoked after the lock is released, so other
            // threads are not kept waiting while handlers run.
            EventHandler handler = this.Completed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>入れた計算結果（入れた順）を表示用に変えます。</summary>
        protected abstract void ConvertView(Queue<T> queuedEntities);
    }
}
