/*
 * Supplies deflator ratios and fixed ratios for the usable-period calculation from config files
 * keyed by a switching date. Each public getter checks comp, then asks the nested ConfigReader for
 * the instance matching the date that EnhancementBalanceDateTableConfig chooses for that company.
 * That instance reads its file once on construction and is cached in a static dictionary.
 * GetDeflators clamps the year into the table's range and divides the latest year's deflator by
 * the chosen year's; the other getters return stored values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 使用可能期間計算で使用する定数を定義したクラスです。
	/// </summary>
	public static class  EnhancementBalanceConfig
	{
		/// <summary>
		/// 使用可能期間判定（開始取得年の再調達価額の算出方法）で用いる再調達価額の算出に使用するデフレーターを取得する。
		/// </summary>
		/// <param name="comp">会社情報</param>
		/// <param name="acquisitionYear">取得年度</param>
		/// <returns>入力された取得年度から算出できる再調達価額算出に使用するデフレーター</returns>
		public static decimal GetDeflators(BEComp comp, int acquisitionYear)
		{
			if (comp == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("comp");
			}
			// A year of 0 or below returns -1 without touching the config.
			if (acquisitionYear <= 0)
			{
				return decimal.MinusOne;
			}
			ConfigReader reader = ConfigReader.GetInstance(comp);

			// Years outside the table are clamped to its ends, so a year before the first entry
			// uses the first year's deflator.
			if (acquisitionYear < reader.MinYear)
			{
				acquisitionYear = reader.MinYear;
			}
			else if (acquisitionYear > reader.MaxYear)
			{
				acquisitionYear = reader.MaxYear;
			}

			decimal acquisitionYearDeflators;
			// -1 is also returned when the clamped year has no entry, as with a gap between years
			// in the table.
			if (!reader.DeflatorsDictionary.TryGetValue(acquisitionYear, out acquisitionYearDeflators))
			{
				return decimal.MinusOne;
			}
			// The latest year's deflator is divided by the acquisition year's and rounded to three
			// places. Example: 1.2 / 0.8 gives 1.5.
			return Tool.Round((reader.MaxYearDeflators / acquisitionYearDeflators) , 3, FractionRoundType.Roundoff);
		}
		/// <summary>
		/// 使用可能期間判定（開始取得年の再調達価額の算出方法）で用いる再調達価額の算出に使用する建値を取得する。
		/// </summary>
		/// <param name="comp">会社情報</param>
		/// <returns>再調達価額算出に使用する建値</returns>
		public static decimal GetBuildCosts(BEComp comp)
		{
			if (comp == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("comp");
			}
			return ConfigReader.GetInstance(comp).BuildCosts;
		}
		/// <summary>
		/// 使用可能期間判定（適正な使用予定年数）で用いる「（開始取得年の）自己資金比率」を取得する。
		/// </summary>
		/// <param name="comp">会社情報</param>
		/// <returns>（開始取得年の）自己資金比率</returns>
		public static decimal GetOwnResourcesRatio(BEComp comp)
		{
			if (comp == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("comp");
			}
			return ConfigReader.GetInstance(comp).OwnResourcesRatio;
		}
		/// <summary>
		/// 使用可能期間判定（適正な使用予定年数）で用いる「（開始取得年の）維持管理費比率」を取得する。
		/// </summary>
		/// <param name="comp">会社情報</param>
		/// <returns>（開始取得年の）維持管理費比率</returns>
		public static decimal GetRepairCostsRatio(BEComp comp)
		{
			if (comp == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("comp");
			}
			return ConfigReader.GetInstance(comp).RepairCostsRatio; ;
		}

		/// <summary>
		/// DLLに持つコンフィグファイルを参照する機能を有したクラス。
		/// </summary>
		private class ConfigReader
		{
			#region 取得デフレータの年、建値References（全振替日）

			/// <summary>
			/// One reader per switching date, built on first request and kept for the life of the
			/// process. Companies that resolve to the same date share it.
			/// </summary>
			private static readonly Dictionary<IntDate, ConfigReader> InstanceDictionary = new Dictionary<IntDate, ConfigReader>();

			/// <summary>
			/// デフレータの年を左のKey、デフレータを右のkeyで持つ <see cref="Dictionary{TKey,TValue}">Dictionary</see> を返す
			/// </summary>
			public Dictionary<int, decimal> DeflatorsDictionary { get; }
				= new Dictionary<int, decimal>();

			private ConfigReader(IntDate switchingDate)
			{
				m_SwitchingDate = switchingDate;
				// Loading happens in the constructor, so each file is read once per switching
				// date.
				LoadConfig();
			}

			/// <summary>
			/// デフレータの最小年
			/// </summary>
			public int MinYear { get; private set; }
			/// <summary>
			/// デフレータの最大年
			/// </summary>
			public int MaxYear { get; private set; }
			/// <summary>
			/// 最大年のデフレータ
			/// </summary>
			public decimal MaxYearDeflators { get; private set; }
			/// <summary>
			/// 建値
			/// </summary>
			public decimal BuildCosts { get; private set; }
			/// <summary>
			/// （開始取得年の）自己資金比率
			/// </summary>
			public decimal OwnResourcesRatio { get; private set; }
			/// <summary>
			/// （開始取得年の）維持管理費比率
			/// </summary>
			public decimal RepairCostsRatio { get; private set; }
			/// <summary>
			/// インスタンスを取得する
			/// </summary>
			/// <param name="comp">会社情報</param>
			/// <returns>使用可能期間計算に使用する設定情報</returns>
			public static ConfigReader GetInstance(BEComp comp)
			{
				if (comp == null) { throw AccExceptionFactory.CreateArgumentNullException("comp"); }

				var switchingDate = EnhancementBalanceDateTableConfig.GetSwitchingDate(comp);
				if (!InstanceDictionary.ContainsKey(switchingDate))
				{
					InstanceDictionary.Add(
						switchingDate,
						new ConfigReader(switchingDate));
				}

				return InstanceDictionary[switchingDate];
			}
			/// <summary>
			/// config ファイルを読み込む
			/// </summary>
			private void LoadConfig()
			{
				using (var profile = new ProfileSettings(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName)))
				{
					// Non-integer keys are skipped, and a repeated year keeps its first value.
					// MinYear and MaxYear start at 0, which marks them unset, and MaxYearDeflators
					// moves together with MaxYear. Example: keys 1990, 2000, 1995 give MinYear
					// 1990 and MaxYear 2000 with the 2000 deflator.
					profile.Sections["Deflators"].Entries.Keys.ForEach(key =>
					{
						int year;
						if (!int.TryParse(key, out year)) { return; }

						if (DeflatorsDictionary.ContainsKey(year)) { return; }

						var deflatorString = profile.Sections["Deflators"].Entries[key];
						decimal deflators = deflatorString.GetDecimal(decimal.Zero);

						DeflatorsDictionary.Add(year, deflators);

						if ((MinYear == 0) || (MinYear > year))
						{
							MinYear = year;
						}
						if ((MaxYear == 0) || (MaxYear < year))
						{
							MaxYear = year;
							MaxYearDeflators = deflators;
						}
					});

					// 建値
					BuildCosts = profile.Sections["GeneralValue"].Entries["BuildCosts"].GetDecimal(decimal.Zero);
					// 自己資金比率
					OwnResourcesRatio = profile.Sections["GeneralValue"].Entries["OwnResourcesRatio"].GetDecimal(decimal.Zero);
					// （開始取得年の）維持管理費比率
					RepairCostsRatio = profile.Sections["GeneralValue"].Entries["RepairCostsRatio"].GetDecimal(decimal.Zero);
				}
			}

			/// <summary>
			/// 設定ファイルのセクション名群
			/// </summary>
			private static class Section
			{
				public const string Deflators = "Deflators";
				public const string GeneralValue = "GeneralValue";
			}

			/// <summary>
			/// 設定ファイルのキー群
			/// </summary>
			private static class Keys
			{
				public const string BuildCosts = "BuildCosts";
				public const string OwnResourcesRatio = "OwnResourcesRatio";
				public const string RepairCostsRatio = "RepairCostsRatio";
			}

			#endregion

			private readonly IntDate m_SwitchingDate;

			private string FileName
			{
				get
				{
					// With no switching date the base file name is used. Otherwise the date is
					// inserted as yyyyMMdd, so each table date reads its own file from the
					// application base directory.
					return m_SwitchingDate == IntDate.Empty
						? "TORMETO.EnhancementBalance.config"
						: "TORMETO.EnhancementBalance_" + m_SwitchingDate.ToSeirekiString("yyyyMMdd") + ".config";
				}
			}
		}
	}
}
