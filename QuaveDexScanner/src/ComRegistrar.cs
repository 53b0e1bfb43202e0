using System;
using System.IO;
using System.Runtime.InteropServices;
using AssinaturaDocumentos;

internal sealed class ComRegistrar : FileTaskBase
{
	public ComRegistrar()
	{
	}

	public override RegistrationResult ProcessFiles(string inputPath, string outputPath)
	{
		// Any failure from preparing the output returns before the COM component is created.
		RegistrationResult result = PrepareOutputFile(inputPath, outputPath);
		if (!result.Succeeded())
		{
			return result;
		}
		try
		{
			// Created late-bound from a CLSID, so the signing component must be registered on the
			// machine.
			PDFt pDFt = (PDFt)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.Get(284411789))));
			ITextSignature signature = pDFt.Documents.Open(inputPath, TriState.False, TriState.False, TriState.True);
			signature.Sign(outputPath, PdfSecurityPolicy.EncryptAES128_AllExceptMetadata, PdfSignatureType.AdobeSeal_A_4, TriState.False, UserProtectionPermission.Modification_AllowInsertOrRotateOrDeleteOrCreateOrFillInForm, UserPrintingPermission.HighLevel, TriState.False, null, SignatureLocation.UseProperties, string.Empty, false, true, true, true, false, Type.Missing);
			// Close and Quit run only on success; an exception skips them.
			signature.Close();
			pDFt.Quit();
			result.SetFileName(Path.GetFileName(inputPath));
			result.SetFilePath(outputPath);
		}
		catch (Exception ex)
		{
			result.SetSucceeded(false);
			// Failure keeps the exception text after a fixed prefix.
			result.SetErrorMessage(StringTable.Get(284411830) + ex.Message);
		}
		return result;
	}
}
