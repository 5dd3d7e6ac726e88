/*
 * Describes named pens (color, dash style, width) and reads and writes them as PenType elements
 * inside TypeDeclarations/PenTypes in a layout XML. PenType.Load accepts a color either as a known
 * color name or as a hexadecimal ARGB number, and PenType.Save writes only the attributes that
 * differ from the defaults. PenTypeCollection finds pens by name, strictly through the indexer or
 * leniently through Find, and copies, loads and saves the whole list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Xml;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// A pen starts as solid black with width 1; those are also the values Save leaves out of the
    /// XML.
    /// </summary>
    public class PenType
    {
        private string m_TypeName;
        private DashStyle m_DashStyle = DashStyle.Solid;
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;
        private float m_Width = 1;

        public PenType()
        {
            // TypeName goes through EntityValidator.CheckEmpty in every constructor, so a pen
            // never holds a name that check rejects.
            TypeName = "Pen";
        }

        public PenType(string name)
        {
            TypeName = name;
        }

        public PenType(string name, System.Drawing.Color color)
        {
            TypeName = name;
            Color = color;
        }

        public string TypeName
        {
            get { return m_TypeName; }
            set
            {
                EntityValidator.CheckEmpty(value);
                m_TypeName = value;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "Black")]
        public System.Drawing.Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        [DefaultValue(typeof(DashStyle), "Solid")]
        public DashStyle DashStyle
        {
            get { return m_DashStyle; }
            set { m_DashStyle = value; }
        }

        [DefaultValue(typeof(float), "1")]
        public float Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public object Clone()
        {
            PenType pen = new PenType(TypeName);
            // MemberwiseClone makes a shallow copy of all four fields, which are a string and
            // value types, so the copy can be changed without affecting the source pen.
            return MemberwiseClone();
        }

        /// <summary>
        /// Requires name plus either color or rgb, otherwise it throws; when both are present,
        /// color wins.
        /// </summary>
        internal static PenType Load(XmlElement penType)
        {
            XmlAttribute name = penType.Attributes["name"];
            XmlAttribute color = penType.Attributes["color"];
            XmlAttribute dashStyle = penType.Attributes["dashStyle"];
            XmlAttribute width = penType.Attributes["width"];
            XmlAttribute rgb = penType.Attributes["rgb"];
            // Loading accepts an element that has only rgb and no color; rgb then gives the color.
            if (name == null || ((color == null) && (rgb == null)))
                throw new Exception("PenType要素に必要な属性が見つかりませんでした。");
            if (color == null)
                color = rgb;

            PenType p = new PenType(name.Value);
            // FromName handles known color names; for any other text it gives an unknown color,
            // which the next step may replace.
            p.Color = System.Drawing.Color.FromName(color.Value);
            int argb;
            // A value that is not a known color name is retried as a hexadecimal ARGB integer,
            // which is the form Color.Name produces for colors built from ARGB values, so Save and
            // Load round-trip them. Text that is neither a known name nor valid hex keeps the
            // FromName result.
            if (!p.Color.IsKnownColor && int.TryParse(color.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                p.Color = System.Drawing.Color.FromArgb(argb);
            // Missing dashStyle and width attributes leave the Solid and 1 defaults in place;
            // present ones are converted by OutputDesignLayout helpers, which report the element
            // and attribute names.
            if (dashStyle != null)
                p.DashStyle = OutputDesignLayout.StringToEnum<DashStyle>(dashStyle.Value, "PenType", "dashStyle");
            if (width != null)
                p.Width = OutputDesignLayout.StringToFloat(width.Value, "PenType", "penTypeWidth");

            return p;
        }

        internal void Save(XmlDocument designLayoutDocument, XmlElement penTypes)
        {
            XmlElement penType = designLayoutDocument.CreateElement("PenType");
            penTypes.AppendChild(penType);

            XmlAttribute name = designLayoutDocument.CreateAttribute("name");
            name.Value = this.TypeName.ToString();
            penType.Attributes.Append(name);

            // Color is always written using Color.Name, never as rgb, so loading a pen that used
            // rgb and saving it again writes a color attribute instead.
            XmlAttribute color = designLayoutDocument.CreateAttribute("color");
            color.Value = this.Color.Name.ToString();
            penType.Attributes.Append(color);

            // Default values are omitted: a solid pen of width 1 saves only name and color.
            if (this.DashStyle != DashStyle.Solid)
            {
                XmlAttribute dashStyle = designLayoutDocument.CreateAttribute("dashStyle");
                dashStyle.Value = this.DashStyle.ToString();
                penType.Attributes.Append(dashStyle);
            }

            if (this.Width != 1f)
            {
                XmlAttribute width = designLayoutDocument.CreateAttribute("width");
                width.Value = this.Width.ToString();
                penType.Attributes.Append(width);
            }
        }
    }

    /// <summary>
    /// Name lookups scan the list in order, so with duplicate names the first pen wins.
    /// </summary>
    public class PenTypeCollection : List<PenType>
    {
        internal PenTypeCollection()
        {
        }

        /// <summary>
        /// Throws for an unknown name; use Find when a missing pen should give null instead.
        /// </summary>
        public PenType this[string name]
        {
            get
            {
                foreach (PenType p in this)
                {
                    if (p.TypeName == name)
                        return p;
                }
                throw new Exception(string.Format("存在しないペンタイプ名'{0}'が指定されました。", name));
            }
        }

        public PenType Find(string name)
        {
            foreach (PenType p in this)
            {
                if (p.TypeName == name)
                    return p;
            }
            return null;
        }

        /// <summary>
        /// Returns a plain List of per-pen copies, not a PenTypeCollection.
        /// </summary>
        public List<PenType> ClonePenTypes()
        {
            List<PenType> copyList = new List<PenType>();
            foreach (PenType p in this)
            {
                copyList.Add((PenType)p.Clone());
            }
            return copyList;
        }

        /// <summary>
        /// TypeDeclarations must be present once, while PenTypes is optional: the helper returns
        /// false when it is absent, and the collection then stays empty. GetElementsByTagName also
        /// finds PenType elements nested deeper under PenTypes.
        /// </summary>
        internal void Load(XmlElement outputDesign)
        {
            XmlNodeList typeDeclarationsList = outputDesign.GetElementsByTagName("TypeDeclarations");
            OutputDesignLayout.ValidateSingleNodeList(typeDeclarationsList, "TypeDeclarations");

            XmlNodeList penTypesList = ((XmlElement)typeDeclarationsList[0]).GetElementsByTagName("PenTypes");
            if (OutputDesignLayout.ValidateSingleOrEmptyNodeList(penTypesList, "PenTypes"))
            {
                foreach (XmlElement penType in ((XmlElement)penTypesList[0]).GetElementsByTagName("PenType"))
                {
                    this.Add(PenType.Load(penType));
                }
            }
        }

        internal void Save(XmlDocument designLayoutDocument, XmlElement typeDeclarations)
        {
            // An empty collection writes no PenTypes element, which Load accepts as no pens.
            if (Count == 0)
                return;

            XmlElement penTypes = designLayoutDocument.CreateElement("PenTypes");
            typeDeclarations.AppendChild(penTypes);

            foreach (PenType pen in this)
            {
                pen.Save(designLayoutDocument, penTypes);
            }
        }
    }
}
