/*
 * Loads a GB2312-encoded text file and prints it as a single page on narrow custom-sized paper,
 * then ends the process. The constructor does all the work: it reads the text, sets up the print
 * document, and sends it to the printer. The print handler draws the stored text during printing.
 * The form itself is never displayed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace taldafen
{
  [System.Runtime.InteropServices.ComVisible(true)]
    public class Form1 : Form
    {

        private  Bitmap bit;
        private static Font printFont;
        private IContainer components;


        private byte[] byData = new byte[100];//存放图片字节流
        private char[] charData = new char[1000];//存放图片文字流
        private string printStr = "";


        public Form1(string[] args)
        {
            // The path is relative to the working directory, and the file is read outside the try
            // block, so a missing file is not reported by the print error message.
            printStr = File.ReadAllText("./Resource/print.txt", Encoding.GetEncoding("gb2312"));
            PrintPreviewDialog pp = new PrintPreviewDialog();
            PrintDocument pd = new PrintDocument();
            Margins margins = new Margins(10, 10, 10, 10); //left, right ,top
            pd.DefaultPageSettings.Margins = margins;

            // PaperSize takes hundredths of an inch. getYc(58f) gives 58 / 25.4 * 100 = 228.3,
            // which truncates to 228 wide, and the height is 600, or six inches.
            PaperSize pz = new PaperSize("First custom size", getYc(58f), 600);

            pd.DefaultPageSettings.PaperSize = pz;//初始化PaperSize    
           
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);//设置要发送到打印机的内容和格式
            pp.Document = pd;

            try
            {
                pd.Print();//打印
            }
            catch (Exception e)
            {
                MessageBox.Show("打印出错");
            }
            // Ends the process whether printing succeeded or failed.
            Environment.Exit(0);

        }
        //读取图片
        private static Bitmap ReadImageFile(string path)
        {
            // Reads the whole file into a byte array and decodes the image from memory, then
            // copies it into a new Bitmap.
            FileStream rfs = File.OpenRead(path);
            int filelength = (int)rfs.Length;
            Byte[] image = new Byte[filelength];
            rfs.Read(image, 0, filelength);
            System.Drawing.Image result = System.Drawing.Image.FromStream(new MemoryStream(image));
            rfs.Close();

            return new Bitmap(result);
        }
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            printFont = new Font("宋体", 10);

            // The text is drawn from the top-left without a layout rectangle, so it breaks only at
            // its own newlines. Because HasMorePages is false, anything below the page is not
            // printed.
            e.Graphics.DrawString(printStr, printFont, Brushes.Black, 0f,0f, new StringFormat());
            e.HasMorePages = false;
        }
        private int getYc(double mm)
        {
            return (int)(mm / 25.4 * 100);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(234, 243);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }

    }
}
