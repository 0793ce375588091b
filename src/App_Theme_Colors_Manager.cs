/*
 * Holds the application's shared color palette in static fields and fills it for either a dark or
 * a light theme. Regular_Object_Colors pairs a back and fore color, and Grid_Row_Object_Colors
 * adds a pair of selection colors. App_Theme_Colors_Manager keeps one instance of these per kind
 * of control, plus loose Color fields for backgrounds, text, borders and grids. Init must run
 * first: it creates every color object and then applies the dark theme. Apply_Dark_Colors and
 * Apply_Light_Colors afterwards overwrite those same instances in place, so code that kept a
 * reference to one of them sees the new theme's values.
 */
using System.Drawing;

namespace AIS220_Device_Monitor
{
    /// <summary>
    /// Mutable pair of background and foreground colors; the theme methods below rewrite both
    /// through Set_Values on each theme change rather than creating a new instance.
    /// </summary>
    public class Regular_Object_Colors
    {
        public Color Back_Color;
        public Color Fore_Color;

        /// <summary>
        /// Both colors start as Color.Transparent, which has alpha 0, so an instance that never
        /// went through Set_Values paints nothing visible.
        /// </summary>
        public Regular_Object_Colors()
        {
            Back_Color  = Color.Transparent;
            Fore_Color  = Color.Transparent;
        }

        /// <summary>
        /// Constructor that takes 2 color values and uses them to initialize the Regular_Object_Colors
        /// </summary>
        public Regular_Object_Colors(Color _Back_Color, Color _Fore_Color)
        {
            Back_Color  = _Back_Color;
            Fore_Color  = _Fore_Color;
        }

        /// <summary>
        /// Method that takes 2 color values and uses them to set the Regular_Object_Colors
        /// </summary>
        public void Set_Values(Color _Back_Color, Color _Fore_Color)
        {
            // Color is a struct, so the values are copied; a later change to a source such as
            // App_Theme_Colors_Manager.Text_Color does not reach this instance until Set_Values is
            // called again.
            Back_Color = _Back_Color;
            Fore_Color = _Fore_Color;
        }
    }
    
    /// <summary>
    /// Colors for a grid row: the normal back and fore colors plus the pair used while the row is
    /// selected.
    /// </summary>
    public class Grid_Row_Object_Colors
    {
        public Color Back_Color;
        public Color Fore_Color;
        public Color Selection_Back_Color;
        public Color Selection_Fore_Color;
        
        /// <summary>
        /// All four colors start transparent until Set_Values fills them.
        /// </summary>
        public Grid_Row_Object_Colors()
        {
            Back_Color              = Color.Transparent;
            Fore_Color              = Color.Transparent;
            Selection_Back_Color    = Color.Transparent;
            Selection_Fore_Color    = Color.Transparent;
        }
        
        /// <summary>
        /// Constructor that takes 4 color values and uses them to initialize the Grid_Row_Object_Colors
        /// </summary>
        public Grid_Row_Object_Colors(Color _Back_Color, Color _Fore_Color, Color _Selection_Back_Color, Color _Selection_Fore_Color)
        {
            Back_Color              = _Back_Color;
            Fore_Color              = _Fore_Color;
            Selection_Back_Color    = _Selection_Back_Color;
            Selection_Fore_Color    = _Selection_Fore_Color;
        }
        
        /// <summary>
        /// Method that takes 4 color values and uses them to set the Grid_Row_Object_Colors
        /// </summary>
        public void Set_Values(Color _Back_Color, Color _Fore_Color, Color _Selection_Back_Color, Color _Selection_Fore_Color)
        {
            Back_Color  = _Back_Color;
            Fore_Color  = _Fore_Color;
            Selection_Back_Color    = _Selection_Back_Color;
            Selection_Fore_Color    = _Selection_Fore_Color;
        }
    }
    
    public static class App_Theme_Colors_Manager
    {
        /********************************************************************************/
        /*** Regular types Object Colors ***/
        public static bool   Is_Dark_Theme;
        public static Color  Regular_Background_Color;
        public static Color  Object_Background_Color;
        public static Color  Text_Color;
        public static Color  GroupBox_Fore_Color;
        public static Color  Border_Color;

        // Communication
        public static Regular_Object_Colors COMMUNICATION_BUTTON_COLORS;
        
        // Colored Buttons:
        public static Regular_Object_Colors ADD_OBJECT_BUTTON_COLORS;
        public static Regular_Object_Colors REMOVE_OBJECT_BUTTON_COLORS;
        public static Regular_Object_Colors EDIT_OBJECT_BUTTON_COLORS;
        public static Regular_Object_Colors DEFAULT_BUTTON_COLORS;
        
        //Containers:
        public static Regular_Object_Colors GROUPBOX_COLORS;
        
        //Input:
        public static Regular_Object_Colors TEXTBOX_COLORS;
        public static Regular_Object_Colors RICHTEXTBOX_COLORS;
        public static Regular_Object_Colors LISTBOX_COLORS;
        public static Regular_Object_Colors NUMERICUPDOWN_COLORS;
        public static Regular_Object_Colors COMBOBOX_COLORS;
        public static Regular_Object_Colors CHECKBOX_COLORS;
        public static Regular_Object_Colors REGULAR_LABEL_COLORS;
        public static Regular_Object_Colors COUNTER_LABEL_COLORS;

        // Plot panel:
        public static Regular_Object_Colors PANEL_COLORS;
        
        //Tool Strip Menu:
        public static Regular_Object_Colors MENU_ITEM_COLORS;
        /********************************************************************************/

        /********************************************************************************/
        /*** Grid types Object Colors ***/

        public static Color  Grid__BackColor;
        public static Color  Grid__GridColor;
        public static Color  Grid__Column_Header_Style_BackColor;
        public static Color  Grid__Column_Header_Style_ForeColor;

        //Rows:
        public static Grid_Row_Object_Colors  GRID_RGULAR_ROW_COLORS;
        public static Grid_Row_Object_Colors  GRID_ERROR_ROW_COLORS;
        public static Grid_Row_Object_Colors  GRID_SPECIAL_ROW_COLORS;

        /********************************************************************************/

        public static void Init()
        {
            // Is_Dark_Theme and the loose colors are reset here, but Apply_Dark_Colors at the end
            // overwrites every one of them, so after Init the dark palette is in effect.
            Is_Dark_Theme = true;
            Regular_Background_Color            = Color.Transparent;
            Object_Background_Color             = Color.Transparent;
            Text_Color                          = Color.Transparent;
            GroupBox_Fore_Color                 = Color.Transparent;
            Border_Color                        = Color.Transparent;

            Grid__BackColor                     = Color.Transparent;
            Grid__GridColor                     = Color.Transparent;
            Grid__Column_Header_Style_BackColor = Color.Transparent;
            Grid__Column_Header_Style_ForeColor = Color.Transparent;

            // Each call creates fresh instances, so any reference to a color object taken before a
            // repeated Init keeps the old object and no longer follows theme changes.
            COMMUNICATION_BUTTON_COLORS         = new Regular_Object_Colors();

            ADD_OBJECT_BUTTON_COLORS            = new Regular_Object_Colors();
            REMOVE_OBJECT_BUTTON_COLORS         = new Regular_Object_Colors();
            EDIT_OBJECT_BUTTON_COLORS           = new Regular_Object_Colors();
            DEFAULT_BUTTON_COLORS               = new Regular_Object_Colors();

            GROUPBOX_COLORS                     = new Regular_Object_Colors();

            TEXTBOX_COLORS                      = new Regular_Object_Colors();
            RICHTEXTBOX_COLORS                  = new Regular_Object_Colors();
            LISTBOX_COLORS                      = new Regular_Object_Colors();
            NUMERICUPDOWN_COLORS                = new Regular_Object_Colors();
            COMBOBOX_COLORS                     = new Regular_Object_Colors();
            CHECKBOX_COLORS                     = new Regular_Object_Colors();
            REGULAR_LABEL_COLORS                = new Regular_Object_Colors();
            COUNTER_LABEL_COLORS                = new Regular_Object_Colors();

            PANEL_COLORS                        = new Regular_Object_Colors();

            MENU_ITEM_COLORS                    = new Regular_Object_Colors();

            //Rows:
            GRID_RGULAR_ROW_COLORS              = new Grid_Row_Object_Colors();
            GRID_ERROR_ROW_COLORS               = new Grid_Row_Object_Colors();
            GRID_SPECIAL_ROW_COLORS             = new Grid_Row_Object_Colors();

            // Must come after the objects above exist, because Apply_Dark_Colors calls Set_Values
            // on them; calling either Apply method before Init throws a NullReferenceException.
            Apply_Dark_Colors();
        }

        /********************************************************************************/

        public static void Apply_Dark_Colors()
        {
            Is_Dark_Theme = true;

            // The five base colors are set first because the Set_Values calls below read
            // Text_Color, Object_Background_Color, Regular_Background_Color and
            // GroupBox_Fore_Color. Moving these assignments later would give the objects the
            // previous theme's values.
            Regular_Background_Color            = Color.FromArgb(60, 60, 65);
            Object_Background_Color             = Color.FromArgb(75, 75, 80);
            Text_Color                          = Color.FromArgb(235, 235, 235);
            GroupBox_Fore_Color                 = Color.FromArgb(86, 156, 214);
            Border_Color                        = Color.FromArgb(95, 95, 100);

            COMMUNICATION_BUTTON_COLORS.Set_Values(Color.DimGray,                 Text_Color);

            ADD_OBJECT_BUTTON_COLORS.Set_Values(Color.ForestGreen,                Text_Color);
            REMOVE_OBJECT_BUTTON_COLORS.Set_Values(Color.Red,                     Text_Color);
            EDIT_OBJECT_BUTTON_COLORS.Set_Values(Color.FromArgb(255, 128, 0),     Text_Color);
            DEFAULT_BUTTON_COLORS.Set_Values(Color.FromArgb(0, 100, 180),         Text_Color);

            // In this theme the counter label's fore color is the literal (86, 156, 214), the same
            // value as GroupBox_Fore_Color, whereas Apply_Light_Colors reads GroupBox_Fore_Color
            // directly. Changing one of the two dark values therefore does not change the other.
            COUNTER_LABEL_COLORS.Set_Values(Color.Transparent, Color.FromArgb(86, 156, 214));
            CHECKBOX_COLORS.Set_Values(Color.Transparent,            Text_Color);

            // Editable and list controls take Object_Background_Color (75, 75, 80), 15 steps
            // lighter per channel than the Regular_Background_Color (60, 60, 65) used by group
            // boxes, labels and menu items below.
            TEXTBOX_COLORS.Set_Values(Object_Background_Color,          Text_Color);
            RICHTEXTBOX_COLORS.Set_Values(Object_Background_Color,      Text_Color);
            LISTBOX_COLORS.Set_Values(Object_Background_Color,          Text_Color);
            NUMERICUPDOWN_COLORS.Set_Values(Object_Background_Color,    Text_Color);
            COMBOBOX_COLORS.Set_Values(Object_Background_Color,         Text_Color);
            PANEL_COLORS.Set_Values(Object_Background_Color,            Text_Color);

            GROUPBOX_COLORS.Set_Values(Regular_Background_Color, GroupBox_Fore_Color);
            REGULAR_LABEL_COLORS.Set_Values(Regular_Background_Color,   Text_Color);
            MENU_ITEM_COLORS.Set_Values(Regular_Background_Color,       Text_Color);

            // These grid colors are literals that equal Regular_Background_Color and Border_Color,
            // not references to them, so editing those base colors leaves the grid unchanged.
            Grid__BackColor                     = Color.FromArgb(60, 60, 65);
            Grid__GridColor                     = Color.FromArgb(95, 95, 100);
            Grid__Column_Header_Style_BackColor = Color.FromArgb(70, 70, 75);
            Grid__Column_Header_Style_ForeColor = Color.FromArgb(86, 156, 214);

            // Arguments are normal back, normal fore, selected back, selected fore. Error rows get
            // a red background (110, 40, 40); special rows keep the regular background but use
            // light blue text (140, 210, 255).
            GRID_RGULAR_ROW_COLORS.Set_Values(Color.FromArgb(75, 75, 80),     Text_Color,                     Color.FromArgb(0, 122, 204),    Color.White);
            GRID_ERROR_ROW_COLORS.Set_Values(Color.FromArgb(110, 40, 40),     Text_Color,                     Color.FromArgb(150, 50, 50),    Color.White);
            GRID_SPECIAL_ROW_COLORS.Set_Values(Color.FromArgb(75, 75, 80),    Color.FromArgb(140, 210, 255),  Color.FromArgb(0, 90, 140),     Color.White);
        }

        public static void Apply_Light_Colors()
        {
            // Sets exactly the same fields as Apply_Dark_Colors, so switching themes in either
            // direction leaves no value from the previous theme behind.
            Is_Dark_Theme = false;

            Regular_Background_Color            = Color.FromArgb(240, 240, 240);
            Object_Background_Color             = Color.White;
            Text_Color                          = Color.FromArgb(30, 30, 30);
            GroupBox_Fore_Color                 = Color.FromArgb(0, 100, 180);
            Border_Color                        = Color.FromArgb(200, 200, 200);

            // Unlike the dark theme, the communication and default buttons use Color.White text
            // here instead of Text_Color, while the add, remove and edit buttons keep Text_Color
            // (30, 30, 30).
            COMMUNICATION_BUTTON_COLORS.Set_Values(Color.FromArgb(0, 120, 160),   Color.White);

            ADD_OBJECT_BUTTON_COLORS.Set_Values(Color.ForestGreen,                Text_Color);
            REMOVE_OBJECT_BUTTON_COLORS.Set_Values(Color.Red,                     Text_Color);
            EDIT_OBJECT_BUTTON_COLORS.Set_Values(Color.FromArgb(255, 128, 0),     Text_Color);
            DEFAULT_BUTTON_COLORS.Set_Values(Color.FromArgb(0, 99, 177),          Color.White);

            // Reads GroupBox_Fore_Color, so it depends on that field having been assigned above.
            COUNTER_LABEL_COLORS.Set_Values(Color.Transparent, GroupBox_Fore_Color);
            CHECKBOX_COLORS.Set_Values(Color.Transparent,            Text_Color);

            TEXTBOX_COLORS.Set_Values(Object_Background_Color,          Text_Color);
            RICHTEXTBOX_COLORS.Set_Values(Object_Background_Color,      Text_Color);
            LISTBOX_COLORS.Set_Values(Object_Background_Color,          Text_Color);
            NUMERICUPDOWN_COLORS.Set_Values(Object_Background_Color,    Text_Color);
            COMBOBOX_COLORS.Set_Values(Object_Background_Color,         Text_Color);
            PANEL_COLORS.Set_Values(Object_Background_Color,            Text_Color);

            GROUPBOX_COLORS.Set_Values(Regular_Background_Color, GroupBox_Fore_Color);
            REGULAR_LABEL_COLORS.Set_Values(Regular_Background_Color,   Text_Color);
            MENU_ITEM_COLORS.Set_Values(Regular_Background_Color,       Text_Color);

            Grid__BackColor                     = Color.FromArgb(240, 240, 240);
            Grid__GridColor                     = Color.FromArgb(210, 210, 210);
            Grid__Column_Header_Style_BackColor = Color.FromArgb(220, 220, 220);
            Grid__Column_Header_Style_ForeColor = Color.FromArgb(0, 99, 177);

            GRID_RGULAR_ROW_COLORS.Set_Values(Color.White,                    Text_Color,                     Color.FromArgb(0, 120, 215),    Color.White);
            // Error rows in this theme also change the text to dark red (140, 0, 0) instead of
            // using Text_Color.
            GRID_ERROR_ROW_COLORS.Set_Values(Color.FromArgb(255, 220, 220),   Color.FromArgb(140, 0, 0),      Color.FromArgb(255, 160, 160),  Color.White);
            GRID_SPECIAL_ROW_COLORS.Set_Values(Color.White,                   Color.FromArgb(0, 70, 130),     Color.FromArgb(0, 120, 215),    Color.White);
        }
    }
}
