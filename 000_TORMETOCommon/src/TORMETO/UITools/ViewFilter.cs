/*
 * Pairs a display name with an optional predicate and applies it to an entity list, always
 * returning a new list.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.UITools
{
    /// <summary>
    /// エンティティ一覧の表示パターン（絞り込みの条件）。条件がなければすべてのエンティティを表示します。
    /// </summary>
    public class ViewFilter<T>
    {
        public ViewFilter(string name, Predicate<T> match)
        {
            this.Name = name;
            this.Match = match;
        }

        /// <summary>表示パターンの名前</summary>
        public string Name { get; private set; }

        /// <summary>表示する条件（null ならすべて）</summary>
        public Predicate<T> Match { get; private set; }

        /// <summary>条件に合うエンティティを取り出します。</summary>
        public List<T> Filter(List<T> entities)
        {
            if (entities == null)
            {
                return new List<T>();
            }
            // A null list gives an empty list. A null Match copies the whole list, so callers may
            // change the result without touching the source.
            return this.Match == null ? new List<T>(entities) : entities.FindAll(this.Match);
        }
    }
}
