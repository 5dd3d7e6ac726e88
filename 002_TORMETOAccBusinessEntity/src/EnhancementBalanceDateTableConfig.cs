/*
 * Chooses which dated deflator table applies to a company and the label shown for it. A lazily
 * created singleton ConfigReader reads one config file from the application base directory,
 * mapping integer date keys to display strings. GetSwitchingDate takes the latest key on or before
 * the company's EndDate, and GetSwitchingDateString returns that key's label or a fixed fallback.
 * EnhancementBalanceConfig uses the chosen date to pick its own file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 資産設定機能のデフレータの情報を定義しているクラスです。
	/// </summary>
	public static class EnhancementBalanceDateTableConfig
	{
		/// <summary>
		/// 会社情報から適用するデフレータ テーブルの日付を取得する。
		/// </summary>
		/// <param name="comp">会社情報</param>
		/// <returns>設定情報</returns>
		public static IntDate GetSwitchingDate(BEComp comp)
		{
			if (comp == null) { throw AccExceptionFactory.CreateArgumentNullException("comp"); }

			var instance = ConfigReader.GetInstance();
			var keys = instance.SwitchingDateStringDictionary.Keys;
			// Picks the latest table date not after the company's EndDate. Example: dates A < B <
			// C with EndDate between B and C gives B. With no date on or before EndDate,
			// IntDate.Empty is returned and Max is never called.
			if(!keys.Any(targetDate => targetDate <= comp.EndDate))
			{
				return IntDate.Empty;
			}
			return keys.Where(targetDate => targetDate <= comp.EndDate).Max();
		}

		/// <summary>
		/// デフレータ テーブルの日付の文字列を取得する。
		/// </summary>
		/// <param name="comp">会社情報</param>
		/// <returns>デフレータ テーブルの日付</returns>
		public static string GetSwitchingDateString(BEComp comp)
		{
			if (comp == null) { throw AccExceptionFactory.CreateArgumentNullException("comp"); }

			var switchingDate = GetSwitchingDate(comp);

			// A fixed fallback label is returned when no table date applies.
			if (switchingDate == IntDate.Empty || !ConfigReader.GetInstance().SwitchingDateStringDictionary.ContainsKey(switchingDate))
			{
				return "平成29年4月1日版";
			}
			return ConfigReader.GetInstance()
				.SwitchingDateStringDictionary[switchingDate];
		}

		/// <summary>
		/// DLLに持つコンフィグファイルを参照する機能を有したクラス。
		/// </summary>
		/// <remarks>
		/// このクラスは、資産設定機能以外で参照されることは想定しない。
		/// </remarks>
		private class ConfigReader
		{
			/// <summary>
			/// 設定ファイルのセクション名群
			/// </summary>
			private static class Section
			{
				public const string SwitchingDateString = "SwitchingDateString";
			}

			#region シングルトンなクラスですね

			/// <summary>
			/// 切替日と表示文字列の辞書
			/// </summary>
			public IReadOnlyDictionary<IntDate, string> SwitchingDateStringDictionary
			{
				get
				{
					return m_DisplayDateStringDictionary;
				}
			}

			private readonly Dictionary<IntDate, string> m_DisplayDateStringDictionary
				= new Dictionary<IntDate, string>();

			private ConfigReader()
			{
				LoadConfig();
			}

			/// <summary>
			/// Configファイルを読み込む
			/// </summary>
			private void LoadConfig()
			{
				using (var profile = new ProfileSettings(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName)))
				{
					profile.Sections[Section.SwitchingDateString].Entries.Keys.ForEach(key =>
					{
						int __numberDate;
						// Keys that are not integers are skipped, and a repeated date keeps its
						// first label.
						if (!int.TryParse(key, out __numberDate)) { return; }
						var __switchDate = new IntDate(__numberDate);

						if (m_DisplayDateStringDictionary.ContainsKey(__switchDate)) { return; }
						var value = profile.Sections[Section.SwitchingDateString].Entries[key].GetString(string.Empty);
						m_DisplayDateStringDictionary.Add(__switchDate, value);
					});
				}
			}

			private static ConfigReader s_Instance;

			public static ConfigReader GetInstance()
			{
				// Created on the first call, so the file is read once and the same instance is
				// reused afterwards.
				if (s_Instance == null)
				{
					s_Instance = new ConfigReader();
				}
				return s_Instance;
			}
			#endregion

			private const string FileName = "TORMETO.EnhancementBalanceDateTbl.config";
		}
	}
}
