/*
 * Merges two spectrum files that overlap in wavelength into one file, or converts a single file to
 * semicolon-separated values. The load buttons pass each file through readSpec, which fills
 * parallel wavelength, intensity and reference arrays for the low or high side. readSpec also
 * switches the seam input to pixel positions when any wavelength reads as zero. bGenerate_Click
 * finds the seam, scales the high spectrum to the low one over 50 overlapping samples, and writes
 * the low part followed by the scaled high part. The chosen folder and the CSV option are kept in
 * an ini file that is read at start-up and rewritten whenever either changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

namespace SpecMerge
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created once in the constructor and reused by every click; the folder dialog is seeded
        /// with nameFolder before each showing.
        /// </summary>
        private FolderBrowserDialog folder;
        private OpenFileDialog of;
        /// <summary>
        /// Browse and output folder, read from the first ini line; it falls back to C:\ when the
        /// ini cannot be read.
        /// </summary>
        private String nameFolder;
        private String nameHigh;
        private String nameLow;
        /// <summary>
        /// Taken from the fifth header line of the low file only, and copied unchanged into the
        /// merged header.
        /// </summary>
        private string specDate;
        /// <summary>
        /// Taken from the fifteenth header line of the low file only, and written as the last
        /// header line of the output.
        /// </summary>
        private string specHeadLine;
        /// <summary>
        /// Parallel arrays indexed by sample and replaced on each low load; index i is written as
        /// pixel i+1.
        /// </summary>
        private double[] lowAngstrom;
        private double[] lowIntensy;
        private double[] lowRef;
        /// <summary>
        /// Sample count parsed from the third header line; it stays 0 when that line doesn't parse,
        /// which gives empty arrays.
        /// </summary>
        private int lowCt;
        /// <summary>
        /// Same layout as the low arrays, filled when the high file is loaded.
        /// </summary>
        private double[] highAngstrom;
        private double[] highIntensy;
        private double[] highRef;
        private int highCt;

        /// <summary>
        /// Stays false until openInI finishes, so saveIni ignores the CheckedChanged event that
        /// openInI raises when it restores the CSV box; that save would otherwise rewrite the ini
        /// while it is still open for reading.
        /// </summary>
        private bool initFinished;
        /// <summary>
        /// True when the UI culture uses a comma as decimal separator; the CSV writers then turn
        /// decimal dots into commas.
        /// </summary>
        private bool europe;
        /// <summary>
        /// Set when any sample of that file has wavelength 0, including one that failed to parse;
        /// either flag makes the seam come from the pixel boxes instead of the wavelength box.
        /// </summary>
        private bool uncalibratedHigh;
        private bool uncalibratedLow;

        public Form1()
        {
            String decSep;
            // Uses CurrentUICulture, so europe follows the display language rather than the
            // formatting culture.
            decSep = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            if (decSep == ",")
            {
                europe = true;
            }
            else
            {
                europe = false;
            }
            // Must be false before InitializeComponent and openInI run, so any save triggered
            // while settings are restored is skipped.
            initFinished = false;
            InitializeComponent();
            folder = new FolderBrowserDialog();
            of = new OpenFileDialog();
            openInI();
            // Starts in wavelength mode; the pixel controls become usable only after a loaded file
            // turns out to be uncalibrated.
            uncalibratedHigh = uncalibratedLow = false;
            lWavelength.Enabled = true;
            tbWave.Enabled = true;
            lPixelHigh.Enabled = false;
            lPixelLow.Enabled = false;
            numPixelHigh.Enabled = false;
            numPixelLow.Enabled = false;
        }

        private void openInI()
        {
            String s;
            try
            {
                // Creating the folder first lets the catch below write a fresh ini even on first
                // run.
                if (!Directory.Exists("C:\\SpecMerge"))
                {
                    Directory.CreateDirectory("C:\\SpecMerge");
                }
                // Ini layout: line one is the folder, line two is "1" when CSV output is on; any
                // other value leaves the checkbox as designed.
                using (StreamReader f = new StreamReader("C:\\SpecMerge\\SpecMerge.ini"))
                {
                    nameFolder = f.ReadLine();
                    s = f.ReadLine();
                    if (s == "1")
                    {
                        cbCSV.Checked = true;
                    }
                }
                initFinished = true;
            }
            catch (Exception)
            {
                // Any failure, such as a missing ini, lands here; init is marked finished first so
                // that saveIni really writes a new ini with the default folder.
                initFinished = true;
                nameFolder = "C:\\";
                saveIni();
            }
            lFolder.Text = nameFolder;
        }

        private void saveIni()
        {
            // Skipped during start-up; see initFinished.
            if (initFinished)
            {
                using (StreamWriter f = new StreamWriter("C:\\SpecMerge\\SpecMerge.ini"))
                {
                    f.WriteLine(nameFolder);
                    if (cbCSV.Checked)
                    {
                        f.WriteLine("1");
                    }
                    else
                    {
                        f.WriteLine("0");
                    }
                }
            }
        }

        private void bPath_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked; whatever SelectedPath holds afterwards becomes the
            // folder and is saved.
            folder.SelectedPath = nameFolder;
            folder.ShowDialog();
            nameFolder = folder.SelectedPath;
            lFolder.Text = nameFolder;
            saveIni();
        }

        private void bHighWave_Click(object sender, EventArgs e)
        {
            // Loads the higher-wavelength spectrum into the high arrays. The dialog result is not
            // checked, so readSpec runs on whatever FileName holds afterwards.
            of.InitialDirectory = nameFolder;
            of.Filter = "*.spc|*.spc";
            of.ShowDialog();
            nameHigh = of.FileName;
            lHigh.Text = nameHigh;
            readSpec(nameHigh, true);
        }

        private void bLowWave_Click(object sender, EventArgs e)
        {
            of.InitialDirectory = nameFolder;
            of.Filter = "*.spc|*.spc";
            of.ShowDialog();
            nameLow = of.FileName;
            lLow.Text = nameLow;
            readSpec(nameLow, false);
        }

        private void readSpec(string fileName, bool second)
        {
            int i, c, n;
            string s, res;
            char[] sep = { ' ' };
            // Only the flag of the side being reloaded is reset; the other side keeps the flag
            // from its last load.
            if (second)
            {
                uncalibratedHigh = false;
            }
            else
            {
                uncalibratedLow = false;
            }
            try
            {
                using (StreamReader f = new StreamReader(fileName))
                {
                    // read Header
                    f.ReadLine();
                    f.ReadLine();
                    s = f.ReadLine();
                    if (second)
                    {
                        // A failed parse leaves the count at 0, so no data lines are read.
                        Int32.TryParse(s, out highCt);
                    }
                    else
                    {
                        Int32.TryParse(s, out lowCt);
                    }
                    f.ReadLine();
                    if (second)
                    {
                        f.ReadLine();
                    }
                    else
                    {
                        specDate = f.ReadLine();
                    }
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    f.ReadLine();
                    if (second)
                    {
                        f.ReadLine();
                    }
                    else
                    {
                        specHeadLine = f.ReadLine();
                    }
                    // n takes the count of the side being read; its arrays are newly allocated on
                    // every load.
                    if (second)
                    {
                        n = highCt;
                        highAngstrom = new double[highCt];
                        highIntensy = new double[highCt];
                        highRef = new double[highCt];
                    }
                    else
                    {
                        n = lowCt;
                        lowAngstrom = new double[lowCt];
                        lowIntensy = new double[lowCt];
                        lowRef = new double[lowCt];
                    }
                    // read lines with data
                    for (i = 0; i < n; i++)
                    {
                        // If the file has fewer data lines than the count, s is null and the
                        // resulting exception ends in the catch below.
                        s = f.ReadLine();
                        s = s.Substring(8);
                        // After the 8-character prefix, leading spaces are trimmed and the text up
                        // to the next space is the field. Every field, the last one included, must
                        // be followed by a space: otherwise IndexOf gives -1, Remove throws, and
                        // the catch reports the file as unopenable.
                        s = s.TrimStart(sep);
                        c = s.IndexOf(' ');
                        res = s.Remove(c);
                        if (second)
                        {
                            // Unparsable text leaves 0, which the check below treats as
                            // uncalibrated.
                            double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out highAngstrom[i]);
                        }
                        else
                        {
                            double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lowAngstrom[i]);
                        }
                        if (second)
                        {
                            // A single zero wavelength anywhere marks the whole spectrum as
                            // uncalibrated.
                            if (highAngstrom[i] == 0)
                            {
                                uncalibratedHigh = true;
                            }
                        }
                        else
                        {
                            if (lowAngstrom[i] == 0)
                            {
                                uncalibratedLow = true;
                            }
                        }
                        // Skips past the field just read: Substring starts at its trailing space
                        // and the trim leaves the next field first.
                        c = s.IndexOf(' ');
                        s = s.Substring(c);
                        s = s.TrimStart(sep);
                        c = s.IndexOf(' ');
                        res = s.Remove(c);
                        if (second)
                        {
                            double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out highIntensy[i]);
                        }
                        else
                        {
                            double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lowIntensy[i]);
                        }
                        c = s.IndexOf(' ');
                        s = s.Substring(c);
                        s = s.TrimStart(sep);
                        c = s.IndexOf(' ');
                        res = s.Remove(c);
                        if (second)
                        {
                            double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out highRef[i]);
                        }
                        else
                        {
                            double.TryParse(res, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lowRef[i]);
                        }
                    }
                }
                // Switches the seam input according to both flags. This runs only after a complete
                // read, so a failed read leaves the controls as they were.
                if (uncalibratedLow || uncalibratedHigh)
                {
                    lWavelength.Enabled = false;
                    tbWave.Enabled = false;
                    lPixelHigh.Enabled = true;
                    lPixelLow.Enabled = true;
                    numPixelHigh.Enabled = true;
                    numPixelLow.Enabled = true;
                }
                else
                {
                    lWavelength.Enabled = true;
                    tbWave.Enabled = true;
                    lPixelHigh.Enabled = false;
                    lPixelLow.Enabled = false;
                    numPixelHigh.Enabled = false;
                    numPixelLow.Enabled = false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error: Cannot open file");
            }
        }

        /// <summary>
        /// In convert mode, writes the low spectrum as CSV beside its file. Otherwise it merges:
        /// low samples before index x, then high samples from index y to the end, numbered
        /// continuously. x and y come either from the pixel boxes or from the samples nearest the
        /// entered wavelength.
        /// </summary>
        private void bGenerate_Click(object sender, EventArgs e)
        {
            //SpecMerge Low up to x, High from y,, x<y
            int x = 0;
            int y;
            int wave = 0;
            int n, j, p;
            string hs1, hs2;
            double avF1, avF2, val, val1, val2;
            string s;
            StreamWriter f, fc;
            String val3;
            if (cConvert.Checked)
            {
                try
                {
                    // The last four characters, the extension picked by the .spc filter, are
                    // replaced by .csv.
                    hs2 = nameLow.Substring(0, nameLow.Length - 4);
                    using (StreamWriter fs = new StreamWriter(hs2 + ".csv"))
                    {
                        // Pixel numbers are 1-based. Values are formatted with up to twelve
                        // decimals, and with europe set, dots become commas to match the local
                        // decimal separator.
                        fs.WriteLine("Pixel;Angstrom;Intensy;Ref");
                        for (j = 0; j < lowCt; j++)
                        {
                            hs1 = (j + 1) + ";";
                            val3 = lowAngstrom[j].ToString("0.############") + ";";
                            if (europe)
                            {
                                val3 = val3.Replace('.', ',');
                            }
                            hs1 += val3;
                            val3 = lowIntensy[j].ToString("0.############") + ";";
                            if (europe)
                            {
                                val3 = val3.Replace('.', ',');
                            }
                            hs1 += val3;
                            val3 = lowRef[j].ToString("0.############");
                            if (europe)
                            {
                                val3 = val3.Replace('.', ',');
                            }
                            hs1 += val3;
                            fs.WriteLine(hs1);
                        }
                    }
                    // Closing this form ends the application, since it is the form Program runs.
                    this.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Error on writing file");
                }
            }
            else
            {
                if (tbFileName.Text == "")
                {
                    MessageBox.Show("Please define a output file name");
                    return;
                }
                // A wavelength is required only in calibrated mode, and it must be a whole number;
                // decimal input fails Int32.TryParse and is rejected.
                if (!uncalibratedLow && !uncalibratedHigh)
                {
                    if ((tbWave.Text == "") || (!Int32.TryParse(tbWave.Text, out wave)))
                    {
                        MessageBox.Show("Please enter a valid wavelength in Anstrom");
                        return;
                    }
                }
                if (uncalibratedHigh || uncalibratedLow)
                {
                    // Pixel mode: x is the number of low samples kept (the last pixel, 1-based),
                    // and y is the 0-based index of the first high sample. Example: low last pixel
                    // 1000 and high first pixel 301 give x=1000 and y=300, so output pixels 1–1000
                    // come from low and high index 300 becomes pixel 1001.
                    x = (int)numPixelLow.Value;
                    y = (int)numPixelHigh.Value - 1;
                }
                else
                {
                    // j ends at the first sample above wave. It steps back one when the earlier
                    // sample's offset from wave is the smaller one, or when no sample is above wave.
                    for (j = 0; j < lowCt; j++)
                    {
                        if (lowAngstrom[j] > wave)
                        {
                            break;
                        }
                    }
                    // The j == lowCt test comes first, so lowAngstrom[j] is never read past the
                    // end. Example: samples 6500, 6510, 6520 with wave 6512 stop at j=2;
                    // 6512-6510=2 is less than 6520-6512=8, so j becomes 1. Wave 6530 ends with
                    // j=3 and steps back to 2, and wave 6490 leaves j at 0.
                    if ((j > 0) && ((j == lowCt) || (wave - lowAngstrom[j - 1] < lowAngstrom[j] - wave)))
                    {
                        j--;
                    }
                    x = j;
                    // The same nearest-sample search over the high spectrum gives y.
                    for (j = 0; j < highCt; j++)
                    {
                        if (highAngstrom[j] > wave)
                        {
                            break;
                        }
                    }
                    if ((j > 0) && ((j == highCt) || (wave - highAngstrom[j - 1] < highAngstrom[j] - wave)))
                    {
                        j--;
                    }
                    y = j;
                }
                // The merge stops when the low spectrum has fewer than the 50 samples the scaling
                // reads from x on, and likewise for the high spectrum from y.
                if (x + 50 > lowCt)
                {
                    MessageBox.Show("Low spec overlap is smaller than 50 pixel!");
                    return;
                }
                if (y + 50 > highCt)
                {
                    MessageBox.Show("Pixel position of high spec is too high!");
                    return;
                }
                // avF1 and avF2 are mean low/high ratios over the 50 samples from x and y, for
                // intensity and reference separately. A zero high value adds 0 but still counts in
                // the divisor of 50. Example: low intensities of 100 against high ones of 50 give
                // avF1 = 2. val1 and val2 keep their 0 start only when x is 0.
                avF1 = 0;
                avF2 = 0;
                val1 = val2 = 0;
                for (n = 0; n < 50; n++)
                {
                    val = highIntensy[y + n];
                    if (val == 0)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = lowIntensy[x + n] / val;
                    }
                    avF1 += val;
                    val = highRef[y + n];
                    if (val == 0)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = lowRef[x + n] / val;
                    }
                    avF2 += val;
                }
                avF1 = avF1 / 50;
                avF2 = avF2 / 50;
                try
                {
                    using (f = new StreamWriter(Path.Combine(nameFolder, tbFileName.Text + ".spc")))
                    {
                        //Header
                        f.WriteLine("");
                        f.WriteLine(" 0");
                        f.WriteLine(" " + (x + highCt - y).ToString());
                        f.WriteLine(Path.Combine(nameFolder, tbFileName.Text + ".spc"));
                        f.WriteLine(specDate);
                        f.WriteLine("");
                        f.WriteLine(" 30");
                        f.WriteLine("");
                        f.WriteLine(" 0");
                        f.WriteLine(" 0");
                        f.WriteLine(" 0");
                        f.WriteLine(" 0");
                        f.WriteLine(" 0");
                        f.WriteLine(".spc");
                        f.WriteLine(specHeadLine);

                        // Each row is fixed-column: the pixel number is padded to 15 characters,
                        // the wavelength to 43, the intensity to 71 and the reference to 99,
                        // followed by three zero fields. A longer value is not cut, so the later
                        // columns shift. Commas from the culture-dependent ToString become dots to
                        // suit readSpec's invariant parsing.
                        for (n = 0; n < x; n++)
                        {
                            s = " " + (n + 1).ToString();
                            p = s.Length;
                            for (j = p; j < 15; j++)
                            {
                                s += " ";
                            }
                            val3 = lowAngstrom[n].ToString();
                            val3 = val3.Replace(',', '.');
                            s += val3;
                            p = s.Length;
                            for (j = p; j < 43; j++)
                            {
                                s += " ";
                            }
                            val3 = lowIntensy[n].ToString();
                            val3 = val3.Replace(',', '.');
                            s += val3;
                            p = s.Length;
                            for (j = p; j < 71; j++)
                            {
                                s += " ";
                            }
                            val3 = lowRef[n].ToString();
                            val3 = val3.Replace(',', '.');
                            s += val3;
                            p = s.Length;
                            for (j = p; j < 99; j++)
                            {
                                s += " ";
                            }
                            s += "0             0             0";
                            f.WriteLine(s);
                            // After the loop these hold sample x-1, the last low values written,
                            // which feed the seam blend.
                            val1 = lowIntensy[n];
                            val2 = lowRef[n];
                        }
                        for (n = y; n < highCt; n++)
                        {
                            // Numbering continues after the low part, so high index y becomes
                            // pixel x+1.
                            s = " " + (x + n - y + 1).ToString();
                            p = s.Length;
                            for (j = p; j < 15; j++)
                            {
                                s += " ";
                            }
                            val3 = highAngstrom[n].ToString();
                            val3 = val3.Replace(',', '.');
                            s += val3;
                            p = s.Length;
                            for (j = p; j < 43; j++)
                            {
                                s += " ";
                            }
                            // The seam row is the midpoint between the last low value and the
                            // scaled high value at y+1. Example: last low 80, highIntensy[y+1] =
                            // 45 and avF1 = 2 give 80 + (90-80)/2 = 85. Index y+1 exists because
                            // y+50 ≤ highCt was checked.
                            if (n == y)
                            {
                                val = val1 + ((highIntensy[n + 1] * avF1 - val1) / 2);
                                val3 = val.ToString();
                            }
                            else
                            {
                                // Every later high sample is simply scaled by the overlap ratio.
                                val = highIntensy[n] * avF1;
                                val3 = val.ToString();
                            }
                            val3 = val3.Replace(',', '.');
                            s += val3;
                            p = s.Length;
                            for (j = p; j < 71; j++)
                            {
                                s += " ";
                            }
                            if (n == y)
                            {
                                // The same seam blend for the reference column, using avF2.
                                val = val2 + ((highRef[n + 1] * avF2 - val2) / 2);
                                val3 = val.ToString();
                            }
                            else
                            {
                                val = highRef[n] * avF2;
                                val3 = val.ToString();
                            }
                            val3 = val3.Replace(',', '.');
                            s += val3;
                            p = s.Length;
                            for (j = p; j < 99; j++)
                            {
                                s += " ";
                            }
                            s += "0             0             0";
                            f.WriteLine(s);
                        }
                    }
                    // Repeats the .spc merge, seam blend and scaling with CSV formatting, so both
                    // loops must change together. It runs after the .spc file is closed, so a CSV
                    // failure shows the error with the .spc already written.
                    if (cbCSV.Checked)
                    {
                        //CSV output
                        using (fc = new StreamWriter(Path.Combine(nameFolder, tbFileName.Text + ".csv")))
                        {
                            fc.WriteLine("Pixel;Angstrom;Intensy;Ref");
                            for (n = 0; n < x; n++)
                            {
                                hs1 = (n + 1) + ";";
                                val3 = lowAngstrom[n].ToString("0.############") + ";";
                                if (europe)
                                {
                                    val3 = val3.Replace('.', ',');
                                }
                                hs1 += val3;
                                val3 = lowIntensy[n].ToString("0.############") + ";";
                                if (europe)
                                {
                                    val3 = val3.Replace('.', ',');
                                }
                                hs1 += val3;
                                val3 = lowRef[n].ToString("0.############");
                                if (europe)
                                {
                                    val3 = val3.Replace('.', ',');
                                }
                                hs1 += val3;
                                fc.WriteLine(hs1);
                                // Sets the last low values again so the seam row matches the .spc
                                // file.
                                val1 = lowIntensy[n];
                                val2 = lowRef[n];
                            }
                            for (n = y; n < highCt; n++)
                            {
                                hs1 = (x + n - y + 1) + ";";
                                val3 = highAngstrom[n].ToString("0.############") + ";";
                                if (europe)
                                {
                                    val3 = val3.Replace('.', ',');
                                }
                                hs1 += val3;
                                if (n == y)
                                {
                                    val = val1 + ((highIntensy[n + 1] * avF1 - val1) / 2);
                                    val3 = val.ToString("0.############") + ";";
                                }
                                else
                                {
                                    val = highIntensy[n] * avF1;
                                    val3 = val.ToString("0.############") + ";";
                                }
                                if (europe)
                                {
                                    val3 = val3.Replace('.', ',');
                                }
                                hs1 += val3;
                                if (n == y)
                                {
                                    val = val2 + ((highRef[n + 1] * avF2 - val2) / 2);
                                    val3 = val.ToString("0.############");
                                }
                                else
                                {
                                    val3 = (highRef[n] * avF2).ToString("0.############");
                                }
                                if (europe)
                                {
                                    val3 = val3.Replace('.', ',');
                                }
                                hs1 += val3;
                                fc.WriteLine(hs1);
                            }
                        }
                    }
                    // Reached only when every file was written; an exception skips it and leaves
                    // the form open.
                    this.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Error on writing file");
                }
            }
        }

        private void cbCSV_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the choice at once; the guard in saveIni skips the call made while openInI
            // restores the box.
            saveIni();
        }

        private void cConvert_CheckedChanged(object sender, EventArgs e)
        {
            // Convert mode uses only the low file and names its output after it, so the high-file
            // button, output name, wavelength and CSV option are disabled; unchecking enables the
            // same four controls again.
            if (cConvert.Checked)
            {
                bHighWave.Enabled = false;
                tbFileName.Enabled = false;
                tbWave.Enabled = false;
                cbCSV.Enabled = false;
            }
            else
            {
                bHighWave.Enabled = true;
                tbFileName.Enabled = true;
                tbWave.Enabled = true;
                cbCSV.Enabled = true;
            }
        }
    }
}
