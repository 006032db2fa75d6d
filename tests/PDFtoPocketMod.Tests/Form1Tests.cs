using System;
using System.Linq;
using System.Windows.Forms;
using PdfSharp;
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
                ComboBox sizes = (ComboBox)form.Controls.Find("printFormatCb", true).Single();

                Assert.Equal(Enum.GetValues(typeof(PageSize)).Cast<object>(), sizes.Items.Cast<object>());
                Assert.Equal(PageSize.Letter, sizes.SelectedItem);
            }
        }
    }
}
