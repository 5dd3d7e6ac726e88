/*
 * The menu configuration is held in memory: display names by alias code, modules, menu items in
 * file order, and the chosen alias code. The lookups scan linearly and return the first match or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// メニュー設定ファイル（TORMETO.Menu.config）の内容です。
    /// </summary>
    public class MenuConfig
    {
        /// <summary>アプリケーション識別コード（エディション）ごとの表示名</summary>
        public Dictionary<string, string> AppAliases { get; } = new Dictionary<string, string>();

        /// <summary>モジュール</summary>
        public List<MenuAppModule> AppModules { get; } = new List<MenuAppModule>();

        /// <summary>メニュー項目（ファイルの順）</summary>
        public List<MenuItemNode> MenuItems { get; } = new List<MenuItemNode>();

        /// <summary>現在のアプリケーション識別コード</summary>
        public string ApplicationAliasName { get; set; }

        /// <summary>現在のアプリケーション識別コードの表示名</summary>
        public string ApplicationName
        {
            get
            {
                string name;
                // The result is null when no alias is chosen or the chosen code has no entry; for
                // example, alias "B" with only "A" defined gives null.
                return this.ApplicationAliasName != null && this.AppAliases.TryGetValue(this.ApplicationAliasName, out name) ? name : null;
            }
        }

        /// <summary>条件に合う最初の項目を返します。ないときは null です。</summary>
        public IMenuNode FindMenuNode(Predicate<IMenuNode> match)
        {
            // When several items match, the one earliest in file order wins.
            return this.MenuItems.FirstOrDefault(node => match(node));
        }

        /// <summary>モジュールの表示名を返します。ないときは null です。</summary>
        public string GetModuleCaption(string module)
        {
            // The result is null both for an unknown module and for a module whose caption is
            // null.
            return this.AppModules.FirstOrDefault(x => x.Name == module)?.Caption;
        }
    }
}
