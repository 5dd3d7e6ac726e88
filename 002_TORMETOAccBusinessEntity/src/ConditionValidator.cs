using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 条件検索系クラスの入力チェック処理を行うクラスです。
	/// </summary>
	internal static class ConditionValidator
	{
		/// <summary>
		/// 行エラーメッセージで使用する並び替え部分の文字列。 
		/// </summary>
		public const string OrderByCaption = "並び替え順";

		/// <summary>
		/// 行エラーメッセージで使用するエラー項目名。
		/// </summary>
		private const string OperatorCaption = "{0}条件指定";

		/// <summary>
		/// 演算子の項目名を取得します。
		/// </summary>
		/// <param name="itemCaption">項目名</param>
		/// <returns>置換文字列</returns>
		public static string GetOperatorCaption(string itemCaption) { return string.Format(OperatorCaption, itemCaption); }

		/// <summary>
		/// 列挙子を検査する
		/// </summary>
		/// <typeparam name="T">検査する対象の列挙子の型</typeparam>
		/// <param name="enumConditionMember">検査対象の列挙子</param>
		/// <param name="caption">検査対象の列挙子の項目名</param>
		/// <returns>条件入力チェック結果</returns>
		public static string ValidateEnumMember<T>(T enumConditionMember, string caption)
		{
			try
			{
				// Only TormetoBEException is turned into a message; any other exception
				// propagates to the caller.
				EntityValidator.CheckEnum(enumConditionMember, typeof(T), caption, null);
			}
			catch (TormetoBEException ex)
			{
				// Two line breaks are appended so several results can be concatenated into one
				// message block.
				return ex.Message + Environment.NewLine + Environment.NewLine;
			}
			return string.Empty;
		}

		/// <summary>
		/// コレクションを要素すべて validator に与え検査する。
		/// </summary>
		/// <typeparam name="T">コレクションの型</typeparam>
		/// <param name="collection">検査対象コレクション</param>
		/// <param name="validator">検査デリゲート</param>
		/// <returns>条件入力チェック結果</returns>
		public static string ValidateCollection<T>(IEnumerable<T> collection, Action<T> validator)
		{
			// A null collection counts as valid and yields an empty result.
			if (collection == null)
			{
				return string.Empty;
			}

			foreach (T element in collection)
			{
				try
				{
					validator(element);
				}
				catch (TormetoBEException tormetoEx)
				{
					// Stops at the first failing element, so only one error is reported per
					// collection.
					return MessageTool.CreateConditionErrorMessageIndividual(tormetoEx);
				}
			}
			return string.Empty;
		}
	}
}
