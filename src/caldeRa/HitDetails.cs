namespace caldeRa
{
    internal partial class HitDetails
    {
        // Fields
        private string hostName;
        private string pagePath;
        /// <summary>
        /// The query string is kept apart from the page path; joining them back needs the separator
        /// added by the caller.
        /// </summary>
        private string queryString;
        /// <summary>
        /// The referrer is stored as given and may be empty for direct visits; nothing here checks
        /// its form.
        /// </summary>
        private string referrer;
        private string language;
        /// <summary>
        /// Screen resolution is one string, not separate width and height, so sorting or comparing
        /// sizes needs splitting it first.
        /// </summary>
        private string screenResolution;
        /// <summary>
        /// Colour depth is a string rather than a number, so values such as a bit count are
        /// compared as text and need parsing before any arithmetic.
        /// </summary>
        private string colorDepth;
        /// <summary>
        /// The user agent is kept as raw text with no parsing, so platform and browser are not
        /// derived from it here; Platform is set on its own.
        /// </summary>
        private string userAgent;
        private string platform;
        /// <summary>
        /// Region is free text with no check against any list of valid regions.
        /// </summary>
        private string region;
        /// <summary>
        /// Campaign is one string here, while CampaignInfo splits source, medium, term and content
        /// into separate fields; the two forms are not linked by any code in this record.
        /// </summary>
        private string campaign;

        // Properties
        internal string HostName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.hostName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.hostName = value;
            }
        }
        internal string PagePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.pagePath;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.pagePath = value;
            }
        }
        internal string QueryString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.queryString;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.queryString = value;
            }
        }
        internal string Referrer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.referrer;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.referrer = value;
            }
        }
        internal string Language
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.language;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.language = value;
            }
        }
        internal string ScreenResolution
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.screenResolution;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.screenResolution = value;
            }
        }
        internal string ColorDepth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.colorDepth;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.colorDepth = value;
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
        internal string Platform
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.platform;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.platform = value;
            }
        }
        internal string Region
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.region;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.region = value;
            }
        }
        internal string Campaign
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.campaign;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.campaign = value;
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
