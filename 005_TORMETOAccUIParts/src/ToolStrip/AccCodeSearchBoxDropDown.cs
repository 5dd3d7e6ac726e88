/*
 * Shows code search results as a pop-up menu under a search box and reports which entry was
 * picked. ShowSearchResults turns each CodeSearchBoxDropDownItem into a menu item and replaces the
 * entries of a single ToolStripDropDownMenu that is created on first use. It then shows that menu
 * just below SearchBox and disables the box. Clicking an entry whose Tag is a BusinessEntityBase
 * raises ClickItem with that entity. Closing the menu re-enables the box, focuses it and puts the
 * caret at the end, so SearchBox must be non-null whenever ShowSearchResults runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.ToolStrip
{
    /// <summary>
    /// 「検索ボックスパーツ」から使用されるドロップダウンクラスです。<br />
    /// ToolStripDropDownを継承します。<br />
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripDropDown))]
    public partial class AccCodeSearchBoxDropDown : ToolStripDropDown
    {
        #region イベント定義

        /// <summary>
        /// コードダイレクト入力のドロップダウンアイテムがクリックされたときに発生するイベントです。
        /// </summary>
        [Description("コードダイレクト入力のドロップダウンアイテムがクリックされたときに発生するイベントです。")]
        public event EventHandler<ClickCodeSearchItemEventArgs> ClickItem;

        #endregion

        #region メンバ

        /// <summary>
        /// The menu that actually appears. It is built on the first ShowSearchResults call and
        /// reused afterwards, so the Closed handler is attached only once.
        /// </summary>
        private ToolStripDropDownMenu m_DropDown;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// このドロップダウンから検索の制御を行うオブジェクト、検索ボックスです。<br />
        /// このドロップダウンの値を表示する役割を持ちます。<br />
        /// <br />
        /// Remarks:<br />
        /// 入力フォーカスの制御や、編集モードの設定を行います。<br />
        /// 検索ボックスの入力エリアのスクリーン位置から<br />
        /// 一番近い位置にドロップダウンを表示させます。<br />
        /// </summary>
        public TormetoSearchBox SearchBox { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 「検索ボックスドロップダウン」クラスのコンストラクタです。
        /// </summary>
        public AccCodeSearchBoxDropDown()
        {
            // A fresh search box is created here so that SearchBox is not null right after
            // construction.
            this.SearchBox = new TormetoSearchBox();
        }

        /// <summary>
        /// 「検索ボックスドロップダウン」クラスのコンストラクタです。
        /// </summary>
        /// <param name="searchBox">検索ボックス、このオブジェクトの値の制御と表示を行います。</param>
        public AccCodeSearchBoxDropDown(TormetoSearchBox searchBox)
        {
            this.SearchBox = searchBox;
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 検索結果を表示します。<br />
        /// この検索ボックスドロップダウンが所有する検索ボックスのスクリーン位置を基に、<br />
        /// 表示位置を決定します。<br />
        /// </summary>
        /// <param name="itemList"></param>
        public void ShowSearchResults(List<CodeSearchBoxDropDownItem> itemList)
        {
            // The new items are built before the old ones are dropped, and each one uses this
            // dropdown's Font size.
            ToolStripItem[] items = ConvertToToolStripItemArray(itemList);

            // Created only once; system rendering with no check or image margins leaves a plain
            // text list.
            if (m_DropDown == null)
            {
                m_DropDown = new ToolStripDropDownMenu();
                m_DropDown.RenderMode = ToolStripRenderMode.System;
                m_DropDown.ShowCheckMargin = false;
                m_DropDown.ShowImageMargin = false;
                m_DropDown.Closed += new ToolStripDropDownClosedEventHandler(DropDownMenu_Closed);
            }
            // The old items are copied to an array first because Clear empties the collection
            // being walked. Each item is then disposed together with the Font it was given in
            // ConvertToToolStripItemArray.
            ToolStripItem[] oldItems = new ToolStripItem[m_DropDown.Items.Count];
            m_DropDown.Items.CopyTo(oldItems, 0);
            m_DropDown.Items.Clear();
            foreach (ToolStripItem oldItem in oldItems)
            {
                Font oldFont = oldItem.Font;
                oldItem.Dispose();
                oldFont.Dispose();
            }
            m_DropDown.Items.AddRange(items);

            // The menu opens at the search box's left edge, one box height down, so it sits right
            // under the input area; for a box 21 pixels high it starts at (0, 21) in the box's
            // coordinates.
            m_DropDown.Show(this.SearchBox, new Point(0, SearchBox.Height));

            // The box stays disabled while the menu is open, and DropDownMenu_Closed re-enables
            // it.
            this.SearchBox.Enabled = false;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 検索結果の項目リストをToolStripItemオブジェクトの配列に変換します。
        /// </summary>
        /// <param name="itemList">項目リスト</param>
        /// <returns></returns>
        private ToolStripItem[] ConvertToToolStripItemArray(List<CodeSearchBoxDropDownItem> itemList)
        {
            // Each list entry becomes one menu item carrying its Text and Tag. An empty list gives
            // an empty array and so an empty menu, while a null list throws at ForEach.
            List<ToolStripMenuItem> menuItemList = new List<ToolStripMenuItem>();

            itemList.ForEach(item =>
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = item.Text;
                menuItem.Tag = item.Tag;
                // Each item gets its own Font object so that it can be disposed along with the
                // item when the results are replaced.
                menuItem.Font = new System.Drawing.Font("MS Gothic", this.Font.Size);
                menuItem.Click += new EventHandler(DropDownItem_Click);
                menuItemList.Add(menuItem);
            });

            return menuItemList.ToArray();
        }

        #endregion

        #region ToolStrip.ドロップダウンイベント

        /// <summary>
        /// ドロップダウンのアイテムがクリックされたときのイベントです。
        /// </summary>
        /// <param name="sender">発生元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void DropDownItem_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing happens. Items whose Tag is not a BusinessEntityBase,
            // including a null Tag, are ignored, so a raised event always carries an entity.
            if (ClickItem != null)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                BusinessEntityBase entity = menuItem.Tag as BusinessEntityBase;
                if (entity == null)
                {
                    return;
                }
                ClickCodeSearchItemEventArgs args = new ClickCodeSearchItemEventArgs();
                args.TragetEntity = entity;
                ClickItem(this, args);
            }
        }

        /// <summary>
        /// ドロップダウンが閉じたときのイベントです。
        /// </summary>
        /// <param name="sender">発生元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void DropDownMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Undoes the disabling done in ShowSearchResults and puts the caret after the last
            // character, so typing continues the current text.
            SearchBox.Enabled = true;
            SearchBox.Focus();
            SearchBox.SelectionStart = SearchBox.Text.Length;
        }

        #endregion

        
    }

    /// <summary>
    /// コードダイレクト入力のドロップダウンに表示させるための<br />
    /// 独自の構造を保持するクラスです。<br />
    /// </summary>
    public class CodeSearchBoxDropDownItem
    {
        #region プロパティ定義

        /// <summary>
        /// ドロップダウンのアイテムとして表示する文字列です。
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// TreeDataクラスのTagプロパティに<br />
        /// 格納されていたオブジェクトが入ります。
        /// </summary>
        public object Tag { get; set; }
        #endregion
    }

    /// <summary>
    /// 「検索ボックスドロップダウン」の「アイテムクリック」イベントを実装するクラスです。
    /// </summary>
    public class ClickCodeSearchItemEventArgs : EventArgs
    {
        #region プロパティ定義

        /// <summary>
        /// ドロップダウンのアイテムがクリックされたとき、<br />
        /// 親オブジェクトのTagに格納されているオブジェクトがここには格納されます。
        /// </summary>
        public object TragetEntity { get; set; }
        #endregion
    }
}
