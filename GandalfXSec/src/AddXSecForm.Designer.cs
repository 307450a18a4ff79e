namespace GandalfXSec
{
    partial class AddXSecForm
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
            this.labelXSecName = new System.Windows.Forms.Label();
            this.textBoxXSecName = new System.Windows.Forms.TextBox();
            this.checkBoxCopy = new System.Windows.Forms.CheckBox();
            this.comboBoxXSec = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelXSecName
            // 
            this.labelXSecName.AutoSize = true;
            this.labelXSecName.Location = new System.Drawing.Point(12, 15);
            this.labelXSecName.Name = "labelXSecName";
            this.labelXSecName.Size = new System.Drawing.Size(103, 13);
            this.labelXSecName.TabIndex = 0;
            this.labelXSecName.Text = "Cross Section Name";
            // 
            // textBoxXSecName
            // 
            this.textBoxXSecName.Location = new System.Drawing.Point(168, 12);
            this.textBoxXSecName.Name = "textBoxXSecName";
            this.textBoxXSecName.Size = new System.Drawing.Size(150, 20);
            this.textBoxXSecName.TabIndex = 1;
            // 
            // checkBoxCopy
            // 
            this.checkBoxCopy.AutoSize = true;
            this.checkBoxCopy.Location = new System.Drawing.Point(15, 101);
            this.checkBoxCopy.Name = "checkBoxCopy";
            this.checkBoxCopy.Size = new System.Drawing.Size(109, 17);
            this.checkBoxCopy.TabIndex = 2;
            this.checkBoxCopy.Text = "Create as copy of";
            this.checkBoxCopy.UseVisualStyleBackColor = true;
            this.checkBoxCopy.CheckedChanged += new System.EventHandler(this.checkBoxCopy_CheckedChanged);
            // 
            // comboBoxXSec
            // 
            this.comboBoxXSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxXSec.FormattingEnabled = true;
            this.comboBoxXSec.Location = new System.Drawing.Point(168, 99);
            this.comboBoxXSec.Name = "comboBoxXSec";
            this.comboBoxXSec.Size = new System.Drawing.Size(150, 21);
            this.comboBoxXSec.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(162, 133);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(243, 133);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 41);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(60, 13);
            this.labelDescription.TabIndex = 6;
            this.labelDescription.Text = "Description";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 67);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 7;
            this.labelType.Text = "Type";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(168, 38);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(150, 20);
            this.textBoxDescription.TabIndex = 8;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "H-W Closed",
            "H-W Open",
            "X-Z Closed",
            "X-Z Open",
            "Processed Open",
            "Processed Closed",
            "X-Z-R-M Open"});
            this.comboBoxType.Location = new System.Drawing.Point(168, 64);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(150, 21);
            this.comboBoxType.TabIndex = 9;
            // 
            // AddXSecForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 167);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxXSec);
            this.Controls.Add(this.checkBoxCopy);
            this.Controls.Add(this.textBoxXSecName);
            this.Controls.Add(this.labelXSecName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddXSecForm";
            this.ShowIcon = false;
            this.Text = "Add Cross Section";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelXSecName;
        private System.Windows.Forms.TextBox textBoxXSecName;
        private System.Windows.Forms.CheckBox checkBoxCopy;
        private System.Windows.Forms.ComboBox comboBoxXSec;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.ComboBox comboBoxType;
    }
}
