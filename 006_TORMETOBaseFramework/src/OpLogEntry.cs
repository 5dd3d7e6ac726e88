/*
 * Collects the data for one operation log record: level, type, summary format with named values,
 * target entity ids, and a list of before/after details per item. Details come either from
 * explicit AddDetailValue calls or from SetDetailsByEntity. That method walks an entity's type
 * hierarchy from the base down and compares the public properties of two objects through
 * DiffShallow, recursing into properties that are BusinessEntityBase subclasses. Every detail goes
 * through AddDetailValueCore, which skips null pairs and, by default, unchanged values, converts
 * both values to text and may raise Level to IMPORTANT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using System.Collections;
using System.Reflection;

namespace TORMETO.BaseFramework
{
	/// <summary>
	/// 操作ログを記録する際の情報を保持するクラス
	/// </summary>
	[Serializable]
	public class OpLogEntry
	{
		/// <summary>
		/// Used only for items whose attribute sets ConversionExplicitly; the PropertyInfo passed
		/// in is null when the detail came from AddDetailValue instead of from an entity diff.
		/// </summary>
		public Func<PropertyInfo, object, string> ConvertToDetailValue;

		internal OpLogEntry()
		{
			// Newして作成することはできない
			this.SummaryValues = new Dictionary<string, object>();
			this.Details = new List<LogDetail>();
		}

		/// <summary>
		/// 操作ログ対象のデータベース（各アプリケーション共通）
		/// </summary>
		internal string TargetDatabase { get; set; }
		/// <summary>
		/// Values are stored as their ToString() text, and a repeated parameter name replaces the
		/// earlier value.
		/// </summary>
		internal Dictionary<string, object> SummaryValues { get; private set; }

		#region メイン情報
		/// <summary>
		/// 操作ログのレベルを記録する前に設定する必要があります
		/// </summary>
		public OperationLogLevel? Level { get; set; }

		/// <summary>
		/// 操作ログのタイプを設定する
		/// </summary>
		public OperationLogType? Type { get; set; }

		/// <summary>
		/// 操作ログのサマリ情報
		/// </summary>
		public string SummaryFormat { get; set; }

		/// <summary>
		/// 操作ログの対象エンティティの識別ID
		/// </summary>
		public int TargetEntityId { get; set; }
		/// <summary>
		/// 操作ログの対象エンティティの所属組織識別ID
		/// </summary>
		public int TargetEntityOrgId { get; set; }

		internal List<LogDetail> Details { get; private set; }
		#endregion


		/// <summary>
		/// 操作ログの埋め込み引数を設定する
		/// </summary>
		public void AddSummaryValue(string paramName, object value)
		{
			if (string.IsNullOrEmpty(paramName))
			{
				throw new TormetoContextException("操作ログのパラメータ名が不正です。");
			}
			if (value == null)
			{
				throw new TormetoContextException("操作ログのパラメータ値にnullを設定することはできません。");
			}
			// The text is taken at this moment, so later changes to a mutable value object do not
			// reach the log.
			this.SummaryValues[paramName] = value.ToString();
		}

		/// <summary>
		/// 操作ログの埋め込み引数を設定する
		/// </summary>
		public void AddDetailValue(string itemName, object sourceValue, object targetValue)
		{
			var attr = new OperationLogDetailItemAttribute(itemName);
			this.AddDetailValueCore(attr, null, sourceValue, targetValue);
		}

		/// <summary>
		/// 操作ログの埋め込み引数を設定する
		/// </summary>
		public void AddDetailValue(string itemName, object sourceValue, object targetValue, bool addIfEquals)
		{
			var attr = new OperationLogDetailItemAttribute(itemName);
			// With addIfEquals set to true, the item is recorded even when both values are equal.
			this.AddDetailValueCore(attr, null, sourceValue, targetValue, addIfEquals);
		}
		/// <summary>
		/// 操作ログの埋め込み引数を設定する（フォーマット付き）
		/// </summary>
		public void AddDetailValue(string itemName, string format, object sourceValue, object targetValue)
		{
			// Format is later passed to string.Format, so it must contain a placeholder such as
			// "{0:N0}".
			var attr = new OperationLogDetailItemAttribute(itemName){Format = format};
			this.AddDetailValueCore(attr, null, sourceValue, targetValue);
		}

		/// <summary>
		/// 操作ログの埋め込み引数を設定する
		/// （いったん文字列へ変換してから追加したい場合）
		/// </summary>
		public void AddDetailValue(string itemName, string sourceValue, string targetValue)
		{
			// Chosen by overload resolution when both arguments are typed as string, so the values
			// are compared and stored as text.
			var attr = new OperationLogDetailItemAttribute(itemName);
			this.AddDetailValueCore(attr, null, sourceValue, targetValue);
		}

		/// <summary>
		/// 操作ログの埋め込み引数を設定する
		/// </summary>
		private void AddDetailValueCore(OperationLogDetailItemAttribute attr, PropertyInfo prop, object source, object target, bool addIfEquals = false)
		{
			if (string.IsNullOrEmpty(attr.ItemName))
			{
				throw new TormetoContextException("操作ログ詳細の項目名が不正です。");
			}
			// A null on either side drops the item silently, before the type check, so a value
			// changed to or from null never produces a detail.
			if (source == null || target == null)
			{
				return;
			}

			// 値の変更がない場合は出力しない（常に出力するオプションがOFFの場合）
			// 値の型が異なる場合は例外がスローされる

			var sourceType = source.GetType();
			var targetType = target.GetType();
			// The types must match exactly: an int source and a long target throw even when the
			// numbers are equal.
			if (sourceType != targetType)
			{
				throw new TormetoContextException("操作ログ詳細の項目値の型が一致しません。");
			}

			if (!addIfEquals && source.Equals(target))
			{
				return;
			}

			string convSource = string.Empty;
			string convTarget = string.Empty;

			// 操作ログ属性が存在
			if (attr.Important)
			{
				// Only raises the level; an attribute that is not Important leaves any earlier
				// level as it is.
				this.Level = OperationLogLevel.IMPORTANT;
			}

			// プロパティ個別に処理を登録している場合
			if (attr.ConversionExplicitly && this.ConvertToDetailValue != null)
			{
				// The explicit converter takes priority over enum text conversion, so an enum
				// value handled here is not passed to Tool.GetEnumFieldText.
				source = ConvertToDetailValue(prop, source);
				target = ConvertToDetailValue(prop, target);
			}
			// 列挙型の場合は、代替文字列へ変換する
			else if (sourceType.IsEnum)
			{
				string src = Tool.GetEnumFieldText(sourceType, source);
				string trg = Tool.GetEnumFieldText(targetType, target);
				// Both texts must be non-empty; otherwise the raw enum values are kept and later
				// turned into text by ToString.
				if (!(string.IsNullOrEmpty(src) || string.IsNullOrEmpty(trg)))
				{
					source = src;
					target = trg;
				}
			}
				
			// フォーマットを指示されている場合
			if (!string.IsNullOrEmpty(attr.Format))
			{
				// フォーマットの記述が不正の場合は FormatException がスローされる
				convSource = string.Format(attr.Format, source ?? string.Empty);
				// With Format "{0:N0}" and 1234, the text is "1,234" under a culture that groups
				// digits with commas; a malformed format throws FormatException.
				convTarget = string.Format(attr.Format, target ?? string.Empty);
			}
			else
			{
				// 通常の文字列化
				convSource = (source ?? string.Empty).ToString();
				convTarget = (target ?? string.Empty).ToString();
			}
			// Details keep the order in which they were added, including those from nested
			// entities.
			this.Details.Add(new LogDetail()
			{
				ItemName = attr.ItemName,
				SourceValue = convSource,
				TargetValue = convTarget,
			});
		}

		/// <summary>
		/// エンティティのシャローコピーからＤｉｆｆを取って
		/// 操作ログの詳細に設定する
		/// （要素がエンティティへの参照の場合にも再帰してDiffを取る）
		/// </summary>
		/// <param name="beSource">シャローコピー元エンティティ</param>
		/// <param name="beTarget">シャローコピー先エンティティ</param>
		public void SetDetailsByEntity(object beSource, object beTarget)
		{
			if (beSource == null || beTarget == null)
			{
				throw new TormetoContextException("操作ログ詳細に対して指定されたエンティティが不正です。");
			}
			var sourceType = beSource.GetType();
			var targetType = beTarget.GetType();
			// The target may be the same type as the source or a subtype of it; a target whose
			// type is a base of the source type throws.
			if (!sourceType.IsAssignableFrom(targetType))
			{
				throw new TormetoContextException("操作ログ詳細に対して両者のエンティティの型が一致しません。");
			}

			// シャローコピー元エンティティの型から継承元へさかのぼってスタックに入れていき、
			// 継承元の型から順にチェックする

			Stack<Type> stack = new Stack<Type>();
			// For Derived : Middle : BusinessEntityBase, the stack holds Derived and then Middle,
			// so Middle's properties are compared before Derived's. A type that does not derive
			// from BusinessEntityBase is walked all the way up to object.
			for (var t = sourceType; t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(BusinessEntityBase))
				{
					break;
				}
				stack.Push(t);
			}
			while (0 < stack.Count)
			{
				var tp = stack.Pop();
				this.DiffShallow(tp, beSource, beTarget);
			}
			
		}

		/// <summary>
		/// オブジェクトのシャローコピー間のDiffを再帰的に取る
		/// referenceの場合は再帰的にシャローにとる
		/// 属性にDetailの指定があるものは追加
		/// Dictionary、列挙可能なものは見ない
		/// </summary>
		/// <param name="type">BeSource と BeTarget の対象物の型</param>
		/// <param name="beSource">シャローコピー元エンティティ</param>
		/// <param name="beTarget">シャローコピー先エンティティ</param>
		private void DiffShallow(Type type, object beSource, object beTarget)
		{
			// DeclaredOnly limits each pass to one level of the hierarchy, so an inherited
			// property is compared once, at the level that declares it.
			var bindingAttr = BindingFlags.Public | BindingFlags.Instance
						 | BindingFlags.DeclaredOnly;

			foreach (var prop in type.GetProperties(bindingAttr))
			{
				// Both values are read before the filters below, so a getter runs even for a
				// property that is then skipped.
				var source = prop.GetValue(beSource, null);
				var target = prop.GetValue(beTarget, null);

				if (ReflectionHelper.IsDictionary(prop))
				{
					continue;
				}

				if (ReflectionHelper.IsEnumerable(prop))
				{
					continue;
				}
				
				if (source == null || target == null)
				{
					continue;
				}
				if (!prop.PropertyType.IsSubclassOf(typeof(BusinessEntityBase)))
				{
					var attr = GetDetailItemAttribute(prop);
					if (attr != null)
					{
						string caption = "";
						// An empty ItemName is filled from the static Caption field.
						// GetCustomAttributes returns a new attribute instance, so this does not
						// alter the declared attribute.
						if (string.IsNullOrEmpty(attr.ItemName))
						{
							caption = GetFieldCaption(prop, beSource);
							attr.ItemName = caption;
						}
						// The property is skipped when no caption field exists or when that field
						// holds null or an empty string.
						if (!string.IsNullOrEmpty(attr.ItemName))
						{
							this.AddDetailValueCore(attr, prop, source, target);
						}
					}
					continue;
				}
				else
				{
					// 再帰的にシャローチェックする
					// 最後まで再帰していく
					this.SetDetailsByEntity(source, target);
					// Nested entities are diffed through SetDetailsByEntity, so their details go
					// into the same list, and a type mismatch between the two nested objects
					// throws.
					continue;
				}
			}
		}
		/// <summary>
		/// OperationLogDetailItemAttribute が定義されている場合はそれを返す
		/// </summary>
		/// <param name="prop"></param>
		/// <returns></returns>
		private static OperationLogDetailItemAttribute GetDetailItemAttribute(PropertyInfo prop)
		{
			var arr = prop.GetCustomAttributes(typeof(OperationLogDetailItemAttribute), false);
			// Zero attributes, or more than one, yield null, and the property is then ignored.
			if (arr == null || arr.Length != 1)
			{
				return null;
			}
			return arr[0] as OperationLogDetailItemAttribute;
		}

		/// <summary>
		/// プロパティ名＋Captionのフィールドがあれば取得する
		/// </summary>
		/// <param name="prop"></param>
		/// <param name="beSource"></param>
		/// <returns></returns>
		private static string GetFieldCaption(PropertyInfo prop, object beSource)
		{
			const string CAPTION = "Caption";
			// For a property named Price, the field looked up is PriceCaption.
			string fieldName = prop.Name + CAPTION;

			var captionField = prop.DeclaringType.GetField(fieldName,
				BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (captionField == null)
			{
				return null;
			}
			// The field is static, so the instance argument is ignored; a field of a non-string
			// type makes this cast throw.
			return (string)captionField.GetValue(beSource);
		}

		/// <summary>
		/// 操作ログ詳細格納用
		/// </summary>
		[Serializable]
		internal class LogDetail
		{
			/// <summary>
			/// Parameterless constructor used with the object initializer in AddDetailValueCore.
			/// </summary>
			internal LogDetail()
			{
			}

			internal LogDetail(string itemName, string sourceValue, string targetValue)
			{
				ItemName = itemName;
				SourceValue = sourceValue;
				TargetValue = targetValue;
			}
			public string ItemName { get; set; }
			public string SourceValue { get; set; }
			public string TargetValue { get; set; }
		}
	}
}
