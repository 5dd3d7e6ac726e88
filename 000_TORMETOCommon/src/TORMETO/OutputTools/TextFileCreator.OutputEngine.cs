/*
 * Lets TextFileCreator stand wherever a print engine (IOutputEngine) is expected. The page members
 * are inert: PageChanged drops any handler and CurrentPage is always 0. Layout, print and
 * visibility settings are plain stored properties here. The parameterless PrepareDocument forwards
 * to PrepareDocument(null, null), so there is no owner window and DocumentContext.ClientState
 * stays null.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// テキスト ファイルの作成者は、帳票の行を渡す処理から印刷の出力エンジンと同じに呼ばれます（IOutputEngine）。
    /// 見栄え・印刷の設定はテキストには使いませんが、呼び出し元が入れたものを持ちます。
    /// </summary>
    public partial class TextFileCreator : IOutputEngine
    {
        /// <summary>ページが変わったとき（テキストにはページがないので起きません）</summary>
        public event EventHandler PageChanged { add { } remove { } }

        /// <summary>見栄え情報</summary>
        public OutputDesignLayout DesignLayout { get; set; }

        /// <summary>印刷の設定</summary>
        public PdfCondition PrintSettings { get; set; }

        /// <summary>出力しない書式</summary>
        public List<string> InvisibleTypeNames { get; set; } = new List<string>();

        /// <summary>２つ目のエンティティの名前</summary>
        public List<string> SecondEntityNames { get; set; } = new List<string>();

        /// <summary>今のページ（テキストにはページがないので 0）</summary>
        public int CurrentPage { get { return 0; } }

        /// <summary>既定のシート数</summary>
        public short DefaultSheetCount { get; set; }

        /// <summary>列を自動で見せるか</summary>
        public bool AutoVisibleColumn { get; set; }

        /// <summary>PDF の描き方</summary>
        public PdfDrawProcess PdfDrawProcess { get; set; }

        /// <summary>出力の準備をします（親の画面も状態もなしで）。</summary>
        public bool PrepareDocument()
        {
            return this.PrepareDocument(null, null);
        }
    }
}
