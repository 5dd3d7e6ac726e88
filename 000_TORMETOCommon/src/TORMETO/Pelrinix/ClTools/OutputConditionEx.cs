using System;
using System.Drawing;
using System.Linq;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の出力条件（出力先の選択肢の表示、色、その他の指定）です。
    /// </summary>
    [Serializable]
    public partial class OutputConditionEx
    {
        /// <summary>色の設定の数（着色アイテム名の欄の数）</summary>
        public const int ColorCount = 16;

        /// <summary>
        /// 色の設定。添字は帳票コントローラーの ColorItemName のカンマ区切りの位置です。既定はすべて黒です。
        /// </summary>
        public Color[] ColorSetting { get; set; } = Enumerable.Repeat(Color.Black, ColorCount).ToArray();

        /// <summary>カラーで出力するなら true、モノクロなら false</summary>
        public bool ColorMode { get; set; } = true;

        /// <summary>その他の指定</summary>
        public OtherOutputCondition OtherOutputCondition { get; set; } = new OtherOutputCondition();

        /// <summary>テキストファイル出力を選べる</summary>
        public bool TextFileVisible { get; set; } = true;

        /// <summary>Excel 出力を選べる</summary>
        public bool ExcelVisible { get; set; } = true;

        /// <summary>PDF 出力を選べる</summary>
        public bool PdfVisible { get; set; } = true;

        /// <summary>プレビューを選べる</summary>
        public bool PreviewVisible { get; set; } = true;

        /// <summary>印刷を選べる</summary>
        public bool PrintVisible { get; set; } = true;

        /// <summary>印刷設定ボタンを表示する</summary>
        public bool ButtonPrintSettingsVisible { get; set; } = true;

        /// <summary>表形式を選べる</summary>
        public bool TabularEnabled { get; set; } = true;

        /// <summary>ページ数の指定ができる</summary>
        public bool PageNumEnabled { get; set; } = true;

        /// <summary>帳票に会社名を印字するなら true</summary>
        public bool CompanyNameEnabled { get; set; } = true;

        /// <summary>「出力日」を選べるなら true</summary>
        public bool OutputDateEnabled { get; set; } = true;

        /// <summary>「出力者」を選べるなら true</summary>
        public bool OutputUserEnabled { get; set; } = true;

        /// <summary>
        /// 複製を返します（色の設定とその他の指定も複製します）。
        /// </summary>
        public OutputConditionEx CloneEx()
        {
            OutputConditionEx clone = (OutputConditionEx)this.MemberwiseClone();
            clone.ColorSetting = (Color[])this.ColorSetting.Clone();
            clone.OtherOutputCondition = this.OtherOutputCondition.Clone();
            clone.CloneMethodConditions(this);
            return clone;
        }
    }
}
