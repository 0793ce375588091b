/*
 * A Windows Forms control that shows device settings in a grid, one row per parameter, with a
 * search box above it. Callers add rows through the typed Add_Parameter overloads. Each overload
 * turns its value into text, and Add_New_Parameter builds a checkbox, combo box, text or numeric
 * value cell from the parameter's ParameterType. The Set_ and Get_ methods later find a row by the
 * Parameter_ID held in row.Tag and convert its value back, clamping it to the target type. Numeric
 * rows get a NumericUpDown placed over the value cell and moved whenever the grid scrolls,
 * resizes, sorts, filters or becomes visible. The is_updating flag, bracketed by Begin_Update and
 * End_Update, holds back that positioning and the search reset during bulk loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    /// <summary>
    /// All lookups scan Settings_Grid.Rows and match on the descriptor stored in row.Tag, so the
    /// grid itself is the only store of parameter values.
    /// </summary>
    public class Global_Settings_Grid_User_Ctrl : UserControl
    {
        /// <summary>
        /// Raised from On_Settings_Grid_Cell_Value_Changed for any value cell in a row that carries
        /// a descriptor. The handler identifies the parameter by its Parameter_Description, not by
        /// its ID.
        /// </summary>
        public event EventHandler<Global_Settings_Parameter_Changed_EventArgs> Parameter_Value_Changed_Event_Handler;
        
        /// <summary>
        /// True between Begin_Update and End_Update, and inside Clear_Parameters and
        /// Sort_By_Parameter_ID. Those two set it back to false in their finally blocks, so calling
        /// them between Begin_Update and End_Update ends the suppression early. While it is true,
        /// overlay positioning, search resets, filtering and the scroll and layout handlers do
        /// nothing.
        /// </summary>
        private bool is_updating = false;
        private bool Is_Zaltazo_Device = false;

        private System.ComponentModel.IContainer components = null;
        private DataGridView Settings_Grid;
        private SplitContainer splitContainer1;
        private TextBox Search_TextBox;
        private DataGridViewTextBoxColumn Column_Parameter_ID;
        private DataGridViewTextBoxColumn Column_Param_Name;
        /// <summary>
        /// The column is declared as text, but Add_New_Parameter replaces individual cells with
        /// checkbox or combo cells, so the cell type varies from row to row.
        /// </summary>
        private DataGridViewTextBoxColumn Column_Param_Value;
        private DataGridViewTextBoxColumn Column_Parameter_Remarks;

        public Global_Settings_Grid_User_Ctrl()
        {
            // Must run before the handler wiring below, because it creates Settings_Grid and the
            // other controls those handlers attach to.
            InitializeComponent();

            // Turning off visual styles lets the custom header colours take effect, and
            // On_Settings_Grid_Cell_Painting draws the header cells itself.
            Settings_Grid.EnableHeadersVisualStyles = false;
            // Replaces the designer's AutoSize header height mode, so the header height stays
            // fixed from here on.
            Settings_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // The painting handler draws the header row and suppresses the text of numeric value
            // cells, so only their NumericUpDown overlay shows.
            Settings_Grid.CellPainting += On_Settings_Grid_Cell_Painting;
            Settings_Grid.Scroll += On_Settings_Grid_Scroll;
            // Column width and row height changes both move cell rectangles, so both go to the
            // handler that repositions the overlays.
            Settings_Grid.ColumnWidthChanged += On_Update_Settings_Grid_Layout;
            Settings_Grid.RowHeightChanged += On_Update_Settings_Grid_Layout;
            
            Settings_Grid.CellValueChanged += On_Settings_Grid_Cell_Value_Changed;
            // Committing on the dirty-state change makes checkbox and combo edits reach
            // CellValueChanged at once, not only when the cell loses focus.
            Settings_Grid.CurrentCellDirtyStateChanged += On_Settings_Grid_Current_Cell_Dirty_State_Changed;
            
            // Cell rectangles can change when the control is shown, so the overlays are placed
            // again after a short delay.
            this.VisibleChanged += On_Control_Visible_Changed;
        }

        #region Data Management

        /// <summary>
        /// Call before a batch of Add_Parameter calls and pair it with End_Update.
        /// </summary>
        public void Begin_Update()
        {
            // While this is set, Create_NumericUpDown_For_Row creates each overlay hidden and
            // unplaced, and End_Update places them all later.
            is_updating = true;
            Clear_Search_Filter();
        }

        /// <summary>
        /// Clears the flag, forces the grid to lay out and repaint, and pumps pending messages so
        /// cell rectangles are current. A one-shot timer then places the overlays and resets the
        /// search box. Exceptions are swallowed.
        /// </summary>
        public void End_Update()
        {
            try
            {
                is_updating = false;
                
                Settings_Grid.PerformLayout();
                Settings_Grid.Update();
                Settings_Grid.Refresh();
                // Processes queued window messages now, so layout and paint work from the calls
                // above has run before the timer is started.
                Application.DoEvents();
                
                // This is the Windows Forms timer, so its Tick runs on the UI thread. The handler
                // stops and disposes the timer on its first tick, so it fires only once, about 150
                // ms later.
                var timer = new Timer();
                timer.Interval = 150;
                timer.Tick += (s, e) => {
                    timer.Stop();
                    timer.Dispose();
                    Update_NumericUpDown_Positions();
                    // The flag is already false at this point, so this does reset the box. If the
                    // text was anything other than "Search", the change raises TextChanged and
                    // Apply_Search_Filter shows every row again.
                    Clear_Search_Filter();
                };
                timer.Start();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Set Value Functions

        /// <summary>
        /// Stores the flag, then reapplies row theming and the overlay colours to every existing
        /// row.
        /// </summary>
        public void Set_Zaltazo_Device(bool value)
        {
            Is_Zaltazo_Device = value;
            Update_Special_Rows_Color();
        }
        
        // Bool is now a checkbox
        public void Add_Parameter(Global_Settings_GUI_Parameter Parameter_Details, Boolean value)
        {
            // Add_New_Parameter compares this text with "true" case-insensitively, so the pair
            // maps straight onto a checkbox.
            Add_New_Parameter(Parameter_Details, value ? "true" : "false");
        }

        // Byte is a numeric parameter
        public void Add_Parameter(Global_Settings_GUI_Parameter Parameter_Details, Byte value)
        {
            // The parameter's ParameterType, not the C# type of the value, decides the kind of
            // cell. For example, a Byte 2 passed for a ComboBox parameter is parsed as an index
            // and selects the third item.
            Add_New_Parameter(Parameter_Details, value.ToString());
        }

        // INT16 is a numeric parameter
        public void Add_Parameter(Global_Settings_GUI_Parameter Parameter_Details, Int16 value)
        {
            Add_New_Parameter(Parameter_Details, value.ToString());
        }

        // UINT16 is a numeric parameter
        public void Add_Parameter(Global_Settings_GUI_Parameter Parameter_Details, UInt16 value)
        {
            Add_New_Parameter(Parameter_Details, value.ToString());
        }
        
        // UINT32 is a numeric parameter
        public void Add_Parameter(Global_Settings_GUI_Parameter Parameter_Details, UInt32 value)
        {
            Add_New_Parameter(Parameter_Details, value.ToString());
        }

        /// <summary>
        /// Any nonzero byte counts as checked. For example, 2 gives "true" and 0 gives "false".
        /// </summary>
        public void Set_Parameter_Bool_Value(Global_Settings_GUI_Parameter Parameter_Details, Byte value)
        {
            Set_Parameter_Value(Parameter_Details, (value != 0) ? "true" : "false");
        }
        
        // Numeric parameters
        public void Set_Numeric_Byte_Value(Global_Settings_GUI_Parameter Parameter_Details, Byte value)
        {
            // Only the decimal text is passed on. For Numeric rows, Set_Parameter_Value also
            // pushes it into the row's NumericUpDown.
            Set_Parameter_Value(Parameter_Details, value.ToString());
        }
        
        public void Set_Numeric_INT16_Value(Global_Settings_GUI_Parameter Parameter_Details, Int16 value)
        {
            Set_Parameter_Value(Parameter_Details, value.ToString());
        }
        
        public void Set_Numeric_UINT16_Value(Global_Settings_GUI_Parameter Parameter_Details, UInt16 value)
        {
            Set_Parameter_Value(Parameter_Details, value.ToString());
        }
        
        public void Set_Numeric_UINT32_Value(Global_Settings_GUI_Parameter Parameter_Details, UInt32 value)
        {
            Set_Parameter_Value(Parameter_Details, value.ToString());
        }

        /// <summary>
        /// Updates the first row whose Parameter_ID matches. An index at or beyond the item count,
        /// or a cell that is not a combo cell, leaves the value unchanged. The Byte type rules out
        /// negative indexes.
        /// </summary>
        public void Set_ComboBox_Value(Global_Settings_GUI_Parameter Parameter_Details, Byte index)
        {
            if (Parameter_Details != null)
            {
                try
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        try
                        {
                            Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                            if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                            {
                                // The as-cast yields null when the value cell is not a combo cell,
                                // and the null check skips the assignment.
                                DataGridViewComboBoxCell combo_cell = row.Cells["Column_Param_Value"] as DataGridViewComboBoxCell;
                                if (combo_cell != null && index < combo_cell.Items.Count)
                                {
                                    combo_cell.Value = combo_cell.Items[index];
                                }
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Acts only on CheckBox rows. A disabled checkbox becomes read-only and is drawn gray;
        /// re-enabling it makes it editable and sets its text white.
        /// </summary>
        public void Set_CheckBox_Enabled(Global_Settings_GUI_Parameter Parameter_Details, bool enabled)
        {
            if (Parameter_Details != null)
            {
                try
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        try
                        {
                            Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                            if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID) && (details.ParameterType == ParamType.CheckBox))
                            {
                                row.Cells["Column_Param_Value"].ReadOnly = !enabled;
                                row.Cells["Column_Param_Value"].Style.ForeColor = enabled ? System.Drawing.Color.White : System.Drawing.Color.Gray;
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region Read Value Functions

        // Checkbox parameters
        public byte Get_Parameter_Bool_Value(Global_Settings_GUI_Parameter Parameter_Details)
        {
            // Checked maps to 1 and anything else maps to 0, including a missing row or a null
            // descriptor.
            return (byte)((Get_Parameter_Value_As_Boolean(Parameter_Details)) ? 1 : 0);
        }

        // Numeric parameters
        public byte Get_Numeric_Byte_Value(Global_Settings_GUI_Parameter Parameter_Details)
        {
            // Parses the cell text as an int and clamps it into byte range. For example, "300"
            // gives 255 and "-5" gives 0. Text that does not parse gives 0.
            int value = Get_Parameter_Value_As_Int(Parameter_Details);
            return (byte)Math.Max(0, Math.Min(255, value));
        }
        
        public Int16 Get_Numeric_INT16_Value(Global_Settings_GUI_Parameter Parameter_Details)
        {
            int value = Get_Parameter_Value_As_Int(Parameter_Details);
            // Clamped into Int16 range. For example, "40000" gives 32767 and "-40000" gives
            // -32768.
            return (short)Math.Max(-32768, Math.Min(32767, value));
        }
        
        public UInt16 Get_Numeric_UINT16_Value(Global_Settings_GUI_Parameter Parameter_Details)
        {
            int value = Get_Parameter_Value_As_Int(Parameter_Details);
            // Clamped into UInt16 range. For example, "70000" gives 65535 and "-1" gives 0.
            return (ushort)Math.Max(0, Math.Min(65535, value));
        }
        
        /// <summary>
        /// Parses straight to UInt32 rather than through Get_Parameter_Value_As_Int, because int
        /// cannot hold values above 2147483647. For example, "4000000000" survives here. Negative
        /// or non-numeric text returns 0.
        /// </summary>
        public UInt32 Get_Numeric_UINT32_Value(Global_Settings_GUI_Parameter Parameter_Details)
        {
            if (Parameter_Details != null)
            {
                try
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        try
                        {
                            Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                            if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                            {
                                UInt32 value;
                                if (UInt32.TryParse(row.Cells["Column_Param_Value"].Value?.ToString(), out value))
                                {
                                    return value;
                                }
                                return 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return 0;
        }

        // Combo Box parameter
        public byte Get_ComboBox_Value(Global_Settings_GUI_Parameter Parameter_Details)
        {
            // The helper returns -1 when no item matches, and the clamp turns that into 0. A
            // missing selection therefore reads the same as the first item.
            int value = Get_ComboBox_Selected_Index(Parameter_Details);
            return (byte)Math.Max(0, Math.Min(255, value));
        }

        #endregion

        #region Settings Grid Functions

        /// <summary>
        /// Removes every row and every NumericUpDown overlay. The search box is reset only when no
        /// Begin_Update is in effect, because Clear_Search_Filter checks the flag.
        /// </summary>
        public void Clear_Parameters()
        {
            try
            {
                is_updating = true;
                Clear_Search_Filter();
               
                // The loop walks backwards because removing a control shifts the later indexes. It
                // checks each child because the grid's Controls collection also holds controls
                // other than the overlays.
                for (int i = Settings_Grid.Controls.Count - 1; i >= 0; i--)
                {
                    Control control = Settings_Grid.Controls[i];
                    if (control is NumericUpDown)
                    {
                        Settings_Grid.Controls.Remove(control);
                        // Removing a control from the collection does not dispose it, so each
                        // overlay is disposed explicitly.
                        control.Dispose();
                    }
                }
                Settings_Grid.Rows.Clear();
            }
            catch (Exception)
            {
            }
            finally
            {
                is_updating = false;
            }
        }

        /// <summary>
        /// Sorts all rows by the Parameter # column. The overlays are tied to parameter IDs, not
        /// row indexes, so they only need new positions afterwards.
        /// </summary>
        public void Sort_By_Parameter_ID(bool Ascending = true)
        {
            try
            {
                is_updating = true;
                
                if (Ascending)
                {
                    // Add_New_Parameter sets this column's cell ValueType to int, so IDs sort by
                    // number, not as text.
                    Settings_Grid.Sort(Settings_Grid.Columns["Column_Parameter_ID"], ListSortDirection.Ascending);
                }
                else
                {
                    Settings_Grid.Sort(Settings_Grid.Columns["Column_Parameter_ID"], ListSortDirection.Descending);
                }

                foreach (DataGridViewColumn column in Settings_Grid.Columns)
                {
                    // Clears the sort arrow the grid sets on the header after sorting.
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                is_updating = false;
                // The flag is cleared first so the repositioning is not skipped, and the overlays
                // follow their rows to the new places.
                Update_NumericUpDown_Positions();
            }
        }
        #endregion

        #region Private Get Functions

        /// <summary>
        /// Returns false for a null descriptor, an unknown ID or a null cell value.
        /// </summary>
        private bool Get_Parameter_Value_As_Boolean(Global_Settings_GUI_Parameter Parameter_Details)
        {
            if (Parameter_Details != null)
            {
                try
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        try
                        {
                            Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                            if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                            {
                                // Checkbox cells hold a bool. Other cells hold text, which counts
                                // as true only when it reads "true" in any letter case.
                                object value = row.Cells["Column_Param_Value"].Value;
                                if (value is bool)
                                {
                                    return (bool)value;
                                }
                                else if ((value != null) && (value.ToString().ToLower() == "true"))
                                {
                                    return true;
                                }
                                return false;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 both for a missing row and for text that does not parse, so the callers cannot
        /// tell these apart from a real zero.
        /// </summary>
        private int Get_Parameter_Value_As_Int(Global_Settings_GUI_Parameter Parameter_Details)
        {
            if (Parameter_Details != null)
            {
                try
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        try
                        {
                            Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                            if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                            {
                                int value;
                                if (int.TryParse(row.Cells["Column_Param_Value"].Value?.ToString(), out value))
                                {
                                    return value;
                                }
                                return 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return 0;
        }

        /// <summary>
        /// Matches the current value against the item strings and returns the position of the first
        /// equal item. Returns -1 when there is no matching row, no combo cell or no matching item.
        /// </summary>
        private int Get_ComboBox_Selected_Index(Global_Settings_GUI_Parameter Parameter_Details)
        {
            try
            {
                if (Parameter_Details != null)
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        try
                        {
                            Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                            if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                            {
                                DataGridViewComboBoxCell combo_cell = row.Cells["Column_Param_Value"] as DataGridViewComboBoxCell;
                                if (combo_cell != null)
                                {
                                    string selected_value = combo_cell.Value?.ToString();
                                    for (int i = 0; i < combo_cell.Items.Count; i++)
                                    {
                                        if (combo_cell.Items[i].ToString() == selected_value)
                                        {
                                            return i;
                                        }
                                    }
                                }
                                // Stops after the first row with the requested ID, whether or not
                                // an item matched.
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }

        #endregion

        #region Set Parameter Functions

        /// <summary>
        /// Appends one row: fills the ID, name and remarks, tags the row with the descriptor, and
        /// builds the value cell according to ParameterType. A type not listed in the switch keeps
        /// the column's default empty text cell. A null descriptor adds nothing.
        /// </summary>
        private void Add_New_Parameter(Global_Settings_GUI_Parameter Parameter_Details, string value)
        {
            try
            {
                if (Parameter_Details != null)
                {
                    // The flag check inside Clear_Search_Filter means this resets the filter only
                    // outside Begin_Update. Without the reset, the new row would appear among rows
                    // hidden by the current filter.
                    Clear_Search_Filter();
                    int newIndex = Settings_Grid.Rows.Add();
                    DataGridViewRow row = Settings_Grid.Rows[newIndex];

                    row.Cells["Column_Parameter_ID"].Value = Parameter_Details.Parameter_ID;
                    row.Cells["Column_Parameter_ID"].ValueType = typeof(int);
                    row.Cells["Column_Param_Name"].Value = Parameter_Details.Parameter_Description;
                    row.Cells["Column_Parameter_Remarks"].Value = Parameter_Details.Parameter_Remarks;
                    // Every find-by-ID loop in this control reads the descriptor from here, and
                    // rows without it are skipped.
                    row.Tag = Parameter_Details; 

                    switch (Parameter_Details.ParameterType)
                    {
                        case ParamType.CheckBox:
                            // Replaces the text cell with a checkbox cell. Any value other than
                            // "true" in some letter case, including null, leaves it unchecked.
                            row.Cells["Column_Param_Value"] = new DataGridViewCheckBoxCell();
                            row.Cells["Column_Param_Value"].Value = (value?.ToLower() == "true") ? true : false;
                            row.Cells["Column_Param_Value"].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;

                        // The value is read first as an item index and otherwise as exact item
                        // text. For example, with items "Off" and "On": "1" selects "On", "7"
                        // falls back to "Off", "On" selects "On", and "on" falls back to "Off"
                        // because the text match is case-sensitive. If the item list is null, the
                        // combo cell is left empty.
                        case ParamType.ComboBox:
                            DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                            if (Parameter_Details.Parameter_Combo_items != null)
                            {
                                foreach (var item in Parameter_Details.Parameter_Combo_items)
                                {
                                    comboCell.Items.Add(item);
                                }

                                int selIndex;
                                // Item texts made only of digits are taken as indexes before any
                                // text match.
                                if (int.TryParse(value, out selIndex))
                                {
                                    if (selIndex >= 0 && selIndex < Parameter_Details.Parameter_Combo_items.Length)
                                    {
                                        comboCell.Value = Parameter_Details.Parameter_Combo_items[selIndex];
                                    }
                                    else if (Parameter_Details.Parameter_Combo_items.Length > 0)
                                    {
                                        comboCell.Value = Parameter_Details.Parameter_Combo_items[0];
                                    }
                                }
                                else
                                {
                                    bool foundMatch = false;
                                    foreach (string item in Parameter_Details.Parameter_Combo_items)
                                    {
                                        if (item == value)
                                        {
                                            foundMatch = true;
                                            break;
                                        }
                                    }
                                    
                                    if (foundMatch)
                                    {
                                        comboCell.Value = value;
                                    }
                                    else if (Parameter_Details.Parameter_Combo_items.Length > 0)
                                    {
                                        comboCell.Value = Parameter_Details.Parameter_Combo_items[0];
                                    }
                                }
                            }
                            row.Cells["Column_Param_Value"] = comboCell;
                            break;

                        case ParamType.Numeric:
                            // The text stays in the cell so the Get_ methods can read it. The cell
                            // is read-only and its text is not painted, because the NumericUpDown
                            // overlay does the editing.
                            row.Cells["Column_Param_Value"].Value = value;
                            row.Cells["Column_Param_Value"].ReadOnly = true;
                            Create_NumericUpDown_For_Row(Parameter_Details, value, newIndex);
                            break;

                        case ParamType.Text:
                            // The user edits text values directly in the cell, within the column's
                            // MaxInputLength of 5 characters.
                            row.Cells["Column_Param_Value"].Value = value;
                            break;
                    }

                    // Runs for every parameter type, after the value cell has been replaced, so
                    // the themed style applies to the new cell.
                    Apply_Special_Row_Color(row, Parameter_Details);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the text into the value cell of the first row with a matching ID. CheckBox rows
        /// get a bool, Numeric rows also update their overlay, and all other rows get the text as
        /// it is.
        /// </summary>
        private void Set_Parameter_Value(Global_Settings_GUI_Parameter Parameter_Details, string value)
        {
            try
            {
                if (Parameter_Details != null)
                {
                    foreach (DataGridViewRow row in Settings_Grid.Rows)
                    {
                        Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                        if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                        {
                            if (details.ParameterType == ParamType.CheckBox)
                            {
                                row.Cells["Column_Param_Value"].Value = (value?.ToLower() == "true") ? true : false;
                            }
                            else if (details.ParameterType == ParamType.Numeric)
                            {
                                row.Cells["Column_Param_Value"].Value = value;
                                
                                foreach (Control control in Settings_Grid.Controls)
                                {
                                    try
                                    {
                                        // The overlay's Tag is an anonymous object, so its
                                        // ParameterID is read through dynamic. The match is the
                                        // overlay made for this parameter.
                                        if (control is NumericUpDown numeric && control.Tag != null && 
                                            (bool)(((dynamic)control.Tag).ParameterID == details.Parameter_ID))
                                        {
                                            decimal numValue;
                                            if (decimal.TryParse(value, out numValue))
                                            {
                                                // A number outside the overlay's Minimum and Maximum
                                                // makes this assignment throw. The exception is
                                                // caught, so the cell text changes while the overlay
                                                // keeps its old number.
                                                numeric.Value = numValue;
                                            }
                                            break;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                row.Cells["Column_Param_Value"].Value = value;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the NumericUpDown for one numeric row. The overlay finds its row by parameter ID,
        /// not by Row_Index, so it still works after sorting.
        /// </summary>
        private void Create_NumericUpDown_For_Row(Global_Settings_GUI_Parameter Parameter_Details, string value, int Row_Index)
        {
            try
            {
                if (Parameter_Details != null)
                {
                    decimal currentValue = 0;
                    // On a parse failure, TryParse leaves 0. The initializer then clamps the value
                    // into range. For example, with Min 10 and Max 100, "250" becomes 100 and
                    // "abc" becomes 10.
                    decimal.TryParse(value, out currentValue);

                    NumericUpDown numeric = new NumericUpDown
                    {
                        Minimum = (decimal)Parameter_Details.Parameter_Min_Value,
                        Maximum = (decimal)Parameter_Details.Parameter_Max_Value,
                        Value = Math.Max((decimal)Parameter_Details.Parameter_Min_Value, Math.Min((decimal)Parameter_Details.Parameter_Max_Value, currentValue)),
                        BackColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Back_Color,
                        ForeColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Fore_Color,
                        BorderStyle = BorderStyle.FixedSingle,
                        TextAlign = HorizontalAlignment.Center,
                        Tag = new { ParameterID = Parameter_Details.Parameter_ID, IsHex = Parameter_Details.Parameter_Is_In_Hex_Format },
                        Visible = false,
                        Hexadecimal = Parameter_Details.Parameter_Is_In_Hex_Format
                    };

                    // Each step of the overlay writes its value back into the row's cell as
                    // decimal text, even when Hexadecimal display is on. That write goes through
                    // CellValueChanged to Parameter_Value_Changed_Event_Handler.
                    numeric.ValueChanged += (s, e) =>
                    {
                        try
                        {
                            foreach (DataGridViewRow row in Settings_Grid.Rows)
                            {
                                Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                                if ((details != null) && (details.Parameter_ID == Parameter_Details.Parameter_ID))
                                {
                                    row.Cells["Column_Param_Value"].Value = numeric.Value.ToString();
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    };

                    // Adding the overlay to the grid's own Controls means its Location uses the
                    // grid's client coordinates, the same ones GetCellDisplayRectangle returns.
                    Settings_Grid.Controls.Add(numeric);

                    // During a bulk update the overlay stays hidden until End_Update places it.
                    if (!is_updating)
                    {
                        Position_NumericUpDown_By_ParamID(numeric, Parameter_Details.Parameter_ID);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Places every overlay using the ParameterID in its tag. It does nothing while updating or
        /// before the grid has a window handle, because cell rectangles are not valid before then.
        /// </summary>
        private void Update_NumericUpDown_Positions()
        {
            if (is_updating)
                return;
                
            try
            {
                if (!Settings_Grid.IsHandleCreated)
                    return;
                    
                foreach (Control control in Settings_Grid.Controls)
                {
                    if (control is NumericUpDown numeric && control.Tag != null)
                    {
                        dynamic tag = control.Tag;
                        if (tag != null)
                        {
                            Position_NumericUpDown_By_ParamID(numeric, (int)tag.ParameterID);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Puts the overlay exactly over its row's value cell. It hides the overlay when the row is
        /// filtered out, when the cell is scrolled out of view (an empty rectangle), or when no row
        /// has this ID.
        /// </summary>
        private void Position_NumericUpDown_By_ParamID(NumericUpDown numeric, int parameter_id)
        {
            try
            {
                if (!Settings_Grid.IsHandleCreated)
                    return;
                    
                foreach (DataGridViewRow row in Settings_Grid.Rows)
                {
                    Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                    if ((details != null) && (details.Parameter_ID == parameter_id))
                    {
                        if (!row.Visible)
                        {
                            numeric.Visible = false;
                            return;
                        }
                        
                        // With cutOverflow false, a cell that is partly scrolled out still returns
                        // its full rectangle, so the overlay keeps its full size and the grid
                        // clips it.
                        Rectangle Cell_Bounds = Settings_Grid.GetCellDisplayRectangle(Settings_Grid.Columns["Column_Param_Value"].Index, row.Index, false);
                        
                        if (Cell_Bounds.Width > 0 && Cell_Bounds.Height > 0)
                        {
                            numeric.Location = new System.Drawing.Point(Cell_Bounds.Left, Cell_Bounds.Top);
                            numeric.Size = new System.Drawing.Size(Cell_Bounds.Width, Cell_Bounds.Height);
                            numeric.Visible = true;
                            // Keeps the overlay drawn above the grid's other child controls.
                            numeric.BringToFront();
                        }
                        else
                        {
                            numeric.Visible = false;
                        }
                        return;
                    }
                }
                numeric.Visible = false;
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Applies the theme row style with both options off and then restores the grid's default
        /// font. The descriptor argument does not change the result.
        /// </summary>
        private void Apply_Special_Row_Color(DataGridViewRow row, Global_Settings_GUI_Parameter details)
        {
            try
            {
                Theme_Manager.Apply_To_Grid_Row(row, false, false);
                row.DefaultCellStyle.Font = Settings_Grid.DefaultCellStyle.Font;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reapplies the row style to every row and resets each numeric overlay to the regular row
        /// colours. Each row is wrapped in its own try, so one failing row does not stop the rest.
        /// </summary>
        private void Update_Special_Rows_Color()
        {
            try
            {
                foreach (DataGridViewRow row in Settings_Grid.Rows)
                {
                    try
                    {
                        Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                        Apply_Special_Row_Color(row, details);
                        
                        if (details != null && details.ParameterType == ParamType.Numeric)
                        {
                            foreach (Control control in Settings_Grid.Controls)
                            {
                                try
                                {
                                    if (control is NumericUpDown numeric && control.Tag != null && 
                                        ((dynamic)control.Tag).ParameterID == details.Parameter_ID)
                                    {
                                        control.BackColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Back_Color;
                                        control.ForeColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Fore_Color;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Search Functions

        /// <summary>
        /// Puts back the "Search" placeholder. Check_Filter treats that text as no filter, so if
        /// the text changes, TextChanged shows all rows. It does nothing while updating.
        /// </summary>
        public void Clear_Search_Filter()
        {
            if (!is_updating)
            {
                Search_TextBox.Text = "Search";
                Search_TextBox.ForeColor = App_Theme_Colors_Manager.Text_Color;
            }
        }

        /// <summary>
        /// Filters again on every change of the search text. Any exception is shown in a message
        /// box rather than swallowed.
        /// </summary>
        private void On_Search_TextBox_Text_Changed(object sender, EventArgs e)
        {
            if (!is_updating)
            {
                try
                {
                    Apply_Search_Filter();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("On_Search_TextBox_Text_Changed " + ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Removes the placeholder when the box gets focus. The resulting empty text is also
        /// treated as no filter.
        /// </summary>
        private void On_Search_TextBox_Enter(object sender, EventArgs e)
        {
            try
            {
                if (!is_updating)
                {
                    if (Search_TextBox.Text == "Search")
                    {
                        Search_TextBox.Text = "";
                        Search_TextBox.ForeColor = App_Theme_Colors_Manager.Text_Color;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("On_Profiles_Search_TextBox_Enter " + ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// An empty box reverts to the placeholder when focus leaves, and typed text is kept.
        /// </summary>
        private void On_Search_TextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!is_updating)
                {
                    if (string.IsNullOrEmpty(Search_TextBox.Text))
                    {
                        Clear_Search_Filter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("On_Profiles_Search_TextBox_Leave " + ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows or hides each row by whether its name column contains the search text, then places
        /// the overlays again.
        /// </summary>
        private void Apply_Search_Filter()
        {
            bool Only_Match_Whole_Word = false;
            // Clearing the current cell first means no selected cell sits in a row that is about
            // to be hidden.
            Settings_Grid.CurrentCell = null;
            for (int i = 0; i < Settings_Grid.RowCount; i++)
            {
                try
                {
                    // Column 1 is Column_Param_Name, the second column added in
                    // InitializeComponent, so only names are searched. Matching is by substring.
                    // For example, "volt" matches "Battery Voltage".
                    if (Check_Filter(i, 1, Search_TextBox.Text, Only_Match_Whole_Word) == true)
                    {
                        Show_Or_Hide_Grid_Row(Settings_Grid.Rows[i], true);
                    }
                    else
                    {
                        Show_Or_Hide_Grid_Row(Settings_Grid.Rows[i], false);
                    }
                }
                catch (Exception)
                {
                }
            }
            Update_NumericUpDown_Positions();
        }

        /// <summary>
        /// Rows without a descriptor are left alone. For numeric rows the overlay is shown or
        /// hidden together with its row, and Update_NumericUpDown_Positions may hide it again if
        /// the cell is off screen.
        /// </summary>
        private void Show_Or_Hide_Grid_Row(DataGridViewRow Row, bool Show)
        {
            if (Row != null)
            {
                Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)Row.Tag;
                if (details != null)
                {
                    Row.Visible = Show;
                    
                    if (details.ParameterType == ParamType.Numeric)
                    {
                        foreach (Control control in Settings_Grid.Controls)
                        {
                            try
                            {
                                if (control is NumericUpDown && control.Tag != null && 
                                    ((dynamic)control.Tag).ParameterID == details.Parameter_ID)
                                {
                                    control.Visible = Show;
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true, meaning show the row, when the column index is out of range, the search
        /// text is empty or the placeholder, or the cell matches. It also returns true when an
        /// exception occurs.
        /// </summary>
        private bool Check_Filter(int Row_Index, int Column_ID, string Text_To_Search, bool Only_Match_Whole_Word)
        {
            try
            {
                if (Column_ID >= 0 && Column_ID < Settings_Grid.ColumnCount && 
                    !string.IsNullOrEmpty(Text_To_Search) && 
                    Text_To_Search != "Search")
                {
                    // Convert.ToString turns a null cell value into an empty string, so an empty
                    // name never matches a non-empty search.
                    string Cell_Value = Convert.ToString(Settings_Grid.Rows[Row_Index].Cells[Column_ID].Value);
                    
                    if (Only_Match_Whole_Word == true)
                    {
                        // In whole-word mode, the whole cell must equal the search text, ignoring
                        // case.
                        if (String.Compare(Text_To_Search, Cell_Value, true) != 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (Cell_Value.IndexOf(Text_To_Search, StringComparison.CurrentCultureIgnoreCase) == -1)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return true;
        }
        #endregion

        #region Settings Grid Events

        /// <summary>
        /// Scrolling moves the cells under the overlays, which are separate controls, so they must
        /// be moved to match.
        /// </summary>
        private void On_Settings_Grid_Scroll(object sender, ScrollEventArgs e)
        {
            if (!is_updating)
            {
                Update_NumericUpDown_Positions();
            }
        }
        
        private void On_Update_Settings_Grid_Layout(object sender, EventArgs e)
        {
            if (!is_updating)
            {
                Update_NumericUpDown_Positions();
            }
        }
        
        /// <summary>
        /// Commits checkbox and combo edits as soon as they happen, so CellValueChanged fires
        /// without waiting for the cell to lose focus.
        /// </summary>
        private void On_Settings_Grid_Current_Cell_Dirty_State_Changed(object sender, EventArgs e)
        {
            if (Settings_Grid.IsCurrentCellDirty)
            {
                Settings_Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Paints header cells itself, and paints numeric value cells without their text. Setting
        /// Handled stops the grid from drawing its default content over either one.
        /// </summary>
        private void On_Settings_Grid_Cell_Painting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                // RowIndex -1 is the column header row. Each header is filled, its text is
                // centred, and a border line is drawn along its bottom edge.
                using (SolidBrush backBrush = new SolidBrush(App_Theme_Colors_Manager.Grid__Column_Header_Style_BackColor))
                    e.Graphics.FillRectangle(backBrush, e.CellBounds);
                
                if (!string.IsNullOrEmpty(e.Value?.ToString()))
                {
                    TextRenderer.DrawText(
                        e.Graphics,
                        e.Value.ToString(),
                        e.CellStyle.Font,
                        e.CellBounds,
                        App_Theme_Colors_Manager.Grid__Column_Header_Style_ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                    );
                }
                
                using (Pen borderPen = new Pen(App_Theme_Colors_Manager.Border_Color))
                {
                    e.Graphics.DrawLine(borderPen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                }
                
                e.Handled = true;
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Settings_Grid.Columns.Count > 1)
            {
                if (e.ColumnIndex == Settings_Grid.Columns["Column_Param_Value"].Index)
                {
                    Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)Settings_Grid.Rows[e.RowIndex].Tag;
                    if (details != null && details.ParameterType == ParamType.Numeric)
                    {
                        // Only the background and border are drawn, so the stored number does not
                        // show through around the overlay or while the overlay is hidden.
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reports changes in the value column only. The handler does not check is_updating.
        /// NewValue is the cell value as text: "True" or "False" for checkboxes, decimal digits for
        /// numeric rows, and the item text for combos.
        /// </summary>
        private void On_Settings_Grid_Cell_Value_Changed(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == Settings_Grid.Columns["Column_Param_Value"].Index)
                {
                    DataGridViewRow row = Settings_Grid.Rows[e.RowIndex];
                    Global_Settings_GUI_Parameter details = (Global_Settings_GUI_Parameter)row.Tag;
                    if (details != null)
                    {
                        Parameter_Value_Changed_Event_Handler?.Invoke(this, new Global_Settings_Parameter_Changed_EventArgs
                        {
                            ParameterName = details.Parameter_Description,
                            NewValue = row.Cells["Column_Param_Value"].Value?.ToString(),
                            ParameterType = details.ParameterType
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Places the overlays again about 100 ms after the control becomes visible, using a
        /// self-disposing one-shot timer. Nothing is done when it is hidden or while updating.
        /// </summary>
        private void On_Control_Visible_Changed(object sender, EventArgs e)
        {
            if (this.Visible && !is_updating)
            {
                var timer = new Timer();
                timer.Interval = 100;
                timer.Tick += (s, ev) => {
                    timer.Stop();
                    timer.Dispose();
                    Update_NumericUpDown_Positions();
                };
                timer.Start();
            }
        }
        #endregion

        /// <summary>
        /// The base Dispose also disposes child controls, including the overlays still held in the
        /// grid's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out a horizontal split container: the top panel, fixed at 26 pixels, holds the
        /// search box, and the bottom panel is filled by the four-column grid. The column names set
        /// here are the strings the rest of the class uses to look up cells.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.Settings_Grid = new DataGridView();
            this.splitContainer1 = new SplitContainer();
            this.Search_TextBox = new TextBox();
            this.Column_Parameter_ID = new DataGridViewTextBoxColumn();
            this.Column_Param_Name = new DataGridViewTextBoxColumn();
            this.Column_Param_Value = new DataGridViewTextBoxColumn();
            this.Column_Parameter_Remarks = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.Settings_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Settings_Grid
            // 
            this.Settings_Grid.AllowUserToAddRows = false;
            this.Settings_Grid.AllowUserToDeleteRows = false;
            this.Settings_Grid.AllowUserToResizeRows = false;
            this.Settings_Grid.BackgroundColor = Color.FromArgb(63, 63, 70);
            this.Settings_Grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(63, 63, 70);
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.Settings_Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Settings_Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Settings_Grid.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_Parameter_ID,
            this.Column_Param_Name,
            this.Column_Param_Value,
            this.Column_Parameter_Remarks});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.Settings_Grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.Settings_Grid.Dock = DockStyle.Fill;
            this.Settings_Grid.GridColor = Color.Black;
            this.Settings_Grid.Location = new Point(0, 0);
            this.Settings_Grid.MultiSelect = false;
            this.Settings_Grid.Name = "Settings_Grid";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.Settings_Grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.Settings_Grid.RowHeadersVisible = false;
            this.Settings_Grid.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(63, 63, 70);
            this.Settings_Grid.RowTemplate.DefaultCellStyle.ForeColor = Color.Lime;
            this.Settings_Grid.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
            this.Settings_Grid.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.Settings_Grid.ScrollBars = ScrollBars.Vertical;
            this.Settings_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Settings_Grid.Size = new Size(486, 140);
            this.Settings_Grid.TabIndex = 3;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = Color.FromArgb(37, 37, 38);
            this.splitContainer1.Panel1.Controls.Add(this.Search_TextBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Settings_Grid);
            this.splitContainer1.Size = new Size(486, 170);
            this.splitContainer1.SplitterDistance = 26;
            this.splitContainer1.TabIndex = 4;
            // 
            // Search_TextBox
            // 
            this.Search_TextBox.BackColor = Color.FromArgb(63, 63, 70);
            this.Search_TextBox.BorderStyle = BorderStyle.FixedSingle;
            this.Search_TextBox.Dock = DockStyle.Fill;
            this.Search_TextBox.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.Search_TextBox.ForeColor = Color.White;
            this.Search_TextBox.Location = new Point(0, 0);
            this.Search_TextBox.Name = "Search_TextBox";
            this.Search_TextBox.Size = new Size(486, 26);
            this.Search_TextBox.TabIndex = 0;
            this.Search_TextBox.TabStop = false;
            this.Search_TextBox.Text = "Search";
            this.Search_TextBox.TextChanged += new EventHandler(this.On_Search_TextBox_Text_Changed);
            this.Search_TextBox.Enter += new EventHandler(this.On_Search_TextBox_Enter);
            this.Search_TextBox.Leave += new EventHandler(this.On_Search_TextBox_Leave);
            // 
            // Column_Parameter_ID
            // 
            this.Column_Parameter_ID.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column_Parameter_ID.DataPropertyName = "ID";
            this.Column_Parameter_ID.HeaderText = "Parameter #";
            this.Column_Parameter_ID.MinimumWidth = 100;
            this.Column_Parameter_ID.Name = "Column_Parameter_ID";
            this.Column_Parameter_ID.ReadOnly = true;
            // 
            // Column_Param_Name
            // 
            this.Column_Param_Name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Param_Name.DataPropertyName = "Description";
            this.Column_Param_Name.HeaderText = "Parameter Name";
            this.Column_Param_Name.MinimumWidth = 150;
            this.Column_Param_Name.Name = "Column_Param_Name";
            this.Column_Param_Name.ReadOnly = true;
            this.Column_Param_Name.Resizable = DataGridViewTriState.True;
            this.Column_Param_Name.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Param_Name.ToolTipText = "Parameter Description";
            // 
            // Column_Param_Value
            // 
            this.Column_Param_Value.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column_Param_Value.DataPropertyName = "Value";
            this.Column_Param_Value.HeaderText = "Value";
            this.Column_Param_Value.MaxInputLength = 5;
            this.Column_Param_Value.MinimumWidth = 150;
            this.Column_Param_Value.Name = "Column_Param_Value";
            this.Column_Param_Value.Resizable = DataGridViewTriState.False;
            this.Column_Param_Value.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Param_Value.ToolTipText = "Parameter Value";
            this.Column_Param_Value.Width = 150;
            // 
            // Column_Parameter_Remarks
            // 
            this.Column_Parameter_Remarks.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Parameter_Remarks.DataPropertyName = "Remarks";
            this.Column_Parameter_Remarks.HeaderText = "Remarks";
            this.Column_Parameter_Remarks.MaxInputLength = 32712;
            this.Column_Parameter_Remarks.MinimumWidth = 150;
            this.Column_Parameter_Remarks.Name = "Column_Parameter_Remarks";
            this.Column_Parameter_Remarks.ReadOnly = true;
            this.Column_Parameter_Remarks.Resizable = DataGridViewTriState.True;
            this.Column_Parameter_Remarks.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Global_Settings_Grid_User_Ctrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(37, 37, 38);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Global_Settings_Grid_User_Ctrl";
            this.Size = new Size(486, 170);
            ((System.ComponentModel.ISupportInitialize)(this.Settings_Grid)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Event data for Parameter_Value_Changed_Event_Handler.
        /// On_Settings_Grid_Cell_Value_Changed fills ParameterName, NewValue and ParameterType.
        /// </summary>
        public class Global_Settings_Parameter_Changed_EventArgs : EventArgs
        {
            public string ParameterName { get; set; }
            public string OldValue { get; set; }
            public string NewValue { get; set; }
            public ParamType ParameterType { get; set; }
        }
    }
}
