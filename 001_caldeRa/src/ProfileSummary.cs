namespace caldeRa
{
    internal partial class ProfileSummary
    {
        // Fields
        private string id;
        /// <summary>
        /// Name is for display and need not be unique among the profiles of one web property.
        /// </summary>
        private string name;
        /// <summary>
        /// Code is kept as a separate string from Id, so neither may be assumed to derive from the
        /// other; both are stored exactly as set.
        /// </summary>
        private string code;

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
        internal string Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.code;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.code = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProfileSummary()
        {
            // The constructor body sets nothing itself, so Id, Name and Code stay as this call
            // leaves them.
        }
    }
}
