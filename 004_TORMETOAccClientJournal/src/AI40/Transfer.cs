/*
 * Maps a transfer state to its display label; every state other than Tranfer and UnTranfer shows
 * as 転送済み.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.AI40
{
	internal static class Transfer
	{
		public static string ModeName(TransferState transfer)
		{
			switch (transfer)
			{
				case TransferState.Tranfer:
					return "転送する";

				case TransferState.UnTranfer:
                    return "転送しない";

				default:
                    return "転送済み";
			}
		}
	}
}
