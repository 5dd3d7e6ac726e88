/*
 * A serializable choice for the ABC period combo box. It pairs a period kind with its from and to
 * dates and a label. ToString returns Text, so the list shows that label.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣ分析の期間の選択肢です。コンボボックスには Text が表示されます。
    /// </summary>
    [Serializable]
    public class ABCKikanItem
    {
        /// <summary>期間の種類</summary>
        public ABCKikan ABCKikan { get; set; }

        /// <summary>期間の開始日</summary>
        public IntDate DateFrom { get; set; }

        /// <summary>期間の終了日</summary>
        public IntDate DateTo { get; set; }

        /// <summary>表示文字</summary>
        public string Text { get; set; }

        /// <summary>表示文字を返します。</summary>
        public override string ToString()
        {
            // This returns null while Text is unset.
            return this.Text;
        }
    }
}
