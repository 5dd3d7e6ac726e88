using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.DataAccess.Common;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// クラス DAListCondition。
	/// </summary>
	//カスタマイズ可能なレイヤー
	partial class DAListCondition
	{
	}
}
