// Compile-time stand-in for the Microsoft Graph interop assembly Microsoft.Office.Interop.Graph,
// replaced by the real one on Windows: the two enumerations that 002 (DataPoint.cs) compares
// against, with their real values.

namespace Microsoft.Office.Interop.Graph
{
    public enum XlMarkerStyle
    {
        xlMarkerStyleX = -4168,
        xlMarkerStylePicture = -4147,
        xlMarkerStyleNone = -4142,
        xlMarkerStyleDot = -4118,
        xlMarkerStyleDash = -4115,
        xlMarkerStyleAutomatic = -4105,
        xlMarkerStyleSquare = 1,
        xlMarkerStyleDiamond = 2,
        xlMarkerStyleTriangle = 3,
        xlMarkerStyleStar = 5,
        xlMarkerStyleCircle = 8,
        xlMarkerStylePlus = 9
    }

    public enum XlColorIndex
    {
        xlColorIndexNone = -4142,
        xlColorIndexAutomatic = -4105
    }
}
