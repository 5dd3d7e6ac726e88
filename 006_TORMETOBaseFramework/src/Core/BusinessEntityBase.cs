/*
 * Base for business entities that works by reflection over the concrete type's fields and
 * properties. Clone starts from a member-wise copy and then walks the class hierarchy to give the
 * copy its own lists and copies of nested entities. CopyTo walks the same hierarchy to write
 * values into another instance, and both use CloneItems for lists marked
 * CustomClonableEntityItems. Equals compares field by field while GetHashCode depends only on the
 * type. Validate finds static Validate<Property> methods by name, runs them, and keeps the
 * messages for GetInvalidMessage.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの基本クラスです。複製、値のコピー、項目検証の補助を提供します。
    /// </summary>
    [Serializable]
    public abstract class BusinessEntityBase : ICloneable
    {
        /// <summary>
        /// 自身の簡易コピー（メンバーごとのコピー）を返します。リスト（List&lt;T&gt;）は共有せず新しいリストにします。
        /// CustomClonableEntityItems を付けたリスト（明細など）は要素も複製し、ほかのリストはエンティティの要素を複製します（ほかの要素は同じものを持ちます）。
        /// 項目のエンティティ（ヘッダーなど）も複製します。
        /// </summary>
        public virtual object Clone()
        {
            // After MemberwiseClone the copy shares every reference field; the loop below replaces
            // only nested entities and lists.
            object clone = this.MemberwiseClone();
            // DeclaredOnly combined with the walk up BaseType reaches private fields declared in
            // base classes, which GetFields on the concrete type alone would not return.
            for (Type type = this.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var source = field.GetValue(this) as System.Collections.IList;
                    var entity = field.GetValue(this) as BusinessEntityBase;
                    if (entity != null)
                    {
                        // A nested entity is replaced by its own Clone, so headers and similar
                        // sub-entities are copied recursively.
                        field.SetValue(clone, entity.Clone());
                    }
                    if (source == null)
                    {
                        // Fields that are not lists keep the value MemberwiseClone gave them.
                        continue;
                    }
                    if (field.IsDefined(typeof(CustomClonableEntityItemsAttribute), false))
                    {
                        field.SetValue(clone, CloneItems(source));
                    }
                    else if (source.GetType().IsGenericType && source.GetType().GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                    {
                        // A List<T> without the attribute is rebuilt through the constructor that
                        // takes a collection, then its entity items are cloned in place; other
                        // IList types, such as arrays, stay shared with the original.
                        var copy = (System.Collections.IList)Activator.CreateInstance(source.GetType(), source);
                        for (int i = 0; i < copy.Count; i++)
                        {
                            var item = copy[i] as BusinessEntityBase;
                            if (item != null)
                            {
                                copy[i] = item.Clone();
                            }
                        }
                        field.SetValue(clone, copy);
                    }
                }
            }
            return clone;
        }

        /// <summary>リストの要素を複製した新しいリスト（CustomClonableEntityItems のリストの複製）</summary>
        private static System.Collections.IList CloneItems(System.Collections.IList source)
        {
            // Creates an empty list of the same runtime type, so that type needs a public
            // parameterless constructor.
            var copy = (System.Collections.IList)Activator.CreateInstance(source.GetType());
            foreach (object item in source)
            {
                ICustomClonable customClonable = item as ICustomClonable;
                ICloneable cloneable = item as ICloneable;
                // CustomizedClone takes precedence over Clone; an item with neither interface is
                // added as the same reference.
                copy.Add(customClonable != null ? customClonable.CustomizedClone() : cloneable != null ? cloneable.Clone() : item);
            }
            return copy;
        }

        /// <summary>
        /// 同じ型で、各項目（フィールド）の値が等しいかを返します。リスト（明細など）は要素ごとに比べます。
        /// シリアル化しない項目と、CustomIgnoredEntityItem で EqualsOperation を false にした項目は比べません。
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // The runtime types must match exactly, so an entity never equals an instance of a
            // derived type.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            // Names come from CustomIgnoredEntityItem attributes on the class and its bases; an
            // attribute whose EqualsOperation stays true excludes nothing.
            var ignored = new System.Collections.Generic.HashSet<string>(this.GetType().GetCustomAttributes(typeof(CustomIgnoredEntityItemAttribute), true)
                .Cast<CustomIgnoredEntityItemAttribute>().Where(item => !item.EqualsOperation).Select(item => item.ItemName));
            for (Type type = this.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // NonSerialized fields such as m_BaseInvalidMessage and delegate fields such
                    // as event handlers never affect equality.
                    if (field.IsNotSerialized || ignored.Contains(field.Name) || typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    if (!ItemEquals(field.GetValue(this), field.GetValue(obj)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool ItemEquals(object left, object right)
        {
            var leftList = left as System.Collections.IList;
            var rightList = right as System.Collections.IList;
            if (leftList != null && rightList != null)
            {
                // Lists are equal when their counts match and the items at each index are equal by
                // object.Equals, which calls this Equals again for entity items; order matters.
                return leftList.Count == rightList.Count && Enumerable.Range(0, leftList.Count).All(i => object.Equals(leftList[i], rightList[i]));
            }
            return object.Equals(left, right);
        }

        /// <summary>値で比べるので、同じ型のエンティティは同じハッシュ値です。</summary>
        public override int GetHashCode()
        {
            // Field values can change while an entity sits in a collection, so only the type is
            // hashed; equal entities always share a type and so a hash, and every entity of one
            // type gets the same hash.
            return this.GetType().GetHashCode();
        }

        /// <summary>シリアル化を通した完全なコピーを返します。</summary>
        public virtual object CloneBySerializer()
        {
            using (var stream = new MemoryStream())
            {
                // BinaryFormatter needs every object in the graph to be serializable and throws
                // otherwise; unlike Clone it copies all nested objects, but NonSerialized fields
                // come back with default values.
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Not serialized, so after deserialization or CloneBySerializer this is null rather than
        /// empty, which GetInvalidMessage absorbs with ??.
        /// </summary>
        [NonSerialized]
        private string m_BaseInvalidMessage = string.Empty;

        /// <summary>表示用のエンティティ名を取得します（エラーメッセージに使います）。既定は型の名前です。</summary>
        public virtual string DisplayEntity
        {
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// 各プロパティを、エンティティが持つ同じ名前の検証メソッド
        /// （static bool Validate〈プロパティ名〉(値, bool throwOnError, object tag)）で検証します。
        /// 見つかった誤りは GetInvalidMessage で取得できます。
        /// </summary>
        public virtual bool Validate()
        {
            var messages = new StringBuilder();
            Type type = this.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // Indexers and write-only properties are skipped because their value cannot be
                // read without arguments.
                if (property.GetIndexParameters().Length != 0 || !property.CanRead)
                {
                    continue;
                }
                // FlattenHierarchy lets a validator declared on a base class be found; for
                // example, a string property Code matches public static bool ValidateCode(string
                // value, bool throwOnError, object tag).
                MethodInfo validator = type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                    .FirstOrDefault(m => m.Name == "Validate" + property.Name && m.ReturnType == typeof(bool) && IsItemValidator(m, property.PropertyType));
                if (validator == null)
                {
                    continue;
                }
                try
                {
                    // throwOnError is passed as true, so failure shows up as an exception and the
                    // bool return is ignored; reflection wraps what the validator throws in
                    // TargetInvocationException, and only a wrapped TormetoBEException is
                    // collected, so any other exception leaves Validate.
                    validator.Invoke(null, new object[] { property.GetValue(this, null), true, this });
                }
                catch (TargetInvocationException ex) when (ex.InnerException is TormetoBEException)
                {
                    messages.AppendLine(ex.InnerException.Message);
                }
            }
            // Each call replaces the previous messages; the entity is valid when no validator
            // threw.
            m_BaseInvalidMessage = messages.ToString();
            return messages.Length == 0;
        }

        private static bool IsItemValidator(MethodInfo method, Type valueType)
        {
            ParameterInfo[] parameters = method.GetParameters();
            // The first parameter only has to accept the property's type, so a validator taking
            // object matches a property of any type.
            return parameters.Length == 3 && parameters[0].ParameterType.IsAssignableFrom(valueType)
                && parameters[1].ParameterType == typeof(bool) && parameters[2].ParameterType == typeof(object);
        }

        /// <summary>直前の Validate で見つかった誤りの説明を返します。</summary>
        public virtual string GetInvalidMessage()
        {
            return m_BaseInvalidMessage ?? string.Empty;
        }

        /// <summary>自身のフィールド値を指定したオブジェクトにコピーします。</summary>
        public void CopyTo(object obj)
        {
            // A null argument reaches the other overload and raises ArgumentNullException there;
            // an object that is not an entity fails the cast with InvalidCastException.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>自身のフィールド値を指定したオブジェクトにコピーします。</summary>
        /// <param name="obj">コピー先（自身と同じ型か派生型）。</param>
        public void CopyTo(BusinessEntityBase obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            for (Type type = this.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                // Hierarchy levels the target does not inherit are skipped, so copying into a
                // base-type instance writes only the base fields.
                if (!type.IsInstanceOfType(obj))
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // readonly のリスト（コンストラクタで作ったもの）は共有せず、コピー先自身のリストに中身を写します。
                    System.Collections.IList targetList = field.IsInitOnly ? field.GetValue(obj) as System.Collections.IList : null;
                    System.Collections.IList sourceList = field.GetValue(this) as System.Collections.IList;
                    // Arrays are fixed-size and so go on to the later branches.
                    if (targetList != null && sourceList != null && !targetList.IsReadOnly && !targetList.IsFixedSize)
                    {
                        // When both fields hold the same list, Clear would empty it before the
                        // copy, so the contents are left as they are.
                        if (!object.ReferenceEquals(targetList, sourceList))
                        {
                            targetList.Clear();
                            foreach (object item in sourceList)
                            {
                                targetList.Add(item);
                            }
                        }
                        continue;
                    }
                    // CustomClonableEntityItems のリスト（明細など）は Clone と同じく共有せず、要素を複製した新しいリストにします。
                    if (sourceList != null && field.IsDefined(typeof(CustomClonableEntityItemsAttribute), false))
                    {
                        field.SetValue(obj, CloneItems(sourceList));
                        continue;
                    }
                    // Everything else, including nested entities and plain lists, is assigned by
                    // reference, so source and target share those objects afterwards.
                    field.SetValue(obj, field.GetValue(this));
                }
            }
        }

        /// <summary>
        /// 項目の検証処理を実行します。検証処理が TormetoBEException をスローしたとき、
        /// throwOnError が true なら例外をそのまま送出し、false なら false を返します。
        /// </summary>
        public static bool ValidateItemHelper(bool throwOnError, Action validate)
        {
            try
            {
                validate();
                return true;
            }
            catch (TormetoBEException)
            {
                // Only TormetoBEException is handled here; any other exception from validate
                // passes through whatever throwOnError is.
                if (throwOnError)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// データベースに保存できない文字（基本多言語面の外の文字）を含む文字列プロパティがあるか調べ、
        /// あれば true を返して最初に見つかった値を <paramref name="targetData"/> に返します。
        /// </summary>
        public bool ExistsUnusableStringOnDream21(out string targetData)
        {
            foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // Only readable, non-indexed string properties are checked, and the first hit ends
                // the search.
                if (property.PropertyType != typeof(string) || property.GetIndexParameters().Length != 0 || !property.CanRead)
                {
                    continue;
                }
                var value = (string)property.GetValue(this, null);
                string found;
                if (StringTool.ExistsSupplementaryPlane(value, out found))
                {
                    // The whole property value is returned, not only the character the helper
                    // reports in found.
                    targetData = value;
                    return true;
                }
            }
            targetData = null;
            return false;
        }

        /// <summary>ToStringParameter 属性を付けたプロパティの名前と値を列挙した文字列を返します。</summary>
        public override string ToString()
        {
            var text = new StringBuilder(this.GetType().Name);
            var properties = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.GetIndexParameters().Length == 0 && p.IsDefined(typeof(ToStringParameterAttribute), true));
            foreach (PropertyInfo property in properties)
            {
                // Each marked property adds " Name=value", giving for example "Customer Code=001
                // Rank=A"; a null value shows as nothing after the equals sign.
                text.AppendFormat(" {0}={1}", property.Name, property.GetValue(this, null));
            }
            return text.ToString();
        }
    }
}
