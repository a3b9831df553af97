/*
 * Holds one account's identifier, display name and the list of WebProperty objects under it; each
 * WebProperty in turn holds its own ProfileSummary list, so the three classes form a tree rooted
 * here. Every accessor only reads or writes its backing field, with no validation. The constructor
 * sets nothing, so all three fields start as null until a caller assigns them.
 */
namespace caldeRa
{
    internal partial class AccountSummary
    {
        // Fields
        private string id;
        private string name;
        /// <summary>
        /// Starts null, so code walking the tree must check it before enumerating. The setter
        /// stores the caller's list reference itself, not a copy, so later edits to that list show
        /// through here.
        /// </summary>
        private System.Collections.Generic.List<WebProperty> webProperties;

        // Properties
        internal string Id
        {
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
        internal System.Collections.Generic.List<WebProperty> WebProperties
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.webProperties;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.webProperties = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountSummary()
        {
        }
    }
}
