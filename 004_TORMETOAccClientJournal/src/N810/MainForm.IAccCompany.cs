namespace TORMETO.Acc.Client.Journal.N810
{
    partial class MainForm
	{
		#region IAccCompany メンバ

		#endregion

	}
}
