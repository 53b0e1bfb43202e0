using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace AssinaturaDocumentos
{
    /// <summary>
    /// Signs PDF files with a certificate and reads the places to sign that their annotations mark.
    /// </summary>
    public class DocumentManager
    {
        /// <summary>
        /// The places to sign that GetSignAnnotations read last.
        /// </summary>
        private static List<Annotation> lastAnnotations = new List<Annotation>();

        /// <summary>
        /// Signs the source file, with no visible mark, into the destination file.
        /// </summary>
        public bool signPDFDocument(string sourcePath, string destinationPath, X509Certificate2 certificate, string reason)
        {
            return Sign(sourcePath, destinationPath, certificate, 1, new XRect(), null, reason, null);
        }

        /// <summary>
        /// Signs with a visible mark at x, y (the lower-left corner, in points) on the page (the
        /// first is 1), showing the stamp image at imageCrop where there is one.
        /// </summary>
        public bool SignPDFDocumentVisible(string filePath, string fileOutPath, X509Certificate2 certificate, int page, float x, float y, float width, float height, int vMode, string imageCrop, string imgPrint)
        {
            return Sign(filePath, fileOutPath, certificate, page, new XRect(x, y, width, height), imageCrop, null, null);
        }

        /// <summary>
        /// As SignPDFDocumentVisible, and records the reason and the location in the signature.
        /// </summary>
        public bool SignPDFDocumentDispatch(string filePath, string fileOutPath, X509Certificate2 certificate, int page, float x, float y, float width, float height, int vMode, string imageCrop, string imgPrint, string reason, string location)
        {
            return Sign(filePath, fileOutPath, certificate, page, new XRect(x, y, width, height), imageCrop, reason, location);
        }

        private static bool Sign(string sourcePath, string destinationPath, X509Certificate2 certificate, int page, XRect rectangle, string stampImagePath, string reason, string location)
        {
            try
            {
                using (PdfDocument document = PdfReader.Open(sourcePath, PdfDocumentOpenMode.Modify))
                {
                    DigitalSignatureOptions options = new DigitalSignatureOptions
                    {
                        PageIndex = page - 1,
                        Rectangle = rectangle,
                        Reason = reason,
                        Location = location,
                        AppearanceHandler = new StampAppearance(stampImagePath)
                    };
                    DigitalSignatureHandler.ForDocument(document, new PdfSharpDefaultSigner(certificate, PdfMessageDigestType.SHA256), options);
                    document.Save(destinationPath);
                }
                return true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e);
                return false;
            }
        }

        /// <summary>
        /// The annotations of the PDF file that mark places to sign: those that name a subject.
        /// </summary>
        public List<Annotation> GetSignAnnotations(string path)
        {
            List<Annotation> annotations = new List<Annotation>();
            using (PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                for (int i = 0; i < document.Pages.Count; i++)
                {
                    foreach (PdfAnnotation annotation in document.Pages[i].Annotations)
                    {
                        string subject = annotation.Elements.GetString("/Subj");
                        if (subject.Length > 0)
                        {
                            PdfRectangle rect = annotation.Rectangle;
                            annotations.Add(new Annotation { page_num = i + 1, x = (float)rect.X1, y = (float)rect.Y1, w = (float)rect.Width, h = (float)rect.Height, subj = subject });
                        }
                    }
                }
            }
            lastAnnotations = annotations;
            return annotations;
        }

        /// <summary>
        /// The place to sign with this subject among those that GetSignAnnotations read last; null
        /// when there is none.
        /// </summary>
        public Annotation GetSignAnnotation(string subject)
        {
            return lastAnnotations.Find(annotation => annotation.subj == subject);
        }

        /// <summary>
        /// Draws the visible signature: the stamp image, where there is one, in a frame.
        /// </summary>
        private sealed class StampAppearance : IAnnotationAppearanceHandler
        {
            private readonly string imagePath;

            public StampAppearance(string imagePath)
            {
                this.imagePath = imagePath;
            }

            /// <summary>
            /// Draws into the signature's own form, whose origin is the rectangle's corner.
            /// </summary>
            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                XRect area = new XRect(0, 0, rect.Width, rect.Height);
                if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
                {
                    using (XImage image = XImage.FromFile(imagePath))
                    {
                        gfx.DrawImage(image, area);
                    }
                }
                gfx.DrawRectangle(XPens.Black, area);
            }
        }
    }
}
