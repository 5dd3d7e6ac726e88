/*
 * Holds document header settings: output file path, calendar mode, visibility flags for company
 * name, page, print date and user info, printer-font use, file open type, text-file header options
 * and free custom lines. All of them are plain read/write properties with no validation.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    public partial class OutputDocumentHeader : ICloneable
    {
        private string m_FilePath;
        private KoyomiMode m_KoyomiMode;
        private bool m_CompanyNameVisible;
        private string m_CompanyName;
        private bool m_PageVisible;
        private bool m_PrintDateVisible;
        private bool m_PrintUserInfoVisible;
        private FileOpenType m_FileOpenType;

        /// <summary>
        /// Shared, not duplicated, by Clone: replacing the array on one copy leaves the other
        /// alone, but changing its elements affects both.
        /// </summary>
        public string[] CustomLines { get; set; }

        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        public KoyomiMode KoyomiMode
        {
            get { return m_KoyomiMode; }
            set { m_KoyomiMode = value; }
        }

        public bool CompanyNameVisible
        {
            get { return m_CompanyNameVisible; }
            set { m_CompanyNameVisible = value; }
        }

        public string CompanyName
        {
            get { return m_CompanyName; }
            set { m_CompanyName = value; }
        }

        public bool PageVisible
        {
            get { return m_PageVisible; }
            set { m_PageVisible = value; }
        }

        public bool PrintDateVisible
        {
            get { return m_PrintDateVisible; }
            set { m_PrintDateVisible = value; }
        }

        public bool PrintUserInfoVisible
        {
            get { return m_PrintUserInfoVisible; }
            set { m_PrintUserInfoVisible = value; }
        }

        public bool UsePrinterFont { get; set; }

        public FileOpenType FileOpenType
        {
            get { return m_FileOpenType; }
            set { m_FileOpenType = value; }
        }

        /// <summary>
        /// テキストファイル出力項目名ヘッダ設定
        /// </summary>
        public bool TextFileItemNameHeader { get; set; }

        /// <summary>
        /// ヘッダーに各PG（SIWAKE等）のバージョン情報出力の設定
        /// </summary>
        public bool TextFileVersion { get; set; }

        /// <summary>
        /// 複製を行います。
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies every field; strings and enums are independent afterwards,
            // and the arrays are the only values the copy shares.
            return (OutputDocumentHeader)this.MemberwiseClone();
        }
    }
}
