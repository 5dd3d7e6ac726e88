namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// メニューの 1 項目（処理）を表します。
    /// </summary>
    public interface IMenuNode
    {
        /// <summary>項目名（排他の単位）</summary>
        string Name { get; }

        /// <summary>プログラム ID</summary>
        string ProgramId { get; }

        /// <summary>表示名</summary>
        string Caption { get; }

        /// <summary>メインフォームを含むアセンブリ名</summary>
        string AssemblyName { get; }

        /// <summary>メインフォームの型名</summary>
        string MainFormType { get; }
    }
}
