/*
 * Keeps the ordered child list of one tree node and keeps each child tied to that node. Every add
 * path stamps the collection's ParentData onto the child, subscribes three forwarding handlers to
 * the child's count and spread events, then raises DataCountChanged with CountChangedParent set to
 * ParentData. Every remove path clears the child's ParentData, unsubscribes the same handlers and
 * raises the event again. A non-null ParentData on a child is what the add paths check to refuse a
 * child that already belongs somewhere. Child events are re-raised through this collection's
 * internal events, so a listener on the collection hears changes from any child it holds.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// ツリー構造コントロールのデータバインドコレクションクラス
    /// </summary>
    public class AccTreeDataCollection : IList<AccTreeData>
    {

        /// <summary>
        /// Owner of the children. It is copied into the ParentData of each item added and put into
        /// CountChangedParent on every count notification this collection builds itself. It is set
        /// once in the constructor and never reassigned.
        /// </summary>
        private AccTreeData m_ParentData;
        
        /// <summary>
        /// 親データ取得
        /// </summary>
        public AccTreeData ParentData
        {
            get { return m_ParentData; }
        }
        /// <summary>
        /// 要素数変更イベント
        /// </summary>
        internal event CountChangedEventHandler DataCountChanged;

        /// <summary>
        /// 展開状態変更
        /// </summary>
        internal event DelegateSpreadStateChanged SpreadStateChanged;

        /// <summary>
        /// 展開状態が変更される直前
        /// </summary>
        internal event DelegateSpreadStateChanging SpreadStateChanging;

        /// <summary>
        /// AccTreeItemCollectionクラスのインスタンスを初期化します。
        /// </summary>
        public AccTreeDataCollection( AccTreeData parentData)
        {
            this.m_ParentData = parentData;
            // The forwarding delegates are built once here and kept in fields, so the same
            // instances are attached to each child on add and detached from it on remove or
            // replace.
            this.ChildDataCountChanged = new CountChangedEventHandler(OnDataCountChanged);
            this.ChildDataSpreadStateChanged = new DelegateSpreadStateChanged(OnChildDataSpreadStateChanged);
            this.ChildDataSpreadStateChanging = new DelegateSpreadStateChanging(OnChildDataSpreadStateChanging);
        }

        #region 子コレクションからの通知関連

        /// <summary>
        /// Handlers attached to each child while it is in the collection. Each one re-raises the
        /// child's event through this collection's event of the same kind.
        /// </summary>
        private CountChangedEventHandler ChildDataCountChanged;
        private DelegateSpreadStateChanged ChildDataSpreadStateChanged;
        private DelegateSpreadStateChanging ChildDataSpreadStateChanging;

        /// <summary>
        /// Passes the child's args on as they are instead of building new ones, so the listener
        /// sees whatever CountChangedParent the child supplied. Nothing is raised when no one has
        /// subscribed.
        /// </summary>
        private void OnDataCountChanged(CountChangedEventArgs e)
        {
            if (this.DataCountChanged != null)
                this.DataCountChanged(e);
        }

        /// <summary>
        /// Forwarded synchronously: the listener runs inside the child's raise call, before that
        /// call returns.
        /// </summary>
        private void OnChildDataSpreadStateChanged(ChangeSpreadStateArgs e)
        {
            if (this.SpreadStateChanged != null)
                this.SpreadStateChanged(e);
        }

        /// <summary>
        /// Same pass-through as the other two handlers, using the same args instance the child
        /// raised.
        /// </summary>
        private void OnChildDataSpreadStateChanging(CancelChangeSpreadStateArgs e)
        {
            if (this.SpreadStateChanging != null)
                this.SpreadStateChanging(e);
        }

        #endregion


        #region 追加

        /// <summary>
        /// 親となるツリーデータを除く
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private void AddRangeCore(AccTreeData[] items)
        {
            // Repeats the null check AddRange makes, so the core throws the same error if it is
            // ever reached with a null array.
            if (items == null)
                throw new TormetoArgumentException("nullを追加することはできません。");

            // No duplicate or existing-parent check is made here; the core relies on AddRange
            // having validated the whole array first. Null entries are skipped, so [a, null, b]
            // adds a, then b.
            foreach (AccTreeData d in items)
            {
                //要素判定
                if (d == null)
                    continue;

                //要素追加
                d.ParentData = ParentData;
                this.m_List.Add(d);

                //データからイベントを受ける
                d.DataCountChanged += ChildDataCountChanged;
                d.SpreadStateChanged += ChildDataSpreadStateChanged;
                d.SpreadStateChanging += ChildDataSpreadStateChanging;
            }
            // One notification covers the whole batch. It is raised even when nothing was added,
            // for example for an empty array or one holding only nulls.
            if( this.DataCountChanged != null)
            {
                CountChangedEventArgs e = new CountChangedEventArgs();
                e.CountChangedParent = ParentData;
                this.DataCountChanged( e );
            }
        }

        /// <summary>
        /// データツリー要素に子要素を追加
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public void AddRange(AccTreeData[] items)
        {
            if (items == null)
                throw new TormetoArgumentException("nullを追加することはできません。");
            // Every item is validated before any is added, so a throw here leaves the collection
            // unchanged.
            foreach (AccTreeData d in items)
            {
                if (d != null && d.ParentData != null)
                    throw new TormetoArgumentException("すでに親データが登録されている要素が含まれています。\r\n親データを複数持つことはできません。");
                // An item repeated in the array has different first and last positions. For [a, b,
                // a], IndexOf(a) is 0 and LastIndexOf(a) is 2, so this throws. Each check scans
                // the array, so the loop grows quadratically with its length.
                if (d != null && Array.IndexOf(items, d) != Array.LastIndexOf(items, d))
                    throw new TormetoArgumentException("同じ要素が重複して含まれています。");
            }
            AddRangeCore(items);
        }

        #endregion

        #region 要素移動


        /// <summary>
        /// Returns the first child in list order that matches, or null when none does.
        /// </summary>
        public AccTreeData Find(Predicate<AccTreeData> match)
        {
            return this.m_List.Find(match);
        }

        /// <summary>
        /// Runs the action on each child in list order, directly over the internal list.
        /// </summary>
        internal void ForEach(Action<AccTreeData> match)
        {
            this.m_List.ForEach(match);
        }

        #endregion


        #region IList<AccTreeData> メンバ

        /// <summary>
        /// <see cref="T:System.Collections.Generic.IList`1"></see> 内の特定の項目のインデックスを確認します。
        /// </summary>
        /// <param name="item">
        /// <see cref="T:System.Collections.Generic.IList`1"></see> 内で見つかった場合にその項目のインデックスを
        /// 確認する対象のオブジェクト。
        /// </param>
        /// <returns>
        /// リスト内で<paramref name="item"></paramref>が見つかった場合は、そのインデックス。それ以外の場合は-1。
        /// </returns>
        public int IndexOf(AccTreeData item)
        {
            // Uses the default equality of AccTreeData and returns -1 when the item is absent.
            return this.m_List.IndexOf(item);
        }

        /// <summary>
        /// <see cref="T:System.Collections.Generic.IList`1"></see> の、指定したインデックス
        /// の位置に項目を挿入します。
        /// </summary>
        /// <param name="index">item を挿入する位置の、0 から始まるインデックス。</param>
        /// <param name="item">
        /// <see cref="T:System.Collections.Generic.IList`1"></see>のindex で指定された
        /// 位置に挿入されるオブジェクト。
        /// </param>
        public void Insert(int index, AccTreeData item)
        {
            // Follows the same null and single-parent rules as Add.
            if (item == null)
                throw new TormetoArgumentException("nullを追加することはできません。");
            if (item.ParentData != null)
                throw new TormetoArgumentException("親データを複数持つことはできません。");
            // The parent link is set after the item is stored. ParentData is the marker that the
            // other add paths use to refuse a second parent.
            this.m_List.Insert(index, item);

            // Because List.Insert ran first, an index below 0 or above Count throws before the
            // item gets a parent or any subscription.
            item.ParentData = ParentData;

            //データからイベントを受ける
            item.DataCountChanged += ChildDataCountChanged;
            item.SpreadStateChanged += ChildDataSpreadStateChanged;
            item.SpreadStateChanging += ChildDataSpreadStateChanging;

            // Raised after the item is stored and wired up, so handlers already see the new Count
            // and the item's parent link.
            if (this.DataCountChanged != null)
            {
                CountChangedEventArgs e = new CountChangedEventArgs();
                e.CountChangedParent = ParentData;
                this.DataCountChanged(e);
            }
        }

        /// <summary>
        /// 指定したインデックスを持つ <see cref="T:System.Collections.Generic.IList`1"></see>
        /// の項目を削除します。
        /// </summary>
        /// <param name="index"><see cref="T:System.Collections.Generic.IList`1"></see>から削除する項目の、0 から始まるインデックス。</param>
        public void RemoveAt(int index)
        {
            // Looks the item up by index and removes it through Remove, so detaching and
            // notification happen in one place. An out-of-range index throws from the list indexer
            // before anything changes.
            this.Remove(this.m_List[index]);
        }

        /// <summary>
        /// 指定したインデックスを持つ要素を取得または設定します。
        /// </summary>
        /// <param name="index">取得または設定する要素の、0 から始まるインデックス。</param>
        /// <returns></returns>
        public AccTreeData this[int index]
        {
            get
            {
                return this.m_List[index];
            }
            set
            {
                // The new item follows the add rules: null, or an item that already has a parent,
                // throws before the list is touched.
                if (value == null)
                    throw new TormetoArgumentException("nullを入れることはできません。");
                if (value.ParentData != null)
                    throw new TormetoArgumentException("親データを複数持つことはできません。");
                // Reading the old item first also checks the index, so an out-of-range index
                // throws before anything changes.
                AccTreeData oldItem = this.m_List[index];
                this.m_List[index] = value;
                value.ParentData = ParentData;

                //データからイベントを受ける解除
                oldItem.ParentData = null;
                // Clearing the old item's parent link just above lets the add paths accept it
                // elsewhere later. Removing its handlers stops its events from reaching this
                // collection. Count stays the same, so no DataCountChanged is raised on replace.
                oldItem.DataCountChanged -= ChildDataCountChanged;
                oldItem.SpreadStateChanged -= ChildDataSpreadStateChanged;
                oldItem.SpreadStateChanging -= ChildDataSpreadStateChanging;

                //データからイベントを受ける
                value.DataCountChanged += ChildDataCountChanged;
                value.SpreadStateChanged += ChildDataSpreadStateChanged;
                value.SpreadStateChanging += ChildDataSpreadStateChanging;
            }
        }

        #endregion

        #region ICollection<AccTreeData> メンバ

        /// <summary>
        /// ツリー要素に子要素を追加
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void Add(AccTreeData item)
        {
            // Order of steps: validate, stamp the parent, store, subscribe, then notify.
            if (item == null)
                throw new TormetoArgumentException("nullを追加することはできません。");
            if (item.ParentData != null)
                throw new TormetoArgumentException("親データを複数持つことはできません。");
            item.ParentData = ParentData;

            this.m_List.Add(item);

            //データからイベントを受ける
            item.DataCountChanged += ChildDataCountChanged;
            item.SpreadStateChanged += ChildDataSpreadStateChanged;
            item.SpreadStateChanging += ChildDataSpreadStateChanging;

            // Raised last, so handlers see the item already in the list with its parent set.
            if (this.DataCountChanged != null)
            {
                CountChangedEventArgs e = new CountChangedEventArgs();
                e.CountChangedParent = ParentData;
                this.DataCountChanged(e);
            }
        }

        /// <summary>
        /// 項目の <see cref="T:System.Collections.Generic.ICollection`1"></see>をすべて削除します。
        /// </summary>
        public void Clear()
        {
            // Every child is detached and unsubscribed before the list is emptied, so none keeps a
            // parent link or keeps feeding events here.
            this.m_List.ForEach(delegate( AccTreeData item )
            {
                item.ParentData = null;

                //データからイベントを受ける解除
                item.DataCountChanged -= ChildDataCountChanged;
                item.SpreadStateChanged -= ChildDataSpreadStateChanged;
                item.SpreadStateChanging -= ChildDataSpreadStateChanging;
            });
            this.m_List.Clear();

            // Raised even when the collection was already empty.
            if (this.DataCountChanged != null)
            {
                CountChangedEventArgs e = new CountChangedEventArgs();
                e.CountChangedParent = ParentData;
                this.DataCountChanged(e);
            }
        }

        /// <summary>
        /// 指定した値が <see cref="T:System.Collections.Generic.ICollection`1"></see> に
        /// 格納されているかどうかを判断します。
        /// </summary>
        /// <param name="item">
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see>内で検索するオブジェクト。
        /// </param>
        /// <returns>
        /// <paramref name="item"></paramref>が<see cref="T:System.Collections.Generic.ICollection`1"></see>
        /// 内に見つかった場合は true。それ以外の場合は false。
        /// </returns>
        public bool Contains(AccTreeData item)
        {
            return this.m_List.Contains(item);
        }

        /// <summary>
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see>の要素を、array配列の指定したインデックス位置から始めてコピーします。
        /// </summary>
        /// <param name="array">
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see>から要素のコピー先となる1 次元の<see cref="T:System.Array"></see>です。
        /// </param>
        /// <param name="arrayIndex">
        /// コピーの開始位置となる、<paramref name="array">array</paramref> 内の 0 から始まるインデックス。
        /// </param>
        public void CopyTo(AccTreeData[] array, int arrayIndex)
        {
            // List.CopyTo throws if array is null or too short to hold Count items starting at
            // arrayIndex.
            this.m_List.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see> に格納されている要素の数を取得します。
        /// </summary>
        /// <returns>
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see> に格納されている要素の数。
        /// </returns>
        public int Count
        {
            get { return this.m_List.Count; }
        }

        /// <summary>
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see> が読み取り
        /// 専用かどうかを示す値を取得します。
        /// </summary>
        /// <returns>
        /// <see cref="T:System.Collections.Generic.ICollection`1"></see> が読み取り専用の場合は true。それ以外の場合は false。
        /// </returns>
        public bool IsReadOnly
        {
            // Always false, because every mutating member of the interface is implemented.
            get { return false; }
        }

        /// <summary>
        /// 特定のオブジェクトを <see cref="T:System.Collections.Generic.ICollection`1"></see>
        /// から最初に出現した場所で削除します。
        /// </summary>
        /// <param name="item"><see cref="T:System.Collections.Generic.ICollection`1"></see>
        /// から削除するオブジェクト。</param>
        /// <returns>
        /// <paramref name="item"></paramref>が<see cref="T:System.Collections.Generic.ICollection`1"></see>
        /// から正常に削除された場合は true。それ以外の場合は false。<paramref name="item"></paramref>
        /// が<see cref="T:System.Collections.Generic.ICollection`1"></see>内に見つからなかった場合も、
        /// falseが返されます。 
        /// </returns>
        public bool Remove(AccTreeData item)
        {
            // List.Remove drops only the first equal entry and returns false when the item is
            // absent. In that case the item is left untouched and no event is raised.
            if (this.m_List.Remove(item) == true)
            {
                item.ParentData = null;

                //データからイベントを受ける解除
                item.DataCountChanged -= ChildDataCountChanged;
                item.SpreadStateChanged -= ChildDataSpreadStateChanged;
                item.SpreadStateChanging -= ChildDataSpreadStateChanging;

                if (this.DataCountChanged != null)
                {
                    CountChangedEventArgs e = new CountChangedEventArgs();
                    e.CountChangedParent = ParentData;
                    this.DataCountChanged(e);
                }

                return true;
            }
            return false;
        }
        #endregion

        #region IEnumerable<AccTreeData> メンバ

        /// <summary>
        /// 反復処理に使用できる列挙子を返します。
        /// </summary>
        /// <returns>
        /// コレクションを反復処理するために使用できる<see cref="T:System.Collections.IEnumerator"></see>
        /// オブジェクト。
        /// </returns>
        public IEnumerator<AccTreeData> GetEnumerator()
        {
            // Returns the list's own enumerator, so changing the collection during a foreach makes
            // the next MoveNext throw InvalidOperationException.
            return this.m_List.GetEnumerator();
        }

        #endregion

        #region IEnumerable メンバ

        /// <summary>
        /// Returns the same list enumerator as the generic version.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.m_List.GetEnumerator();
        }

        #endregion

        /// <summary>列挙型：<see cref="AccTreeData"/>の総称型リスト</summary>
        private List<AccTreeData> m_List = new List<AccTreeData>();
    }
	
}
