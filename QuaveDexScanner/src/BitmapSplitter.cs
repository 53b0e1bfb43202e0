/*
 * Finds barcodes in a bitmap by collapsing bands of pixels into one-dimensional brightness
 * profiles and decoding the runs of bars and spaces along them. DecodeBothDirections and
 * DecodeStrip cut the image into strips. For each strip, DecodeSegment builds a ScanProfile:
 * averaged samples, a midpoint threshold, narrow and wide run widths, and segments split at long
 * light gaps. It turns the profile into two run strings and feeds them, forwards and then
 * reversed, to up to three decoders. Two static fields, shared by every call, choose the decoders
 * and whether segmenting happens. Values travel as '|'-separated text and merge without duplicates
 * into the caller's list.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

public sealed partial class BitmapSplitter
{
    /// <summary>
    /// Read by DecodeBothDirections only; DecodeStrip and DecodeSegment use whatever options their
    /// caller passes.
    /// </summary>
    private static DecodeOptions decodeOptions = DecodeOptions.All;
    /// <summary>
    /// Read by SplitIntoSegments for every profile; when false, each profile becomes one segment
    /// spanning all its samples.
    /// </summary>
    private static bool segmentingEnabled = true;

    /// <summary>
    /// Gets the barcode types that are decoded.
    /// </summary>
    public static DecodeOptions GetDecodeOptions()
    {
        return BitmapSplitter.decodeOptions;
    }

    /// <summary>
    /// Sets the barcode types that are decoded.
    /// </summary>
    public static void SetDecodeOptions(DecodeOptions options)
    {
        BitmapSplitter.decodeOptions = options;
    }

    /// <summary>
    /// Gets a value indicating whether a scan line is split into segments.
    /// </summary>
    public static bool IsSegmentingEnabled()
    {
        return BitmapSplitter.segmentingEnabled;
    }

    /// <summary>
    /// Sets whether a scan line is split into segments.
    /// </summary>
    public static void SetSegmentingEnabled(bool enabled)
    {
        BitmapSplitter.segmentingEnabled = enabled;
    }

    /// <summary>
    /// Decodes the barcodes of the bitmap in both scan directions.
    /// </summary>
    public static void DecodeBothDirections(ref ArrayList codes, Bitmap bitmap, int stripCount)
    {
        // Both passes add into the same list, so a code seen in both directions is kept once; the
        // options are read afresh for each pass.
        BitmapSplitter.DecodeStrip(ref codes, bitmap, stripCount, ScanDirection.Portrait, BitmapSplitter.GetDecodeOptions());
        BitmapSplitter.DecodeStrip(ref codes, bitmap, stripCount, ScanDirection.Landscape, BitmapSplitter.GetDecodeOptions());
    }

    /// <summary>
    /// Decodes the barcodes of the bitmap strip by strip in one scan direction.
    /// </summary>
    public static void DecodeStrip(ref ArrayList codes, Bitmap bitmap, int stripCount, ScanDirection direction, DecodeOptions options)
    {
        // Landscape strips are vertical bands of columns, so they are cut along the width;
        // Portrait strips are horizontal bands of rows, cut along the height.
        int total;
        if (direction == ScanDirection.Landscape)
        {
            total = bitmap.Width;
        }
        else
        {
            total = bitmap.Height;
        }
        // Capping keeps every strip at least one pixel thick; a stripCount of zero or less runs no
        // strips at all.
        if (stripCount > total)
        {
            stripCount = total;
        }
        for (int strip = 0; strip < stripCount; strip++)
        {
            // Integer division spreads the remainder over the strips: total 100 with 3 strips
            // gives [0,33), [33,66) and [66,100).
            int start = strip * total / stripCount;
            int end = (strip + 1) * total / stripCount;
            string decoded = BitmapSplitter.DecodeSegment(bitmap, start, end, direction, options);
            if (decoded != null && decoded.Length > 0)
            {
                string[] parts = decoded.Split(new char[]
                                 {
                                     '|'
                                 });
                for (int index = 0; index < parts.Length; index++)
                {
                    string code = parts[index];
                    // The list is shared across strips and calls, so a value read in several
                    // strips is added once, in the order it was first found.
                    if (!codes.Contains(code))
                    {
                        codes.Add(code);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Decodes the barcodes found between two positions of the bitmap.
    /// </summary>
    public static string DecodeSegment(Bitmap bitmap, int start, int end, ScanDirection direction, DecodeOptions options)
    {
        // The text starts with the same separator string that is appended after each found value,
        // so it can be trimmed at both ends below.
        string text = StringTable.Get(284421445);
        BitmapSplitter.ScanProfile profile = BitmapSplitter.ExtractScanProfile(bitmap, start, end, direction);
        StringBuilder widths;
        StringBuilder narrowWide;
        // narrowWide holds one 'n' or 'w' per run and widths one module count per run; both come
        // from the same runs and use '|' to mark breaks.
        BitmapSplitter.BuildRunCodes(ref profile, out narrowWide, out widths);
        if (narrowWide.Length > 0 || widths.Length > 0)
        {
            // The second pass runs the same decoders on the reversed strings, so a code whose runs
            // appear in mirrored order is also read.
            for (int pass = 0; pass < 2; pass++)
            {
                if ((options & DecodeOptions.Standard) != 0)
                {
                    string found = BitmapSplitter.ExtractDigitCodes(narrowWide);
                    if (found.Length > 0)
                    {
                        text = text + found + StringTable.Get(284421445);
                    }
                }
                if ((options & DecodeOptions.Code128) != 0)
                {
                    // DecodeCodeRuns appends a '|' to widths, so the later decoder in this pass,
                    // and the reversed copy, see that extra trailing and then leading separator.
                    string found = BitmapSplitter.DecodeCodeRuns(widths);
                    if (found.Length > 0)
                    {
                        text = text + found + StringTable.Get(284421445);
                    }
                }
                if ((options & DecodeOptions.Code39) != 0)
                {
                    string found = BitmapSplitter.DecodeCompactCodes(widths);
                    if (found.Length > 0)
                    {
                        text = text + found + StringTable.Get(284421445);
                    }
                }
                if (pass == 0)
                {
                    narrowWide = BitmapSplitter.ReverseText(narrowWide);
                    widths = BitmapSplitter.ReverseText(widths);
                }
            }
        }
        // Drops one character from each end of the text; text of two characters or fewer yields an
        // empty string.
        if (text.Length > 2)
        {
            return text.Substring(1, text.Length - 2);
        }
        return string.Empty;
    }

    /// <summary>
    /// Turns each segment into run codes, classifying every completed run against the narrow and
    /// wide estimates of its own level. Segments that fail HasValidBarRatios add nothing, and a
    /// null Segments leaves both builders empty.
    /// </summary>
    private static void BuildRunCodes(ref BitmapSplitter.ScanProfile profile, out StringBuilder narrowWide, out StringBuilder widths)
    {
        narrowWide = new StringBuilder();
        widths = new StringBuilder();
        if (profile.Segments != null)
        {
            for (int segment = 0; segment < profile.Segments.Length; segment++)
            {
                // With several segments, the estimates are recomputed from this segment alone and
                // overwrite the profile's fields, so each segment is measured against its own bar
                // size.
                if (profile.Segments.Length > 1)
                {
                    BitmapSplitter.EstimateBarWidths(ref profile, profile.Segments[segment].Start, profile.Segments[segment].End);
                }
                if (BitmapSplitter.HasValidBarRatios(ref profile))
                {
                    // A leading break keeps the runs of neighbouring segments from joining into
                    // one symbol.
                    narrowWide.Append('|');
                    widths.Append('|');
                    int runStart = profile.Segments[segment].Start;
                    bool dark = profile.Samples[runStart] <= profile.Threshold;
                    // The run that reaches the end of the segment is never emitted, as no level
                    // change follows it; a segment ends in the padding or inside a light gap, so
                    // that run is light.
                    for (int position = runStart + 1; position < profile.Segments[segment].End; position++)
                    {
                        bool current = profile.Samples[position] <= profile.Threshold;
                        if (current != dark)
                        {
                            int length = position - runStart;
                            float narrow = dark ? profile.DarkRunWidthA : profile.LightRunWidthA;
                            float wide = dark ? profile.DarkRunWidthB : profile.LightRunWidthB;

                            // A true result from IsNarrowRun yields 'w' and a false one 'n';
                            // either way the width string stores the length in multiples of the
                            // narrow width.
                            if (BitmapSplitter.IsNarrowRun(length, narrow, wide))
                            {
                                // A run longer than 48 narrow widths ends the current code with a
                                // break in both strings instead of adding a symbol.
                                if (length > 48f * narrow)
                                {
                                    narrowWide.Append('|');
                                    widths.Append('|');
                                }
                                else
                                {
                                    narrowWide.Append('w');
                                    BitmapSplitter.AppendQuantizedWidth(widths, length, narrow);
                                }
                            }
                            else
                            {
                                narrowWide.Append('n');
                                BitmapSplitter.AppendQuantizedWidth(widths, length, narrow);
                            }
                            dark = current;
                            runStart = position;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For narrow below 4, only the comparison with twice narrow counts: narrow 2 gives true for 5
    /// and false for 4. Otherwise the result is true when length reaches wide or is closer to wide
    /// than to narrow: narrow 6 and wide 14 give true for 11 (3 &lt; 5) and false for 9 (5 &gt; 3).
    /// </summary>
    private static bool IsNarrowRun(int length, float narrow, float wide)
    {
        if (narrow < 4f)
        {
            return length > 2f * narrow;
        }
        return length >= wide || wide - length < length - narrow;
    }

    /// <summary>
    /// Requires the light and dark narrow widths to be within a factor of two of each other, the
    /// same for the wide widths, and each level's wide width to be at least 1.5 times its narrow
    /// one. Example: light 3/7 and dark 2/5 give ratios 1.5 and 1.4, and wide-to-narrow 2.33 and
    /// 2.5, so true.
    /// </summary>
    private static bool HasValidBarRatios(ref BitmapSplitter.ScanProfile profile)
    {
        float narrowRatio = profile.LightRunWidthA / profile.DarkRunWidthA;
        float wideRatio = profile.LightRunWidthB / profile.DarkRunWidthB;

        if (narrowRatio >= 0.5f)
        {
            if (narrowRatio <= 2f && wideRatio >= 0.5f)
            {
                return wideRatio <= 2 && profile.DarkRunWidthB / profile.DarkRunWidthA >= 1.5f
                                 && profile.LightRunWidthB / profile.LightRunWidthA >= 1.5f;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a new reversed builder, or the same instance when it is empty, so callers must use
    /// the returned value.
    /// </summary>
    private static StringBuilder ReverseText(StringBuilder text)
    {
        if (text.Length > 0)
        {
            char[] array = text.ToString().ToCharArray();
            Array.Reverse(array);
            text = new StringBuilder(array.Length);
            text.Append(array);
        }
        return text;
    }

    private static unsafe BitmapSplitter.ScanProfile ExtractScanProfile(Bitmap bitmap, int start, int end, ScanDirection direction)
    {
        // LockBits converts the pixels into the normalized format, so SamplePixel only has to
        // handle three layouts.
        PixelFormat format = BitmapSplitter.NormalizePixelFormat(bitmap.PixelFormat);
        BitmapData bitmapData;
        int length;
        int depth;
        // Landscape locks columns start..end over the full height, with samples running down the
        // rows; Portrait locks rows start..end over the full width, with samples running along the
        // columns. In both cases the band's thickness is what gets averaged.
        if (direction == ScanDirection.Landscape)
        {
            bitmapData = bitmap.LockBits(new Rectangle(start, 0, end - start, bitmap.Height), ImageLockMode.ReadOnly, format);
            length = bitmapData.Height;
            depth = end - start;
        }
        else
        {
            bitmapData = bitmap.LockBits(new Rectangle(0, start, bitmap.Width, end - start), ImageLockMode.ReadOnly, format);
            length = bitmap.Width;
            depth = bitmapData.Height;
        }
        // Two extra slots pad the ends of the profile; sums has one entry per position along the
        // line.
        byte[] samples = new byte[length + 2];
        int[] sums = new int[length];
        byte* ptr = (byte*)bitmapData.Scan0;
        int stride = bitmapData.Stride;
        for (int i = 0; i < depth; i++)
        {
            for (int j = 0; j < length; j++)
            {
                // SamplePixel takes the column before the row, so the loop indices swap between
                // directions.
                if (direction == ScanDirection.Landscape)
                {
                    sums[j] += BitmapSplitter.SamplePixel(ptr, format, stride, i, j);
                }
                else
                {
                    sums[j] += BitmapSplitter.SamplePixel(ptr, format, stride, j, i);
                }
            }
        }
        bitmap.UnlockBits(bitmapData);
        // Divides by the band thickness, and by 3 more for colour formats because SamplePixel sums
        // three channel bytes. A 24bpp band 4 wide of grey 200 sums 2400 per position and averages
        // to 200.
        int divisor = end - start;
        if (format != PixelFormat.Format1bppIndexed)
        {
            divisor *= 3;
        }
        byte max = 0;
        byte min = 255;
        for (int k = 1; k <= length; k++)
        {
            // Position k of samples holds sums[k-1], leaving slots 0 and length+1 free for the
            // padding.
            samples[k] = (byte)(sums[k - 1] / divisor);
            if (samples[k] > max)
            {
                max = samples[k];
            }
            if (samples[k] < min)
            {
                min = samples[k];
            }
        }
        // Padding with the brightest level makes the profile start light and ensures the last dark
        // run is followed by a level change, so that run is completed and counted.
        samples[0] = max;
        samples[length + 1] = max;
        BitmapSplitter.ScanProfile result = new BitmapSplitter.ScanProfile();
        result.Samples = samples;
        result.MaxSample = max;
        result.MinSample = min;
        // Threshold is the midpoint of the range: min 20 and max 220 give 120, and samples at or
        // below it count as dark.
        result.Threshold = (byte)(min + ((max - min) >> 1));
        // The width estimates must exist first, because SplitIntoSegments checks them and sizes
        // its quiet zone from them.
        BitmapSplitter.EstimateBarWidths(ref result, 0, result.Samples.Length);
        BitmapSplitter.SplitIntoSegments(ref result);
        return result;
    }

    /// <summary>
    /// Counts how often each run length occurs per level within [start, end), then derives the
    /// narrow (A) and wide (B) widths of each level from its histogram. The run that reaches end is
    /// not counted.
    /// </summary>
    private static void EstimateBarWidths(ref BitmapSplitter.ScanProfile profile, int start, int end)
    {
        HybridDictionary lightRuns = new HybridDictionary();
        HybridDictionary darkRuns = new HybridDictionary();
        bool dark = profile.Samples[start] <= profile.Threshold;
        int runStart = start;
        for (int i = start + 1; i < end; i++)
        {
            bool current = profile.Samples[i] <= profile.Threshold;
            if (current != dark)
            {
                int length = i - runStart;
                if (dark)
                {
                    if (!darkRuns.Contains(length))
                    {
                        darkRuns.Add(length, 1);
                    }
                    else
                    {
                        darkRuns[length] = (int)darkRuns[length] + 1;
                    }
                }
                else
                {
                    if (!lightRuns.Contains(length))
                    {
                        lightRuns.Add(length, 1);
                    }
                    else
                    {
                        lightRuns[length] = (int)lightRuns[length] + 1;
                    }
                }
                dark = current;
                runStart = i;
            }
        }
        BitmapSplitter.EstimateWidthPair(lightRuns, out profile.LightRunWidthA, out profile.LightRunWidthB);
        BitmapSplitter.EstimateWidthPair(darkRuns, out profile.DarkRunWidthA, out profile.DarkRunWidthB);
    }

    /// <summary>
    /// Takes the narrow width from the shortest run length seen at least four times, and the wide
    /// width from a longer cluster over 1.5 times it. Fewer than two distinct lengths keep the
    /// defaults 1 and 2; if no length is seen four times, the result is the shortest length and
    /// twice it.
    /// </summary>
    private static void EstimateWidthPair(HybridDictionary runs, out float narrow, out float wide)
    {
        narrow = 1f;
        wide = 2f;
        if (runs.Count > 1)
        {
            int[] lengths = new int[runs.Count];
            int[] counts = new int[runs.Count];
            int index = 0;
            foreach (int length in runs.Keys)
            {
                lengths[index] = length;
                counts[index] = (int)runs[length];
                index++;
            }
            // Sorting the lengths in ascending order carries the counts along, so index order is
            // length order.
            Array.Sort(lengths, counts);
            narrow = lengths[0];
            wide = 2f * narrow;
            index = 0;
            while (index < counts.Length)
            {
                if (counts[index] >= 4)
                {
                    narrow = lengths[index];
                    // Narrow widths below 3 are used unsmoothed, with wide fixed at twice narrow.
                    if (narrow < 3f)
                    {
                        wide = 2f * narrow;
                        return;
                    }
                    float weight;
                    float candidate;
                    // Smooths the width with adjacent lengths: {3:10, 4:6, 8:2} gives narrow
                    // (30+24)/16 = 3.375, which is below 6, so wide stays at 6.75.
                    BitmapSplitter.ComputeWeightedAverage(index, ref lengths, ref counts, out narrow, out weight);
                    wide = 2f * narrow;
                    if (narrow < 6f)
                    {
                        break;
                    }
                    float bestWeight = 0f;
                    // Scans longer lengths for a cluster over 1.5 times narrow; each accepted
                    // cluster must outweigh the previous one, and the first that does not ends the
                    // search.
                    for (int i = index + 1; i < counts.Length; i++)
                    {
                        BitmapSplitter.ComputeWeightedAverage(i, ref lengths, ref counts, out candidate, out weight);
                        if (candidate / narrow > 1.5f)
                        {
                            if (weight <= bestWeight)
                            {
                                break;
                            }
                            wide = candidate;
                            bestWeight = weight;
                        }
                    }
                    return;
                }
                else
                {
                    index++;
                }
            }
        }
    }

    /// <summary>
    /// Averages the entry at index with each neighbour in sorted order whose length differs by
    /// exactly one, weighted by count; weight returns the mean count per included entry. Example:
    /// lengths {3,4,8} with counts {10,6,2} at index 0 take in 3 and 4, giving average 3.375 and
    /// weight 8.
    /// </summary>
    private static void ComputeWeightedAverage(int index, ref int[] lengths, ref int[] counts, out float average, out float weight)
    {
        average = 0f;
        weight = 0f;
        int neighbours = 0;
        for (int i = index - 1; i <= index + 1; i++)
        {
            if (i >= 0 && i < lengths.Length && Math.Abs(lengths[i] - lengths[index]) == Math.Abs(i - index))
            {
                neighbours++;
                weight += counts[i];
                average += lengths[i] * counts[i];
            }
        }
        average /= weight;
        weight /= neighbours;
    }

    /// <summary>
    /// Cuts the profile at the centres of long light runs so that each segment can get its own
    /// width estimate. Invalid ratios leave Segments null, and BuildRunCodes then emits nothing.
    /// </summary>
    private static void SplitIntoSegments(ref BitmapSplitter.ScanProfile profile)
    {
        if (!BitmapSplitter.HasValidBarRatios(ref profile))
        {
            profile.Segments = null;
            return;
        }
        if (!BitmapSplitter.IsSegmentingEnabled())
        {
            profile.Segments = new BitmapSplitter.ScanSegment[]
                   {
                       new BitmapSplitter.ScanSegment
                       {
                           Start = 0,
                           End = profile.Samples.Length
                       }
                   };
            return;
        }
        ArrayList segments = new ArrayList();
        // samples[0] is the padded maximum, so the walk starts on a light run unless max equals
        // min.
        bool dark = profile.Samples[0] <= profile.Threshold;
        int runStart = 0;
        int segmentStart = -1;
        int middle = -1;
        // A light run counts as a gap when it is longer than 48 averaged narrow widths, so narrow
        // dark 2 and narrow light 2 give 96 samples; the minimum segment length uses the same
        // value.
        float quietZone = 48f * (profile.DarkRunWidthA + profile.LightRunWidthA) / 2f;
        float minimumLength = quietZone;
        for (int i = 1; i < profile.Samples.Length; i++)
        {
            bool current = profile.Samples[i] <= profile.Threshold;
            if (current != dark)
            {
                int length = i - runStart;
                // The first light run always opens a segment; later light runs split only when
                // longer than the quiet zone.
                if (!dark && (segmentStart == -1 || length > quietZone))
                {
                    middle = i - (length >> 1);
                    // A gap closer than minimumLength to the segment start does not split, so the
                    // segment simply continues past it.
                    if (segmentStart >= 0 && middle > segmentStart + minimumLength)
                    {
                        BitmapSplitter.ScanSegment item = default(BitmapSplitter.ScanSegment);
                        item.Start = segmentStart;
                        item.End = middle;
                        segments.Add(item);
                        segmentStart = middle;
                    }

                    if (segmentStart == -1)
                    {
                        segmentStart = middle;
                    }
                }
                dark = current;
                runStart = i;
            }
        }
        // The last segment runs to the end of the samples and takes in the trailing padding.
        if (segmentStart >= 0)
        {
            BitmapSplitter.ScanSegment last = default(BitmapSplitter.ScanSegment);
            last.Start = segmentStart;
            last.End = profile.Samples.Length;
            segments.Add(last);
        }
        if (segments.Count > 0)
        {
            profile.Segments = (BitmapSplitter.ScanSegment[])segments.ToArray(typeof(BitmapSplitter.ScanSegment));
            return;
        }
        profile.Segments = null;
    }

    /// <summary>
    /// 32bpp RGB, 32bpp ARGB and 1bpp indexed are read as they are; every other format is requested
    /// as 24bpp RGB.
    /// </summary>
    private static PixelFormat NormalizePixelFormat(PixelFormat format)
    {
        if (format != PixelFormat.Format32bppRgb && format != PixelFormat.Format1bppIndexed && format != PixelFormat.Format32bppArgb)
        {
            return PixelFormat.Format24bppRgb;
        }
        return format;
    }

    /// <summary>
    /// For 1bpp, bits are read most significant first: column 10 is byte 1 shifted left by 2,
    /// testing what was bit 0x20, and a set bit gives 255. Other formats return the sum of the
    /// pixel's first three bytes, with 3 bytes per pixel for 24bpp and 4 otherwise, so at most 765.
    /// </summary>
    private static unsafe ushort SamplePixel(byte* data, PixelFormat format, int stride, int column, int row)
    {
        ushort value = 0;
        if (format == PixelFormat.Format1bppIndexed)
        {
            if ((data[stride * row + (column >> 3)] << column % 8 & 128) != 0)
            {
                value = 255;
            }
        }
        else
        {
            int offset = stride * row + column * ((format == PixelFormat.Format24bppRgb) ? 3 : 4);
            for (int i = offset; i < offset + 3; i++)
            {
                value += data[i];
            }
        }
        return value;
    }

    /// <summary>
    /// Reads 9-run windows of the narrow/wide string through LookupSymbol. Each search starts at an
    /// occurrence of the pattern that LookupSymbol maps to the symbol later used to delimit values.
    /// The text strictly between the first two delimiters of each symbol run becomes a value;
    /// values are joined by the separator string, and the trailing character is dropped.
    /// </summary>
    private static string ExtractDigitCodes(StringBuilder narrowWide)
    {
        if (narrowWide.Length > 9)
        {
            StringBuilder final = new StringBuilder();
            string text = narrowWide.ToString();
            int start = text.IndexOf(StringTable.Get(284421453));

            while (start >= 0 && start <= narrowWide.Length - 9)
            {
                int position = start;
                int misses = 0;
                StringBuilder symbols = new StringBuilder(narrowWide.Length / 10);
                while (position <= narrowWide.Length - 9)
                {
                    // A hit skips 10 runs, the 9 of the symbol plus the gap after it; a miss
                    // slides forward by one run.
                    string symbol = BitmapSplitter.LookupSymbol(narrowWide.ToString(position, 9));
                    if (symbol == null)
                    {
                        position++;
                        misses++;
                    }
                    else
                    {
                        // Two or more misses between hits break the symbol sequence, so symbols on
                        // either side of an unreadable stretch are not joined.
                        if (misses >= 2)
                        {
                            symbols.Append('|');
                        }
                        misses = 0;
                        symbols.Append(symbol);
                        position += 10;
                    }
                }
                if (symbols.Length > 0)
                {
                    string[] array = symbols.ToString().Split(new char[]
                                                                     {
                                                                         '|'
                                                                     });
                    for (int i = 0; i < array.Length; i++)
                    {
                        string candidate = array[i];
                        // Candidates of two characters or fewer, or with fewer than two delimiters
                        // or nothing between them, give no value.
                        if (candidate.Length > 2)
                        {
                            int first = candidate.IndexOf(StringTable.Get(284421469));
                            if (first >= 0 && first < candidate.Length - 1)
                            {
                                int second = candidate.IndexOf(StringTable.Get(284421469), first + 1);
                                if (second > first + 1)
                                {
                                    final.Append(candidate.Substring(first + 1, second - first - 1) + StringTable.Get(284421445));
                                }
                            }
                        }
                    }
                }
                // The next start is searched from five runs on, so overlapping start patterns are
                // also tried.
                start = text.IndexOf(StringTable.Get(284421453), start + 5);
            }
            if (final.Length > 1)
            {
                return final.ToString(0, final.Length - 1);
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Matches a pattern by switching on its hash and then confirming the exact string, so a
    /// different string with the same hash still returns null; unknown patterns return null.
    /// </summary>
    private static string LookupSymbol(string pattern)
    {
        switch (HashUtil.Fnv1aHash(pattern))
        {
            case 41937424u:
                return pattern == StringTable.Get(284422021) ? StringTable.Get(284420453) : null;
            case 79601108u:
                return pattern == StringTable.Get(284421493) ? StringTable.Get(284422045) : null;
            case 95314132u:
                return pattern == StringTable.Get(284421909) ? StringTable.Get(284421805) : null;
            case 326123452u:
                return pattern == StringTable.Get(284421397) ? StringTable.Get(284422061) : null;
            case 569097216u:
                return pattern == StringTable.Get(284421573) ? StringTable.Get(284421701) : null;
            case 681307628u:
                return pattern == StringTable.Get(284421589) ? StringTable.Get(284421709) : null;
            case 759386372u:
                return pattern == StringTable.Get(284421205) ? StringTable.Get(284421645) : null;
            case 785395504u:
                return pattern == StringTable.Get(284421317) ? StringTable.Get(284421829) : null;
            case 1016928912u:
                return pattern == StringTable.Get(284421237) ? StringTable.Get(284421661) : null;
            case 1067323628u:
                return pattern == StringTable.Get(284421973) ? StringTable.Get(284421773) : null;
            case 1104318096u:
                return pattern == StringTable.Get(284422117) ? StringTable.Get(284420437) : null;
            case 1257550072u:
                return pattern == StringTable.Get(284421605) ? StringTable.Get(284421717) : null;
            case 1383749516u:
                return pattern == StringTable.Get(284421221) ? StringTable.Get(284421653) : null;
            case 1444596820u:
                return pattern == StringTable.Get(284421453) ? StringTable.Get(284421469) : null;
            case 1520519284u:
                return pattern == StringTable.Get(284421253) ? StringTable.Get(284421861) : null;
            case 1554124408u:
                return pattern == StringTable.Get(284421381) ? StringTable.Get(284422053) : null;
            case 1671773272u:
                return pattern == StringTable.Get(284421525) ? StringTable.Get(284421741) : null;
            case 1695470288u:
                return pattern == StringTable.Get(284421413) ? StringTable.Get(284422069) : null;
            case 1697002268u:
                return pattern == StringTable.Get(284421125) ? StringTable.Get(284421669) : null;
            case 1788927364u:
                return pattern == StringTable.Get(284421285) ? StringTable.Get(284421877) : null;
            case 1967208304u:
                return pattern == StringTable.Get(284422005) ? StringTable.Get(284421789) : null;
            case 1990165052u:
                return pattern == StringTable.Get(284421429) ? StringTable.Get(284422077) : null;
            case 2178256268u:
                return pattern == StringTable.Get(284421893) ? StringTable.Get(284421797) : null;
            case 2190613544u:
                return pattern == StringTable.Get(284421333) ? StringTable.Get(284421837) : null;
            case 2203184976u:
                return pattern == StringTable.Get(284422085) ? StringTable.Get(284420421) : null;
            case 2235678308u:
                return pattern == StringTable.Get(284422101) ? StringTable.Get(284420429) : null;
            case 2341316356u:
                return pattern == StringTable.Get(284421541) ? StringTable.Get(284421749) : null;
            case 2378304088u:
                return pattern == StringTable.Get(284421189) ? StringTable.Get(284421637) : null;
            case 2407759760u:
                return pattern == StringTable.Get(284421301) ? StringTable.Get(284421885) : null;
            case 2503731588u:
                return pattern == StringTable.Get(284422133) ? StringTable.Get(284420445) : null;
            case 2619401092u:
                return pattern == StringTable.Get(284421557) ? StringTable.Get(284421757) : null;
            case 2639407208u:
                return pattern == StringTable.Get(284421141) ? StringTable.Get(284421677) : null;
            case 2767326840u:
                return pattern == StringTable.Get(284421269) ? StringTable.Get(284421869) : null;
            case 3170986212u:
                return pattern == StringTable.Get(284421957) ? StringTable.Get(284421765) : null;
            case 3190992328u:
                return pattern == StringTable.Get(284421941) ? StringTable.Get(284421821) : null;
            case 3496032860u:
                return pattern == StringTable.Get(284421173) ? StringTable.Get(284421693) : null;
            case 3498432816u:
                return pattern == StringTable.Get(284421365) ? StringTable.Get(284421853) : null;
            case 3566818336u:
                return pattern == StringTable.Get(284421621) ? StringTable.Get(284421725) : null;
            case 3629682032u:
                return pattern == StringTable.Get(284421157) ? StringTable.Get(284421685) : null;
            case 3823277236u:
                return pattern == StringTable.Get(284421925) ? StringTable.Get(284421813) : null;
            case 3845022376u:
                return pattern == StringTable.Get(284421477) ? StringTable.Get(284422037) : null;
            case 4096064592u:
                return pattern == StringTable.Get(284421989) ? StringTable.Get(284421781) : null;
            case 4176034860u:
                return pattern == StringTable.Get(284421509) ? StringTable.Get(284421733) : null;
            case 4217353476u:
                return pattern == StringTable.Get(284421349) ? StringTable.Get(284421845) : null;
        }
        return null;
    }

    /// <summary>
    /// Reads 4-character windows of the width string. Guard matches advance a counter from 1 to 3,
    /// and digit symbols are collected between guards. At the third guard, DecodeParityPrefix turns
    /// the collected pairs into a leading digit plus 12 values. A separate branch, entered right
    /// after a completed third guard, collects symbols for ParseCheckedCode. Results are joined
    /// with '|'.
    /// </summary>
    private static string DecodeCodeRuns(StringBuilder widths)
    {
        StringBuilder result = new StringBuilder(32);
        int guardCount = 0;
        string digits = string.Empty;
        int position = 0;
        // The appended break lets the final runs fill a 4-character window; it stays on the
        // caller's builder.
        widths.Append('|');
        while (position <= widths.Length - 4)
        {
            string symbol = BitmapSplitter.MatchDigitPattern(widths.ToString(position, 4), digits, guardCount);
            if (symbol == null)
            {
                // An unmatched window discards the digits collected so far but keeps guardCount.
                digits = string.Empty;
                position++;
            }
            else if (symbol == StringTable.Get(284421445))
            {
                // A guard after the third restarts counting at 1, so consecutive codes can be
                // read.
                if (guardCount >= 3)
                {
                    guardCount = 1;
                }
                else
                {
                    guardCount++;
                }
                // A guard skips 3 widths, and the second guard skips 5 in all.
                position += 3;
                if (guardCount == 2)
                {
                    position += 2;
                }
                else if (guardCount == 3)
                {
                    string prefix = BitmapSplitter.DecodeParityPrefix(ref digits);
                    // Only input of exactly 24 characters leaves 12 values once the 24 pair
                    // characters are consumed, giving a 13-character result.
                    if (prefix != null && digits.Length == 12)
                    {
                        digits = prefix + digits;
                        if (result.Length > 0)
                        {
                            result.Append('|');
                        }
                        result.Append(digits);
                    }
                    digits = string.Empty;
                }
            }
            else if (symbol == StringTable.Get(284421877))
            {
                // MatchDigitPattern returns this symbol only after a third guard with no digits
                // pending; collection restarts from it with guardCount 1 so that digit symbols are
                // accepted.
                position += 3;
                digits = StringTable.Get(284421877);
                guardCount = 1;
            }
            else if (guardCount > 0)
            {
                digits += symbol;
                position += 4;
                if (digits.StartsWith(StringTable.Get(284421877)))
                {
                    // While collecting after that symbol, a fixed two-character pair in the widths
                    // lets collection continue; anything else ends it and passes the collected
                    // text to ParseCheckedCode.
                    if (widths.Length > position + 2 && widths.ToString(position, 2) == StringTable.Get(284420461))
                    {
                        position += 2;
                    }
                    else
                    {
                        digits = BitmapSplitter.ParseCheckedCode(digits);
                        if (digits.Length > 0)
                        {
                            if (result.Length > 0)
                            {
                                result.Append('|');
                            }
                            result.Append(digits);
                        }
                        guardCount = 0;
                        digits = string.Empty;
                    }
                }
            }
            else
            {
                // Digit symbols found outside a guarded region are ignored.
                position++;
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Converts a run length to a whole number of narrow units, so length 7 with unit 2.3 gives 3;
    /// Math.Round rounds halves to even. A count of 5 is stored as 4, and counts of 10 or more
    /// become a break, so each run stays one character.
    /// </summary>
    private static void AppendQuantizedWidth(StringBuilder widths, int length, float unit)
    {
        int modules = (int)Math.Round((double)length / (double)unit);
        if (modules == 5)
        {
            modules = 4;
        }
        if (modules < 10)
        {
            widths.Append(modules.ToString());
            return;
        }
        widths.Append('|');
    }

    /// <summary>
    /// A guard is accepted only when digits holds 12 characters per guard already seen: 0, 12 and
    /// 24 for the first, second and third guard. Odd-table matches carry one mark after the second
    /// guard and another mark otherwise, even-table matches always carry a third mark, and the
    /// digit is the table index.
    /// </summary>
    private static string MatchDigitPattern(string pattern, string digits, int guardCount)
    {
        string[] oddPatterns = new string[]
                         {
                             StringTable.Get(284420468), StringTable.Get(284420353),
                             StringTable.Get(284420362), StringTable.Get(284420375),
                             StringTable.Get(284420384), StringTable.Get(284420397),
                             StringTable.Get(284420406), StringTable.Get(284420547),
                             StringTable.Get(284420556), StringTable.Get(284420569)
                         };
        string[] evenPatterns = new string[]
                          {
                              StringTable.Get(284420578), StringTable.Get(284420591),
                              StringTable.Get(284420600), StringTable.Get(284420485),
                              StringTable.Get(284420494), StringTable.Get(284420507),
                              StringTable.Get(284420516), StringTable.Get(284420529),
                              StringTable.Get(284420538), StringTable.Get(284420167)
                          };

        if (pattern != null && pattern.Length >= 3)
        {
            if (pattern.StartsWith(StringTable.Get(284420176)) && guardCount * 12 == digits.Length)
            {
                return StringTable.Get(284421445);
            }
            if (pattern.StartsWith(StringTable.Get(284420186)) && guardCount == 3 && digits.Length == 0)
            {
                return StringTable.Get(284421877);
            }
            for (int i = 0; i < 10; i++)
            {
                if (pattern.StartsWith(oddPatterns[i]))
                {
                    return (guardCount == 2 ? StringTable.Get(284421869) : StringTable.Get(284421693)) + i.ToString();
                }
                if (pattern.StartsWith(evenPatterns[i]))
                {
                    return StringTable.Get(284421653) + i.ToString();
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Reads the first 24 characters as 12 pairs, taking the first of each pair as a parity mark
    /// and the second as a value. The index of the first parity string that prefixes the marks
    /// becomes the leading digit, and digits becomes the 12 values plus any remainder. Shorter
    /// input or no match returns null and leaves digits unchanged.
    /// </summary>
    private static string DecodeParityPrefix(ref string digits)
    {
        string[] parities = new string[]
                         {
                             StringTable.Get(284420196), StringTable.Get(284420211),
                             StringTable.Get(284420222), StringTable.Get(284420109),
                             StringTable.Get(284420120), StringTable.Get(284420135),
                             StringTable.Get(284420146), StringTable.Get(284420289),
                             StringTable.Get(284420300), StringTable.Get(284420315)
                         };
        string parity = string.Empty;
        string values = string.Empty;
        if (digits != null && digits.Length >= 24)
        {
            for (int i = 0; i < 12; i++)
            {
                parity += digits[2 * i].ToString();
                values += digits[2 * i + 1].ToString();
            }
            for (int prefix = 0; prefix < 10; prefix++)
            {
                if (parity.StartsWith(parities[prefix]))
                {
                    digits = values + digits.Substring(24);
                    return prefix.ToString();
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Walks 6-character windows through DecodeSymbol, which keeps value, checksum, code set and
    /// count across calls. A return of -2 skips 7 characters, -1 slides by one, 106 skips 7 and
    /// outputs any collected value, and anything else skips 6. The code set starts at 'B'.
    /// </summary>
    private static string DecodeCompactCodes(StringBuilder widths)
    {
        StringBuilder result = new StringBuilder(32);
        string value = string.Empty;
        uint checksum = 0u;
        int count = 0;
        int position = 0;
        char codeSet = 'B';
        while (position <= widths.Length - 6)
        {
            int symbol = BitmapSplitter.DecodeSymbol(widths.ToString(position, 6), ref value, ref checksum, ref codeSet, ref count);
            if (symbol == -2)
            {
                position += 7;
            }
            else if (symbol == -1)
            {
                position++;
            }
            else if (symbol == 106)
            {
                position += 7;
                if (value.Length > 0)
                {
                    if (result.Length > 0)
                    {
                        result.Append('|');
                    }
                    result.Append(value);
                }
            }
            else
            {
                position += 6;
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Per-scan state built by ExtractScanProfile and read or updated by the decoders; the A fields
    /// hold the narrow widths and the B fields the wide widths of light and dark runs.
    /// </summary>
    private sealed class ScanProfile
    {
        /// <summary>
        /// Averaged brightness per position, with one padding sample at each end.
        /// </summary>
        public byte[] Samples;
        public byte MinSample;

        public byte MaxSample;

        public byte Threshold;
        public float LightRunWidthA;
        public float DarkRunWidthA;
        public float LightRunWidthB;
        public float DarkRunWidthB;
        /// <summary>
        /// Null when the bar ratios are not usable or no segment was found.
        /// </summary>
        public BitmapSplitter.ScanSegment[] Segments;
    }

    /// <summary>
    /// Half-open range [Start, End) of indices into Samples.
    /// </summary>
    private struct ScanSegment
    {
        public int Start;
        public int End;
    }
}
