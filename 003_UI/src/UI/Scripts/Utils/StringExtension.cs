/*
 * Removes newline characters from a string, and splits a string into fixed-length chunks joined by
 * '\n'.
 */
using System;
using System.Linq;

namespace UI.Scripts.Utils
{
    public static class StringExtension
    {
        private const char NEW_LINE = '\n';
        private const string NEWLINE_WINDOWS = "\r\n";
        
        public static string RemoveNewLines(this string text)
        {
            return text.Replace(NEW_LINE.ToString(), string.Empty).Replace(NEWLINE_WINDOWS, string.Empty);
        }

        /// <summary>
        /// n文字毎に改行コードを挿入する
        /// </summary>
        public static string BreakLines(this string text, int count)
        {
            if (text == null)
            {
                // サイズの関係上 null だとパットデザイン崩れるので空文字を返す
                return string.Empty;
            }

            if (count == 0)
            {
                return text;
            }

            var arrayLength = text.Length;
            // The chunk count rounds up. "abcdefg" with 3 gives 3 chunks, and the last is sized 7
            // - 6 = 1, so the result is abc, def and g on separate lines. An empty string gives an
            // empty result.
            var loopLength = (int) Math.Ceiling((double) text.Length / count);
            var array = Enumerable.Range(0, loopLength)
                .Select(i =>
                {
                    var charSize = i * count + count <= arrayLength ? count : arrayLength - (i * count);
                    return text.Substring(i * count, charSize);
                }).ToArray();
            return string.Join(NEW_LINE.ToString(), array);
        }
    }
}
