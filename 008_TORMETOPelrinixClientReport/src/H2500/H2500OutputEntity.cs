/*
 * Wraps a copied BEH2500 record as one report output row, adding key-3, tax, mark and total
 * fields, and exposes the key-1 code and names through the bookmark interface. The constructor
 * fills the inherited fields from the source record and leaves the row-type list empty. The
 * remaining properties are plain storage, set by the code that builds the rows.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// 出力用データクラス
    /// </summary>
    public class H2500OutputEntity : BEH2500, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// 小計などの行種で利用する種別。
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="target">コピー元のデータ。</param>
        public H2500OutputEntity(BEH2500 target)
        {
            // CopyTo is called on the source record with this instance as the target, so the
            // inherited BEH2500 values come from that record before any of this class's own
            // properties are set.
            target.CopyTo(this);
            // The list field is created by its initializer before this body runs, and clearing it
            // here makes each new row start with an empty row-type list even after the copy.
            this.AnyRowTypes.Clear();
        }

        /// <summary>
        /// キー２タイトル。
        /// </summary>
        public string Key2Title
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the key-2 total row; like the other auto-properties here, it stays null
        /// until the row-building code sets it.
        /// </summary>
        public string Key2TotalCaption
        {
            get;
            set;
        }

        public string Key1TotalCaption
        {
            get;
            set;
        }

        /// <summary>
        /// キー３コード。
        /// </summary>
        public string Key3Code
        {
            get;
            set;
        }

        /// <summary>
        /// キー３名称１。
        /// </summary>
        public string Key3Mei1
        {
            get;
            set;
        }

        /// <summary>
        /// キー３名称２。
        /// </summary>
        public string Key3Mei2
        {
            get;
            set;
        }

        /// <summary>
        /// 消費税率_To。
        /// </summary>
        public string ZeiRitsuTo
        {
            get;
            set;
        }

        /// <summary>
        /// 消費税。
        /// </summary>
        public decimal? Syohizei
        {
            // Being nullable, this lets a row carry no tax amount at all, which is different from
            // a zero amount; the text form is kept separately in SyohizeiTo.
            get;
            set;
        }

        /// <summary>
        /// 消費税_To。
        /// </summary>
        public string SyohizeiTo
        {
            get;
            set;
        }

        /// <summary>
        /// 規格_色_サイズ。
        /// </summary>
        public string Kikaku_Color_Size
        {
            get;
            set;
        }

        public string Mark
        {
            get;
            set;
        }
        public string DenpyoTotal
        {
            get;
            set;
        }

        /// <summary>
        /// ブックマークに利用するコードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark code, name 1 and name 2 are read-only views of the inherited key-1
            // fields, so the bookmark always follows whatever key-1 values the row currently
            // holds.
            get
            {
                return base.Key1Code;
            }
        }

        /// <summary>
        /// ブックマークに利用する名称１を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return base.Key1Mei1;
            }
        }

        /// <summary>
        /// ブックマークに利用する名称２を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                return base.Key1Mei2;
            }
        }

        public string RowType
        {
            get;
            set;
        }

        /// <summary>
        /// 小計などの行種で利用する種別を取得します。
        /// </summary>
        internal List<string> AnyRowTypes
        {
            // This returns the same list instance each time; the reference cannot be replaced, but
            // code in the same assembly can add and remove entries directly.
            get
            {
                return this.m_AnyRowTypes;
            }
        }
    }
}
