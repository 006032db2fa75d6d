/*
 * Lets the user pick a source PDF, a paper size and a save path, then turns the PDF into a
 * PocketMod sheet. Confirming the save dialog creates a renderer and calls it in a fixed order:
 * loadPDF, createOutputPDF, buildPagesTraditional, then saveOutputPDF. The open dialog's FileName
 * is the only link between choosing the source and saving, and failures surface as message boxes
 * rather than exceptions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Diagnostics;

namespace PDFtoPocketModApp
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.GroupBox options;
		private System.Windows.Forms.Label topText;
		private System.Windows.Forms.Button btnOpen;
		/// <summary>
		/// Set when a file is confirmed but only used for the path label; saving reads
		/// openFileDialog1.FileName instead.
		/// </summary>
		private string sourceFileName;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label pathLbl;
		private System.Windows.Forms.Button saveBtn;
		private System.Windows.Forms.ComboBox printFormatCb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private LinkLabel donateLink;
		private System.Windows.Forms.LinkLabel foldLink;
        private LinkLabel webLink;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();

            //Build Combo Box
            // The list holds every PageSize value, so any paper size PdfSharp knows can be picked.
            printFormatCb.DataSource = Enum.GetValues(typeof(PdfSharp.PageSize));
            // Letter is the default pick, and it must be a PageSize value so the cast in the save
            // handler succeeds.
            printFormatCb.SelectedItem = PageSize.Letter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnOpen = new System.Windows.Forms.Button();
            this.options = new System.Windows.Forms.GroupBox();
            this.donateLink = new LinkLabel();
            this.printFormatCb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.foldLink = new System.Windows.Forms.LinkLabel();
            this.topText = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.saveBtn = new System.Windows.Forms.Button();
            this.pathLbl = new System.Windows.Forms.Label();
            this.webLink = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.options.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(480, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "PDF files|*.pdf";
            this.openFileDialog1.Title = "Select a PDF file.";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.Color.Beige;
            this.btnOpen.Location = new System.Drawing.Point(8, 200);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(240, 32);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = "&Open PDF";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // options
            // 
            this.options.Controls.Add(this.donateLink);
            this.options.Controls.Add(this.printFormatCb);
            this.options.Controls.Add(this.label1);
            this.options.Controls.Add(this.foldLink);
            this.options.Location = new System.Drawing.Point(8, 104);
            this.options.Name = "options";
            this.options.Size = new System.Drawing.Size(480, 72);
            this.options.TabIndex = 4;
            this.options.TabStop = false;
            this.options.Text = "Options";
            // 
            // donateLink
            // 
            this.donateLink.Location = new System.Drawing.Point(368, 40);
            this.donateLink.Name = "donateLink";
            this.donateLink.Size = new System.Drawing.Size(104, 16);
            this.donateLink.TabIndex = 3;
            this.donateLink.TabStop = true;
            this.donateLink.Text = "Make a donation.";
            this.donateLink.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.donateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.donateLink_LinkClicked);
            // 
            // printFormatCb
            // 
            this.printFormatCb.Location = new System.Drawing.Point(8, 40);
            this.printFormatCb.Name = "printFormatCb";
            this.printFormatCb.Size = new System.Drawing.Size(136, 21);
            this.printFormatCb.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Output &Page Size";
            // 
            // foldLink
            // 
            this.foldLink.Location = new System.Drawing.Point(312, 16);
            this.foldLink.Name = "foldLink";
            this.foldLink.Size = new System.Drawing.Size(160, 16);
            this.foldLink.TabIndex = 2;
            this.foldLink.TabStop = true;
            this.foldLink.Text = "Learn to fold the PocketMod.";
            this.foldLink.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.foldLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.foldLink_LinkClicked);
            // 
            // topText
            // 
            this.topText.Location = new System.Drawing.Point(8, 56);
            this.topText.Name = "topText";
            this.topText.Size = new System.Drawing.Size(488, 40);
            this.topText.TabIndex = 2;
            this.topText.Text = "This PDF to PocketMod converter will take any PDF file and transform it into a Pock" +
                "etMod. \nJust open a PDF, select \"Save as PocketMod\", Give it a name and save! " +
                "If you make a good one, please upload it to pocketmod.com. so it can be shared!";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.CreatePrompt = true;
            this.saveFileDialog1.DefaultExt = "pdf";
            this.saveFileDialog1.Filter = "PDF files|*.pdf";
            this.saveFileDialog1.Title = "Save PocketMod PDF";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // saveBtn
            // 
            this.saveBtn.BackColor = System.Drawing.Color.Beige;
            this.saveBtn.Location = new System.Drawing.Point(256, 200);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(232, 32);
            this.saveBtn.TabIndex = 1;
            this.saveBtn.Text = "&Save as PocketMod";
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // pathLbl
            // 
            this.pathLbl.Location = new System.Drawing.Point(8, 176);
            this.pathLbl.Name = "pathLbl";
            this.pathLbl.Size = new System.Drawing.Size(480, 24);
            this.pathLbl.TabIndex = 5;
            this.pathLbl.Text = "path:";
            this.pathLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // webLink
            // 
            this.webLink.Location = new System.Drawing.Point(128, 80);
            this.webLink.Name = "webLink";
            this.webLink.Size = new System.Drawing.Size(112, 23);
            this.webLink.TabIndex = 3;
            this.webLink.TabStop = true;
            this.webLink.Text = "www.pocketmod.com";
            this.webLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webLink_LinkClicked);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "0.1";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(312, 240);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "© 2005-2006 PocketMod.com";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(496, 253);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.webLink);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.topText);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.options);
            this.Controls.Add(this.pathLbl);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "PDF to PocketMod";
            this.options.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			// The result is ignored because the FileOk handler does the work, and it runs only
			// when the user confirms a file.
			openFileDialog1.ShowDialog();
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			sourceFileName = openFileDialog1.FileName;
			pathLbl.Text = "path:" + sourceFileName;
		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Try to save the file or let the user know it failed.
			try
			{
                // A fresh renderer per save means no pages from an earlier conversion end up in
                // the new output.
                PDFtoPocketMod.PocketModRenderer pmRenderer = new PDFtoPocketMod.PocketModRenderer();

                // The order matters: buildPagesTraditional draws from the loaded form and adds
                // pages to the document created here.
                pmRenderer.loadPDF(openFileDialog1.FileName);           //Load the PDF into XImage
                pmRenderer.createOutputPDF();                           //Setup new PDF document
                // The list holds the PageSize values themselves, so the chosen item is the size.
                pmRenderer.buildPagesTraditional((PageSize)(printFormatCb.SelectedItem));   //Build pages and shift XImage
                // saveOutputPDF catches its own errors and shows its own message, so save failures
                // never reach the catch below.
                pmRenderer.saveOutputPDF(saveFileDialog1.FileName);     //Save output PDF to users logation
			}
			catch(Exception)
			{
				// This catches failures from loading, the page-size cast and page building.
				MessageBox.Show("There was a problem saving. Have you loaded a file first?", "Could not save.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void saveBtn_Click(object sender, System.EventArgs e)
		{
			// Conversion starts only from the save dialog's FileOk handler, so cancelling the
			// dialog does nothing.
			saveFileDialog1.ShowDialog();
		}

        private void webLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            //Open user to PocketMod Web site
            Process browse = new Process();
            browse.StartInfo.FileName = "http://www.pocketmod.com";
            // The web address is handed to the system as the file to open; Close frees this
            // Process object without ending what it started.
            browse.Start();
            browse.Close();
        }

        private void foldLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process browse = new Process();
            // Same launch pattern as webLink_LinkClicked, with a different address.
            browse.StartInfo.FileName = "http://www.pocketmod.com/howto/";
            browse.Start();
            browse.Close();
        }

        private void donateLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process browse = new Process();
            // Same launch pattern again.
            browse.StartInfo.FileName = "http://www.pocketmod.com/donate/";
            browse.Start();
            browse.Close();
        }
    }
}
