// Stand-in for the outside UI library's ResourceHelper (no registry serves the library).
// Loads images embedded in an assembly named by the caller (or the assembly of a type). The pixel at the given
// point gives the colour made transparent. A missing assembly or resource gives a blank placeholder bitmap.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Crownwood.DotNetMagic.Common
{
    public class ResourceHelper
    {
        private const int PlaceholderSize = 16;

        /// <summary>Loads the embedded bitmap <paramref name="imageName"/> from the assembly of <paramref name="assemblyType"/>.</summary>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName)
        {
            return FromStream(assemblyType == null ? null : assemblyType.Assembly, imageName, null);
        }

        /// <summary>As <see cref="LoadBitmap(Type,string)"/>; the colour at <paramref name="transparentPixel"/> becomes transparent.</summary>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName, Point transparentPixel)
        {
            return FromStream(assemblyType == null ? null : assemblyType.Assembly, imageName, transparentPixel);
        }

        /// <summary>Loads the embedded bitmap <paramref name="imageName"/> from the assembly with the given (partial) name.</summary>
        public static Bitmap LoadBitmap(string assemblyName, string imageName)
        {
            return FromStream(FindAssembly(assemblyName), imageName, null);
        }

        /// <summary>As <see cref="LoadBitmap(string,string)"/>; the colour at <paramref name="transparentPixel"/> becomes transparent.</summary>
        public static Bitmap LoadBitmap(string assemblyName, string imageName, Point transparentPixel)
        {
            return FromStream(FindAssembly(assemblyName), imageName, transparentPixel);
        }

        /// <summary>
        /// Finds an assembly by simple or full name: first among those already loaded, then through the loader
        /// (which searches the application folder). Null when none can be had.
        /// </summary>
        private static Assembly FindAssembly(string assemblyName)
        {
            if (string.IsNullOrEmpty(assemblyName))
                return null;
            string simple = assemblyName.Split(',')[0].Trim();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(a.GetName().Name, simple, StringComparison.OrdinalIgnoreCase))
                    return a;
            }
            try
            {
                return Assembly.Load(assemblyName);
            }
            catch (Exception)
            {
            }
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, simple + ".dll");
                if (File.Exists(path))
                    return Assembly.LoadFrom(path);
            }
            catch (Exception)
            {
            }
            return null;
        }

        private static Bitmap FromStream(Assembly assembly, string imageName, Point? transparentPixel)
        {
            Bitmap bitmap = null;
            if (assembly != null && imageName != null)
            {
                try
                {
                    using (Stream stream = assembly.GetManifestResourceStream(imageName))
                    {
                        if (stream != null)
                        {
                            // Copy so the bitmap does not depend on the stream staying open.
                            using (Image image = Image.FromStream(stream))
                                bitmap = new Bitmap(image);
                        }
                    }
                }
                catch (Exception)
                {
                    bitmap = null;
                }
            }

            if (bitmap == null)
                return new Bitmap(PlaceholderSize, PlaceholderSize);

            if (transparentPixel.HasValue)
            {
                Point p = transparentPixel.Value;
                if (p.X >= 0 && p.Y >= 0 && p.X < bitmap.Width && p.Y < bitmap.Height)
                    bitmap.MakeTransparent(bitmap.GetPixel(p.X, p.Y));
            }
            return bitmap;
        }
    }
}
