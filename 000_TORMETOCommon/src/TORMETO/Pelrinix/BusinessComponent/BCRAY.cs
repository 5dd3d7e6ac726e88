/*
 * Lists the registered slip and label layouts of one kind. It scans the design folder for file
 * names that carry a division number and a layout number, filters them against the condition and
 * sorts them. The file name supplies the numbers, and the XML content supplies the display name
 * and, through Matches, the branch and barcode attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 登録された伝票・ラベルの様式（RAY）を読むビジネスコンポーネントです。様式は帳票の設計書のフォルダー（config/designs）の
    /// TORMETO.Pelrinix.RAY&lt;種類&gt;.&lt;区分&gt;.&lt;番号&gt;.OutputDesign.xml（種類 M は見積書、B はバーコードラベル）で、
    /// 名前は設計書の OutputDesign の name です。
    /// </summary>
    public partial class BCRAY
    {
        /// <summary>
        /// 種類の様式を条件の区分で探し、並び順に返します。
        /// </summary>
        /// <param name="kind">様式の種類（M・B など）</param>
        /// <param name="condition">条件</param>
        public virtual BusinessEntityResult<List<BERAY>> Find(string kind, BERAYCondition condition)
        {
            List<BERAY> list = new List<BERAY>();
            string folder = PelrinixOutputControllerBase.DesignFolder;
            // For kind B, TORMETO.Pelrinix.RAYB.3.12.OutputDesign.xml gives flid 3 and rayno 12.
            // The GetFiles wildcard also returns names with non-digit parts, which this regex
            // rejects.
            Regex pattern = new Regex(@"^TORMETO\.Pelrinix\.RAY" + Regex.Escape(kind) + @"\.(\d+)\.(\d+)\.OutputDesign\.xml$");
            // A missing folder yields an empty list, not an error.
            if (Directory.Exists(folder))
            {
                foreach (string path in Directory.GetFiles(folder, "TORMETO.Pelrinix.RAY" + kind + ".*.OutputDesign.xml"))
                {
                    Match match = pattern.Match(Path.GetFileName(path));
                    if (!match.Success)
                    {
                        continue;
                    }
                    BERAY ray = new BERAY()
                    {
                        ray_flid = short.Parse(match.Groups[1].Value),
                        ray_rayno = short.Parse(match.Groups[2].Value),
                        DesignName = Path.GetFileNameWithoutExtension(path),
                    };
                    // Example: rayno 12 becomes "012". The numbers must fit a short, because
                    // short.Parse throws on larger digit runs.
                    ray.ray_cod = ray.ray_rayno.ToString("000");
                    if (condition.ray_flidOperator == WhereQueryOperator.Equal && ray.ray_flid != condition.ray_flid)
                    {
                        continue;
                    }
                    if (!Matches(ray, condition, path))
                    {
                        continue;
                    }
                    ray.ray_str0 = ReadName(path);
                    list.Add(ray);
                }
            }
            // Ray_Flid sorts numerically by division, then by number. Otherwise the sort uses the
            // zero-padded code compared ordinally, then the division.
            IEnumerable<BERAY> sorted = condition.OrderBy == BERAYCondition.OrderByType.Ray_Flid
                ? list.OrderBy(r => r.ray_flid).ThenBy(r => r.ray_rayno)
                : list.OrderBy(r => r.ray_cod, StringComparer.Ordinal).ThenBy(r => r.ray_flid);
            list = sorted.ToList();
            // Reversing the finished list makes both sort keys descending.
            if (condition.OrderByDirection)
            {
                list.Reverse();
            }
            return new BusinessEntityResult<List<BERAY>>() { Target = list };
        }

        /// <summary>設計書の名前（OutputDesign の name、なければファイル名）を読みます。</summary>
        private static string ReadName(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            string name = document.DocumentElement == null ? null : document.DocumentElement.GetAttribute("name");
            // GetAttribute gives an empty string for a missing name, which also falls back to the
            // file name without .xml.
            return string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(path) : name;
        }
    }
}
