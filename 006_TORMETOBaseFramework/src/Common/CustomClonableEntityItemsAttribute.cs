/*
 * Attribute allowed once per field or property. It stores a Type, given to the constructor and
 * read-only afterwards, for code that copies the member's list items to read.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 複製時に要素を<see cref="ICustomClonable.CustomizedClone"/>で複製するリストを示します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class CustomClonableEntityItemsAttribute : Attribute
    {
        /// <summary>要素の複製に使うインターフェース</summary>
        public Type CloneInterface { get; private set; }

        /// <summary>新しいインスタンスを生成します。</summary>
        public CustomClonableEntityItemsAttribute(Type cloneInterface)
        {
            CloneInterface = cloneInterface;
        }
    }
}
