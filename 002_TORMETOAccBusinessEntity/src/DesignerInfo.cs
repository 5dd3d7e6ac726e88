using System;
using System.ComponentModel;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// このアセンブリの中で実装されているデザイナにて共通して呼び出される処理があるので、
	/// パフォーマンスに関係する無駄な判定を作らないために Public で デザインモードであるのか判定する
	/// プロパティを持つクラス。
	/// </summary>
	public static class DesignerInfo
	{
		/// <summary>
		/// デザインモードであるのか調べるプロパティ
		/// </summary>
		public static bool DesignMode { get { return s_DesignMode; } }
		/// <summary>
		/// Evaluated once at type initialization; the process-name check also covers Visual Studio,
		/// where LicenseManager may not report design time.
		/// </summary>
		private static bool s_DesignMode =
			LicenseManager.UsageMode == LicenseUsageMode.Designtime ||
			System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToUpper().Equals("DEVENV");
	}
}
