/*
 * Drives the form through FormDriver and checks what it shows and the two-line settings file it
 * keeps: the folder on the first line and the CSV tick as 1 or 0 on the second. Each test runs
 * inside FormDriver.Run and calls Start before touching any control, then sets controls or clicks
 * buttons by name. Click and Load return the messages shown, so an empty result means no message
 * appeared. Spectrum files come from Spc, given a row count, a wavelength and an intensity per
 * index, and a reference value.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SpecMerge.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartWithoutSettingsWritesDefaults()
        {
            FormDriver.Run(d =>
            {
                d.Start();
                // With no settings file present, the title and the folder fall back to their
                // defaults.
                Assert.StartsWith("Spec Merge V1.1", d.Form.Text);
                Assert.Equal("C:\\", d.Get<Label>("lFolder").Text);
                // Start also writes those defaults out at once: folder C:\ and tick 0.
                Assert.Equal(new[] { "C:\\", "0" }, File.ReadAllLines(FormDriver.Ini));
            });
        }

        [Fact]
        public void StartRestoresFolderAndCsvTick()
        {
            FormDriver.Run(d =>
            {
                // The settings file is written before Start so that Start can restore folder and
                // tick from it.
                FormDriver.WriteIni("spectra", "1");
                d.Start();
                Assert.Equal("spectra", d.Get<Label>("lFolder").Text);
                Assert.True(d.Get<CheckBox>("cbCSV").Checked);
            });
        }

        [Fact]
        public void SelectFolderStoresChoice()
        {
            FormDriver.Run(d =>
            {
                d.Start();
                string chosen = Path.Combine(d.Dir, "out");
                // The callback sets what the folder dialog returns before the click handler reads
                // it.
                Assert.Empty(d.Click("bPath", () => d.Field<FolderBrowserDialog>("folder").SelectedPath = chosen));
                Assert.Equal(chosen, d.Get<Label>("lFolder").Text);
                // The new folder replaces the first settings line and keeps the existing tick.
                Assert.Equal(new[] { chosen, "0" }, File.ReadAllLines(FormDriver.Ini));
            });
        }

        [Fact]
        public void CsvTickIsSaved()
        {
            FormDriver.Run(d =>
            {
                d.Start();
                d.Get<CheckBox>("cbCSV").Checked = true;
                // Toggling the tick rewrites the settings file straight away, with no button
                // press.
                Assert.Equal("1", File.ReadAllLines(FormDriver.Ini)[1]);
                d.Get<CheckBox>("cbCSV").Checked = false;
                Assert.Equal("0", File.ReadAllLines(FormDriver.Ini)[1]);
            });
        }

        [Fact]
        public void LoadLowAndHighFillsLabels()
        {
            FormDriver.Run(d =>
            {
                d.Start();
                // Three rows each; the high file runs from 4001 to 4003, one Angstrom above the
                // low file's 4000 to 4002, so both files are calibrated.
                string low = d.Spc("low.spc", 3, i => 4000 + i, i => 100, 50);
                string high = d.Spc("high.spc", 3, i => 4001 + i, i => 10, 5);
                Assert.Empty(d.Load("bLowWave", low));
                Assert.Empty(d.Load("bHighWave", high));
                Assert.Equal(low, d.Get<Label>("lLow").Text);
                Assert.Equal(high, d.Get<Label>("lHigh").Text);
                Assert.True(d.Get<TextBox>("tbWave").Enabled);
            });
        }

        [Fact]
        public void ZeroWavelengthSwitchesToPixelModeAndCalibratedPairBack()
        {
            FormDriver.Run(d =>
            {
                d.Start();
                // A low file whose wavelengths are all zero turns off wavelength entry and turns
                // on both pixel fields.
                d.Load("bLowWave", d.Spc("raw.spc", 3, i => 0, i => 100, 50));
                Assert.False(d.Get<TextBox>("tbWave").Enabled);
                Assert.True(d.Get<NumericUpDown>("numPixelLow").Enabled);
                Assert.True(d.Get<NumericUpDown>("numPixelHigh").Enabled);
                // Loading a calibrated pair afterwards switches back, so the mode follows the most
                // recently loaded files.
                d.Load("bLowWave", d.Spc("low.spc", 3, i => 4000 + i, i => 100, 50));
                d.Load("bHighWave", d.Spc("high.spc", 3, i => 4001 + i, i => 10, 5));
                Assert.True(d.Get<TextBox>("tbWave").Enabled);
                Assert.False(d.Get<NumericUpDown>("numPixelLow").Enabled);
                Assert.False(d.Get<NumericUpDown>("numPixelHigh").Enabled);
            });
        }

        [Fact]
        public void UnreadableFileShowsOpenError()
        {
            FormDriver.Run(d =>
            {
                d.Start();
                // The count of 5 is more than the 2 rows supplied, and the load ends in one
                // open-error message.
                string shortFile = d.Spc("short.spc", 2, i => 4000 + i, i => 100, 50, count: 5);
                Assert.Equal(new[] { "Error: Cannot open file" }, d.Load("bLowWave", shortFile));
            });
        }

        [Fact]
        public void ConvertOnlyWritesCsvBesideLowFile()
        {
            FormDriver.Run(d =>
            {
                // The .spc files use '.' decimals whatever the culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                d.Start();
                // Convert-only mode disables every control that merging uses, leaving the low-file
                // button and Generate.
                d.Get<CheckBox>("cConvert").Checked = true;
                Assert.False(d.Get<Button>("bHighWave").Enabled);
                Assert.False(d.Get<TextBox>("tbFileName").Enabled);
                Assert.False(d.Get<TextBox>("tbWave").Enabled);
                Assert.False(d.Get<CheckBox>("cbCSV").Enabled);
                d.Load("bLowWave", d.Spc("low.spc", 2, i => 4000.5 + i, i => 100 + i, 50));
                Assert.Empty(d.Click("bGenerate"));
                // The CSV goes next to low.spc, not into the settings folder, with rows numbered
                // from 1 and decimals in the current culture, so 4000.5 is written as 4000,5.
                Assert.Equal(new[] { "Pixel;Angstrom;Intensy;Ref", "1;4000,5;100;50", "2;4001,5;101;50" }, File.ReadAllLines(Path.Combine(d.Dir, "low.csv")));
                // A successful Generate closes the form.
                Assert.True(d.Form.IsDisposed);
            });
        }
    }
}
