/*
 * Parses one semicolon-delimited command string and runs it through a service: signing, scan
 * upload, printing or device handling. The first field picks the branch and the later fields are
 * passed on by position. Each call builds new service instances, adds to the shared Logger
 * counters for some command groups, and logs both the raw request and the result. Command names
 * and messages are looked up in StringTable by numeric id. The string from the matching branch is
 * returned, or an empty string when no command name matches.
 */
using System;
using System.Linq;
using System.Drawing.Printing;
using System.Management;

/// <summary>
/// The class has no fields, so all routing state is local to RouteCommand apart from the static
/// Logger counters it increments.
/// </summary>
internal sealed class CommandRouter
{
    /// <summary>
    /// The first field is compared against each StringTable command id in turn, and the first equal
    /// one wins. For example, "X;a;b" splits to ["X","a","b"], so X is the command and a, b are
    /// fields 1 and 2. There is no escaping, so a ';' inside a value splits it into extra fields.
    /// </summary>
    public String RouteCommand(String p_sPolecenie)
    {
        // All four services are created on every call, even when the matched branch uses none of
        // them, so nothing carries over between calls through these instances.
        SigningService cSigning = new SigningService();
        ScanUploader cScanner = new ScanUploader();
        PrinterService cPrinter = new PrinterService();
        DeviceController cDevice = new DeviceController();

        // These defaults reach the recording calls whenever the dispatch fields are not parsed.
        string oper = string.Empty;
        string token = null;
        int version = 21;
        string dispatchID = string.Empty;
        string dispatchFolder = string.Empty;
        string dispatchFileName = string.Empty;

        // This is incremented before any parsing, so unknown or malformed commands are counted
        // too.
        Logger.Counters.Requests.Value += 1;
        Logger.Log(StringTable.Get(284416724) + p_sPolecenie);

        // Split keeps empty entries ("A;;B" gives three items), so field indices stay aligned even
        // when a value is blank.
        String[] aParametry = p_sPolecenie.Split(';');
        String p_sWynik = string.Empty;

        Console.WriteLine(aParametry[0]);

        string sPolecenie = aParametry[0];

        if (sPolecenie == StringTable.Get(284416748))
        {
            p_sWynik = StringTable.Get(284413629);
        }
        else if (sPolecenie == StringTable.Get(284416760))
        {
            p_sWynik = StringTable.Get(284413512) + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        else if (sPolecenie == StringTable.Get(284416646))
        {
            Logger.Counters.Signatures.Value += 1;
            Logger.LogMessage(StringTable.Get(284415217));
            // With more than 8 fields, fields 1 to 8 are forwarded. int.Parse on field 5 throws on
            // non-numeric text, and this branch has no catch, so that exception leaves
            // RouteCommand.
            if (aParametry.Count() > 8)
            {
                for (int o = 0; o < aParametry.Count(); o++)
                {
                    Console.WriteLine(o.ToString() + StringTable.Get(284415115) + aParametry[o]);
                }
                p_sWynik = cSigning.SignAndUploadPdf(aParametry[1], aParametry[2], aParametry[3], aParametry[4], int.Parse(aParametry[5]), aParametry[6], aParametry[7], aParametry[8]);
            }
            else
            {
                // With 8 or fewer fields, only fields 1 to 3 are used and the rest come from fixed
                // defaults.
                p_sWynik = cSigning.SignAndUploadPdf(aParametry[1], aParametry[2], aParametry[3], null, 21, null, null, StringTable.Get(284420437));
            }
        }
        else if (sPolecenie == StringTable.Get(284416700))
        {
            Logger.Counters.Signatures.Value += 1;
            Logger.LogMessage(StringTable.Get(284415217));

            // The field count decides how many optional values are forwarded: 4 fields give three,
            // 5 add field 4, 6 add the parsed field 5, and 9 forward all eight. Counts of 7, 8 or
            // more than 9 fall through to the same call as 4 fields.
            if (aParametry.Count() == 4)
            {
                p_sWynik = cSigning.SignPdfWithCertificate(aParametry[1], aParametry[2], aParametry[3], null, 21, null, null, StringTable.Get(284420437));
            }
            else if (aParametry.Count() == 5)
            {
                p_sWynik = cSigning.SignPdfWithCertificate(aParametry[1], aParametry[2], aParametry[3], aParametry[4], 21, null, null, StringTable.Get(284420437));
            }
            else if (aParametry.Count() == 6)
            {
                p_sWynik = cSigning.SignPdfWithCertificate(aParametry[1], aParametry[2], aParametry[3], aParametry[4], int.Parse(aParametry[5]), null, null, StringTable.Get(284420437));
            }
            else if (aParametry.Count() == 9)
            {
                p_sWynik = cSigning.SignPdfWithCertificate(aParametry[1], aParametry[2], aParametry[3], aParametry[4], int.Parse(aParametry[5]), aParametry[6], aParametry[7], aParametry[8]);
            }
            else
            {
                p_sWynik = cSigning.SignPdfWithCertificate(aParametry[1], aParametry[2], aParametry[3], null, 21, null, null, StringTable.Get(284420437));
            }
        }
        else if (sPolecenie == StringTable.Get(284415334))
        {
            // The counter rises before the operation is validated, so rejected requests are also
            // counted.
            Logger.Counters.Signatures.Value += 1;

            oper = aParametry[1];
            // Only two operation values are accepted. The second also reads token, version and
            // dispatch fields 12 to 16.
            if (oper == StringTable.Get(284415124) || oper == StringTable.Get(284412585))
            {
                // At least 17 fields guarantees indices 0 to 16 exist. With exactly 17 the loop
                // below does not run and imagePrint stays empty.
                if (aParametry.Count() >= 17)
                {
                    try
                    {
                        string imagePrint = string.Empty;
                        string separator = string.Empty;
                        // Every field from index 17 onward is rejoined with the StringTable
                        // separator, which is placed only before the second and later pieces. For
                        // example, fields p, q, r at 17 to 19 become p+sep+q+sep+r.
                        for (int k = 17; k < aParametry.Count(); k++)
                        {
                            if (k > 17)
                            {
                                separator = StringTable.Get(284425453);
                            }
                            imagePrint += separator + aParametry[k];
                        }

                        // TryParse sets its out value to 0 on failure, overwriting the initial 1,
                        // so an unparseable page or coordinate becomes 0, not 1.
                        int page = 1;
                        int.TryParse(aParametry[5], out page);
                        float x = 1;
                        float.TryParse(aParametry[6], out x);
                        float y = 1;
                        float.TryParse(aParametry[7], out y);
                        float w = 1;
                        float.TryParse(aParametry[8], out w);
                        float h = 1;
                        float.TryParse(aParametry[9], out h);
                        int vMode = 1;
                        int.TryParse(aParametry[10], out vMode);
                        string imgPrintName = aParametry[11];
                        // For the other accepted operation, token stays null, version stays 21 and
                        // the dispatch strings stay empty.
                        if (oper == StringTable.Get(284412585))
                        {
                            token = aParametry[12];
                            // An unparseable version becomes 0 here, not the default 21.
                            int.TryParse(aParametry[13], out version);
                            dispatchID = aParametry[14];
                            dispatchFolder = aParametry[15];
                            dispatchFileName = aParametry[16];
                        }

                        p_sWynik = cSigning.SignAndRecordPdf(oper, aParametry[2], aParametry[3], aParametry[4], page, x, y, w, h, vMode, imgPrintName, imagePrint, token, version, dispatchID, dispatchFolder, dispatchFileName);
                    }
                    catch (Exception e)
                    {
                        p_sWynik = StringTable.Get(284415836) + e.Message;
                    }
                }
                else
                {
                    // The error text includes the actual field count received.
                    p_sWynik = StringTable.Get(284415134) + aParametry.Count().ToString() + StringTable.Get(284415819);
                }
            }
            else
            {
                p_sWynik = StringTable.Get(284415856);
            }
        }
        else if (sPolecenie == StringTable.Get(284415249))
        {
            // This uses a separate counter from the previous signing commands.
            Logger.Counters.AlternateSignatures.Value += 1;

            oper = aParametry[1];
            if (oper == StringTable.Get(284415124) || oper == StringTable.Get(284412585))
            {
                // This follows the previous command's layout but needs 19 fields, and the fields
                // rejoined from index 19 onward become localization.
                if (aParametry.Count() >= 19)
                {
                    try
                    {
                        string localization = string.Empty;
                        string separator = string.Empty;
                        for (int k = 19; k < aParametry.Count(); k++)
                        {
                            if (k > 19)
                            {
                                separator = StringTable.Get(284425453);
                            }
                            localization += separator + aParametry[k];
                        }

                        int page = 1;
                        int.TryParse(aParametry[5], out page);
                        float x = 1;
                        float.TryParse(aParametry[6], out x);
                        float y = 1;
                        float.TryParse(aParametry[7], out y);
                        float w = 1;
                        float.TryParse(aParametry[8], out w);
                        float h = 1;
                        float.TryParse(aParametry[9], out h);
                        int vMode = 1;
                        int.TryParse(aParametry[10], out vMode);
                        // There are three image-related fields here (11 to 13) instead of one,
                        // which shifts token, version and dispatch to fields 14 to 18.
                        string imageCrop = aParametry[11];
                        string imagePrint = aParametry[12];
                        string imgPrintName = aParametry[13];

                        if (oper == StringTable.Get(284412585))
                        {
                            token = aParametry[14];
                            int.TryParse(aParametry[15], out version);
                            dispatchID = aParametry[16];
                            dispatchFolder = aParametry[17];
                            dispatchFileName = aParametry[18];
                        }

                        p_sWynik = cSigning.SignAndRecordPdfAlternate(oper, aParametry[2], aParametry[3], aParametry[4], page, x, y, w, h, vMode, imageCrop, imagePrint, imgPrintName, localization, token, version, dispatchID, dispatchFolder, dispatchFileName);
                    }
                    catch (Exception e)
                    {
                        p_sWynik = StringTable.Get(284415836) + e.Message;
                    }
                }
                else
                {
                    p_sWynik = StringTable.Get(284415134) + aParametry.Count().ToString() + StringTable.Get(284415773);
                }
            }
            else
            {
                p_sWynik = StringTable.Get(284415856);
            }
        }
        else if (sPolecenie == StringTable.Get(284417652))
        {
            Logger.Counters.Scans.Value += 1;
            // Only fields 1 to 3 come from the request, and the remaining arguments are fixed.
            p_sWynik = cScanner.SendScannedFile(aParametry[1], aParametry[2], aParametry[3], null, 9999, null, null, null);
        }
        else if (sPolecenie == StringTable.Get(284416318))
        {
            Logger.Counters.Scans.Value += 1;
            // This is like the previous scan command with one extra field, 4, forwarded.
            p_sWynik = cScanner.SendScannedFileWithPath(aParametry[1], aParametry[2], aParametry[3], aParametry[4], null, 9999, null, null, null);
        }
        else if (sPolecenie == StringTable.Get(284415437))
        {
            Logger.Counters.Prints.Value += 1;
            // Only field 1 is passed. Any later fields are ignored.
            p_sWynik = cPrinter.ProcessPrintRequest(aParametry[1]);
        }
        else if (sPolecenie == StringTable.Get(284415387))
        {
            p_sWynik = cPrinter.GetPrinterListJson();
        }
        else if (sPolecenie == StringTable.Get(284415463))
        {
            p_sWynik = cPrinter.GetDefaultPrinterName();
        }
        else if (sPolecenie == StringTable.Get(284417291))
        {
            Logger.Counters.Prints.Value += 1;
            string printerName = string.Empty;
            // The printer name is optional and is an empty string when only two fields are
            // present.
            if (aParametry.Length > 2)
            {
                printerName = aParametry[2];
            }
            p_sWynik = cPrinter.ProcessDocument(aParametry[1], printerName);
        }
        else if (sPolecenie == StringTable.Get(284415292) || sPolecenie == StringTable.Get(284415079))
        {
            // With exactly 4 fields, bool.Parse reads field 3, accepting "true" or "false" in any
            // case and throwing otherwise. Any other count passes false.
            if (aParametry.Count() == 4)
            {
                p_sWynik = cSigning.OpenPdfInReader(aParametry[1], aParametry[2], bool.Parse(aParametry[3]));
            }
            else
            {
                p_sWynik = cSigning.OpenPdfInReader(aParametry[1], aParametry[2], false);
            }
        }
        else if (sPolecenie == StringTable.Get(284414985))
        {
            // Fields 1 and 2 are forwarded with no count check.
            p_sWynik = cSigning.SignPdfViaComComponent(aParametry[1], aParametry[2]);
        }
        else if (sPolecenie == StringTable.Get(284415001))
        {
            p_sWynik = cSigning.RecordPendingSignature(aParametry[1], aParametry[2], aParametry[3], aParametry[4]);
        }
        else if (sPolecenie == StringTable.Get(284416664))
        {
            // Only field 1 is used.
            p_sWynik = cDevice.OpenDirectory(aParametry[1]);
        }
        else if (sPolecenie == StringTable.Get(284415404))
        {
            // The field count must match exactly, otherwise an error with the received count is
            // returned and the service is not called. The next three commands use the same pattern
            // with 11, 13 and 8 fields.
            if (aParametry.Count() != 11)
            {
                p_sWynik = StringTable.Get(284415790) + aParametry.Count().ToString() + StringTable.Get(284415972);
            }
            else
            {
                p_sWynik = cDevice.SaveRecord(aParametry[1], aParametry[2], aParametry[3], aParametry[4], aParametry[5], aParametry[6], aParametry[7], aParametry[8], aParametry[9], aParametry[10]);
            }
        }
        else if (sPolecenie == StringTable.Get(284415315))
        {
            if (aParametry.Count() != 11)
            {
                p_sWynik = StringTable.Get(284415790) + aParametry.Count().ToString() + StringTable.Get(284415972);
            }
            else
            {
                p_sWynik = cDevice.SaveRecordChecked(aParametry[1], aParametry[2], aParametry[3], aParametry[4], aParametry[5], aParametry[6], aParametry[7], aParametry[8], aParametry[9], aParametry[10]);
            }
        }
        else if (sPolecenie == StringTable.Get(284415023))
        {
            if (aParametry.Count() != 13)
            {
                // 13 fields map to the 12 arguments of SaveRecordFull.
                p_sWynik = StringTable.Get(284415790) + aParametry.Count().ToString() + StringTable.Get(284415982);
            }
            else
            {
                p_sWynik = cDevice.SaveRecordFull(aParametry[1], aParametry[2], aParametry[3], aParametry[4], aParametry[5], aParametry[6], aParametry[7], aParametry[8], aParametry[9], aParametry[10], aParametry[11], aParametry[12]);
            }
        }
        else if (sPolecenie == StringTable.Get(284415041))
        {
            if (aParametry.Count() != 8)
            {
                p_sWynik = StringTable.Get(284415790) + aParametry.Count().ToString() + StringTable.Get(284415992);
            }
            else
            {
                p_sWynik = cDevice.SaveRecordBasic(aParametry[1], aParametry[2], aParametry[3], aParametry[4], aParametry[5], aParametry[6], aParametry[7]);
            }
        }
        else if (sPolecenie == StringTable.Get(284415361))
        {
            // Exactly one argument, field 1, is required.
            if (aParametry.Count() != 2)
            {
                p_sWynik = StringTable.Get(284415790) + aParametry.Count().ToString() + StringTable.Get(284415875);
            }
            else
            {
                p_sWynik = cSigning.ListSignAnnotations(aParametry[1]);
            }
        }
        else if (sPolecenie == StringTable.Get(284415094))
        {
            // The whole array is passed, including the command name at index 0, so the callee sees
            // original positions.
            p_sWynik = cSigning.HandleSigningRequest(aParametry);
        }
        else if (sPolecenie == StringTable.Get(284416682))
        {
            // No request fields are read for the three certificate queries.
            p_sWynik = cSigning.GetCertificateSerialNumber();
        }
        else if (sPolecenie == StringTable.Get(284415058))
        {
            p_sWynik = cSigning.GetCertificateThumbprint();
        }
        else if (sPolecenie == StringTable.Get(284415197))
        {
            p_sWynik = cSigning.GetCertificateRawData();
        }
        else if (sPolecenie == StringTable.Get(284415172))
        {
            // Fields 1 and 2 are forwarded without a count check.
            p_sWynik = cDevice.SendToPort(aParametry[1], aParametry[2]);
        }

        // The result is logged even when empty, which happens for unrecognised commands.
        Logger.Log(StringTable.Get(284415882) + p_sWynik);

        return p_sWynik;
    }
}
