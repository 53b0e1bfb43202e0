internal sealed partial class PrinterService
{
    private sealed partial class PrintJobState
    {
        /// <summary>
        /// Draws the image file over the whole page; it is the only page.
        /// </summary>
        public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(FilePath))
            {
                e.Graphics.DrawImage(image, e.PageBounds);
            }
            e.HasMorePages = false;
        }
    }
}
