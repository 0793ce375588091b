/*
 * A modal editor for two 16-bit hex values: the constructor seeds both spin boxes and the result
 * properties with the caller's values, and only the OK handler copies the boxes back, so Cancel or
 * closing the window returns the inputs unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    /// <summary>
    /// Edits the 16-bit CAN filter mask and filter value of one parameter row. OK hands the two
    /// values back in Result_Bit_Mask and Result_Value; Cancel leaves them as they came in.
    /// </summary>
    public class Build_Parameter_BitMask_Filter_Dlg : Form
    {
        public ushort Result_Bit_Mask { get; private set; }
        public ushort Result_Value { get; private set; }

        public Build_Parameter_BitMask_Filter_Dlg(ushort Bit_Mask, ushort Value)
        {
            InitializeComponent();

            Result_Bit_Mask = Bit_Mask;
            Result_Value = Value;
            // Any ushort lies within the boxes' 0 to 0xFFFF range, so these assignments stay in
            // range.
            Bit_Mask_NumericUpDown.Value = Bit_Mask;
            Value_NumericUpDown.Value = Value;
        }

        private void Ok_Button_Click(object sender, EventArgs e)
        {
            // The casts lose no bits, since each box is held to its default Minimum of 0 and the
            // Maximum of 0xFFFF.
            Result_Bit_Mask = (ushort)Bit_Mask_NumericUpDown.Value;
            Result_Value = (ushort)Value_NumericUpDown.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.Bit_Mask_NumericUpDown = new NumericUpDown();
            this.Value_NumericUpDown = new NumericUpDown();
            this.Ok_Button = new Button();
            this.Cancel_Button = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.Bit_Mask_NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Value_NumericUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(63, 63, 70);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.Ok_Button);
            this.panel1.Controls.Add(this.Cancel_Button);
            this.panel1.Location = new Point(1, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(301, 150);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Bit_Mask_NumericUpDown);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Value_NumericUpDown);
            this.groupBox1.ForeColor = Color.DeepSkyBlue;
            this.groupBox1.Location = new Point(10, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(288, 85);
            this.groupBox1.Text = "CAN Filter (Hex)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Text = "Filter Mask";
            // 
            // Bit_Mask_NumericUpDown
            // 
            this.Bit_Mask_NumericUpDown.Hexadecimal = true;
            this.Bit_Mask_NumericUpDown.Maximum = 0xFFFF;
            this.Bit_Mask_NumericUpDown.Location = new Point(146, 22);
            this.Bit_Mask_NumericUpDown.Name = "Bit_Mask_NumericUpDown";
            this.Bit_Mask_NumericUpDown.Size = new Size(130, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(6, 54);
            this.label2.Name = "label2";
            this.label2.Text = "Filter Value";
            // 
            // Value_NumericUpDown
            // 
            this.Value_NumericUpDown.Hexadecimal = true;
            this.Value_NumericUpDown.Maximum = 0xFFFF;
            this.Value_NumericUpDown.Location = new Point(146, 52);
            this.Value_NumericUpDown.Name = "Value_NumericUpDown";
            this.Value_NumericUpDown.Size = new Size(130, 20);
            // 
            // Ok_Button
            // 
            this.Ok_Button.BackColor = Color.FromArgb(0, 122, 204);
            this.Ok_Button.FlatStyle = FlatStyle.Flat;
            this.Ok_Button.ForeColor = Color.White;
            this.Ok_Button.Location = new Point(10, 107);
            this.Ok_Button.Name = "Ok_Button";
            this.Ok_Button.Size = new Size(135, 33);
            this.Ok_Button.Text = "OK";
            this.Ok_Button.UseVisualStyleBackColor = false;
            this.Ok_Button.Click += new EventHandler(this.Ok_Button_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.BackColor = Color.FromArgb(0, 122, 204);
            this.Cancel_Button.DialogResult = DialogResult.Cancel;
            this.Cancel_Button.FlatStyle = FlatStyle.Flat;
            this.Cancel_Button.ForeColor = Color.White;
            this.Cancel_Button.Location = new Point(163, 107);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new Size(135, 33);
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.UseVisualStyleBackColor = false;
            // 
            // Build_Parameter_BitMask_Filter_Dlg
            // 
            this.AcceptButton = this.Ok_Button;
            this.CancelButton = this.Cancel_Button;
            this.BackColor = Color.FromArgb(255, 192, 128);
            this.ClientSize = new Size(305, 155);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Build_Parameter_BitMask_Filter_Dlg";
            this.Text = "CAN Filter Mask And Value";
            ((System.ComponentModel.ISupportInitialize)(this.Bit_Mask_NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Value_NumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private NumericUpDown Bit_Mask_NumericUpDown;
        private NumericUpDown Value_NumericUpDown;
        private Button Ok_Button;
        private Button Cancel_Button;
    }
}
