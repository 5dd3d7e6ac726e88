using System.Drawing;
using System.Globalization;
using System.Resources;

namespace TORMETO.Pelrinix.Client.Report.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// このクラスで使用されるキャッシュされた ResourceManager インスタンスを返す
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("TORMETO.Pelrinix.Client.Report.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// リソース参照に使用するカルチャの取得または設定
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Calc_条件
        {
            get { return (Bitmap)ResourceManager.GetObject("Calc_条件", resourceCulture); }
        }

        internal static Bitmap Calc_集計
        {
            get { return (Bitmap)ResourceManager.GetObject("Calc_集計", resourceCulture); }
        }

        internal static Icon Cursor_Stamp消
        {
            get { return (Icon)ResourceManager.GetObject("Cursor_Stamp消", resourceCulture); }
        }

        internal static Bitmap Edit_行コピー
        {
            get { return (Bitmap)ResourceManager.GetObject("Edit_行コピー", resourceCulture); }
        }

        internal static Bitmap Edit_詳細
        {
            get { return (Bitmap)ResourceManager.GetObject("Edit_詳細", resourceCulture); }
        }

        internal static Bitmap File_閉じる
        {
            get { return (Bitmap)ResourceManager.GetObject("File_閉じる", resourceCulture); }
        }

        internal static Bitmap Help_ヘルプ
        {
            get { return (Bitmap)ResourceManager.GetObject("Help_ヘルプ", resourceCulture); }
        }

        internal static Bitmap Print_印刷
        {
            get { return (Bitmap)ResourceManager.GetObject("Print_印刷", resourceCulture); }
        }

        internal static Bitmap Print_印刷プレビュー
        {
            get { return (Bitmap)ResourceManager.GetObject("Print_印刷プレビュー", resourceCulture); }
        }

        internal static Bitmap Setting_設定
        {
            get { return (Bitmap)ResourceManager.GetObject("Setting_設定", resourceCulture); }
        }

        internal static Bitmap Stamp_スタンプなし
        {
            get { return (Bitmap)ResourceManager.GetObject("Stamp_スタンプなし", resourceCulture); }
        }

        internal static Bitmap Stamp_消
        {
            get { return (Bitmap)ResourceManager.GetObject("Stamp_消", resourceCulture); }
        }

        internal static Bitmap ToolItemSyokaiKirikae
        {
            get { return (Bitmap)ResourceManager.GetObject("ToolItemSyokaiKirikae", resourceCulture); }
        }

        internal static Bitmap View_確認
        {
            get { return (Bitmap)ResourceManager.GetObject("View_確認", resourceCulture); }
        }

        internal static string MessageTableCreateCanceled
        {
            get { return ResourceManager.GetString("MessageTableCreateCanceled", resourceCulture); }
        }

        internal static string MessageTableCreateCompleted
        {
            get { return ResourceManager.GetString("MessageTableCreateCompleted", resourceCulture); }
        }
    }
}
