/*
 * Pairs a permission type with the data type of its value for one program. Validate always returns
 * true because GetInvalidMessage checks nothing.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラムで設定できる権限の種類 1 つと、その値の形です。
    /// </summary>
    [Serializable]
    public class BECommonProgramPermType : BusinessEntityBase, IBusinessEntityBase
    {
        public BECommonPermType PermType { get; set; }
        public PermDataType DataType { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The nested PermType is not validated from here.
            return string.Empty;
        }
    }
}
