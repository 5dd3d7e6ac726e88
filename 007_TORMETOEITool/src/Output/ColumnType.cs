/*
 * Describes one column declaration of an output design and converts it to and from a ColumnType
 * XML element. A column's width is given either as the float Width (150 unless set) or as
 * WidthDigits. Load takes widthDigits when that attribute is present and width otherwise, and Save
 * writes widthDigits when it is non-zero and width otherwise, so after a save the two never appear
 * together. ExtendWidthKey and ExtendItemDesignDigits form a pair that is read and written only
 * together with the key.
 */
namespace TORMETO.OutputTools
{
    using System;
    using System.ComponentModel;
    using System.Xml;

    using TORMETO.BaseFramework;

    /// <summary>
    /// 列宣言の要素を表すクラス。
    /// </summary>
    public class ColumnType
    {
        /// <summary>
        /// Set only through TypeName, which passes each value to EntityValidator.CheckEmpty before
        /// storing it.
        /// </summary>
        private string m_TypeName;
        private int m_WidthDigits;
        private bool m_Fix;
        private string m_ExtendWidthKey;
        private int m_ExtendItemDesignDigits;

        /// <summary>
        /// Stays 150 when a column is loaded with widthDigits, because Load then never assigns
        /// Width.
        /// </summary>
        private float m_Width = 150;

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public ColumnType()
        {
            // Even the default name goes through the TypeName setter and its check.
            this.TypeName = "Column";
        }

        /// <summary>
        /// <see cref="ColumnType"/> インスタンスを初期化し、型名を指定します。
        /// </summary>
        /// <param name="name">型名。</param>
        public ColumnType(string name)
        {
            this.TypeName = name;
        }

        /// <summary>
        /// 型名を取得または設定します。
        /// </summary>
        public string TypeName
        {
            get
            {
                return this.m_TypeName;
            }

            set
            {
                EntityValidator.CheckEmpty(value);
                this.m_TypeName = value;
            }
        }

        /// <summary>
        /// 幅を取得または設定します。
        /// </summary>
        public float Width
        {
            get { return this.m_Width; }
            set { this.m_Width = value; }
        }

        /// <summary>
        /// 列幅（桁数指定）を取得または設定します。
        /// </summary>
        /// <remarks>
        /// 帳票パターンにおいて設計単位での列幅設定が必要な場合に利用する。
        /// 設定されている場合、<see cref="ColumnType.Width"/> プロパティの値は
        /// 使用されない。
        /// </remarks>
        [DefaultValue(typeof(int), "0")]
        public int WidthDigits
        {
            // Zero means no digit width; Save uses this to choose between writing widthDigits and
            // width.
            get { return this.m_WidthDigits; }
            set { this.m_WidthDigits = value; }
        }

        /// <summary>
        /// 印刷範囲からあふれても分割しないかを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        public bool Fix
        {
            get { return this.m_Fix; }
            set { this.m_Fix = value; }
        }

        /// <summary>
        /// 可変列幅キー
        /// </summary>
        [DefaultValue(typeof(string), "")]
        public string ExtendWidthKey
        {
            // The field starts as null, and Save treats null and empty alike through
            // IsNullOrEmpty.
            get { return this.m_ExtendWidthKey; }
            set { this.m_ExtendWidthKey = value; }
        }

        /// <summary>
        /// 可変列に指定した桁数(ｾｯﾄ分)
        /// </summary>
        [DefaultValue(typeof(int), "0")]
        public int ExtendItemDesignDigits
        {
            get { return this.m_ExtendItemDesignDigits; }
            set { this.m_ExtendItemDesignDigits = value; }
        }

        /// <summary>
        /// 現在のインスタンスの複製を作成します。
        /// </summary>
        /// <returns>クローン。</returns>
        public object Clone()
        {
            // Every field is a value type or a string, so the copy shares nothing with the
            // original that can later change.
            return (ColumnType)this.MemberwiseClone();
        }

        /// <summary>
        /// 現在のオブジェクトを表す文字列を返します。
        /// </summary>
        /// <returns>文字列。</returns>
        public override string ToString()
        {
            // Width is shown even when WidthDigits governs, e.g. "Amount, 150" for a column loaded
            // with widthDigits only.
            return string.Format("{0}, {1}", this.TypeName, this.Width);
        }

        /// <summary>
        /// Columnタイプのノードの内容を読み込み、<see cref="ColumnType"/> オブジェクトを作成します。
        /// </summary>
        /// <param name="columnType">columnTypeノードに対するXmlNode プロキシ。</param>
        /// <returns><see cref="ColumnType"/> オブジェクト。</returns>
        internal static ColumnType Load(XmlElement columnType)
        {
            // 必須属性の取得
            XmlAttribute nameAttr = columnType.Attributes["name"];

            // widthDigits属性指定時は、 widthは省略可能
            XmlAttribute widthAttr = columnType.Attributes["width"];

            XmlAttribute widthDigitsAttr = columnType.Attributes["widthDigits"];

            XmlAttribute extendWidthKeyAttr = columnType.Attributes["extendWidthKey"];
            XmlAttribute extendItemDesignDigitsAttr = columnType.Attributes["extendItemDesignDigits"];

            // 任意属性
            XmlAttribute fixAttr = columnType.Attributes["fix"];

            // A name and at least one of width or widthDigits are required; fix and the extend
            // attributes are optional.
            if (nameAttr == null || (widthAttr == null && widthDigitsAttr == null))
            {
                throw new Exception("ColumnType要素に必要な属性が見つかりませんでした。");
            }

            ColumnType columnTypeElmObj = new ColumnType(nameAttr.Value);

            // widthDigitAttrは任意属性
            if (widthDigitsAttr != null)
            {
                // When both width and widthDigits are present, widthDigits wins and the width
                // attribute is never parsed.
                columnTypeElmObj.WidthDigits = OutputDesignLayout.StringToInt32(widthDigitsAttr.Value, "ColumnType", "widthDigits");
            }
            else
            {
                columnTypeElmObj.Width = OutputDesignLayout.StringToFloat(widthAttr.Value, "ColumnType", "width");
            }

            // extendItemDesignDigits is read only when extendWidthKey is present; on its own it is
            // ignored.
            if (extendWidthKeyAttr != null)
            {
                columnTypeElmObj.ExtendWidthKey = extendWidthKeyAttr.Value;
                if (extendItemDesignDigitsAttr != null)
                {
                    columnTypeElmObj.ExtendItemDesignDigits = OutputDesignLayout.StringToInt32(extendItemDesignDigitsAttr.Value, "ColumnType", "extendItemDesignDigits");
                }
            }

            // Only "true" in any letter case sets Fix; any other value, such as "1", leaves it
            // false.
            if (fixAttr != null && String.Compare(fixAttr.Value, "true", true) == 0)
            {
                columnTypeElmObj.Fix = true;
            }

            return columnTypeElmObj;
        }

        /// <summary>
        /// 指定された XML ドキュメント上に Column属性 の要素を保存します
        /// </summary>
        /// <param name="designLayoutDocument">XMLドキュメント。</param>
        /// <param name="columnTypes">Columnタイプの要素。</param>
        internal void Save(XmlDocument designLayoutDocument, XmlElement columnTypes)
        {
            XmlElement columnTypeElement = designLayoutDocument.CreateElement("ColumnType");
            columnTypes.AppendChild(columnTypeElement);

            XmlAttribute nameAttr = designLayoutDocument.CreateAttribute("name");
            nameAttr.Value = this.TypeName.ToString();
            columnTypeElement.Attributes.Append(nameAttr);

            // Mirrors Load: a non-zero WidthDigits is written instead of width, so in that case
            // Width is not saved.
            if (this.WidthDigits != 0)
            {
                XmlAttribute widthDigitsAttr = designLayoutDocument.CreateAttribute("widthDigits");
                widthDigitsAttr.Value = this.WidthDigits.ToString();
                columnTypeElement.Attributes.Append(widthDigitsAttr);
            }
            else
            {
                XmlAttribute widthAttr = designLayoutDocument.CreateAttribute("width");
                widthAttr.Value = this.Width.ToString();
                columnTypeElement.Attributes.Append(widthAttr);
            }

            // The pair is written only when both parts are set, so a key with zero or negative
            // digits is dropped on save, and Load then sees neither.
            if (!String.IsNullOrEmpty(ExtendWidthKey)
             && ExtendItemDesignDigits > 0)
            {
                XmlAttribute extendWidthKeyAttr = designLayoutDocument.CreateAttribute("extendWidthKey");
                extendWidthKeyAttr.Value = this.ExtendWidthKey;
                columnTypeElement.Attributes.Append(extendWidthKeyAttr);

                XmlAttribute extendItemDesignDigitsAttr = designLayoutDocument.CreateAttribute("extendItemDesignDigits");
                extendItemDesignDigitsAttr.Value = this.ExtendItemDesignDigits.ToString();
                columnTypeElement.Attributes.Append(extendItemDesignDigitsAttr);
            }

            if (this.Fix)
            {
                XmlAttribute fixAttr = designLayoutDocument.CreateAttribute("fix");
                // bool.ToString gives "True", which Load's case-insensitive comparison accepts; a
                // false Fix is simply omitted and reads back as false.
                fixAttr.Value = this.Fix.ToString();
                columnTypeElement.Attributes.Append(fixAttr);
            }
        }
    }
}
