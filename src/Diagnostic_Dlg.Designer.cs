using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace AIS220_Device_Monitor
{
    partial class Diagnostic_Dlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIS220_Device_Monitor.Diagnostic_Dlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Ok_Button = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Ignition_State_Result = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.OBD_Comm_Type_Label = new System.Windows.Forms.Label();
            this.OBD_Communication_Pic = new System.Windows.Forms.PictureBox();
            this.J1708_Communication_Pic = new System.Windows.Forms.PictureBox();
            this.Cnbus_Communication_Pic = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Errors_Pic = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OBD_Communication_Pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.J1708_Communication_Pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cnbus_Communication_Pic)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Errors_Pic)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
            this.panel1.Controls.Add(this.Ok_Button);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Location = new System.Drawing.Point(1, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(301, 308);
            this.panel1.TabIndex = 10;
            // 
            // Ok_Button
            // 
            this.Ok_Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.Ok_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Ok_Button.FlatAppearance.BorderSize = 0;
            this.Ok_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ok_Button.ForeColor = System.Drawing.Color.White;
            this.Ok_Button.Location = new System.Drawing.Point(69, 265);
            this.Ok_Button.Name = "Ok_Button";
            this.Ok_Button.Size = new System.Drawing.Size(164, 33);
            this.Ok_Button.TabIndex = 4;
            this.Ok_Button.Text = "OK";
            this.Ok_Button.UseVisualStyleBackColor = false;
            this.Ok_Button.Click += new System.EventHandler(this.Ok_Button_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Ignition_State_Result);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox4.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox4.Location = new System.Drawing.Point(10, 199);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(288, 54);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Ignition Status";
            // 
            // Ignition_State_Result
            // 
            this.Ignition_State_Result.AutoSize = true;
            this.Ignition_State_Result.Location = new System.Drawing.Point(142, 26);
            this.Ignition_State_Result.Name = "Ignition_State_Result";
            this.Ignition_State_Result.Size = new System.Drawing.Size(0, 13);
            this.Ignition_State_Result.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(6, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Ignition State";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.OBD_Comm_Type_Label);
            this.groupBox1.Controls.Add(this.OBD_Communication_Pic);
            this.groupBox1.Controls.Add(this.J1708_Communication_Pic);
            this.groupBox1.Controls.Add(this.Cnbus_Communication_Pic);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox1.Location = new System.Drawing.Point(10, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 107);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Communications Types";
            // 
            // OBD_Comm_Type_Label
            // 
            this.OBD_Comm_Type_Label.AutoSize = true;
            this.OBD_Comm_Type_Label.ForeColor = System.Drawing.Color.White;
            this.OBD_Comm_Type_Label.Location = new System.Drawing.Point(190, 82);
            this.OBD_Comm_Type_Label.Name = "OBD_Comm_Type_Label";
            this.OBD_Comm_Type_Label.Size = new System.Drawing.Size(29, 13);
            this.OBD_Comm_Type_Label.TabIndex = 6;
            this.OBD_Comm_Type_Label.Text = "CAN";
            // 
            // OBD_Communication_Pic
            // 
            this.OBD_Communication_Pic.Image = ((System.Drawing.Image)(resources.GetObject("OBD_Communication_Pic.Image")));
            this.OBD_Communication_Pic.Location = new System.Drawing.Point(146, 75);
            this.OBD_Communication_Pic.Name = "OBD_Communication_Pic";
            this.OBD_Communication_Pic.Size = new System.Drawing.Size(27, 25);
            this.OBD_Communication_Pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.OBD_Communication_Pic.TabIndex = 5;
            this.OBD_Communication_Pic.TabStop = false;
            this.OBD_Communication_Pic.Visible = false;
            // 
            // J1708_Communication_Pic
            // 
            this.J1708_Communication_Pic.Image = ((System.Drawing.Image)(resources.GetObject("J1708_Communication_Pic.Image")));
            this.J1708_Communication_Pic.Location = new System.Drawing.Point(146, 45);
            this.J1708_Communication_Pic.Name = "J1708_Communication_Pic";
            this.J1708_Communication_Pic.Size = new System.Drawing.Size(27, 25);
            this.J1708_Communication_Pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.J1708_Communication_Pic.TabIndex = 4;
            this.J1708_Communication_Pic.TabStop = false;
            this.J1708_Communication_Pic.Visible = false;
            // 
            // Cnbus_Communication_Pic
            // 
            this.Cnbus_Communication_Pic.Image = ((System.Drawing.Image)(resources.GetObject("Cnbus_Communication_Pic.Image")));
            this.Cnbus_Communication_Pic.Location = new System.Drawing.Point(146, 15);
            this.Cnbus_Communication_Pic.Name = "Cnbus_Communication_Pic";
            this.Cnbus_Communication_Pic.Size = new System.Drawing.Size(27, 25);
            this.Cnbus_Communication_Pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Cnbus_Communication_Pic.TabIndex = 3;
            this.Cnbus_Communication_Pic.TabStop = false;
            this.Cnbus_Communication_Pic.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(6, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "OBD Communication";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(6, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "J1708 Communication";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Canbus Communication";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Errors_Pic);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.groupBox3.Location = new System.Drawing.Point(10, 131);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 54);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Canbus Errors";
            // 
            // Errors_Pic
            // 
            this.Errors_Pic.Image = ((System.Drawing.Image)(resources.GetObject("Errors_Pic.Image")));
            this.Errors_Pic.Location = new System.Drawing.Point(146, 15);
            this.Errors_Pic.Name = "Errors_Pic";
            this.Errors_Pic.Size = new System.Drawing.Size(27, 25);
            this.Errors_Pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Errors_Pic.TabIndex = 5;
            this.Errors_Pic.TabStop = false;
            this.Errors_Pic.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(6, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Errors";
            // 
            // Diagnostic_Dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.ClientSize = new System.Drawing.Size(305, 314);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Diagnostic_Dlg";
            this.Text = "Diagnostics";
            this.Load += new System.EventHandler(this.On_Click);
            this.Click += new System.EventHandler(this.On_Click);
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OBD_Communication_Pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.J1708_Communication_Pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Cnbus_Communication_Pic)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Errors_Pic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel1;
        private Button Ok_Button;
        private GroupBox groupBox4;
        private Label Ignition_State_Result;
        private Label label7;
        private GroupBox groupBox1;
        private Label OBD_Comm_Type_Label;
        private PictureBox OBD_Communication_Pic;
        private PictureBox J1708_Communication_Pic;
        private PictureBox Cnbus_Communication_Pic;
        private Label label3;
        private Label label2;
        private Label label1;
        private GroupBox groupBox3;
        private PictureBox Errors_Pic;
        private Label label6;
    }
}
