using System;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;

namespace POSCrossApp.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Ten digits are written as (123) 456-7890; any other text is returned as it is.
        /// </summary>
        public static string ToFormattedPhone(this string phone)
        {
            if (phone == null)
                return null;
            string digits = new string(phone.Where(char.IsDigit).ToArray());
            if (digits.Length != 10)
                return phone;
            return $"({digits.Substring(0, 3)}) {digits.Substring(3, 3)}-{digits.Substring(6)}";
        }

        /// <summary>
        /// Removes the brackets, spaces and dashes that ToFormattedPhone adds.
        /// </summary>
        public static string ToUnFormattedPhone(this string phone)
        {
            return phone.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "");
        }

        public static string TrimLastCharacter(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : text.Substring(0, text.Length - 1);
        }

        /// <summary>
        /// Writes a number given as decimal digits in base 36 (0-9, A-Z).
        /// </summary>
        public static string ToBase36(this string number)
        {
            const string chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            BigInteger value = BigInteger.Parse(number);
            string result = string.Empty;
            do
            {
                result = chars[(int)(value % 36)] + result;
                value /= 36;
            }
            while (value > 0);
            return result;
        }

        public static bool IsValidEmail(this string email)
        {
            return !string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// An absolute http or https address.
        /// </summary>
        public static bool IsValidLink(this string link)
        {
            return Uri.TryCreate(link, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
