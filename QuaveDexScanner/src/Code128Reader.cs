/*
 * Decodes runs of pattern characters into barcode text and checks them. DecodeSymbol matches the
 * front of a pattern string against a table and returns the index it found, keeping the decoded
 * text, a weighted sum, the current code set and a symbol count in ref parameters the caller
 * passes back on each call. A start index resets that state, each later data index updates it, and
 * index 106 tests the check symbol against the sum. The static fields carry the last symbol
 * between calls, so the symbols of one barcode must be fed in order, without calls for another
 * barcode in between. DecodeAddOn separately checks a 2- or 5-digit add-on's parity pattern
 * against its digits.
 */
#define TRACE

using System;
using System.Diagnostics;

public sealed class Code128Reader
{
    // The last symbol read after the start symbol and the length of varcode before it; at the
    // stop, that symbol is the check symbol.
    private static int lastSymbol;
    /// <summary>
    /// Both fields are static, so every caller shares them; DecodeSymbol writes them for each
    /// counted data symbol and reads them at the stop.
    /// </summary>
    private static int lastTextLength;

    /// <summary>
    /// Returns the prefix plus the digits when the parity pattern fits, else an empty string. Null
    /// input or a non-digit makes Convert or StartsWith throw; the exception is traced and an empty
    /// string is returned.
    /// </summary>
    private static string DecodeAddOn(string barcode)
    {
        String varcode;
        int i;
        string encoding, bars;
        try
        {
            if (barcode.StartsWith("ÊÌ")) {
                    varcode = string.Empty;
                    encoding = string.Empty;
                    i = "ÊÌ".Length;
                    uint sum;
                    int l;
                    // After the prefix, characters alternate: each parity character is followed by
                    // its digit. A trailing unpaired character is ignored.
                    for (; i < barcode.Length - 1; i += 2) {
                        encoding += barcode[i];
                        varcode += barcode[i + 1];
                    }

                    l = varcode.Length;
                    // Only 2 or 5 digits are accepted; any other count returns empty.
                    switch (l) {
                        case 2:
                            string[] encodings = new string[]
                                    {
                                        "ÍÍÊÎËÉÌÊÌÊÌÊÏÎÌÍ",
                                        "ÑÌÍÍÉÌÊÌÎËËÉÎÎ",
                                        "ÑÎÍÍÉÎÎËÌËËÉÌÊ",
                                        "ÙÊÊÌÊÏÏÌÊÍÍÉÊÍ"
                                    };
                            // The value modulo 4 picks the expected pattern, so "13" needs entry
                            // 1. The match must be exact.
                            if (encoding != encodings[Convert.ToInt32(varcode) % 4])
                            {
                                bars = string.Empty;
                                return bars;
                            }
                            break;
                        case 5:
                            sum = 0;
                            // Even positions weigh 3 and odd ones 9: for "12345" the sum is 3 + 18
                            // + 9 + 36 + 15 = 81, and 81 % 10 picks entry 1.
                            for (i = 0; i < varcode.Length; i++)
                                sum += (Convert.ToUInt32(varcode.Substring(i, 1)) * (((i & 0x01) != 0) ? 9U : 3U));
                            string[] encodings1 = new string[]
                                {
                                    "ÏÎÎÍÍÉÌÌÉÎÏ","ÑÎÎÌÌÉÈÈÉÌÑ","ÑÍÏÍÍÉÏÍÍÉÌÐ","ÑÍÏÌÌÉÍÏÍÉÌÑ","ÙÍÊÍÍÉÌÊÌÉÍÙ",
                                    "ÐÌÏÍÍÉÏÍÌÉÍÐ","ÙÍÌÍÍÉÏÏÌÉÌØ","ÙÌÌÍÍÉÍÊÌÉÍÙ","ÙÌÌÌÌÉÍÍÊÉÍÚ","ÐÏÌÌÍÉÏÏÍÉÌÑ"
                                };
                            if(encoding != encodings1[sum % 10])
                            {
                                bars = string.Empty;
                                return bars;
                            }
                            break;
                        default:
                            bars = string.Empty;
                            return bars;
                    }
                    bars = "ÊÌ" + varcode;
                    return bars;
            }

        }
        catch (Exception ex1)
        {
            Trace.Write(ex1);
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the matched index, 106 for a verified stop, -2 for a failed check or -1 when nothing
    /// matches; both errors clear varcode, suma and contador.
    /// </summary>
    private static int DecodeSymbol(string bars, ref string varcode, ref uint suma, ref char Code, ref int contador)
    {
        // A symbol's value is its index here. Entries are tried in order and the first one that
        // bars starts with wins.
        string[] L0 = {                     "ÏÎÎÍÍÉÌÌÉÎÏ","ÏÍÍÎÎÉÌÌÉÏÍ","ÏÍÍÏÎÉÎÌÉÏÍ","ÍÍÎÎÏÉÌÌÉÏÍ","ÍÍÎÏÏÉÌÌÉÎÏ",
                                            "ÍÍÏÏÎÉÌÌÉÎÏ","ÍÎÌÌÎÉÌÌÉÏÍ","ÍÏÌÌÎÉÌÌÉÎÏ","ÍÏÌÏÎÉÌÎÉÎÏ","ÍÌÎÌÏÉÌÌÉÏÍ",
                                            "ÍÌÏÌÎÉÌÌÉÏÍ","ÍÌÏÏÎÉÌÌÉÎÏ","ÍÎÏÌÌÉÌÌÉÏÍ","ÍÏÏÌÌÉÌÌÉÎÏ","ÍÏÏÏÏÉÌÎÉÎÏ",
                                            "ÏÎÎÍÏÉÌÍÉÎÏ","ÏÍÌÎÎÉÍÌÉÏÍ","ÏÍÏÎÎÉÍÌÉÎÏ","ÏÍÍÎÏÉÍÌÉÎÏ","ÍÍÏÎÎÉÍÌÉÎÏ",
                                            "ÍÍÏÏÏÉÍÎÉÎÏ","ÍÎÏÍÏÉÍÌÉÎÏ","ÍÏÏÍÍÉÍÌÉÎÏ","ÍÎÏÍÍÉÏÌÉÌÏ","ÍÏÏÍÍÉÏÌÉÌÎ",
                                            "ÍÍÎÍÎÉÍÏÉÌÎ","ÍÍÎÎÍÉÏÌÉÌÎ","ÍÍÎÏÌÉÏÍÉÌÎ","ÍÎÍÍÎÉÏÌÉÌÎ","ÍÍÍÍÎÉÏÎÉÌÎ",
                                            "ÍÍÍÎÍÉÏÌÉÍÎ","ÎÎÏÌÎÉÌÏÉÍÎ","ÎÎÍÎÏÉÌÏÉÍÎ","ÍÏÎÎÏÉÌÏÉÍÎ","ÍÎÏÎÎÉÌÏÉÍÎ",
                                            "ÍÎÍÏÏÉÌÏÉÌÍ","ÍÏÍÏÏÉÌÏÉÌÍ","ÍÏÍÍÏÉÌÏÉÍÎ","ÎÏÍÍÎÉÌÏÉÌÍ","ÎÏÏÍÏÉÌÏÉÌÎ",
                                            "ÎÍÍÏÍÉÌÏÉÌÎ","ÏÏÍÍÎÉÍÌÉÏÍ","ÍÏÍÍÏÉÌÏÉÍÎ","ÎÍÍÏÏÉÌÏÉÌÍ","ÎÍÏÏÍÉÌÏÉÌÎ",
                                            "ÎÏÍÍÏÉÌÏÉÌÎ","ÎÎÎÎÍÉÏÎÉÍÎ","ÎÎÎÍÎÉÏÎÉÌÍ","ÎÍÎÎÎÉÏÎÉÌÍ","ÍÎÎÎÍÉÏÎÉÌÍ",
                                            "ÎÎÎÍÍÉÏÌÉÎÎ","ÎÎÏÌÎÉÌÉÎÎ","ÎÍÎÎÏÉÌÉÎÎ","ÎÎÏÎÎÉÌÉÎÎ","ÎÎÎÎÏÉÌÉÎÎ",
                                            "ÎÎÎÎÎÉÌÊÌÏ","ÎÏÍÉÍÉÍÎÎÏ","ÎÏÎÍÎÉÍÉÍÎÎ","ÏÏÏÏÎÉÍÌÉÎÎ","ÑÌÏÉÍÉÍÎÎ",
                                            "ÙÉÍÍÎÉÌÊÌÎ","ÐÏÏÉÎÉÍÉÎÎ","ÏÉÏÏÏÉÏÍÉÏ","ÉÉÉÉÉÉÌÍÉÏÎÏÉÉÉÉÉÉ",
                                            "ÊÌÑÉÍÓ","ÊÎÑÉËÍ","ÊÍÑÉËÎ","ÏÍÏÉÉÌÎÎÍÌ","ÏÎÏÉÉÌÍÎÍÌ","ÏÎÏÉÉÎÍÎÌ",
                                            "ÌÎÎÍÍÉÐÏÌ","ÌÎÎÍÎÉÐÍÌ","ÌÍÎÎÍÉÐÍÌ","ÌÎÎÏÍÉÏÍÌ","ÌÎÎÏÎÉÏÌÌ",
                                            "ÌÎÏÎÍÉÏÌÍ","ÌÎÏÍÎÉÏÌÌ","ÌÏÎÍÎÉÏÌÍ","ÌÏÏÍÍÉÎÍÍ","ÌÏÏÏÍÉÍÍÍ","ÌÏÏÍÏÉÌÍÌ",
                                            "ÏÍÌÍÍÉÏÌÎ","ÏÍÏÌÍÉÏÌÍ","ÏÍÏÍÌÉÏÌÎ","ÏÌÍÍÌÉÏÌÏ","ÏÍÌÏÍÉÏÌÍ","ÏÌÍÍÏÉÏÌÍ",
                                            "ÎÌÏÈÉÎÉÍÍÎ","ÎÈÏÌÉÎÉÍÍÎ","ÌÉÂÍÌÉÍÉÐÉÎÏÉÎÉÏ","ÏÉËÍÎÇÉÌÏÉËÍÇÜÏÉÌÌÉËÏÏÉÌÍÉÏÎÏÊÉÉÉÉÉÉÉ",
                                    "ÊÌÌÍÏÉÎÌÌÍÏÉÑÍÉÎÑÉÍÌÏÉÉÉÉÉÉÌÉÉÉÉÉÉÉÉÉÉÉÉÉÉÉÊÌÑÊÉÉÉÉÉÉ",
                                            "?","?","?","?","?","?","?","?","?","?","?","?","?","?","?"   };
        if (bars != null && bars.Length >= 6) { // Code 128 encoding
            for (int j = 0; j < L0.Length; ++j) {
                if (bars.StartsWith(L0[j])) {
                    // The stop symbol checks the checksum. The last symbol read was the check
                    // symbol, so the text it added is removed from varcode and its weighted term
                    // is subtracted from suma before the modulo. For example, with suma 200, check
                    // value 5 and contador 3, the test is 15, (200 - 15) % 103 = 82, and ck must
                    // equal 82 + 32.
                    if (j == 106) {
                        try {
                            // At least a data symbol and the check symbol must have been counted.
                            if (contador > 1) {
                                // The check value is the symbol's own, as a set switch or a set C
                                // value adds other text or none.
                                char ck = (char)(lastSymbol + 32);
                                varcode = varcode.Substring(0, lastTextLength);
                                // The check symbol was added as value times its position, so that
                                // term is taken out again before the modulo.
                                uint test = (uint)(ck - 32) * (uint)contador;
                                if (suma > test) {
                                    suma = (suma - test) % 103;
                                    if (ck == (suma + 32)) {
                                        return 106; // Stop
                                    }
                                }
                            }
                        } catch (Exception ex2) {
                            Trace.Write(ex2);
                        }
                        // Reached on a failed comparison, on suma not above test, or on an
                        // exception.
                        varcode = string.Empty;
                        suma = 0;
                        contador = 0;
                        return -2; // Error
                    }
                    // Indices 103 to 105 start a barcode: suma starts at the start value, so 104
                    // gives suma 104 and set 'B'.
                    if (j >= 103)
                    {
                        varcode = string.Empty;
                        suma = (uint)j;
                        contador = 0;
                        Code = (char)('A' + (j - 103));
                    }
                    else if (suma > 0)
                    {
                        // Data is counted only after a start symbol has made suma nonzero; before
                        // that the index is returned with no state change. Trace: start 104, then
                        // 33 gives contador 1, suma 137 and text "A". Check symbol 34 gives
                        // contador 2 and suma 205. At the stop, varcode goes back to "A" and test
                        // is 68. Then (205 - 68) % 103 = 34, and 34 + 32 equals ck, so 106 is
                        // returned.
                        lastSymbol = j;
                        lastTextLength = varcode.Length;
                        bool codeSetChanged = false;
                        char nextCode = Code;
                        switch (j)
                        {
                            case 99:
                                nextCode = 'C';
                                break;
                            case 100:
                                nextCode = 'B';
                                break;
                            case 101:
                                nextCode = 'A';
                                break;
                        }
                        // A switch index adds no text only when it names a set other than the
                        // current one; naming the current set appends it like data.
                        if (Code != nextCode)
                        {
                            Code = nextCode;
                            codeSetChanged = true;
                        }
                        if (!codeSetChanged)
                        {
                            if (Code == 'C')
                            {
                                // Set C yields two digits per symbol, so 7 becomes "07".
                                varcode += j.ToString("00");
                            }
                            else
                            {
                                // In set A, values 64 to 95 are the control characters 0 to 31.
                                varcode += ((char)(Code == 'A' && j >= 64 && j <= 95 ? j - 64 : j + 32)).ToString();
                            }
                        }
                        // Switch symbols are counted and weighted too, so the sum covers every
                        // symbol after the start.
                        contador++;
                        suma += (uint)j * (uint)contador;
                    }
                    return j;
                }
            } // End for
        } // End if
        // Also reached when bars is null or shorter than 6 characters.
        varcode = string.Empty;
        suma = 0;
        contador = 0;
        return -1; // Error
    }
} // End class
