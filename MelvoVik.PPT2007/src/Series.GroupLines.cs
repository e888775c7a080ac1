/*
 * Exposes the series' drop lines, high-low lines and up-down bars as wrapper objects, each getter
 * taking one of two paths. Without a COM Reference it returns a value read through GetProperty,
 * cast with as so a value of another type yields null. With a Reference it reads from
 * Reference.Parent inside GetCOMProperty, returning null when the parent's matching Has flag is
 * false.
 */
using System;
using System.Dynamic;

namespace MelvoVik.PPT2007
{
    public partial class Series : ChartElement
    {
        #region Actions
        public DropLines DropLines
        {
            get
            {
                if (Reference == null) return GetProperty("DropLines") as DropLines;

                else
                {
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        dynamic parent = Reference.Parent;
                        // The HasDropLines flag is tested before DropLines is read, so no wrapper
                        // is built when the parent reports none.
                        return !parent.HasDropLines ? null : new DropLines(parent.DropLines); 
                    }, null);
                }
            }
        }

        public HiLoLines HiLoLines
        {
            get
            {
                if (Reference == null) return GetProperty("HiLoLines") as HiLoLines;

                else
                {
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        dynamic parent = Reference.Parent;
                        // Same guard as for drop lines: HasHiLoLines false gives null instead of
                        // reading HiLoLines.
                        return !parent.HasHiLoLines ? null : new HiLoLines(parent.HiLoLines); 
                    }, null);
                }
            }
        }

        public UpDownBars UpDownBars
        {
            get
            {
                if (Reference == null) return GetProperty("UpDownBars") as UpDownBars;

                else
                {
                    return OfficeInterop.Common.GetCOMProperty(() =>
                    {
                        dynamic parent = Reference.Parent;
                        if (!parent.HasUpDownBars) return null;

                        // Down bars are wrapped first, and only one wrapper is returned. If
                        // reading DownBars throws, the catch takes any exception type and wraps
                        // UpBars instead.
                        try
                        {
                            return new UpDownBars(parent.DownBars); 
                        }
                        catch (Exception)
                        {
                            return new UpDownBars(parent.UpBars); 
                        }
                    }, null);
                }
            }
        }
        #endregion
    }
}
