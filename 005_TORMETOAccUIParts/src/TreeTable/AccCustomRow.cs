using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TreeTable {
  /// <summary>
  /// 「ツリーテーブルパーツ」の行指定色情報を定義するクラスです。
  /// </summary>
  public class AccCustomRow {

    private string m_Name;

    private TormetoColumnStyle m_Style = null;

    private TormetoColumnStyle m_AltStyle = null;

    private bool m_AllNotEdit = false;

    private AccCustomColumnCollection m_CustomColumns = new AccCustomColumnCollection();

    private List<string> m_ModeChangeCellNames = new List<string>();

    /// <summary>
    /// 行指定色情報が定義するセル指定色情報のコレクションを取得します。
    /// </summary>
    public AccCustomColumnCollection CustomColumns {
      get {
        return this.m_CustomColumns;
      }
    }

    /// <summary>
    /// この行指定色情報が定義する指定色設定の名称です。
    /// </summary>
    public string Name { get { return this.m_Name; } }

    /// <summary>
    /// この行指定色情報が定義するセルとセルの間の区切り線の色です。
    /// </summary>
    public TormetoColumnStyle Style {
      get {
        return this.m_Style;
      }
      set {
        this.m_Style = value;
      }
    }

    /// <summary>
    /// この行情報指定色情報が定義する交互作用行色行情報指定色情報の
    /// 色設定を取得、または設定します。
    /// </summary>
    public TormetoColumnStyle AltStyle {
      get {
        return this.m_AltStyle;
      }
      set {
        this.m_AltStyle = value;
      }
    }

    /// <summary>
    /// この行指定色情報が表示している行のセルがすべて読み取り専用になる場合はtrue、そうでない場合はfalse。
    /// </summary>
    public bool AllNotEdit {
      get {
        return this.m_AllNotEdit;
      }
      set {
        this.m_AllNotEdit = value;
      }
    }

    /// <summary>
    /// 入力モードで使用するセル名称のリストです。
    /// </summary>
    public List<string> ModeChangeCellNames {
      get {
        return this.m_ModeChangeCellNames;
      }
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」の行指定色情報を定義するクラスです。
    /// </summary>
    /// <param name="name">名称</param>
    public AccCustomRow(string name) {
      this.m_Name = name;
    }

    /// <summary>
    /// 指定したカスタムカラム情報が持つスタイルをマージします。
    /// </summary>
    /// <param name="style">通常スタイル</param>
    /// <param name="altStyle">代替スタイル</param>
    /// <param name="columnName">使用するカスタムカラム情報の名称</param>
    public void MergeStyles(TormetoColumnStyle style, TormetoColumnStyle altStyle, string columnName) {
      // Merging happens in a fixed order: row-wide styles first, then the named column's styles.
      // The column's settings are applied last, so they may override the row's.
      if (this.Style != null && style != null) {
        // The caller's style object is changed in place; nothing new is returned.
        style.Merge(this.Style);
      }

      if (this.AltStyle != null && altStyle != null) {
        altStyle.Merge(this.AltStyle);
      }

      AccCustomColumn customColumn = null;

      // A null columnName skips the lookup, so only the row-level styles are merged.
      if (columnName != null) {
        customColumn = this.CustomColumns[columnName];
      }

      if (customColumn != null) {
        if (style != null && customColumn.Style != null) {
          style.Merge(customColumn.Style);
        }

        if (altStyle != null && customColumn.AltStyle != null) {
          altStyle.Merge(customColumn.AltStyle);
        }
      }
    }
  }

  /// <summary>
  /// AccCustomRowクラスのコレクションクラスです。
  /// </summary>
  public class AccCustomRowCollection : System.Collections.Generic.IList<AccCustomRow> {

    private System.Collections.Generic.List<AccCustomRow> m_List = new System.Collections.Generic.List<AccCustomRow>();

    /// <summary>
    /// 指定した行指定色情報名称と同じ行指定色情報を取得します。
    /// </summary>
    public AccCustomRow this[string name] { get { return this.m_List.Find((AccCustomRow row) => { return row != null && row.Name == name; }); } }

    #region IList<AccCustomRow> メンバ

    /// <summary>
    /// 指定したデータが上記のリストのどこにあるかを検索します。
    /// </summary>
    /// <param name="item">検索する対象の行指定色情報クラスへの参照</param>
    /// <returns>見つかった場合は、リスト内の位置。それ以外の場合は –1。</returns>
    public int IndexOf(AccCustomRow item) {
      return this.m_List.IndexOf(item);
    }

    /// <summary>
    /// 指定した位置に、項目をリストに挿入します。
    /// </summary>
    /// <param name="index">挿入する位置を指定します。</param>
    /// <param name="item">挿入する対象の行指定色情報クラスへの参照</param>
    public void Insert(int index, AccCustomRow item) {
      this.m_List.Insert(index, item);
    }

    /// <summary>
    /// リストの指定したインデックス位置にある要素を削除します。
    /// </summary>
    /// <param name="index">削除する要素の、0 から始まるインデックス番号。</param>
    public void RemoveAt(int index) {
      this.m_List.RemoveAt(index);
    }

    /// <summary>
    /// 指定したインデックス位置にある要素を取得します。
    /// </summary>
    /// <param name="index">取得する要素の、0 から始まるインデックス番号。</param>
    /// <returns></returns>
    public AccCustomRow this[int index] {
      get {
        return this.m_List[index];
      }
      set {
        this.m_List[index] = value;
      }
    }

    #endregion

    #region ICollection<AccCustomRow> メンバ

    /// <summary>
    /// リストの末尾に項目を追加します。 
    /// </summary>
    /// <param name="item">リストの末尾に追加する要素。 参照型の場合は、null参照 (Visual Basic では Nothing) を使用することができます。</param>
    public void Add(AccCustomRow item) {
      this.m_List.Add(item);
    }

    /// <summary>
    /// リストからすべての要素を削除します。
    /// </summary>
    public void Clear() {
      this.m_List.Clear();
    }

    /// <summary>
    /// 指定した要素がリストに格納されているかどうかを決定します。 
    /// </summary>
    /// <param name="item">リスト内で検索するオブジェクト。 参照型の場合は、null参照 (Visual Basic では Nothing) を使用することができます。</param>
    /// <returns></returns>
    public bool Contains(AccCustomRow item) {
      return this.m_List.Contains(item);
    }

    /// <summary>
    /// リストの要素を、指定した配列にコピーします。 
    /// </summary>
    /// <param name="array">リストからコピーした要素の格納先である、1次元の Array。</param>
    /// <param name="arrayIndex">コピーの開始位置となる、配列内の 0 から始まるインデックス。指定したリストの要素数と、コピー先である arrayIndex から配列の末尾までの要素数が等しい場合は、指定したコレクションを配列へコピーできます。コピー元リストの要素数が、コピー先である arrayIndex から配列の末尾までの要素数を超える場合は、コピーに失敗し、例外が発生します。</param>
    public void CopyTo(AccCustomRow[] array, int arrayIndex) {
      this.m_List.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// リストに格納されている要素の数を取得します。 
    /// </summary>
    public int Count { get { return this.m_List.Count; } }

    /// <summary>
    /// 常にfalseを返します。
    /// </summary>
    public bool IsReadOnly { get { return false; } }

    /// <summary>
    /// 指定したオブジェクトをリストから削除します。
    /// </summary>
    /// <param name="item">リストから削除するオブジェクト。 参照型の場合は、null参照 (Visual Basic では Nothing) を使用することができます。</param>
    /// <returns>要素が削除された場合は true。それ以外の場合は false。 また、オブジェクトが元のリスト内に見つからなかった場合も false を返します。</returns>
    public bool Remove(AccCustomRow item) {
      return this.m_List.Remove(item);
    }

    #endregion

    #region IEnumerable<AccCustomRow> メンバ

    public System.Collections.Generic.IEnumerator<AccCustomRow> GetEnumerator() {
      return this.m_List.GetEnumerator();
    }

    #endregion

    #region IEnumerable メンバ

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return this.m_List.GetEnumerator();
    }

    #endregion
  }

}
