/*
 * Holds one printed row of the report, built from a BES2400 and adding display strings, a RowType
 * layout name and a list of extra row types. The bookmark members read the key 1 code and names.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 商品別月別販売分析表の印刷データクラス
    /// </summary>
    internal partial class S2400OutputEntity : BES2400, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// This fills the new instance from target through target's CopyTo; the field initializer
        /// gives each instance its own AnyRowTypes list.
        /// </summary>
        public S2400OutputEntity(BES2400 target)
        {
            target.CopyTo(this);
        }

        /// <summary>
        /// 集計項目Ｃｏｄｅ３のコード、名称の表示用文字列
        /// </summary>
        public string Key3CodeMei1 { get; set; }

        /// <summary>
        /// 規格・色・サイズ
        /// </summary>
        public string Kikaku_Color_Size { get; set; }

        /// <summary>
        /// 出力種別毎の処理で出力対象行を判定する際に使用する行種別のリスト
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// The getter returns the same list every time, so callers change it in place.
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get { return m_AnyRowTypes; }
        }

        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// Bookmarks use key 1 values.
        /// </summary>
        public string BookMarkCode
        {
            get
            {
                return this.Key1Code;
            }
        }

        public string BookMarkMei1
        {
            get
            {
                return this.Key1Mei1;
            }
        }

        public string BookMarkMei2
        {
            get
            {
                return this.Key1Mei2;
            }
        }


        /// <summary>
        /// This holds the layout name chosen by SetRowType, or the name set on an inserted copy.
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// 集計項目２の見出し（月度、集計期間）
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary>
        /// 集計項目２の小計表示用文字列
        /// </summary>
        public string Key2TotalCaption { get; set; }

        /// <summary>
        /// 集計項目１の小計表示用文字列
        /// </summary>
        public string Key1TotalCaption { get; set; }

        #endregion
    }
}
