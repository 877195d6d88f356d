namespace WindowsFormsApplication1
{
    partial class Form2
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ジオラマ表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ジオラマ定義ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイル名参照ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSet1 = new System.Data.DataSet();
            this.DioDef = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataColumn13 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.SeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BackImg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BackClr = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.PosX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PosY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RailImg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Clockwise = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjImg1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjClr = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ObjImg2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjImg3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjImg4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjImg5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DioDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.閉じるToolStripMenuItem,
            this.ジオラマ表示ToolStripMenuItem,
            this.ジオラマ定義ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.ファイル名参照ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1014, 24);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 閉じるToolStripMenuItem
            // 
            this.閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
            this.閉じるToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.閉じるToolStripMenuItem.Text = "閉じる";
            this.閉じるToolStripMenuItem.Click += new System.EventHandler(this.閉じるToolStripMenuItem_Click);
            // 
            // ジオラマ表示ToolStripMenuItem
            // 
            this.ジオラマ表示ToolStripMenuItem.Name = "ジオラマ表示ToolStripMenuItem";
            this.ジオラマ表示ToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.ジオラマ表示ToolStripMenuItem.Text = "風景の表示";
            this.ジオラマ表示ToolStripMenuItem.Click += new System.EventHandler(this.ジオラマ表示ToolStripMenuItem_Click);
            // 
            // ジオラマ定義ToolStripMenuItem
            // 
            this.ジオラマ定義ToolStripMenuItem.Name = "ジオラマ定義ToolStripMenuItem";
            this.ジオラマ定義ToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.ジオラマ定義ToolStripMenuItem.Text = "風景の定義";
            this.ジオラマ定義ToolStripMenuItem.Click += new System.EventHandler(this.ジオラマ定義ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(97, 20);
            this.toolStripMenuItem1.Text = "　　　　　　　　　　";
            // 
            // ファイル名参照ToolStripMenuItem
            // 
            this.ファイル名参照ToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ファイル名参照ToolStripMenuItem.Name = "ファイル名参照ToolStripMenuItem";
            this.ファイル名参照ToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
            this.ファイル名参照ToolStripMenuItem.Text = "ファイル名参照";
            this.ファイル名参照ToolStripMenuItem.Click += new System.EventHandler(this.ファイル名参照ToolStripMenuItem_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.DioDef});
            // 
            // DioDef
            // 
            this.DioDef.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12,
            this.dataColumn13,
            this.dataColumn14});
            this.DioDef.TableName = "DioDef";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "SeqNo";
            this.dataColumn1.DataType = typeof(short);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "BackImg";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "RailImg";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "ObjImg1";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "ObjImg2";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "ObjImg3";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "ObjImg4";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "ObjImg5";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "Clockwise";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "Speed";
            this.dataColumn10.DataType = typeof(short);
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "BackClr";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "ObjClr";
            // 
            // dataColumn13
            // 
            this.dataColumn13.ColumnName = "PosX";
            this.dataColumn13.DataType = typeof(short);
            // 
            // dataColumn14
            // 
            this.dataColumn14.ColumnName = "PosY";
            this.dataColumn14.DataType = typeof(short);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SeqNo,
            this.BackImg,
            this.BackClr,
            this.PosX,
            this.PosY,
            this.RailImg,
            this.Clockwise,
            this.Speed,
            this.ObjImg1,
            this.ObjClr,
            this.ObjImg2,
            this.ObjImg3,
            this.ObjImg4,
            this.ObjImg5});
            this.dataGridView1.DataMember = "DioDef";
            this.dataGridView1.DataSource = this.dataSet1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(6, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(996, 150);
            this.dataGridView1.TabIndex = 15;
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // SeqNo
            // 
            this.SeqNo.DataPropertyName = "SeqNo";
            this.SeqNo.HeaderText = "sNo";
            this.SeqNo.Name = "SeqNo";
            this.SeqNo.Width = 40;
            // 
            // BackImg
            // 
            this.BackImg.DataPropertyName = "BackImg";
            this.BackImg.HeaderText = "背景";
            this.BackImg.Name = "BackImg";
            this.BackImg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BackClr
            // 
            this.BackClr.DataPropertyName = "BackClr";
            this.BackClr.HeaderText = "透明色";
            this.BackClr.Items.AddRange(new object[] {
            "White",
            "Black",
            "Red",
            "Blue",
            "Yellow",
            "Green",
            "None"});
            this.BackClr.Name = "BackClr";
            this.BackClr.Width = 60;
            // 
            // PosX
            // 
            this.PosX.DataPropertyName = "PosX";
            this.PosX.HeaderText = "位置X";
            this.PosX.MaxInputLength = 4;
            this.PosX.Name = "PosX";
            this.PosX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PosX.Width = 60;
            // 
            // PosY
            // 
            this.PosY.DataPropertyName = "PosY";
            this.PosY.HeaderText = "位置Y";
            this.PosY.Name = "PosY";
            this.PosY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PosY.Width = 60;
            // 
            // RailImg
            // 
            this.RailImg.DataPropertyName = "RailImg";
            this.RailImg.HeaderText = "軌道";
            this.RailImg.Name = "RailImg";
            this.RailImg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Clockwise
            // 
            this.Clockwise.DataPropertyName = "Clockwise";
            this.Clockwise.HeaderText = "進行";
            this.Clockwise.Items.AddRange(new object[] {
            "右回",
            "左回"});
            this.Clockwise.Name = "Clockwise";
            this.Clockwise.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Clockwise.Width = 60;
            // 
            // Speed
            // 
            this.Speed.DataPropertyName = "Speed";
            this.Speed.HeaderText = "速";
            this.Speed.MaxInputLength = 2;
            this.Speed.Name = "Speed";
            this.Speed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Speed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Speed.Width = 40;
            // 
            // ObjImg1
            // 
            this.ObjImg1.DataPropertyName = "ObjImg1";
            this.ObjImg1.HeaderText = "動体1";
            this.ObjImg1.Name = "ObjImg1";
            this.ObjImg1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ObjClr
            // 
            this.ObjClr.DataPropertyName = "ObjClr";
            this.ObjClr.HeaderText = "透明色";
            this.ObjClr.Items.AddRange(new object[] {
            "White",
            "Black",
            "Red",
            "Blue",
            "Yellow",
            "Green",
            "None"});
            this.ObjClr.Name = "ObjClr";
            this.ObjClr.Width = 60;
            // 
            // ObjImg2
            // 
            this.ObjImg2.DataPropertyName = "ObjImg2";
            this.ObjImg2.HeaderText = "動体2";
            this.ObjImg2.Name = "ObjImg2";
            this.ObjImg2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ObjImg3
            // 
            this.ObjImg3.DataPropertyName = "ObjImg3";
            this.ObjImg3.HeaderText = "動体3";
            this.ObjImg3.Name = "ObjImg3";
            this.ObjImg3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ObjImg4
            // 
            this.ObjImg4.DataPropertyName = "ObjImg4";
            this.ObjImg4.HeaderText = "動体4";
            this.ObjImg4.Name = "ObjImg4";
            this.ObjImg4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ObjImg5
            // 
            this.ObjImg5.DataPropertyName = "ObjImg5";
            this.ObjImg5.HeaderText = "動体5";
            this.ObjImg5.Name = "ObjImg5";
            this.ObjImg5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(25, 210);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(244, 112);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(402, 1);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(237, 22);
            this.progressBar1.TabIndex = 16;
            // 
            // timer2
            // 
            this.timer2.Interval = 1;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 443);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form2";
            this.Text = "Form2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form2_FormClosed);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.SizeChanged += new System.EventHandler(this.Form2_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DioDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 閉じるToolStripMenuItem;
        private System.Data.DataSet dataSet1;
        private System.Data.DataTable DioDef;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn10;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripMenuItem ジオラマ表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ジオラマ定義ToolStripMenuItem;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private System.Data.DataColumn dataColumn13;
        private System.Data.DataColumn dataColumn14;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem ファイル名参照ToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn BackImg;
        private System.Windows.Forms.DataGridViewComboBoxColumn BackClr;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosX;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosY;
        private System.Windows.Forms.DataGridViewTextBoxColumn RailImg;
        private System.Windows.Forms.DataGridViewComboBoxColumn Clockwise;
        private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjImg1;
        private System.Windows.Forms.DataGridViewComboBoxColumn ObjClr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjImg2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjImg3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjImg4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ObjImg5;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer2;
    }
}
