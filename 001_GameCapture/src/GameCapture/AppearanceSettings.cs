/*
 * Defines the XML-serializable tree of theme colors that Appearance loads, with one class per UI
 * area and one XmlColor field per color. The field initializers supply the built-in defaults.
 * XmlSerializer overwrites only the fields whose elements appear in the file, so a partial file
 * mixes stored and default colors. XmlColor stores a single Color and round-trips it as a
 * "A,R,G,B" string in a Value attribute. Its implicit operators let code convert freely between
 * XmlColor and Color.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace GameCapture
{
    /// <summary>
    /// The root element name fixes the top-level tag that a theme file must use for XmlSerializer
    /// to accept it.
    /// </summary>
    [XmlRoot("AppearanceSettings")]
    public class AppearanceSettings
    {
        /// <summary>
        /// XmlIgnore keeps this array out of the serialized XML, so it has no effect when a file is
        /// written or read.
        /// </summary>
        [XmlIgnore]
        public string[] comments = null;

        #region Constructor / Destructor
        /// <summary>
        /// XmlSerializer requires this parameterless constructor. It runs before deserialization
        /// fills any fields, so the field initializers below always run first.
        /// </summary>
        public AppearanceSettings()
        {
            comments = new string[] { 
                "GameCapture Lab.'s appearance settings preset can make color of all elements in GameCapture Lab. changed.",
                "Normally, please do not change or delete the tag and element on this file.",
                "GameCapture Lab.'s appearance settings preset can make color of all elements in GameCapture Lab. changed."
            };
        }
        #endregion

        #region Color Element
        /// <summary>
        /// Absolute Main Window Appearance Settings
        /// </summary>
        [XmlElement("Application")]
        public AppearanceSettings_Application application = new AppearanceSettings_Application();

        /// <summary>
        /// Title Bar Appearance Settings
        /// </summary>
        [XmlElement("TitleBar")]
        public AppearanceSettings_TitleBar titleBar = new AppearanceSettings_TitleBar();

        /// <summary>
        /// Sidebar Appearance Settings
        /// </summary>
        [XmlElement("SidebarCapture")]
        public AppearanceSettings_SidebarCapture sidebarCapture = new AppearanceSettings_SidebarCapture();

        /// <summary>
        /// Sidebar Edit Appearance Settings
        /// </summary>
        [XmlElement("SidebarEdit")]
        public AppearanceSettings_SidebarEdit sidebarEdit = new AppearanceSettings_SidebarEdit();

        /// <summary>
        /// Information Window Appearance Settings
        /// </summary>
        [XmlElement("InfoWindow")]
        public AppearanceSettings_InfoWindow infoWindow = new AppearanceSettings_InfoWindow();

        /// <summary>
        /// Stream Command Bar Appearance Settings
        /// </summary>
        [XmlElement("StreamCommandBar")]
        public AppearanceSettings_StreamCommandBar streamCommandBar = new AppearanceSettings_StreamCommandBar();

        /// <summary>
        /// Editor Window Appearance Settings
        /// </summary>
        [XmlElement("Editor")]
        public AppearanceSettings_Editor editor = new AppearanceSettings_Editor();
        
        /// <summary>
        /// Display Section Appearance Settings
        /// </summary>
        [XmlElement("Display")]
        public AppearanceSettings_Display display = new AppearanceSettings_Display();

        /// <summary>
        /// Label Appearance Settings
        /// </summary>
        [XmlElement("Label")]
        public AppearanceSettings_Label label = new AppearanceSettings_Label();

        /// <summary>
        /// TextBox Appearance Settings
        /// </summary>
        [XmlElement("TextBox")]
        public AppearanceSettings_TextBox textBox = new AppearanceSettings_TextBox();

        /// <summary>
        /// ComboBox Appearance Settings
        /// </summary>
        [XmlElement("ComboBox")]
        public AppearanceSettings_ComboBox comboBox = new AppearanceSettings_ComboBox();

        /// <summary>
        /// TreeView Appearance Settings
        /// </summary>
        [XmlElement("TreeView")]
        public AppearanceSettings_TreeView treeView = new AppearanceSettings_TreeView();
        
        /// <summary>
        /// Tab Appearance Settings
        /// </summary>
        [XmlElement("Tab")]
        public AppearanceSettings_Tab tab = new AppearanceSettings_Tab();
        #endregion
    }

    #region Color Element Class
    #region Main Window
    public class AppearanceSettings_Application
    {
        /// <summary>
        /// When this element is missing from the file, the value set by the initializer is kept.
        /// Color.FromArgb with three arguments sets alpha to 255, so this default serializes as
        /// "255,60,60,60".
        /// </summary>
        [XmlElement("BackColor")]
        public XmlColor backColor = new XmlColor(Color.FromArgb(60, 60, 60));
    }

    public class AppearanceSettings_TitleBar
    {
        [XmlElement("BackColor")]
        public XmlColor backColor = new XmlColor(Color.FromArgb(41, 41, 41));
    }
    #endregion

    #region Sidebar
    public class AppearanceSettings_SidebarCapture
    {
        [XmlElement("LabelDeviceName_TextColor_Active")]
        public XmlColor labelDeviceName_TextColor_Active = new XmlColor(Color.FromArgb(234, 234, 239));
    }

    public class AppearanceSettings_SidebarEdit
    {
        [XmlElement("Splitter_BackColor")]
        public XmlColor splitter_BackColor = new XmlColor(Color.FromArgb(26, 26, 26));

        [XmlElement("ClipList_BackColor_Primary")]
        public XmlColor clipList_BackColor_Primary = new XmlColor(Color.FromArgb(51, 51, 51));

        [XmlElement("ClipList_BackColor_Secondary")]
        public XmlColor clipList_BackColor_Secondary = new XmlColor(Color.FromArgb(46, 46, 46));

        /// <summary>
        /// The four-argument FromArgb puts alpha first, giving 200 alpha over RGB 26,26,26.
        /// </summary>
        [XmlElement("ClipList_Duration_BackColor")]
        public XmlColor clipList_Duration_BackColor = new XmlColor(Color.FromArgb(200, 26, 26, 26));
        
        [XmlElement("SharingList_BackColor")]
        public XmlColor sharingList_BackColor = new XmlColor(Color.FromArgb(51, 51, 51));

        [XmlElement("SharingList_TextColor")]
        public XmlColor sharingList_TextColor = new XmlColor(Color.FromArgb(234, 234, 239));
    }
    #endregion

    #region ContentWindow
    public class AppearanceSettings_InfoWindow
    {
        [XmlElement("BackColor")]
        public XmlColor backColor = new XmlColor(Color.FromArgb(51, 51, 51));
        
        [XmlElement("TextColor")]
        public XmlColor textColor = new XmlColor(Color.FromArgb(234, 234, 239));
    }

    public class AppearanceSettings_StreamCommandBar
    {
        [XmlElement("BackColor_Top")]
        public XmlColor backColor_Top = new XmlColor(Color.FromArgb(51, 51, 51));

        [XmlElement("BackColor_Bottom")]
        public XmlColor backColor_Bottom = new XmlColor(Color.FromArgb(41, 41, 41));
    }

    public class AppearanceSettings_Editor
    {
        [XmlElement("BackColor_Top")]
        public XmlColor backColor_Top = new XmlColor(Color.FromArgb(51, 51, 51));

        [XmlElement("BackColor_Bottom")]
        public XmlColor backColor_Bottom = new XmlColor(Color.FromArgb(41, 41, 41));
        
        #region Timeline Marker
        [XmlElement("TimelineMarker_TriangleColor")]
        public XmlColor timelineMarker_TriangleColor = new XmlColor(Color.FromArgb(0x00, 0x77, 0xFF));

        /// <summary>
        /// Alpha 0x96 (150) over the triangle's RGB produces a translucent version of the same
        /// blue.
        /// </summary>
        [XmlElement("TimelineMarker_LeftLineColor")]
        public XmlColor timelineMarker_LeftLineColor = new XmlColor(Color.FromArgb(0x96, 0x00, 0x77, 0xFF));

        [XmlElement("TimelineMarker_RightLineColor")]
        public XmlColor timelineMarker_RightLineColor = new XmlColor(Color.FromArgb(0x96, 0x3C, 0x3C, 0x3C));
        #endregion

        #region Timeline Clip
        [XmlElement("TimelineClip_InnerLineColor")]
        public XmlColor timelineClip_InnerLineColor = new XmlColor(Color.FromArgb(0x6B, 0x6B, 0x6B));

        [XmlElement("TimelineClip_OuterLineColor")]
        public XmlColor timelineClip_OuterLineColor = new XmlColor(Color.FromArgb(0x42, 0x42, 0x42));

        [XmlElement("TimelineClip_ThumbnailLineColor")]
        public XmlColor timelineClip_ThumbnailLineColor = new XmlColor(Color.FromArgb(0x96, 0x3C, 0x3C, 0x3C));

        [XmlElement("TimelineClip_InnerSelectionColor")]
        public XmlColor timelineClip_InnerSelectionColor = new XmlColor(Color.FromArgb(0x4D, 0x00, 0x63, 0xCC));

        [XmlElement("TimelineClip_OuterSelectionColor")]
        public XmlColor timelineClip_OuterSelectionColor = new XmlColor(Color.FromArgb(0xB3, 0x00, 0x7B, 0xFF));
        #endregion

        #region TimelineRuler
        [XmlElement("TimelineRuler_LineColor")]
        public XmlColor timelineRuler_LineColor = new XmlColor(Color.FromArgb(0x2D, 0x2D, 0x2D));

        [XmlElement("TimelineRuler_TextColor")]
        public XmlColor timelineRuler_TextColor = new XmlColor(Color.FromArgb(234, 234, 239));
        #endregion
    }
    #endregion

    #region Section Element
    public class AppearanceSettings_Display
    {
        [XmlElement("TextColor_Active")]
        public XmlColor textColor_Active = new XmlColor(Color.FromArgb(142, 142, 147));

        [XmlElement("TextColor_Error")]
        public XmlColor textColor_Error = new XmlColor(Color.FromArgb(234, 36, 17));
    }

    public class AppearanceSettings_Label
    {
        [XmlElement("TextColor_Active")]
        public XmlColor textColor_Active = new XmlColor(Color.FromArgb(142, 142, 147));

        [XmlElement("TextColor_Disabled")]
        public XmlColor textColor_Disabled = new XmlColor(Color.FromArgb(100, 100, 100));
    }

    public class AppearanceSettings_TextBox
    {
        [XmlElement("BackColor")]
        public XmlColor backColor = new XmlColor(Color.FromArgb(31, 31, 31));

        [XmlElement("TextColor_Active")]
        public XmlColor textColor_Active = new XmlColor(Color.FromArgb(234, 234, 239));
    }

    public class AppearanceSettings_ComboBox
    {
        [XmlElement("BackColor")]
        public XmlColor backColor = new XmlColor(Color.FromArgb(36, 36, 36));

        [XmlElement("BorderColor")]
        public XmlColor borderColor = new XmlColor(Color.FromArgb(60, 60, 60));

        [XmlElement("TextColor_Active")]
        public XmlColor textColor_Active = new XmlColor(Color.FromArgb(234, 234, 239));

        [XmlElement("TextColor_Disabled")]
        public XmlColor textColor_Disabled = new XmlColor(Color.FromArgb(100, 100, 100));
    }

    public class AppearanceSettings_TreeView
    {
        [XmlElement("BackColor_Primary")]
        public XmlColor backColor_Primary = new XmlColor(Color.FromArgb(51, 51, 51));

        [XmlElement("BackColor_Secondary")]
        public XmlColor backColor_Secondary = new XmlColor(Color.FromArgb(46, 46, 46));

        [XmlElement("TextColor_Active")]
        public XmlColor textColor_Active = new XmlColor(Color.FromArgb(234, 234, 239));
    }

    public class AppearanceSettings_Tab
    {
        [XmlElement("TextColor_Active")]
        public XmlColor textColor_Active = new XmlColor(Color.FromArgb(234, 234, 139));

        [XmlElement("TextColor_Disabled")]
        public XmlColor textColor_Disabled = new XmlColor(Color.FromArgb(193, 193, 193));
    }
    #endregion
    #endregion

    #region Custom Data Type
    /// <summary>
    /// This wrapper exists because XmlSerializer cannot write a System.Drawing.Color as a readable
    /// value. The color is instead carried in the Value string attribute.
    /// </summary>
    public class XmlColor
    {
        /// <summary>
        /// When XmlSerializer builds an XmlColor for an element that is present through the
        /// parameterless constructor, the color starts as Magenta. It stays Magenta if Value is
        /// missing or fails to parse.
        /// </summary>
        private Color color = Color.Magenta;

        public XmlColor() { }
        public XmlColor(Color color) { this.color = color; }

        public Color ToColor()
        {
            return this.color;
        }

        /// <summary>
        /// This operator lets the Appearance getters cast fields straight to Color. A null XmlColor
        /// throws NullReferenceException at the ToColor call.
        /// </summary>
        public static implicit operator Color(XmlColor xmlColor)
        {
            return xmlColor.ToColor();
        }

        /// <summary>
        /// This operator lets a Color be assigned wherever an XmlColor field is expected, wrapping
        /// it in a new instance.
        /// </summary>
        public static implicit operator XmlColor(Color color)
        {
            return new XmlColor(color);
        }

        /// <summary>
        /// As an XmlAttribute, Value appears as Value="A,R,G,B" on the color's element, and this
        /// setter is the only path by which a file changes the color.
        /// </summary>
        [XmlAttribute]
        public string Value
        {
            set {
                try
                {
                    // Only the first four comma-separated parts are read, and any extra parts are
                    // ignored. If there are fewer than four parts, an index exception is thrown
                    // and then swallowed by the catch.
                    string[] m = value.Split(',');

                    // Each part must parse as a byte from 0 to 255. Input like "255,300,0,0"
                    // throws on the second part, the catch swallows it, and color keeps its
                    // previous value.
                    byte _a = System.Byte.Parse(m[0]);
                    byte _r = System.Byte.Parse(m[1]);
                    byte _g = System.Byte.Parse(m[2]);
                    byte _b = System.Byte.Parse(m[3]);
                    color = Color.FromArgb(_a, _r, _g, _b);
                }
                catch
                {
                }
            }
            // The getter always writes all four channels with alpha first, so its output parses
            // back to the same color through the setter. An opaque mid-gray, for example, becomes
            // "255,60,60,60".
            get {
                return System.String.Format("{0},{1},{2},{3}", color.A, color.R, color.G, color.B);
            }
        }
    }
    #endregion
}
