/*
 * Describes one column of the data-area selection list: its heading, its width, a delegate that
 * extracts the cell text, and whether the column also appears in the company list.
 */
using System;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// データ領域選択画面の一覧の列（見出し・幅・データ領域から表示する文字を取る関数）。
    /// </summary>
    public class BEDataAreaSelectListItem
    {
        private readonly Func<BECommonDataArea, string> m_GetText;

        /// <param name="text">見出し</param>
        /// <param name="width">幅</param>
        /// <param name="getText">データ領域から表示する文字を取る</param>
        /// <param name="isCompanyItem">会社の列（会社の一覧にも出す）</param>
        public BEDataAreaSelectListItem(string text, int width, Func<BECommonDataArea, string> getText, bool isCompanyItem = false)
        {
            this.Text = text;
            this.Width = width;
            this.m_GetText = getText;
            this.IsCompanyItem = isCompanyItem;
        }

        /// <summary>見出し</summary>
        public string Text { get; private set; }

        /// <summary>幅</summary>
        public int Width { get; private set; }

        /// <summary>会社の列（会社の一覧にも出す）</summary>
        public bool IsCompanyItem { get; private set; }

        /// <summary>データ領域の表示する文字</summary>
        public string GetText(BECommonDataArea dataArea)
        {
            // A null from the delegate becomes an empty string, so cells never receive null; the
            // delegate itself must not be null.
            return this.m_GetText(dataArea) ?? string.Empty;
        }
    }
}
