/*
 * Carries seven independent text fields for one campaign: an identifier, a name, a kind, and
 * source, medium, term and content values. Each property forwards straight to its private field
 * with no trimming, checking or defaulting, so empty strings, null and duplicate values pass
 * through unchanged. Every field stays null until set, because the constructor assigns nothing.
 */
namespace caldeRa
{
    internal partial class CampaignInfo
    {
        // Fields
        private string id;
        private string name;
        private string kind;
        /// <summary>
        /// Source, medium, term and content are unrelated strings; nothing here ties one to
        /// another, so setting one never clears or fills the rest.
        /// </summary>
        private string source;
        private string medium;
        private string term;
        private string content;

        // Properties
        internal string Id
        {
            // NoInlining keeps the JIT from folding this accessor into its callers, so each read
            // and write of a property here runs as a real method call. The same attribute recurs
            // on every accessor and on the constructor.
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
        /// <summary>
        /// Kind is not restricted to a set of values; any string, including null, is stored as
        /// given.
        /// </summary>
        internal string Kind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.kind;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.kind = value;
            }
        }
        internal string Source
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.source;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.source = value;
            }
        }
        internal string Medium
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.medium;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.medium = value;
            }
        }
        internal string Term
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.term;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.term = value;
            }
        }
        internal string Content
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.content;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Setting any property to null is allowed and simply returns that field to the
                // state a fresh instance has.
                this.content = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CampaignInfo()
        {
        }
    }
}
