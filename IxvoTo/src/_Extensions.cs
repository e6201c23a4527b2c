/*
 * String and object extension helpers: null-tolerant text conversion, cutting a prefix, suffix or
 * leading marker, CSV quoting, HTML decoding, URI escaping and matching against a comma-separated
 * list of fragments. DeepClone copies an object by serializing it to memory and reading it back.
 * The three list matchers share one pattern: split the list on commas, trim each entry, and return
 * true on the first hit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

public static class _Extensions
{
    /// <summary>
    /// Needs a type marked serializable; otherwise Serialize throws.
    /// </summary>
    public static T DeepClone<T>(this T a)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, a);
            // Rewinds the stream so Deserialize reads from the start; left at the end, it would
            // find nothing to read.
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }
    }
    public static string ToSafeString(this object input)
    {
        // A null object gives an empty string, so callers can concatenate or compare without a
        // null check.
        if (null == input)
        {
            return "";
        }

        return input.ToString();
    }
    public static string TrimLast(this string input, string str)
    {
        if (string.IsNullOrEmpty(input))
            return input;
        if (input.EndsWith(str))
        {
            // Cuts at the last match of str and trims spaces, e.g. "a, b," with "," gives "a, b".
            input = input.Substring(0, input.LastIndexOf(str)).Trim();
            return input;
        }
        else
        { return input; }
    }
    public static string TrimFirst(this string input, string str)
    {
        if (string.IsNullOrEmpty(input))
            return input;
        if (input.StartsWith(str))
        {
            // Only one copy of the prefix is cut, then spaces are trimmed, e.g. "- a" with "-"
            // gives "a".
            input = input.Substring(str.Length).Trim();
            return input;
        }
        else
        { return input; }
    }
    public static string StartFrom(this string input, string str)
    {
        if (string.IsNullOrEmpty(input))
            return input;
        // Keeps the trimmed text after the first match, e.g. "Name: Bob" with ":" gives "Bob"; if
        // there is no match, the input comes back unchanged.
        int index = input.IndexOf(str);
        if (index > -1)
        {
            input = input.Substring(index + str.Length).Trim();
            return input;
        }
        else
        { return input; }
    }

    /// <summary>
    /// Quotes a field for CSV and doubles inner quotes: say "x" becomes """x""". A null input
    /// throws.
    /// </summary>
    public static string ToCSVColumn(this string input)
    {
        input = input.Trim();
        input = input.Replace("\"", "\"\"");
        input = "\"" + input + "\"";

        return input;
    }

    public static string DecodeHtml(this string input)
    {
        // Turns entities back into characters, e.g. "&amp;" becomes "&".
        input = HttpUtility.HtmlDecode(input);
        return input;
    }
    public static string URLEncode(this string input)
    {
        if (null == input)
            return "";
        // Escapes characters such as spaces ("a b" becomes "a%20b") but leaves "/", "?" and "&"
        // alone, so it fits whole URLs rather than query values.
        input = Uri.EscapeUriString(input);
        return input;
    }
    public static bool EndsWithList(this string input, string lst)
    {
        if (null == input)
            return false;
        // The list is split on each call; entries are trimmed but the input is not, and the match
        // is case-sensitive.
        List<string> lstt = lst.Split(',').ToList();
        for (int i = 0; i < lstt.Count; i++)
        {
            if (input.EndsWith(lstt[i].Trim()))
            {
                return true;
            }
        }
        return false;
    }
    public static string RemoveLast(this string input, string last)
    {
        if (string.IsNullOrEmpty(input))
            return input;
        if (input.EndsWith(last))
        {
            // Unlike TrimLast, nothing is trimmed, e.g. "a/b/" with "/" gives "a/b".
            input = input.Substring(0, input.LastIndexOf(last));
        }
        return input;
    }
    public static bool StartsWithList(this string input, string lst)
    {
        if (null == input)
            return false;
        // A null list throws here; only the input is checked for null.
        List<string> lstt = lst.Split(',').ToList();
        for (int i = 0; i < lstt.Count; i++)
        {
            if (input.StartsWith(lstt[i].Trim()))
            {
                return true;
            }
        }
        return false;
    }
    public static bool ContainsList(this string input, string lst)
    {
        if (null == input)
            return false;
        List<string> lstt = lst.Split(',').ToList();
        for (int i = 0; i < lstt.Count; i++)
        {
            // Matches a fragment anywhere in the input, case-sensitively.
            if (input.Contains(lstt[i].Trim()))
            {
                return true;
            }
        }
        return false;
    }
}
