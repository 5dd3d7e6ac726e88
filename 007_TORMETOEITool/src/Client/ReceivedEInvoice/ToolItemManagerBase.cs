using TORMETO.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.EITool.Properties;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 仕訳入力画面のツールアイテム管理クラスです。
    /// </summary>
    public class ToolItemManagerBase
    {
        /// <summary>
        /// Shared command manager; buttons and menu items are bound to commands already registered
        /// in its CommandItems.
        /// </summary>
        private readonly TormetoCommandManager m_CommandManager;

        /// <summary>
        /// 仕訳入力画面のツールアイテム管理クラスのコンストラクタです。
        /// </summary>
        /// <param name="commandManager">コマンドの処理を行う TormetoCommandManager オブジェクトを指定します。</param>
        public ToolItemManagerBase(TormetoCommandManager commandManager)
        {
            m_CommandManager = commandManager;
        }

        /// <summary>
        /// 画面のツールアイテムを作成します。
        /// </summary>
        /// <returns>画面のツールアイテムを返します。</returns>
        public IEnumerable<ToolStripItem> Create()
        {
            // CreateCore is virtual, so a derived screen can replace the whole item list; order in
            // the returned list is the left-to-right order on the toolbar.
            var items = CreateCore();

            var currentItems = new List<ToolStripItem>();
            foreach (var item in items)
            {
                // Each ToolItemBase decides its own control type: a plain button when it has no
                // drop-down entries, a drop-down button otherwise.
                var toolItem = item.Create();

                // DropDownItems is recomputed on every read in the base class, so this check and
                // the one inside Create see the same answer only while overrides return stable
                // lists.
                if (item.DropDownItems != null && item.DropDownItems.Any())
                {
                    // Safe only because ToolItemBase.Create returns a ToolStripDropDownButton
                    // whenever DropDownItems is non-empty; an override of Create that breaks this
                    // rule throws InvalidCastException here.
                    var toolItemDropDown = (ToolStripDropDownButton)toolItem;

                    // ToArray forces the lazy iterator so every menu item is built and bound
                    // before being added.
                    toolItemDropDown.DropDownItems.AddRange(GetDropDownItems(item.DropDownItems).ToArray());
                }

                // Overrides the ImageScaling.None set inside Create, so toolbar images are always
                // scaled to fit; drop-down menu items never pass through here.
                toolItem.ImageScaling = ToolStripItemImageScaling.SizeToFit;

                // Binding happens after the drop-down entries are added, so the top item and its
                // children are each bound separately.
                SetCommandItem(toolItem, item.CommandName);

                currentItems.Add(toolItem);

                // A separator is appended after the item, so the item with HasRightSeparator is
                // followed by a line; for example Close, Receive and EDoc each get one, Condition
                // does not.
                if (item.HasRightSeparator)
                {
                    currentItems.Add(CreateSeparator(toolItem));
                }
            }

            // Items whose Visible is false are still returned and bound; they are only hidden.
            return currentItems;
        }

        /// <summary>
        /// ドロップダウンメニューを作成します。
        /// </summary>
        /// <param name="targets">ツールアイテムの一覧を指定します。</param>
        /// <returns>ドロップダウンメニューの一覧を返します。</returns>
        private IEnumerable<ToolStripItem> GetDropDownItems(IEnumerable<ToolItemBase> targets)
        {
            // Lazy iterator: nothing is built until the caller enumerates, and enumerating twice
            // builds new controls each time.
            foreach (var target in targets)
            {
                // Drop-down entries get text only; ItemImage of a nested item is not used.
                var toolItem = CreateDropDownItem(target);

                SetCommandItem(toolItem, target.CommandName);

                yield return toolItem;

                if (target.HasRightSeparator)
                {
                    // The separator name is derived from the menu item name, so two entries of the
                    // same type give duplicate names.
                    yield return CreateSeparator(toolItem);
                }
            }
        }

        /// <summary>
        /// ドロップダウンメニューを作成します。
        /// </summary>
        /// <param name="target">ツールアイテムを指定します。</param>
        /// <returns>生成したメニューアイテムを返します。</returns>
        private ToolStripMenuItem CreateDropDownItem(ToolItemBase target)
        {
            var item = new ToolStripMenuItem
            {
                Name = "DropDownItem" + target.GetType().Name,
                Text = target.Text
            };

            return item;
        }

        /// <summary>
        /// コマンドアイテムを設定します。
        /// </summary>
        /// <param name="target">コマンドを設定するオブジェクトを指定します。</param>
        /// <param name="commandName">コマンド名を指定します。</param>
        private void SetCommandItem(Component target, string commandName)
        {
            // Null, empty or blank command names leave the item unbound, so it stays inert.
            if (string.IsNullOrWhiteSpace(commandName))
            {
                return;
            }

            var command = GetCommandItem(commandName);
            // A name not registered in the command manager is ignored silently rather than
            // failing, so a misspelled CommandName yields a button that does nothing.
            if (command == null)
            {
                return;
            }

            m_CommandManager.SetCommandItem(target, command);
        }

        /// <summary>
        /// コマンドアイテムを取得します。
        /// </summary>
        /// <param name="name">コマンド名を指定します。</param>
        /// <returns>コマンドアイテムを返します。</returns>
        private TormetoCommandItem GetCommandItem(string name)
        {
            // Matching is exact and case sensitive; with duplicate names the first registered
            // command wins.
            return m_CommandManager.CommandItems.FirstOrDefault(command => command.CommandName == name);
        }

        /// <summary>
        /// 区切り線を作成します。
        /// </summary>
        /// <param name="menuItem">ツールアイテムを指定します。</param>
        /// <returns>区切り線を返します。</returns>
        private ToolStripSeparator CreateSeparator(ToolStripItem menuItem)
        {
            return new ToolStripSeparator
            {
                Name = "Separator" + menuItem.Name,
            };
        }

        /// <summary>
        /// ツールアイテムリストを作成します。
        /// </summary>
        /// <returns>ツールアイテムリストを返します。</returns>
        protected virtual IEnumerable<ToolItemBase> CreateCore()
        {
            // Order here is toolbar order; separators come from each item's HasRightSeparator, not
            // from this list.
            return new List<ToolItemBase>()
            {
                new Close()
                , new Receive()
                , new EDoc()
                , new Condition()
                , new Recount()
                , new LineCopy()
                , new Memo()
                , new UsageUnconfirmed()
                , new UsageConfirmed()
                , new UsageUnavailable()
                , new EIDetail()
                , new Delete()
                , new HelpContents()
            };
        }

        /// <summary>
        /// ツールアイテムクラスです。
        /// </summary>
        protected abstract class ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public abstract string Text { get; }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public virtual Image ItemImage { get; }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public virtual string CommandName { get; }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public virtual bool HasRightSeparator { get; set; } = false;

            /// <summary>
            /// ドロップダウンアイテムリストを取得します。
            /// </summary>
            public virtual List<ToolItemBase> DropDownItems => new List<ToolItemBase>();

            /// <summary>
            /// ツールアイテムが表示されるかどうかを取得します
            /// </summary>
            public virtual bool Visible => true;

            /// <summary>
            /// このツールアイテムのインスタンスを生成します。
            /// </summary>
            /// <returns>インスタンスを返します。</returns>
            public virtual ToolStripItem Create()
            {
                // Null and empty lists are treated alike, yielding a plain button.
                if (DropDownItems == null || DropDownItems.Count == 0)
                {
                    ToolStripButton tsItem = new ToolStripButton
                    {
                        Name = "ToolItem" + this.GetType().Name,
                        Text = this.Text,
                        Image = this.ItemImage,
                        ImageScaling = ToolStripItemImageScaling.None,
                        TextImageRelation = TextImageRelation.ImageAboveText,
                        Visible = Visible
                    };
                    return tsItem;
                }
                else
                {
                    ToolStripDropDownButton tsItemDD = new ToolStripDropDownButton
                    {
                        Name = "ToolItem" + this.GetType().Name,
                        Text = this.Text,
                        Image = this.ItemImage,
                        ImageScaling = ToolStripItemImageScaling.None,
                        TextImageRelation = TextImageRelation.ImageAboveText,
                        Visible = Visible
                    };
                    return tsItemDD;
                }
            }
        }

        /// <summary>
        /// 画面を閉じるツールアイテムです。
        /// </summary>
        protected class Close : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "閉じる"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.File_閉じる; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "Close"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 受信タブを開くツールアイテムです。
        /// </summary>
        protected class Receive : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "受信"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.データインポート; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "Receive"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// eDocの証憑一覧画面を開くツールアイテムです。
        /// </summary>
        protected class EDoc : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "アップロード"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.EDoc_リンクあり; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "eDoc"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 表示条件を設定するツールアイテムです。
        /// </summary>
        protected class Condition : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "表示条件"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Calc_条件2; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "Condition"; }
            }
        }

        /// <summary>
        /// 再集計を実行するツールアイテムです。
        /// </summary>
        protected class Recount : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "再集計"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Calc_集計; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "Recount"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 過去の行を1行だけコピーして新たな行に挿入するツールアイテムです。
        /// </summary>
        protected class LineCopy : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "行コピー"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Edit_行コピー; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "LineCopy"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 明細単位にコメントを記入出来るようにする機能を使用するツールアイテムです。
        /// </summary>
        protected class Memo : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "コメント"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Attr_摘要; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "Memo"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 未確認にするツールアイテムです。
        /// </summary>
        protected class UsageUnconfirmed : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "未確認"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Calc_集計対象; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "UsageUnconfirmed"; }
            }
        }

        /// <summary>
        /// 確認済にするツールアイテムです。
        /// </summary>
        protected class UsageConfirmed : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "確認済"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Calc_転送2; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "UsageConfirmed"; }
            }
        }

        /// <summary>
        /// 利活用不可にするツールアイテムです。
        /// </summary>
        protected class UsageUnavailable : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "利活用不可"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Calc_集計対象外; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "UsageUnavailable"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 詳細を表示するツールアイテムです。
        /// </summary>
        protected class EIDetail : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "詳細"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Edit_詳細; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "EIDetail"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// 取込明細にのみ登録されているデータを削除するツールアイテムです。
        /// </summary>
        protected class Delete : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "削除"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.File_削除; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "Delete"; }
            }

            /// <summary>
            /// ツールアイテムの後ろに区切り線を表示するかどうかを返す、または設定します。
            /// </summary>
            /// <returns>区切り線を表示する場合は true、それ以外の場合は <c>false</c> を返します。</returns>
            public override bool HasRightSeparator { get; set; } = true;
        }

        /// <summary>
        /// ヘルプコンテンツを表示するツールアイテムです。
        /// </summary>
        protected class HelpContents : ToolItemBase
        {
            /// <summary>
            /// ツールアイテムのテキストを取得します。
            /// </summary>
            public override string Text
            {
                get { return "ヘルプ"; }
            }

            /// <summary>
            /// ツールアイテムのイメージを取得します。
            /// </summary>
            public override Image ItemImage
            {
                get { return Resources.Help_ヘルプ; }
            }

            /// <summary>
            /// ツールアイテムのコマンド名を取得します。
            /// </summary>
            public override string CommandName
            {
                get { return "HelpContents"; }
            }
        }
    }
}
