/*
 * Swaps PNG files from a folder next to the executable in for bitmap resources of the
 * application's generated Resources class. Enable checks the folder, then uses reflection to put a
 * CustomResourceManager into that class's private static resourceMan field, but only while the
 * field is still null. The constructor loads each readable, non-empty PNG into a dictionary keyed
 * by resource name. GetObject consults that dictionary after the base manager has found the
 * embedded resource, and returns the loaded image only when its size and pixel format match the
 * embedded one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Media.Effects;
using System.Windows.Forms;

namespace GameCapture
{
    public class CustomResourceManager : ResourceManager
    {
        /// <summary>
        /// Keyed by file name without its extension, with 9-patch suffixes rewritten. Images stay
        /// in memory for the manager's lifetime, and the same instance is returned on every
        /// matching lookup.
        /// </summary>
        private Dictionary<String, Bitmap> imagesDict = new Dictionary<string, Bitmap>();

        public CustomResourceManager(String baseName, Assembly assembly, String subFolderName)
            : base(baseName, assembly)
        {
            String customThemeFolderPath = Path.Combine(Application.StartupPath, subFolderName);
            DirectoryInfo customThemeFolder = new DirectoryInfo(customThemeFolderPath);

            if (!customThemeFolder.Exists)
                return;

            IEnumerable<FileInfo> customThemeFiles = customThemeFolder.EnumerateFiles("*.png");

            // Load re-themed images into memory
            foreach (FileInfo f in customThemeFiles)
            {
                // Guards the Substring below, which strips the last four characters (".png").
                if (f.Name.Length < 4)
                    continue;

                if (f.Length <= 0) // No 0 length files
                    continue;

                // Example: button_9.3.png becomes button_9.3, then button.9. Both a_9.3.png and
                // a_9_3.png map to a.9, so the second Add would throw.
                String resourceName = f.Name.Substring(0, f.Name.Length - 4);

                // Map 9-patch file name suffixes to the resource name suffix
                resourceName = resourceName.Replace("_9.3", ".9");
                resourceName = resourceName.Replace("_9_3", ".9");

                Bitmap image = null;
                // Files that fail to load, or that do not cast to Bitmap, are skipped without
                // notice.
                try
                {
                    image = (Bitmap)Bitmap.FromFile(f.FullName);
                }
                catch
                {
                }
                if (image != null)
                    imagesDict.Add(resourceName, image);
            }
        }

        /// <summary>
        /// Call this method to enable re-themeing support
        /// </summary>
        public static void Enable(String subFolderName)
        {
            DirectoryInfo customThemeFolder = new DirectoryInfo(Path.Combine(Application.StartupPath, subFolderName));

            if (!customThemeFolder.Exists)
                return;

            // Any file counts here, not only PNGs.
            if (customThemeFolder.GetFiles().Length == 0)
                return;

            Type resourceClassType = typeof(GameCapture.Properties.Resources);
            string resourceFieldName = "resourceMan";
            Object resourceManagerObj = GetPrivateField(resourceClassType, resourceFieldName);
            // A non-null value means a manager is already stored, so no replacement is made. A
            // missing field also reads as null, and SetPrivateField then does nothing.
            if (resourceManagerObj != null)
                return;

            // Replace resource manager with the custom one
            CustomResourceManager customResourceManager = new CustomResourceManager("GameCapture.Properties.Resources", resourceClassType.Assembly, subFolderName);
            SetPrivateField(resourceClassType, resourceFieldName, customResourceManager);
        }

        /// <summary>
        /// Provides an API for the WPF code to request an image from the Resource manager
        /// </summary>
        public override object GetObject(string name, System.Globalization.CultureInfo culture)
        {
            // The culture argument is dropped, so every lookup goes through the single-argument
            // overload below.
            return GetObject(name);
        }

        /// <summary>
        /// This is the actual image fetch logic
        /// It'll look at the dictionary first and return a different image if one exists
        /// </summary>
        public override object GetObject(string name)
        {
            Object resource = base.GetObject(name);

            // Example: a 32x32 embedded bitmap with a 48x48 replacement keeps the embedded image.
            // Non-bitmap resources, and names with no loaded file, come back unchanged.
            if (resource != null && resource is Bitmap && imagesDict.ContainsKey(name))
            {
                Bitmap oldImage = resource as Bitmap;
                Bitmap newImage = imagesDict[name];

                // Size / pixel format check
                if (newImage.Size == oldImage.Size && newImage.PixelFormat == oldImage.PixelFormat)
                {
                    return newImage;
                }
            }

            return resource;
        }

        private static object GetPrivateField(Type type, string name)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic);

            if ((FieldInfo)null == field)
                return null;

            return field.GetValue(null);
        }

        private static void SetPrivateField(Type type, string name, object value)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic);

            if ((FieldInfo)null == field)
                return;

            field.SetValue(null, value);
        }
    }
}
