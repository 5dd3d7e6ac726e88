/*
 * A labeled text box that adds a designer-visible Locked switch, stored directly as the base
 * ReadOnly.
 */
using System.ComponentModel;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.TextBox
{
    /// <summary>
    /// 見出し付きのテキストボックスに、入力の禁止（Locked）を加えた WinForm部品です。
    /// </summary>
    public class AccLabeledTextBox : TormetoLabeledTextBox
    {
        /// <summary>入力を禁止するか（表示と選択はできます）</summary>
        [DefaultValue(false), Category("ACC")]
        public bool Locked
        {
            // Locked has no field of its own, so setting ReadOnly anywhere else changes Locked as
            // well.
            get { return this.ReadOnly; }
            set { this.ReadOnly = value; }
        }
    }
}
