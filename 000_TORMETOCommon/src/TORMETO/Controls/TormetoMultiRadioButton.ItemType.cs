using System;

namespace TORMETO.Controls
{
    public partial class TormetoMultiRadioButton
    {
        /// <summary>項目の値の型（Object は項目の Tag の値をそのまま SelectedValue にします）</summary>
        public TypeCode ItemType { get; set; } = TypeCode.Object;
    }
}
