/*
 * Holds layout-wide data for the detailed daily report print, namely the page label, as a
 * BusinessEntityBase whose CopyTo and Clone are hidden by typed versions that pass straight
 * through to the base implementations.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 日報印刷(明細)レイアウトの全体情報
    /// </summary>
	/// <remarks>
	/// copy() , clone() 処理用
	/// </remarks>
    internal class BEPrintGlobal : BusinessEntityBase
    {
        #region フィールド

        #endregion


        #region プロパティ

        /// <summary>
        /// ヘッダ部下に表示されている「日報印刷」のページ数
        /// "1/1" など
        /// </summary>
        [ToStringParameter]
        public string JournalPage { get; set; }

        #endregion


        #region コンストラクタ

        #endregion


        #region publicメソッド

        /// <summary>
        /// このインスタンスの値を、指定したBEPrintGlobalへコピーします。
        /// </summary>
        public new void CopyTo(BEPrintGlobal obj)
        {
            // Taking a BEPrintGlobal parameter restricts callers of this overload to copying into
            // the same type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスを複製します。
        /// </summary>
        public new BEPrintGlobal Clone()
        {
            return (BEPrintGlobal)base.Clone();
        }

        #endregion


    }
}
