namespace TORMETO.UITools
{
    /// <summary>
    /// エンティティ一覧のフォーム（EntityListForm）を操作するコントローラの、エンティティの型によらない部分。一覧のフォームのコマンドから呼ばれます。
    /// </summary>
    public abstract class EntityListControllerCore
    {
        /// <summary>一覧を開く前の準備。開くのをやめるなら false。</summary>
        public abstract bool PreLoad();

        /// <summary>新規入力の入力フォームを開きます。</summary>
        public abstract void New();

        /// <summary>選択しているエンティティを入力フォームで開きます。</summary>
        public abstract void ShowDetail();

        /// <summary>選択しているエンティティを削除します。</summary>
        public abstract void Delete();

        /// <summary>一覧を取得し直します。</summary>
        public abstract void Refresh();

        /// <summary>印刷します。</summary>
        public abstract void Print();

        /// <summary>条件を指定して検索します。</summary>
        public abstract void Search();

        /// <summary>検索をやめ、表示パターンのすべてを表示します。</summary>
        public abstract void ShowAll();

        /// <summary>コードで検索して入力フォームを開きます（見つからなければそのコードで新規入力）。</summary>
        public abstract void SearchCodeRequest(string code);

        /// <summary>一覧の列（見出しの番号）で並べ替えます。</summary>
        public abstract void SortByColumn(int columnIndex);

        /// <summary>一覧のフォームを閉じてよいか（入力フォームの変更の保存を確認します）。</summary>
        public abstract bool CanClose();
    }
}
