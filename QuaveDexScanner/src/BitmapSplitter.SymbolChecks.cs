/*
 * Two static helpers for symbol strings prefixed with "&hCode ". ParseCheckedCode splits a
 * prefixed string into alternating character streams and checks one stream against a digit
 * computed from the other. DecodeSymbol matches one prefixed bar pattern against a 107-entry
 * table. It keeps the decoded text, a running weighted sum, the character mode and a position
 * counter in the caller's ref variables, and it only accumulates once a start pattern has set the
 * sum. Callers must feed patterns in order and keep passing the same variables.
 */
using System;
using Microsoft.VisualBasic;
using System.Diagnostics;

public sealed partial class BitmapSplitter
{
	private static string ParseCheckedCode(string @string)
	{
		string functionReturnValue = string.Empty;
		string sSTR;
		string sVX;
		try
		{
			if (@string.StartsWith("&hCode "))
			{
				sSTR = string.Empty;
				sVX = string.Empty;
				int i = "&hCode ".Length;
				// Characters after the prefix are read in pairs, the first of each pair going to
				// sVX and the second to sSTR; an unpaired last character is dropped.
				while (i < @string.Length - 1)
				{
					sVX = sVX + @string[i];
					sSTR = sSTR + @string[i + 1];
					i += 2;
				}
				// Only two-character and five-character payloads are accepted; any other length
				// returns empty.
				switch (sSTR.Length)
				{
					case 2:
						string[] _arrStr1 = { "0", "1", "2", "3" };
						if (sVX != _arrStr1[Convert.ToInt32(sSTR) % 4])
						{
							return string.Empty;
						}
						break;
					case 5:
						uint iVM = 0;
						int i1 = 0;
						while (i1 < sSTR.Length)
						{
							// Weights alternate 3 at even indexes and 9 at odd ones; for "12345"
							// the sum is 3+18+9+36+15=81, and 81 % 10 picks "1".
							iVM = (uint)(iVM + Convert.ToUInt32(sSTR.Substring(i1, 1)) * ((((i1 & 1) != 0) ? 9 : 3)));
							i1 += 1;
						}
						string[] _arrStr = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
						if (sVX != _arrStr[iVM % 10])
						{
							return string.Empty;
						}
						break;
					default:
						return string.Empty;
				}
				functionReturnValue = "&hCode " + sSTR;
			}
		}
		catch (Exception e)
		{
			// Non-digit payloads make the conversions throw, which lands here and returns empty.
			Trace.Write(e);
		}
		return functionReturnValue;
	}

	private static int DecodeSymbol(string strIn, ref string strOut, ref uint iVSomaAux, ref char sCOD, ref int iPtA) {

		string[] arrStr = new string[] { "&hCode 11011001100", "&hCode 11001101100", "&hCode 11001100110", "&hCode 10010011000", "&hCode 10010001100", "&hCode 10001001100", "&hCode 10011001000", "&hCode 10011000100", "&hCode 10001100100", "&hCode 11001001000", "&hCode 11001000100", "&hCode 11000100100", "&hCode 10110011100", "&hCode 10011011100", "&hCode 10011001110", "&hCode 10111001100", "&hCode 10011101100", "&hCode 10011100110", "&hCode 11001110010", "&hCode 11001011100", "&hCode 11001001110", "&hCode 11011100100", "&hCode 11001110100", "&hCode 11101101110", "&hCode 11101001100", "&hCode 11100101100", "&hCode 11100100110", "&hCode 11101100100", "&hCode 11100110100", "&hCode 11100110010", "&hCode 11011011000", "&hCode 11011000110", "&hCode 11000110110", "&hCode 10100011000", "&hCode 10001011000", "&hCode 10001000110", "&hCode 10110001000", "&hCode 10001101000", "&hCode 10001100010", "&hCode 11010001000", "&hCode 11000101000", "&hCode 11000100010", "&hCode 10110111000", "&hCode 10110001110", "&hCode 10001101110", "&hCode 10111011000", "&hCode 10111000110", "&hCode 10001110110", "&hCode 11101110110", "&hCode 11010001110", "&hCode 11000101110", "&hCode 11011101000", "&hCode 11011100010", "&hCode 11011101110", "&hCode 11101011000", "&hCode 11101000110", "&hCode 11100010110", "&hCode 11101101000", "&hCode 11101100010", "&hCode 11100011010", "&hCode 11101111010", "&hCode 11001000010", "&hCode 11110001010", "&hCode 10100110000", "&hCode 10100001100", "&hCode 10010110000", "&hCode 10010000110", "&hCode 10000101100", "&hCode 10000100110", "&hCode 10110010000", "&hCode 10110000100", "&hCode 10011010000", "&hCode 10011000010", "&hCode 10000110100", "&hCode 10000110010", "&hCode 11000010010", "&hCode 11001010000", "&hCode 11110111010", "&hCode 11000010100", "&hCode 10001111010", "&hCode 10100111100", "&hCode 10010111100", "&hCode 10010011110", "&hCode 10111100100", "&hCode 10011110100", "&hCode 10011110010", "&hCode 11110100100", "&hCode 11110010100", "&hCode 11110010010", "&hCode 11011011110", "&hCode 11011110110", "&hCode 11110110110", "&hCode 10101111000", "&hCode 10100011110", "&hCode 10001011110", "&hCode 10111101000", "&hCode 10111100010", "&hCode 11110101000", "&hCode 11110100010", "&hCode 10111011110", "&hCode 10111101110", "&hCode 11101011110", "&hCode 11110101110", "&hCode 11010000100", "&hCode 11010010000", "&hCode 11010011100", "&hCode 1100011101011" };

		// Null or short input skips the table and falls through to the reset that returns -1.
		if (strIn != null && strIn.Length >= 6) {

			for (int i = 0; i < arrStr.Length; i++) {

				if (strIn.StartsWith(arrStr[i])) {
					// Index 106 ends a symbol: the last decoded value is taken as the check value,
					// removed from strOut, and its weighted share is subtracted before the sum is
					// reduced mod 103.
					if (i == 106) {
						try {
							int iPA = strOut.Length;
							if (iPA > 1) {
								char sTNUM;
								if (sCOD == 'C') {
									// In mode C the check value is stored as two digits, so it is
									// converted back to a character by adding 32.
									sTNUM = (char)(Convert.ToInt32(strOut.Substring(iPA - 2)) + 32);
									strOut = Strings.Left(strOut, iPA - 2);
								} else {
									sTNUM = strOut[iPA - 1];
									strOut = Strings.Left(strOut, iPA - 1);
								}

								// Example: start 104, value 33 at position 1 and check value 34 at
								// position 2 give a sum of 205; 205-68=137, 137 % 103=34, and
								// 34+32 matches 'B'.
								uint iMVal = (uint)((sTNUM - 32) * iPtA);
								if (iVSomaAux > iMVal) {
									iVSomaAux = (uint)((iVSomaAux - iMVal) % 103);
									if (sTNUM == (iVSomaAux + 32)) {
										//**Código de Parada/Stop
										return 106;
									}
								}
							}
						} catch (Exception e) {
							Trace.Write(e);
						}
						//**Se CHEGOU AQUI, DEU O CANO
						strOut = string.Empty;
						iVSomaAux = 0;
						iPtA = 0;
						// A failed check, an exception, or fewer than two output characters clears
						// all state and returns -2.
						return -2;
					}
					else if (i >= 103) {
						// Indexes 103 to 105 restart decoding and seed the sum with the index; the
						// mode becomes 'A', 'B' or 'C'.
						strOut = string.Empty;
						iVSomaAux = (uint)i;
						iPtA = 0;
						sCOD = (char)(65 + (i - 103));
					} else if (iVSomaAux > 0) {
						bool IsCF = false;
						char niTCVD = sCOD;
						// 99, 100 and 101 select modes C, B and A; a value that changes the mode
						// adds no text but still counts in the sum.
						switch (i) {
							case 99:
								niTCVD = 'C';
								break;
							case 100:
								niTCVD = 'B';
								break;
							case 101:
								niTCVD = 'A';
								break;
						}
						if (sCOD != niTCVD) {
							sCOD = niTCVD;
							IsCF = true;
						}
						if (!IsCF) {
							if (sCOD == 'C') {
								// Mode C holds two digits per symbol, so the value is written
								// zero-padded.
								strOut = strOut + (i).ToString("00");
							} else {
								strOut = strOut + (char)(i + 32);
							}
						}
						iPtA++;
						// The position is incremented first, so the first data symbol has weight
						// 1.
						iVSomaAux += (uint)(i * iPtA);
					}
					return i;
				}
			}
		}
		//**Caso não seja uma string para tratamento do CB128, 
		//**limpa as variáveis de saída e o valor de retorno
		strOut = string.Empty;
		iVSomaAux = 0;
		iPtA = 0;
		return -1;
	}
}
