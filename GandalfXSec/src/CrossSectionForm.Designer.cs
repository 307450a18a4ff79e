namespace GandalfXSec
{
    partial class CrossSectionForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonDeleteXSec = new System.Windows.Forms.Button();
            this.buttonAddXSec = new System.Windows.Forms.Button();
            this.xsectionBox = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonGrid = new System.Windows.Forms.Button();
            this.buttonPaste = new System.Windows.Forms.Button();
            this.buttonRescale = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAppend = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.pointGridView = new System.Windows.Forms.DataGridView();
            this.X = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Z = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.processedBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.recomputeBtn = new System.Windows.Forms.Button();
            this.buttonExportMEX = new System.Windows.Forms.Button();
            this.buttonValidate = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pointGridView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.textBoxDescription);
            this.groupBox1.Controls.Add(this.comboBoxType);
            this.groupBox1.Controls.Add(this.labelType);
            this.groupBox1.Controls.Add(this.labelDescription);
            this.groupBox1.Controls.Add(this.buttonDeleteXSec);
            this.groupBox1.Controls.Add(this.buttonAddXSec);
            this.groupBox1.Controls.Add(this.xsectionBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(199, 520);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cross Section ID";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxDescription.Location = new System.Drawing.Point(72, 434);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(121, 20);
            this.textBoxDescription.TabIndex = 11;
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Enabled = false;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "H-W Closed",
            "H-W Open",
            "X-Z Closed",
            "X-Z Open",
            "Processed Open",
            "Processed Closed",
            "X-Z-R-M Open"});
            this.comboBoxType.Location = new System.Drawing.Point(72, 460);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxType.TabIndex = 10;
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(6, 463);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 9;
            this.labelType.Text = "Type";
            // 
            // labelDescription
            // 
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 437);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(60, 13);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description";
            // 
            // buttonDeleteXSec
            // 
            this.buttonDeleteXSec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteXSec.Location = new System.Drawing.Point(102, 491);
            this.buttonDeleteXSec.Name = "buttonDeleteXSec";
            this.buttonDeleteXSec.Size = new System.Drawing.Size(91, 23);
            this.buttonDeleteXSec.TabIndex = 7;
            this.buttonDeleteXSec.Text = "Delete";
            this.buttonDeleteXSec.UseVisualStyleBackColor = true;
            this.buttonDeleteXSec.Click += new System.EventHandler(this.buttonDeleteXSec_Click);
            // 
            // buttonAddXSec
            // 
            this.buttonAddXSec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddXSec.Location = new System.Drawing.Point(6, 491);
            this.buttonAddXSec.Name = "buttonAddXSec";
            this.buttonAddXSec.Size = new System.Drawing.Size(91, 23);
            this.buttonAddXSec.TabIndex = 6;
            this.buttonAddXSec.Text = "Add...";
            this.buttonAddXSec.UseVisualStyleBackColor = true;
            this.buttonAddXSec.Click += new System.EventHandler(this.buttonAddXSec_Click);
            // 
            // xsectionBox
            // 
            this.xsectionBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.xsectionBox.FormattingEnabled = true;
            this.xsectionBox.Location = new System.Drawing.Point(6, 19);
            this.xsectionBox.Name = "xsectionBox";
            this.xsectionBox.Size = new System.Drawing.Size(187, 394);
            this.xsectionBox.TabIndex = 0;
            this.xsectionBox.SelectedIndexChanged += new System.EventHandler(this.xsectionBox_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.buttonGrid);
            this.groupBox2.Controls.Add(this.buttonPaste);
            this.groupBox2.Controls.Add(this.buttonRescale);
            this.groupBox2.Controls.Add(this.buttonDelete);
            this.groupBox2.Controls.Add(this.buttonAppend);
            this.groupBox2.Controls.Add(this.buttonInsert);
            this.groupBox2.Controls.Add(this.pointGridView);
            this.groupBox2.Location = new System.Drawing.Point(217, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(199, 491);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cross Section Points";
            // 
            // buttonGrid
            // 
            this.buttonGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonGrid.Location = new System.Drawing.Point(70, 431);
            this.buttonGrid.Name = "buttonGrid";
            this.buttonGrid.Size = new System.Drawing.Size(60, 23);
            this.buttonGrid.TabIndex = 6;
            this.buttonGrid.Text = "Grid";
            this.buttonGrid.UseVisualStyleBackColor = true;
            this.buttonGrid.Click += new System.EventHandler(this.buttonGrid_Click);
            // 
            // buttonPaste
            // 
            this.buttonPaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPaste.Location = new System.Drawing.Point(134, 431);
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new System.Drawing.Size(60, 23);
            this.buttonPaste.TabIndex = 5;
            this.buttonPaste.Text = "Paste";
            this.buttonPaste.UseVisualStyleBackColor = true;
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // buttonRescale
            // 
            this.buttonRescale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRescale.Location = new System.Drawing.Point(6, 431);
            this.buttonRescale.Name = "buttonRescale";
            this.buttonRescale.Size = new System.Drawing.Size(60, 23);
            this.buttonRescale.TabIndex = 4;
            this.buttonRescale.Text = "Rescale";
            this.buttonRescale.UseVisualStyleBackColor = true;
            this.buttonRescale.Click += new System.EventHandler(this.buttonRescale_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDelete.Location = new System.Drawing.Point(134, 460);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(60, 23);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAppend
            // 
            this.buttonAppend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAppend.Location = new System.Drawing.Point(70, 460);
            this.buttonAppend.Name = "buttonAppend";
            this.buttonAppend.Size = new System.Drawing.Size(60, 23);
            this.buttonAppend.TabIndex = 2;
            this.buttonAppend.Text = "Append";
            this.buttonAppend.UseVisualStyleBackColor = true;
            this.buttonAppend.Click += new System.EventHandler(this.buttonAppend_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonInsert.Location = new System.Drawing.Point(6, 460);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(60, 23);
            this.buttonInsert.TabIndex = 1;
            this.buttonInsert.Text = "Insert";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // pointGridView
            // 
            this.pointGridView.AllowUserToAddRows = false;
            this.pointGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pointGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.pointGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pointGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.X,
            this.Z});
            this.pointGridView.Location = new System.Drawing.Point(6, 19);
            this.pointGridView.Name = "pointGridView";
            this.pointGridView.Size = new System.Drawing.Size(187, 398);
            this.pointGridView.TabIndex = 0;
            this.pointGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.pointGridView_CellValueChanged);
            this.pointGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.pointGridView_DataError);
            // 
            // X
            // 
            this.X.HeaderText = "X/H [ m]";
            this.X.Name = "X";
            this.X.Width = 70;
            // 
            // Z
            // 
            this.Z.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Z.HeaderText = "Z/W [ m]";
            this.Z.Name = "Z";
            this.Z.Width = 75;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.previewPanel);
            this.groupBox3.Location = new System.Drawing.Point(422, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(385, 491);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Preview";
            // 
            // previewPanel
            // 
            this.previewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.previewPanel.Location = new System.Drawing.Point(6, 19);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(373, 463);
            this.previewPanel.TabIndex = 0;
            this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.previewPanel_Paint);
            this.previewPanel.Resize += new System.EventHandler(this.previewPanel_Resize);
            // 
            // processedBtn
            // 
            this.processedBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.processedBtn.Location = new System.Drawing.Point(581, 509);
            this.processedBtn.Name = "processedBtn";
            this.processedBtn.Size = new System.Drawing.Size(110, 23);
            this.processedBtn.TabIndex = 3;
            this.processedBtn.Text = "Processed Data...";
            this.processedBtn.UseVisualStyleBackColor = true;
            this.processedBtn.Click += new System.EventHandler(this.processedBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBtn.Location = new System.Drawing.Point(697, 509);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(110, 23);
            this.closeBtn.TabIndex = 4;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // recomputeBtn
            // 
            this.recomputeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.recomputeBtn.Location = new System.Drawing.Point(233, 509);
            this.recomputeBtn.Name = "recomputeBtn";
            this.recomputeBtn.Size = new System.Drawing.Size(110, 23);
            this.recomputeBtn.TabIndex = 5;
            this.recomputeBtn.Text = "Recompute";
            this.recomputeBtn.UseVisualStyleBackColor = true;
            this.recomputeBtn.Visible = false;
            this.recomputeBtn.Click += new System.EventHandler(this.recomputeBtn_Click);
            // 
            // buttonExportMEX
            // 
            this.buttonExportMEX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExportMEX.Location = new System.Drawing.Point(465, 509);
            this.buttonExportMEX.Name = "buttonExportMEX";
            this.buttonExportMEX.Size = new System.Drawing.Size(110, 23);
            this.buttonExportMEX.TabIndex = 6;
            this.buttonExportMEX.Text = "Export MEX...";
            this.buttonExportMEX.UseVisualStyleBackColor = true;
            this.buttonExportMEX.Click += new System.EventHandler(this.buttonExportMEX_Click);
            // 
            // buttonValidate
            // 
            this.buttonValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonValidate.Location = new System.Drawing.Point(349, 509);
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.Size = new System.Drawing.Size(110, 23);
            this.buttonValidate.TabIndex = 7;
            this.buttonValidate.Text = "Validate";
            this.buttonValidate.UseVisualStyleBackColor = true;
            this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
            // 
            // CrossSectionForm
            // 
            this.AcceptButton = this.processedBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeBtn;
            this.ClientSize = new System.Drawing.Size(819, 540);
            this.ControlBox = false;
            this.Controls.Add(this.buttonValidate);
            this.Controls.Add(this.buttonExportMEX);
            this.Controls.Add(this.recomputeBtn);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.processedBtn);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "CrossSectionForm";
            this.Text = "Cross Sections";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pointGridView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox xsectionBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView pointGridView;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.Button processedBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button recomputeBtn;
        private System.Windows.Forms.Button buttonAddXSec;
        private System.Windows.Forms.Button buttonDeleteXSec;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Button buttonExportMEX;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAppend;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonRescale;
        private System.Windows.Forms.Button buttonPaste;
        private System.Windows.Forms.DataGridViewTextBoxColumn X;
        private System.Windows.Forms.DataGridViewTextBoxColumn Z;
        private System.Windows.Forms.Button buttonGrid;
        private System.Windows.Forms.Button buttonValidate;
    }
}
