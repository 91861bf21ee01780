/*
 * Typed accessors for bitmaps and icons embedded in the assembly: each property asks one lazily
 * created ResourceManager for its named object under Culture and casts it.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Lanrinix.InfoPower.TechnologicalConnection.Properties
{
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built on first access, then reused.
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Lanrinix.InfoPower.TechnologicalConnection.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// Null makes lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap _16_Контроль_заявок
        {
            // A name absent from the resources gives null from GetObject, and the cast passes that
            // null through.
            get { return (Bitmap)ResourceManager.GetObject("_16_Контроль_заявок", Culture); }
        }

        internal static Icon Заявки_на_подключение
        {
            get { return (Icon)ResourceManager.GetObject("Заявки_на_подключение", Culture); }
        }

        internal static Icon ПИР_и_СМР
        {
            get { return (Icon)ResourceManager.GetObject("ПИР_и_СМР", Culture); }
        }

        internal static Icon Технические_условия
        {
            get { return (Icon)ResourceManager.GetObject("Технические_условия", Culture); }
        }

        internal static Icon Договора
        {
            get { return (Icon)ResourceManager.GetObject("Договора", Culture); }
        }
    }
}
