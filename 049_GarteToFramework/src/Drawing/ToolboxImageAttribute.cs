using System;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Reflection;
using GarteTo.Framework.Properties;

namespace GarteTo.Framework.Drawing
{
    /// <summary>
    /// Represents the attribute which allows to obtain information about toolbox image  associated with a given component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolboxImageAttribute : Attribute
    {
        /// <summary>
        /// The image corresponding to a small button.
        /// </summary>
        Image smallImage;

        /// <summary>
        /// The image corresponding to a medium button.
        /// </summary>
        Image mediumImage;

        /// <summary>
        /// The image corresponding to a large button.
        /// </summary>
        Image largeImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxImageAttribute"/> class 
        /// with the type of the specified <paramref name="type"/>.
        /// </summary>
        public ToolboxImageAttribute(Type type)
        {
            // Resources are found by the type's short name plus a size suffix, so a type named
            // Gauge looks for GaugeSmall, GaugeMedium and GaugeLarge.
            string smallImageName = type.Name + "Small";
            string mediumImageName = type.Name + "Medium";
            string largeImageName = type.Name + "Large";

            // All three images load when the attribute is built; a missing one stays null.
            smallImage = GetImageFromResource(type, smallImageName);
            mediumImage = GetImageFromResource(type, mediumImageName);
            largeImage = GetImageFromResource(type, largeImageName);
        }

        /// <summary>
        /// Loads the image from assembly resources
        /// </summary>
        private static System.Drawing.Image GetImageFromResource(Type type, string name)
        {
            if ((name == null) || (name == ""))
                return null;

            string resourceName = "";
            // Manifest names carry a namespace prefix, so the match needs dots on both sides of
            // the name; this keeps GaugeSmall from matching XGaugeSmall.
            string[] resources = type.Module.Assembly.GetManifestResourceNames();
            // With several matches, the last one listed wins.
            foreach (string str in resources)
                if (str.Contains("." + name + "."))
                    resourceName = str;
            // With no embedded match, the framework's own resource table is tried; a non-image
            // there gives null.
            if (resourceName == "")
                return Resources.ResourceManager.GetObject(name, CultureInfo.CurrentCulture) as System.Drawing.Image;

            Image image = null;
            // The stream stays undisposed because GDI+ needs it open for as long as the Image
            // lives.
            Stream dataStream = type.Module.Assembly.GetManifestResourceStream(resourceName);
            if (dataStream != null)
                image = Image.FromStream(dataStream);

            return image;
        }

        /// <summary>
        /// Gets the toolbox image corresponding to the specified <paramref name="mode"/>.
        /// </summary>
        /// <param name="mode">The display mode of buttons at the NavigationPane toolbox.</param>
        public Image GetImage(ToolButtonsDisplayMode mode)
        {
            switch (mode)
            {
                case ToolButtonsDisplayMode.Small:
                    return smallImage;
                case ToolButtonsDisplayMode.Medium:
                    return mediumImage;
                case ToolButtonsDisplayMode.Large:
                    return largeImage;
                // Modes other than the three sizes get no image.
                default:
                    return null;
            }
        }

        public Image GetSmallImage()
        {
            return smallImage;
        }

        /// <summary>
        /// Only the first attribute found is used. ToolboxImageAttribute wins over
        /// ToolboxBitmapAttribute, which is read only when none is present.
        /// </summary>
        private static Image GetImage(Type controlType, ToolButtonsDisplayMode mode, bool inherit)
        {
            Image image = null;
            object[] customAttribute = controlType.GetCustomAttributes(typeof(ToolboxImageAttribute), inherit);
            if (customAttribute.Length > 0)
            {
                ToolboxImageAttribute toolboxImageAttribute = (ToolboxImageAttribute)customAttribute[0];
                if (toolboxImageAttribute != null)
                    image = toolboxImageAttribute.GetImage(mode);
            }
            else
            {
                customAttribute = controlType.GetCustomAttributes(typeof(ToolboxBitmapAttribute), inherit);
                if (customAttribute.Length > 0)
                {
                    ToolboxBitmapAttribute toolboxBitmapAttribute = (ToolboxBitmapAttribute)customAttribute[0];
                    image = toolboxBitmapAttribute.GetImage(controlType);
                }
            }

            return image;
        }

        /// <summary>
        /// Gets the toolbox image for the specified or inherited class
        /// and the given display mode of <see cref="NavigationPaneButton"/>.
        /// If there are no corresponding resource files to returns the default toolbox image 
        /// that is taken from the <see cref="ToolboxBitmapAttribute"/> 
        /// adapted on the display mode.
        /// </summary>
        public static Image GetImage(Type controlType, ToolButtonsDisplayMode mode)
        {
            Image image = null;

            // Attributes on the type itself are tried before inherited ones, so a type's own image
            // wins over its base class's.
            image = GetImage(controlType, mode, false);
            if (image == null)
                image = GetImage(controlType, mode, true);

            if (image == null)
            {
                // Last resort is the stock bitmap, resized to the requested mode.
                image = ToolboxBitmapAttribute.Default.GetImage(controlType);
                image = ConvertImage(image, mode);
            }

            return image;
        }

        /// <summary>
        /// Small, Medium and Large map to 16, 24 and 32 pixel squares; any other mode, or no
        /// image (Mono has no stock toolbox bitmap), returns null.
        /// </summary>
        private static Image ConvertImage(Image image, ToolButtonsDisplayMode mode)
        {
            Bitmap result = null;
            if (image == null)
                return null;
            switch (mode)
            {
                case ToolButtonsDisplayMode.Small:
                    result = new Bitmap(image, 16, 16);
                    break;
                case ToolButtonsDisplayMode.Medium:
                    result = new Bitmap(image, 24, 24);
                    break;
                case ToolButtonsDisplayMode.Large:
                    result = new Bitmap(image, 32, 32);
                    break;
            }

            return result;
        }
    }
}
