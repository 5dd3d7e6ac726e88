/*
 * Resolves a dotted path such as "Header.Lines[2].Name" against one wrapped object by reflection,
 * one segment at a time, each step reading from the value the previous step produced. A segment is
 * a plain property, an int indexer written as Item[n], or a property followed by [n] whose value
 * is indexed through its GetValue(int) method. A missing property, an unparsable or negative
 * index, or a null value along the way ends the walk with null.
 */
using System;
using System.Linq;
using System.Reflection;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools {
	internal class CoreEntityReader {

		private object m_Target;

		public CoreEntityReader(object target) {
			m_Target = target;
		}

		internal object Target {
			get { return m_Target; }
		}

		#region Virtualé╔æ╬ēŢé╣é╣é▐é®é»é┼é½é░é╬
		/// <summary>
		/// The type is refreshed from each intermediate value, so later segments are looked up on
		/// the runtime type of whatever the previous segment returned, not on the declared property
		/// type.
		/// </summary>
		public virtual object GetItemValue(string itemName) {

			// āvāŹā pātāB▓ŲéŲé¬Ź«“«é│éĻé─é¬éĄé▄éĄé╚é½é▀é╔īoóé╣é© 
			// δﬁ│ō®é┼é©é┴é─é½é▄é╣é”			

			object cEntity = this.Target;
			Type type = this.Target.GetType();
			string[] propNames = itemName.Split('.');
			PropertyInfo pi = null;
			int index = 0;
			string arrayPropName = null;

			foreach(string propName in propNames) {

				// Item[n] also satisfies IsArray, so this test must come first; otherwise it would
				// be read as an array property named Item.
				if (IsCollection(propName)) {
					index = GetCollectionIndex(propName);

					if(index < 0) {
						return null;
					}

					pi = type.GetProperty("Item", new Type[] { typeof(int) });

					if(pi == null) {
						return null;
					}
					cEntity = pi.GetValue(cEntity, new object[] { index });

				} else if (IsArray(propName)) {
					index = GetArrayIndex(propName, out arrayPropName);

					if(index < 0) {
						return null;
					}

					pi = type.GetProperty(arrayPropName);

					if(pi == null) {
						return null;
					}
					cEntity = pi.GetValue(cEntity, null);
					// For an array value, GetValue(int) is Array.GetValue, and ExactBinding asks
					// for an overload whose parameter is exactly int. For "Lines[2]",
					// arrayPropName is Lines and the element at 2 becomes the next value.
					MethodInfo mi = cEntity.GetType().GetMethod("GetValue", 
						BindingFlags.Public | BindingFlags.Instance | BindingFlags.ExactBinding, 
						null, 
						new Type[] { typeof(int) }, 
						null);
					cEntity = mi.Invoke(cEntity, new object[] { index });
					
				} else {
					pi = type.GetProperty(propName);

					if(pi == null) {
						return null;
					}
					cEntity = pi.GetValue(cEntity, null);
				}

				if(cEntity == null) {
					return null;
				}
				type = cEntity.GetType();
			}

			return cEntity;
		}
		#endregion

		#region Array¬Ę¢╩
		/// <summary>
		/// ö·¢ššŌé¬ö┌¢╠¢Ü¢ÜāCāōāfābāNāXé­ÄŌéĶé▄é╣éĮé®
		/// </summary>
		private bool IsArray(string propName) {
			if(propName.Contains("[") 
					&& propName.Contains("]") 
					&& propName.EndsWith("]")) {

				return true;
			}
			return false;
		}

		/// <summary>
		/// ö·¢ššŌé®éńāCāōāfābāNāXé­ÄµōŠéĄaéĀé®Ģįé╔āvāŹāp¢╝é­ÄµōŠéĄé▄é╣éĮ
		/// </summary>
		private int GetArrayIndex(string propName, out string arrayPropName) {
			int startIndex = propName.IndexOf('[');

			arrayPropName = propName.Substring(0, startIndex);

			return GetCollectionIndex(propName);
		} 
		#endregion 

		#region Collection¬Ę¢╩
		/// <summary>
		/// Collectionö╗Ægī©
		/// </summary>
		private bool IsCollection(string propName) {
			return propName.StartsWith("Item[") && propName.EndsWith("]");
		}

		/// <summary>
		/// Collectionö╔āCāōāfābāNāXé­ÄµōŠé╔ōnéĘ
		/// </summary>
		private int GetCollectionIndex(string propName) {
			int indexEnd = propName.IndexOf('[');
			// Takes everything between the first '[' and the final character: for "Rows[12]",
			// indexEnd is 4 and the length is 8 - 6 = 2, giving "12". A negative number parses,
			// but callers reject it through the same index < 0 check as a parse failure.
			string sIndex = propName.Substring(indexEnd + 1, propName.Length - (indexEnd + 2));
			int index = 0;

			if(!int.TryParse(sIndex, out index)) {
				return -1;
			}

			return index;
		} 
		#endregion
	}
}
