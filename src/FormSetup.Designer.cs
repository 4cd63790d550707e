namespace Mayhem
{
    partial class FormSetup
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
            this.labelShape = new System.Windows.Forms.Label();
            this.checkBoxPlayer1 = new System.Windows.Forms.CheckBox();
            this.numericUpDownShape1 = new System.Windows.Forms.NumericUpDown();
            this.buttonColour1 = new System.Windows.Forms.Button();
            this.checkBoxAutoFire1 = new System.Windows.Forms.CheckBox();
            this.checkBoxPlayer2 = new System.Windows.Forms.CheckBox();
            this.numericUpDownShape2 = new System.Windows.Forms.NumericUpDown();
            this.buttonColour2 = new System.Windows.Forms.Button();
            this.checkBoxAutoFire2 = new System.Windows.Forms.CheckBox();
            this.checkBoxPlayer3 = new System.Windows.Forms.CheckBox();
            this.numericUpDownShape3 = new System.Windows.Forms.NumericUpDown();
            this.buttonColour3 = new System.Windows.Forms.Button();
            this.checkBoxAutoFire3 = new System.Windows.Forms.CheckBox();
            this.checkBoxSound = new System.Windows.Forms.CheckBox();
            this.checkBoxMusic = new System.Windows.Forms.CheckBox();
            this.checkBoxNumberMode = new System.Windows.Forms.CheckBox();
            this.checkBoxCarryOn = new System.Windows.Forms.CheckBox();
            this.labelGoodGuys = new System.Windows.Forms.Label();
            this.numericUpDownGoodGuys = new System.Windows.Forms.NumericUpDown();
            this.labelBadGuys = new System.Windows.Forms.Label();
            this.numericUpDownBadGuys = new System.Windows.Forms.NumericUpDown();
            this.labelScoreToWin = new System.Windows.Forms.Label();
            this.numericUpDownScoreToWin = new System.Windows.Forms.NumericUpDown();
            this.labelDifficulty = new System.Windows.Forms.Label();
            this.comboBoxDifficulty = new System.Windows.Forms.ComboBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShape1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShape2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShape3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoodGuys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBadGuys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScoreToWin)).BeginInit();
            this.SuspendLayout();
            // 
            // labelShape
            // 
            this.labelShape.Location = new System.Drawing.Point(100, 12);
            this.labelShape.Name = "labelShape";
            this.labelShape.Size = new System.Drawing.Size(50, 18);
            this.labelShape.Text = "Shape";
            // 
            // checkBoxPlayer1
            // 
            this.checkBoxPlayer1.Checked = true;
            this.checkBoxPlayer1.Location = new System.Drawing.Point(12, 35);
            this.checkBoxPlayer1.Name = "checkBoxPlayer1";
            this.checkBoxPlayer1.Size = new System.Drawing.Size(80, 24);
            this.checkBoxPlayer1.Text = "Player 1";
            // 
            // numericUpDownShape1
            // 
            this.numericUpDownShape1.Location = new System.Drawing.Point(100, 35);
            this.numericUpDownShape1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownShape1.Name = "numericUpDownShape1";
            this.numericUpDownShape1.Size = new System.Drawing.Size(50, 20);
            // 
            // buttonColour1
            // 
            this.buttonColour1.BackColor = System.Drawing.Color.Yellow;
            this.buttonColour1.Location = new System.Drawing.Point(160, 35);
            this.buttonColour1.Name = "buttonColour1";
            this.buttonColour1.Size = new System.Drawing.Size(60, 23);
            this.buttonColour1.Text = "Colour";
            this.buttonColour1.Click += new System.EventHandler(this.buttonColour_Click);
            // 
            // checkBoxAutoFire1
            // 
            this.checkBoxAutoFire1.Location = new System.Drawing.Point(230, 35);
            this.checkBoxAutoFire1.Name = "checkBoxAutoFire1";
            this.checkBoxAutoFire1.Size = new System.Drawing.Size(90, 24);
            this.checkBoxAutoFire1.Text = "Auto-fire";
            // 
            // checkBoxPlayer2
            // 
            this.checkBoxPlayer2.Location = new System.Drawing.Point(12, 65);
            this.checkBoxPlayer2.Name = "checkBoxPlayer2";
            this.checkBoxPlayer2.Size = new System.Drawing.Size(80, 24);
            this.checkBoxPlayer2.Text = "Player 2";
            // 
            // numericUpDownShape2
            // 
            this.numericUpDownShape2.Location = new System.Drawing.Point(100, 65);
            this.numericUpDownShape2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownShape2.Name = "numericUpDownShape2";
            this.numericUpDownShape2.Size = new System.Drawing.Size(50, 20);
            // 
            // buttonColour2
            // 
            this.buttonColour2.BackColor = System.Drawing.Color.Orange;
            this.buttonColour2.Location = new System.Drawing.Point(160, 65);
            this.buttonColour2.Name = "buttonColour2";
            this.buttonColour2.Size = new System.Drawing.Size(60, 23);
            this.buttonColour2.Text = "Colour";
            this.buttonColour2.Click += new System.EventHandler(this.buttonColour_Click);
            // 
            // checkBoxAutoFire2
            // 
            this.checkBoxAutoFire2.Location = new System.Drawing.Point(230, 65);
            this.checkBoxAutoFire2.Name = "checkBoxAutoFire2";
            this.checkBoxAutoFire2.Size = new System.Drawing.Size(90, 24);
            this.checkBoxAutoFire2.Text = "Auto-fire";
            // 
            // checkBoxPlayer3
            // 
            this.checkBoxPlayer3.Location = new System.Drawing.Point(12, 95);
            this.checkBoxPlayer3.Name = "checkBoxPlayer3";
            this.checkBoxPlayer3.Size = new System.Drawing.Size(80, 24);
            this.checkBoxPlayer3.Text = "Player 3";
            // 
            // numericUpDownShape3
            // 
            this.numericUpDownShape3.Location = new System.Drawing.Point(100, 95);
            this.numericUpDownShape3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownShape3.Name = "numericUpDownShape3";
            this.numericUpDownShape3.Size = new System.Drawing.Size(50, 20);
            // 
            // buttonColour3
            // 
            this.buttonColour3.BackColor = System.Drawing.Color.Magenta;
            this.buttonColour3.Location = new System.Drawing.Point(160, 95);
            this.buttonColour3.Name = "buttonColour3";
            this.buttonColour3.Size = new System.Drawing.Size(60, 23);
            this.buttonColour3.Text = "Colour";
            this.buttonColour3.Click += new System.EventHandler(this.buttonColour_Click);
            // 
            // checkBoxAutoFire3
            // 
            this.checkBoxAutoFire3.Location = new System.Drawing.Point(230, 95);
            this.checkBoxAutoFire3.Name = "checkBoxAutoFire3";
            this.checkBoxAutoFire3.Size = new System.Drawing.Size(90, 24);
            this.checkBoxAutoFire3.Text = "Auto-fire";
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.Checked = true;
            this.checkBoxSound.Location = new System.Drawing.Point(12, 135);
            this.checkBoxSound.Name = "checkBoxSound";
            this.checkBoxSound.Size = new System.Drawing.Size(160, 24);
            this.checkBoxSound.Text = "Sound";
            // 
            // checkBoxMusic
            // 
            this.checkBoxMusic.Checked = true;
            this.checkBoxMusic.Location = new System.Drawing.Point(12, 160);
            this.checkBoxMusic.Name = "checkBoxMusic";
            this.checkBoxMusic.Size = new System.Drawing.Size(160, 24);
            this.checkBoxMusic.Text = "Music";
            // 
            // checkBoxNumberMode
            // 
            this.checkBoxNumberMode.Location = new System.Drawing.Point(12, 185);
            this.checkBoxNumberMode.Name = "checkBoxNumberMode";
            this.checkBoxNumberMode.Size = new System.Drawing.Size(160, 24);
            this.checkBoxNumberMode.Text = "Number mode";
            // 
            // checkBoxCarryOn
            // 
            this.checkBoxCarryOn.Location = new System.Drawing.Point(12, 210);
            this.checkBoxCarryOn.Name = "checkBoxCarryOn";
            this.checkBoxCarryOn.Size = new System.Drawing.Size(160, 24);
            this.checkBoxCarryOn.Text = "Good guys carry on";
            // 
            // labelGoodGuys
            // 
            this.labelGoodGuys.Location = new System.Drawing.Point(190, 138);
            this.labelGoodGuys.Name = "labelGoodGuys";
            this.labelGoodGuys.Size = new System.Drawing.Size(95, 18);
            this.labelGoodGuys.Text = "Good guys";
            // 
            // numericUpDownGoodGuys
            // 
            this.numericUpDownGoodGuys.Location = new System.Drawing.Point(290, 135);
            this.numericUpDownGoodGuys.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownGoodGuys.Name = "numericUpDownGoodGuys";
            this.numericUpDownGoodGuys.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownGoodGuys.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // labelBadGuys
            // 
            this.labelBadGuys.Location = new System.Drawing.Point(190, 163);
            this.labelBadGuys.Name = "labelBadGuys";
            this.labelBadGuys.Size = new System.Drawing.Size(95, 18);
            this.labelBadGuys.Text = "Bad guys";
            // 
            // numericUpDownBadGuys
            // 
            this.numericUpDownBadGuys.Location = new System.Drawing.Point(290, 160);
            this.numericUpDownBadGuys.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownBadGuys.Name = "numericUpDownBadGuys";
            this.numericUpDownBadGuys.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownBadGuys.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labelScoreToWin
            // 
            this.labelScoreToWin.Location = new System.Drawing.Point(190, 188);
            this.labelScoreToWin.Name = "labelScoreToWin";
            this.labelScoreToWin.Size = new System.Drawing.Size(95, 18);
            this.labelScoreToWin.Text = "Score to win";
            // 
            // numericUpDownScoreToWin
            // 
            this.numericUpDownScoreToWin.Location = new System.Drawing.Point(290, 185);
            this.numericUpDownScoreToWin.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownScoreToWin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownScoreToWin.Name = "numericUpDownScoreToWin";
            this.numericUpDownScoreToWin.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownScoreToWin.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // labelDifficulty
            // 
            this.labelDifficulty.Location = new System.Drawing.Point(190, 213);
            this.labelDifficulty.Name = "labelDifficulty";
            this.labelDifficulty.Size = new System.Drawing.Size(95, 18);
            this.labelDifficulty.Text = "Difficulty";
            // 
            // comboBoxDifficulty
            // 
            this.comboBoxDifficulty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDifficulty.Items.AddRange(new object[] {
            "very_easy",
            "easy",
            "medium",
            "hard",
            "very_hard"});
            this.comboBoxDifficulty.Location = new System.Drawing.Point(290, 210);
            this.comboBoxDifficulty.Name = "comboBoxDifficulty";
            this.comboBoxDifficulty.Size = new System.Drawing.Size(95, 21);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(190, 250);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(95, 23);
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonQuit.Location = new System.Drawing.Point(290, 250);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(95, 23);
            this.buttonQuit.Text = "Quit";
            // 
            // FormSetup
            // 
            this.AcceptButton = this.buttonStart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonQuit;
            this.ClientSize = new System.Drawing.Size(400, 290);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.comboBoxDifficulty);
            this.Controls.Add(this.labelDifficulty);
            this.Controls.Add(this.numericUpDownScoreToWin);
            this.Controls.Add(this.labelScoreToWin);
            this.Controls.Add(this.numericUpDownBadGuys);
            this.Controls.Add(this.labelBadGuys);
            this.Controls.Add(this.numericUpDownGoodGuys);
            this.Controls.Add(this.labelGoodGuys);
            this.Controls.Add(this.checkBoxCarryOn);
            this.Controls.Add(this.checkBoxNumberMode);
            this.Controls.Add(this.checkBoxMusic);
            this.Controls.Add(this.checkBoxSound);
            this.Controls.Add(this.checkBoxAutoFire3);
            this.Controls.Add(this.buttonColour3);
            this.Controls.Add(this.numericUpDownShape3);
            this.Controls.Add(this.checkBoxPlayer3);
            this.Controls.Add(this.checkBoxAutoFire2);
            this.Controls.Add(this.buttonColour2);
            this.Controls.Add(this.numericUpDownShape2);
            this.Controls.Add(this.checkBoxPlayer2);
            this.Controls.Add(this.checkBoxAutoFire1);
            this.Controls.Add(this.buttonColour1);
            this.Controls.Add(this.numericUpDownShape1);
            this.Controls.Add(this.checkBoxPlayer1);
            this.Controls.Add(this.labelShape);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Setup";
            this.Load += new System.EventHandler(this.FormSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShape1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShape2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShape3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoodGuys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBadGuys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownScoreToWin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelShape;
        private System.Windows.Forms.CheckBox checkBoxPlayer1;
        private System.Windows.Forms.NumericUpDown numericUpDownShape1;
        private System.Windows.Forms.Button buttonColour1;
        private System.Windows.Forms.CheckBox checkBoxAutoFire1;
        private System.Windows.Forms.CheckBox checkBoxPlayer2;
        private System.Windows.Forms.NumericUpDown numericUpDownShape2;
        private System.Windows.Forms.Button buttonColour2;
        private System.Windows.Forms.CheckBox checkBoxAutoFire2;
        private System.Windows.Forms.CheckBox checkBoxPlayer3;
        private System.Windows.Forms.NumericUpDown numericUpDownShape3;
        private System.Windows.Forms.Button buttonColour3;
        private System.Windows.Forms.CheckBox checkBoxAutoFire3;
        private System.Windows.Forms.CheckBox checkBoxSound;
        private System.Windows.Forms.CheckBox checkBoxMusic;
        private System.Windows.Forms.CheckBox checkBoxNumberMode;
        private System.Windows.Forms.CheckBox checkBoxCarryOn;
        private System.Windows.Forms.Label labelGoodGuys;
        private System.Windows.Forms.NumericUpDown numericUpDownGoodGuys;
        private System.Windows.Forms.Label labelBadGuys;
        private System.Windows.Forms.NumericUpDown numericUpDownBadGuys;
        private System.Windows.Forms.Label labelScoreToWin;
        private System.Windows.Forms.NumericUpDown numericUpDownScoreToWin;
        private System.Windows.Forms.Label labelDifficulty;
        private System.Windows.Forms.ComboBox comboBoxDifficulty;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonQuit;
    }
}
