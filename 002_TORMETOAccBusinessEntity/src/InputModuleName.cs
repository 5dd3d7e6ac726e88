/*
 * Names the reserved input module strings and lists them through GetReservedInputModuleNames.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>入力モジュール名の定数クラス</summary>
	public static class InputModuleName
	{
		/// <summary>会計</summary>
		public const string Account = "会計";
		/// <summary>汎用受入</summary>
		public const string TextFile = "汎用受入";
		/// <summary>指定なし</summary>
		public const string None = "指定なし";
		/// <summary>伺書転送</summary>
		public const string UkagaiTransfer = "伺書転送";
		/// <summary>予約済入力モジュール名一覧を返します。</summary>
		public static List<string> GetReservedInputModuleNames
		{
			get
			{
				// A new list is built on every read, so a caller may change it freely. Its order
				// is Account, UkagaiTransfer, TextFile, None, not the declaration order.
				return new List<string>() { Account, UkagaiTransfer, TextFile, None };
			}
		}
	}
}
