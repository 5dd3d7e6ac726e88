/*
 * Marks a property to be shown in a property grid only while another named property has one of the
 * listed values. The attribute only stores the two strings; the filtering is done by whatever
 * reads it.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 別のプロパティが指定した値のときだけプロパティを表示することを示します(プロパティグリッド用)。
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DynamicPropertyFilterAttribute : Attribute
    {
        /// <summary>表示を決めるプロパティの名前</summary>
        public string PropertyName { get; private set; }

        /// <summary>表示するときの値(カンマ区切りで複数)</summary>
        public string ShowOn { get; private set; }

        /// <summary>新しいインスタンスを生成します。</summary>
        public DynamicPropertyFilterAttribute(string propertyName, string showOn)
        {
            PropertyName = propertyName;
            ShowOn = showOn;
        }
    }
}
