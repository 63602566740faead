namespace NorroTor
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mUartGroup = new TX.Framework.WindowUI.Controls.TXGroupBox();
            this.mComModuleList = new CCWin.SkinControl.SkinComboBox();
            this.mComDeviceList = new CCWin.SkinControl.SkinComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mBtnScanSerialPort = new TX.Framework.WindowUI.Controls.TXButton();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mLabPercent = new System.Windows.Forms.Label();
            this.mTextFileName = new TX.Framework.WindowUI.Controls.TXTextBox();
            this.mTextFilePath = new TX.Framework.WindowUI.Controls.TXTextBox();
            this.mTextFileSize = new TX.Framework.WindowUI.Controls.TXTextBox();
            this.mTextStartAddr = new TX.Framework.WindowUI.Controls.TXTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mTextCheckSum = new TX.Framework.WindowUI.Controls.TXTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mBtnOpenFile = new TX.Framework.WindowUI.Controls.TXButton();
            this.mBtnStartICP = new TX.Framework.WindowUI.Controls.TXButton();
            this.txGroupBox2 = new TX.Framework.WindowUI.Controls.TXGroupBox();
            this.mRichTextBin = new System.Windows.Forms.RichTextBox();
            this.mTextLogcat = new CustomControl.LogRichTextBox();
            this.txGroupBox3 = new TX.Framework.WindowUI.Controls.TXGroupBox();
            this.mRProgressBar = new CCWin.SkinControl.SkinProgressIndicator();
            this.txGroupBox1 = new TX.Framework.WindowUI.Controls.TXGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mUartGroup.SuspendLayout();
            this.txGroupBox2.SuspendLayout();
            this.txGroupBox3.SuspendLayout();
            this.txGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mUartGroup
            // 
            this.mUartGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mUartGroup.BackColor = System.Drawing.Color.Transparent;
            this.mUartGroup.BorderColor = System.Drawing.Color.Tomato;
            this.mUartGroup.BorderStyle = TX.Framework.WindowUI.EnumBorderStyle.QQStyle;
            this.mUartGroup.CaptionColor = System.Drawing.Color.DeepSkyBlue;
            this.mUartGroup.CaptionFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mUartGroup.Controls.Add(this.mComModuleList);
            this.mUartGroup.Controls.Add(this.mComDeviceList);
            this.mUartGroup.Controls.Add(this.label1);
            this.mUartGroup.Controls.Add(this.mBtnScanSerialPort);
            this.mUartGroup.Location = new System.Drawing.Point(14, 50);
            this.mUartGroup.Name = "mUartGroup";
            this.mUartGroup.Size = new System.Drawing.Size(957, 73);
            this.mUartGroup.TabIndex = 0;
            this.mUartGroup.TabStop = false;
            this.mUartGroup.Text = "选择串口";
            this.mUartGroup.TextMargin = 6;
            // 
            // mComModuleList
            // 
            this.mComModuleList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mComModuleList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComModuleList.ForeColor = System.Drawing.Color.SteelBlue;
            this.mComModuleList.FormattingEnabled = true;
            this.mComModuleList.Location = new System.Drawing.Point(770, 30);
            this.mComModuleList.Name = "mComModuleList";
            this.mComModuleList.Size = new System.Drawing.Size(158, 24);
            this.mComModuleList.TabIndex = 4;
            this.mComModuleList.WaterText = "";
            this.mComModuleList.SelectedIndexChanged += new System.EventHandler(this.mComModuleList_SelectedIndexChanged);
            // 
            // mComDeviceList
            // 
            this.mComDeviceList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mComDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComDeviceList.ForeColor = System.Drawing.Color.Teal;
            this.mComDeviceList.FormattingEnabled = true;
            this.mComDeviceList.Location = new System.Drawing.Point(128, 30);
            this.mComDeviceList.Name = "mComDeviceList";
            this.mComDeviceList.Size = new System.Drawing.Size(558, 24);
            this.mComDeviceList.TabIndex = 3;
            this.mComDeviceList.WaterText = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label1.Location = new System.Drawing.Point(708, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "模块型号";
            // 
            // mBtnScanSerialPort
            // 
            this.mBtnScanSerialPort.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mBtnScanSerialPort.CornerRadius = 4;
            this.mBtnScanSerialPort.ForeColor = System.Drawing.Color.SteelBlue;
            this.mBtnScanSerialPort.Image = null;
            this.mBtnScanSerialPort.Location = new System.Drawing.Point(22, 27);
            this.mBtnScanSerialPort.Name = "mBtnScanSerialPort";
            this.mBtnScanSerialPort.Size = new System.Drawing.Size(100, 28);
            this.mBtnScanSerialPort.TabIndex = 0;
            this.mBtnScanSerialPort.Text = "搜索可用串口";
            this.mBtnScanSerialPort.UseVisualStyleBackColor = true;
            this.mBtnScanSerialPort.Click += new System.EventHandler(this.mBtnScanSerialPort_Click);
            // 
            // mProgressBar
            // 
            this.mProgressBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mProgressBar.Location = new System.Drawing.Point(6, 596);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Size = new System.Drawing.Size(921, 18);
            this.mProgressBar.TabIndex = 1;
            // 
            // mLabPercent
            // 
            this.mLabPercent.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mLabPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.mLabPercent.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabPercent.ForeColor = System.Drawing.Color.Firebrick;
            this.mLabPercent.Location = new System.Drawing.Point(931, 596);
            this.mLabPercent.Name = "mLabPercent";
            this.mLabPercent.Size = new System.Drawing.Size(43, 19);
            this.mLabPercent.TabIndex = 2;
            this.mLabPercent.Text = "0%";
            this.mLabPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mTextFileName
            // 
            this.mTextFileName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextFileName.BackColor = System.Drawing.Color.Transparent;
            this.mTextFileName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.mTextFileName.CornerRadius = 3;
            this.mTextFileName.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mTextFileName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mTextFileName.HeightLightBolorColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(67)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.mTextFileName.Image = null;
            this.mTextFileName.ImageSize = new System.Drawing.Size(0, 0);
            this.mTextFileName.Location = new System.Drawing.Point(101, 16);
            this.mTextFileName.Name = "mTextFileName";
            this.mTextFileName.Padding = new System.Windows.Forms.Padding(2);
            this.mTextFileName.PasswordChar = '\0';
            this.mTextFileName.Required = false;
            this.mTextFileName.Size = new System.Drawing.Size(455, 22);
            this.mTextFileName.TabIndex = 3;
            // 
            // mTextFilePath
            // 
            this.mTextFilePath.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextFilePath.BackColor = System.Drawing.Color.Transparent;
            this.mTextFilePath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.mTextFilePath.CornerRadius = 3;
            this.mTextFilePath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mTextFilePath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mTextFilePath.HeightLightBolorColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(67)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.mTextFilePath.Image = null;
            this.mTextFilePath.ImageSize = new System.Drawing.Size(0, 0);
            this.mTextFilePath.Location = new System.Drawing.Point(101, 58);
            this.mTextFilePath.Name = "mTextFilePath";
            this.mTextFilePath.Padding = new System.Windows.Forms.Padding(2);
            this.mTextFilePath.PasswordChar = '\0';
            this.mTextFilePath.Required = false;
            this.mTextFilePath.Size = new System.Drawing.Size(455, 22);
            this.mTextFilePath.TabIndex = 3;
            // 
            // mTextFileSize
            // 
            this.mTextFileSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextFileSize.BackColor = System.Drawing.Color.Transparent;
            this.mTextFileSize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.mTextFileSize.CornerRadius = 3;
            this.mTextFileSize.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mTextFileSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mTextFileSize.HeightLightBolorColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(67)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.mTextFileSize.Image = null;
            this.mTextFileSize.ImageSize = new System.Drawing.Size(0, 0);
            this.mTextFileSize.Location = new System.Drawing.Point(101, 100);
            this.mTextFileSize.Name = "mTextFileSize";
            this.mTextFileSize.Padding = new System.Windows.Forms.Padding(2);
            this.mTextFileSize.PasswordChar = '\0';
            this.mTextFileSize.Required = false;
            this.mTextFileSize.Size = new System.Drawing.Size(178, 22);
            this.mTextFileSize.TabIndex = 3;
            // 
            // mTextStartAddr
            // 
            this.mTextStartAddr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextStartAddr.BackColor = System.Drawing.Color.Transparent;
            this.mTextStartAddr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.mTextStartAddr.CornerRadius = 3;
            this.mTextStartAddr.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mTextStartAddr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mTextStartAddr.HeightLightBolorColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(67)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.mTextStartAddr.Image = null;
            this.mTextStartAddr.ImageSize = new System.Drawing.Size(0, 0);
            this.mTextStartAddr.Location = new System.Drawing.Point(101, 142);
            this.mTextStartAddr.Name = "mTextStartAddr";
            this.mTextStartAddr.Padding = new System.Windows.Forms.Padding(2);
            this.mTextStartAddr.PasswordChar = '\0';
            this.mTextStartAddr.Required = false;
            this.mTextStartAddr.Size = new System.Drawing.Size(178, 22);
            this.mTextStartAddr.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(27, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "文件名：";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(27, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "文件路径：";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Location = new System.Drawing.Point(27, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "文件大小：";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Location = new System.Drawing.Point(27, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "基地址：";
            // 
            // mTextCheckSum
            // 
            this.mTextCheckSum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mTextCheckSum.BackColor = System.Drawing.Color.Transparent;
            this.mTextCheckSum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.mTextCheckSum.CornerRadius = 3;
            this.mTextCheckSum.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mTextCheckSum.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mTextCheckSum.HeightLightBolorColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(67)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.mTextCheckSum.Image = null;
            this.mTextCheckSum.ImageSize = new System.Drawing.Size(0, 0);
            this.mTextCheckSum.Location = new System.Drawing.Point(378, 100);
            this.mTextCheckSum.Name = "mTextCheckSum";
            this.mTextCheckSum.Padding = new System.Windows.Forms.Padding(2);
            this.mTextCheckSum.PasswordChar = '\0';
            this.mTextCheckSum.Required = false;
            this.mTextCheckSum.Size = new System.Drawing.Size(178, 22);
            this.mTextCheckSum.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label6.Location = new System.Drawing.Point(317, 103);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "校验值：";
            // 
            // mBtnOpenFile
            // 
            this.mBtnOpenFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mBtnOpenFile.CornerRadius = 4;
            this.mBtnOpenFile.ForeColor = System.Drawing.Color.SteelBlue;
            this.mBtnOpenFile.Image = null;
            this.mBtnOpenFile.Location = new System.Drawing.Point(125, 177);
            this.mBtnOpenFile.Name = "mBtnOpenFile";
            this.mBtnOpenFile.Size = new System.Drawing.Size(100, 28);
            this.mBtnOpenFile.TabIndex = 0;
            this.mBtnOpenFile.Text = "打开文件";
            this.mBtnOpenFile.UseVisualStyleBackColor = true;
            this.mBtnOpenFile.Click += new System.EventHandler(this.mBtnOpenFile_Click);
            // 
            // mBtnStartICP
            // 
            this.mBtnStartICP.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mBtnStartICP.CornerRadius = 4;
            this.mBtnStartICP.ForeColor = System.Drawing.Color.SteelBlue;
            this.mBtnStartICP.Image = null;
            this.mBtnStartICP.Location = new System.Drawing.Point(345, 177);
            this.mBtnStartICP.Name = "mBtnStartICP";
            this.mBtnStartICP.Size = new System.Drawing.Size(100, 28);
            this.mBtnStartICP.TabIndex = 0;
            this.mBtnStartICP.Text = "开始升级";
            this.mBtnStartICP.UseVisualStyleBackColor = true;
            this.mBtnStartICP.Click += new System.EventHandler(this.mBtnStartICP_Click);
            // 
            // txGroupBox2
            // 
            this.txGroupBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.txGroupBox2.BorderColor = System.Drawing.Color.Coral;
            this.txGroupBox2.BorderStyle = TX.Framework.WindowUI.EnumBorderStyle.QQStyle;
            this.txGroupBox2.CaptionColor = System.Drawing.Color.Black;
            this.txGroupBox2.CaptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.txGroupBox2.Controls.Add(this.mRichTextBin);
            this.txGroupBox2.CornerRadius = 10;
            this.txGroupBox2.Location = new System.Drawing.Point(11, 368);
            this.txGroupBox2.Name = "txGroupBox2";
            this.txGroupBox2.Size = new System.Drawing.Size(578, 226);
            this.txGroupBox2.TabIndex = 5;
            this.txGroupBox2.TabStop = false;
            this.txGroupBox2.TextMargin = 10;
            // 
            // mRichTextBin
            // 
            this.mRichTextBin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.mRichTextBin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mRichTextBin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mRichTextBin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mRichTextBin.Location = new System.Drawing.Point(3, 19);
            this.mRichTextBin.Name = "mRichTextBin";
            this.mRichTextBin.ReadOnly = true;
            this.mRichTextBin.Size = new System.Drawing.Size(572, 204);
            this.mRichTextBin.TabIndex = 0;
            this.mRichTextBin.Text = "";
            // 
            // mTextLogcat
            // 
            this.mTextLogcat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.mTextLogcat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTextLogcat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTextLogcat.Location = new System.Drawing.Point(3, 19);
            this.mTextLogcat.Name = "mTextLogcat";
            this.mTextLogcat.Size = new System.Drawing.Size(364, 430);
            this.mTextLogcat.TabIndex = 4;
            this.mTextLogcat.Text = "";
            // 
            // txGroupBox3
            // 
            this.txGroupBox3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.txGroupBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(168)))), ((int)(((byte)(192)))));
            this.txGroupBox3.CaptionColor = System.Drawing.Color.Black;
            this.txGroupBox3.CaptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.txGroupBox3.Controls.Add(this.mRProgressBar);
            this.txGroupBox3.Controls.Add(this.mTextLogcat);
            this.txGroupBox3.CornerRadius = 10;
            this.txGroupBox3.Location = new System.Drawing.Point(604, 142);
            this.txGroupBox3.Name = "txGroupBox3";
            this.txGroupBox3.Size = new System.Drawing.Size(370, 452);
            this.txGroupBox3.TabIndex = 6;
            this.txGroupBox3.TabStop = false;
            this.txGroupBox3.TextMargin = 10;
            // 
            // mRProgressBar
            // 
            this.mRProgressBar.AnimationSpeed = 70;
            this.mRProgressBar.AutoStart = true;
            this.mRProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.mRProgressBar.CircleColor = System.Drawing.Color.LightSeaGreen;
            this.mRProgressBar.CircleSize = 0.5F;
            this.mRProgressBar.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mRProgressBar.ForeColor = System.Drawing.Color.IndianRed;
            this.mRProgressBar.Location = new System.Drawing.Point(67, 159);
            this.mRProgressBar.Name = "mRProgressBar";
            this.mRProgressBar.NumberOfCircles = 14;
            this.mRProgressBar.NumberOfVisibleCircles = 14;
            this.mRProgressBar.Percentage = 0F;
            this.mRProgressBar.ShowText = true;
            this.mRProgressBar.Size = new System.Drawing.Size(236, 236);
            this.mRProgressBar.TabIndex = 5;
            this.mRProgressBar.Text = "正则扫描设备 ...";
            this.mRProgressBar.TextDisplay = CCWin.SkinControl.TextDisplayModes.Text;
            // 
            // txGroupBox1
            // 
            this.txGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.txGroupBox1.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.txGroupBox1.BorderStyle = TX.Framework.WindowUI.EnumBorderStyle.QQStyle;
            this.txGroupBox1.CaptionColor = System.Drawing.Color.DeepSkyBlue;
            this.txGroupBox1.CaptionFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txGroupBox1.Controls.Add(this.pictureBox1);
            this.txGroupBox1.Controls.Add(this.mBtnStartICP);
            this.txGroupBox1.Controls.Add(this.mBtnOpenFile);
            this.txGroupBox1.Controls.Add(this.mTextStartAddr);
            this.txGroupBox1.Controls.Add(this.mTextCheckSum);
            this.txGroupBox1.Controls.Add(this.mTextFileSize);
            this.txGroupBox1.Controls.Add(this.mTextFilePath);
            this.txGroupBox1.Controls.Add(this.mTextFileName);
            this.txGroupBox1.Controls.Add(this.label6);
            this.txGroupBox1.Controls.Add(this.label5);
            this.txGroupBox1.Controls.Add(this.label4);
            this.txGroupBox1.Controls.Add(this.label3);
            this.txGroupBox1.Controls.Add(this.label2);
            this.txGroupBox1.Location = new System.Drawing.Point(14, 138);
            this.txGroupBox1.Name = "txGroupBox1";
            this.txGroupBox1.Size = new System.Drawing.Size(575, 216);
            this.txGroupBox1.TabIndex = 8;
            this.txGroupBox1.TabStop = false;
            this.txGroupBox1.Text = "文件信息";
            this.txGroupBox1.TextMargin = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(479, 142);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(70, 61);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.ClientSize = new System.Drawing.Size(985, 618);
            this.Controls.Add(this.txGroupBox1);
            this.Controls.Add(this.txGroupBox3);
            this.Controls.Add(this.txGroupBox2);
            this.Controls.Add(this.mLabPercent);
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mUartGroup);
            this.CornerRadius = 10;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Form1";
            this.ResizeEnable = false;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.mUartGroup.ResumeLayout(false);
            this.mUartGroup.PerformLayout();
            this.txGroupBox2.ResumeLayout(false);
            this.txGroupBox3.ResumeLayout(false);
            this.txGroupBox1.ResumeLayout(false);
            this.txGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private TX.Framework.WindowUI.Controls.TXGroupBox mUartGroup;
        private TX.Framework.WindowUI.Controls.TXButton mBtnScanSerialPort;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private System.Windows.Forms.Label mLabPercent;
        private TX.Framework.WindowUI.Controls.TXTextBox mTextFileName;
        private TX.Framework.WindowUI.Controls.TXTextBox mTextFilePath;
        private TX.Framework.WindowUI.Controls.TXTextBox mTextFileSize;
        private TX.Framework.WindowUI.Controls.TXTextBox mTextStartAddr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private TX.Framework.WindowUI.Controls.TXTextBox mTextCheckSum;
        private System.Windows.Forms.Label label6;
        private CustomControl.LogRichTextBox mTextLogcat;
        private TX.Framework.WindowUI.Controls.TXButton mBtnOpenFile;
        private TX.Framework.WindowUI.Controls.TXButton mBtnStartICP;
        private TX.Framework.WindowUI.Controls.TXGroupBox txGroupBox2;
        private System.Windows.Forms.RichTextBox mRichTextBin;
        private TX.Framework.WindowUI.Controls.TXGroupBox txGroupBox3;
        private CCWin.SkinControl.SkinComboBox mComDeviceList;
        private System.Windows.Forms.Label label1;
        private CCWin.SkinControl.SkinComboBox mComModuleList;
        private CCWin.SkinControl.SkinProgressIndicator mRProgressBar;
        private TX.Framework.WindowUI.Controls.TXGroupBox txGroupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
