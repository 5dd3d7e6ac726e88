/*
 * Adds bulk removal by condition, built on FindAll.
 */
using System;
using System.Collections.Generic;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    public partial class DocumentItemCollection
    {
        /// <summary>条件に合う電子証憑をすべて取り除き、取り除いた数を返します。</summary>
        public int RemoveAll(Predicate<DocumentItem> match)
        {
            // Matches are gathered first so the collection is not changed while it is being
            // enumerated. Each Remove raises its own change event.
            List<DocumentItem> targets = this.FindAll(match);
            foreach (DocumentItem item in targets)
            {
                this.Remove(item);
            }
            return targets.Count;
        }
    }
}
