/*
 * Holds one node of a tree that is shown as table rows: its cell values, a child collection, its
 * parent, its depth and whether its children are shown. Depth follows the parent: setting
 * ParentData or ViewLevel sets Level, and Level pushes parent-plus-one down to every descendant.
 * Changing IsOpen on a node that has children first asks SpreadStateChanging, which may cancel,
 * and then reports SpreadStateChanged and DataCountChanged. Events raised by the child collection
 * are re-raised through the On... methods. The GetDataCore and GetOpenedDataIndexCore methods map
 * between visible row numbers and nodes in one of two orders, walking only into open nodes.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TreeTable {
  /// <summary>
  /// 「ツリーテーブルパーツ」に必要となる、ツリー構造の
  /// データ構造を定義するクラスです。
  /// この項目にツリーコントロールの構造を保持させることにより、
  /// ツリーテーブルパーツは自由にツリー構造を組むことが可能となります。
  /// </summary>
  public class AccTreeData {

    #region メンバ

    private string m_CustomRowName = string.Empty;

    private AccCellDataCollection m_CellDatas = new AccCellDataCollection();

    /// <summary>
    /// Child nodes. The collection is created in the constructor with this node as its owner, so it
    /// is never null.
    /// </summary>
    private AccTreeDataCollection m_TreeItems;

    private AccTreeData m_ParentData;

    private bool m_IsOpen;

    /// <summary>
    /// Depth in the tree: ViewLevel for a root, or the parent's Level + 1 otherwise.
    /// </summary>
    private int m_Level;

    private TormetoRow m_Row;

    private bool m_TreeCellCustomBorderStyle;

    private BorderStyle m_TreeCellBorderStyle;

    /// <summary>
    /// By default the tree cell border is drawn on all four sides.
    /// </summary>
    private CellBorderSide m_TreeCellBorderSide = CellBorderSide.Left
      | CellBorderSide.Right
      | CellBorderSide.Top
      | CellBorderSide.Bottom;

    #endregion

    #region イベント定義

    /// <summary>
    /// このデータが保持する値に変更があったときに発生するイベントです。
    /// </summary>
    internal event CountChangedEventHandler DataCountChanged;

    #endregion

    #region プロパティ定義

    /// <summary>
    /// パーツが保持するセルの名称です。
    /// </summary>
    public string CustomRowName {
      get {
        return this.m_CustomRowName;
      }
      set {
        this.m_CustomRowName = value;
      }
    }

    /// <summary>
    /// パーツが保持するセルの値です。
    /// </summary>
    public AccCellDataCollection CellDatas { get { return this.m_CellDatas; } }

    /// <summary>
    /// このアイテムが保持するサブデータのコレクションです。
    /// </summary>
    public AccTreeDataCollection TreeItems { get { return this.m_TreeItems; } }

    /// <summary>
    /// このアイテムが属している親のアイテムです。
    /// </summary>
    public AccTreeData ParentData {
      get {
        return this.m_ParentData;
      }
      // Setting the parent recomputes Level at once. Under a parent at Level 2 this node becomes 3
      // and its children 4; clearing the parent falls back to ViewLevel.
      internal set {
        this.m_ParentData = value;

        if (this.m_ParentData != null) {
          this.Level = this.m_ParentData.Level + 1;
        } else {
          this.Level = this.m_ViewLevel;
        }
      }
    }

    /// <summary>
    /// Base indent for a root node; it affects Level only while ParentData is null.
    /// </summary>
    private int m_ViewLevel;

    /// <summary>
    /// ルートに並べたアイテムの表示の階層（字下げ）です。ルートのアイテムは Level がこの値になります。
    /// </summary>
    public int ViewLevel {
      get {
        return this.m_ViewLevel;
      }
      // For a node with a parent the value is stored but Level is left alone; it takes effect if
      // the parent is later cleared.
      set {
        this.m_ViewLevel = value;
        if (this.m_ParentData == null) {
          this.Level = value;
        }
      }
    }

    /// <summary>
    /// このアイテムが子要素を表示しているかを取得または設定します。
    /// </summary>
    public bool IsOpen {
      get {
        return this.m_IsOpen;
      }
      set {
        if (this.m_IsOpen != value) {

          // A node without children changes its flag silently, with no Changing, Changed or
          // DataCountChanged event, since there are no rows to show or hide.
          if (this.TreeItems.Count == 0) {
            this.m_IsOpen = value;
            return;
          }

          // CancelSpreadStateChangingがサブスクライブされていたら実行
          if (this.SpreadStateChanging != null) {
            var args = new CancelChangeSpreadStateArgs();
            args.ChangeType = value ? ChangeSpreadStateType.Open : ChangeSpreadStateType.Close;
            args.TreeData = this;

            this.SpreadStateChanging(args);

            // A handler that sets Cancel leaves IsOpen as it was and suppresses the events that
            // follow.
            if (args.Cancel) { return; }
          }

          // The flag is updated only after the cancellable notification and before the Changed
          // ones, so Changed handlers see the new state.
          this.m_IsOpen = value;

          // ChangeSpreadStateArgsがサブスクライブされていたら実行
          if (this.SpreadStateChanged != null) {
            var args = new ChangeSpreadStateArgs();
            args.ChangeType = this.m_IsOpen ? ChangeSpreadStateType.Open : ChangeSpreadStateType.Close;
            args.TreeData = this;

            this.SpreadStateChanged(args);
          }

          // Opening or closing changes how many rows are visible, so this node is reported as the
          // parent whose count changed.
          if (this.DataCountChanged != null) {
            var args = new CountChangedEventArgs();
            args.CountChangedParent = this;

            this.DataCountChanged(args);
          }
        }
      }
    }

    /// <summary>
    /// このアイテムがツリービューの何階層目に位置しているかを識別します。
    /// </summary>
    public int Level {
      get {
        return this.m_Level;
      }
      // Assigning Level recurses through every descendant, because each child's setter also
      // updates its own children.
      internal set {
        this.m_Level = value;

        foreach (var item in this.TreeItems) {
          item.Level = this.m_Level + 1;
        }
      }
    }

    /// <summary>
    /// 「ツリーテーブルパーツ」が、
    /// このセルを表示させる時に使用する行スタイルを取得または設定します。
    /// </summary>
    public TormetoRow RowStyle {
      get {
        return this.m_Row;
      }
      set {
        this.m_Row = value;
      }
    }

    /// <summary>
    /// このセルオブジェクトの枠線をカスタマイズするかを取得または設定します 
    /// true:カスタマイズする false:カスタマイズしない
    /// </summary>
    public bool TreeCellBorderStyleCustom {
      get {
        return this.m_TreeCellCustomBorderStyle;
      }
      set {
        this.m_TreeCellCustomBorderStyle = value;
      }
    }

    /// <summary>
    /// ツリーセルの枠線を設定します。 
    /// </summary>
    public BorderStyle TreeCellBorderStyle {
      get {
        return this.m_TreeCellBorderStyle;
      }
      set {
        this.m_TreeCellBorderStyle = value;
      }
    }

    /// <summary>
    /// ツリーセルの枠線の付加する設定を取得・設定します。
    /// </summary>
    public CellBorderSide TreeCellBorderSide {
      get {
        return this.m_TreeCellBorderSide;
      }
      set {
        this.m_TreeCellBorderSide = value;
      }
    }

    /// <summary>
    /// このデータにアプリケーション側から情報を保持させるためのオブジェクトです
    /// </summary>
    public Object Tag { get; set; }

    #endregion

    /// <summary>
    /// 「ツリーテーブルパーツ」のツリー構造を定義するクラスのコンストラクタです。
    /// </summary>
    public AccTreeData() {
      // The child collection's DataCountChanged, SpreadStateChanged and SpreadStateChanging are
      // re-raised by this node, so handlers on this node receive whatever the collection raises.
      this.m_TreeItems = new AccTreeDataCollection(this);
      this.m_TreeItems.DataCountChanged += new CountChangedEventHandler(this.OnDataCountChanged);
      this.m_TreeItems.SpreadStateChanged += new DelegateSpreadStateChanged(this.OnSpreadStateChanged);
      this.m_TreeItems.SpreadStateChanging += new DelegateSpreadStateChanging(this.OnSpreadStateChanging);
    }

    #region イベント発生メソッド定義

    /// <summary>
    /// DataCountChangedを発生させます。
    /// </summary>
    internal virtual void OnDataCountChanged(CountChangedEventArgs e) {
      if (this.DataCountChanged != null) {
        this.DataCountChanged(e);
      }
    }

    internal virtual void OnSpreadStateChanged(ChangeSpreadStateArgs e) {
      if (this.SpreadStateChanged != null) {
        this.SpreadStateChanged(e);
      }
    }

    internal virtual void OnSpreadStateChanging(CancelChangeSpreadStateArgs e) {
      if (this.SpreadStateChanging != null) {
        this.SpreadStateChanging(e);
      }
    }

    #endregion

    #region プロテクテッドメソッド

    /// <summary>
    /// このデータのインデックス番号から、指定したインデックス番号に
    /// 位置するデータを取得します。
    /// </summary>
    /// <param name="targetRowIndex">対象の行のインデックス番号</param>
    /// <param name="type">検索方向</param>
    /// <returns>存在すればデータ構造を返します。存在しなければnullを返します。</returns>
    protected AccTreeData GetDataCore(int targetRowIndex, FlowDirectionType type) {
      // Rows are numbered from 0 across this node's children, plus the children of open nodes,
      // with this node itself excluded. With children A (open, holding A1 and A2) and B, Upper
      // gives A=0, A1=1, A2=2, B=3, and the other direction gives A1=0, A2=1, A=2, B=3. An index
      // past the last visible row returns null.
      AccTreeData retData;

      if (type == FlowDirectionType.Upper) {
        int useRow;
        retData = this.GetDataCoreUpperDirection(targetRowIndex, 0, out useRow);
      } else {
        int useRow;
        retData = this.GetDataCoreDownerDirection(targetRowIndex, 0, out useRow);
      }

      return retData;
    }

    /// <summary>
    /// Pre-order walk. innerSearchedCount reports how many visible rows this subtree used, so the
    /// caller can skip past it.
    /// </summary>
    private AccTreeData GetDataCoreUpperDirection(int targetRowIndex, int startRowIndex, out int innerSearchedCount) {
      AccTreeData targetData = null;

      int index = startRowIndex;

      this.TreeItems.Find((AccTreeData treeData) => {
        // index is incremented first, so the item's own row is index - 1 and its open children are
        // numbered starting at index.
        index++;
        if (index - 1 == targetRowIndex) {
          targetData = treeData;
        } else if (treeData.IsOpen) {
          int useRow;
          targetData = treeData.GetDataCoreUpperDirection(targetRowIndex, index, out useRow);
          index += useRow;
        }

        // Returning true once a node is found ends the Find.
        return targetData != null;
      });

      innerSearchedCount = index - startRowIndex;

      return targetData;
    }

    /// <summary>
    /// Post-order walk: an open item's visible children are numbered first, and the item itself
    /// follows them.
    /// </summary>
    private AccTreeData GetDataCoreDownerDirection(int targetRowIndex, int startRowIndex, out int innerSearchedCount) {
      AccTreeData targetData = null;

      int index = startRowIndex;

      this.TreeItems.Find((AccTreeData treeData) => {
        if (treeData.IsOpen) {
          int useRow;
          targetData = treeData.GetDataCoreDownerDirection(targetRowIndex, index, out useRow);
          index += useRow;
        }

        // 開閉状態に関すなく、アイテム分は値を格納
        if (targetData == null) {
          if (index == targetRowIndex) {
            targetData = treeData;
          }

          index++;
        }

        return targetData != null;
      });

      innerSearchedCount = index - startRowIndex;

      return targetData;
    }

    /// <summary>
    /// このデータのオブジェクトから、指定したオブジェクトの
    /// 表示されているデータの行位置の番号を取得します。
    /// </summary>
    /// <param name="targetData">対象のデータ</param>
    /// <param name="type">検索方向</param>
    /// <returns>行位置のインデックス番号</returns>
    protected int GetOpenedDataIndexCore(AccTreeData targetData, FlowDirectionType type) {
      // Inverse of GetDataCore: returns the row the target occupies under the same numbering, or
      // -1 if it is not visible, for example when an ancestor is closed.
      int useRow = 0;

      if (type == FlowDirectionType.Upper) {
        return this.GetOpenedDataIndexUpper(targetData, 0, out useRow);
      }

      return this.GetOpenedDataIndexDowner(targetData, 0, out useRow);
    }

    /// <summary>
    /// Counts rows in pre-order, like GetDataCoreUpperDirection; a match inside an open child's
    /// branch is returned as found there.
    /// </summary>
    private int GetOpenedDataIndexUpper(AccTreeData targetData, int startRowIndex, out int innerSearchedCount) {
      int retIndex = -1;

      int index = startRowIndex;

      int useRow;
      foreach (var treeData in this.TreeItems) {
        index += 1;

        if (treeData == targetData) {
          retIndex = index - 1;
          break;
        } else if (treeData.IsOpen) {
          retIndex = treeData.GetOpenedDataIndexUpper(targetData, index, out useRow);
          if (retIndex != -1) {
            innerSearchedCount = index - startRowIndex;
            break;
          } else {
            index += useRow;
          }
        }
      }
      innerSearchedCount = index - startRowIndex;

      return retIndex;
    }

    /// <summary>
    /// countIndex tracks the next free row, and the index variable receives how many rows an open
    /// child's branch took.
    /// </summary>
    private int GetOpenedDataIndexDowner(AccTreeData targetData, int startRowIndex, out int innerSearchedCount) {
      int countIndex = startRowIndex;

      int retIndex = -1;

      int index = 0;
      foreach (var treeData in this.TreeItems) {
        if (treeData.IsOpen) {
          retIndex = treeData.GetOpenedDataIndexDowner(targetData, countIndex, out index);

          if (retIndex != -1) {
            break;
          } else {
            countIndex += index;
          }
        }

        // The item's own row comes after its branch, so a match yields countIndex - 1. For A after
        // A1 and A2, countIndex reaches 3 and A gets 2.
        countIndex++;

        if (treeData == targetData) {
          retIndex = countIndex - 1;
          break;
        }
      }
      innerSearchedCount = countIndex - startRowIndex;

      return retIndex;
    }

    #endregion

    #region internalメソッド定義

    /// <summary>
    /// このデータのすべての状態を、ツリーを展開した状態にします。
    /// </summary>
    internal virtual void AllOpen() {
      // Children are opened before the node itself. Each IsOpen assignment may raise events and
      // may be cancelled by a SpreadStateChanging handler.
      foreach (var treeData in this.TreeItems) {
        treeData.AllOpen();
      }

      this.IsOpen = true;
    }

    /// <summary>
    /// このデータのすべての状態を、ツリーを閉じた状態にします。
    /// </summary>
    internal virtual void AllClose() {
      // Uses the same order as AllOpen; leaves only change their flag and raise no events.
      foreach (var treeData in this.TreeItems) {
        treeData.AllClose();
      }

      this.IsOpen = false;
    }

    /// <summary>
    /// Plain delegate fields rather than events. Null means no handler, and IsOpen and the On...
    /// methods check for that before calling.
    /// </summary>
    internal DelegateSpreadStateChanged SpreadStateChanged;

    internal DelegateSpreadStateChanging SpreadStateChanging;

    #endregion
  }
}
