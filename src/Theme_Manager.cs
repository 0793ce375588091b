/*
 * Recolours a Windows Forms control tree, context menus and grid rows from the palette held in
 * App_Theme_Colors_Manager. Apply walks the tree depth first. ApplyToControl gives each control
 * the regular background and text colours, then a type switch hands it to a per-type method that
 * overrides them, often chosen by the control's Tag text. Menu, status and context strips pass
 * their items to ApplyToMenuItems, which descends into submenus and hooks a custom painter onto
 * separators. Theming a grid resets its rows to the regular row colours, while Apply_To_Grid_Row
 * recolours a single row by its error or special state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AIS220_Device_Monitor
{
    public static class Theme_Manager
    {
        /// <summary>
        /// Walks pre-order: the control is themed first, then each child in Controls goes through
        /// this same overload, to any depth. A ContextMenuStrip that is only assigned to a
        /// control's ContextMenuStrip property is not in a Controls collection, so this walk does
        /// not reach it.
        /// </summary>
        public static void Apply(Control root)
        {
            ApplyToControl(root);
            foreach (Control control in root.Controls)
                Apply(control); // recursive for child controls
        }

        /// <summary>
        /// Themes a context menu directly, for menus that the Controls walk does not reach.
        /// </summary>
        public static void Apply(ContextMenuStrip cms)
        {
            Applay_Match_Color_To_ContextMenuStrip(cms);
        }

        /// <summary>
        /// A null row is ignored. Is_Error wins over Is_Special, and with both false the row gets
        /// the regular colours, so this call also clears an earlier highlight. The colours go on
        /// the row's own DefaultCellStyle, which overrides the grid-wide style.
        /// </summary>
        public static void Apply_To_Grid_Row(DataGridViewRow Row, bool Is_Error, bool Is_Special)
        {
            if (Row != null)
            {
                if (Is_Error == true)
                {
                    Row.DefaultCellStyle.BackColor = App_Theme_Colors_Manager.GRID_ERROR_ROW_COLORS.Back_Color;
                    Row.DefaultCellStyle.ForeColor = App_Theme_Colors_Manager.GRID_ERROR_ROW_COLORS.Fore_Color;
                    Row.DefaultCellStyle.SelectionBackColor = App_Theme_Colors_Manager.GRID_ERROR_ROW_COLORS.Selection_Back_Color;
                    Row.DefaultCellStyle.SelectionForeColor = App_Theme_Colors_Manager.GRID_ERROR_ROW_COLORS.Selection_Fore_Color;
                }
                else if (Is_Special == true)
                {
                    Row.DefaultCellStyle.BackColor = App_Theme_Colors_Manager.GRID_SPECIAL_ROW_COLORS.Back_Color;
                    Row.DefaultCellStyle.ForeColor = App_Theme_Colors_Manager.GRID_SPECIAL_ROW_COLORS.Fore_Color;
                    Row.DefaultCellStyle.SelectionBackColor = App_Theme_Colors_Manager.GRID_SPECIAL_ROW_COLORS.Selection_Back_Color;
                    Row.DefaultCellStyle.SelectionForeColor = App_Theme_Colors_Manager.GRID_SPECIAL_ROW_COLORS.Selection_Fore_Color;
                }
                else
                {
                    Row.DefaultCellStyle.BackColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Back_Color;
                    Row.DefaultCellStyle.ForeColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Fore_Color;
                    Row.DefaultCellStyle.SelectionBackColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Selection_Back_Color;
                    Row.DefaultCellStyle.SelectionForeColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Selection_Fore_Color;
                }
            }
        }

        private static void ApplyToControl(Control c)
        {
            // These generic colours are set first and remain for any control type the switch below
            // does not list; the per-type methods overwrite them.
            c.BackColor = App_Theme_Colors_Manager.Regular_Background_Color;
            c.ForeColor = App_Theme_Colors_Manager.Text_Color;

            // Type patterns are tested in order, and a subclass matches its base type's case. For
            // example, a TabPage, which derives from Panel, is themed as a panel, and a LinkLabel
            // as a label.
            switch (c)
            {
                case Button _: Applay_Match_Color_To_Button(c as Button); break;
                case CheckBox _: Applay_Match_Color_To_CheckBox(c as CheckBox); break;
                case RichTextBox _: Applay_Match_Color_To_RichTextBox(c as RichTextBox); break;
                case ListBox _: Applay_Match_Color_To_ListBox(c as ListBox); break;
                case NumericUpDown _: Applay_Match_Color_To_NumericUpDown(c as NumericUpDown); break;
                case ComboBox _: Applay_Match_Color_To_ComboBox(c as ComboBox); break;
                case TextBox _: Applay_Match_Color_To_TextBox(c as TextBox); break;
                case GroupBox _: Applay_Match_Color_To_GroupBox(c as GroupBox); break;
                case Label _: Applay_Match_Color_To_Label(c as Label); break;
                case Panel _: Applay_Match_Color_To_Panel(c as Panel); break;
                case DataGridView _: Applay_Match_Color_To_Grid(c as DataGridView); break;
                case TabControl _: Applay_Match_Color_To_TabControl(c as TabControl); break;
                case MenuStrip _: Applay_Match_Color_To_MenuStrip(c as MenuStrip); break;
                case StatusStrip _: Applay_Match_Color_To_StatusStrip(c as StatusStrip); break;
                case ContextMenuStrip _: Applay_Match_Color_To_ContextMenuStrip(c as ContextMenuStrip); break;
            }
        }

        private static void Applay_Match_Color_To_Button(Button button)
        {
            // The Tag's ToString text selects a role colour pair; a null Tag or unknown text falls
            // back to the default button colours.
            if (button.Tag != null)
            {
                if (button.Tag.ToString() == "Communication_Button")
                {
                    button.BackColor = App_Theme_Colors_Manager.COMMUNICATION_BUTTON_COLORS.Back_Color;
                    button.ForeColor = App_Theme_Colors_Manager.COMMUNICATION_BUTTON_COLORS.Fore_Color;
                }
                else if (button.Tag.ToString() == "Add_Object_Button")
                {
                    button.BackColor = App_Theme_Colors_Manager.ADD_OBJECT_BUTTON_COLORS.Back_Color;
                    button.ForeColor = App_Theme_Colors_Manager.ADD_OBJECT_BUTTON_COLORS.Fore_Color;
                }
                else if (button.Tag.ToString() == "Remove_Object_Button")
                {
                    button.BackColor = App_Theme_Colors_Manager.REMOVE_OBJECT_BUTTON_COLORS.Back_Color;
                    button.ForeColor = App_Theme_Colors_Manager.REMOVE_OBJECT_BUTTON_COLORS.Fore_Color;
                }
                else if (button.Tag.ToString() == "Edit_Object_Button")
                {
                    button.BackColor = App_Theme_Colors_Manager.EDIT_OBJECT_BUTTON_COLORS.Back_Color;
                    button.ForeColor = App_Theme_Colors_Manager.EDIT_OBJECT_BUTTON_COLORS.Fore_Color;
                }
                else
                {
                    button.BackColor = App_Theme_Colors_Manager.DEFAULT_BUTTON_COLORS.Back_Color;
                    button.ForeColor = App_Theme_Colors_Manager.DEFAULT_BUTTON_COLORS.Fore_Color;
                }
            }
            else
            {
                button.BackColor = App_Theme_Colors_Manager.DEFAULT_BUTTON_COLORS.Back_Color;
                button.ForeColor = App_Theme_Colors_Manager.DEFAULT_BUTTON_COLORS.Fore_Color;
            }
            // FlatAppearance.BorderColor only shows when FlatStyle is Flat, so both are set
            // together.
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = App_Theme_Colors_Manager.Border_Color;
        }

        private static void Applay_Match_Color_To_CheckBox(CheckBox checkbox)
        {
            checkbox.BackColor = App_Theme_Colors_Manager.CHECKBOX_COLORS.Back_Color;
            checkbox.ForeColor = App_Theme_Colors_Manager.CHECKBOX_COLORS.Fore_Color;
        }

        private static void Applay_Match_Color_To_RichTextBox(RichTextBox richtextbox)
        {
            richtextbox.BackColor = App_Theme_Colors_Manager.RICHTEXTBOX_COLORS.Back_Color;
            richtextbox.ForeColor = App_Theme_Colors_Manager.RICHTEXTBOX_COLORS.Fore_Color;
        }

        private static void Applay_Match_Color_To_ListBox(ListBox listbox)
        {
            listbox.BackColor = App_Theme_Colors_Manager.LISTBOX_COLORS.Back_Color;
            listbox.ForeColor = App_Theme_Colors_Manager.LISTBOX_COLORS.Fore_Color;
        }

        private static void Applay_Match_Color_To_NumericUpDown(NumericUpDown numericupdown)
        {
            numericupdown.BackColor = App_Theme_Colors_Manager.NUMERICUPDOWN_COLORS.Back_Color;
            numericupdown.ForeColor = App_Theme_Colors_Manager.NUMERICUPDOWN_COLORS.Fore_Color;
        }

        private static void Applay_Match_Color_To_ComboBox(ComboBox combo)
        {
            combo.BackColor = App_Theme_Colors_Manager.COMBOBOX_COLORS.Back_Color;
            combo.ForeColor = App_Theme_Colors_Manager.COMBOBOX_COLORS.Fore_Color;
        }

        private static void Applay_Match_Color_To_TextBox(TextBox textbox)
        {
            textbox.BackColor = App_Theme_Colors_Manager.TEXTBOX_COLORS.Back_Color;
            textbox.ForeColor = App_Theme_Colors_Manager.TEXTBOX_COLORS.Fore_Color;
            // FixedSingle gives the box a flat one-pixel border in place of the 3D one.
            textbox.BorderStyle = BorderStyle.FixedSingle;
        }

        private static void Applay_Match_Color_To_GroupBox(GroupBox groupbox)
        {
            groupbox.BackColor = App_Theme_Colors_Manager.GROUPBOX_COLORS.Back_Color;
            groupbox.ForeColor = App_Theme_Colors_Manager.GROUPBOX_COLORS.Fore_Color;
        }

        private static void Applay_Match_Color_To_Label(Label label)
        {
            if (label.Tag != null)
            {
                if (label.Tag.ToString() == "Counter_Label")
                {
                    label.BackColor = App_Theme_Colors_Manager.COUNTER_LABEL_COLORS.Back_Color;
                    label.ForeColor = App_Theme_Colors_Manager.COUNTER_LABEL_COLORS.Fore_Color;
                }
                else if (label.Tag.ToString() == "Transparent_Label")
                {
                    // Color.Transparent lets the parent's background show behind the text, while
                    // the text keeps the theme text colour.
                    label.BackColor = Color.Transparent;
                    label.ForeColor = App_Theme_Colors_Manager.Text_Color;
                }
                else
                {
                    label.BackColor = App_Theme_Colors_Manager.REGULAR_LABEL_COLORS.Back_Color;
                    label.ForeColor = App_Theme_Colors_Manager.REGULAR_LABEL_COLORS.Fore_Color;
                }
            }
            else
            {
                label.BackColor = App_Theme_Colors_Manager.REGULAR_LABEL_COLORS.Back_Color;
                label.ForeColor = App_Theme_Colors_Manager.REGULAR_LABEL_COLORS.Fore_Color;
            }
        }

        private static void Applay_Match_Color_To_Panel(Panel panel)
        {
            // The Tag text picks the case, and a null Tag or unknown text gets PANEL_COLORS. A
            // panel tagged Progress gets nothing here, so it keeps the regular colours
            // ApplyToControl set just before, not its own earlier ones.
            if (panel.Tag != null)
            {
                if (panel.Tag.ToString() == "LED")
                {
                    // LED panels get fixed grey and white, the same in every theme.
                    panel.BackColor = Color.Gray;
                    panel.ForeColor = Color.White;
                }
                else if (panel.Tag.ToString() == "ComboBox_Border")
                {
                    panel.BackColor = App_Theme_Colors_Manager.Border_Color;
                    panel.ForeColor = App_Theme_Colors_Manager.Text_Color;
                }
                else if (panel.Tag.ToString() == "Progress")
                {

                }
                else
                {
                    panel.BackColor = App_Theme_Colors_Manager.PANEL_COLORS.Back_Color;
                    panel.ForeColor = App_Theme_Colors_Manager.PANEL_COLORS.Fore_Color;
                }
            }
            else
            {
                panel.BackColor = App_Theme_Colors_Manager.PANEL_COLORS.Back_Color;
                panel.ForeColor = App_Theme_Colors_Manager.PANEL_COLORS.Fore_Color;
            }
        }

        private static void Applay_Match_Color_To_Grid(DataGridView dgv)
        {
            // BackgroundColor fills the part of the grid not covered by cells.
            dgv.BackgroundColor = App_Theme_Colors_Manager.Grid__BackColor;
            dgv.GridColor = App_Theme_Colors_Manager.Grid__GridColor;

            // Default rows
            dgv.DefaultCellStyle.BackColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Back_Color;
            dgv.DefaultCellStyle.ForeColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Fore_Color;
            dgv.DefaultCellStyle.SelectionBackColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Selection_Back_Color;
            dgv.DefaultCellStyle.SelectionForeColor = App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Selection_Fore_Color;

            dgv.ColumnHeadersDefaultCellStyle.BackColor = App_Theme_Colors_Manager.Grid__Column_Header_Style_BackColor;
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = App_Theme_Colors_Manager.Grid__Column_Header_Style_ForeColor;
            // With header visual styles on, the system theme draws the headers and the header
            // colours above are ignored, so visual styles are turned off.
            dgv.EnableHeadersVisualStyles = false;

            // Existing rows get the regular colours, which drops any error or special colours set
            // earlier through Apply_To_Grid_Row. Those colours must be set again after a re-theme.
            if (dgv.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    Apply_To_Grid_Row(row, false, false);
                }
            }
        }

        private static void Applay_Match_Color_To_TabControl(TabControl tabcontrol)
        {
            // Only the background is set here; the tab pages inside are reached as children by
            // Apply and themed through the Panel case.
            tabcontrol.BackColor = App_Theme_Colors_Manager.Regular_Background_Color;
        }

        private static void Applay_Match_Color_To_MenuStrip(MenuStrip menuestrip)
        {
            menuestrip.BackColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Back_Color;
            menuestrip.ForeColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Fore_Color;
            // Items are themed one by one through ApplyToMenuItems, nested submenus included.
            ApplyToMenuItems(menuestrip.Items);
        }

        private static void Applay_Match_Color_To_StatusStrip(StatusStrip statusstrip)
        {
            statusstrip.BackColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Back_Color;
            statusstrip.ForeColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Fore_Color;
            ApplyToMenuItems(statusstrip.Items);
        }

        private static void Applay_Match_Color_To_ContextMenuStrip(ContextMenuStrip contextmenustrip)
        {
            contextmenustrip.BackColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Back_Color;
            contextmenustrip.ForeColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Fore_Color;
            ApplyToMenuItems(contextmenustrip.Items);
        }

        private static void ApplyToMenuItems(ToolStripItemCollection items)
        {
            // Every item gets the menu item colours, but only ToolStripMenuItem children are
            // descended into. Items nested under other drop-down item types keep their colours.
            foreach (ToolStripItem item in items)
            {
                item.BackColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Back_Color;
                item.ForeColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Fore_Color;

                if (item is ToolStripSeparator sep)
                {
                    sep.BackColor = App_Theme_Colors_Manager.MENU_ITEM_COLORS.Back_Color;
                    // Removing before adding keeps exactly one handler attached when a strip is
                    // themed more than once; removing a handler that is not attached does nothing.
                    sep.Paint -= On_Separator_Paint;
                    sep.Paint += On_Separator_Paint;
                }
                else if (item is ToolStripMenuItem menuitem)
                {
                    // Recursing through DropDownItems reaches every submenu level.
                    ApplyToMenuItems(menuitem.DropDownItems);
                }
            }
        }
        /// <summary>
        /// Draws the separator by hand: fills the background, then a 3 pixel line in the border
        /// colour across the middle of the item, inset 4 pixels each side. For a 20 by 100 item
        /// the line runs at y 10 from x 4 to 96.
        /// </summary>
        private static void On_Separator_Paint(object sender, PaintEventArgs e)
        {
            // The cast holds because this handler is only hooked onto separators, in
            // ApplyToMenuItems.
            ToolStripItem item = (ToolStripItem)sender;
            // The fill covers anything already drawn in the clip area, so only the line drawn
            // below shows on the theme background.
            using (SolidBrush backBrush = new SolidBrush(App_Theme_Colors_Manager.MENU_ITEM_COLORS.Back_Color))
                e.Graphics.FillRectangle(backBrush, e.ClipRectangle);
            int y = item.Height / 2;
            // The using blocks dispose the GDI brush and pen after each paint.
            using (Pen linePen = new Pen(App_Theme_Colors_Manager.Border_Color, 3))
                e.Graphics.DrawLine(linePen, 4, y, item.Width - 4, y);
        }
    }
}
