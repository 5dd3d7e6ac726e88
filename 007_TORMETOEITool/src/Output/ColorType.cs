namespace TORMETO.OutputTools
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Xml;

    using TORMETO.BaseFramework;

    /// <summary>
    /// カラー宣言の要素を表すクラス。
    /// </summary>
    public class ColorType
    {
        private string m_TypeName;
        private Color m_ForeColor = Color.Black;
        /// <summary>
        /// Empty means no background; Save leaves out backColor while it stays Empty.
        /// </summary>
        private Color m_BackColor = Color.Empty;
        private Color m_HatchColor = Color.Empty;

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ColorType()
        {
            TypeName = "Color";
        }

        /// <summary>
        /// <see cref="ColorType"/> インスタンスを初期化し、型名を指定します。
        /// </summary>
        /// <param name="name">型名。</param>
        public ColorType(string name)
        {
            TypeName = name;
        }

        /// <summary>
        /// <see cref="ColorType"/> インスタンスを初期化し、型名、前景色、背景色を指定します。
        /// </summary>
        /// <param name="name">型名。</param>
        /// <param name="foreColor">前景色。</param>
        /// <param name="backColor">背景色。</param>
        public ColorType(string name, Color foreColor, Color backColor)
        {
            TypeName = name;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        /// <summary>
        /// 型名を取得または設定します。
        /// </summary>
        public string TypeName
        {
            get
            {
                return m_TypeName;
            }

            set
            {
                // The type name is validated on every assignment, including in each constructor.
                EntityValidator.CheckEmpty(value);
                m_TypeName = value;
            }
        }

        /// <summary>
        /// 前景色を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }

        /// <summary>
        /// 背景色を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Color), "Empty")]
        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

        /// <summary>
        /// バーコード部分の色を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Color), "Empty")]
        public Color HatchColor
        {
            get { return m_HatchColor; }
            set { m_HatchColor = value; }
        }

        /// <summary>
        /// バーコード部分の色の指定方法（単色か幾何学模様か）を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        public bool UseHatchBrush
        {
            get;
            set;
        }

        /// <summary>
        /// バーコード部分の色の指定方法が幾何学模様の場合、その模様を設定します。
        /// </summary>
        [DefaultValue(typeof(HatchStyle), "Horizontal")]
        public HatchStyle HatchStyle
        {
            get;
            set;
        }

        /// <summary>
        /// 現在のインスタンスの複製を作成します。
        /// </summary>
        /// <returns>
        /// クローン。
        /// </returns>
        public object Clone()
        {
            // A shallow copy is enough because every field is a value type or an immutable string.
            return (ColorType)MemberwiseClone();
        }

        /// <summary>
        /// Colorタイプのノードの内容を読み込み、<see cref="ColorType"/> オブジェクトを作成します。
        /// </summary>
        /// <param name="colorType">colorTypeノードに対する XmlNode プロキシ。</param>
        /// <returns><see cref="ColorType"/> オブジェクト。</returns>
        internal static ColorType Load(XmlElement colorType)
        {
            // 必須属性の取得
            XmlAttribute nameAttr = colorType.Attributes["name"];
            XmlAttribute foreColorAttr = colorType.Attributes["foreColor"];

            // バーコード関連属性の取得
            XmlAttribute backColorAttr = colorType.Attributes["backColor"];
            XmlAttribute hatchColorAttr = colorType.Attributes["hatchColor"];
            XmlAttribute hatchStyleAttr = colorType.Attributes["hatchStyle"];

            // name and foreColor are required; missing either throws before any object is built.
            if (nameAttr == null || foreColorAttr == null)
            {
                throw new Exception("ColorType要素に必要な属性が見つかりませんでした。");
            }

            ColorType colorTypeElmObj = new ColorType(nameAttr.Value);
            colorTypeElmObj.ForeColor = ParseColor(foreColorAttr.Value);

            if (backColorAttr != null)
            {
                colorTypeElmObj.BackColor = ParseColor(backColorAttr.Value);
            }

            // Having a hatchStyle attribute is what turns on UseHatchBrush; hatchColor is read
            // only in that case.
            if (hatchStyleAttr != null)
            {
                colorTypeElmObj.UseHatchBrush = true;
                // Here hatchStyle is converted with a shared enum helper; the colour type name
                // is passed from the name attribute value.
                colorTypeElmObj.HatchStyle = OutputDesignLayout.StringToEnum<HatchStyle>(hatchStyleAttr.Value, nameAttr.Value, "hatchStyle");
                if (hatchColorAttr != null)
                {
                    colorTypeElmObj.HatchColor = ParseColor(hatchColorAttr.Value);
                }
            }
            else
            {
                colorTypeElmObj.UseHatchBrush = false;
            }

            return colorTypeElmObj;
        }

        /// <summary>
        /// Color文字列からColorオブジェクトを返す
        /// </summary>
        /// <param name="name">色の名前。</param>
        /// <returns><see cref="Color"/>。</returns>
        private static Color ParseColor(string name)
        {
            Color color = Color.Empty;
            try
            {
                // Color.FromName does not throw for unknown names; it returns a named colour with
                // zero ARGB, not Color.Empty.
                color = Color.FromName(name);
                int argb;
                if (!color.IsKnownColor && int.TryParse(name, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                {
                    color = Color.FromArgb(argb);
                }
            }
            catch (Exception)
            {
            }

            return color;
        }

        /// <summary>
        /// 指定された XML ドキュメント上に Color属性 の要素を保存します
        /// </summary>
        /// <param name="designLayoutDocument">XMLドキュメント。</param>
        /// <param name="colorTypes">Colorタイプの要素。</param>
        internal void Save(XmlDocument designLayoutDocument, XmlElement colorTypes)
        {
            XmlElement colorTypeElement = designLayoutDocument.CreateElement("ColorType");
            colorTypes.AppendChild(colorTypeElement);

            XmlAttribute nameAttr = designLayoutDocument.CreateAttribute("name");
            nameAttr.Value = this.TypeName.ToString();
            colorTypeElement.Attributes.Append(nameAttr);

            XmlAttribute foreColorAttr = designLayoutDocument.CreateAttribute("foreColor");
            // The colour is written by name, so Load's FromName can read it back. A colour built
            // from ARGB saves as a hex name, which Load reads back as ARGB.
            foreColorAttr.Value = ForeColor.Name.ToString();
            colorTypeElement.Attributes.Append(foreColorAttr);

            if (!BackColor.IsEmpty)
            {
                XmlAttribute backColorAttr = designLayoutDocument.CreateAttribute("backColor");
                backColorAttr.Value = this.BackColor.Name.ToString();
                colorTypeElement.Attributes.Append(backColorAttr);
            }

            // hatchColor and hatchStyle are written only when UseHatchBrush is true, matching
            // Load, which sets UseHatchBrush from whether hatchStyle is present.
            if (this.UseHatchBrush)
            {
                if (!HatchColor.IsEmpty)
                {
                    XmlAttribute hatchColorAttr = designLayoutDocument.CreateAttribute("hatchColor");
                    hatchColorAttr.Value = this.HatchColor.Name.ToString();
                    colorTypeElement.Attributes.Append(hatchColorAttr);
                }

                XmlAttribute hatchStyleAttr = designLayoutDocument.CreateAttribute("hatchStyle");
                hatchStyleAttr.Value = this.HatchStyle.ToString();
                colorTypeElement.Attributes.Append(hatchStyleAttr);
            }
        }
    }
}
