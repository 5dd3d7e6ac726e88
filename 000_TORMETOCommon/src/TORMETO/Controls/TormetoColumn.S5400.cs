namespace TORMETO.Controls
{
    public partial class TormetoColumn : ResizableUnit
    {
    }
}
