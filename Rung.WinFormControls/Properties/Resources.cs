using System.Drawing;

namespace Rung.WinFormControls.Properties
{
    /// <summary>
    /// Images embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The picture drawn near the right of the caption (Properties/Max.png).
        /// </summary>
        internal static Bitmap Max
        {
            get { return new Bitmap(typeof(Resources), "Max.png"); }
        }
    }
}
