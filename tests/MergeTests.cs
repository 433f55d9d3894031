/*
 * Checks the merged spectrum that Generate writes: where the join falls, how the high side is
 * scaled, that the CSV copy matches the .spc, and which inputs are refused. StartInOut creates an
 * out folder, points the settings file at it with the given CSV tick and starts the form. Prepare
 * then loads a calibrated low and high pair and names the output m1. Results are read back through
 * FormDriver.Rows as rows of pixel, wavelength, intensity and reference.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SpecMerge.Tests
{
    public class MergeTests
    {
        // Low: 200 rows from 4000.0 Å in steps of 0.5, intensity 1000 + i; high: 200 rows from
        // 4050.2 Å, intensity 10. Both references are constant, low twice the high.
        private static void Prepare(FormDriver d, string csv)
        {
            StartInOut(d, csv);
            d.Load("bLowWave", d.Spc("low.spc", 200, i => 4000 + 0.5 * i, i => 1000 + i, 50));
            d.Load("bHighWave", d.Spc("high.spc", 200, i => 4050.2 + 0.5 * i, i => 10, 25));
            d.Get<TextBox>("tbFileName").Text = "m1";
        }

        private static void StartInOut(FormDriver d, string csv)
        {
            // The folder must exist before the settings point at it; the error test later checks
            // that it stays empty.
            Directory.CreateDirectory(Path.Combine(d.Dir, "out"));
            FormDriver.WriteIni(Path.Combine(d.Dir, "out"), csv);
            d.Start();
        }

        [Fact]
        public void MergeAtWavelength()
        {
            FormDriver.Run(d =>
            {
                Prepare(d, "0");
                d.Get<TextBox>("tbWave").Text = "4070";
                Assert.Empty(d.Click("bGenerate"));
                Assert.True(d.Form.IsDisposed);
                string merged = Path.Combine(d.Dir, "out", "m1.spc");
                // The third line of the written .spc holds the row count, padded with a leading
                // space.
                Assert.Equal(" 300", File.ReadAllLines(merged)[2]);
                var rows = FormDriver.Rows(merged);
                // 140 low rows plus high indices 40 to 199 make 300 rows, because 4050.2 + 0.5 ×
                // 40 = 4070.2 is the first high sample at or above 4070.
                Assert.Equal(300, rows.Length);
                // Low rows 1..140 up to 4069.5, then the high side from its nearest sample 4070.2.
                Assert.Equal(new[] { 140, 4069.5, 1139, 50 }, rows[139]);
                Assert.Equal(new[] { 141, 4070.2 }, rows[140].Take(2));
                // Scaled by the mean low/high ratio over 50 samples: (1140 .. 1189) / 10.
                Assert.Equal(1164.5, rows[141][2], 6);
                // On the high side the reference carries on at the low file's 50, not the high
                // file's 25.
                Assert.Equal(50, rows[141][3], 6);
                // The merged file reads back as a low spectrum.
                d.Start();
                // A load with no message shows that the merged output is in a format the reader
                // accepts.
                Assert.Empty(d.Load("bLowWave", merged));
            });
        }

        [Fact]
        public void MergeAtPixelPositions()
        {
            FormDriver.Run(d =>
            {
                StartInOut(d, "0");
                // Zero low wavelengths force pixel mode, so the join comes from the two pixel
                // fields and tbWave is left unused.
                d.Load("bLowWave", d.Spc("low.spc", 100, i => 0, i => 100, 50));
                d.Load("bHighWave", d.Spc("high.spc", 100, i => 5000 + i, i => 10, 25));
                d.Get<NumericUpDown>("numPixelLow").Value = 40;
                d.Get<NumericUpDown>("numPixelHigh").Value = 10;
                d.Get<TextBox>("tbFileName").Text = "px";
                Assert.Empty(d.Click("bGenerate"));
                var rows = FormDriver.Rows(Path.Combine(d.Dir, "out", "px.spc"));
                // Low pixels 1 to 40, then high pixels 10 to 100, give 40 + 91 = 131 rows.
                Assert.Equal(131, rows.Length);
                Assert.Equal(new double[] { 40, 0, 100, 50 }, rows[39]);
                // High pixel 10 is index 9, which has wavelength 5000 + 9 = 5009; the low rows
                // keep their zero wavelengths.
                Assert.Equal(new double[] { 41, 5009 }, rows[40].Take(2));
            });
        }

        [Fact]
        public void MergeWithCsv()
        {
            FormDriver.Run(d =>
            {
                Prepare(d, "1");
                d.Get<TextBox>("tbWave").Text = "4070";
                Assert.Empty(d.Click("bGenerate"));
                var spc = FormDriver.Rows(Path.Combine(d.Dir, "out", "m1.spc"));
                var csv = File.ReadAllLines(Path.Combine(d.Dir, "out", "m1.csv"));
                Assert.Equal("Pixel;Angstrom;Intensy;Ref", csv[0]);
                // One header line, then one line for each merged row.
                Assert.Equal(spc.Length + 1, csv.Length);
                for (int n = 0; n < spc.Length; n++)
                {
                    // The CSV is parsed in the current culture, and each of its four fields must
                    // match the .spc value to six places.
                    var fields = csv[n + 1].Split(';').Select(v => double.Parse(v, CultureInfo.CurrentCulture)).ToArray();
                    Assert.Equal(4, fields.Length);
                    for (int k = 0; k < 4; k++)
                    {
                        Assert.Equal(spc[n][k], fields[k], 6);
                    }
                }
            });
        }

        [Fact]
        public void MergeErrorsShowMessageAndWriteNoFile()
        {
            FormDriver.Run(d =>
            {
                Prepare(d, "0");
                d.Get<TextBox>("tbFileName").Text = "";
                d.Get<TextBox>("tbWave").Text = "4070";
                // An empty name is refused with its own message even when the wavelength is valid.
                Assert.Equal(new[] { "Please define a output file name" }, d.Click("bGenerate"));
                d.Get<TextBox>("tbFileName").Text = "m1";
                d.Get<TextBox>("tbWave").Text = "4070.5";
                // 4070.5 is refused with the wavelength message, although 4070 is accepted.
                Assert.Equal(new[] { "Please enter a valid wavelength in Anstrom" }, d.Click("bGenerate"));
                // 40 low samples from the join, and a wavelength past the low spectrum's end.
                foreach (string wave in new[] { "4080", "4120" })
                {
                    d.Get<TextBox>("tbWave").Text = wave;
                    Assert.Equal(new[] { "Low spec overlap is smaller than 50 pixel!" }, d.Click("bGenerate"));
                }
                // After a refused Generate the form stays open and nothing is written to the
                // output folder.
                Assert.False(d.Form.IsDisposed);
                Assert.Empty(Directory.GetFiles(Path.Combine(d.Dir, "out")));
            });
        }
    }
}
