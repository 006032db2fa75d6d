using System;
using System.Drawing;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace PDFtoPocketMod
{
    /// <summary>
    /// Summary description for PocketModRenderer.
    /// </summary>
    public class PocketModRenderer
    {
        private XPdfForm form;               //Holds with PDF document page 
        private PdfPage page;
        private PdfDocument outputDocument;
        private const int COLUMNS = 4;

        public PocketModRenderer()
        {
        }

        public void createOutputPDF()
        {
            outputDocument = new PdfDocument();
            outputDocument.PageLayout = PdfPageLayout.SinglePage;

            // Set meta-information in the output document.
            outputDocument.Info.Title = "PocketMod.com";
            outputDocument.Info.Author = "Jordan Reyes";
            outputDocument.Info.Subject = "pocketmod.com";
            outputDocument.Info.Keywords = "pocketmod.com";

        }

        public void loadPDF(string file)
        {
            // Opens the source once. Every slot reuses this form, switching only its PageNumber.
            form = XPdfForm.FromFile(file);
        }

        public void saveOutputPDF(string filename)
        {
            try
            {
                outputDocument.Save(filename);
                Process.Start(filename);
            }
            catch (Exception)
            {
                MessageBox.Show("There was a problem saving. Have you loaded a file yet?", "Could not save.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Builds Pages using traditional PocketMod Layout
        public void buildPagesTraditional(PageSize size)
        {
            // Each output sheet takes eight source pages. On a short last run the missing slots
            // stay blank, so the booklet is still laid out in the same places.
            for (int count = 0; count < form.PageCount; count += 8)
            {
                page = outputDocument.AddPage();
                page.Size = size;
                // Width and Height are read after this line, so they are landscape values. For
                // Letter that gives 792 x 612 points, a column of 198 and a row of 306.
                page.Orientation = PageOrientation.Landscape;
                XGraphics gfx = XGraphics.FromPdfPage(page);

                double column = (double)page.Width / COLUMNS;
                double row = (double)page.Height / 2;

                if (count + 1 <= form.PageCount)
                {
                    // PageNumber is 1-based and picks which source page the shared form draws
                    // next.
                    form.PageNumber = count + 1;
                    // A negative width and height drawn from the far corner turns the page 180
                    // degrees. Page 1 fills x 0..198 and y 306..612 upside down on Letter.
                    drawPDFtoPage(gfx, column, row * 2, -column, -row); //Shift the origin and flip the image (they're upside down otherwise)
                }

                if (count + 2 <= form.PageCount)
                {
                    form.PageNumber = count + 2;
                    // Pages 2 to 5 run left to right along the top half, upright.
                    drawPDFtoPage(gfx, 0, 0, column, row);             //No need for Origin Shift, define @ (0,0)
                }

                if (count + 3 <= form.PageCount)
                {
                    form.PageNumber = count + 3;
                    drawPDFtoPage(gfx, column, 0, column, row); //See above^
                }

                if (count + 4 <= form.PageCount)
                {
                    form.PageNumber = count + 4;
                    drawPDFtoPage(gfx, column * 2, 0, column, row);
                }

                if (count + 5 <= form.PageCount)
                {
                    form.PageNumber = count + 5;
                    drawPDFtoPage(gfx, column * 3, 0, column, row);
                }

                if (count + 6 <= form.PageCount)
                {
                    form.PageNumber = count + 6;
                    // Pages 6 to 8 run right to left along the bottom half, upside down. So after
                    // folding, pages 1 and 6 to 8 read upright like pages 2 to 5.
                    drawPDFtoPage(gfx, column * 4, row * 2, -column, -row); //Origin shift needed since output is flipped over the x axis
                }

                if (count + 7 <= form.PageCount)
                {
                    form.PageNumber = count + 7;
                    drawPDFtoPage(gfx, column * 3, row * 2, -column, -row);
                }

                if (count + 8 <= form.PageCount)
                {
                    form.PageNumber = count + 8;
                    drawPDFtoPage(gfx, column * 2, row * 2, -column, -row);
                }
                // Guides are drawn last so they sit on top of the page images.
                drawGuides(gfx);
            }
        }

        /// <summary>
        /// Draws the current form page into the given rectangle. A negative width or height mirrors
        /// it on that axis.
        /// </summary>
        public void drawPDFtoPage(XGraphics gfx, double xpos, double ypos, double width, double height)
        {
            XGraphicsState state = gfx.Save();
            // The origin moves to (xpos, ypos) and a negative size flips that axis, so the page
            // fills the rectangle from there back to xpos + width, ypos + height, mirrored.
            gfx.TranslateTransform(xpos, ypos);
            gfx.ScaleTransform(width < 0 ? -1 : 1, height < 0 ? -1 : 1);
            XRect pos = new XRect(0, 0, Math.Abs(width), Math.Abs(height));         //Setup the position of where we want to draw
            gfx.DrawImage(form, pos);
            gfx.Restore(state);
        }

        public void drawGuides(XGraphics gfx)
        {
            // This reads the page field, so it must run after buildPagesTraditional has set up the
            // current sheet.
            double column = (double)page.Width / COLUMNS;            //Defines a unit of measurement
            double row = (double)page.Height / 2;

            //Page Contours
            XPen contourPen = new XPen(XColors.Gray, 1);
            contourPen.DashStyle = XDashStyle.Solid;

            gfx.DrawLine(contourPen, column, 0, column, page.Height);
            gfx.DrawLine(contourPen, column * 2, 0, column * 2, page.Height);
            gfx.DrawLine(contourPen, column * 3, 0, column * 3, page.Height);

            // Solid middle lines span only the outer two columns. The centre span is left for the
            // dashed line below.
            gfx.DrawLine(contourPen, 0, row, column, row);
            gfx.DrawLine(contourPen, column * 3, row, page.Width, row);

            // This outline marks the sheet edge.
            gfx.DrawRectangle(contourPen, 0, 0, page.Width, page.Height); //Shows the outline of the containing border for the next sheet of paper

            //Fold Lines
            contourPen.DashStyle = XDashStyle.Dash;
            // Dashed line across the two middle columns on the horizontal centre line.
            gfx.DrawLine(contourPen, column * 1, row, column * 3, row);
        }
    }
}
