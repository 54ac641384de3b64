/*
 * Turns free text into identifier-like strings. RemoveInvalidChars first keeps only word
 * characters, commas and spaces, and turns each dropped run into a single space. ToMemberCase then
 * capitalises each word's start and joins words with a delimiter, ToSnakeCase lowercases and joins
 * with underscores, and GetUrl lowercases the underscore-joined form.
 */
using System.Text.RegularExpressions;

namespace Welrodex.Model.Helpers
{
    public static class MemberHelper
    {
        /// <summary>
        /// Example: "foo-bar baz" becomes "foo bar baz", then "FooBarBaz", or "fooBarBaz" when
        /// startLower is set. Digits and commas are copied and leave newWord unchanged, so "2fast"
        /// becomes "2Fast".
        /// </summary>
        public static string? ToMemberCase(string? str, bool startLower, string delimiter = "")
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return str;
            }

            str = RemoveInvalidChars(str);

            var newStr = new char[str.Length];

            var newWord = true;

            for (var i = 0; i < str.Length; i++)
            {
                var c = str[i];
                if (char.IsLetter(c))
                {
                    if (newWord)
                    {
                        newWord = false;
                        c = char.ToUpper(c);
                    }
                    else
                    {
                        c = char.ToLower(c);
                    }

                    // startLower only affects the first character, and only when that character is
                    // a letter.
                    if (i == 0)
                    {
                        if (startLower)
                        {
                            c = char.ToLower(c);
                        }
                        else
                        {
                            c = char.ToUpper(c);
                        }
                    }

                    newStr[i] = c;
                }
                else if (char.IsWhiteSpace(c))
                {
                    newWord = true;
                    newStr[i] = ' ';
                }
                else
                {
                    newStr[i] = c;
                }
            }

            // make sure there are no spaces in result
            return new string(newStr).Replace(" ", delimiter);
        }

        /// <summary>Convert string.ToSnakeCase()</summary>
        /// <param name="str">string</param>
        /// <returns>String in snake_case</returns>
        public static string? ToSnakeCase(string? str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return str;
            }

            str = RemoveInvalidChars(str);

            var newStr = new char[str.Length];
            // Example: "Foo-Bar Baz" becomes "foo_bar_baz", with digits and commas kept as they
            // are.
            for (var i = 0; i < str.Length; i++)
            {
                var c = str[i];
                if (char.IsLetter(c))
                {
                    newStr[i] = char.ToLower(c);
                }
                else if (char.IsWhiteSpace(c))
                {
                    newStr[i] = '_';
                }
                else
                {
                    newStr[i] = c;
                }
            }

            return new string(newStr);
        }

        public static string RemoveInvalidChars(string str)
        {
            // wordify it
            var regex = new Regex("[\\w, ]*");
            var matches = regex.Matches(str.Replace("\r\n", " ").Replace("\t", " ").Replace("\r", " ").Replace("\n", " ").Trim());
            str = string.Join(' ', matches.ToList().Select(m => m.Value).Where(x => !string.IsNullOrWhiteSpace(x)));
            // Joining matches with ' ' while keeping their inner spaces can leave runs of spaces,
            // which this loop collapses to single spaces.
            while (str.Contains("  "))
            {
                str = str.Replace("  ", " "); // remove double spaces just in case they exist
            }

            return str;
        }

        public static string GetUrl(string project)
        {
            if (string.IsNullOrWhiteSpace(project))
            {
                return string.Empty;
            }

            // The result is non-null because the input is not blank. For example, "My Project"
            // gives "my_Project", then "my_project".
            return ToMemberCase(project, true, "_")!.ToLower();
        }
    }
}
