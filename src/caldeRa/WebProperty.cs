/*
 * Describes one web property that sits between an AccountSummary, whose WebProperties list holds
 * it, and its own list of ProfileSummary objects. It keeps an identifier, a name, a separate
 * internal identifier, a level, a website URL and the profile list. Each is stored exactly as
 * assigned, with no parsing or validation. The constructor sets nothing, so every field, the
 * profile list included, is null until a caller fills it.
 */
namespace caldeRa
{
    internal partial class WebProperty
    {
        // Fields
        private string id;
        private string name;
        /// <summary>
        /// Kept apart from id; no code here derives one from the other or keeps them in step, so
        /// updating one leaves the other unchanged.
        /// </summary>
        private string internalWebPropertyId;
        /// <summary>
        /// Level is free text with no check on its value; any comparison elsewhere must match its
        /// exact spelling and case.
        /// </summary>
        private string level;
        /// <summary>
        /// The URL is a plain string and is never parsed here, so a malformed or relative address
        /// is stored without complaint.
        /// </summary>
        private string websiteUrl;
        /// <summary>
        /// Starts null. The getter returns the stored list itself and the setter keeps the passed
        /// reference, so a list shared between two WebProperty objects reflects changes made
        /// through either one.
        /// </summary>
        private System.Collections.Generic.List<ProfileSummary> profiles;

        // Properties
        internal string Id
        {
            // Like every accessor here, NoInlining makes this an actual call rather than a field
            // read folded into the caller.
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
        internal string InternalWebPropertyId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.internalWebPropertyId;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.internalWebPropertyId = value;
            }
        }
        internal string Level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.level;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.level = value;
            }
        }
        internal string WebsiteUrl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.websiteUrl;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.websiteUrl = value;
            }
        }
        internal System.Collections.Generic.List<ProfileSummary> Profiles
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.profiles;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.profiles = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WebProperty()
        {
        }
    }
}
