/*
 * Declares a shape lookup driven by three strings (method, value, ordering) and a per-shape
 * animation lookup.
 */
using System.Collections.Generic;

namespace MelvoVik.PPT2007
{
    public interface IShapeFinder
    {
        List<Shape> FindShapes(string _method, string _value, string _orderby);
        Animation GetAnimation(Shape _shape);
    }
}
