/*
 * Deletes keys from a UTF-8 key/value file, converts text to and from Base64 ciphertext, and works
 * out a start date. Encrypt and Decrypt use Rijndael with the shared CipherKey and CipherIv.
 * DecryptWithKeyAndIv takes its key and IV from the caller instead. FormatStartDate looks at three
 * variables in a fixed order: literal text first, then a named relative period computed from the
 * current local time, then a cell reference read from a sheet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace caldeRa
{

 public partial class caldeRa
 {
   /// <summary>
   /// Removes every line holding the key, so duplicates all go, along with a bare "[key]" header
   /// line; lines that follow such a header are kept. A missing file is left alone, and the file is
   /// rewritten only when something was removed, so an absent key causes no write.
   /// </summary>
   internal void DeleteValueFromFile(string key, string path)
   {
    bool removed = false;
    if (!File.Exists(path))
    {
     return;
    }
    System.Collections.Generic.List<String> kept = new System.Collections.Generic.List<String>();
    String[] lines = File.ReadAllLines(path, Encoding.UTF8);
    String line;
    for (int index = 0; index < lines.Length; index += 1)
    {
     line = lines[index];
     // Lines are written as key + separator + value, the selected one behind the marker
     // (SetValueInFile), so the key is matched the same way.
     if ((line.StartsWith(LiteralTable.StringResources.GetString(654)) ? line.Substring(1) : line).StartsWith(key + LiteralTable.StringResources.GetString(468)))
     {
      removed = true;
      continue;
     }
     if (String.Equals(line, "[" + key + "]"))
     {
      removed = true;
      continue;
     }
     kept.Add(lines[index]);
    }
    if (removed)
    {
     // The file is replaced by the kept lines in their original order.
     File.WriteAllLines(path, kept, Encoding.UTF8);
    }
   }
   /// <summary>
   /// Returns null for null or empty input but "" for any failure (malformed Base64, wrong key or
   /// IV, bad padding), so callers can tell absent input from undecryptable input. It reverses
   /// Encrypt because both use the same key, IV, block size, mode and padding.
   /// </summary>
   internal string Decrypt(string text)
   {
    if (String.IsNullOrEmpty(text))
    {
     return null;
    }
    try
    {
     System.Security.Cryptography.RijndaelManaged rgbcode = new System.Security.Cryptography.RijndaelManaged();

     // A 256-bit block is a Rijndael setting that AES does not allow, and it makes the IV decoded
     // from CipherIv 32 bytes; KeySize 256 makes the key 32 bytes as well.
     rgbcode.BlockSize = 256;
     rgbcode.KeySize = 256;
     rgbcode.Mode = System.Security.Cryptography.CipherMode.CBC;
     rgbcode.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
     rgbcode.Key = System.Convert.FromBase64String(CipherKey);
     rgbcode.IV = System.Convert.FromBase64String(CipherIv);

     System.Security.Cryptography.ICryptoTransform transform = rgbcode.CreateDecryptor();

     byte[] decrypted = null;
     using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
     {
      using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, transform, System.Security.Cryptography.CryptoStreamMode.Write))
      {
       byte[] bytes = System.Convert.FromBase64String(text);
       cs.Write(bytes, 0, bytes.Length);
      }
      // The inner using must end before ToArray, because disposing the CryptoStream flushes the
      // final block and removes the padding; reading earlier would miss that last block.
      decrypted = ms.ToArray();
     }
     return UTF8Encoding.UTF8.GetString(decrypted);
    }
    catch
    {
     return "";
    }
   }
   /// <summary>
   /// Works like Decrypt but takes a caller-supplied Base64 key and IV; a key or IV of the wrong
   /// length also ends in "" through the catch.
   /// </summary>
   internal string DecryptWithKeyAndIv(string text, string key, string iv)
   {
    if (String.IsNullOrEmpty(text))
    {
     return null;
    }
    try
    {
     System.Security.Cryptography.RijndaelManaged rgbcode = new System.Security.Cryptography.RijndaelManaged();

     rgbcode.BlockSize = 256;
     rgbcode.KeySize = 256;
     rgbcode.Mode = System.Security.Cryptography.CipherMode.CBC;
     rgbcode.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
     rgbcode.Key = System.Convert.FromBase64String(key);
     rgbcode.IV = System.Convert.FromBase64String(iv);

     System.Security.Cryptography.ICryptoTransform transform = rgbcode.CreateDecryptor();

     byte[] decrypted = null;
     using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
     {
      using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, transform, System.Security.Cryptography.CryptoStreamMode.Write))
      {
       byte[] bytes = System.Convert.FromBase64String(text);
       cs.Write(bytes, 0, bytes.Length);
      }
      decrypted = ms.ToArray();
     }
     return UTF8Encoding.UTF8.GetString(decrypted);
    }
    catch
    {
     return "";
    }
   }
   /// <summary>
   /// Unlike the decrypt methods there is no catch, so a bad CipherKey or CipherIv throws. Empty
   /// input yields null rather than ciphertext, and the Base64 output can be stored as plain text.
   /// </summary>
   internal string Encrypt(string text)
   {
    System.Security.Cryptography.ICryptoTransform transform;
    System.Security.Cryptography.RijndaelManaged rgbCode;

    if (String.IsNullOrEmpty(text))
    {
     return null;
    }
    rgbCode = new System.Security.Cryptography.RijndaelManaged();
    rgbCode.BlockSize = 256;
    rgbCode.KeySize = 256;
    rgbCode.Mode = System.Security.Cryptography.CipherMode.CBC;
    rgbCode.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
    rgbCode.Key = System.Convert.FromBase64String(CipherKey);
    rgbCode.IV = System.Convert.FromBase64String(CipherIv);
    transform = rgbCode.CreateEncryptor(rgbCode.Key, rgbCode.IV);
    System.IO.MemoryStream ms = new System.IO.MemoryStream();

    byte[] bytes = null;
    byte[] encrypted = null;
    using (ms)
    {
     using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, transform, System.Security.Cryptography.CryptoStreamMode.Write))
     {
      bytes = (byte[])UTF8Encoding.UTF8.GetBytes(text);
      cs.Write(bytes, 0, bytes.Length);
     }
     encrypted = ms.ToArray();
    }
    return System.Convert.ToBase64String(encrypted);
   }
   /// <summary>
   /// Counts the days back from dt to the most recent given weekday, 0 when they match. Adding 7
   /// keeps the value non-negative before the modulo: dt Monday (1) and day Saturday (6) give
   /// (1-6+7)%7 = 2.
   /// </summary>
   private int DaysSinceDayOfWeek(System.DateTime dt, System.DayOfWeek day)
   {
    return ((int)dt.DayOfWeek - (int)day + 7) % 7;
   }

   /// <summary>
   /// Returns an empty string when no variable is set. An unrecognised period also returns ""
   /// without consulting the cell.
   /// </summary>
   private string FormatStartDate(string format)
   {
    string text = GetVariableText(DecodeString(660));
    string period = GetVariableText(DecodeString(682));
    string cell = GetFormattedVariableText(DecodeString(700), format);

    if (!String.IsNullOrEmpty(text))
    {
     return text;
    }

    if (!String.IsNullOrEmpty(period))
    {
     // Results from AddDays keep the current time of day, while those built with new DateTime are
     // at midnight, which shows if format includes a time.
     DateTime dt = DateTime.Now;
     DateTime dtPeriod;
     int offset;

     if (String.Equals(period, DecodeString(714), StringComparison.Ordinal))
     {
      return dt.ToString(format);
     }
     if (String.Equals(period, DecodeString(728), StringComparison.Ordinal))
     {
      dtPeriod = dt.AddDays(-1);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(750), StringComparison.Ordinal))
     {
      // DayOfWeek counts Sunday as 0, so this steps back to the Sunday on or before today.
      offset = 0 - (int)dt.DayOfWeek;
      dtPeriod = dt.AddDays(offset);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(772), StringComparison.Ordinal))
     {
      // Steps back to the Monday on or before today: on a Wednesday (3) the offset is -2; on a
      // Sunday (0) it is 1, which would land in the future, so 7 is taken off to give -6.
      offset = 1 - (int)dt.DayOfWeek;
      if (offset > 0)
      {
       offset -= 7;
      }
      dtPeriod = dt.AddDays(offset);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(800), StringComparison.Ordinal))
     {
      offset = 1 - dt.Day;
      dtPeriod = dt.AddDays(offset);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(824), StringComparison.Ordinal))
     {
      // Month 5 falls in the second band and gives the 1st of month 4 of the same year.
      if (dt.Month < 4)
      {
       dtPeriod = new System.DateTime(dt.Year, 1, 1);
      }
      else if (dt.Month < 7)
      {
       dtPeriod = new System.DateTime(dt.Year, 4, 1);
      }
      else if (dt.Month < 10)
      {
       dtPeriod = new System.DateTime(dt.Year, 7, 1);
      }
      else
      {
       dtPeriod = new System.DateTime(dt.Year, 10, 1);
      }
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(852), StringComparison.Ordinal))
     {
      dtPeriod = new System.DateTime(dt.Year, 1, 1);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(874), StringComparison.Ordinal))
     {
      offset = 0 - (int)dt.DayOfWeek;
      // The same Sunday as the earlier branch, one week earlier.
      dtPeriod = dt.AddDays(offset - 7);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(896), StringComparison.Ordinal))
     {
      offset = 1 - (int)dt.DayOfWeek;
      if (offset > 0)
      {
       offset -= 7;
      }
      dtPeriod = dt.AddDays(offset - 7);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(924), StringComparison.Ordinal))
     {
      // Going to the 1st before subtracting a month means AddMonths never has to clamp a day such
      // as 31 to the end of a shorter month; from day 31 of month 3 this yields the 1st of month
      // 2.
      offset = 1 - dt.Day;
      dtPeriod = dt.AddDays(offset);
      dtPeriod = dtPeriod.AddMonths(-1);
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(948), StringComparison.Ordinal))
     {
      // Only months 1 to 3 have their previous quarter in the prior year, so the year is
      // decremented only here.
      if (dt.Month < 4)
      {
       dtPeriod = new System.DateTime(dt.Year - 1, 10, 1);
      }
      else if (dt.Month < 7)
      {
       dtPeriod = new System.DateTime(dt.Year, 1, 1);
      }
      else if (dt.Month < 10)
      {
       dtPeriod = new System.DateTime(dt.Year, 4, 1);
      }
      else
      {
       dtPeriod = new System.DateTime(dt.Year, 7, 1);
      }
      return dtPeriod.ToString(format);
     }
     if (String.Equals(period, DecodeString(976), StringComparison.Ordinal))
     {
      dtPeriod = new System.DateTime(dt.Year - 1, 1, 1);
      return dtPeriod.ToString(format);
     }
     return "";
    }

    if (String.IsNullOrEmpty(cell))
    {
     return "";
    }
    // A value without the prefix is returned as literal text; with it, the value names a cell
    // whose text is read, and a null read gives "".
    if (!cell.StartsWith(DecodeString(462)))
    {
     return cell;
    }

    string value = ReadSheetCellText(cell, DecodeString(542));
    if (value != null)
    {
     return value;
    }
    return string.Empty;
   }
 }
}
