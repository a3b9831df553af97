/*
 * Holds one configuration entry as a string key, an untyped value and an untyped tag, each behind
 * a plain get/set property with no checks. Both constructors first ready the embedded resource
 * loader, and the static constructor does the same before the type is first used.
 */
using System.Xml.XPath;
using System.Xml.Serialization;


namespace caldeRa
{
    internal partial class ConfigItem
    {
        private string itemKey;
        /// <summary>
        /// Value and Tag accept any object, including null, so readers must cast them to the type
        /// they expect.
        /// </summary>
        private object itemValue;
        private object itemTag;

        internal string Key
        {
            get
            {
                return itemKey;
            }
            set
            {
                itemKey = value;
            }
        }

        internal object Value
        {
            get
            {
                return itemValue;
            }
            set
            {
                itemValue = value;
            }
        }

        internal object Tag
        {
            get
            {
                return itemTag;
            }
            set
            {
                itemTag = value;
            }
        }

        internal ConfigItem()
        {
            EnsureResourceLoader();
        }

        /// <summary>
        /// Assigns through the properties, so null or repeated keys are stored exactly as given.
        /// </summary>
        internal ConfigItem(string key, object value, object tag)
        {
            EnsureResourceLoader();
            Key = key;
            Value = value;
            Tag = tag;
        }

        static ConfigItem()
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
