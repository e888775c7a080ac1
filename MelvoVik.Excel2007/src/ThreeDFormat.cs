/*
 * Reports a 3-D format as text or Color values for answer checking. Sizes become strings in
 * points, enums become names through the OfficeInterop.ThreeDFormat helpers, and colours are
 * converted by Excel.ColorFromColorFormat. An instance either wraps a live Excel ThreeDFormat,
 * passed to the constructor and released by Dispose or the finalizer, or is filled from saved data
 * through the parameterless constructor. In the saved-data case every getter looks up the stored
 * property of the same name. Nothing is cached, so each live read goes back to Excel.
 */
namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 3-D format of a shape or text frame (Shape.ThreeD, TextFrame.ThreeD), read live or from
    /// saved data.
    /// </summary>
    public class ThreeDFormat : Jsonable, System.IDisposable, MelvoVik.OfficeInterop.IThreeDFormat
    {
        /// <summary>
        /// This is the wrapped COM object; null means saved-data mode. Disposing sets it back to
        /// null, so getters called after Dispose take the saved-data path.
        /// </summary>
        Microsoft.Office.Interop.Excel.ThreeDFormat Reference = null;

        public ThreeDFormat()
        {

        }

        public ThreeDFormat(Microsoft.Office.Interop.Excel.ThreeDFormat _threeD)
        {
            // A null is rejected because a null Reference is how the getters recognise a
            // saved-data instance.
            if (_threeD == null) throw new System.ArgumentNullException(nameof(_threeD));
            this.Reference = _threeD;
        }

        /// <summary>
        /// Releases the COM reference if Dispose was never called.
        /// </summary>
        ~ThreeDFormat()
        {
            this.Disposing();
        }

        public void Dispose()
        {
            this.Disposing();
            System.GC.SuppressFinalize(this);
        }

        private void Disposing()
        {
            // Clearing Reference after the release makes a second call a no-op.
            if (this.Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);
                this.Reference = null;
            }
        }

        /// <summary>
        /// There is nothing to set up here: each getter reads its saved value through GetProperty
        /// when asked.
        /// </summary>
        public override void Deserialized()
        {

        }

        public string BevelTopType
        {
            get
            {
                // Without a live COM object every value comes from saved data; with one, each read
                // goes to Excel, and a failed call yields null.
                if (this.Reference == null) return this.GetProperty("BevelTopType") as string;
                // The raw bevel enum is handed to GetBevelType and its result returned unchanged;
                // the bottom bevel uses the same helper.
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetBevelType(this.Reference.BevelTopType), null);
            }
        }

        public string BevelTopInset
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("BevelTopInset") as string;
                // The value is formatted with the current culture and a pt suffix: an inset of 6
                // gives "6 pt", and 1.5 gives "1.5 pt", or "1,5 pt" where the decimal separator is
                // a comma.
                return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelTopInset), null);
            }
        }

        public string BevelTopDepth
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("BevelTopDepth") as string;
                return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelTopDepth), null);
            }
        }

        public string BevelBottomType
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("BevelBottomType") as string;
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetBevelType(this.Reference.BevelBottomType), null);
            }
        }

        public string BevelBottomInset
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("BevelBottomInset") as string;
                return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelBottomInset), null);
            }
        }

        public string BevelBottomDepth
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("BevelBottomDepth") as string;
                return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelBottomDepth), null);
            }
        }

        public OfficeInterop.Color ContourColor
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("ContourColor") as OfficeInterop.Color;
                // ContourColor is converted directly, with no automatic case like the one
                // ExtrusionColor has below.
                return OfficeInterop.Common.GetCOMProperty(() => Excel.ColorFromColorFormat(this.Reference.ContourColor), null);
            }
        }

        public string ContourWidth
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("ContourWidth") as string;
                return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.ContourWidth), null);
            }
        }

        public OfficeInterop.Color ExtrusionColor
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("ExtrusionColor") as OfficeInterop.Color;
                // When the extrusion colour is automatic, the shared Color.Auto is returned and
                // ExtrusionColor is not read; otherwise the explicit colour is converted.
                return OfficeInterop.Common.GetCOMProperty(() => this.Reference.ExtrusionColorType == Microsoft.Office.Core.MsoExtrusionColorType.msoExtrusionColorAutomatic ? OfficeInterop.Color.Auto : Excel.ColorFromColorFormat(this.Reference.ExtrusionColor), null);
            }
        }

        public string Depth
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("Depth") as string;
                // A mixed Perspective reports "0 pt" without reading Depth. A true or false
                // Perspective reports the depth, so a depth of 36 gives "36 pt".
                return OfficeInterop.Common.GetCOMProperty(() => this.Reference.Perspective == Microsoft.Office.Core.MsoTriState.msoTriStateMixed ? "0 pt" : string.Format("{0} pt", this.Reference.Depth), null);
            }
        }

        public string MaterialPreset
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("MaterialPreset") as string;
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetMaterialPreset(this.Reference.PresetMaterial), null);
            }
        }

        public string LightingPreset
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("LightingPreset") as string;
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetLightingPreset(this.Reference.PresetLighting), null);
            }
        }

        public string LightAngle
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("LightAngle") as string;
                // The angle is turned to text with no unit, unlike the sizes above.
                return OfficeInterop.Common.GetCOMProperty(() => this.Reference.LightAngle.ToString(), null);
            }
        }

        public string CameraPreset
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("CameraPreset") as string;
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetCameraPreset(this.Reference.PresetCamera), null);
            }
        }

        public string RotationX
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("RotationX") as string;
                // The raw angle passes through GetRotationX before being turned to text; RotationY
                // and RotationZ do the same with their own helpers.
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetRotationX(this.Reference.RotationX).ToString(), null);
            }
        }

        public string RotationY
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("RotationY") as string;
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetRotationY(this.Reference.RotationY).ToString(), null);
            }
        }

        public string RotationZ
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("RotationZ") as string;
                return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetRotationZ(this.Reference.RotationZ).ToString(), null);
            }
        }

        public string FieldOfView
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("FieldOfView") as string;
                // Only a true Perspective yields the field of view. Otherwise the result is null,
                // the same as a failed COM call, so null cannot tell the two cases apart.
                return OfficeInterop.Common.GetCOMProperty(() => this.Reference.Perspective == Microsoft.Office.Core.MsoTriState.msoTrue ? this.Reference.FieldOfView.ToString() : null, null);
            }
        }

        public bool? ProjectText
        {
            get
            {
                if (this.Reference == null) return this.GetProperty("ProjectText") as bool?;
                // Only msoTrue maps to true; false and mixed both give false, while a failed call
                // gives null.
                return OfficeInterop.Common.GetCOMProperty(() => this.Reference.ProjectText == Microsoft.Office.Core.MsoTriState.msoTrue, null);
            }
        }
    }
}
