/// <summary>
/// The barcode decoders that BitmapSplitter.DecodeSegment runs.
/// </summary>
[System.Flags]
public enum DecodeOptions
{
    Standard = 1,
    Code128 = 2,
    Code39 = 4,
    All = Standard | Code128 | Code39
}

/// <summary>
/// The direction in which BitmapSplitter reads the bitmap's strips.
/// </summary>
public enum ScanDirection
{
    Portrait,
    Landscape
}
