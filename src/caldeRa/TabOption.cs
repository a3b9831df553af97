/*
 * Groups a radio button, a tab page and a list of ConfigItem entries into one object with plain
 * get/set properties and no checks. Each constructor readies the embedded resource loader first,
 * and the static constructor does so before the type is first used.
 */
using System.Xml.XPath;
using System.Collections.Generic;
using System.Xml.Serialization;
using ExcelDna.Integration;
using System.Windows.Forms;



namespace caldeRa
{
    internal partial class TabOption
    {
        private RadioButton radioButton;
        private TabPage tabPage;
        /// <summary>
        /// The list reference is stored, not copied, so changes made through the caller's list show
        /// up in Items, and changes through Items show up in the caller's list.
        /// </summary>
        private List<ConfigItem> reportItems;
        internal RadioButton Radio
        {
            get
            {
                return radioButton;
            }
            set
            {
                radioButton = value;
            }
        }
        internal TabPage Page
        {
            get
            {
                return tabPage;
            }
            set
            {
                tabPage = value;
            }
        }
        internal List<ConfigItem> Items
        {
            get
            {
                return reportItems;
            }
            set
            {
                reportItems = value;
            }
        }

        /// <summary>
        /// Radio, Page and Items stay null until set through the properties.
        /// </summary>
        internal TabOption()
        {
            EnsureResourceLoader();
        }

        internal TabOption(RadioButton radio, TabPage tab, List<ConfigItem> items)
        {
            // This makes the same loader call as EnsureResourceLoader, written inline.
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
            Radio = radio;
            Page = tab;
            Items = items;
        }

        static TabOption()
        {
            InitializeStatics();
        }

        internal static void EnsureResourceLoader()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }

        internal static void InitializeStatics()
        {
            ResourceAssemblyLoading.EmbeddedResourceLoader.EnsureInitialized();
        }
    }
}
