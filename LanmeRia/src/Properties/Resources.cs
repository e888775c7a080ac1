// In place of the designer's generated Resources class: the pictures are PNG files embedded in the
// assembly (Resources/*.png, see LanmeRia.csproj). The art is missing; they are blank placeholders
// of the sizes LoginForm gives them.
using System.Drawing;

namespace LanmeRia.Properties
{
    internal class Resources
    {
        internal static Bitmap login_close_default
        {
            get { return Load("login_close_default"); }
        }

        internal static Bitmap login_close_over
        {
            get { return Load("login_close_over"); }
        }

        internal static Bitmap login_wait
        {
            get { return Load("login_wait"); }
        }

        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("LanmeRia.Resources." + name + ".png"));
        }
    }
}
