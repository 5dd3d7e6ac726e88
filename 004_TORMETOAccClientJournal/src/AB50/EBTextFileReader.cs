/*
 * Makes a TextFileReader usable through the ITextReader interface. Each interface member is
 * implemented explicitly and simply forwards to the matching base member, so callers holding an
 * ITextReader get the base class's open, read, validate and close behaviour unchanged.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.TextFileTools;
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AB50
{
    internal class EBTextFileReader : TextFileReader, ITextReader
    {
        //*************************************************************************
        //	初期化
        //*************************************************************************
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="encodingType">読込時の文字コード</param>
        /// <param name="separator">データ区切り</param>
        public EBTextFileReader(string filePath, TextEncodingType encodingType, TextFileSeparator separator)
            : base(filePath, encodingType, separator)
        {
        }

        #region interface

        /// <summary>
        /// Explicit implementations can only be reached through an ITextReader reference, and none
        /// of them adds logic or state of its own.
        /// </summary>
        TextItemSchemaCollection ITextReader.Schemas
        {
            get { return base.Schemas; }
        }

        List<TextItem> ITextReader.Items
        {
            get { return base.Items; }
        }

        int ITextReader.LineNumber
        {
            get { return base.LineNumber; }
        }

        bool ITextReader.Open()
        {
            return base.Open();
        }

        bool ITextReader.ReadLine()
        {
            return base.ReadLine();
        }

        bool ITextReader.ValidateLine()
        {
            return base.ValidateLine();
        }

        void ITextReader.Close()
        {
            base.Close();
        }

        #endregion
    }
}
