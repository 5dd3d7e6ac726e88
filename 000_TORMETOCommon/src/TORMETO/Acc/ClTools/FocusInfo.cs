using System.Windows.Forms;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 最後にフォーカスを持っていたコントロールと、表・一覧のときの行とセルです。画面は処理の後にこれでフォーカスを戻します。
    /// </summary>
    public partial class FocusInfo
    {
        /// <summary>フォーカスを持っていたコントロール</summary>
        public Control FocusedControl { get; set; }

        /// <summary>表（TormetoTable）の中にフォーカスがあったか</summary>
        public bool IsTable { get; set; }

        /// <summary>表の行</summary>
        public int TableRow { get; set; }

        /// <summary>表のセルの名前</summary>
        public string FocusCellName { get; set; }

        /// <summary>一覧（TormetoView）の中にフォーカスがあったか</summary>
        public bool IsView { get; set; }

        /// <summary>一覧の行</summary>
        public int ViewRow { get; set; }

        /// <summary>タブページの上のコントロールか</summary>
        public bool IsContainedTabPage { get; set; }

        /// <summary>コントロールがあったタブページの Tag</summary>
        public object ContainedTabPageTag { get; set; }
    }
}
