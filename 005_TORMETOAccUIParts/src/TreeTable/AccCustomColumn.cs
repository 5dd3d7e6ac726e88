using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TreeTable {
  /// <summary>
  /// 「ツリーテーブルパーツ」の行指定色情報を定義するクラスです。
  /// 行の指定セルの色設定を行うためのクラスです。
  /// </summary>
  public class AccCustomColumn {

    private string m_Name = string.Empty;

    /// <summary>
    /// The cell collection is created with a null owner.
    /// </summary>
    private TormetoCellCollection m_Cells = new TormetoCellCollection(null);

    private TormetoColumnStyle m_Style = null;

    private TormetoColumnStyle m_AltStyle = null;

    /// <summary>
    /// Stays null until set; readers must handle the null case.
    /// </summary>
    private PointF[] m_InnerLine = null;

    /// <summary>
    /// この行指定色情報が定義する指定セルの色設定の名称です。
    /// </summary>
    public string Name { get { return this.m_Name; } }

    /// <summary>
    /// この行指定色情報が定義する色設定に使用する、
    /// 対象のセルのコレクションです。
    /// 行には、複数のセルを設定することが可能です。
    /// </summary>
    public TormetoCellCollection Cells { get { return this.m_Cells; } }

    /// <summary>
    /// このセル指定色情報が定義するセルとセルの間の区切り線の色です。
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
    /// このセル指定色情報が定義する交互作用行色行指定色情報の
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
    /// セルとセルの間の区切り線の描画を取得・設定します。
    /// </summary>
    public PointF[] InnerLine {
      get { return this.m_InnerLine; }
      set { this.m_InnerLine = value; }
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」の行指定色情報を定義するクラスです。
    /// </summary>
    /// <param name="name">名称</param>
    public AccCustomColumn(string name) {
      this.m_Name = name;
    }
  }

  /// <summary>
  /// AccCustomColumnクラスのコレクションクラスです。
  /// </summary>
  public class AccCustomColumnCollection : System.Collections.Generic.IList<AccCustomColumn> {

    private System.Collections.Generic.List<AccCustomColumn> m_List = new System.Collections.Generic.List<AccCustomColumn>();

    /// <summary>
    /// 指定したセル色情報名称と同じセル色情報を取得します。
    /// </summary>
    public AccCustomColumn this[string name] { get { return this.m_List.Find((AccCustomColumn column) => { return column.Name == name; }); } }

    #region IList<AccCustomColumn> メンバ

    /// <summary>
    /// 指定したデータが上記のリストのどこにあるかを検索します。
    /// </summary>
    /// <param name="item">検索する対象のセル色情報クラスへの参照</param>
    /// <returns>見つかった場合は、リスト内の位置。それ以外の場合は –1。</returns>
    public int IndexOf(AccCustomColumn item) {
      return this.m_List.IndexOf(item);
    }

    /// <summary>
    /// 指定した位置に、項目をリストに挿入します。
    /// </summary>
    /// <param name="index">挿入する位置を指定します。</param>
    /// <param name="item">挿入する対象のセル色情報クラスへの参照</param>
    public void Insert(int index, AccCustomColumn item) {
      // Insert, Add and the index setter reject null so that name lookups can read column.Name
      // without a null check.
      if (item == null) {
        throw new TormetoArgumentException("nullを追加することはできません。");
      }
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
    public AccCustomColumn this[int index] {
      get {
        return this.m_List[index];
      }
      set {
        if (value == null) {
          throw new TormetoArgumentException("nullを入れることはできません。");
        }
        this.m_List[index] = value;
      }
    }

    #endregion

    #region ICollection<AccCustomColumn> メンバ

    /// <summary>
    /// リストの末尾に項目を追加します。 
    /// </summary>
    /// <param name="item">リストの末尾に追加する要素。 nullを指定することはできません。</param>
    public void Add(AccCustomColumn item) {
      if (item == null) {
        throw new TormetoArgumentException("nullを追加することはできません。");
      }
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
    public bool Contains(AccCustomColumn item) {
      return this.m_List.Contains(item);
    }

    /// <summary>
    /// リストの要素を、指定した配列にコピーします。 
    /// </summary>
    /// <param name="array">リストからコピーした要素の格納先である、1次元の Array。</param>
    /// <param name="arrayIndex">コピーの開始位置となる、配列内の 0 から始まるインデックス。指定したリストの要素数と、コピー先である arrayIndex から配列の末尾までの要素数が等しい場合は、指定したコレクションを配列へコピーできます。コピー元リストの要素数が、コピー先である arrayIndex から配列の末尾までの要素数を超える場合は、コピーに失敗し、例外が発生します。</param>
    public void CopyTo(AccCustomColumn[] array, int arrayIndex) {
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
    public bool Remove(AccCustomColumn item) {
      return this.m_List.Remove(item);
    }

    #endregion

    #region IEnumerable<AccCustomColumn> メンバ

    public System.Collections.Generic.IEnumerator<AccCustomColumn> GetEnumerator() {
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
