namespace iDAM.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 画像リソース（Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("iDAM.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap Repository
        {
            get { return (Bitmap)ResourceManager.GetObject("Repository"); }
        }

        internal static Bitmap Repository_Lock
        {
            get { return (Bitmap)ResourceManager.GetObject("Repository_Lock"); }
        }

        internal static Bitmap Repository_Edit
        {
            get { return (Bitmap)ResourceManager.GetObject("Repository_Edit"); }
        }

        internal static Bitmap File
        {
            get { return (Bitmap)ResourceManager.GetObject("File"); }
        }

        internal static Bitmap Directory
        {
            get { return (Bitmap)ResourceManager.GetObject("Directory"); }
        }

        internal static Bitmap Directory_Add
        {
            get { return (Bitmap)ResourceManager.GetObject("Directory_Add"); }
        }

        internal static Bitmap ShortCut_Add
        {
            get { return (Bitmap)ResourceManager.GetObject("ShortCut_Add"); }
        }

        internal static Bitmap Repository_Add
        {
            get { return (Bitmap)ResourceManager.GetObject("Repository_Add"); }
        }

        internal static Bitmap Edit
        {
            get { return (Bitmap)ResourceManager.GetObject("Edit"); }
        }

        internal static Bitmap Up
        {
            get { return (Bitmap)ResourceManager.GetObject("Up"); }
        }

        internal static Bitmap Down
        {
            get { return (Bitmap)ResourceManager.GetObject("Down"); }
        }

        internal static Bitmap Right
        {
            get { return (Bitmap)ResourceManager.GetObject("Right"); }
        }

        internal static Bitmap Left
        {
            get { return (Bitmap)ResourceManager.GetObject("Left"); }
        }

        internal static Bitmap Delete
        {
            get { return (Bitmap)ResourceManager.GetObject("Delete"); }
        }
    }
}
