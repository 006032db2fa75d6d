/*
 * Checks the renderer's traditional layout end to end: a ten-page PDF is loaded, an output
 * document is created, and that private output is read back by reflection to count and measure its
 * sheets.
 */
using System.Reflection;
using PdfSharp;
using PdfSharp.Pdf;
using PDFtoPocketMod;
using Xunit;

namespace PDFtoPocketMod.Tests
{
    public class PocketModRendererTests
    {
        [Fact]
        public void BuildLaysEachRunOfEightPagesOnOneLandscapeSheet()
        {
            string source = System.IO.Path.GetTempFileName();
            PdfDocument input = new PdfDocument();
            for (int i = 0; i < 10; i++)
                input.AddPage();
            input.Save(source);

            PocketModRenderer renderer = new PocketModRenderer();
            renderer.loadPDF(source);
            renderer.createOutputPDF();
            // The calls run in order: load the source, create the output, then lay the pages onto
            // A4.
            renderer.buildPagesTraditional(PageSize.A4);

            PdfDocument output = (PdfDocument)typeof(PocketModRenderer)
                .GetField("outputDocument", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
            // Ten pages make one full sheet of eight plus a second sheet for the remaining two.
            Assert.Equal(2, output.PageCount);
            foreach (PdfPage sheet in output.Pages)
            {
                // A4 is about 595 by 842 points, so a width of 842 means landscape.
                Assert.Equal(842, sheet.Width.Point, 0);
                Assert.Equal(595, sheet.Height.Point, 0);
            }
            System.IO.File.Delete(source);
        }
    }
}
