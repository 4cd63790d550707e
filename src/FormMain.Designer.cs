namespace Mayhem
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.WMPMusic = new AxWMPLib.AxWindowsMediaPlayer();
            this.WMPDie = new AxWMPLib.AxWindowsMediaPlayer();
            this.WMPRocketFlight = new AxWMPLib.AxWindowsMediaPlayer();
            this.WMPRocketBang = new AxWMPLib.AxWindowsMediaPlayer();
            this.pictureBoxResult = new System.Windows.Forms.PictureBox();
            this.timerResult = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPMusic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPDie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPRocketFlight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPRocketBang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(321, 374);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.pictureBoxInfo.Location = new System.Drawing.Point(327, 0);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(155, 363);
            this.pictureBoxInfo.TabIndex = 1;
            this.pictureBoxInfo.TabStop = false;
            this.pictureBoxInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxInfo_Paint);
            // 
            // timer1
            // 
            this.timer1.Interval = 15;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // WMPMusic
            // 
            this.WMPMusic.Enabled = true;
            this.WMPMusic.Location = new System.Drawing.Point(529, 32);
            this.WMPMusic.Name = "WMPMusic";
            this.WMPMusic.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WMPMusic.OcxState")));
            this.WMPMusic.Size = new System.Drawing.Size(75, 47);
            this.WMPMusic.TabIndex = 2;
            this.WMPMusic.Visible = false;
            // 
            // WMPDie
            // 
            this.WMPDie.Enabled = true;
            this.WMPDie.Location = new System.Drawing.Point(529, 108);
            this.WMPDie.Name = "WMPDie";
            this.WMPDie.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WMPDie.OcxState")));
            this.WMPDie.Size = new System.Drawing.Size(75, 48);
            this.WMPDie.TabIndex = 3;
            this.WMPDie.Visible = false;
            // 
            // WMPRocketFlight
            // 
            this.WMPRocketFlight.Enabled = true;
            this.WMPRocketFlight.Location = new System.Drawing.Point(529, 186);
            this.WMPRocketFlight.Name = "WMPRocketFlight";
            this.WMPRocketFlight.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WMPRocketFlight.OcxState")));
            this.WMPRocketFlight.Size = new System.Drawing.Size(75, 48);
            this.WMPRocketFlight.TabIndex = 4;
            this.WMPRocketFlight.Visible = false;
            // 
            // WMPRocketBang
            // 
            this.WMPRocketBang.Enabled = true;
            this.WMPRocketBang.Location = new System.Drawing.Point(529, 261);
            this.WMPRocketBang.Name = "WMPRocketBang";
            this.WMPRocketBang.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WMPRocketBang.OcxState")));
            this.WMPRocketBang.Size = new System.Drawing.Size(75, 47);
            this.WMPRocketBang.TabIndex = 5;
            this.WMPRocketBang.Visible = false;
            // 
            // pictureBoxResult
            // 
            this.pictureBoxResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxResult.Location = new System.Drawing.Point(504, 337);
            this.pictureBoxResult.Name = "pictureBoxResult";
            this.pictureBoxResult.Size = new System.Drawing.Size(100, 50);
            this.pictureBoxResult.TabIndex = 6;
            this.pictureBoxResult.TabStop = false;
            this.pictureBoxResult.Visible = false;
            this.pictureBoxResult.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxResult_Paint);
            // 
            // timerResult
            // 
            this.timerResult.Interval = 10;
            this.timerResult.Tick += new System.EventHandler(this.timerResult_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 399);
            this.Controls.Add(this.pictureBoxResult);
            this.Controls.Add(this.WMPRocketBang);
            this.Controls.Add(this.WMPRocketFlight);
            this.Controls.Add(this.WMPDie);
            this.Controls.Add(this.WMPMusic);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.Text = "Mayhem v1.2";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPMusic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPDie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPRocketFlight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WMPRocketBang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Timer timer1;
        private AxWMPLib.AxWindowsMediaPlayer WMPMusic;
        private AxWMPLib.AxWindowsMediaPlayer WMPDie;
        private AxWMPLib.AxWindowsMediaPlayer WMPRocketFlight;
        private AxWMPLib.AxWindowsMediaPlayer WMPRocketBang;
        private System.Windows.Forms.PictureBox pictureBoxResult;
        private System.Windows.Forms.Timer timerResult;


    }
}
