/*
 * Loads a field table from a CSV file under the application's base directory and turns it into an
 * array of HitDetails entries. If the file is missing or malformed it calls ExportFieldList and
 * reads again, giving up with an empty array after two failures. Each CSV row holds one attribute
 * and each column after the first is one entry, so the rows are spread across the entries by
 * column. Names are then filled in and made unique, entries with a copy count are expanded into
 * numbered copies, and incomplete or unavailable entries are dropped. Finally the method sets the
 * shared FoundMatch flag and may append one fixed extra entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace caldeRa
{
    public partial class caldeRa
    {
        /// <summary>
        /// Never returns null: a failed read gives an empty array, and an exception gives whatever
        /// entries had been built by that point.
        /// </summary>
        internal HitDetails[] LoadFieldList()
        {
            List<HitDetails> hits = new List<HitDetails>();
            HitDetails extraHit;
            bool alreadyPresent;

            string path;
            int attemptCount;
            List<List<string>> lines;
            int columnsFirst;
            bool parseError;
            List<string> columns;
            int expectedColumns;

            // Any exception in this block is swallowed, and the method goes on to the FoundMatch
            // step with hits as it stood when the exception was thrown.
            try
            {
                // The path is plain string concatenation, so any separator has to come from
                // StorageName or the appended text.
                path = GetBaseDirectory(GetCurrentDomain()) + StorageName + GetString(12742);

                attemptCount = 0;
                lines = new List<List<string>>();
                columnsFirst = 0;
                parseError = false;

                // At most two failed reads. Each failure triggers ExportFieldList before the next
                // try, so after two failures the export has run twice and the method gives up.
                while (attemptCount < 2)
                {
                    // Check if data is present, else export it again
                    parseError = false;

                    // A missing file counts as a failed read, just like a malformed one, and
                    // triggers an export.
                    if (!File.Exists(path))
                    {
                        parseError = true;
                    }
                    else
                    {
                        // Each element of lines is one CSV row, given as its list of cells.
                        lines = ColumnTable.ReadCsv(path, GetString(1332), GetString(10862), false, false);

                        // Null and empty rows count toward this minimum of ten, even though the
                        // checks below skip them.
                        if ((lines == null) || (lines.Count() < 10))
                        { parseError = true; }
                        else
                        {
                            // Zero means no non-empty row has been seen yet; the first non-empty
                            // row sets the width that every other row must match.
                            expectedColumns = 0;

                            for (int lineIndex = 0; lineIndex < lines.Count(); lineIndex++)
                            {
                                if ((lines[lineIndex] != null) && (lines[lineIndex].Count() > 0))
                                {
                                    if (expectedColumns == 0) { expectedColumns = lines[lineIndex].Count(); }
                                    // A width mismatch sets the flag, but the scan still runs to
                                    // the end. Because of this check, every line[column] read
                                    // below is within range.
                                    if (lines[lineIndex].Count() != expectedColumns) { parseError = true; }
                                }
                            }

                            // Column 0 is the key, so at least two columns are needed for one
                            // field, counted on the first non-empty line.
                            columnsFirst = expectedColumns;
                            if (columnsFirst < 2) { parseError = true; }
                            else if (!parseError)
                            {
                                // Setting 9 only ends the while loop; it is not a real count of
                                // attempts.
                                attemptCount = 9;
                            }
                        }
                    }

                    if (parseError)
                    {
                        attemptCount++;
                        ExportFieldList();
                    }
                }

                // This return is inside the try, so the FoundMatch step below is skipped and
                // FoundMatch keeps its previous value.
                if (parseError) { return hits.ToArray(); }

                // One entry per data column; each line holds one attribute for all entries
                for (int column = 1; column < columnsFirst; column++)
                {
                    // Column c maps to hits[c - 1]. For example, a width of 4 gives three entries,
                    // fed from columns 1 to 3.
                    hits.Add(new HitDetails());
                }

                foreach (List<string> line in lines)
                {
                    // Null and empty rows are skipped here, just as in the width check.
                    if ((line == null) || (line.Count == 0)) { continue; }
                    string key = line[0];

                    // The Id row must match exactly, while the other rows only need their key to
                    // end with the given text. The first matching branch wins, a key that matches
                    // none is ignored, and a later row with the same key overwrites an earlier
                    // one.
                    if (key == GetString(12482))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Id = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12624)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Type = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(10796)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].DataType = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12830)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Group = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12844)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Category = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12860)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Name = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12876)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Description = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12902)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].UserAgent = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12940)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].Status = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(12978)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            // CopyCount and PremiumCopyCount are kept as text here and parsed
                            // during expansion.
                            hits[column - 1].CopyCount = line[column];
                        }
                    }
                    else if (key.EndsWith(GetString(13014)))
                    {
                        for (int column = 1; column < columnsFirst; column++)
                        {
                            hits[column - 1].PremiumCopyCount = line[column];
                        }
                    }
                }

                // Fill in missing names and make all names unique
                columns = new List<string>();

                for (int column = 1; column < columnsFirst; column++)
                {
                    if (string.IsNullOrEmpty(hits[column - 1].Name))
                    {
                        // With no name, the Id is used instead, with its first three characters
                        // dropped when it starts with the given prefix.
                        string name = hits[column - 1].Id;
                        if (name.StartsWith(GetString(13064)))
                        {
                            name = name.Substring(3);
                        }
                        hits[column - 1].Name = name;
                    }

                    if (hits[column - 1].Category == GetString(13074))
                    {
                        hits[column - 1].Group = GetString(13098);
                        // marked is the list entry itself. HitDetails must be a reference type,
                        // since the list element assignments above compile, so the appended text
                        // changes the stored entry.
                        HitDetails marked = hits[column - 1];
                        marked.Name = marked.Name + GetString(654);
                    }

                    if (columns.Contains(hits[column - 1].Name))
                    {
                        string candidate = hits[column - 1].Name;
                        // For example, if "A" is already taken, the names "A2", "A3" and so on are
                        // tried up to "A99", and the first free one is used. A name ending in the
                        // GetString(654) text has its last character replaced by the number
                        // followed by that text.
                        for (int suffix = 2; suffix < 100; suffix++)
                        {
                            if (candidate.EndsWith(GetString(654)))
                            {
                                candidate = hits[column - 1].Name.Substring(0, hits[column - 1].Name.Length - 1) + suffix.ToString() + GetString(654);
                            }
                            else
                            {
                                candidate = hits[column - 1].Name + suffix.ToString();
                            }

                            if (!columns.Contains(candidate))
                            {
                                hits[column - 1].Name = candidate;
                                break;
                            }
                        }
                    }

                    // If all suffixes up to 99 are taken, the entry keeps its duplicate name, and
                    // that name is registered anyway.
                    columns.Add(hits[column - 1].Name);
                }

                // Expand templated entries and remove entries that are incomplete or not available
                for (int index = columnsFirst - 1; index >= 1; index--)
                {
                    // Going from the last entry to the first means RemoveAt only shifts entries
                    // that have already been handled. Copies appended at the end are never reached
                    // by this loop.
                    List<HitDetails> copies = new List<HitDetails>();
                    string countText = hits[index - 1].CopyCount;
                    string premiumCountText = hits[index - 1].PremiumCopyCount;

                    // When logged in, a non-empty premium count replaces the normal count.
                    if (IsLoggedIn && !string.IsNullOrEmpty(premiumCountText))
                    {
                        countText = premiumCountText;
                    }

                    if (!string.IsNullOrEmpty(countText))
                    {
                        int count = 0;
                        // A count that is not a number, or is zero or below, leaves the entry
                        // unexpanded.
                        if (int.TryParse(countText, out count) && count > 0)
                        {
                            HitDetails source = hits[index - 1];

                            for (int number = 1; number <= count; number++)
                            {
                                string numberText = number.ToString();

                                // The padding depends on the total count. With count 12, copy 3
                                // gets the GetString(13134) prefix and copy 12 gets none. With
                                // count 150, copy 5 gets the GetString(13126) prefix, copy 42 gets
                                // the GetString(13134) prefix, and copy 120 gets none.
                                if (count > 99)
                                {
                                    if (number < 10)
                                    {
                                        numberText = GetString(13126) + numberText;
                                    }
                                    else if (number < 100)
                                    {
                                        numberText = GetString(13134) + numberText;
                                    }
                                }
                                else if (number < 10)
                                {
                                    numberText = GetString(13134) + numberText;
                                }

                                HitDetails copy = new HitDetails();
                                // The Id uses the unpadded number, while Name and Description use
                                // the padded numberText.
                                copy.Id = source.Id.Replace(GetString(13140), number.ToString());
                                copy.Type = source.Type;
                                copy.DataType = source.DataType;
                                copy.Group = source.Group;
                                copy.Category = source.Category;

                                // Only the first placeholder found in the name is replaced,
                                // checked in the order shown; with none found, a separator and the
                                // number are appended.
                                if (string.IsNullOrEmpty(source.Name))
                                {
                                    copy.Name = copy.Id;
                                }
                                else if (source.Name.Contains(GetString(13140)))
                                {
                                    copy.Name = source.Name.Replace(GetString(13140), numberText);
                                }
                                else if (source.Name.Contains(GetString(13148)))
                                {
                                    copy.Name = source.Name.Replace(GetString(13148), numberText);
                                }
                                else if (source.Name.Contains(GetString(13156)))
                                {
                                    copy.Name = source.Name.Replace(GetString(13156), numberText);
                                }
                                else
                                {
                                    copy.Name = source.Name + GetString(608) + numberText;
                                }

                                copy.Description = source.Description.Replace(GetString(13140), numberText);
                                copy.UserAgent = source.UserAgent;
                                // The copy's count fields are left unset. Copy names are built
                                // here and do not pass through the uniqueness step above.
                                copy.Status = source.Status;
                                copies.Add(copy);
                            }
                        }
                    }

                    // Drops entries missing any of Id, Type, DataType or Group. Entries whose
                    // group has this prefix are dropped when not logged in, and entries with this
                    // status are dropped always. A template is checked before its copies, which
                    // share these fields, take its place.
                    if (string.IsNullOrEmpty(hits[index - 1].Id))
                    {
                        hits.RemoveAt(index - 1);
                    }
                    else if (string.IsNullOrEmpty(hits[index - 1].Type))
                    {
                        hits.RemoveAt(index - 1);
                    }
                    else if (string.IsNullOrEmpty(hits[index - 1].DataType))
                    {
                        hits.RemoveAt(index - 1);
                    }
                    else if (string.IsNullOrEmpty(hits[index - 1].Group))
                    {
                        hits.RemoveAt(index - 1);
                    }
                    else if (!IsLoggedIn && hits[index - 1].Group.StartsWith(GetString(13162)))
                    {
                        hits.RemoveAt(index - 1);
                    }
                    else if (hits[index - 1].Status == GetString(13188))
                    {
                        hits.RemoveAt(index - 1);
                    }
                    else if (copies.Count > 0)
                    {
                        hits.RemoveAt(index - 1);
                        // Copies go to the end of the list. The result is the kept plain entries
                        // in their original order, followed by the copy groups, the last
                        // template's group first.
                        hits.AddRange(copies);
                    }
                }
            }
            catch
            {
            }

            // This step runs after an exception too, and it resets FoundMatch before scanning.
            FoundMatch = false;
            alreadyPresent = false;

            foreach (HitDetails hit in hits)
            {
                if (hit.Id == GetString(13194))
                {
                    // FoundMatch needs both the specific Id and the category that was also used
                    // above to reassign Group.
                    if (hit.Category == GetString(13074))
                    {
                        FoundMatch = true;
                    }
                }
                else if (hit.Id == GetString(13228))
                {
                    // This Id is the one the extra entry uses, so its presence stops a second one
                    // from being added.
                    alreadyPresent = true;
                }
            }

            if (FoundMatch && !alreadyPresent)
            {
                // The extra entry is added after the filtering, so the removal rules do not apply
                // to it. UserAgent, Status and the count fields keep whatever values a new
                // HitDetails has.
                extraHit = new HitDetails();
                extraHit.Id = GetString(13228);
                extraHit.Type = GetString(13280);
                extraHit.DataType = GetString(13296);
                extraHit.Group = GetString(13314);
                extraHit.Category = GetString(13346);
                extraHit.Name = GetString(13362);
                extraHit.Description = GetString(13392);
                hits.Add(extraHit);
            }

            // On success, or after a swallowed exception, the array includes any extra entry
            // appended above.
            return hits.ToArray();
        }
    }
}
