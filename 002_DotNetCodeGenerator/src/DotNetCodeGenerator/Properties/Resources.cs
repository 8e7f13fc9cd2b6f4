/*
 * Exposes images embedded in the assembly as Bitmap properties, each looked up by name through one
 * ResourceManager that is created on first use and then shared by all of them.
 */
using System.Drawing;
using System.Resources;

namespace DotNetCodeGenerator.Properties
{
    /// <summary>
    /// The images of Resources.resx (blank placeholders), as the designer reads them.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the embedded resource's namespace-qualified name,
                    // or every GetObject lookup fails with MissingManifestResourceException.
                    resourceMan = new ResourceManager("DotNetCodeGenerator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap _new
        {
            // GetObject returns null for a name absent from the resource set, so the cast yields a
            // null Bitmap rather than throwing.
            get { return (Bitmap)ResourceManager.GetObject("_new"); }
        }

        internal static Bitmap open
        {
            get { return (Bitmap)ResourceManager.GetObject("open"); }
        }

        internal static Bitmap save
        {
            get { return (Bitmap)ResourceManager.GetObject("save"); }
        }

        internal static Bitmap UpArrow
        {
            get { return (Bitmap)ResourceManager.GetObject("UpArrow"); }
        }

        internal static Bitmap DownArrow
        {
            get { return (Bitmap)ResourceManager.GetObject("DownArrow"); }
        }
    }
}
