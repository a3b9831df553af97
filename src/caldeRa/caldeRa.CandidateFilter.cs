/*
 * Narrows the shared RowIndexes list to rows found in the per-attribute row collections held in
 * ColumnIndexes, and checks whether any remaining row carries an attribute. FilterCandidates
 * changes RowIndexes in place, so a later FindCandidateIndex call sees only the rows that survived
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExcelDna.Integration;
using System.Runtime.CompilerServices;

namespace caldeRa
{
    public partial class caldeRa
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int FilterCandidates(List<string> includeAttributes, List<string> otherAttributes)
        {
            foreach (string attribute in includeAttributes)
            {
                // Attributes missing from ColumnIndexes are skipped and remove no rows.
                if (ColumnIndexes.ContainsKey(attribute))
                {
                    // Walking backwards keeps RemoveAt from shifting rows not yet checked; rows
                    // [4,7,9] against {7} drop 9, keep 7, drop 4, leaving [7].
                    for (int i = (RowIndexes.Count - 1); i >= 0; i--)
                    {
                        if (!(ColumnIndexes[attribute]).Contains(RowIndexes[i]))
                        {
                            RowIndexes.RemoveAt(i);
                        }
                    }
                }
            }

            // Same intersection again, so every listed attribute in both lists must hold for a row
            // to stay.
            foreach (string attribute in otherAttributes)
            {
                if (ColumnIndexes.ContainsKey(attribute))
                {
                    for (int i = (RowIndexes.Count - 1); i >= 0; i--)
                    {
                        if (!(ColumnIndexes[attribute]).Contains(RowIndexes[i]))
                        {
                            RowIndexes.RemoveAt(i);
                        }
                    }
                }
            }

            return RowIndexes.Count();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int FindCandidateIndex(string attribute)
        {
            // Returns 0 for an unknown attribute, 1 if any remaining row has it, and -1 otherwise,
            // including when RowIndexes is empty.
            if (ColumnIndexes.ContainsKey(attribute))
            {
                foreach (int i in RowIndexes)
                {
                    if (ColumnIndexes[attribute].Contains(i))
                    {
                        return 1;
                    }
                }
                return -1;
            }
            return 0;
        }
    }
}
