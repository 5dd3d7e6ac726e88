/*
 * Base class for factories that build objects by type; a mapping table can replace a requested
 * abstract type with a concrete one at run time. SetTypeMapping checks that the concrete type can
 * be assigned to the abstract one before storing the pair. The CreateInstance overloads read the
 * table under a lock and fall back to the requested type or a given default class. They then call
 * Activator with non-public constructors allowed. ServerType only returns
 * DatabaseFactory.ServerType.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 抽象型（インターフェイスや基底クラス）に実装クラスを対応付けてインスタンスを作るファクトリの基底クラスです。
    /// </summary>
    public abstract class DAFactoryBase
    {
        /// <summary>
        /// Keyed by the requested type, with one concrete type per key; a later SetTypeMapping for
        /// the same key replaces the earlier one. Every access locks on this dictionary.
        /// </summary>
        private readonly Dictionary<Type, Type> m_TypeMapping = new Dictionary<Type, Type>();

        /// <summary>設定ファイルが選ぶデータベースサーバーの種類。</summary>
        public DatabaseServerType ServerType
        {
            get { return DatabaseFactory.ServerType; }
        }

        /// <summary>型 <paramref name="abstractType"/> を要求されたときに作る型を設定します。</summary>
        public void SetTypeMapping(Type abstractType, Type concreteType)
        {
            if (abstractType == null) throw new ArgumentNullException("abstractType");
            if (concreteType == null) throw new ArgumentNullException("concreteType");
            // Rejects pairs that the casts in the CreateInstance overloads would fail on, such as
            // mapping IFoo to a class that does not implement IFoo.
            if (!abstractType.IsAssignableFrom(concreteType))
            {
                throw new ArgumentException(string.Format("{0} は {1} に代入できません。", concreteType, abstractType), "concreteType");
            }
            lock (m_TypeMapping)
            {
                m_TypeMapping[abstractType] = concreteType;
            }
        }

        /// <summary>型 <paramref name="type"/> に対応付けた型（なければその型自身）のインスタンスを作ります。</summary>
        protected object CreateInstance(Type type)
        {
            Type concreteType;
            lock (m_TypeMapping)
            {
                // Only the lookup runs under the lock; the object is built after the lock is
                // released.
                if (!m_TypeMapping.TryGetValue(type, out concreteType))
                {
                    concreteType = type;
                }
            }
            // An unmapped interface or abstract class fails here with a message naming the type,
            // before Activator is reached.
            if (concreteType.IsAbstract || concreteType.IsInterface)
            {
                throw new InvalidOperationException(string.Format("{0} に対応する実装クラスが設定されていません。", type));
            }
            // Passing true lets private or protected parameterless constructors be used; a type
            // with no parameterless constructor still makes Activator throw.
            return Activator.CreateInstance(concreteType, true);
        }

        protected T CreateInstance<T>()
        {
            return (T)CreateInstance(typeof(T));
        }

        /// <summary>
        /// A mapping registered for TInterface takes precedence, and TClass is used only when there
        /// is none. For example, CreateInstance&lt;IFoo, Foo&gt;() builds Foo until
        /// SetTypeMapping(typeof(IFoo), ...) names another class.
        /// </summary>
        protected TInterface CreateInstance<TInterface, TClass>() where TClass : TInterface
        {
            Type concreteType;
            lock (m_TypeMapping)
            {
                if (!m_TypeMapping.TryGetValue(typeof(TInterface), out concreteType))
                {
                    concreteType = typeof(TClass);
                }
            }
            return (TInterface)Activator.CreateInstance(concreteType, true);
        }
    }
}
