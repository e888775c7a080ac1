using System.Dynamic;

namespace MelvoVik.PPT2007
{
    public partial class Series : ChartElement
    {
    }
}
