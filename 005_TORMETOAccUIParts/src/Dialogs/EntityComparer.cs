/*
 * These comparers order list entities by the column the user sorts on. EntityComparer<T>
 * implements the object-based IEntityComparer.Compare by casting both arguments to T and calling a
 * typed virtual overload. That overload returns 0 unless a subclass overrides it. The five
 * subclasses (for BEBu, BEBuGroup, BEKmk, BEHojoSimple and BEHojo) compare the chosen string field
 * first, then the other two fields, and finally the Id difference. An unknown SortColumnType
 * throws TormetoException.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs 
{
	/// <summary>
	/// エンティティ比較の基底クラスです。
	/// </summary>
	internal class EntityComparer<T> : IEntityComparer 
	{
		#region Constructor

		/// <summary>
		/// The constructor is protected, so instances come only from the derived comparers.
		/// </summary>
		protected EntityComparer()
		{
		}

		#endregion

		#region Function

		#region IEntityComparer

		public int Compare(SortColumnType sortType, object x, object y, DatabaseCollationType type)
		{
			// A value that is not a T makes the cast throw InvalidCastException, so callers must
			// pass entities of the matching type.
			return Compare(sortType, (T)x, (T)y, type);
		}

		#endregion

		#region Virtual

		public virtual int Compare(SortColumnType sortType, T x, T y, DatabaseCollationType type)
		{
			// Without an override, all pairs compare equal, so a sort keeps no particular order.
			return 0;
		}

		#endregion

		#endregion
	}

	#region BuComparer

	/// <summary>
	/// Ties on the chosen field fall back to the other two string fields, and then to Id.
	/// </summary>
	internal class BuComparer : EntityComparer<BEBu>
	{
		#region Function

		#region Override

		public override int Compare(SortColumnType sortType, BEBu x, BEBu y, 
			DatabaseCollationType type)
		{
			int ret = 0;

			// For example, when sorting by Kana with equal kana values and codes "01" and "02",
			// the code comparison decides. Name is used only when the code is also equal.
			switch (sortType)
			{
				case SortColumnType.Code:
					ret = StringTool.Compare(x.Code, y.Code, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Kana:
					ret = StringTool.Compare(x.Kana, y.Kana, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Name:
					ret = StringTool.Compare(x.Name, y.Name, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					break;
				default:
					// Only Code, Kana and Name are handled; any other sort type throws.
					throw new TormetoException();
			}

			if (ret == 0)
			{
				// The final tie-break is x.Id - y.Id, whose sign orders the pair. For example, Ids
				// 7 and 3 give 4, so x sorts after y, and only the same Id gives 0.
				ret = x.Id - y.Id;
			}

			return ret;
		}

		#endregion

		#endregion
	}

	#endregion

	#region BuGroupComparer

	/// <summary>
	/// This has the same three-field ordering and Id tie-break as BuComparer, for BEBuGroup.
	/// </summary>
	internal class BuGroupComparer : EntityComparer<BEBuGroup>
	{
		#region Function

		#region Override

		public override int Compare(SortColumnType sortType, BEBuGroup x, BEBuGroup y,
			DatabaseCollationType type)
		{
			int ret = 0;

			switch (sortType)
			{
				case SortColumnType.Code:
					ret = StringTool.Compare(x.Code, y.Code, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Kana:
					ret = StringTool.Compare(x.Kana, y.Kana, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Name:
					ret = StringTool.Compare(x.Name, y.Name, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					break;
				default:
					throw new TormetoException();
			}

			if (ret == 0)
			{
				ret = x.Id - y.Id;
			}

			return ret;
		}

		#endregion

		#endregion
	}

	#endregion

	#region KmkComparer

	/// <summary>
	/// This has the same ordering as BuComparer, applied to BEKmk entities.
	/// </summary>
	internal class KmkComparer : EntityComparer<BEKmk>
	{
		#region Function

		#region Override

		public override int Compare(SortColumnType sortType, BEKmk x, BEKmk y,
			DatabaseCollationType type)
		{
			int ret = 0;

			switch (sortType)
			{
				case SortColumnType.Code:
					ret = StringTool.Compare(x.Code, y.Code, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Kana:
					ret = StringTool.Compare(x.Kana, y.Kana, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Name:
					ret = StringTool.Compare(x.Name, y.Name, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					break;
				default:
					throw new TormetoException();
			}

			if (ret == 0)
			{
				ret = x.Id - y.Id;
			}

			return ret;
		}

		#endregion

		#endregion
	}

	#endregion

	#region HojoSimpleComparer

	/// <summary>
	/// This has the same ordering as BuComparer, applied to BEHojoSimple entities.
	/// </summary>
	internal class HojoSimpleComparer : EntityComparer<BEHojoSimple>
	{
		#region Function

		#region Override

		public override int Compare(SortColumnType sortType, BEHojoSimple x, BEHojoSimple y,
			DatabaseCollationType type)
		{
			int ret = 0;

			switch (sortType)
			{
				case SortColumnType.Code:
					ret = StringTool.Compare(x.Code, y.Code, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Kana:
					ret = StringTool.Compare(x.Kana, y.Kana, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Name:
					ret = StringTool.Compare(x.Name, y.Name, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					break;
				default:
					throw new TormetoException();
			}

			if (ret == 0)
			{
				ret = x.Id - y.Id;
			}

			return ret;
		}

		#endregion

		#endregion
	}

	#endregion

	#region HojoComparer

	/// <summary>
	/// This has the same ordering as BuComparer, applied to BEHojo entities.
	/// </summary>
	internal class HojoComparer : EntityComparer<BEHojo>
	{
		#region Function

		#region Override

		public override int Compare(SortColumnType sortType, BEHojo x, BEHojo y,
			DatabaseCollationType type)
		{
			int ret = 0;

			switch (sortType)
			{
				case SortColumnType.Code:
					ret = StringTool.Compare(x.Code, y.Code, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Kana:
					ret = StringTool.Compare(x.Kana, y.Kana, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Name, y.Name, type);
					}
					break;
				case SortColumnType.Name:
					ret = StringTool.Compare(x.Name, y.Name, type);
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Code, y.Code, type);
					}
					if (ret == 0)
					{
						ret = StringTool.Compare(x.Kana, y.Kana, type);
					}
					break;
				default:
					throw new TormetoException();
			}

			if (ret == 0)
			{
				ret = x.Id - y.Id;
			}

			return ret;
		}

		#endregion

		#endregion
	}

	#endregion
}
