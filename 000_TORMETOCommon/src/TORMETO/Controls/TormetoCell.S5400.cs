namespace TORMETO.Controls
{
    public partial class TormetoCell : ResizableUnit
    {
    }
}
