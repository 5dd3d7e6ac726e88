/*
 * Base class for the commands read from a database command file. Each command keeps the operation
 * and target of its dbcommand element and fills itself from an XML node in Parse. The static
 * helpers give every parser one rule for reading attributes and one case-insensitive way to
 * compare keywords.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System;
	using System.Linq;
	using System.Xml;

	/// <summary>
	/// データベースの定義を操作するための単一コマンドを表します。
	/// </summary>
	internal abstract class DdlCommand
	{
		#region メソッド
		/// <summary>
		/// Callers pass the element to read, such as table, index or constraint, not the enclosing
		/// dbcommand element.
		/// </summary>
		public abstract void Parse(XmlNode node);

		/// <summary>
		/// <see cref="TORMETO.BaseFramework.DbCommand.DdlCommand"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="operation">操作名</param>
		/// <param name="target">操作対象</param>
		public DdlCommand(string operation, string target)
		{
			this.Operation = operation;
			this.Target = target;
		}

		public static string GetAttributeValue(XmlNode node, string attributeName, string elementName)
		{
			return GetAttributeValue(node, attributeName, elementName, null);
		}

		public static string GetAttributeValue(XmlNode node, string attributeName, string elementName, string defaltValue)
		{
			// A missing attribute gives null here, and an attribute that is present but empty is
			// treated the same way.
			XmlAttribute attribute = node.Attributes[attributeName];

			if (attribute == null || string.IsNullOrEmpty(attribute.Value))
			{
				// A null default makes the attribute required and turns a missing value into an
				// error naming the element and the attribute. Any other default, including an
				// empty string, makes the attribute optional.
				if (defaltValue != null)
				{
					return defaltValue;
				}
				else
				{
					throw new TormetoDBException(
						string.Format("{0}要素に必須の{1}属性が見つからないか無効な文字列です。", elementName, attributeName));
				}
			}

			return attribute.Value;
		}

		public static bool MatchAny(string s1, params string[] s2Array)
		{
			// Uses the invariant culture and ignores case, so MatchAny("Create", "create") is
			// true. A null s1 matches only a null entry, and an empty list never matches.
			return s2Array.Any(s2 => string.Compare(s1, s2, StringComparison.InvariantCultureIgnoreCase) == 0);
		}
		#endregion

		#region プロパティ
		public string Operation { get; set; }

		public string Target { get; set; }
		#endregion
	}
}
