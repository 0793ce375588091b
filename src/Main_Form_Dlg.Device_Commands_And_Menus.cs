/*
 * Handles the main form's buttons and menu items for device commands, version upgrade files,
 * settings files and the colour theme, and switches the form's controls between a communicating
 * state and an idle state. The diagnostic and reset handlers do not send anything themselves: they
 * add a prepared command to Commands_List, raise a Send_ flag and lock the controls. Starting a
 * program update is different, because its start command is sent at once through Enet3_Manager.
 * Opening a version file fills the version combo box, and that file name and section name are the
 * preconditions the update button checks. Set_Button_States(true) locks the controls while
 * communicating, and Set_Button_States(false) releases them again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using AIS220_Device_Monitor.Properties;


namespace AIS220_Device_Monitor
{
    public partial class Main_Form_Dlg : System.Windows.Forms.Form
    {
        #region Event Handlers
     
        private void On_Get_Diagnostic_From_Device_Button_Click(object sender, EventArgs e)
        {
            // Communication state is reset first, and then the diagnostic command is added.
            Reset_Communication_Variabels();

            // The command is built in binary or text form according to IS_SEND_DATA_BINARY(), with
            // the FD flag from IS_FD_DEVICE().
            Commands_List.Add(Message_Builder_Manager.Prepare_Get_Diagnostic_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));

            // The request flag is raised and the controls are locked only when the list holds at
            // least one command; otherwise the user gets an error box and nothing is flagged.
            if (Commands_List != null && Commands_List.Count > 0)
            {
                // The flag marks a diagnostic request as pending, and Set_Button_States(true)
                // keeps the controls locked until Set_Button_States(false) is called.
                Send_Get_Diagnostic_Command = true;
                Set_Button_States(true);
            }
            else
            {
                MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void On_Do_Reset_To_Device_Button_Click(object sender, EventArgs e)
        {
            // Uses the same pattern as the diagnostic handler, but with the reset command and the
            // Send_Do_Reset_Command flag.
            Reset_Communication_Variabels();
            Commands_List.Add(Message_Builder_Manager.Prepare_Do_Reset_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));

            if (Commands_List != null && Commands_List.Count > 0)
            {
                Send_Do_Reset_Command = true;
                Set_Button_States(true);
            }
            else
            {
                MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        private void On_Open_Version_File_Button_Click(object sender, EventArgs e)
        {
            Open_File_Dlg.Title = "Open Version Upgrad File";
            Open_File_Dlg.DefaultExt = "ncr";
            Open_File_Dlg.Filter = "Version Upgrad File(*.ini)|*.ini|Encrypted Version Upgrad File (*.ncr)|*.ncr";
            Open_File_Dlg.FileName = "*.ncr";
            // FilterIndex is 1-based, so the first filter (*.ini) is preselected even though the
            // default extension and file name point to .ncr files.
            Open_File_Dlg.FilterIndex = 1;
            if (Open_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                // The version list and the chosen version are cleared before the new file is
                // parsed, so a file that fails validation leaves no version from the previous file
                // and an upgrade cannot start.
                Version_Id_Combo_Box.Items.Clear();
                Vesrion_Upgrade_Section_Name = "";
                Vesrion_Upgrade_File_Name = Open_File_Dlg.FileName;
                // Any previous manager is dropped, and a new Version_Upgrade_Manager is built from
                // the chosen path; the combo box is filled only when that manager reports the file
                // as valid.
                if (VERSION_UPGRADE != null)
                {
                    VERSION_UPGRADE = null;
                }
                VERSION_UPGRADE = new Version_Upgrade_Manager(Vesrion_Upgrade_File_Name);
                if (VERSION_UPGRADE.Is_File_Valid == true)
                {
                    // Each section name in the returned list becomes one entry in the version
                    // combo box.
                    List<string> Versions_List = (List<string>)VERSION_UPGRADE.Get_Sections_Names_List();
                    if (Versions_List != null && Versions_List.Count > 0)
                    {
                        for (int i = 0; i < Versions_List.Count; i++)
                        {
                            Version_Id_Combo_Box.Items.Add(Versions_List[i]);
                        }
                        if (Version_Id_Combo_Box.Items.Count > 0)
                        {
                            // The first section is selected automatically and taken as the upgrade
                            // section; for example, a file whose sections are A and B starts with
                            // A chosen.
                            Version_Id_Combo_Box.SelectedIndex = 0;
                            Vesrion_Upgrade_Section_Name = Version_Id_Combo_Box.Text;
                        }
                    }
                }    
            }
        }

        private void On_Start_Device_Program_Update_Button_Click(object sender, EventArgs e)
        {
            // The two preconditions are checked in order, the file first and then the section, and
            // a null or empty value for either stops the upgrade with a message.
            if (Vesrion_Upgrade_File_Name == "" || Vesrion_Upgrade_File_Name == null)
            {
                MessageBox.Show("You Must Choose A Version Upgrade File", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (Vesrion_Upgrade_Section_Name == "" || Vesrion_Upgrade_Section_Name == null)
            {
                MessageBox.Show("You Must Choose The Relevant Version From The File", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Reset_Communication_Variabels();
                // Unlike diagnostic and reset, the start command is sent immediately over
                // PortConection, always in binary form (true).
                if (Enet3_Manager.Send_Enet3_Command(PortConection, Message_Builder_Manager.Prepare_Start_Version_Upgrade_Command(true, 0, IS_FD_DEVICE()), IS_ZALTAZO()))
                {
                    // The controls are locked, the upgrade is started and the flag is set only
                    // when the send succeeds; a failed send shows no message and leaves the
                    // controls as they were.
                    Set_Button_States(true);
                    Enet3_Manager.Start_Version_Upgrade();
                    Send_Version_Upgrade_Command = true;
                }
            }
        }

        #endregion

        #region Menu Events
        private void On_Open_Device_Settings_Button_Click(object sender, EventArgs e)
        {
            Open_File_Dlg.Title = "Open Settings File";
            Open_File_Dlg.DefaultExt = "INI";
            Open_File_Dlg.Filter = "Settings File(*.Ini)|*.Ini";
            Open_File_Dlg.FilterIndex = 1;
            Open_File_Dlg.FileName = "*.Ini";
            if (Open_File_Dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The open and save file names both point to the chosen settings file.
                    OpenFileName = Open_File_Dlg.FileName;
                    SaveFileName = Open_File_Dlg.FileName;

                    // A full reset empties Params_List and the grid, so the loaded parameters
                    // replace the old ones instead of being appended.
                    Reset_All_Data_From_GUI(true);

                    Device_Global_Settings_Object Global_Params = new Device_Global_Settings_Object();
                    // Returns the number of errors found in the file; Params_List and
                    // Global_Params are filled through ref.
                    int num_of_errors_in_file = Global_Settings_Manager.Load_Application_Settings(ref this.Params_List, ref Global_Params, this.OpenFileName);
                    Add_CAN_Engine_Parameters_To_Grid(Params_List);
                    Set_Global_Parameters_Values_On_Gui_From_Object(Global_Params);
                    // Change tracking is cleared after the GUI has been filled, so the values just
                    // loaded count as unchanged.
                    Reset_Have_Change_In_Settings();
                    if (num_of_errors_in_file == 0)
                    {
                        // Builds the title with version 1 and 0 formatted as "00", which gives
                        // "1.00" followed by the file path.
                        this.Text = "AIS220 Device Monitor Version: " + 1.ToString() + "."
                        + 0.ToString("00") + "    Current Settings File ==> " + OpenFileName;
                        MessageBox.Show("Settings Loaded Successfully.", "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Loaded Settings From File With " + num_of_errors_in_file.ToString() + " Error(s).", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception)
                {
                    // Any exception from loading or from filling the GUI ends here; the earlier
                    // full reset has already cleared the previous data.
                    MessageBox.Show("There Was An Error Loading The Settings File.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        

        /// <summary>
        /// true disables every listed control and shows the progress bar at 0; false re-enables the
        /// device controls, hides the progress bar and refreshes the status label.
        /// </summary>
        private void Set_Button_States(bool For_Communication_Start)
        {
            if (For_Communication_Start)
            {
                ConnectButton.Enabled = false;
                ComComboBox.Enabled = false;
                Star_Link_Type_Combo.Enabled = false;
                Open_Version_File_Button.Enabled = false;
                Version_Id_Combo_Box.Enabled = false;
                DisconnectButton.Enabled = false;
                Send_Params_Button.Enabled = false;
                Get_Diagnostic_From_Device_Button.Enabled = false;
                Load_Parameters_Button.Enabled = false;
                Send_Global_Parameters.Enabled = false;
                Start_Burn_Button.Enabled = false;
                Load_Global_Parameters.Enabled = false;
                Do_Reset_Button.Enabled = false;
                Set_Globals_Params_To_Defult.Enabled = false;
                Read_Device_Logger_Button.Enabled = false;
                Delete_Device_Logger_Button.Enabled = false;
                

                Progress_Status_Bar.Visible = true;
                Progress_Status_Bar.Value = 0;
            }
            else
            {
                // The connect button, COM port combo and link type combo stay disabled in both
                // states.
                ConnectButton.Enabled = false;
                ComComboBox.Enabled = false;
                Star_Link_Type_Combo.Enabled = false;
                Open_Version_File_Button.Enabled = true;
                Version_Id_Combo_Box.Enabled = true;
                DisconnectButton.Enabled = true;
                Send_Params_Button.Enabled = true;
                Get_Diagnostic_From_Device_Button.Enabled = true;
                Send_Global_Parameters.Enabled = true;
                Start_Burn_Button.Enabled = true;
                Load_Global_Parameters.Enabled = true;
                Load_Parameters_Button.Enabled = true;
                Do_Reset_Button.Enabled = true;
                Set_Globals_Params_To_Defult.Enabled = true;
                Read_Device_Logger_Button.Enabled = true;
                Delete_Device_Logger_Button.Enabled = true;
                

                Progress_Status_Bar.Visible = false;
                Progress_Status_Bar.Value = 0;
                Update_Status_Label();
            }
        }

        /// <summary>
        /// Full_Reset also empties Params_List and zeroes the valid-parameter count; both modes
        /// clear the grid rows and the event count. Exceptions are swallowed.
        /// </summary>
        private void Reset_All_Data_From_GUI(bool Full_Reset)
        {
            try
            {
                if (Full_Reset == true)
                {
                    Params_List.Clear();
                    
                    
                    Total_Valid_Params_Label.Text = "0";
                    
                }
                
                Parameters_Events_Grid.Rows.Clear();
                Parameters_Events_Grid.Refresh();
                
                Total_Parameters_Event_Count_Label.Text = "0";
                
            }
            catch
            {
              
            }
        }

        private void Set_GUI_Colors_According_To_Selected_Theme(bool Save_New_Theme)
        {
            // The light or dark palette is chosen from Is_Dark_Theme before Theme_Manager applies
            // the colours to the form and to the grid's right-click menu.
            if (App_Theme_Colors_Manager.Is_Dark_Theme == false)
            {
                App_Theme_Colors_Manager.Apply_Light_Colors();
            }
            else
            {
                App_Theme_Colors_Manager.Apply_Dark_Colors();
            }
            Theme_Manager.Apply(this);
            Theme_Manager.Apply(Params_Grid_Right_Click_Menu);
            // The global settings grid is told whether the device is ZALTAZO before the parameter
            // list is refreshed.
            Device_Global_Settings_Grid.Set_Zaltazo_Device(IS_ZALTAZO());

            Update_Params_List();
            if (Save_New_Theme == true)
            {
                // Only when Save_New_Theme is true is the choice written to the application
                // settings, so it persists to the next run.
                Settings.Default.IsDarkTheme = App_Theme_Colors_Manager.Is_Dark_Theme;
                Settings.Default.Save();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose (disposing true),
            // and the base form is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
