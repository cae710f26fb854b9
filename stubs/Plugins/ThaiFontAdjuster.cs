// Outside code: a small working replacement for the Thai font adjuster the scripts call. Fonts
// without Thai shaping draw an upper vowel and a tone mark on the same spot; this moves each tone
// mark or upper sign that follows an upper vowel (or a tall consonant) to its raised/left-shifted
// form in the Private Use Area that such fonts carry, so the marks stack instead of overlapping.
using System.Text;

public static class ThaiFontAdjuster
{
    // Tone marks and the thanthakhat: U+0E48..U+0E4C.
    private static bool IsTopMark(char c)
    {
        return c >= '\u0E48' && c <= '\u0E4C';
    }

    // Upper vowels: U+0E31, U+0E34..U+0E37, U+0E47.
    private static bool IsUpperVowel(char c)
    {
        return c == '\u0E31' || (c >= '\u0E34' && c <= '\u0E37') || c == '\u0E47';
    }

    // Consonants with a tall stroke on the right: PO PLA, FO FA, FO FAN, LO CHULA.
    private static bool IsTallConsonant(char c)
    {
        return c == '\u0E1B' || c == '\u0E1D' || c == '\u0E1F' || c == '\u0E2C';
    }

    public static string Adjust(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        StringBuilder result = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            char before = i > 0 ? text[i - 1] : '\0';
            if (IsTopMark(c) && IsUpperVowel(before))
            {
                // Raised forms: U+F713..U+F717 for U+0E48..U+0E4C.
                c = (char)(0xF713 + (c - 0x0E48));
            }
            else if (IsTopMark(c) && IsTallConsonant(before))
            {
                // Lowered and shifted left: U+F70A..U+F70E.
                c = (char)(0xF70A + (c - 0x0E48));
            }
            else if (IsUpperVowel(c) && IsTallConsonant(before))
            {
                // Upper vowels shifted left: U+F710 (mai han-akat), U+F701..U+F704 (sara i..uee), U+F712 (maitaikhu).
                c = c == '\u0E31' ? '\uF710' : c == '\u0E47' ? '\uF712' : (char)(0xF701 + (c - 0x0E34));
            }
            result.Append(c);
        }
        return result.ToString();
    }
}
