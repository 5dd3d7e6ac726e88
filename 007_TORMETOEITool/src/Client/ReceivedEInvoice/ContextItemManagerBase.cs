/*
 * Builds the entries of a right-click menu from small item descriptors. Each nested item type
 * supplies a label, a command name and a separator flag. Create walks the list returned by
 * CreateCore and turns each descriptor into a ToolStripMenuItem. It binds each item to the
 * matching command of the shared TormetoCommandManager, attaches any drop-down children, and emits
 * a separator after items that ask for one. Subclasses change the menu by overriding CreateCore.
 * Items whose command name is blank or unknown to the manager still appear, only without a bound
 * command.
 */
using TORMETO.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 右クリックで表示されるメニューアイテムを生成する処理
    /// </summary>
    public class ContextItemManagerBase
    {
        /// <summary>
        /// 各アイテムの共通プロパティ
        /// </summary>
        protected abstract class MenuItemBase
        {
            /// <summary>
            /// メニューに表示する名前
            /// </summary>
            public abstract string Text { get; }

            /// <summary>
            /// コマンド名
            /// </summary>
            public virtual string CommandName { get { return string.Empty; } }

            /// <summary>
            /// ショートカットキー
            /// </summary>
            public virtual Keys Shortcut { get { return Keys.None; } }

            /// <summary>
            /// 区切り線が下にあるか
            /// </summary>
            public virtual bool HasDownSeparator { get; set; }

            /// <summary>
            /// ドロップダウンアイテム
            /// </summary>
            public virtual List<MenuItemBase> DropDownItems { get { return Enumerable.Empty<MenuItemBase>().ToList(); } }

            /// <summary>
            /// 表示ステータス
            /// </summary>
            public virtual bool Visible { get { return true; } }

            /// <summary>
            /// ToolStripMenuItemを生成するメソッド
            /// </summary>
            /// <returns>生成したToolStripMenuItemを返却</returns>
            public virtual ToolStripMenuItem Create()
            {
                // The control name comes from the concrete type, so Recount becomes
                // "MenuItemRecount". CreateSeparator builds on this name, so two descriptors of
                // the same type would get identical names.
                return new ToolStripMenuItem
                {
                    Name = "MenuItem" + GetType().Name,
                    Text = Text,
                    ShortcutKeys = Shortcut,
                    CheckState = CheckState.Unchecked,
                    Visible = Visible
                };
            }
        }

        /// <summary>
        /// 行コピー
        /// </summary>
        protected class LineCopy : MenuItemBase
        {
            public override string Text { get { return "行コピー(&G)"; } }
            public override string CommandName { get { return "LineCopy"; } }
        }

        /// <summary>
        /// すべて選択
        /// </summary>
        protected class SelectAll : MenuItemBase
        {
            public override string Text { get { return "すべて選択(&A)"; } }
            public override string CommandName { get { return "SelectAll"; } }
            /// <summary>
            /// The initializer turns the separator on by default, but the property stays settable,
            /// so one instance can switch it off.
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }

        /// <summary>
        /// 表示条件
        /// </summary>
        protected class Condition : MenuItemBase
        {
            public override string Text { get { return "表示条件(&J)..."; } }
            public override string CommandName { get { return "Condition"; } }
        }

        /// <summary>
        /// 再集計
        /// </summary>
        protected class Recount : MenuItemBase
        {
            public override string Text { get { return "再集計(&R)"; } }
            public override string CommandName { get { return "Recount"; } }
            public override bool HasDownSeparator { get; set; } = true;
        }

        /// <summary>
        /// 詳細
        /// </summary>
        protected class EIDetail : MenuItemBase
        {
            public override string Text { get { return "詳細(&Y)"; } }

            public override string CommandName { get { return "EIDetail"; } }
        }

        /// <summary>
        /// コメント
        /// </summary>
        protected class Memo : MenuItemBase
        {
            public override string Text { get { return "コメント"; } }
            public override string CommandName { get { return "Memo"; } }
            public override bool HasDownSeparator { get; set; } = true;
        }

        /// <summary>
        /// 状態変更
        /// </summary>
        protected class Usage : MenuItemBase
        {
            public override string Text { get { return "状態変更"; } }
            public override string CommandName { get { return "Usage"; } }
            /// <summary>
            /// A new list of fresh sub-items is built on every read. Create reads it twice, once to
            /// test for entries and once to build them, so the two reads see different instances.
            /// </summary>
            public override List<MenuItemBase> DropDownItems
            {
                get
                {
                    return new List<MenuItemBase>
                    {
                        new UsageUnconfirmed(),
                        new UsageConfirmed(),
                        new UsageUnavailable()
                    };
                }
            }
            public override bool HasDownSeparator { get; set; } = true;
        }

        /// <summary>
        /// 未確認
        /// </summary>
        protected class UsageUnconfirmed : MenuItemBase
        {
            public override string Text { get { return "未確認"; } }
            public override string CommandName { get { return "UsageUnconfirmed"; } }
        }

        /// <summary>
        /// 確認済
        /// </summary>
        protected class UsageConfirmed : MenuItemBase
        {
            public override string Text { get { return "確認済"; } }
            public override string CommandName { get { return "UsageConfirmed"; } }
        }

        /// <summary>
        /// 利活用不可
        /// </summary>
        protected class UsageUnavailable : MenuItemBase
        {
            public override string Text { get { return "利活用不可"; } }
            public override string CommandName { get { return "UsageUnavailable"; } }
        }

        /// <summary>
        /// TormetoCommandManagerのフィールド
        /// </summary>
        private readonly TormetoCommandManager m_CommandManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commandManager">TormetoCommandManager</param>
        public ContextItemManagerBase(TormetoCommandManager commandManager)
        {
            // The manager is consulted for every item, so its CommandItems should already hold the
            // commands when Create runs. Otherwise items are built without a bound command.
            this.m_CommandManager = commandManager;
        }

        /// <summary>
        /// メニュー項目を生成する処理
        /// </summary>
        /// <returns>生成したメニュー項目を返す</returns>
        public IEnumerable<ToolStripItem> Create()
        {
            var items = CreateCore();
            var toolStripItems = new List<ToolStripItem>();
            // 各アイテムを作成
            foreach (var item in items)
            {
                // Each top-level item is bound to its command before its children are attached and
                // before it joins the result.
                var contextMenuItem = item.Create();
                SetCommandItem(contextMenuItem, item.CommandName); // コマンド追加
                // In the default set only Usage has children. CreateMenuItem is a lazy iterator,
                // and ToArray forces it to produce them here.
                if (item.DropDownItems.Any())
                {
                    // ドロップダウンアイテムが存在する場合
                    contextMenuItem.DropDownItems.AddRange(CreateMenuItem(item.DropDownItems).ToArray());
                }
                toolStripItems.Add(contextMenuItem); // アイテム追加
                // Separators are separate entries placed right after their item. The default list
                // gives 11 entries: seven items plus separators after Recount, SelectAll, Memo and
                // Usage.
                if (item.HasDownSeparator) // セパレータが存在するか
                {
                    toolStripItems.Add(CreateSeparator(contextMenuItem)); // セパレータを追加
                }
            }

            return toolStripItems;
        }

        /// <summary>
        /// 項目を生成する処理
        /// </summary>
        /// <returns>生成した対象一覧をリストで返す</returns>
        protected virtual List<MenuItemBase> CreateCore()
        {
            // The list order is the menu order from top to bottom. The HasDownSeparator flags
            // split it into groups: Condition and Recount, LineCopy and SelectAll, Memo, Usage,
            // then EIDetail.
            return new List<MenuItemBase>
                {
                    new Condition(),
                    new Recount(),
                    new LineCopy(),
                    new SelectAll(),
                    new Memo(),
                    new Usage(),
                    new EIDetail(),
                };
        }

        /// <summary>
        /// 対象にコマンドを追加する処理
        /// </summary>
        /// <param name="target">対象</param>
        /// <param name="commandName">コマンド名</param>
        private void SetCommandItem(Component target, string commandName)
        {
            // Items that keep the base default of an empty command name are left unbound.
            if (string.IsNullOrWhiteSpace(commandName))
            {
                return;
            }
            // A name that no command in the manager carries leaves the item without a command
            // instead of failing.
            var commandItem = GetCommandItem(commandName);
            if (commandItem == null)
            {
                return;
            }
            m_CommandManager.SetCommandItem(target, commandItem);
        }

        /// <summary>
        /// コマンドを取得する処理
        /// </summary>
        /// <param name="name">コマンド名</param>
        /// <returns>コマンドを返す</returns>
        private TormetoCommandItem GetCommandItem(string name)
        {
            // Matching is exact, case-sensitive string equality. If several commands share a name,
            // the first in CommandItems wins, and null means none matched.
            return m_CommandManager.CommandItems.FirstOrDefault(command => command.CommandName == name);
        }

        /// <summary>
        /// 対象にメニューアイテムを追加する処理
        /// </summary>
        /// <param name="targets">対象</param>
        /// <returns>生成した対象一覧をリストで返す</returns>
        private IEnumerable<ToolStripItem> CreateMenuItem(IEnumerable<MenuItemBase> targets)
        {
            // This runs lazily, so nothing is created or bound until the caller enumerates it. A
            // null or empty sequence yields nothing.
            if (targets != null)
            {
                if (!targets.Any())
                {
                    yield break;
                }

                foreach (var target in targets)
                {
                    // Children are created, bound to their command and followed by an optional
                    // separator, just like top-level items. Their own DropDownItems are never
                    // read, so nesting stops at one level.
                    var result = target.Create();
                    SetCommandItem(result, target.CommandName);
                    yield return result;
                    if (target.HasDownSeparator)
                    {
                        // 下のセパレータが追加される場合
                        yield return CreateSeparator(result); // セパレータを追加
                    }
                }
            }
        }

        /// <summary>
        /// セパレータを生成して返す
        /// </summary>
        /// <param name="menuItem">親項目</param>
        /// <returns>作成したセパレータを返す</returns>
        private ToolStripSeparator CreateSeparator(ToolStripItem menuItem)
        {
            // For example, the Usage item gets a separator named "SeparatorMenuItemUsage".
            return new ToolStripSeparator { Name = "Separator" + menuItem.Name };
        }
    }
}
