/*
 * Drives a device over a bit-banged serial link on the GPIO pins of an sdpApi1 board, from a
 * WinForms form. Main connects, wires the form's controls to handlers, makes connector A's pins
 * outputs, writes a log header and does one readback before running the form. Handlers build
 * 24-bit words by adding powers of two and pass them to SPI_Write_func. The bits above bit 7 of
 * each word match the register number that WriteToLogFile records, so 0x040900 is logged as
 * register 0x409; the low 8 bits carry the data. The burn helpers chain such writes and then call
 * Bit_burn. All routines share the static spi_data, compare and reg fields, so each call
 * overwrites what the previous one left.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using sdpApi1;

namespace SDP_Proj_1
{
    /// <summary>
    /// Holds the hardware handles, the form and the scratch values as static fields, so the event
    /// handlers and the serial routines reach them without parameters. Everything here runs on the
    /// UI thread, so one handler's full write sequence finishes before the next click is processed.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// GPIO bit mask of the data pin (bit 2). SPI_Write_func and SPI_Read_func drive this bit
        /// on output, and SPI_Read_func samples it on input; the clock is bit 1 (0x02).
        /// </summary>
        public const byte SDIO = 0x04;
        /// <summary>
        /// Filled through the out parameter of SdpManager.connect. Main uses it to create the GPIO
        /// object and disconnects it after the form closes.
        /// </summary>
        public static SdpBase mysdpbase;
        /// <summary>
        /// Created in Main before Application.Run, so it exists before any button can be clicked.
        /// Every bus transfer goes through its configOutput, configInput, dataWrite and dataRead
        /// calls.
        /// </summary>
        public static Gpio mygpio;
        /// <summary>
        /// Built at the start of Main. Handlers read its check boxes and combo box, and Read_func
        /// writes its status text boxes.
        /// </summary>
        public static Form1 mainform;

        /// <summary>
        /// Set to 24 in Main. The combo handler maps SelectedIndex 0, 1 and 2 to 8, 16 and 24.
        /// </summary>
        static public int num_bits;
        /// <summary>
        /// The word currently being built. SPI_Write_func and SPI_Read_func take a parameter with
        /// the same name, which hides this field inside them.
        /// </summary>
        static public long spi_data;
        /// <summary>
        /// Single-bit mask that walks from the most significant bit down during a transfer. Each
        /// SPI routine reloads it: 0x800000 for a write, 0x8000 and then 0x80 for a read. After a
        /// full transfer it has been shifted to 0.
        /// </summary>
        static public long compare;
        /// <summary>
        /// Built most significant bit first by SPI_Read_func. The (byte) cast in its loop keeps the
        /// value within 0 to 255.
        /// </summary>
        static public uint reg;                                //return variable for readback

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both visual-style calls must come before the first form is created, which the next
            // line does.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            mainform = new Form1();

            try
            {
                // connect fills mysdpbase through its out parameter. If it throws, the exception
                // text is shown and Main returns before the form runs or any GPIO is set up, so
                // disconnect is never reached on that path.
                SdpManager.connect(7291455511860761098, 0, false, out mysdpbase);   // First point of contact
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return;
            }

            // Only the status box depends on the connected flag. Execution continues into GPIO
            // setup and the first read either way.
            if (mysdpbase.connected==true)
            {
                mainform.textBox1.Text = "USB connected";
                mainform.textBox1.BackColor = Color.Green;
            }
            else
            {
                mainform.textBox1.Text = "USB not connected";
                mainform.textBox1.BackColor = Color.Red;
            }

            // This runs before the SelectedIndexChanged handler is attached below, so that handler
            // does not fire here. That is why num_bits is set by hand on the next line.
            mainform.comboBox1.SelectedIndex = 0;

            num_bits = 24;
            // With num_bits at 24 this gives 2^23 = 0x800000, the same starting mask
            // SPI_Write_func loads for itself.
            compare = (long)Math.Pow(2, num_bits-1);
            mainform.button1.Click += new EventHandler(button1_Click);
            mainform.button2.Click += new EventHandler(button2_Click);
            mainform.button4.Click += new EventHandler(button4_Click);
            mainform.button5.Click += new EventHandler(button5_Click);
            mainform.button15.Click += new EventHandler(button15_Click);
            mainform.button16.Click += new EventHandler(button16_Click);
            mainform.comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);


            // Takes connector A's GPIO, makes all eight pins outputs (mask 0xff) and drives them
            // all high, the state the pins hold until the first transfer.
            mysdpbase.newGpio(SdpConnector.connectorA, out mygpio);
            mygpio.configOutput(0xff);
            mygpio.dataWrite(0xff);

            // Opens in append mode with a relative path, so the header goes into the working
            // directory's log_file.txt. Each successful start adds another header under the rows
            // of earlier runs.
            using (StreamWriter sw = File.AppendText("log_file.txt"))
            {
                sw.WriteLine("register   spi_data   burn_data        fuse_offset     bit_num");
            }

            // Fills the three status boxes from the device before the form is first shown.
            Read_func();

            // Blocks until the form closes. Only then does the next line release the board.
            Application.Run(mainform);

            mysdpbase.disconnect();
        }
        static void radioButton1_Click(object sender, EventArgs e)
        {          
            

        }

        /// <summary>
        /// Example: index 0 gives (0+1)*8 = 8 bits, and index 2 gives 24.
        /// </summary>
        static void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            num_bits = ((mainform.comboBox1.SelectedIndex + 1) * 8);
            Console.Write(string.Format("compare value is {0:x}\n", compare));
        }

        /// <summary>
        /// Builds one word from the form and writes it, then reads the register back so the status
        /// boxes show the result. Example: both boxes checked and combo index 2 give 0x10 + 0x80 +
        /// 0x1000 + 2 = 0x1092. That is register header 0x10 with data 0x92, and Read_func then
        /// decodes 0x92 as enabled, DC offset correction on and filter code 2.
        /// </summary>
        static void button1_Click(object sender, EventArgs e)
        {
            spi_data = 0x000000;

            if (mainform.checkBox1.Checked == true)
                spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            if (mainform.checkBox2.Checked == true)
                spi_data += Convert.ToUInt32(Math.Pow(2, 7));

            // Bit 12 is added unconditionally. It puts 0x10 in the header, the same register that
            // Read_func's command addresses.
            spi_data += Convert.ToUInt32(Math.Pow(2, 12));

            // The combo index is added into the low data bits. With indices 0 to 2 it stays within
            // bits 0 and 1 and does not reach bit 4 or bit 7.
            spi_data += mainform.comboBox1.SelectedIndex;



            SPI_Write_func(spi_data);

            Read_func();

        }

        static void button2_Click(object sender, EventArgs e)
        {
            Read_func();
        }
        static void button4_Click(object sender, EventArgs e)
        {
            //VVA Zero

            spi_data = 0x000000;
            // First word: bits 0, 11 and 18 give 0x040801, which is data 0x01 written to register
            // 0x408. Nine writes then follow, each carrying data 0x3F (bits 0 to 5).
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            // Bits 16 and 18 set the header to 0x500. In the later words bits 8 to 11 add 0x01,
            // 0x02, 0x04 and 0x08, so the nine headers are 0x500, 0x504, 0x508, 0x501, 0x505,
            // 0x509, 0x502, 0x506 and 0x50A.
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 10));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 10));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 10));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 1));
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));
            spi_data += Convert.ToUInt32(Math.Pow(2, 5));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

        }

        static void button5_Click(object sender, EventArgs e)
        {
            //vva gain 0

            spi_data = 0x000000;
            // Same opening write as button4_Click, 0x040801. The following nine writes go to the
            // same nine registers from 0x500 to 0x50A, but with data 0x00 instead of 0x3F.
            spi_data += Convert.ToUInt32(Math.Pow(2, 0));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
           
            spi_data += Convert.ToUInt32(Math.Pow(2, 10));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 10));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;
            
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 10));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 16));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

        }

        static void button15_Click(object sender, EventArgs e)
        {
            long burn_data, fuse_offset;

            // The three burns run in order: burn_data 0x10 at fuse offsets 3 and 7 through the A/B
            // helper, then 0x80 at offset 0xF through the C helper. The two helpers differ only in
            // the bit number they hand to Bit_burn (4 or 7).
            burn_data = 0x000000;
            fuse_offset = 0x3;

            burn_data += Convert.ToUInt32(Math.Pow(2, 4));                  //Trim set A
            Trim_Stop_AandB_Burn_Func(burn_data, fuse_offset);
            

            burn_data = 0x000000;
            fuse_offset = 0x7;

            burn_data += Convert.ToUInt32(Math.Pow(2, 4));                  //Trim stop B
            Trim_Stop_AandB_Burn_Func(burn_data, fuse_offset);

            burn_data = 0x000000;
            fuse_offset = 0xF;

            burn_data += Convert.ToUInt32(Math.Pow(2, 7));                  //Trim stop C
            Trim_Stop_C_Burn_Func(burn_data, fuse_offset);

            // Bits 8, 11 and 18 give 0x040900, which writes data 0x00 to register 0x409 and so
            // drops the 0x01/0x04 bits the burn helpers had set there.
            spi_data=0x000000;
            spi_data+= Convert.ToUInt32(Math.Pow(2, 8));
            spi_data+= Convert.ToUInt32(Math.Pow(2, 11));
            spi_data+= Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            //Final Fuse Burn
            spi_data=0x000000;
            // Writes 0x040804 (data bit 2 of register 0x408). Subtracting 4 below writes 0x040800,
            // so that bit is pulsed high and then low.
            spi_data+= Convert.ToUInt32(Math.Pow(2, 2));
            spi_data+= Convert.ToUInt32(Math.Pow(2, 11));
            spi_data+= Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);


            spi_data-= Convert.ToUInt32(Math.Pow(2, 2));
            SPI_Write_func(spi_data);
        }

        static void button16_Click(object sender, EventArgs e)
        {
            // Sends 0x040800, which is data 0x00 to register 0x408, the same word button15_Click
            // ends with.
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 11));                  //Trim Set
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));                  //SPI Enable


            SPI_Write_func(spi_data);                                       //Perform Write function
        }

        /// <summary>
        /// Runs the register setup and then burns bits 0 to 5 at one fuse offset. Setup writes are
        /// logged with 0xFF in the bit_num column, unlike the per-bit rows Bit_burn logs with 0 to
        /// 7. burn_data must fit in the low 8 bits; a larger value would carry into the header and
        /// change the register. For example, 0x10 gives 0x040B10 for register 0x40B.
        /// </summary>
        static void Amp_Burn_Func(long burn_data, long fuse_offset)
        {
            //Trim Clear 
            spi_data = 0x000000;

            // Register 0x409 data 0x00, then 0x40A data 0x00, then 0x40B data burn_data, then
            // 0x409 data 0x01, then 0x409 data 0x05. The same five writes open Filter_Burn_Func
            // and both Trim_Stop helpers, so a change to this order has to be copied into all
            // four.
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            WriteToLogFile(0x409, spi_data, burn_data, fuse_offset, 0xff);
            SPI_Write_func(spi_data);


            //Trim Select Register
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            WriteToLogFile(0x40A, spi_data, burn_data, fuse_offset, 0xff);
            SPI_Write_func(spi_data);

           //VVA or PPA AB or C Selection
            spi_data = 0x000000;
            spi_data += burn_data;                                          //bit D4.1 or D7.0 for burn_data
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            WriteToLogFile(0x40B, spi_data, burn_data, fuse_offset, 0xff);
            SPI_Write_func(spi_data);

            ///Clear Trim Clear bit to enable burn setting
            spi_data = 0x000000;
            spi_data += 0x1;                                                //Trim Clear 
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            WriteToLogFile(0x409, spi_data, burn_data, fuse_offset, 0xff);
            SPI_Write_func(spi_data);

            // Adding bit 2 to the 0x040901 still held in spi_data sends 0x040905. It relies on the
            // previous word not being cleared in between.
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));                   //Trim Enable 
            WriteToLogFile(0x409, spi_data, burn_data, fuse_offset, 0xff);
            SPI_Write_func(spi_data);

            using (StreamWriter sw = File.AppendText("log_file.txt"))
            {
                sw.WriteLine("Begin Steps #5 through #11");
            }
            // The BEGIN and END marker lines bracket the Bit_burn rows, so one fuse offset's
            // per-bit steps can be told apart in the log.
            Bit_burn(burn_data, fuse_offset, 0);
            Bit_burn(burn_data, fuse_offset, 1);
            Bit_burn(burn_data, fuse_offset, 2);
            Bit_burn(burn_data, fuse_offset, 3);
            Bit_burn(burn_data, fuse_offset, 4);
            Bit_burn(burn_data, fuse_offset, 5);

            using (StreamWriter sw = File.AppendText("log_file.txt"))
            {
                sw.WriteLine("End of Steps #5 through #11");
            }
        }

        /// <summary>
        /// Burns one bit in five logged writes. First register 0x409 gets 0x05 plus fuse_offset in
        /// bits 4 to 7, and 0x40B gets burn_data. Then 0x40A gets bit_num, then bit_num with bit 3
        /// added, and finally bit_num alone again. Example with offset 3 and bit 4: 0x040935,
        /// 0x040B10, 0x040A04, 0x040A0C, 0x040A04. bit_num must be at most 7 and fuse_offset at
        /// most 0xF, or the added bits collide with bit 3 or with the header.
        /// </summary>
        static void Bit_burn(long burn_data, long fuse_offset, int bit_num)
        {

            //Set Bit

            spi_data = 0x000000;
            spi_data += 0x1;                                                //Trim Clear 
            spi_data += Convert.ToUInt32(Math.Pow(2, 2));                   //Trim Enable
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            // The offset is shifted into the upper nibble of the data byte: 0x3 becomes 0x30, and
            // 0xF becomes 0xF0, giving data 0xF5 together with the 0x05 above.
            spi_data += fuse_offset << 4;
            WriteToLogFile(0x409, spi_data, burn_data, fuse_offset, bit_num); SPI_Write_func(spi_data);

            spi_data = 0x000000;
            spi_data += burn_data;//                                        //bit D4.1 or D7.0 for burn_data
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            WriteToLogFile(0x40B, spi_data, burn_data, fuse_offset, bit_num);
            SPI_Write_func(spi_data);

            spi_data = 0x000000;
            spi_data += bit_num;                                            //bit D4.1/3 or D7.0/1/2 for bit_num
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            WriteToLogFile(0x40A, spi_data, burn_data, fuse_offset, bit_num);
            SPI_Write_func(spi_data);

            // Adding 0x08 works as a bit set only because bit_num stays below 8. With bit_num 7
            // the data goes from 0x07 to 0x0F.
            spi_data += Convert.ToUInt32(Math.Pow(2, 3));                   //Trim Burn Enable
            WriteToLogFile(0x40A, spi_data, burn_data, fuse_offset, bit_num);
            SPI_Write_func(spi_data);


            // Holds the burn-enable word for as long as this counting loop runs. Nothing else
            // times the pulse, so its length depends on the machine.
            for (int i = 1; i <= 100000; i++)
                i++;

            // Subtracts the same 0x08 added above, which sends the pre-burn word for this bit
            // again.
            spi_data -= Convert.ToUInt32(Math.Pow(2, 3));                   //Clear Trim Burn Enable
            WriteToLogFile(0x40A, spi_data, burn_data, fuse_offset, bit_num);
            SPI_Write_func(spi_data);

        }

        /// <summary>
        /// Same five-write setup as Amp_Burn_Func without logging, then burns bits 0 to 3 at the
        /// given fuse offset.
        /// </summary>
        static void Filter_Burn_Func(long burn_data, long fuse_offset)
        {
            //Trim Clear 
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);


            //Trim Select Register
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            //VVA or PPA AB or C Selection
            spi_data = 0x000000;
            spi_data += burn_data;                                          //bit D4.1 or D7.0 for burn_data
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            ///Clear Trim Clear bit to enable burn setting
            spi_data = 0x000000;
            spi_data += 0x1;                                                //Trim Clear 
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            spi_data += Convert.ToUInt32(Math.Pow(2, 2));                   //Trim Enable 
            SPI_Write_func(spi_data);

            Bit_burn(burn_data, fuse_offset, 0);
            Bit_burn(burn_data, fuse_offset, 1);
            Bit_burn(burn_data, fuse_offset, 2);
            Bit_burn(burn_data, fuse_offset, 3);
        }

        /// <summary>
        /// Runs the shared five-write setup, then burns only bit 4. button15_Click calls it with
        /// burn_data 0x10 at offsets 3 and 7.
        /// </summary>
        static void Trim_Stop_AandB_Burn_Func(long burn_data, long fuse_offset)
        {
            //Trim Clear 
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);


            //Trim Select Register
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            //VVA or PPA AB or C Selection
            spi_data = 0x000000;
            spi_data += burn_data;                                          //bit D4.1 or D7.0 for burn_data
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            ///Clear Trim Clear bit to enable burn setting
            spi_data = 0x000000;
            spi_data += 0x1;                                                //Trim Clear 
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            spi_data += Convert.ToUInt32(Math.Pow(2, 2));                   //Trim Enable 
            SPI_Write_func(spi_data);

            Bit_burn(burn_data, fuse_offset, 4);
        }

        /// <summary>
        /// Runs the shared five-write setup, then burns only bit 7. With offset 0xF, Bit_burn's
        /// first word becomes 0x0409F5.
        /// </summary>
        static void Trim_Stop_C_Burn_Func(long burn_data, long fuse_offset)
        {
            //Trim Clear 
            spi_data = 0x000000;

            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);


            //Trim Select Register
            spi_data = 0x000000;
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            
            //VVA or PPA AB or C Selection
            spi_data = 0x000000;
            spi_data += burn_data;                                          //bit D4.1 or D7.0 for burn_data
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 9));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            ///Clear Trim Clear bit to enable burn setting
            spi_data = 0x000000;
            spi_data += 0x1;                                                //Trim Clear 
            spi_data += Convert.ToUInt32(Math.Pow(2, 8));
            spi_data += Convert.ToUInt32(Math.Pow(2, 11));
            spi_data += Convert.ToUInt32(Math.Pow(2, 18));
            SPI_Write_func(spi_data);

            spi_data += Convert.ToUInt32(Math.Pow(2, 2));                   //Trim Enable 
            SPI_Write_func(spi_data);

            Bit_burn(burn_data, fuse_offset, 7);
            
        }

        /// <summary>
        /// Appends one hex row and closes the file on each call, so rows written before a later
        /// failure stay on disk. Example row from Bit_burn(0x10, 3, 4): 409, 40935, 10, 3, 4. The
        /// spi_data parameter hides the static field, so the logged value is the one passed in.
        /// </summary>
        static void WriteToLogFile(long reg_wrt, long spi_data, long burn_data, long fuse_offset, int bit_num)
        {
            using (StreamWriter sw = File.AppendText("log_file.txt"))
            {
                sw.WriteLine(string.Format("{0:X}        {1:X}           {2:X}               {3:X}              {4:X}", reg_wrt, spi_data, burn_data, fuse_offset, bit_num));
            }
        }


        /// <summary>
        /// Reads one byte from register header 0x10 and sets three status boxes: bit 7 gives the
        /// enable state, bit 4 the DC offset state and bits 0 to 2 the filter corner. Example: 0x92
        /// reads as enabled, correction on and code 2, the 144MHz entry.
        /// </summary>
        static void Read_func()
        {
            uint read_data, dc_offset;
            short filter_corner;

            read_data = 0x000000;
            dc_offset = 0x000000;
            filter_corner = 0x0000;


            spi_data = 0x000000;
            // The 16-bit command is 0x8010. Only its low 16 bits are sent, most significant bit
            // first, by SPI_Read_func.
            spi_data += Convert.ToUInt32(Math.Pow(2, 15));                  //Set high to read not write
            spi_data += Convert.ToUInt32(Math.Pow(2, 4));                   //Read REG 410

            read_data = SPI_Read_func(spi_data);

            if (((read_data >> 7) & 0x01) == 0)
            {
                mainform.textBox2.Text = string.Format("Part Disabled");
                mainform.textBox2.BackColor=Color.Red;
            }
            else
            {
                mainform.textBox2.Text = string.Format("Part Enabled");
                mainform.textBox2.BackColor = Color.Green;
            }
            // Shifting right by 4 and masking with 1 isolates bit 4. For 0x92 this gives (0x92 >>
            // 4) & 1 = 9 & 1 = 1.
            dc_offset = read_data;
            dc_offset >>= 4;
            dc_offset = dc_offset & (1 );

            if (dc_offset == 0)
            {
                mainform.textBox15.Text = string.Format("DC offset Correction Disabled");
                mainform.textBox15.BackColor = Color.Red;
            }
            else
            {
                mainform.textBox15.Text = string.Format("DC offset Correction Enabled");
                mainform.textBox15.BackColor = Color.Green;
            }


            // reg is at most 255, so the conversion to short cannot overflow. The mask on the next
            // line leaves 0 to 7, so exactly one of the eight branches below matches.
            filter_corner = Convert.ToInt16(read_data);     // Selecting Filter Corner Variables
            filter_corner = (short)(filter_corner & (7 ));


        if (filter_corner == 0)
                mainform.textBox16.Text = string.Format("Filter Corner = 36MHz");
           
        else if (filter_corner == 1)
                mainform.textBox16.Text = string.Format("Filter Corner = 72MHz");
            
        else if (filter_corner == 2)
                mainform.textBox16.Text = string.Format("Filter Corner = 144MHz");
                
        else if (filter_corner == 3)
                mainform.textBox16.Text = string.Format("Filter Corner = 288MHz");
            
        else if (filter_corner == 4)
                mainform.textBox16.Text = string.Format("Filter Corner = 432MHz");
            
        else if (filter_corner == 5)
                mainform.textBox16.Text = string.Format("Filter Corner = 576MHz");
            
        else if (filter_corner == 6)
                mainform.textBox16.Text = string.Format("Filter Corner = 720MHz");
            
        else if (filter_corner == 7)
                mainform.textBox16.Text = string.Format("Filter Bypass Mode");
            

        }

        /// <summary>
        /// Shifts out all 24 bits, most significant bit first; bits of spi_data above bit 23 are
        /// never sent. For each bit the data pin is set first, then the clock goes low, high and
        /// low, so the data is steady across the rising edge. That takes three GPIO writes per bit,
        /// 72 in all.
        /// </summary>
        static void SPI_Write_func(long spi_data)
        {
            byte out_data;

            // The length is fixed here at 24 bits regardless of num_bits. The mask 0x800000
            // reaches 0 after the 24 shifts.
            compare = (long)Math.Pow(2, 23);

            out_data = 0x00;
            // All pins are made outputs and driven low before the first bit. This also covers the
            // case where a read left some pins as inputs.
            mygpio.configOutput(0xff);
            mygpio.dataWrite(out_data);

            for (int i = 0; i < 24; i++)                       //latch 24 bits
            {

                // ~SDIO clears only the data bit and SDIO sets it, so the clock bit keeps whatever
                // state the previous step left.
                if ((spi_data & compare) == 0)
                    out_data = Convert.ToByte(out_data & ~SDIO);
                else
                    out_data = Convert.ToByte(out_data | SDIO);


                out_data = Convert.ToByte(out_data & ~(0x02));                   //clock low
                mygpio.dataWrite(out_data);


                out_data = Convert.ToByte(out_data | (0x02));                     //clock high
                mygpio.dataWrite(out_data);


                out_data = Convert.ToByte(out_data & ~(0x02));                    //clock low
                mygpio.dataWrite(out_data);


                compare = compare >> 1;
            }

            // After the last bit both the clock and data pins are left low and only bit 0 is high,
            // the same idle state SPI_Read_func leaves.
            mygpio.dataWrite(0x01); 
        }
        /// <summary>
        /// Sends a 16-bit command with the same three-write clocking as SPI_Write_func. It then
        /// turns the pins in mask 0x0c, which includes the data bit, into inputs and clocks in 8
        /// bits, most significant bit first. Finally it restores all pins to outputs and returns
        /// the byte, also kept in the static reg.
        /// </summary>
        static uint SPI_Read_func(long spi_data)
        {

            byte out_data, in_data;


            compare = (long)Math.Pow(2, 15);

            out_data = 0x00;
            mygpio.configOutput(0xff);
            mygpio.dataWrite(out_data);

            for (int i = 0; i < 16; i++)                       //latch 16 bits
            {
                if ((spi_data & compare) == 0)
                    out_data = Convert.ToByte(out_data & ~SDIO);
                else
                    out_data = Convert.ToByte(out_data | SDIO);

                out_data = Convert.ToByte(out_data & ~(0x02));                   //clock low
                mygpio.dataWrite(out_data);

                out_data = Convert.ToByte(out_data | (0x02));                     //clock high
                mygpio.dataWrite(out_data);

                out_data = Convert.ToByte(out_data & ~(0x02));                    //clock low
                mygpio.dataWrite(out_data);

                compare = compare >> 1;
            }
            
            in_data = 0x00;
            out_data = 0x00;
            reg = 0x000;
            compare = (long)Math.Pow(2, 7);

            // Switching the data pin to input before the read clocks lets the device drive it.
            // Without this the code would read back its own output level.
            mygpio.configInput(0x0c);

            for (int i = 0; i < 8; i++)                       //clock in 8 bits
            {
                // Each loop shifts the earlier bits up and fills the low bit. Samples
                // 1,0,0,1,0,0,1,0 build 0x92.
                reg = (byte)(reg << 1);


                out_data = Convert.ToByte(out_data | (0x02));                     //clock high
                mygpio.dataWrite(out_data);

                // The pins are sampled while the clock is high, right after the rising-edge write,
                // and before the clock is lowered again.
                mygpio.dataRead(out in_data);

                if ((in_data & SDIO) != 0)
                    reg = reg | 0x01;

                out_data = Convert.ToByte(out_data & ~(0x02));                    //clock low
                mygpio.dataWrite(out_data);
                compare = compare >> 1;
            }

            // Restoring outputs before the idle write is needed so the next transfer, and the 0x01
            // level here, actually reach the pins.
            mygpio.configOutput(0xff);
            mygpio.dataWrite(0x01);

            return reg;
        }
    }
}
