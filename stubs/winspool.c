/* Stand-in for the Windows print spooler (winspool.drv), which Mono lacks. It holds the calls that
 * RawPrinter, PrinterApi and PrinterService make, with the signatures their DllImports declare, and
 * hands the work to CUPS: the default printer is CUPS's default destination, and each document
 * (StartDocPrinter to EndDocPrinter) is one raw job on the printer that OpenPrinter named.
 * Mono finds it in the program's folder as libwinspool.drv.so and libwinspool.Drv.so.
 * Build: gcc -shared -fPIC -o libwinspool.drv.so winspool.c -lcups */
#include <cups/cups.h>
#include <iconv.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    char name[256];
    int job;
} printer_t;

/* A UTF-16 string of the caller's as UTF-8; empty for none. */
static void to_utf8(const uint16_t *text, char *out, size_t size)
{
    size_t length = 0;
    out[0] = 0;
    if (!text)
        return;
    while (text[length])
        length++;
    iconv_t converter = iconv_open("UTF-8", "UTF-16LE");
    char *in = (char *)text, *end = out;
    size_t in_left = length * 2, out_left = size - 1;
    iconv(converter, &in, &in_left, &end, &out_left);
    iconv_close(converter);
    *end = 0;
}

int GetDefaultPrinter(char *buffer, int *length)
{
    cups_dest_t *dest = cupsGetNamedDest(CUPS_HTTP_DEFAULT, NULL, NULL);
    if (!dest)
        return 0;
    int needed = (int)strlen(dest->name) + 1;
    int fits = buffer && *length >= needed;
    if (fits)
        memcpy(buffer, dest->name, needed);
    *length = needed;
    cupsFreeDests(1, dest);
    return fits;
}

int64_t OpenPrinter(const uint16_t *printer_name, printer_t **handle, int defaults)
{
    char name[256];
    to_utf8(printer_name, name, sizeof name);
    cups_dest_t *dest = cupsGetNamedDest(CUPS_HTTP_DEFAULT, name, NULL);
    if (!dest)
        return 0;
    cupsFreeDests(1, dest);
    *handle = calloc(1, sizeof(printer_t));
    strcpy((*handle)->name, name);
    return 1;
}

/* Level 1 document information: the document's name, output file and data type. */
int64_t StartDocPrinter(printer_t *printer, int level, const uint16_t **doc_info)
{
    char title[256];
    if (!printer)
        return 0;
    to_utf8(doc_info[0], title, sizeof title);
    printer->job = cupsCreateJob(CUPS_HTTP_DEFAULT, printer->name, title, 0, NULL);
    if (printer->job && cupsStartDocument(CUPS_HTTP_DEFAULT, printer->name, printer->job, title,
                                          CUPS_FORMAT_RAW, 1) != HTTP_STATUS_CONTINUE)
        printer->job = 0;
    return printer->job;
}

int64_t StartPagePrinter(printer_t *printer)
{
    return printer && printer->job;
}

int64_t WritePrinter(printer_t *printer, const char *bytes, int count, int *written)
{
    *written = 0;
    if (!printer || !printer->job
        || cupsWriteRequestData(CUPS_HTTP_DEFAULT, bytes, count) != HTTP_STATUS_CONTINUE)
        return 0;
    *written = count;
    return 1;
}

int64_t EndPagePrinter(printer_t *printer)
{
    return printer && printer->job;
}

int64_t EndDocPrinter(printer_t *printer)
{
    if (!printer || !printer->job)
        return 0;
    printer->job = 0;
    return cupsFinishDocument(CUPS_HTTP_DEFAULT, printer->name) <= IPP_STATUS_OK_CONFLICTING;
}

int64_t ClosePrinter(printer_t *printer)
{
    if (!printer)
        return 0;
    free(printer);
    return 1;
}
