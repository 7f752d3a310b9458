namespace ImageBank.ExportTool
{
    partial class FormMain
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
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
            this.groupBoxDB = new System.Windows.Forms.GroupBox();
            this.buttonDBLoad = new System.Windows.Forms.Button();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.comboBoxDatabase = new System.Windows.Forms.ComboBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.comboBoxAuthenticationMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.groupBoxPath = new System.Windows.Forms.GroupBox();
            this.labelTargetPath = new System.Windows.Forms.Label();
            this.buttonSetTargetPath = new System.Windows.Forms.Button();
            this.textBoxTargetPath = new System.Windows.Forms.TextBox();
            this.radioButtonCopy = new System.Windows.Forms.RadioButton();
            this.radioButtonMove = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSetPath = new System.Windows.Forms.Button();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.buttonDoWork = new System.Windows.Forms.Button();
            this.buttonInfoOk = new System.Windows.Forms.Button();
            this.buttonCheckData = new System.Windows.Forms.Button();
            this.groupBoxDB.SuspendLayout();
            this.groupBoxPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDB
            // 
            this.groupBoxDB.Controls.Add(this.buttonDBLoad);
            this.groupBoxDB.Controls.Add(this.labelDatabase);
            this.groupBoxDB.Controls.Add(this.comboBoxDatabase);
            this.groupBoxDB.Controls.Add(this.labelPassword);
            this.groupBoxDB.Controls.Add(this.labelUserName);
            this.groupBoxDB.Controls.Add(this.label2);
            this.groupBoxDB.Controls.Add(this.textBoxPassword);
            this.groupBoxDB.Controls.Add(this.textBoxUserName);
            this.groupBoxDB.Controls.Add(this.comboBoxAuthenticationMode);
            this.groupBoxDB.Controls.Add(this.label1);
            this.groupBoxDB.Controls.Add(this.textBoxServerName);
            this.groupBoxDB.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDB.Name = "groupBoxDB";
            this.groupBoxDB.Size = new System.Drawing.Size(293, 185);
            this.groupBoxDB.TabIndex = 0;
            this.groupBoxDB.TabStop = false;
            this.groupBoxDB.Text = "Databas";
            // 
            // buttonDBLoad
            // 
            this.buttonDBLoad.Location = new System.Drawing.Point(248, 144);
            this.buttonDBLoad.Name = "buttonDBLoad";
            this.buttonDBLoad.Size = new System.Drawing.Size(29, 23);
            this.buttonDBLoad.TabIndex = 10;
            this.buttonDBLoad.Text = "...";
            this.buttonDBLoad.UseVisualStyleBackColor = true;
            this.buttonDBLoad.Click += new System.EventHandler(this.ButtonDbLoadClick);
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(6, 149);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(73, 13);
            this.labelDatabase.TabIndex = 9;
            this.labelDatabase.Text = "Databasnamn";
            this.labelDatabase.DoubleClick += new System.EventHandler(this.LabelDatabaseDoubleClick);
            // 
            // comboBoxDatabase
            // 
            this.comboBoxDatabase.FormattingEnabled = true;
            this.comboBoxDatabase.Location = new System.Drawing.Point(120, 146);
            this.comboBoxDatabase.Name = "comboBoxDatabase";
            this.comboBoxDatabase.Size = new System.Drawing.Size(122, 21);
            this.comboBoxDatabase.TabIndex = 8;
            this.comboBoxDatabase.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDatabaseSelectedIndexChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(6, 111);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(51, 13);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Text = "Lösenord";
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(6, 85);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(79, 13);
            this.labelUserName.TabIndex = 6;
            this.labelUserName.Text = "Användarnamn";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Autentiseringsmetod";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(120, 108);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(158, 20);
            this.textBoxPassword.TabIndex = 4;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(120, 82);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(158, 20);
            this.textBoxUserName.TabIndex = 3;
            // 
            // comboBoxAuthenticationMode
            // 
            this.comboBoxAuthenticationMode.FormattingEnabled = true;
            this.comboBoxAuthenticationMode.Location = new System.Drawing.Point(120, 55);
            this.comboBoxAuthenticationMode.Name = "comboBoxAuthenticationMode";
            this.comboBoxAuthenticationMode.Size = new System.Drawing.Size(158, 21);
            this.comboBoxAuthenticationMode.TabIndex = 2;
            this.comboBoxAuthenticationMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuthenticationModeSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Servernamn";
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(120, 23);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(158, 20);
            this.textBoxServerName.TabIndex = 0;
            this.textBoxServerName.Text = "(local)";
            // 
            // groupBoxPath
            // 
            this.groupBoxPath.Controls.Add(this.labelTargetPath);
            this.groupBoxPath.Controls.Add(this.buttonSetTargetPath);
            this.groupBoxPath.Controls.Add(this.textBoxTargetPath);
            this.groupBoxPath.Controls.Add(this.radioButtonCopy);
            this.groupBoxPath.Controls.Add(this.radioButtonMove);
            this.groupBoxPath.Controls.Add(this.label6);
            this.groupBoxPath.Controls.Add(this.buttonSetPath);
            this.groupBoxPath.Controls.Add(this.textBoxPath);
            this.groupBoxPath.Location = new System.Drawing.Point(12, 203);
            this.groupBoxPath.Name = "groupBoxPath";
            this.groupBoxPath.Size = new System.Drawing.Size(293, 177);
            this.groupBoxPath.TabIndex = 1;
            this.groupBoxPath.TabStop = false;
            this.groupBoxPath.Text = "Filstruktur";
            // 
            // labelTargetPath
            // 
            this.labelTargetPath.AutoSize = true;
            this.labelTargetPath.Enabled = false;
            this.labelTargetPath.Location = new System.Drawing.Point(6, 128);
            this.labelTargetPath.Name = "labelTargetPath";
            this.labelTargetPath.Size = new System.Drawing.Size(140, 13);
            this.labelTargetPath.TabIndex = 17;
            this.labelTargetPath.Text = "Sökväg till kopierad bilddata";
            // 
            // buttonSetTargetPath
            // 
            this.buttonSetTargetPath.Enabled = false;
            this.buttonSetTargetPath.Location = new System.Drawing.Point(248, 142);
            this.buttonSetTargetPath.Name = "buttonSetTargetPath";
            this.buttonSetTargetPath.Size = new System.Drawing.Size(29, 23);
            this.buttonSetTargetPath.TabIndex = 16;
            this.buttonSetTargetPath.Text = "...";
            this.buttonSetTargetPath.UseVisualStyleBackColor = true;
            this.buttonSetTargetPath.Click += new System.EventHandler(this.ButtonSetTargetPathClick);
            // 
            // textBoxTargetPath
            // 
            this.textBoxTargetPath.Enabled = false;
            this.textBoxTargetPath.Location = new System.Drawing.Point(9, 144);
            this.textBoxTargetPath.Name = "textBoxTargetPath";
            this.textBoxTargetPath.Size = new System.Drawing.Size(233, 20);
            this.textBoxTargetPath.TabIndex = 15;
            // 
            // radioButtonCopy
            // 
            this.radioButtonCopy.AutoSize = true;
            this.radioButtonCopy.Location = new System.Drawing.Point(9, 99);
            this.radioButtonCopy.Name = "radioButtonCopy";
            this.radioButtonCopy.Size = new System.Drawing.Size(151, 17);
            this.radioButtonCopy.TabIndex = 14;
            this.radioButtonCopy.TabStop = true;
            this.radioButtonCopy.Text = "Kopiera till ny mappstruktur";
            this.radioButtonCopy.UseVisualStyleBackColor = true;
            this.radioButtonCopy.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // radioButtonMove
            // 
            this.radioButtonMove.AutoSize = true;
            this.radioButtonMove.Location = new System.Drawing.Point(9, 75);
            this.radioButtonMove.Name = "radioButtonMove";
            this.radioButtonMove.Size = new System.Drawing.Size(165, 17);
            this.radioButtonMove.TabIndex = 13;
            this.radioButtonMove.TabStop = true;
            this.radioButtonMove.Text = "Döp om befintlig mappstruktur";
            this.radioButtonMove.UseVisualStyleBackColor = true;
            this.radioButtonMove.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Sökväg till bilddata";
            // 
            // buttonSetPath
            // 
            this.buttonSetPath.Location = new System.Drawing.Point(248, 46);
            this.buttonSetPath.Name = "buttonSetPath";
            this.buttonSetPath.Size = new System.Drawing.Size(29, 23);
            this.buttonSetPath.TabIndex = 11;
            this.buttonSetPath.Text = "...";
            this.buttonSetPath.UseVisualStyleBackColor = true;
            this.buttonSetPath.Click += new System.EventHandler(this.ButtonSetPathClick);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(9, 48);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(233, 20);
            this.textBoxPath.TabIndex = 1;
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInfo.BackColor = System.Drawing.Color.White;
            this.textBoxInfo.Location = new System.Drawing.Point(321, 18);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxInfo.Size = new System.Drawing.Size(386, 362);
            this.textBoxInfo.TabIndex = 2;
            this.textBoxInfo.TabStop = false;
            this.textBoxInfo.Text = @"Kom igång:
Det här verktyget omdöper befintliga mappar med bilddata. Patienter som är på formatet personnr10 ska kodas om till PId och ImageSets på formatet yyyy-MM-dd ska kodas om till IsId. Exempel :
(PersNr + )C:\Bilddata\1234567890\2011-01-01\
ska kodas om till
C:\Bilddata\1225\IsId_3452
1. Ange rotmappen på vilken sökningen ska börja från. DB kopplingen baseras på denna mapp, databasen som används måste ha aktuella mappnamn.
2. Ange/koppla upp databasen
3. Välj om data ska döpas om i befintlig mappstruktur eller om den ska kopieras till ny filstruktur.
4. Kontrollera att informationen är korrekt.
5. Kör uppgiften
PASSWORD_PLACEHOLDER";
            // 
            // buttonDoWork
            // 
            this.buttonDoWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDoWork.Enabled = false;
            this.buttonDoWork.Location = new System.Drawing.Point(580, 388);
            this.buttonDoWork.Name = "buttonDoWork";
            this.buttonDoWork.Size = new System.Drawing.Size(127, 23);
            this.buttonDoWork.TabIndex = 3;
            this.buttonDoWork.Text = "Byt namn på mappar";
            this.buttonDoWork.UseVisualStyleBackColor = true;
            this.buttonDoWork.Click += new System.EventHandler(this.ButtonDoWorkClick);
            // 
            // buttonInfoOk
            // 
            this.buttonInfoOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInfoOk.Location = new System.Drawing.Point(498, 387);
            this.buttonInfoOk.Name = "buttonInfoOk";
            this.buttonInfoOk.Size = new System.Drawing.Size(76, 23);
            this.buttonInfoOk.TabIndex = 4;
            this.buttonInfoOk.Text = "Ok";
            this.buttonInfoOk.UseVisualStyleBackColor = true;
            this.buttonInfoOk.Click += new System.EventHandler(this.ButtonInfoOkClick);
            // 
            // buttonCheckData
            // 
            this.buttonCheckData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCheckData.Location = new System.Drawing.Point(416, 386);
            this.buttonCheckData.Name = "buttonCheckData";
            this.buttonCheckData.Size = new System.Drawing.Size(76, 23);
            this.buttonCheckData.TabIndex = 5;
            this.buttonCheckData.Text = "Visa data";
            this.buttonCheckData.UseVisualStyleBackColor = true;
            this.buttonCheckData.Visible = false;
            this.buttonCheckData.Click += new System.EventHandler(this.ButtonCheckDataClick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 425);
            this.Controls.Add(this.buttonCheckData);
            this.Controls.Add(this.buttonInfoOk);
            this.Controls.Add(this.buttonDoWork);
            this.Controls.Add(this.textBoxInfo);
            this.Controls.Add(this.groupBoxPath);
            this.Controls.Add(this.groupBoxDB);
            this.Name = "FormMain";
            this.Text = "ImageBank Exportverktyg";
            this.Load += new System.EventHandler(this.FormMainLoad);
            this.groupBoxDB.ResumeLayout(false);
            this.groupBoxDB.PerformLayout();
            this.groupBoxPath.ResumeLayout(false);
            this.groupBoxPath.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDB;
        private System.Windows.Forms.Button buttonDBLoad;
        private System.Windows.Forms.Label labelDatabase;
        private System.Windows.Forms.ComboBox comboBoxDatabase;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.ComboBox comboBoxAuthenticationMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxServerName;
        private System.Windows.Forms.GroupBox groupBoxPath;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonSetPath;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.Button buttonDoWork;
        private System.Windows.Forms.Button buttonInfoOk;
        private System.Windows.Forms.RadioButton radioButtonCopy;
        private System.Windows.Forms.RadioButton radioButtonMove;
        private System.Windows.Forms.Label labelTargetPath;
        private System.Windows.Forms.Button buttonSetTargetPath;
        private System.Windows.Forms.TextBox textBoxTargetPath;
        private System.Windows.Forms.Button buttonCheckData;
    }
}
