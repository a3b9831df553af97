/*
 * Holds the descriptive strings for one field or hit entry as a mutable record: an identifier,
 * type and data type, group, category, name, description, user agent, a status and two copy
 * counts. Every property here is a direct get and set over its own private field, with no
 * validation, conversion or link between values, so an object holds exactly what callers assign.
 * Any meaning, such as treating a count as a number, is applied by the code that reads the values.
 */
namespace caldeRa
{
    internal partial class HitDetails
    {
        // Fields
        private string id;
        /// <summary>
        /// Type and DataType are two separate strings; nothing here keeps them consistent, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private string type;
        private string dataType;
        private string group;
        private string category;
        /// <summary>
        /// Name and Id are independent, and neither is checked for uniqueness, so two instances may
        /// share a name or even an Id.
        /// </summary>
        private string name;
        private string description;
        /// <summary>
        /// The user agent is kept as one raw string, with no parsing into browser or platform
        /// parts.
        /// </summary>
        private string userAgent;
        /// <summary>
        /// LoadFieldList drops a field whose status is the excluded one.
        /// </summary>
        private string status;
        /// <summary>
        /// Text of the number of copies a template field is expanded into; the premium count takes
        /// its place when logged in and given.
        /// </summary>
        private string copyCount;
        /// <summary>
        /// Held as text like CopyCount, so using either as a number needs a parse where it is read;
        /// an empty or non-numeric value is stored here without complaint.
        /// </summary>
        private string premiumCopyCount;

        // Properties
        internal string Id
        {
            // NoInlining on each accessor keeps it a separate call in stack traces and profiles;
            // it does not change what is stored or returned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.id;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.id = value;
            }
        }
        internal string Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.type;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.type = value;
            }
        }
        internal string DataType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.dataType;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.dataType = value;
            }
        }
        internal string Group
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.group;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.group = value;
            }
        }
        internal string Category
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.category;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.category = value;
            }
        }
        internal string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }
        internal string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.description;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.description = value;
            }
        }
        internal string UserAgent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.userAgent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.userAgent = value;
            }
        }
        /// <summary>
        /// The setter keeps the status exactly as given, without trimming or changing case, so any
        /// comparison against it sees the raw text.
        /// </summary>
        internal string Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.status;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.status = value;
            }
        }
        internal string CopyCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.copyCount;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.copyCount = value;
            }
        }
        /// <summary>
        /// Setting PremiumCopyCount leaves CopyCount untouched; both are kept side by side, and
        /// choosing between them happens outside this class.
        /// </summary>
        internal string PremiumCopyCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.premiumCopyCount;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null is accepted here as for every other property in this record, so a cleared
                // premium count reads back as null, not as an empty string.
                this.premiumCopyCount = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HitDetails()
        {
            // No field is set in this constructor body, so every hit detail starts as this call
            // leaves it, and readers should allow for null on any of them.
        }
    }
}
