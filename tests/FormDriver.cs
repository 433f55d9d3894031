// Drives a shown Form1 as a person would. Each test runs on its own STA thread in a fresh
// working directory, where the program keeps its settings file. Modal dialogs and message
// boxes are closed from a timer; the message box text is read from Mono's MessageBoxForm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SpecMerge.Tests
{
    internal sealed class FormDriver
    {
        public const string Ini = "C:\\SpecMerge\\SpecMerge.ini";
        public string Dir;
        public Form1 Form;

        public static void Run(Action<FormDriver> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var driver = new FormDriver { Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) };
                Directory.CreateDirectory(driver.Dir);
                Directory.SetCurrentDirectory(driver.Dir);
                try
                {
                    body(driver);
                }
                catch (Exception e)
                {
                    error = e;
                }
                driver.Form?.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public static void WriteIni(string folder, string csv)
        {
            Directory.CreateDirectory("C:\\SpecMerge");
            File.WriteAllLines(Ini, new[] { folder, csv });
        }

        public Form1 Start()
        {
            Form = new Form1();
            Form.Show();
            return Form;
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls[name];
        }

        public T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Clicks a button. A dialog it opens gets inDialog run while open, then is closed; each
        /// message box is closed and its text returned.
        /// </summary>
        public List<string> Click(string button, Action inDialog = null)
        {
            var messages = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    var text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(open));
                    }
                    else
                    {
                        inDialog?.Invoke();
                    }
                    open.Close();
                }
            };
            timer.Start();
            Get<Button>(button).PerformClick();
            timer.Dispose();
            return messages;
        }

        public List<string> Load(string button, string path)
        {
            return Click(button, () => Field<OpenFileDialog>("of").FileName = path);
        }

        /// <summary>Writes a .spc file in the layout the program reads: 15 header lines, then rows.</summary>
        public string Spc(string name, int rows, Func<int, double> wave, Func<int, double> intensity, double reference, int count = -1)
        {
            var lines = new List<string> { "", " 0", " " + (count < 0 ? rows : count), name, "01.08.2026", "", " 30", "", " 0", " 0", " 0", " 0", " 0", ".spc", "Test heading" };
            for (int i = 0; i < rows; i++)
            {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0,-15}{1,-28}{2,-28}{3,-28}0 0 0", " " + (i + 1), wave(i), intensity(i), reference));
            }
            string path = Path.Combine(Dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>The data rows of a .spc file as pixel, wavelength, intensity and reference.</summary>
        public static double[][] Rows(string path)
        {
            return File.ReadAllLines(path).Skip(15).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(4)
                .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        }
    }
}
