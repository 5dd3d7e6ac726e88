using TORMETO.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
    /// <summary>
    /// メニュー アイテムの管理クラス
    /// </summary>
    public class MenuItemManagerBase {
        /// <summary>
        /// コマンドの管理
        /// </summary>
        private readonly TormetoCommandManager m_CommandManager;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="commandManager">コマンド管理クラス</param>
        public MenuItemManagerBase(TormetoCommandManager commandManager) {
            // Stored once and used for every command lookup; a null manager fails only when the
            // first item with a command name is wired.
            m_CommandManager = commandManager;
        }
        /// <summary>
        /// メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>メニュー アイテム一覧</returns>
        public Dictionary<MainMenuType, IEnumerable<ToolStripItem>> Create() {
            // Iterates in the dictionary's enumeration order, so the order here is only as stable
            // as what CreateCore returns; a subclass can add, drop or replace whole menus by
            // overriding it.
            var menus = CreateCore();
            var dict = new Dictionary<MainMenuType, IEnumerable<ToolStripItem>>();
            foreach (var menu in menus) {
                // Each menu gets a fresh list holding both items and separators, so the count can
                // exceed the number of MenuItemBase entries.
                var items = new List<ToolStripItem>();
                foreach (var item in menu.Value) {
                    // Create runs on every call, so calling Create twice yields two independent
                    // sets of ToolStripItems, none shared between menus.
                    var menuItem = item.Create();
                    // Wiring happens before children are added; an item whose command name is
                    // empty, whitespace or unknown is left without a command and no error is
                    // raised.
                    SetCommandItem(menuItem, item.CommandName);
                    // DropDownItems builds a new list on each access, so this check and the read
                    // below each construct their own child objects; only the second set is shown.
                    if (item.DropDownItems.Any()) {
                        // Children go through the same wiring and separator rules as top-level
                        // items, but only one level deep: a child's own DropDownItems are never
                        // read.
                        menuItem.DropDownItems.AddRange(CreateMenuItem(item.DropDownItems).ToArray());
                    }
                    items.Add(menuItem);
                    // The separator is placed after the item, and also after the last item of a
                    // menu if that one asks for it.
                    if (item.HasDownSeparator) {
                        items.Add(CreateSeparator(menuItem));
                    }
                }
                // Add throws on a duplicate key, so an override of CreateCore cannot yield the
                // same menu type twice.
                dict.Add(menu.Key, items);
            }
            return dict;
        }
        /// <summary>
        /// メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>メニュー アイテム一覧</returns>
        protected virtual Dictionary<MainMenuType, List<MenuItemBase>> CreateCore() {
            // The key order here is the order Create walks the menus; each list's order is the
            // top-to-bottom order of that menu.
            return new Dictionary<MainMenuType, List<MenuItemBase>> {
                { MainMenuType.File, CreateFileItem()},
                { MainMenuType.Edit, CreateEditItem()},
                { MainMenuType.Setting, CreateSettingItem()},
                { MainMenuType.View, CreateViewItem()},
                { MainMenuType.Help, CreateHelpItem()},
            };
        }
        /// <summary>
        /// [ファイル] メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>[ファイル] 配下のメニュー アイテム一覧</returns>
        private List<MenuItemBase> CreateFileItem() {
            return new List<MenuItemBase> {
                new Receive(),
                new Delete(),
                new EDoc(),
                new Import(),
                new Export(),
                new Close(),
            };
        }
        /// <summary>
        /// [編集] メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>[編集] 配下のメニュー アイテム一覧</returns>
        private List<MenuItemBase> CreateEditItem() {
            return new List<MenuItemBase> {
                new Condition(),
                new Recount(),
                new LineCopy(),
                new SelectAll(),
            };
        }
        /// <summary>
        /// [設定] メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>[設定] 配下のメニュー アイテム一覧</returns>
        private List<MenuItemBase> CreateSettingItem() {
            return new List<MenuItemBase> {
                new Memo(),
                new Usage(),
                new AutoEDoc(),
            };
        }
        /// <summary>
        /// [表示] メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>[表示] 配下のメニュー アイテム一覧</returns>
        private List<MenuItemBase> CreateViewItem() {
            return new List<MenuItemBase> {
                new Menu(),
                new EIDetail(),
            };
        }
        /// <summary>
        /// [ヘルプ] メニュー アイテム一覧の作成
        /// </summary>
        /// <returns>[ヘルプ] 配下のメニュー アイテム一覧</returns>
        private List<MenuItemBase> CreateHelpItem() {
            return new List<MenuItemBase> {
                new HelpContents(),
                new HelpSearch(),
                new HelpKeyword(),
            };
        }
        /// <summary>
        /// メニュー アイテムの作成
        /// </summary>
        /// <param name="targets">対象要素</param>
        /// <returns>メニュー アイテム</returns>
        private IEnumerable<ToolStripItem> CreateMenuItem(IEnumerable<MenuItemBase> targets) {
            // Both guards end the sequence empty instead of throwing, so a null or empty child
            // list adds nothing to the parent.
            if (targets == null) { yield break; }
            if (!targets.Any()) { yield break; }
            foreach (var target in targets) {
                // Runs lazily: items are created only when the caller enumerates, which Create
                // forces with ToArray.
                var result = target.Create();
                SetCommandItem(result, target.CommandName);
                yield return result;
                if (target.HasDownSeparator) {
                    // The separator name comes from its item's name, e.g. "MenuItemReceive" gives
                    // "SeparatorMenuItemReceive", so it stays unique while item type names are
                    // unique within the form.
                    yield return CreateSeparator(result);
                }
            }
        }
        /// <summary>
        /// 区切り線の生成
        /// </summary>
        /// <param name="menuItem">対象のメニュー アイテム</param>
        /// <returns>区切り線</returns>
        private ToolStripSeparator CreateSeparator(ToolStripItem menuItem) {
            return new ToolStripSeparator {
                Name = "Separator" + menuItem.Name,
            };
        }
        /// <summary>
        /// コマンドの設定
        /// </summary>
        /// <param name="target">対象要素</param>
        /// <param name="commandName">コマンド名称</param>
        private void SetCommandItem(Component target, string commandName) {
            // A null, empty or whitespace name means the item has no command; Create leaves such
            // items plain, like HelpSearch if no command matches.
            if (string.IsNullOrWhiteSpace(commandName)) { return; }
            var commandItem = GetCommandItem(commandName);
            // A name with no registered command is silently skipped, so a misspelt CommandName
            // shows an item that does nothing.
            if (commandItem == null) { return; }
            m_CommandManager.SetCommandItem(target, commandItem);
        }
        /// <summary>
        /// コマンドの取得
        /// </summary>
        /// <param name="name">コマンド名称 </param>
        /// <returns>コマンド</returns>
        private TormetoCommandItem GetCommandItem(string name) {
            // Matching is exact and case-sensitive, and the first match wins if names repeat;
            // "eDoc" must match the registered name letter for letter.
            return m_CommandManager.CommandItems.FirstOrDefault(command => command.CommandName == name);
        }
        /// <summary>
        /// メニュー アイテム
        /// </summary>
        protected abstract class MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public abstract string Text { get; }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public virtual string CommandName { get { return string.Empty; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public virtual Keys Shortcut { get { return Keys.None; } }
            /// <summary>
            /// クリック時のチェック
            /// </summary>
            public virtual bool CheckOnClick { get { return false; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public virtual bool HasDownSeparator { get; set; }
            /// <summary>
            /// 子アイテム一覧
            /// </summary>
            public virtual List<MenuItemBase> DropDownItems { get { return new List<MenuItemBase>(); } }
            /// <summary>
            /// 表示の有無
            /// </summary>
            public virtual bool Visible { get { return true; } }
            /// <summary>
            /// メニュー アイテムの生成
            /// </summary>
            /// <returns>メニュー アイテム</returns>
            public virtual ToolStripMenuItem Create() {
                // The name is built from the concrete type name, so two subclasses with the same
                // simple name would get clashing item and separator names; CheckState always
                // starts unchecked, even for CheckOnClick items.
                return new ToolStripMenuItem {
                    Name = "MenuItem" + GetType().Name,
                    Text = Text,
                    ShortcutKeys = Shortcut,
                    CheckOnClick = CheckOnClick,
                    CheckState = CheckState.Unchecked,
                    Visible = Visible,
                };
            }
        }
        /// <summary>
        /// [ファイル] 受信
        /// </summary>
        protected class Receive : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "受信(&S)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Receive"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F6 | Keys.Shift; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [ファイル] 削除
        /// </summary>
        protected class Delete : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "削除(&D)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Delete"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F9 | Keys.Shift; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [ファイル] アップロード
        /// </summary>
        protected class EDoc : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "アップロード(&U)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "eDoc"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F11 | Keys.Shift; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [ファイル] インポート
        /// </summary>
        protected class Import : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "インポート(&I)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Import"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F7 | Keys.Shift; } }
        }
        /// <summary>
        /// [ファイル] エクスポート
        /// </summary>
        protected class Export : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "エクスポート(&E)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Export"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F8 | Keys.Shift; } }
        }
        /// <summary>
        /// [ファイル] 閉じる
        /// </summary>
        protected class Close : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "閉じる(&X)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Close"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F12; } }
        }
        /// <summary>
        /// [編集] 表示条件
        /// </summary>
        protected class Condition : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "表示条件(&J)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Condition"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F7; } }
        }
        /// <summary>
        /// [編集] 再集計
        /// </summary>
        protected class Recount : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "再集計(&R)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Recount"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F5; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [編集] 行コピー
        /// </summary>
        protected class LineCopy : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "行コピー(&G)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "LineCopy"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.G | Keys.Control; } }
        }
        /// <summary>
        /// [編集] すべて選択
        /// </summary>
        protected class SelectAll : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "すべて選択(&A)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "SelectAll"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.A | Keys.Control; } }
        }
        /// <summary>
        /// [設定] コメント
        /// </summary>
        protected class Memo : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "コメント(&L)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Memo"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F9; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [設定] 状態変更
        /// </summary>
        protected class Usage : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "状態変更(&S)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Usage"; } }
            /// <summary>
            /// 子アイテム一覧
            /// </summary>
            public override List<MenuItemBase> DropDownItems { get { return new List<MenuItemBase> { new UsageUnconfirmed(), new UsageConfirmed(), new UsageUnavailable() }; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [設定] 未確認
        /// </summary>
        protected class UsageUnconfirmed : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "未確認(&U)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "UsageUnconfirmed"; } }
        }
        /// <summary>
        /// [設定] 確認済
        /// </summary>
        protected class UsageConfirmed : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "確認済(&C)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "UsageConfirmed"; } }
        }
        /// <summary>
        /// [設定] 利活用不可
        /// </summary>
        protected class UsageUnavailable : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "利活用不可(&N)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "UsageUnavailable"; } }
        }
        /// <summary>
        /// [設定] 受信と同時にアップロード
        /// </summary>
        protected class AutoEDoc : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "受信と同時にアップロード(&R)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "AutoEDoc"; } }
            /// <summary>
            /// クリック時のチェック
            /// </summary>
            public override bool CheckOnClick { get { return true; } }
        }
        /// <summary>
        /// [表示] メニュー
        /// </summary>
        protected class Menu : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "メニュー(&M)"; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "Menu"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F4 | Keys.Shift; } }
            /// <summary>
            /// 下部の区切り線の有無
            /// </summary>
            public override bool HasDownSeparator { get; set; } = true;
        }
        /// <summary>
        /// [表示] 詳細
        /// </summary>
        protected class EIDetail : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "詳細(&D)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "EIDetail"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F6; } }
        }
        /// <summary>
        /// [ヘルプ] 目次
        /// </summary>
        protected class HelpContents : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "目次(&C)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "HelpContents"; } }
            /// <summary>
            /// ショートカット
            /// </summary>
            public override Keys Shortcut { get { return Keys.F1; } }
        }
        /// <summary>
        /// [ヘルプ] 検索
        /// </summary>
        protected class HelpSearch : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "検索(&S)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "HelpSearch"; } }
        }
        /// <summary>
        /// [ヘルプ] キーワード
        /// </summary>
        protected class HelpKeyword : MenuItemBase {
            /// <summary>
            /// 表示名
            /// </summary>
            public override string Text { get { return "キーワード(&I)..."; } }
            /// <summary>
            /// コマンド名称
            /// </summary>
            public override string CommandName { get { return "HelpKeyword"; } }
        }
        /// <summary>
        /// メイン メニューの種別
        /// </summary>
        public enum MainMenuType {
            /// <summary>
            /// [ファイル]
            /// </summary>
            File,
            /// <summary>
            /// [編集]
            /// </summary>
            Edit,
            /// <summary>
            /// [設定]
            /// </summary>
            Setting,
            /// <summary>
            /// [表示]
            /// </summary>
            View,
            /// <summary>
            /// [ヘルプ]
            /// </summary>
            Help,
        }
    }
}
