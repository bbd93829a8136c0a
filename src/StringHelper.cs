/*
 * Text helpers for scraped pages. GetBetween cuts text between two markers, and FormatPhone
 * reshapes a phone number by a mask after filtering it by its leading digits. The extensions cut,
 * replace or split at the first match of a string. Searches compare ordinally.
 */
using System;
using System.Linq;
using System.Text;

namespace Obsalin
{
    public static class StringHelper
    {
        // The text between start and end; an empty start means from the beginning, an empty end to the end.
        public static string GetBetween(string s, string start, string end)
        {
            s = s ?? "";
            var from = start == "" ? 0 : s.IndexOf(start, StringComparison.Ordinal);
            // A missing start gives "", and so does a missing end: GetBetween("a[b]c", "[", "]")
            // is "b", but with end ")" it is "".
            if (from < 0) return "";
            from += start.Length;
            // The end is searched only after the start, so GetBetween("x]a[b]", "[", "]") gives
            // "b".
            var to = end == "" ? s.Length : s.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : s.Substring(from, to - from);
        }

        // Puts the phone's digits into a format such as "(+1) xxx-xxx-xxxx"; "" when its initial is not allowed.
        public static string FormatPhone(string phone, string format, string filterInitial)
        {
            // With no format the phone comes back unchanged and the initials are not checked.
            if (string.IsNullOrEmpty(format)) return phone;
            var plus = format.IndexOf('+');
            // The country code is the run of digits right after the format's '+': "(+1) xxx" gives
            // "1".
            var code = plus < 0 ? "" : new string(format.Skip(plus + 1).TakeWhile(char.IsDigit).ToArray());
            var number = new string(phone.Where(char.IsDigit).ToArray());
            if (code != "" && number.StartsWith(code)) number = number.Substring(code.Length);
            // The code and then any leading zeros are dropped: with code 62, "+62 0812-345"
            // becomes "812345".
            number = number.TrimStart('0');
            var initials = (filterInitial ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").ToArray();
            // With initials "8, 9", "812345" passes and "712345" gives ""; an empty filter lets
            // every number through.
            if (initials.Length > 0 && !initials.Any(number.StartsWith)) return "";
            var result = new StringBuilder();
            var next = 0;
            // Each x takes the next digit and other characters are copied, so "xxx-xxx" with
            // "8123456" gives "812-345" and the leftover "6" is appended to make "812-3456"; once
            // the digits run out, the remaining x's are skipped but literals stay.
            foreach (var c in format)
            {
                if (c != 'x') result.Append(c);
                else if (next < number.Length) result.Append(number[next++]);
            }
            return result.Append(number.Substring(next)).ToString();
        }
    }

    public static class Extensions
    {
        public static string ReplaceByEmpty(this string s, params string[] values)
        {
            // Values are removed in turn, so a removal can join text that a later value then
            // matches: "aXbc" with "X", "ab" gives "c".
            return values.Aggregate(s, (text, value) => text.Replace(value, ""));
        }

        public static string GetAfter(this string s, string value)
        {
            var i = s.IndexOf(value, StringComparison.Ordinal);
            // With no match, GetAfter and GetBefore return the whole string, not "".
            return i < 0 ? s : s.Substring(i + value.Length);
        }

        public static string GetBefore(this string s, string value)
        {
            var i = s.IndexOf(value, StringComparison.Ordinal);
            return i < 0 ? s : s.Substring(0, i);
        }

        public static string ReplaceFirst(this string s, string oldValue, string newValue)
        {
            var i = s.IndexOf(oldValue, StringComparison.Ordinal);
            // Only the first occurrence changes: "a-b-c".ReplaceFirst("-", "+") is "a+b-c".
            return i < 0 ? s : s.Substring(0, i) + newValue + s.Substring(i + oldValue.Length);
        }

        public static string[] Split(this string s, string separator, StringSplitOptions options)
        {
            return s.Split(new[] { separator }, options);
        }
    }
}
