namespace SpecMerge
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.bLowWave = new System.Windows.Forms.Button();
            this.bHighWave = new System.Windows.Forms.Button();
            this.bPath = new System.Windows.Forms.Button();
            this.tbWave = new System.Windows.Forms.TextBox();
            this.lWavelength = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.bGenerate = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.lFolder = new System.Windows.Forms.Label();
            this.lLow = new System.Windows.Forms.Label();
            this.lHigh = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cbCSV = new System.Windows.Forms.CheckBox();
            this.cConvert = new System.Windows.Forms.CheckBox();
            this.lPixelLow = new System.Windows.Forms.Label();
            this.numPixelLow = new System.Windows.Forms.NumericUpDown();
            this.numPixelHigh = new System.Windows.Forms.NumericUpDown();
            this.lPixelHigh = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // bLowWave
            // 
            this.bLowWave.ForeColor = System.Drawing.Color.Blue;
            this.bLowWave.Location = new System.Drawing.Point(12, 41);
            this.bLowWave.Name = "bLowWave";
            this.bLowWave.Size = new System.Drawing.Size(176, 23);
            this.bLowWave.TabIndex = 0;
            this.bLowWave.Text = "Spec with lower wave length";
            this.bLowWave.UseVisualStyleBackColor = true;
            this.bLowWave.Click += new System.EventHandler(this.bLowWave_Click);
            // 
            // bHighWave
            // 
            this.bHighWave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bHighWave.Location = new System.Drawing.Point(12, 70);
            this.bHighWave.Name = "bHighWave";
            this.bHighWave.Size = new System.Drawing.Size(176, 23);
            this.bHighWave.TabIndex = 1;
            this.bHighWave.Text = "Spec with higher wave length";
            this.bHighWave.UseVisualStyleBackColor = true;
            this.bHighWave.Click += new System.EventHandler(this.bHighWave_Click);
            // 
            // bPath
            // 
            this.bPath.Location = new System.Drawing.Point(12, 12);
            this.bPath.Name = "bPath";
            this.bPath.Size = new System.Drawing.Size(176, 23);
            this.bPath.TabIndex = 2;
            this.bPath.Text = "Select Folder";
            this.bPath.UseVisualStyleBackColor = true;
            this.bPath.Click += new System.EventHandler(this.bPath_Click);
            // 
            // tbWave
            // 
            this.tbWave.Location = new System.Drawing.Point(136, 99);
            this.tbWave.Name = "tbWave";
            this.tbWave.Size = new System.Drawing.Size(100, 20);
            this.tbWave.TabIndex = 3;
            // 
            // lWavelength
            // 
            this.lWavelength.AutoSize = true;
            this.lWavelength.Location = new System.Drawing.Point(12, 102);
            this.lWavelength.Name = "lWavelength";
            this.lWavelength.Size = new System.Drawing.Size(118, 13);
            this.lWavelength.TabIndex = 4;
            this.lWavelength.Text = "Wavelength [Angstrom]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Output File (without .spc)";
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(136, 125);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(152, 20);
            this.tbFileName.TabIndex = 5;
            // 
            // bGenerate
            // 
            this.bGenerate.Location = new System.Drawing.Point(294, 123);
            this.bGenerate.Name = "bGenerate";
            this.bGenerate.Size = new System.Drawing.Size(97, 23);
            this.bGenerate.TabIndex = 7;
            this.bGenerate.Text = "Generate";
            this.bGenerate.UseVisualStyleBackColor = true;
            this.bGenerate.Click += new System.EventHandler(this.bGenerate_Click);
            // 
            // lFolder
            // 
            this.lFolder.AutoSize = true;
            this.lFolder.Location = new System.Drawing.Point(209, 17);
            this.lFolder.Name = "lFolder";
            this.lFolder.Size = new System.Drawing.Size(13, 13);
            this.lFolder.TabIndex = 8;
            this.lFolder.Text = "?";
            // 
            // lLow
            // 
            this.lLow.AutoSize = true;
            this.lLow.ForeColor = System.Drawing.Color.Blue;
            this.lLow.Location = new System.Drawing.Point(209, 46);
            this.lLow.Name = "lLow";
            this.lLow.Size = new System.Drawing.Size(13, 13);
            this.lLow.TabIndex = 9;
            this.lLow.Text = "?";
            // 
            // lHigh
            // 
            this.lHigh.AutoSize = true;
            this.lHigh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lHigh.Location = new System.Drawing.Point(209, 75);
            this.lHigh.Name = "lHigh";
            this.lHigh.Size = new System.Drawing.Size(13, 13);
            this.lHigh.TabIndex = 10;
            this.lHigh.Text = "?";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cbCSV
            // 
            this.cbCSV.AutoSize = true;
            this.cbCSV.Location = new System.Drawing.Point(416, 129);
            this.cbCSV.Name = "cbCSV";
            this.cbCSV.Size = new System.Drawing.Size(129, 17);
            this.cbCSV.TabIndex = 11;
            this.cbCSV.Text = "Additional CSV output";
            this.cbCSV.UseVisualStyleBackColor = true;
            this.cbCSV.CheckedChanged += new System.EventHandler(this.cbCSV_CheckedChanged);
            // 
            // cConvert
            // 
            this.cConvert.AutoSize = true;
            this.cConvert.Location = new System.Drawing.Point(562, 128);
            this.cConvert.Name = "cConvert";
            this.cConvert.Size = new System.Drawing.Size(196, 17);
            this.cConvert.TabIndex = 12;
            this.cConvert.Text = "No merge, only convert SPC to CSV";
            this.cConvert.UseVisualStyleBackColor = true;
            this.cConvert.CheckedChanged += new System.EventHandler(this.cConvert_CheckedChanged);
            // 
            // lPixelLow
            // 
            this.lPixelLow.AutoSize = true;
            this.lPixelLow.Location = new System.Drawing.Point(257, 102);
            this.lPixelLow.Name = "lPixelLow";
            this.lPixelLow.Size = new System.Drawing.Size(139, 13);
            this.lPixelLow.TabIndex = 13;
            this.lPixelLow.Text = "Last Pixel-Pos of Low-Spec:";
            // 
            // numPixelLow
            // 
            this.numPixelLow.Location = new System.Drawing.Point(402, 100);
            this.numPixelLow.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numPixelLow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPixelLow.Name = "numPixelLow";
            this.numPixelLow.Size = new System.Drawing.Size(120, 20);
            this.numPixelLow.TabIndex = 14;
            this.numPixelLow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numPixelHigh
            // 
            this.numPixelHigh.Location = new System.Drawing.Point(691, 102);
            this.numPixelHigh.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numPixelHigh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPixelHigh.Name = "numPixelHigh";
            this.numPixelHigh.Size = new System.Drawing.Size(120, 20);
            this.numPixelHigh.TabIndex = 16;
            this.numPixelHigh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lPixelHigh
            // 
            this.lPixelHigh.AutoSize = true;
            this.lPixelHigh.Location = new System.Drawing.Point(546, 104);
            this.lPixelHigh.Name = "lPixelHigh";
            this.lPixelHigh.Size = new System.Drawing.Size(140, 13);
            this.lPixelHigh.TabIndex = 15;
            this.lPixelHigh.Text = "First Pixel-Pos of High-Spec:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1048, 154);
            this.Controls.Add(this.numPixelHigh);
            this.Controls.Add(this.lPixelHigh);
            this.Controls.Add(this.numPixelLow);
            this.Controls.Add(this.lPixelLow);
            this.Controls.Add(this.cConvert);
            this.Controls.Add(this.cbCSV);
            this.Controls.Add(this.lHigh);
            this.Controls.Add(this.lLow);
            this.Controls.Add(this.lFolder);
            this.Controls.Add(this.bGenerate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.lWavelength);
            this.Controls.Add(this.tbWave);
            this.Controls.Add(this.bPath);
            this.Controls.Add(this.bHighWave);
            this.Controls.Add(this.bLowWave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Spec Merge V1.1 - Freeware - Telsaro Prisator Austria - www.lorrarix.example";
            ((System.ComponentModel.ISupportInitialize)(this.numPixelLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bLowWave;
        private System.Windows.Forms.Button bHighWave;
        private System.Windows.Forms.Button bPath;
        private System.Windows.Forms.TextBox tbWave;
        private System.Windows.Forms.Label lWavelength;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Button bGenerate;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label lFolder;
        private System.Windows.Forms.Label lLow;
        private System.Windows.Forms.Label lHigh;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox cbCSV;
        private System.Windows.Forms.CheckBox cConvert;
        private System.Windows.Forms.Label lPixelLow;
        private System.Windows.Forms.NumericUpDown numPixelLow;
        private System.Windows.Forms.NumericUpDown numPixelHigh;
        private System.Windows.Forms.Label lPixelHigh;
    }
}
