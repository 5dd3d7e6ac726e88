namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログのプロジェクトの項目です。項目名はシステム情報の名称です。
    /// </summary>
    public class ProjectDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        /// <param name="caption">項目名（システム情報のプロジェクト名称）</param>
        public ProjectDigitsItem(int index, string caption)
            : base(index, caption, InputMaxValue, true)
        {
        }
    }
}
