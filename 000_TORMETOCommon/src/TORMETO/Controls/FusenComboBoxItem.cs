using System.Drawing;

namespace TORMETO.Controls
{
    /// <summary>
    /// フセン区分のコンボボックス（TormetoLabeledFusenComboBox）の項目。フセンの名前と色、チェックの有無を持ちます。
    /// </summary>
    public class FusenComboBoxItem
    {
        public FusenComboBoxItem(string name, Color color)
        {
            this.Name = name;
            this.Color = color;
        }

        /// <summary>フセンの名前</summary>
        public string Name { get; private set; }

        /// <summary>フセンの色</summary>
        public Color Color { get; private set; }

        /// <summary>チェックしているか</summary>
        public bool Checked { get; set; }

        /// <summary>項目に結び付けたデータ</summary>
        public object Tag { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
