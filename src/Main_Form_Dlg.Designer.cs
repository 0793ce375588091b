using System;
using System.Drawing;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    partial class Main_Form_Dlg
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates, lays out and wires every control and component of the main window. The
        /// colours set here are the dark theme; On_Load applies the selected theme afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CancelableComboBox Device_Type_ComboBox = new CancelableComboBox();
            this.toolTip1 = new ToolTip(this.components);
            this.Params_Grid_Right_Click_Menu = new ContextMenuStrip(this.components);
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.Send_Param_To_Device = new ToolStripMenuItem();
            this.Load_Param_From_Device = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.Send_All_Params_To_Device = new ToolStripMenuItem();
            this.Load_All_Params_From_Device = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.Reset_Parameter_Details = new ToolStripMenuItem();
            this.Reset_All_Parameters_Details = new ToolStripMenuItem();
            this.Imanges = new ImageList(this.components);
            this.Save_File_Dlg = new SaveFileDialog();
            this.Open_File_Dlg = new OpenFileDialog();
            this.Led_TX = new Panel();
            this.Led_RX = new Panel();
            this.Version_Status_Label = new ToolStripStatusLabel();
            this.Progress_Status_Bar = new ToolStripProgressBar();
            this.Status_Label = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.PortConection = new System.IO.Ports.SerialPort(this.components);
            this.Save_Parameters_Events_History_Button = new Button();
            this.Clear_Parameters_Events_History_Button = new Button();
            this.Show_Values_In_Hex_Format = new CheckBox();
            this.Always_Add_Parameter_Event_CheckBox = new CheckBox();
            this.Total_Parameters_Event_Count_Label = new Label();
            this.Parameters_Events_Grid = new DataGridView();
            this.groupBox17 = new GroupBox();
            this.Page4 = new TabPage();
            this.Page_Device_Logger = new TabPage();
            this.Logger_Grid = new DataGridView();
            this.Read_Device_Logger_Button = new Button();
            this.Delete_Device_Logger_Button = new Button();
            this.Save_Device_Logger_Button = new Button();
            this.Open_Device_Logger_Button = new Button();
            this.Reset_Parameter_Details_Button = new Button();
            this.Reset_All_Parameters_Button = new Button();
            this.Total_Valid_Params_Label = new Label();
            this.splitContainer1 = new SplitContainer();
            this.Set_Globals_Params_To_Defult = new Button();
            this.Do_Reset_Button = new Button();
            this.Load_Global_Parameters = new Button();
            this.Send_Global_Parameters = new Button();
            this.ConnectButton = new Button();
            this.DisconnectButton = new Button();
            this.Load_Parameters_Button = new Button();
            this.Send_Params_Button = new Button();
            this.tabControl1 = new TabControl();
            this.Page_CAN_Engine_Parameters = new TabPage();
            this.Parameters_Grid = new DataGridView();
            this.Get_Diagnostic_From_Device_Button = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.mnuItemSave = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.MnuItemOpen = new ToolStripMenuItem();
            this.fileToolStripMenuItem1 = new ToolStripMenuItem();
            this.mainMenu = new MenuStrip();
            this.Communication_Timer = new Timer(this.components);
            this.Page_Global_Settings = new TabPage();
            this.Device_Global_Settings_Grid = new Global_Settings_Grid_User_Ctrl();
            this.splitContainer9 = new SplitContainer();
            this.groupBox5 = new GroupBox();
            this.Start_Burn_Button = new Button();
            this.label4 = new Label();
            this.Version_Id_Combo_Box = new ComboBox();
            this.Open_Version_File_Button = new Button();
            this.Change_GUI_Colors_Button = new ToolStripMenuItem();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.Star_Link_Type_Combo = new ComboBox();
            this.ComComboBox = new ComboBox();
            this.Reset_Logger_Events_From_GUI_Button = new Button();
            this.groupBox2 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.Column_Param_Name = new DataGridViewTextBoxColumn();
            this.Column_Param_ID = new DataGridViewTextBoxColumn();
            this.Column_Header_ID = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column_Start_Bit = new DataGridViewTextBoxColumn();
            this.Column_Bit_Count = new DataGridViewTextBoxColumn();
            this.Column_Multiply = new DataGridViewTextBoxColumn();
            this.Column_Divide = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column_Offset = new DataGridViewTextBoxColumn();
            this.Column_Filter_Mask = new DataGridViewTextBoxColumn();
            this.Column_Filter_Value = new DataGridViewTextBoxColumn();
            this.Column_FMS = new DataGridViewCheckBoxColumn();
            this.Column_Little_End = new DataGridViewCheckBoxColumn();
            this.Column_Is_Signed = new DataGridViewCheckBoxColumn();
            this.Column_Is_Reset_On_Ignition_Changes = new DataGridViewCheckBoxColumn();
            this.Column_Trigger_Active_Value = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column_Logger_Slot = new DataGridViewTextBoxColumn();
            this.Column_Logger_Trigger_Type = new DataGridViewTextBoxColumn();
            this.Column_Logger_Is_Locked = new DataGridViewTextBoxColumn();
            this.Column_Logger_Time_Zero = new DataGridViewTextBoxColumn();
            this.Column_Logger_Sequence_Number = new DataGridViewTextBoxColumn();
            this.Column_Logger_Data_Length = new DataGridViewTextBoxColumn();
            this.Column_Logger_Raw_Data = new DataGridViewTextBoxColumn();
            this.Column_Data_Object = new DataGridViewTextBoxColumn();
            this.Params_Grid_Right_Click_Menu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Parameters_Events_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logger_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Parameters_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer9.Panel1.SuspendLayout();
            this.splitContainer9.Panel2.SuspendLayout();
            this.splitContainer9.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.Page_CAN_Engine_Parameters.SuspendLayout();
            this.Page_Global_Settings.SuspendLayout();
            this.Page4.SuspendLayout();
            this.Page_Device_Logger.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.Get_Diagnostic_From_Device_Button,
            this.Change_GUI_Colors_Button,
            this.toolStripSeparator18,
            this.helpToolStripMenuItem,
            Device_Type_ComboBox});
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new Size(1184, 27);
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.MnuItemOpen,
            this.toolStripSeparator12,
            this.mnuItemSave,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Text = "File";
            // 
            // MnuItemOpen
            // 
            this.MnuItemOpen.Name = "MnuItemOpen";
            this.MnuItemOpen.Text = "Open Settings File...";
            this.MnuItemOpen.Click += new EventHandler(this.On_Open_Device_Settings_Button_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // mnuItemSave
            // 
            this.mnuItemSave.Name = "mnuItemSave";
            this.mnuItemSave.Text = "Save";
            this.mnuItemSave.Click += new EventHandler(this.On_Save_Button_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.On_Save_As_Button_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.On_Exit_Button_Click);
            // 
            // Get_Diagnostic_From_Device_Button
            // 
            this.Get_Diagnostic_From_Device_Button.Name = "Get_Diagnostic_From_Device_Button";
            this.Get_Diagnostic_From_Device_Button.Text = "Diagnostics";
            this.Get_Diagnostic_From_Device_Button.Click += new EventHandler(this.On_Get_Diagnostic_From_Device_Button_Click);
            // 
            // Change_GUI_Colors_Button
            // 
            this.Change_GUI_Colors_Button.Name = "Change_GUI_Colors_Button";
            this.Change_GUI_Colors_Button.Text = "Change Theme Colors";
            this.Change_GUI_Colors_Button.Click += new EventHandler(this.On_Change_Theme_Colors_Button_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutToolStripMenuItem});
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.On_About_Button_Click);
            // 
            // Device_Type_ComboBox
            // 
            Device_Type_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            Device_Type_ComboBox.Items.AddRange(new object[] {
            Device_Types_Enum.IData_Device,
            Device_Types_Enum.FD_Device});
            Device_Type_ComboBox.Name = "Device_Type_ComboBox";
            Device_Type_ComboBox.SelectedIndex = (int)Device_Types_Enum.FD_Device;
            Device_Type_ComboBox.ToolTipText = "Device Type";
            Device_Type_ComboBox.SelectedIndexChanged += new EventHandler(this.Device_Type_ComboBox_SelectedIndexChanged);
            Device_Type_ComboBox.SelectionChanging += new EventHandler<System.ComponentModel.CancelEventArgs>(this.Device_Type_ComboBox_Selection_Changing);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new Size(1184, 612);
            this.splitContainer1.SplitterDistance = 62;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ComComboBox);
            this.groupBox2.Controls.Add(this.Star_Link_Type_Combo);
            this.groupBox2.Controls.Add(this.ConnectButton);
            this.groupBox2.Controls.Add(this.DisconnectButton);
            this.groupBox2.Controls.Add(this.Do_Reset_Button);
            this.groupBox2.Controls.Add(this.Led_TX);
            this.groupBox2.Controls.Add(this.Led_RX);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.ForeColor = Color.DeepSkyBlue;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Communication";
            // 
            // ComComboBox
            // 
            this.ComComboBox.Location = new Point(10, 22);
            this.ComComboBox.Name = "ComComboBox";
            this.ComComboBox.Size = new Size(140, 21);
            this.ComComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolTip1.SetToolTip(this.ComComboBox, "Serial Port");
            this.ComComboBox.SelectedIndexChanged += new EventHandler(this.On_Communication_ComboBox_Selected_Index_Changed);
            // 
            // Star_Link_Type_Combo
            // 
            this.Star_Link_Type_Combo.Location = new Point(160, 22);
            this.Star_Link_Type_Combo.Name = "Star_Link_Type_Combo";
            this.Star_Link_Type_Combo.Size = new Size(140, 21);
            this.Star_Link_Type_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Star_Link_Type_Combo.Items.AddRange(new object[] { "FD IDATA2E1" });
            this.Star_Link_Type_Combo.SelectedIndexChanged += new EventHandler(this.On_StarLink_Type_ComboBox_Selected_Index_Changed);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new Point(310, 19);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new Size(110, 27);
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Tag = "Communication_Button";
            this.ConnectButton.Click += new EventHandler(this.On_Connect_Button_Click);
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.Location = new Point(430, 19);
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Size = new Size(110, 27);
            this.DisconnectButton.Text = "Disconnect";
            this.DisconnectButton.Tag = "Communication_Button";
            this.DisconnectButton.Click += new EventHandler(this.On_Disconnect_Button_Click);
            // 
            // Do_Reset_Button
            // 
            this.Do_Reset_Button.Location = new Point(550, 19);
            this.Do_Reset_Button.Name = "Do_Reset_Button";
            this.Do_Reset_Button.Size = new Size(110, 27);
            this.Do_Reset_Button.Text = "Reset Device";
            this.Do_Reset_Button.Click += new EventHandler(this.On_Do_Reset_To_Device_Button_Click);
            // 
            // Led_TX
            // 
            this.Led_TX.Location = new Point(680, 24);
            this.Led_TX.Name = "Led_TX";
            this.Led_TX.Size = new Size(16, 16);
            this.Led_TX.Tag = "LED";
            this.toolTip1.SetToolTip(this.Led_TX, "TX");
            // 
            // Led_RX
            // 
            this.Led_RX.Location = new Point(704, 24);
            this.Led_RX.Name = "Led_RX";
            this.Led_RX.Size = new Size(16, 16);
            this.Led_RX.Tag = "LED";
            this.toolTip1.SetToolTip(this.Led_RX, "RX");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Page_CAN_Engine_Parameters);
            this.tabControl1.Controls.Add(this.Page_Global_Settings);
            this.tabControl1.Controls.Add(this.Page4);
            this.tabControl1.Controls.Add(this.Page_Device_Logger);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new Size(1184, 546);
            this.tabControl1.SelectedIndex = 0;
            // 
            // Page_CAN_Engine_Parameters
            // 
            this.Page_CAN_Engine_Parameters.Controls.Add(this.Parameters_Grid);
            this.Page_CAN_Engine_Parameters.Controls.Add(this.groupBox3);
            this.Page_CAN_Engine_Parameters.Name = "Page_CAN_Engine_Parameters";
            this.Page_CAN_Engine_Parameters.Location = new Point(4, 22);
            this.Page_CAN_Engine_Parameters.Size = new Size(1176, 520);
            this.Page_CAN_Engine_Parameters.Text = "CAN Engine Parameters";
            // 
            // Parameters_Grid
            // 
            this.Parameters_Grid.AllowUserToAddRows = false;
            this.Parameters_Grid.AllowUserToDeleteRows = false;
            this.Parameters_Grid.AllowUserToResizeRows = false;
            this.Parameters_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Parameters_Grid.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_Param_Name,
            this.Column_Param_ID,
            this.Column_Header_ID,
            this.Column10,
            this.Column11,
            this.Column_Start_Bit,
            this.Column_Bit_Count,
            this.Column_Multiply,
            this.Column_Divide,
            this.Column6,
            this.Column_Offset,
            this.Column_Filter_Mask,
            this.Column_Filter_Value,
            this.Column_FMS,
            this.Column_Little_End,
            this.Column_Is_Signed,
            this.Column_Is_Reset_On_Ignition_Changes,
            this.Column_Trigger_Active_Value});
            this.Parameters_Grid.Dock = DockStyle.Fill;
            this.Parameters_Grid.Name = "Parameters_Grid";
            this.Parameters_Grid.RowHeadersVisible = false;
            this.Parameters_Grid.ContextMenuStrip = this.Params_Grid_Right_Click_Menu;
            this.Parameters_Grid.CellEndEdit += new DataGridViewCellEventHandler(this.On_CAN_Engine_Parameter_Grid_End_Edit);
            this.Parameters_Grid.CellDoubleClick += new DataGridViewCellEventHandler(this.On_CAN_Engine_Parameter_Grid_Header_ID_Double_Click);
            this.Parameters_Grid.CurrentCellDirtyStateChanged += new EventHandler(this.On_CAN_Engine_Parameter_Current_Cell_Dirty_State_Changed);
            this.Parameters_Grid.DataError += new DataGridViewDataErrorEventHandler(this.On_CAN_Engine_Parameters_Grid_Error);
            // 
            // Column_Param_Name
            // 
            this.Column_Param_Name.HeaderText = "Parameter Name";
            this.Column_Param_Name.Name = "Column_Param_Name";
            this.Column_Param_Name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Param_Name.Width = 220;
            // 
            // Column_Param_ID
            // 
            this.Column_Param_ID.HeaderText = "ID (Hex)";
            this.Column_Param_ID.Name = "Column_Param_ID";
            this.Column_Param_ID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Param_ID.Width = 80;
            // 
            // Column_Header_ID
            // 
            this.Column_Header_ID.HeaderText = "Header ID (Hex)";
            this.Column_Header_ID.Name = "Column_Header_ID";
            this.Column_Header_ID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Header_ID.Width = 80;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Valid Start Range";
            this.Column10.Name = "Column10";
            this.Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 80;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Valid End Range";
            this.Column11.Name = "Column11";
            this.Column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 80;
            // 
            // Column_Start_Bit
            // 
            this.Column_Start_Bit.HeaderText = "Start Bit";
            this.Column_Start_Bit.Name = "Column_Start_Bit";
            this.Column_Start_Bit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Start_Bit.Width = 80;
            // 
            // Column_Bit_Count
            // 
            this.Column_Bit_Count.HeaderText = "Bit Count";
            this.Column_Bit_Count.Name = "Column_Bit_Count";
            this.Column_Bit_Count.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Bit_Count.Width = 80;
            // 
            // Column_Multiply
            // 
            this.Column_Multiply.HeaderText = "Multiply";
            this.Column_Multiply.Name = "Column_Multiply";
            this.Column_Multiply.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Multiply.Width = 80;
            // 
            // Column_Divide
            // 
            this.Column_Divide.HeaderText = "Divide";
            this.Column_Divide.Name = "Column_Divide";
            this.Column_Divide.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Divide.Width = 80;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Scaling Factor";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 80;
            // 
            // Column_Offset
            // 
            this.Column_Offset.HeaderText = "Offset";
            this.Column_Offset.Name = "Column_Offset";
            this.Column_Offset.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Offset.Width = 80;
            // 
            // Column_Filter_Mask
            // 
            this.Column_Filter_Mask.HeaderText = "Filter Mask (Hex)";
            this.Column_Filter_Mask.Name = "Column_Filter_Mask";
            this.Column_Filter_Mask.ReadOnly = true;
            this.Column_Filter_Mask.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Filter_Mask.Width = 80;
            // 
            // Column_Filter_Value
            // 
            this.Column_Filter_Value.HeaderText = "Filter Value (Hex)";
            this.Column_Filter_Value.Name = "Column_Filter_Value";
            this.Column_Filter_Value.ReadOnly = true;
            this.Column_Filter_Value.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Filter_Value.Width = 80;
            // 
            // Column_FMS
            // 
            this.Column_FMS.HeaderText = "FMS";
            this.Column_FMS.Name = "Column_FMS";
            this.Column_FMS.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_FMS.FalseValue = 0;
            this.Column_FMS.TrueValue = 1;
            this.Column_FMS.Width = 70;
            // 
            // Column_Little_End
            // 
            this.Column_Little_End.HeaderText = "Little Endian";
            this.Column_Little_End.Name = "Column_Little_End";
            this.Column_Little_End.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Little_End.FalseValue = 0;
            this.Column_Little_End.TrueValue = 1;
            this.Column_Little_End.Width = 70;
            // 
            // Column_Is_Signed
            // 
            this.Column_Is_Signed.HeaderText = "Signed";
            this.Column_Is_Signed.Name = "Column_Is_Signed";
            this.Column_Is_Signed.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Is_Signed.FalseValue = 0;
            this.Column_Is_Signed.TrueValue = 1;
            this.Column_Is_Signed.Width = 70;
            // 
            // Column_Is_Reset_On_Ignition_Changes
            // 
            this.Column_Is_Reset_On_Ignition_Changes.HeaderText = "Reset On Ignition Change";
            this.Column_Is_Reset_On_Ignition_Changes.Name = "Column_Is_Reset_On_Ignition_Changes";
            this.Column_Is_Reset_On_Ignition_Changes.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Is_Reset_On_Ignition_Changes.FalseValue = 0;
            this.Column_Is_Reset_On_Ignition_Changes.TrueValue = 1;
            this.Column_Is_Reset_On_Ignition_Changes.Width = 70;
            // 
            // Column_Trigger_Active_Value
            // 
            this.Column_Trigger_Active_Value.HeaderText = "Trigger Active Value";
            this.Column_Trigger_Active_Value.Name = "Column_Trigger_Active_Value";
            this.Column_Trigger_Active_Value.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Trigger_Active_Value.Width = 80;
            // 
            // Params_Grid_Right_Click_Menu
            // 
            this.Params_Grid_Right_Click_Menu.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator3,
            this.Send_Param_To_Device,
            this.Load_Param_From_Device,
            this.toolStripSeparator4,
            this.Send_All_Params_To_Device,
            this.Load_All_Params_From_Device,
            this.toolStripSeparator5,
            this.Reset_Parameter_Details,
            this.Reset_All_Parameters_Details});
            this.Params_Grid_Right_Click_Menu.Name = "Params_Grid_Right_Click_Menu";
            this.Params_Grid_Right_Click_Menu.Opening += new System.ComponentModel.CancelEventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Opening);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // Send_Param_To_Device
            // 
            this.Send_Param_To_Device.Name = "Send_Param_To_Device";
            this.Send_Param_To_Device.Text = "Send Parameter To Device";
            this.Send_Param_To_Device.Click += new EventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected);
            // 
            // Load_Param_From_Device
            // 
            this.Load_Param_From_Device.Name = "Load_Param_From_Device";
            this.Load_Param_From_Device.Text = "Load Parameter From Device";
            this.Load_Param_From_Device.Click += new EventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // Send_All_Params_To_Device
            // 
            this.Send_All_Params_To_Device.Name = "Send_All_Params_To_Device";
            this.Send_All_Params_To_Device.Text = "Send All Parameters To Device";
            this.Send_All_Params_To_Device.Click += new EventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected);
            // 
            // Load_All_Params_From_Device
            // 
            this.Load_All_Params_From_Device.Name = "Load_All_Params_From_Device";
            this.Load_All_Params_From_Device.Text = "Load All Parameters From Device";
            this.Load_All_Params_From_Device.Click += new EventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // Reset_Parameter_Details
            // 
            this.Reset_Parameter_Details.Name = "Reset_Parameter_Details";
            this.Reset_Parameter_Details.Text = "Reset Parameter's Details To Default";
            this.Reset_Parameter_Details.Click += new EventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected);
            // 
            // Reset_All_Parameters_Details
            // 
            this.Reset_All_Parameters_Details.Name = "Reset_All_Parameters_Details";
            this.Reset_All_Parameters_Details.Text = "Reset All Parameters' Details To Default";
            this.Reset_All_Parameters_Details.Click += new EventHandler(this.On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Send_Params_Button);
            this.groupBox3.Controls.Add(this.Load_Parameters_Button);
            this.groupBox3.Controls.Add(this.Reset_Parameter_Details_Button);
            this.groupBox3.Controls.Add(this.Reset_All_Parameters_Button);
            this.groupBox3.Controls.Add(this.Total_Valid_Params_Label);
            this.groupBox3.Dock = DockStyle.Bottom;
            this.groupBox3.ForeColor = Color.DeepSkyBlue;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(1170, 58);
            this.groupBox3.Text = "Parameters";
            // 
            // Send_Params_Button
            // 
            this.Send_Params_Button.Location = new Point(10, 20);
            this.Send_Params_Button.Name = "Send_Params_Button";
            this.Send_Params_Button.Size = new Size(150, 27);
            this.Send_Params_Button.Text = "Send To Device";
            this.Send_Params_Button.Click += new EventHandler(this.Send_CAN_Engine_Parameters_Button_Click);
            // 
            // Load_Parameters_Button
            // 
            this.Load_Parameters_Button.Location = new Point(170, 20);
            this.Load_Parameters_Button.Name = "Load_Parameters_Button";
            this.Load_Parameters_Button.Size = new Size(150, 27);
            this.Load_Parameters_Button.Text = "Load From Device";
            this.Load_Parameters_Button.Click += new EventHandler(this.Load_CAN_Engine_Parameter_Button_Click);
            // 
            // Reset_Parameter_Details_Button
            // 
            this.Reset_Parameter_Details_Button.Location = new Point(330, 20);
            this.Reset_Parameter_Details_Button.Name = "Reset_Parameter_Details_Button";
            this.Reset_Parameter_Details_Button.Size = new Size(150, 27);
            this.Reset_Parameter_Details_Button.Text = "Reset Parameter";
            this.Reset_Parameter_Details_Button.Click += new EventHandler(this.Reset_Parameter_Details_Button_Click);
            // 
            // Reset_All_Parameters_Button
            // 
            this.Reset_All_Parameters_Button.Location = new Point(490, 20);
            this.Reset_All_Parameters_Button.Name = "Reset_All_Parameters_Button";
            this.Reset_All_Parameters_Button.Size = new Size(150, 27);
            this.Reset_All_Parameters_Button.Text = "Reset All Parameters";
            this.Reset_All_Parameters_Button.Click += new EventHandler(this.Reset_All_Parameters_Button_Click);
            // 
            // Total_Valid_Params_Label
            // 
            this.Total_Valid_Params_Label.Location = new Point(660, 25);
            this.Total_Valid_Params_Label.Name = "Total_Valid_Params_Label";
            this.Total_Valid_Params_Label.Size = new Size(60, 18);
            this.Total_Valid_Params_Label.Text = "0";
            this.Total_Valid_Params_Label.Tag = "Counter_Label";
            this.toolTip1.SetToolTip(this.Total_Valid_Params_Label, "Total Valid Parameters");
            this.Total_Valid_Params_Label.DoubleClick += new EventHandler(this.Fill_Params_For_Debug);
            // 
            // Page_Global_Settings
            // 
            this.Page_Global_Settings.Controls.Add(this.splitContainer9);
            this.Page_Global_Settings.Name = "Page_Global_Settings";
            this.Page_Global_Settings.Location = new Point(4, 22);
            this.Page_Global_Settings.Size = new Size(1176, 520);
            this.Page_Global_Settings.Text = "Global Settings";
            // 
            // splitContainer9
            // 
            this.splitContainer9.Dock = DockStyle.Fill;
            this.splitContainer9.FixedPanel = FixedPanel.Panel2;
            this.splitContainer9.Name = "splitContainer9";
            this.splitContainer9.Orientation = Orientation.Horizontal;
            this.splitContainer9.Panel1.Controls.Add(this.Device_Global_Settings_Grid);
            this.splitContainer9.Panel2.Controls.Add(this.groupBox5);
            this.splitContainer9.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer9.Size = new Size(1170, 520);
            this.splitContainer9.SplitterDistance = 390;
            // 
            // Device_Global_Settings_Grid
            // 
            this.Device_Global_Settings_Grid.Dock = DockStyle.Fill;
            this.Device_Global_Settings_Grid.Name = "Device_Global_Settings_Grid";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Send_Global_Parameters);
            this.groupBox4.Controls.Add(this.Load_Global_Parameters);
            this.groupBox4.Controls.Add(this.Set_Globals_Params_To_Defult);
            this.groupBox4.Dock = DockStyle.Top;
            this.groupBox4.ForeColor = Color.DeepSkyBlue;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(1170, 58);
            this.groupBox4.Text = "Global Settings";
            // 
            // Send_Global_Parameters
            // 
            this.Send_Global_Parameters.Location = new Point(10, 20);
            this.Send_Global_Parameters.Name = "Send_Global_Parameters";
            this.Send_Global_Parameters.Size = new Size(150, 27);
            this.Send_Global_Parameters.Text = "Send To Device";
            this.Send_Global_Parameters.Click += new EventHandler(this.On_Send_CAN_Engine_Global_Settings_Button_Click);
            // 
            // Load_Global_Parameters
            // 
            this.Load_Global_Parameters.Location = new Point(170, 20);
            this.Load_Global_Parameters.Name = "Load_Global_Parameters";
            this.Load_Global_Parameters.Size = new Size(150, 27);
            this.Load_Global_Parameters.Text = "Load From Device";
            this.Load_Global_Parameters.Click += new EventHandler(this.On_Load_CAN_Engine_Global_Settings_Button_Click);
            // 
            // Set_Globals_Params_To_Defult
            // 
            this.Set_Globals_Params_To_Defult.Location = new Point(330, 20);
            this.Set_Globals_Params_To_Defult.Name = "Set_Globals_Params_To_Defult";
            this.Set_Globals_Params_To_Defult.Size = new Size(150, 27);
            this.Set_Globals_Params_To_Defult.Text = "Set To Defaults";
            this.Set_Globals_Params_To_Defult.Click += new EventHandler(this.On_Set_CAN_Engine_Global_Settings_To_Defaults_Button_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.Open_Version_File_Button);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.Version_Id_Combo_Box);
            this.groupBox5.Controls.Add(this.Start_Burn_Button);
            this.groupBox5.Dock = DockStyle.Bottom;
            this.groupBox5.ForeColor = Color.DeepSkyBlue;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(1170, 58);
            this.groupBox5.Text = "Firmware Upgrade";
            // 
            // Open_Version_File_Button
            // 
            this.Open_Version_File_Button.Location = new Point(10, 20);
            this.Open_Version_File_Button.Name = "Open_Version_File_Button";
            this.Open_Version_File_Button.Size = new Size(150, 27);
            this.Open_Version_File_Button.Text = "Open Version File";
            this.Open_Version_File_Button.Click += new EventHandler(this.On_Open_Version_File_Button_Click);
            // 
            // label4
            // 
            this.label4.Location = new Point(170, 26);
            this.label4.Name = "label4";
            this.label4.Size = new Size(60, 18);
            this.label4.Text = "Version:";
            // 
            // Version_Id_Combo_Box
            // 
            this.Version_Id_Combo_Box.Location = new Point(235, 23);
            this.Version_Id_Combo_Box.Name = "Version_Id_Combo_Box";
            this.Version_Id_Combo_Box.Size = new Size(200, 21);
            this.Version_Id_Combo_Box.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Version_Id_Combo_Box.SelectedIndexChanged += new EventHandler(this.On_Version_Id_ComboBox_Selected_Index_Changed);
            // 
            // Start_Burn_Button
            // 
            this.Start_Burn_Button.Location = new Point(445, 20);
            this.Start_Burn_Button.Name = "Start_Burn_Button";
            this.Start_Burn_Button.Size = new Size(150, 27);
            this.Start_Burn_Button.Text = "Start Upgrade";
            this.Start_Burn_Button.Click += new EventHandler(this.On_Start_Device_Program_Update_Button_Click);
            // 
            // Page4
            // 
            this.Page4.Controls.Add(this.groupBox17);
            this.Page4.Controls.Add(this.Save_Parameters_Events_History_Button);
            this.Page4.Controls.Add(this.Clear_Parameters_Events_History_Button);
            this.Page4.Controls.Add(this.Show_Values_In_Hex_Format);
            this.Page4.Controls.Add(this.Always_Add_Parameter_Event_CheckBox);
            this.Page4.Controls.Add(this.Total_Parameters_Event_Count_Label);
            this.Page4.Name = "Page4";
            this.Page4.Location = new Point(4, 22);
            this.Page4.Size = new Size(1176, 520);
            this.Page4.Text = "Parameters Reports";
            // 
            // groupBox17
            // 
            this.groupBox17.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox17.Controls.Add(this.Parameters_Events_Grid);
            this.groupBox17.ForeColor = Color.DeepSkyBlue;
            this.groupBox17.Location = new Point(3, 3);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new Size(1164, 470);
            this.groupBox17.Text = "Parameters Reports";
            // 
            // Parameters_Events_Grid
            // 
            this.Parameters_Events_Grid.AllowUserToAddRows = false;
            this.Parameters_Events_Grid.AllowUserToDeleteRows = false;
            this.Parameters_Events_Grid.AllowUserToResizeRows = false;
            this.Parameters_Events_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Parameters_Events_Grid.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn10,
            this.Column7});
            this.Parameters_Events_Grid.Dock = DockStyle.Fill;
            this.Parameters_Events_Grid.Name = "Parameters_Events_Grid";
            this.Parameters_Events_Grid.RowHeadersVisible = false;
            this.Parameters_Events_Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Parameters_Events_Grid.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Parameter ID";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Parameter Name";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Last Value";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Update Time";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Report Type";
            this.Column7.Name = "Column7";
            // 
            // Save_Parameters_Events_History_Button
            // 
            this.Save_Parameters_Events_History_Button.Location = new Point(10, 485);
            this.Save_Parameters_Events_History_Button.Name = "Save_Parameters_Events_History_Button";
            this.Save_Parameters_Events_History_Button.Size = new Size(150, 27);
            this.Save_Parameters_Events_History_Button.Text = "Save History";
            this.Save_Parameters_Events_History_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Save_Parameters_Events_History_Button.Click += new EventHandler(this.On_Save_Parameters_Events_History_Button_Click);
            // 
            // Clear_Parameters_Events_History_Button
            // 
            this.Clear_Parameters_Events_History_Button.Location = new Point(170, 485);
            this.Clear_Parameters_Events_History_Button.Name = "Clear_Parameters_Events_History_Button";
            this.Clear_Parameters_Events_History_Button.Size = new Size(150, 27);
            this.Clear_Parameters_Events_History_Button.Text = "Clear History";
            this.Clear_Parameters_Events_History_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Clear_Parameters_Events_History_Button.Click += new EventHandler(this.On_Clear_Parameters_Events_History_Button_Click);
            // 
            // Show_Values_In_Hex_Format
            // 
            this.Show_Values_In_Hex_Format.Location = new Point(340, 485);
            this.Show_Values_In_Hex_Format.Name = "Show_Values_In_Hex_Format";
            this.Show_Values_In_Hex_Format.Size = new Size(160, 27);
            this.Show_Values_In_Hex_Format.Text = "Show Values In Hex";
            this.Show_Values_In_Hex_Format.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // 
            // Always_Add_Parameter_Event_CheckBox
            // 
            this.Always_Add_Parameter_Event_CheckBox.Location = new Point(510, 485);
            this.Always_Add_Parameter_Event_CheckBox.Name = "Always_Add_Parameter_Event_CheckBox";
            this.Always_Add_Parameter_Event_CheckBox.Size = new Size(200, 27);
            this.Always_Add_Parameter_Event_CheckBox.Text = "Always Add A New Row";
            this.Always_Add_Parameter_Event_CheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // 
            // Total_Parameters_Event_Count_Label
            // 
            this.Total_Parameters_Event_Count_Label.Location = new Point(720, 485);
            this.Total_Parameters_Event_Count_Label.Name = "Total_Parameters_Event_Count_Label";
            this.Total_Parameters_Event_Count_Label.Size = new Size(60, 27);
            this.Total_Parameters_Event_Count_Label.Text = "0";
            this.Total_Parameters_Event_Count_Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Total_Parameters_Event_Count_Label.Tag = "Counter_Label";
            this.toolTip1.SetToolTip(this.Total_Parameters_Event_Count_Label, "Total Parameter Reports");
            // 
            // Page_Device_Logger
            // 
            this.Page_Device_Logger.Controls.Add(this.Logger_Grid);
            this.Page_Device_Logger.Controls.Add(this.Read_Device_Logger_Button);
            this.Page_Device_Logger.Controls.Add(this.Delete_Device_Logger_Button);
            this.Page_Device_Logger.Controls.Add(this.Save_Device_Logger_Button);
            this.Page_Device_Logger.Controls.Add(this.Open_Device_Logger_Button);
            this.Page_Device_Logger.Controls.Add(this.Reset_Logger_Events_From_GUI_Button);
            this.Page_Device_Logger.Name = "Page_Device_Logger";
            this.Page_Device_Logger.Location = new Point(4, 22);
            this.Page_Device_Logger.Size = new Size(1176, 520);
            this.Page_Device_Logger.Text = "Device Logger";
            // 
            // Logger_Grid
            // 
            this.Logger_Grid.AllowUserToAddRows = false;
            this.Logger_Grid.AllowUserToDeleteRows = false;
            this.Logger_Grid.AllowUserToResizeRows = false;
            this.Logger_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Logger_Grid.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_Logger_Slot,
            this.Column_Logger_Trigger_Type,
            this.Column_Logger_Is_Locked,
            this.Column_Logger_Time_Zero,
            this.Column_Logger_Sequence_Number,
            this.Column_Logger_Data_Length,
            this.Column_Logger_Raw_Data,
            this.Column_Data_Object});
            this.Logger_Grid.Dock = DockStyle.Fill;
            this.Logger_Grid.Name = "Logger_Grid";
            this.Logger_Grid.RowHeadersVisible = false;
            this.Logger_Grid.Dock = DockStyle.None;
            this.Logger_Grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Logger_Grid.Location = new Point(3, 3);
            this.Logger_Grid.Size = new Size(1164, 470);
            this.Logger_Grid.ReadOnly = true;
            this.Logger_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Logger_Grid.CellDoubleClick += new DataGridViewCellEventHandler(this.On_Logger_Grid_Cell_Double_Click);
            // 
            // Column_Logger_Slot
            // 
            this.Column_Logger_Slot.HeaderText = "Slot";
            this.Column_Logger_Slot.Name = "Column_Logger_Slot";
            // 
            // Column_Logger_Trigger_Type
            // 
            this.Column_Logger_Trigger_Type.HeaderText = "Trigger Type";
            this.Column_Logger_Trigger_Type.Name = "Column_Logger_Trigger_Type";
            // 
            // Column_Logger_Is_Locked
            // 
            this.Column_Logger_Is_Locked.HeaderText = "Locked";
            this.Column_Logger_Is_Locked.Name = "Column_Logger_Is_Locked";
            // 
            // Column_Logger_Time_Zero
            // 
            this.Column_Logger_Time_Zero.HeaderText = "Time Zero (Min)";
            this.Column_Logger_Time_Zero.Name = "Column_Logger_Time_Zero";
            // 
            // Column_Logger_Sequence_Number
            // 
            this.Column_Logger_Sequence_Number.HeaderText = "Sequence Number";
            this.Column_Logger_Sequence_Number.Name = "Column_Logger_Sequence_Number";
            // 
            // Column_Logger_Data_Length
            // 
            this.Column_Logger_Data_Length.HeaderText = "Data Length";
            this.Column_Logger_Data_Length.Name = "Column_Logger_Data_Length";
            // 
            // Column_Logger_Raw_Data
            // 
            this.Column_Logger_Raw_Data.HeaderText = "Raw Data";
            this.Column_Logger_Raw_Data.Name = "Column_Logger_Raw_Data";
            this.Column_Logger_Raw_Data.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // Column_Data_Object
            // 
            this.Column_Data_Object.HeaderText = "Event";
            this.Column_Data_Object.Name = "Column_Data_Object";
            this.Column_Data_Object.Visible = false;
            // 
            // Read_Device_Logger_Button
            // 
            this.Read_Device_Logger_Button.Location = new Point(10, 485);
            this.Read_Device_Logger_Button.Name = "Read_Device_Logger_Button";
            this.Read_Device_Logger_Button.Size = new Size(150, 27);
            this.Read_Device_Logger_Button.Text = "Read Device Logger";
            this.Read_Device_Logger_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Read_Device_Logger_Button.Click += new EventHandler(this.On_Read_Device_Logger_Button_Click);
            // 
            // Delete_Device_Logger_Button
            // 
            this.Delete_Device_Logger_Button.Location = new Point(170, 485);
            this.Delete_Device_Logger_Button.Name = "Delete_Device_Logger_Button";
            this.Delete_Device_Logger_Button.Size = new Size(150, 27);
            this.Delete_Device_Logger_Button.Text = "Delete Device Logger";
            this.Delete_Device_Logger_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Delete_Device_Logger_Button.Click += new EventHandler(this.On_Delete_Device_Logger_Button_Click);
            // 
            // Save_Device_Logger_Button
            // 
            this.Save_Device_Logger_Button.Location = new Point(330, 485);
            this.Save_Device_Logger_Button.Name = "Save_Device_Logger_Button";
            this.Save_Device_Logger_Button.Size = new Size(150, 27);
            this.Save_Device_Logger_Button.Text = "Save To File";
            this.Save_Device_Logger_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Save_Device_Logger_Button.Click += new EventHandler(this.On_Save_Device_Logger_Button_Click);
            // 
            // Open_Device_Logger_Button
            // 
            this.Open_Device_Logger_Button.Location = new Point(490, 485);
            this.Open_Device_Logger_Button.Name = "Open_Device_Logger_Button";
            this.Open_Device_Logger_Button.Size = new Size(150, 27);
            this.Open_Device_Logger_Button.Text = "Open File";
            this.Open_Device_Logger_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Open_Device_Logger_Button.Click += new EventHandler(this.On_Open_Device_Logger_Button_Click);
            // 
            // Reset_Logger_Events_From_GUI_Button
            // 
            this.Reset_Logger_Events_From_GUI_Button.Location = new Point(650, 485);
            this.Reset_Logger_Events_From_GUI_Button.Name = "Reset_Logger_Events_From_GUI_Button";
            this.Reset_Logger_Events_From_GUI_Button.Size = new Size(150, 27);
            this.Reset_Logger_Events_From_GUI_Button.Text = "Clear Grid";
            this.Reset_Logger_Events_From_GUI_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Reset_Logger_Events_From_GUI_Button.Click += new EventHandler(this.On_Reset_Logger_Events_From_GUI_Button_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.Version_Status_Label,
            this.Progress_Status_Bar,
            this.Status_Label});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // Version_Status_Label
            // 
            this.Version_Status_Label.Name = "Version_Status_Label";
            this.Version_Status_Label.Text = "";
            // 
            // Progress_Status_Bar
            // 
            this.Progress_Status_Bar.Name = "Progress_Status_Bar";
            this.Progress_Status_Bar.Size = new Size(200, 16);
            this.Progress_Status_Bar.Visible = false;
            // 
            // Status_Label
            // 
            this.Status_Label.Name = "Status_Label";
            this.Status_Label.Text = "Disconnected";
            // 
            // PortConection
            // 
            this.PortConection.BaudRate = 9600;
            // 
            // Communication_Timer
            // 
            this.Communication_Timer.Interval = 20;
            this.Communication_Timer.Tick += new EventHandler(this.On_Communication_Timer_Tick);
            // 
            // Imanges
            // 
            this.Imanges.ColorDepth = ColorDepth.Depth32Bit;
            this.Imanges.ImageSize = new Size(16, 16);
            // 
            // Main_Form_Dlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(45, 45, 48);
            this.ClientSize = new Size(1184, 661);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainMenu);
            this.ForeColor = Color.White;
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new Size(900, 500);
            this.Name = "Main_Form_Dlg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AIS220 Device Monitor";
            this.Load += new EventHandler(this.On_Load);
            this.Resize += new EventHandler(this.On_Resize);
            this.Params_Grid_Right_Click_Menu.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Parameters_Events_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logger_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Parameters_Grid)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer9.Panel1.ResumeLayout(false);
            this.splitContainer9.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
            this.splitContainer9.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.Page_CAN_Engine_Parameters.ResumeLayout(false);
            this.Page_Global_Settings.ResumeLayout(false);
            this.Page4.ResumeLayout(false);
            this.Page4.PerformLayout();
            this.Page_Device_Logger.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
