/*
 * Drives the Windows Forms front end directly: one test checks the page-size choices shown at
 * start, and the other fills the form's private dialogs by reflection, calls its save handler and
 * measures the first page of the PDF it writes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PDFtoPocketModApp;
using Xunit;

namespace PDFtoPocketMod.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartShowsEveryPageSizeWithLetterChosen()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                // The combo box is looked up by name through all nested controls, and Single fails
                // the test if there are none or more than one.
                ComboBox sizes = (ComboBox)form.Controls.Find("printFormatCb", true).Single();

                // The items must equal every PageSize value in enum order, not just contain them.
                Assert.Equal(Enum.GetValues(typeof(PageSize)).Cast<object>(), sizes.Items.Cast<object>());
                Assert.Equal(PageSize.Letter, sizes.SelectedItem);
            }
        }

        [Fact]
        public void SaveWritesTheBookletOnTheChosenPaper()
        {
            string source = Path.GetTempFileName();
            string target = Path.GetTempFileName();
            PdfDocument input = new PdfDocument();
            input.AddPage();
            input.Save(source);

            using (Form1 form = new Form1())
            using (Timer dismiss = new Timer { Interval = 100 })
            {
                form.Show();
                ((ComboBox)form.Controls.Find("printFormatCb", true).Single()).SelectedItem = PageSize.Legal;
                ((OpenFileDialog)Field(form, "openFileDialog1")).FileName = source;
                ((SaveFileDialog)Field(form, "saveFileDialog1")).FileName = target;
                // The host cannot open the saved booklet, so its error box is closed here.
                dismiss.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                // A Forms timer ticks only while messages are pumped, so it fires during the modal
                // box opened inside the handler and closes every form except the one under test.
                dismiss.Start();
                // The handler is private, so it is reached by reflection with a null sender and a
                // fresh, uncancelled CancelEventArgs.
                typeof(Form1).GetMethod("saveFileDialog1_FileOk", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, new CancelEventArgs() });
            }

            PdfPage sheet = PdfReader.Open(target, PdfDocumentOpenMode.Import).Pages[0];
            // Legal paper is 612 by 1008 points, so the swapped width and height show a landscape
            // sheet, compared to whole points.
            Assert.Equal(1008, sheet.Width.Point, 0);
            Assert.Equal(612, sheet.Height.Point, 0);
            File.Delete(source);
            File.Delete(target);
        }

        /// <summary>
        /// Reads a private instance field of the form by name, such as one of its file dialogs.
        /// </summary>
        static object Field(Form1 form, string name)
        {
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
