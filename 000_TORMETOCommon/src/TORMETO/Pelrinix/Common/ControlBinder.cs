/*
 * Copies values by reflection between paired properties of screen parts and entities. Add records
 * the pairs in order, and SetValues and GetValues walk them in opposite directions through Copy,
 * which looks up both properties by name and fits the value to the target type with Convert. Names
 * are checked only when a copy runs, so a bad name throws at that point, after earlier pairs in
 * the list have already been written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 画面の部品のプロパティとエンティティのプロパティを組にして、値を受け渡します。
    /// SetValues でエンティティから部品へ、GetValues で部品からエンティティへ写します（型が違えば変換します）。
    /// </summary>
    public class ControlBinder
    {
        /// <summary>
        /// Holds the two objects by reference, so each copy reads their state at that moment.
        /// </summary>
        private class Binding
        {
            public object Control;
            public string ControlProperty;
            public object Entity;
            public string EntityProperty;
        }

        /// <summary>
        /// Pairs are kept in Add order, and duplicates are allowed; because copies run in that
        /// order, a later pair aimed at the same target property wins.
        /// </summary>
        private readonly List<Binding> m_Bindings = new List<Binding>();

        /// <summary>部品のプロパティとエンティティのプロパティを組にします。</summary>
        /// <param name="control">部品</param>
        /// <param name="controlProperty">部品のプロパティ名</param>
        /// <param name="entity">エンティティ</param>
        /// <param name="entityProperty">エンティティのプロパティ名</param>
        public void Add(object control, string controlProperty, object entity, string entityProperty)
        {
            // Only the objects are checked here; a null or misspelled property name is accepted
            // and fails at the next SetValues or GetValues.
            if (control == null) throw new ArgumentNullException("control");
            if (entity == null) throw new ArgumentNullException("entity");
            m_Bindings.Add(new Binding() { Control = control, ControlProperty = controlProperty, Entity = entity, EntityProperty = entityProperty });
        }

        /// <summary>エンティティの値を部品に写します。</summary>
        public void SetValues()
        {
            foreach (Binding binding in m_Bindings)
            {
                Copy(binding.Entity, binding.EntityProperty, binding.Control, binding.ControlProperty);
            }
        }

        /// <summary>部品の値をエンティティに写します。</summary>
        public void GetValues()
        {
            foreach (Binding binding in m_Bindings)
            {
                Copy(binding.Control, binding.ControlProperty, binding.Entity, binding.EntityProperty);
            }
        }

        private static PropertyInfo GetProperty(object target, string name)
        {
            // Only public instance properties are found, inherited ones included; a static or
            // non-public property counts as missing.
            PropertyInfo property = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            if (property == null)
            {
                throw new ArgumentException(string.Format("{0} にプロパティ {1} がありません。", target.GetType().Name, name));
            }
            return property;
        }

        private static void Copy(object source, string sourceName, object target, string targetName)
        {
            PropertyInfo from = GetProperty(source, sourceName);
            PropertyInfo to = GetProperty(target, targetName);
            // Both lookups run first, so a missing name still throws; a read-only target is then
            // skipped without reading the source.
            if (!to.CanWrite)
            {
                return;
            }
            to.SetValue(target, Convert(from.GetValue(source, null), to.PropertyType), null);
        }

        private static object Convert(object value, Type type)
        {
            if (value == null)
            {
                // Null becomes the type's default: 0 for int, false for bool, an empty string for
                // string, and null for other reference types.
                return type.IsValueType ? Activator.CreateInstance(type) : (type == typeof(string) ? string.Empty : null);
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            // Enums go through ToInt32 first, so the string "2" or a long 2 becomes the enum value
            // 2.
            if (type.IsEnum)
            {
                return Enum.ToObject(type, System.Convert.ToInt32(value));
            }
            if (type == typeof(string))
            {
                return value.ToString();
            }
            // Covers string input such as "12" to int, which gives 12; a parse failure here is not
            // caught by the handler below.
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter != null && converter.CanConvertFrom(value.GetType()))
            {
                return converter.ConvertFrom(value);
            }
            try
            {
                // IntDate と DateTime などは型に定義された変換演算子で変換します。
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
                {
                    // The target type's operators are tried before the source type's, and the
                    // first match found is used; int to decimal resolves here through decimal's
                    // implicit operator.
                    if ((method.Name == "op_Explicit" || method.Name == "op_Implicit") && method.ReturnType == type
                        && method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    {
                        return method.Invoke(null, new object[] { value });
                    }
                }
                foreach (MethodInfo method in value.GetType().GetMethods(BindingFlags.Static | BindingFlags.Public))
                {
                    if ((method.Name == "op_Explicit" || method.Name == "op_Implicit") && method.ReturnType == type
                        && method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    {
                        return method.Invoke(null, new object[] { value });
                    }
                }
                // Last step for IConvertible values: 3.7 to int gives 4; a value that is not
                // IConvertible throws InvalidCastException.
                return System.Convert.ChangeType(value, type);
            }
            catch (InvalidCastException)
            {
                // Only InvalidCastException is rewrapped; overflow, format and operator-invocation
                // exceptions pass through as they are.
                throw new ArgumentException(string.Format("{0} を {1} に変換できません。", value.GetType().Name, type.Name));
            }
        }
    }
}
