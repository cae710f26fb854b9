// Outside code: a small working replacement for the Thai font adjuster the scripts call. Fonts
// without Thai shaping draw every tone mark at one height and every mark over a consonant's
// centre. This picks the positioned forms such fonts carry in the Private Use Area: a tone mark
// with no upper vowel under it is lowered, and after a tall consonant (PO PLA, FO FA, FO FAN,
// LO CHULA) marks and upper vowels are shifted left so they clear its stroke.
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

    // Lower vowels: U+0E38..U+0E3A.
    private static bool IsLowerVowel(char c)
    {
        return c >= '\u0E38' && c <= '\u0E3A';
    }

    private static bool IsConsonant(char c)
    {
        return c >= '\u0E01' && c <= '\u0E2E';
    }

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
            // The consonant that carries the mark, past a lower vowel between them.
            char baseConsonant = IsLowerVowel(before) && i > 1 ? text[i - 2] : before;
            if (IsTopMark(c) && IsUpperVowel(before))
            {
                if (i > 1 && IsTallConsonant(text[i - 2]))
                {
                    // Shifted left: U+F713..U+F717.
                    c = (char)(0xF713 + (c - 0x0E48));
                }
            }
            else if (IsTopMark(c) && IsTallConsonant(baseConsonant))
            {
                // Lowered and shifted left: U+F705..U+F709.
                c = (char)(0xF705 + (c - 0x0E48));
            }
            else if (IsTopMark(c) && IsConsonant(baseConsonant))
            {
                // Lowered: U+F70A..U+F70E.
                c = (char)(0xF70A + (c - 0x0E48));
            }
            else if (IsUpperVowel(c) && IsTallConsonant(before))
            {
                // Shifted left: U+F710 (mai han-akat), U+F701..U+F704 (sara i..uee), U+F712 (maitaikhu).
                c = c == '\u0E31' ? '\uF710' : c == '\u0E47' ? '\uF712' : (char)(0xF701 + (c - 0x0E34));
            }
            result.Append(c);
        }
        return result.ToString();
    }
}
