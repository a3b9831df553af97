/*
 * Gathers the parameters of one report request as plain values: identifier, title, category,
 * label, key, a tag list, a start and end date, and a value. The dates and the value are held as
 * strings, so nothing here parses, orders or range-checks them. A start later than the end, or
 * text that is not a date at all, is stored as given. Fields start null because the constructor
 * assigns nothing, and every accessor only reads or writes its field.
 */
namespace caldeRa
{
    internal partial class ReportRequest
    {
        // Fields
        private string id;
        private string title;
        private string category;
        private string label;
        private string key;
        /// <summary>
        /// The tag list starts null rather than empty, so callers must create it before adding
        /// tags. Duplicates and null entries are allowed, because List&lt;string&gt; permits them
        /// and nothing here filters them.
        /// </summary>
        private System.Collections.Generic.List<string> tags;
        private string startDate;
        private string endDate;
        /// <summary>
        /// This field shares its name with the implicit parameter of every property setter, which
        /// matters in the Value setter below.
        /// </summary>
        private string value;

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
        internal string Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.title;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.title = value;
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
        internal string Label
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.label;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.label = value;
            }
        }
        internal string Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.key;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.key = value;
            }
        }
        internal System.Collections.Generic.List<string> Tags
        {
            // The getter hands out the stored list itself, so callers can add or remove tags
            // through it without going through the setter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.tags;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's list reference, not a copy, so two requests given the same
                // list share every later change to its contents.
                this.tags = value;
            }
        }
        internal string StartDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.startDate;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.startDate = value;
            }
        }
        internal string EndDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.endDate;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.endDate = value;
            }
        }
        internal string Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The this qualifier is what selects the field. Written as value = value, the line
                // would assign the setter's parameter to itself and the field would never change.
                this.value = value;
            }
        }

        // Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportRequest()
        {
        }
    }
}
