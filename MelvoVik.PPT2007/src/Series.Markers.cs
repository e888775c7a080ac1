/*
 * Reads a chart series' marker, smoothing and trend-line settings and returns them as strings,
 * nullable bools or arrays. Each getter has two paths. With no live Reference, it returns a value
 * stored through GetProperty. Otherwise it queries the dynamic COM object inside
 * Common.GetCOMProperty. The private enums give names to the raw integer codes from the COM object
 * so the switches can choose what to report.
 */
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;

namespace MelvoVik.PPT2007 {
    public partial class Series: ChartElement {

        private enum MarkerStyleCode {
            X = -4168,
            Picture = -4147,
            None = -4142,
            Dot = -4118,
            Dash = -4115,
            Automatic = -4105,
            Square = 1,
            Diamond = 2,
            Triangle = 3,
            Star = 5,
            Circle = 8,
            Plus = 9
        }

        private enum ColorIndexCode {
            None = -4142,
            Automatic = -4105
        }

        public string MarkerSize {
            get {
                if (Reference == null) return GetProperty(nameof(MarkerSize)) as string;
                return Common.GetCOMProperty(() => {
                    dynamic r = Reference;
                    // The raw MarkerStyle is cast to int and then to the enum. A size is reported
                    // only for the listed drawn styles, so None, Automatic or any unlisted code
                    // yields null. For example, style 8 (Circle) with size 7 gives "7".
                    switch ((MarkerStyleCode)(int)r.MarkerStyle) {
                        case MarkerStyleCode.X:
                        case MarkerStyleCode.Picture:
                        case MarkerStyleCode.Dot:
                        case MarkerStyleCode.Dash:
                        case MarkerStyleCode.Square:
                        case MarkerStyleCode.Diamond:
                        case MarkerStyleCode.Triangle:
                        case MarkerStyleCode.Star:
                        case MarkerStyleCode.Circle:
                        case MarkerStyleCode.Plus:
                            return r.MarkerSize.ToString();
                        default:
                            return null;
                    }
                }, null);
            }
        }

        public string MarkerColor {
            get {
                if (Reference == null) return GetProperty(nameof(MarkerColor)) as string;
                return Common.GetCOMProperty(() => {
                    dynamic r = Reference;
                    // Only the None and Automatic index codes produce a value. None gives a color
                    // name built from MarkerForegroundColor, Automatic gives a fixed label, and
                    // any other index gives null.
                    switch ((ColorIndexCode)(int)r.MarkerForegroundColorIndex) {
                        case ColorIndexCode.None:
                            return Color.DefaultColorName(r.MarkerForegroundColor);
                        case ColorIndexCode.Automatic:
                            return "자동";
                        default:
                            return null;
                    }
                }, null);
            }
        }

        public bool? SmoothLine {
            get {
                // The stored value is cast with as, so anything that is not a bool yields null
                // instead of throwing.
                if (Reference == null) return GetProperty(nameof(SmoothLine)) as bool?;
                return Common.GetCOMProperty(() => {
                    dynamic r = Reference;
                    return r.Smooth;
                }, null);
            }
        }
        
        public TrendLine[] TrendLines {
            get {
                if (Reference == null) {
                    var list = new List<TrendLine>();
                    // A missing or non-array stored value becomes an empty array, and foreach
                    // casts each element to TrendLine.
                    foreach ( TrendLine line in GetProperty(nameof(TrendLines)) as Array ?? new TrendLine[0] )
                        list.Add(line);
                    return list.ToArray();
                }
                return Common.GetCOMProperty(() => {
                    dynamic r = Reference;
                    var list = new List<TrendLine>();
                    // Each COM trend line is wrapped in a new TrendLine, so every get builds a
                    // fresh array.
                    foreach ( var line in r.Trendlines() )
                        list.Add(new TrendLine(line));
                    return list.ToArray();
                }, new TrendLine[0]);
            }
        }
    }
}
