/*
 * Loads a color theme from an XML file when the class is constructed and exposes each color as a
 * read-only System.Drawing.Color property. The constructor passes the path in
 * GameCaptureGlobals.APPEARANCE_FILENAME to Load. Load deserializes an AppearanceSettings tree
 * with XmlSerializer and returns null when the file is absent or reading fails. In that case the
 * constructor falls back to a settings object that holds the built-in defaults. Each property
 * walks from settings to one nested XmlColor and converts it through XmlColor's implicit Color
 * operator, so after construction the properties can be read in any order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace GameCapture
{
    /// <summary>
    /// Exposes each theme color as a System.Drawing.Color. Every getter reads the settings object
    /// live, so replacing settings changes what all later calls return.
    /// </summary>
    public class Appearance
    {
        /// <summary>
        /// The defult Appearance settings.
        /// </summary>
        private AppearanceSettings settings = new AppearanceSettings();

        #region Color Accessor Methods

        /// <summary>
        /// Absolute Main Window Appearance Settings
        /// </summary>
        public System.Drawing.Color Application_BackColor { get { return ((Color)settings.application.backColor); } }

        /// <summary>
        /// Title Bar Appearance Settings
        /// </summary>
        public System.Drawing.Color TitleBar_BackColor { get { return ((Color)settings.titleBar.backColor); } }

        #region Sidebar
        /// <summary>
        /// Sidebar Appearance Settings
        /// </summary>
        public System.Drawing.Color SidebarCapture_LabelDeviceNameTextColor_Active { get { return ((Color)settings.sidebarCapture.labelDeviceName_TextColor_Active); } }
        #endregion
        
        /// <summary>
        /// Sidebar Edit Appearance Settings
        /// </summary>
        public System.Drawing.Color SidebarEdit_Splitter_BackColor { get { return ((Color)settings.sidebarEdit.splitter_BackColor); } }
        /// <summary>
        /// Primary and Secondary come from two separate XmlColor fields of the sidebarEdit group.
        /// Their defaults are opaque grays with every channel at 51 and 46, so each can be themed
        /// on its own.
        /// </summary>
        public System.Drawing.Color SidebarEdit_ClipList_BackColor_Primary { get { return ((Color)settings.sidebarEdit.clipList_BackColor_Primary); } }
        public System.Drawing.Color SidebarEdit_ClipList_BackColor_Secondary { get { return ((Color)settings.sidebarEdit.clipList_BackColor_Secondary); } }
        /// <summary>
        /// The default behind this property has alpha 200 of 255, so it is partly transparent,
        /// unlike the opaque grays around it. Any caller that paints with it gets that alpha unless
        /// the file overrides it.
        /// </summary>
        public System.Drawing.Color SidebarEdit_ClipList_Duration_BackColor { get { return ((Color)settings.sidebarEdit.clipList_Duration_BackColor); } }
        public System.Drawing.Color SidebarEdit_SharingList_BackColor { get { return ((Color)settings.sidebarEdit.sharingList_BackColor); } }
        public System.Drawing.Color SidebarEdit_SharingList_TextColor { get { return ((Color)settings.sidebarEdit.sharingList_TextColor); } }

        /// <summary>
        /// Information Window Appearance Settings
        /// </summary>
        public System.Drawing.Color InfoWindow_BackColor { get { return ((Color)settings.infoWindow.backColor); } }
        public System.Drawing.Color InfoWindow_TextColor { get { return ((Color)settings.infoWindow.textColor); } }
        
        /// <summary>
        /// Stream Command Bar Appearance Settings
        /// </summary>
        public System.Drawing.Color StreamCommand_BackColor_Top { get { return ((Color)settings.streamCommandBar.backColor_Top); } }
        public System.Drawing.Color StreamCommand_BackColor_Bottom { get { return ((Color)settings.streamCommandBar.backColor_Bottom); } }

        #region Editor
        /// <summary>
        /// Editor Window Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_BackColor_Top { get { return ((Color)settings.editor.backColor_Top); } }
        public System.Drawing.Color Editor_BackColor_Bottom { get { return ((Color)settings.editor.backColor_Bottom); } }

        /// <summary>
        /// Editor Timeline Marker Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_TimelineMarker_TriangleColor { get { return ((Color)settings.editor.timelineMarker_TriangleColor); } }
        /// <summary>
        /// Both line colors default to alpha 0x96 (150 of 255). The left line reuses the triangle's
        /// RGB 0x00,0x77,0xFF, so the line is a translucent copy of the triangle color.
        /// </summary>
        public System.Drawing.Color Editor_TimelineMarker_LeftLineColor { get { return ((Color)settings.editor.timelineMarker_LeftLineColor); } }
        public System.Drawing.Color Editor_TimelineMarker_RightLineColor { get { return ((Color)settings.editor.timelineMarker_RightLineColor); } }

        /// <summary>
        /// Editor Timeline Clip Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_TimelineClip_InnerLineColor { get { return ((Color)settings.editor.timelineClip_InnerLineColor); } }
        public System.Drawing.Color Editor_TimelineClip_OuterLineColor { get { return ((Color)settings.editor.timelineClip_OuterLineColor); } }
        public System.Drawing.Color Editor_TimelineClip_ThumbnailLineColor { get { return ((Color)settings.editor.timelineClip_ThumbnailLineColor); } }
        /// <summary>
        /// The two selection colors default to different alphas, 0x4D (77) inner and 0xB3 (179)
        /// outer, with close blue RGB values. A theme file can set each one independently through
        /// its own XmlColor element.
        /// </summary>
        public System.Drawing.Color Editor_TimelineClip_InnerSelectionColor { get { return ((Color)settings.editor.timelineClip_InnerSelectionColor); } }
        public System.Drawing.Color Editor_TimelineClip_OuterSelectionColor { get { return ((Color)settings.editor.timelineClip_OuterSelectionColor); } }

        /// <summary>
        /// Editor Timeline Ruler Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_TimelineRuler_LineColor { get { return ((Color)settings.editor.timelineRuler_LineColor); } }
        public System.Drawing.Color Editor_TimelineRuler_TextColor { get { return ((Color)settings.editor.timelineRuler_TextColor); } }
        #endregion
        
        /// <summary>
        /// Display Section Appearance Settings
        /// </summary>
        public System.Drawing.Color Display_TextColor_Active { get { return ((Color)settings.display.textColor_Active); } }
        public System.Drawing.Color Display_TextColor_Error { get { return ((Color)settings.display.textColor_Error); } }

        #region Sections
        /// <summary>
        /// Label Appearance Settings
        /// </summary>
        public System.Drawing.Color Label_TextColor_Active { get { return ((Color)settings.label.textColor_Active); } }
        public System.Drawing.Color Label_TextColor_Disabled { get { return ((Color)settings.label.textColor_Disabled); } }
        
        /// <summary>
        /// TextBox Appearance Settings
        /// </summary>
        public System.Drawing.Color TextBox_BackColor { get { return ((Color)settings.textBox.backColor); } }
        public System.Drawing.Color TextBox_TextColor_Active { get { return ((Color)settings.textBox.textColor_Active); } }

        /// <summary>
        /// ComboBox Appearance Settings
        /// </summary>
        public System.Drawing.Color ComboBox_BackColor { get { return ((Color)settings.comboBox.backColor); } }
        public System.Drawing.Color ComboBox_BorderColor { get { return ((Color)settings.comboBox.borderColor); } }
        public System.Drawing.Color ComboBox_TextColor_Active { get { return ((Color)settings.comboBox.textColor_Active); } }
        public System.Drawing.Color ComboBox_TextColor_Disabled { get { return ((Color)settings.comboBox.textColor_Disabled); } }
        
        /// <summary>
        /// TreeView Appearance Settings
        /// </summary>
        public System.Drawing.Color TreeView_BackColor_Primary { get { return ((Color)settings.treeView.backColor_Primary); } }
        public System.Drawing.Color TreeView_BackColor_Secondary { get { return ((Color)settings.treeView.backColor_Secondary); } }
        public System.Drawing.Color TreeView_TextColor_Active { get { return ((Color)settings.treeView.textColor_Active); } }
        
        /// <summary>
        /// Tab Appearance Settings
        /// </summary>
        public System.Drawing.Color Tab_TextColor_Active { get { return ((Color)settings.tab.textColor_Active); } }
        public System.Drawing.Color Tab_TextColor_Disabled { get { return ((Color)settings.tab.textColor_Disabled); } }
        #endregion

        #endregion

        /// <summary>
        /// Construction does all of the file I/O, so every getter afterwards is a pure in-memory
        /// read. A missing or unreadable file gives defaults and raises no exception.
        /// </summary>
        public Appearance()
        {
            // This assignment replaces the field's initializer value, which may leave settings
            // null until the check below restores a default object.
            settings = this.Load(GameCaptureGlobals.APPEARANCE_FILENAME);

            // A null result is replaced by a fresh settings object, so settings is never null after
            // construction and the getters never see a null root.
            if (settings == null)
            {
                settings = new AppearanceSettings();
            }
        }

        ~Appearance() { }

        private AppearanceSettings Load(string filePath)
        {
            // A missing file returns null without opening anything, which the constructor treats
            // the same way as a failed parse.
            if (File.Exists(filePath))
            {
                StreamReader colorPreset = null;
                AppearanceSettings _savedData = null;
                try
                {
                    // Any exception thrown while opening or deserializing is caught below, leaving
                    // _savedData null. For example, a file holding malformed XML yields null
                    // rather than a partly filled object.
                    colorPreset = new StreamReader(filePath);
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AppearanceSettings));
                    _savedData = (AppearanceSettings)xmlSerializer.Deserialize(colorPreset);
                }
                catch (Exception)
                {
                }

                // This is reached whether or not deserialization threw, because the empty catch
                // lets execution continue. The reader is closed only if it was actually created.
                if (colorPreset != null)
                {
                    colorPreset.Close();
                    colorPreset.Dispose();
                    colorPreset = null;
                }

                // This returns either a fully deserialized tree or null. The caller decides the
                // fallback.
                return (_savedData);
            }
            else
            {
                return null;
            }
        }
    }
}
