/*
 * Gets and sets a fixed set of condition settings, such as calculation dates, user ids, module
 * names, flags and the cash-flow and financing items, on an object whose type is known only at run
 * time. Each public accessor hard-codes one property name and passes it to GetPropertyInfo, then
 * reads the property through PropertyInfo.GetValue or writes it through SetValue. The class holds
 * no state beyond one message string, so calls may come in any order. A getter fails in one of
 * three ways, depending on its return type: value-type getters cast and throw on a mismatch, most
 * reference-type getters use `as` and return null, and GetConditionData throws
 * TormetoArgumentException.
 */
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
namespace TORMETO.Acc.UIParts
{
	/// <summary>
	/// Reads and writes settings on any condition object by public property name through
	/// reflection, so callers need no shared base type; a missing property surfaces only at run
	/// time as TormetoArgumentException.
	/// </summary>
	internal static class ConditionBindTool
	{
		/// <summary>
		/// Message for every TormetoArgumentException raised here, whether the property is absent
		/// or ConditionData holds null or another type.
		/// </summary>
		private static string ExceptionMessage = "引数 condition に対応していない型のインスタンスが渡されました。";

		/// <summary>
		/// Every accessor looks up its property here on each call, with no caching.
		/// Type.GetProperty matches the name case-sensitively among public properties, so a renamed
		/// or non-public property gives null and the exception below. A null condition fails
		/// earlier, with NullReferenceException from GetType.
		/// </summary>
		private static System.Reflection.PropertyInfo GetPropertyInfo(object condition, string propertyText)
		{
			System.Reflection.PropertyInfo info = condition.GetType().GetProperty(propertyText);
			if (null == info)
			{
				throw new TormetoArgumentException(ExceptionMessage);
			}

			return info;
		}

		/// <summary>
		/// `as` turns both a null value and a value of another type into null, so both cases get
		/// the same exception. Unlike the other reference-type getters, this one never returns
		/// null.
		/// </summary>
		public static ConditionData GetConditionData(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "ConditionData");

			ConditionData conditionData = info.GetValue(condition, null) as ConditionData;
			if (null == conditionData)
			{
				throw new TormetoArgumentException(ExceptionMessage);
			}

			return conditionData;
		}

		public static IntDate GetCalcDateFrom(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CalcDateFrom");

			// The explicit cast throws InvalidCastException when the stored value's runtime type
			// is not IntDate.
			return (IntDate)info.GetValue(condition, null);
		}

		public static void SetCalcDateFrom(object condition, IntDate calcDateFrom)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CalcDateFrom");

			// PropertyInfo.SetValue throws ArgumentException when the property has no setter or
			// the value cannot be assigned to its type. The same holds for every setter below.
			info.SetValue(condition, calcDateFrom, null);
		}

		public static IntDate GetCalcDateTo(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CalcDateTo");

			return (IntDate)info.GetValue(condition, null);
		}

		public static void SetCalcDateTo(object condition, IntDate calcDateTo)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CalcDateTo");

			info.SetValue(condition, calcDateTo, null);
		}

		public static int GetApproveUser(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "ApproveUser");

			// Unboxing needs the exact boxed type. A property declared as long and holding 5 fails
			// here with InvalidCastException, even though 5 fits in an int.
			return (int)info.GetValue(condition, null);
		}

		public static void SetApproveUser(object condition, int approveUser)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "ApproveUser");

			info.SetValue(condition, approveUser, null);
		}

		public static int GetPreviousApproveUser(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "PreviousApproveUser");

			return (int)info.GetValue(condition, null);
		}

		public static void SetPreviousApproveUser(object condition, int previousApproveUser)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "PreviousApproveUser");

			info.SetValue(condition, previousApproveUser, null);
		}

		public static int GetInputUser(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "InputUser");

			return (int)info.GetValue(condition, null);
		}

		public static void SetInputUser(object condition, int inputUser)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "InputUser");


			info.SetValue(condition, inputUser, null);
		}

		public static int GetPreviousInputUser(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "PreviousInputUser");

			return (int)info.GetValue(condition, null);
		}

		public static void SetPreviousInputUser(object condition, int previousInputUser)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "PreviousInputUser");

			info.SetValue(condition, previousInputUser, null);
		}

		public static string GetInputModule(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "InputModule");

			// `as string` gives null both for a null value and for a value of another type, so the
			// caller cannot tell these two cases apart.
			return info.GetValue(condition, null) as string;
		}

		public static void SetInputModule(object condition, string inputModule)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "InputModule");

			info.SetValue(condition, inputModule, null);
		}

		public static string GetPreviousInputModule(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "PreviousInputModule");

			return info.GetValue(condition, null) as string;
		}

		public static void SetPreviousInputModule(object condition, string previousInputModule)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "PreviousInputModule");

			info.SetValue(condition, previousInputModule, null);
		}

		public static bool GetIsMonthly(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "IsMonthly");

			// Unboxing to bool throws NullReferenceException if the property is a nullable bool
			// that holds null.
			return (bool)info.GetValue(condition, null);
		}

		public static void SetIsMonthly(object condition, bool isMonthly)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "IsMonthly");

			info.SetValue(condition, isMonthly, null);
		}

		public static bool GetIsCurrentTerm(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "IsCurrentTerm");

			return (bool)info.GetValue(condition, null);
		}

		public static void SetIsCurrentTerm(object condition, bool isCurrentTerm)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "IsCurrentTerm");

			info.SetValue(condition, isCurrentTerm, null);
		}

		public static ManageClassTypeFlags GetManageClassType(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "ManageClassType");

			// This cast to the enum follows the same unboxing rule as the int getters.
			return (ManageClassTypeFlags)info.GetValue(condition, null);
		}

		public static void SetManageClassType(object condition, ManageClassTypeFlags manageClass)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "ManageClassType");

			info.SetValue(condition, manageClass, null);
		}

		public static int GetCashFlowItem(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CashFlowItem");

			return (int)info.GetValue(condition, null);
		}

		public static void SetCashFlowItem(object condition, int cashFlowItem)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CashFlowItem");

			info.SetValue(condition, cashFlowItem, null);
		}

		public static CashFlowItemOutputCondition GetCashFlowItemOutputCondition(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CashFlowItemOutputCondition");

			// Returns null, not an exception, when the property holds null or an object that is
			// not a CashFlowItemOutputCondition.
			return info.GetValue(condition, null) as CashFlowItemOutputCondition;
		}

		public static void SetCashFlowItemOutputCondition(object condition, CashFlowItemOutputCondition cashFlowItemOutputCondition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "CashFlowItemOutputCondition");

			info.SetValue(condition, cashFlowItemOutputCondition, null);
		}

		public static int GetFinancingItem(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "FinancingItem");

			return (int)info.GetValue(condition, null);
		}

		public static void SetFinancingItem(object condition, int financingItem)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "FinancingItem");

			info.SetValue(condition, financingItem, null);
		}

		public static FinancingItemOutputCondition GetFinancingItemOutputCondition(object condition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "FinancingItemOutputCondition");

			// Same null-on-mismatch behaviour as the cash-flow output condition getter.
			return info.GetValue(condition, null) as FinancingItemOutputCondition;
		}

		public static void SetFinancingItemOutputCondition(object condition, FinancingItemOutputCondition financingItemOutputCondition)
		{
			System.Reflection.PropertyInfo info = GetPropertyInfo(condition, "FinancingItemOutputCondition");

			// A null argument is passed straight to SetValue, which stores null in a
			// reference-type property.
			info.SetValue(condition, financingItemOutputCondition, null);
		}
	}
}
