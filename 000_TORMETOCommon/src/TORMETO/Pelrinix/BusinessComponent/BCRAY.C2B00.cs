/*
 * Decides whether one design file found by Find passes the remaining filter conditions, and copies
 * branch and barcode settings from the design root onto the BERAY once it gets as far as reading
 * the file.
 */
using System.Globalization;
using System.Xml;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    public partial class BCRAY
    {
        /// <summary>
        /// 区分の一覧・番号・枝番の条件に合えば true を返します。合うとき、設計書のルートの属性 ray_eda・ray_intgNN（バーコードの設定）を写します。
        /// </summary>
        private static bool Matches(BERAY ray, BERAYCondition condition, string path)
        {
            // A null collection disables the IsIn test instead of rejecting every design; Find
            // checks the flid Equal test before this runs.
            if (condition.ray_flidOperator == WhereQueryOperator.IsIn && condition.ray_flidCollection != null && !condition.ray_flidCollection.Contains(ray.ray_flid))
            {
                return false;
            }
            if (condition.ray_raynoOperator == WhereQueryOperator.Equal && ray.ray_rayno != condition.ray_rayno)
            {
                return false;
            }
            if (condition.ray_raynoOperator == WhereQueryOperator.IsIn && condition.ray_raynoCollection != null && !condition.ray_raynoCollection.Contains(ray.ray_rayno))
            {
                return false;
            }
            // The file is loaded only after the cheap number checks pass, and the attributes are
            // copied before the eda test, so a design rejected there still has them set.
            XmlDocument document = new XmlDocument();
            document.Load(path);
            XmlElement root = document.DocumentElement;
            ray.ray_eda = ReadShort(root, "ray_eda");
            ray.ray_intg19 = ReadShort(root, "ray_intg19");
            ray.ray_intg22 = ReadShort(root, "ray_intg22");
            ray.ray_intg23 = ReadShort(root, "ray_intg23");
            ray.ray_intg24 = ReadShort(root, "ray_intg24");
            ray.ray_intg25 = ReadShort(root, "ray_intg25");
            ray.ray_intg28 = ReadShort(root, "ray_intg28");
            return condition.ray_edaOperator != WhereQueryOperator.Equal || ray.ray_eda == condition.ray_eda;
        }

        /// <summary>ルートの属性を数値で読みます（なければ 0）。</summary>
        private static short ReadShort(XmlElement root, string name)
        {
            short value;
            // A missing attribute yields an empty string; that, and any non-numeric or
            // out-of-range text such as "40000", gives 0.
            return root != null && short.TryParse(root.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (short)0;
        }
    }
}
