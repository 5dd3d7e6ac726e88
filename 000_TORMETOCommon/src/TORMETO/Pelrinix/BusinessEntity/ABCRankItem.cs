/*
 * A serializable rank choice for a combo box. ToString returns Text so the list shows the label,
 * and it gives null while Text is unset.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランクの選択肢です。コンボボックスには Text が表示されます。
    /// </summary>
    [Serializable]
    public class ABCRankItem
    {
        /// <summary>ランク</summary>
        public ABCRank Rank { get; set; }

        /// <summary>表示文字</summary>
        public string Text { get; set; }

        /// <summary>表示文字を返します。</summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
