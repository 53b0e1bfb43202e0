using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
internal sealed class ImageResources
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal ImageResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (resourceManager == null)
		{
			resourceManager = new ResourceManager(StringTable.Get(284414404), typeof(ImageResources).Assembly);
		}
		return resourceManager;
	}

	internal static CultureInfo GetCulture()
	{
		return resourceCulture;
	}

	internal static void SetCulture(CultureInfo culture)
	{
		resourceCulture = culture;
	}

	internal static Bitmap GetDispatchBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414417), resourceCulture);
	}

	internal static Icon GetIconResource()
	{
		return (Icon)GetResourceManager().GetObject(StringTable.Get(284414439), resourceCulture);
	}

	internal static Bitmap GetUnavailableBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414458), resourceCulture);
	}

	internal static Bitmap GetAvailableBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414351), resourceCulture);
	}

	internal static Bitmap GetBitmapResource4()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414366), resourceCulture);
	}

	internal static Bitmap GetBitmapResource5()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414381), resourceCulture);
	}

	internal static Bitmap GetHideBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414399), resourceCulture);
	}

	internal static Bitmap GetBitmapResource7()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414026), resourceCulture);
	}

	internal static Bitmap GetBitmapResource8()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414043), resourceCulture);
	}

	internal static Bitmap GetExitBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414054), resourceCulture);
	}

	internal static Bitmap GetBitmapResource10()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414069), resourceCulture);
	}

	internal static Bitmap GetBitmapResource11()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284413976), resourceCulture);
	}

	internal static Bitmap GetBitmapResource12()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284413996), resourceCulture);
	}

	internal static Bitmap GetSaveBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414010), resourceCulture);
	}

	internal static Bitmap GetScannerBitmap()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414151), resourceCulture);
	}

	internal static Bitmap GetBitmapResource15()
	{
		return (Bitmap)GetResourceManager().GetObject(StringTable.Get(284414165), resourceCulture);
	}
}
