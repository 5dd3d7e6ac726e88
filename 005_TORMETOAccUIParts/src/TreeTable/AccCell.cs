using System.Drawing;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TreeTable {
  /// <summary>
  /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスです。
  /// </summary>
  public class AccCell : TormetoCell {
    /// <summary>
    /// Set only by the constructors; there is no setter, so the type is fixed for the cell's
    /// lifetime.
    /// </summary>
    private AccCellType m_AccCellType;

    /// <summary>
    /// このセルが表示可能なセルタイプです。
    /// </summary>
    public AccCellType AccCellType {
      get { return this.m_AccCellType; }
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスのコンストラクタです。
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="type">セルタイプ</param>
    public AccCell(string name, AccCellType type)
      : base(name, CellType.Label) {
      // The base cell is always created as a Label here; AccCellType is kept separately and the
      // base class never sees it.
      this.m_AccCellType = type;
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスのコンストラクタです。
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="type">セルタイプ</param>
    /// <param name="baseType">基底クラス</param>
    public AccCell(string name, AccCellType type, CellType baseType)
      : base(name, baseType) {
      this.m_AccCellType = type;
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスのコンストラクタです。
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="type">セルタイプ</param>
    /// <param name="textPoint">テキストエリアの原点</param>
    public AccCell(string name, AccCellType type, PointF textPoint)
      : base(name, CellType.Label, textPoint) {
      this.m_AccCellType = type;
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスのコンストラクタです。
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="type">セルタイプ</param>
    /// <param name="baseType">基底クラス</param>
    /// <param name="textPoint">テキストエリアの原点</param>
    public AccCell(string name, AccCellType type, CellType baseType, PointF textPoint)
      : base(name, baseType, textPoint) {
      this.m_AccCellType = type;
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスのコンストラクタです。
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="type">セルタイプ</param>
    /// <param name="xPoint">テキストエリアのX座標</param>
    /// <param name="yPoint">テキストエリアのY座標</param>
    public AccCell(string name, AccCellType type, float xPoint, float yPoint)
      : base(name, CellType.Label, xPoint, yPoint) {
      this.m_AccCellType = type;
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」で使用できるセルを表すクラスのコンストラクタです。
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="type">セルタイプ</param>
    /// <param name="baseType">基底クラス</param>
    /// <param name="xPoint">テキストエリアのX座標</param>
    /// <param name="yPoint">テキストエリアのY座標</param>
    public AccCell(string name, AccCellType type, CellType baseType, float xPoint, float yPoint)
      : base(name, baseType, xPoint, yPoint) {
      this.m_AccCellType = type;
    }
  }

  /// <summary>
  /// 「ツリーテーブルパーツ」のセルの値を管理する構造を定義するクラスです。
  /// </summary>
  public class AccCellData {

    /// <summary>
    /// Empty rather than null, so name lookups on a default instance compare against an empty
    /// string.
    /// </summary>
    private string m_CellName = string.Empty;

    private object m_Value = null;

    /// <summary>
    /// パーツが保持するセルの名称です。
    /// </summary>
    public string CellName {
      get {
        return this.m_CellName;
      }
      set {
        this.m_CellName = value;
      }
    }

    /// <summary>
    /// セルの値です。
    /// </summary>
    public object Value {
      get {
        return this.m_Value;
      }
      set {
        this.m_Value = value;
      }
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」のセルの値を管理する構造を定義するクラスのコンストラクタです。
    /// </summary>
    public AccCellData() {

    }

    /// <summary>
    /// 「ツリーテーブルパーツ」のセルの値を管理する構造を定義するクラスのコンストラクタです。
    /// </summary>
    /// <param name="cellName">セルの名称</param>
    public AccCellData(string cellName) {
      this.m_CellName = cellName;
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」のセルの値を管理する構造を定義するクラスのコンストラクタです。
    /// </summary>
    /// <param name="cellName">セルの名称</param>
    /// <param name="value">セルの値</param>
    public AccCellData(string cellName, object value) {
      this.m_CellName = cellName;
      this.m_Value = value;
    }
  }

  /// <summary>
  /// 「ツリーインデックス」のセルの値に関する構造を保持する<br />
  /// コレクションクラスです。
  /// </summary>
  public class AccCellDataCollection : System.Collections.Generic.IList<AccCellData> {
    private System.Collections.Generic.List<AccCellData> m_List = new System.Collections.Generic.List<AccCellData>();

    /// <summary>
    /// 指定したクラス名に一致するクラスを取得します。
    /// </summary>
    /// <param name="cellName">クラス名</param>
    /// <returns>クラスを返します。一致するクラスが無い場合はnullを返します。</returns>
    public AccCellData this[string cellName] { get { return this.m_List.Find((AccCellData data) => { return data.CellName == cellName; }); } }

    /// <summary>
    /// 指定したコレクションの要素をこのリストの末尾に追加します。
    ///</summary>
    /// <param name="collection">cellNameとcellValueプロパティに値が定義されているクラスのコレクション</param>
    public void AddRange(AccCellDataCollection collection) {
      // Takes the entries by reference, so both collections share the same AccCellData objects
      // afterwards.
      this.m_List.AddRange(collection);
    }

    #region IList<AccCellData> メンバ

    /// <summary>
    /// List内で検索し、最初に出現する位置のインデックスを返します。
    /// </summary>
    /// <param name="item">位置を検索したいAccCellDataクラス</param>
    /// <returns>位置を返します。見つからない場合は、-1を返します。</returns>
    public int IndexOf(AccCellData item) {
      return this.m_List.IndexOf(item);
    }

    /// <summary>
    /// 指定したクラスを、指定した位置に挿入します。
    /// </summary>
    /// <param name="index">挿入位置</param>
    /// <param name="item">挿入したいクラス</param>
    public void Insert(int index, AccCellData item) {
      this.m_List.Insert(index, item);
    }

    /// <summary>
    /// 指定した位置から要素を削除します。
    /// </summary>
    /// <param name="index">削除したい位置</param>
    public void RemoveAt(int index) {
      this.m_List.RemoveAt(index);
    }

    /// <summary>
    /// 指定した位置のクラスを取得または設定します。
    /// </summary>
    /// <param name="index">位置</param>
    /// <returns>クラスを返します。</returns>
    public AccCellData this[int index] {
      get {
        return this.m_List[index];
      }
      set {
        this.m_List[index] = value;
      }
    }

    #endregion

    #region ICollection<AccCellData> メンバ

    /// <summary>
    /// クラスを追加します。
    /// </summary>
    /// <param name="item">追加したいクラス</param>
    public void Add(AccCellData item) {
      this.m_List.Add(item);
    }

    /// <summary>
    /// リストからすべての要素を削除します。
    /// </summary>
    public void Clear() {
      this.m_List.Clear();
    }

    /// <summary>
    /// 指定したクラスがリスト内に出現するかどうかを判断します。
    /// </summary>
    /// <param name="item">検索対象のクラス</param>
    /// <returns>リスト内に含まれているかどうか</returns>
    public bool Contains(AccCellData item) {
      return this.m_List.Contains(item);
    }

    /// <summary>
    /// リストの要素を、指定した配列にコピーします。 
    /// </summary>
    /// <param name="array">リストからコピーした要素の格納先である、1次元の Array</param>
    /// <param name="arrayIndex">
    /// コピーの開始位置となる、配列内の 0 から始まるインデックス
    /// 指定したリストの要素数と、コピー先である arrayIndex から配列の末尾までの要素数が等しい場合は、指定したコレクションを配列へコピーできます。
    /// コピー元リストの要素数が、コピー先である arrayIndex から配列の末尾までの要素数を超える場合は、コピーに失敗し、例外が発生します。 
    /// </param>
    public void CopyTo(AccCellData[] array, int arrayIndex) {
      this.m_List.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// コレクションに格納されている要素の数を取得します。
    /// </summary>
    public int Count { get { return this.m_List.Count; } }

    /// <summary>
    /// コレクションが書き込み禁止かどうかを示す値、常にfalseを返します。
    /// </summary>
    public bool IsReadOnly { get { return false; } }

    /// <summary>
    /// 指定したオブジェクトをリストから削除します。
    /// 成功した場合は true。そうでない場合は false。
    /// 指定したオブジェクトが、元のリスト内に見つからなかった場合も false
    /// </summary>
    /// <param name="item">削除したいクラス</param>
    /// <returns>削除できたかどうか</returns>
    public bool Remove(AccCellData item) {
      return this.m_List.Remove(item);
    }
    #endregion

    #region IEnumerable<AccCellData> メンバ

    public System.Collections.Generic.IEnumerator<AccCellData> GetEnumerator() {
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
