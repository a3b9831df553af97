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
        /// Type is kept as a separate string from Id, so neither may be assumed to derive from the
        /// other; both are stored exactly as set.
        /// </summary>
        private string type;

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
                return this.type;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.type = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProfileSummary()
        {
            // The constructor body sets nothing itself, so Id, Name and Type stay as this call
            // leaves them.
        }
    }
}
