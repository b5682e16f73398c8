/*
 * Checks strings by regular expression and by Shift_JIS byte count, and converts between
 * half-width and full-width characters through the Windows LCMapString call.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace ZALNODOR.src.extention
{
    static class StringExtention
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int LCMapString(
            uint Locale,
            uint dwMapFlags,
            string lpSrcStr,
            int cchSrc,
            System.Text.StringBuilder lpDestStr,
            int cchDest);

        private const uint LCMAP_FULLWIDTH = 0x00800000; // 全角変換
        private const uint LOCALE_SYSTEM_DEFAULT = 0x800;
        private const uint LCMAP_HALFWIDTH = 0x400000; // 半角変換

        // メソッドとして拡張メソッドを作成する
        // 第1引数には、引数につづく「this」をタイプして、その後ろに拡張したいクラス、インターフェイス、プリミティブ型などを指定する。
        // 第2引数以降は、通常のメソッドのパラメータを記述できる。
        public static bool IsNumericAndAlphabet(this string value)
        {
            // Allows ASCII letters, digits and the characters - _ @ and '.'. The + means an empty
            // string fails.
            return Regex.IsMatch(value, @"^[a-zA-Z0-9-_@.]+$");
        }
        public static bool IsNumeric(this string value)
        {
            return Regex.IsMatch(value, @"^[0-9]+$");
        }
        public static bool isAlphabet(this string value)
        {
            return Regex.IsMatch(value, @"^[a-zA-Z]+$");
        }
        public static bool IsAllHalfWidth(this string value)
        {
            // A string is half-width when each char takes one Shift_JIS byte. For example, "abc"
            // gives 3 bytes for length 3 and returns true, while "あ" gives 2 bytes for length 1
            // and returns false.
            return Encoding.GetEncoding("Shift_JIS").GetByteCount(value) == value.Length;
        }

        public static string ToHalfWidth(this string fullWidth)
        {
            // A full-width letter with a voiced mark becomes two half-width letters
            var stringBuilder = new System.Text.StringBuilder(fullWidth.Length * 2 + 1);
            // A source length of -1 makes LCMapString read up to the terminating null. Its return
            // value is ignored, so a failed mapping yields an empty string.
            LCMapString(LOCALE_SYSTEM_DEFAULT, LCMAP_HALFWIDTH, fullWidth, -1, stringBuilder, stringBuilder.Capacity);
            return stringBuilder.ToString();
        }

        public static string ToFullWidth(this string halfWidth)
        {
            // Converting to full width can merge a half-width letter and its voiced mark into one
            // char, so the input length plus one for the terminator is enough.
            var stringBuilder = new System.Text.StringBuilder(halfWidth.Length + 1);
            LCMapString(LOCALE_SYSTEM_DEFAULT, LCMAP_FULLWIDTH, halfWidth, -1, stringBuilder, stringBuilder.Capacity);
            return stringBuilder.ToString();
        }
    }
}
