/*
 * Describes named row types (height, Excel heights, kind, default flag) and reads and writes them
 * as RowType elements inside TypeDeclarations/RowTypes in a layout XML. The Caption name is
 * special: Load forces its kind to Caption, and FindDefaultRow never returns it. RowTypeCollection
 * finds rows by name, picks a default body row, copies rows, and requires at least one RowType
 * when loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// A row starts with height 90, kind Details, not default, and an empty Excel height list.
    /// </summary>
    public class RowType
    {
        /// <summary>
        /// The reserved name that Load maps to RowKind.Caption and that FindDefaultRow skips.
        /// </summary>
        public const string Caption = "Caption";

        private string m_TypeName;
        private bool m_Default;
        private float m_Height = 90;
        /// <summary>
        /// Holds optional per-row heights for Excel output; Save writes them as a comma-separated
        /// list only when the list has entries.
        /// </summary>
        private List<float> m_ExcelHeightList = new List<float>();
        private RowKind m_Kind = RowKind.Details;

        public RowType()
        {
            TypeName = "Row";
        }

        public RowType(string name)
        {
            TypeName = name;
        }

        public RowType(string name, float height, RowKind kind)
        {
            TypeName = name;
            Height = height;
            Kind = kind;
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

        public float Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public List<float> ExcelHeightList
        {
            get { return m_ExcelHeightList; }
            set { m_ExcelHeightList = value; }
        }

        [DefaultValue(typeof(bool), "false")]
        public bool Default
        {
            get { return m_Default; }
            set { m_Default = value; }
        }

        public RowKind Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy, so the copy and the source share the same
        /// ExcelHeightList instance; a new list has to be assigned to separate them.
        /// </summary>
        public object Clone()
        {
            RowType row = new RowType(TypeName);
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", TypeName, Height, Kind, Default);
        }

        /// <summary>
        /// name and height are required; excelHeight, kind and default are optional and keep the
        /// constructor's defaults when missing.
        /// </summary>
        internal static RowType Load(XmlElement rowType)
        {
            XmlAttribute name = rowType.Attributes["name"];
            XmlAttribute height = rowType.Attributes["height"];
            XmlAttribute excelHeight = rowType.Attributes["excelHeight"];
            XmlAttribute kind = rowType.Attributes["kind"];
            XmlAttribute defaultAttribute = rowType.Attributes["default"];

            if (name == null || height == null)
                throw new Exception("RowType要素に必要な属性が見つかりませんでした。");

            RowType r = new RowType(name.Value);
            r.Height = OutputDesignLayout.StringToFloat(height.Value, "RowType", "height");

            if (excelHeight != null)
            {
                // Split on commas and trimmed, so "10, 12.5" gives the two heights 10 and 12.5.
                // Each value goes through float.Parse, which throws on text that is not a number.
                var splitValue = excelHeight.Value.Split(',');
                r.ExcelHeightList.AddRange(splitValue.Select(value => float.Parse(value.Trim())));
            }

            // The Caption name overrides any kind attribute, so a row named Caption is always
            // loaded with kind Caption.
            if (name.Value.ToString() == Caption)
            {
                r.Kind = RowKind.Caption;
            }
            else if (kind != null)
            {
                r.Kind = OutputDesignLayout.StringToEnum<RowKind>(kind.Value, "RowType", "kind");
            }

            // Only the text "true" turns the flag on, compared without regard to case, so "TRUE"
            // counts and any other text leaves it false.
            if (defaultAttribute != null && string.Compare(defaultAttribute.Value, "true", true) == 0)
                r.Default = true;

            return r;
        }

        /// <summary>
        /// 現在の<see cref="RowType"/>オブジェクトの設定をXmlデータに書き込みます。
        /// </summary>
        /// <param name="designLayoutDocument"></param>
        /// <param name="rowTypes"></param>
        internal void Save(XmlDocument designLayoutDocument, XmlElement rowTypes)
        {
            XmlElement rowType = designLayoutDocument.CreateElement("RowType");
            rowTypes.AppendChild(rowType);

            XmlAttribute name = designLayoutDocument.CreateAttribute("name");
            name.Value = this.TypeName.ToString();
            rowType.Attributes.Append(name);

            XmlAttribute height = designLayoutDocument.CreateAttribute("height");
            height.Value = this.Height.ToString();
            rowType.Attributes.Append(height);

            // Both null and empty lists are skipped, so a row without Excel heights writes no
            // excelHeight attribute.
            if (ExcelHeightList != null && 0 < ExcelHeightList.Count)
            {
                XmlAttribute excelHeight = designLayoutDocument.CreateAttribute("excelHeight");
                excelHeight.Value = string.Join(",", ExcelHeightList.Select(value => value.ToString()).ToArray());
                rowType.Attributes.Append(excelHeight);
            }

            // kind is always written, unlike default, which only appears when set.
            XmlAttribute kind = designLayoutDocument.CreateAttribute("kind");
            kind.Value = this.Kind.ToString();
            rowType.Attributes.Append(kind);

            if (Default)
            {
                XmlAttribute defaultAttribute = designLayoutDocument.CreateAttribute("default");
                defaultAttribute.Value = this.Default.ToString();
                rowType.Attributes.Append(defaultAttribute);
            }
        }
    }

    /// <summary>
    /// Name lookups scan in list order, so with duplicate names the first row wins.
    /// </summary>
    public class RowTypeCollection : List<RowType>
    {
        internal RowTypeCollection()
        {
        }

        /// <summary>
        /// Throws for an unknown name, while Find returns null.
        /// </summary>
        public RowType this[string name]
        {
            get
            {
                foreach (RowType r in this)
                {
                    if (r.TypeName == name)
                        return r;
                }

                throw new Exception(string.Format("存在しない行タイプ名'{0}'が指定されました。", name));
            }
        }

        public RowType Find(string name)
        {
            foreach (RowType r in this)
            {
                if (r.TypeName == name)
                    return r;
            }
            return null;
        }

        /// <summary>
        /// 既定の<see cref="RowType"/>取得します。<br/>
        /// （ Defaultプロパティがtrueの設定がある場合、その設定を取得します。 それ以外の場合は、最初のRowTyepを取得します。 ）
        /// </summary>
        /// <returns></returns>
        public RowType FindDefaultRow()
        {
            // The first row flagged Default wins unless it is named Caption. With no usable
            // flagged row, the first row not named Caption is returned, and null when every row is
            // Caption or the list is empty. For example, [Caption, A, B(default)] gives B,
            // [Caption, A] gives A, and [Caption] gives null.
            foreach (RowType r in this)
            {
                if (r.Default && r.TypeName != RowType.Caption)
                    return r;
            }
            if (Count != 0)
            {
                foreach (RowType r in this)
                {
                    if (r.TypeName != RowType.Caption)
                        return r;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns a plain List of per-row shallow copies; see Clone for the shared Excel height
        /// lists.
        /// </summary>
        public List<RowType> CloneRowTypes()
        {
            List<RowType> copyList = new List<RowType>();
            foreach (RowType r in this)
            {
                copyList.Add((RowType)r.Clone());
            }
            return copyList;
        }

        /// <summary>
        /// RowType要素コレクションをロードして要素情報を設定します。
        /// </summary>
        /// <param name="outputDesign"></param>
        internal void Load(XmlElement outputDesign)
        {
            // TypeDeclarations and RowTypes are both required here, unlike PenTypes, and each is
            // checked by ValidateSingleNodeList before element 0 is read.
            XmlNodeList typeDeclarationsList = outputDesign.GetElementsByTagName("TypeDeclarations");
            OutputDesignLayout.ValidateSingleNodeList(typeDeclarationsList, "TypeDeclarations");

            XmlNodeList rowTypesList = ((XmlElement)typeDeclarationsList[0]).GetElementsByTagName("RowTypes");
            OutputDesignLayout.ValidateSingleNodeList(rowTypesList, "RowTypes");

            foreach (XmlElement rowType in ((XmlElement)rowTypesList[0]).GetElementsByTagName("RowType"))
            {
                this.Add(RowType.Load(rowType));
            }

            // A layout with a RowTypes element but no RowType inside is rejected, so a successful
            // load always leaves at least one row type.
            if (this.Count <= 0)
            {
                throw new Exception("有効なRowType要素が見つかりませんでした。");
            }
        }

        /// <summary>
        /// 現在の<see cref="RowTypeCollection"/>オブジェクトの設定をXmlデータに書き込みます。
        /// </summary>
        /// <param name="designLayoutDocument"></param>
        /// <param name="typeDeclarations"></param>
        internal void Save(XmlDocument designLayoutDocument, XmlElement typeDeclarations)
        {
            // An empty collection returns without writing anything, so no RowTypes element is
            // created.
            if (Count == 0)
                return;

            XmlElement rowTypes = designLayoutDocument.CreateElement("RowTypes");
            typeDeclarations.AppendChild(rowTypes);

            foreach (RowType row in this)
            {
                row.Save(designLayoutDocument, rowTypes);
            }
        }
    }
}
