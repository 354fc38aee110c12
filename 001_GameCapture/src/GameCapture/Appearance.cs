using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace GameCapture
{
    /// <summary>
    /// Exposes each theme color as a System.Drawing.Color. Every getter reads the settings object
    /// live, so replacing nf changes what all later calls return.
    /// </summary>
    public class Appearance
    {
        /// <summary>
        /// The defult Appearance settings.
        /// </summary>
        private AppearanceSettings nf = new AppearanceSettings();

        #region Color Accessor Methods

        /// <summary>
        /// Absolute Main Window Appearance Settings
        /// </summary>
        public System.Drawing.Color Application_BackColor { get { return ((Color)nf.application.backColor); } }

        /// <summary>
        /// Title Bar Appearance Settings
        /// </summary>
        public System.Drawing.Color TitleBar_BackColor { get { return ((Color)nf.titleBar.backColor); } }

        #region Sidebar
        /// <summary>
        /// Sidebar Appearance Settings
        /// </summary>
        public System.Drawing.Color SidebarCapture_LabelDeviceNameTextColor_Active { get { return ((Color)nf.sidebarCapture.labelDeviceName_TextColor_Active); } }
        #endregion
        
        /// <summary>
        /// Sidebar Edit Appearance Settings
        /// </summary>
        public System.Drawing.Color SidebarEdit_Splitter_BackColor { get { return ((Color)nf.sidebarEdit.splitter_BackColor); } }
        public System.Drawing.Color SidebarEdit_ClipList_BackColor_Primary { get { return ((Color)nf.sidebarEdit.clipList_BackColor_Primary); } }
        public System.Drawing.Color SidebarEdit_ClipList_BackColor_Secondary { get { return ((Color)nf.sidebarEdit.clipList_BackColor_Secondary); } }
        public System.Drawing.Color SidebarEdit_ClipList_Duration_BackColor { get { return ((Color)nf.sidebarEdit.clipList_Duration_BackColor); } }
        public System.Drawing.Color SidebarEdit_SharingList_BackColor { get { return ((Color)nf.sidebarEdit.sharingList_BackColor); } }
        public System.Drawing.Color SidebarEdit_SharingList_TextColor { get { return ((Color)nf.sidebarEdit.sharingList_TextColor); } }

        /// <summary>
        /// Information Window Appearance Settings
        /// </summary>
        public System.Drawing.Color InfoWindow_BackColor { get { return ((Color)nf.infoWindow.backColor); } }
        public System.Drawing.Color InfoWindow_TextColor { get { return ((Color)nf.infoWindow.textColor); } }
        
        /// <summary>
        /// Stream Command Bar Appearance Settings
        /// </summary>
        public System.Drawing.Color StreamCommand_BackColor_Top { get { return ((Color)nf.streamCommandBar.backColor_Top); } }
        public System.Drawing.Color StreamCommand_BackColor_Bottom { get { return ((Color)nf.streamCommandBar.backColor_Bottom); } }

        #region Editor
        /// <summary>
        /// Editor Window Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_BackColor_Top { get { return ((Color)nf.editor.backColor_Top); } }
        public System.Drawing.Color Editor_BackColor_Bottom { get { return ((Color)nf.editor.backColor_Bottom); } }

        /// <summary>
        /// Editor Timeline Marker Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_TimelineMarker_TriangleColor { get { return ((Color)nf.editor.timelineMarker_TriangleColor); } }
        public System.Drawing.Color Editor_TimelineMarker_LeftLineColor { get { return ((Color)nf.editor.timelineMarker_LeftLineColor); } }
        public System.Drawing.Color Editor_TimelineMarker_RightLineColor { get { return ((Color)nf.editor.timelineMarker_RightLineColor); } }

        /// <summary>
        /// Editor Timeline Clip Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_TimelineClip_InnerLineColor { get { return ((Color)nf.editor.timelineClip_InnerLineColor); } }
        public System.Drawing.Color Editor_TimelineClip_OuterLineColor { get { return ((Color)nf.editor.timelineClip_OuterLineColor); } }
        public System.Drawing.Color Editor_TimelineClip_ThumbnailLineColor { get { return ((Color)nf.editor.timelineClip_ThumbnailLineColor); } }
        public System.Drawing.Color Editor_TimelineClip_InnerSelectionColor { get { return ((Color)nf.editor.timelineClip_InnerSelectionColor); } }
        public System.Drawing.Color Editor_TimelineClip_OuterSelectionColor { get { return ((Color)nf.editor.timelineClip_OuterSelectionColor); } }

        /// <summary>
        /// Editor Timeline Ruler Appearance Settings
        /// </summary>
        public System.Drawing.Color Editor_TimelineRuler_LineColor { get { return ((Color)nf.editor.timelineRuler_LineColor); } }
        public System.Drawing.Color Editor_TimelineRuler_TextColor { get { return ((Color)nf.editor.timelineRuler_TextColor); } }
        #endregion
        
        /// <summary>
        /// Display Section Appearance Settings
        /// </summary>
        public System.Drawing.Color Display_TextColor_Active { get { return ((Color)nf.display.textColor_Active); } }
        public System.Drawing.Color Display_TextColor_Error { get { return ((Color)nf.display.textColor_Error); } }

        #region Sections
        /// <summary>
        /// Label Appearance Settings
        /// </summary>
        public System.Drawing.Color Label_TextColor_Active { get { return ((Color)nf.label.textColor_Active); } }
        public System.Drawing.Color Label_TextColor_Disabled { get { return ((Color)nf.label.textColor_Disabled); } }
        
        /// <summary>
        /// TextBox Appearance Settings
        /// </summary>
        public System.Drawing.Color TextBox_BackColor { get { return ((Color)nf.textBox.backColor); } }
        public System.Drawing.Color TextBox_TextColor_Active { get { return ((Color)nf.textBox.textColor_Active); } }

        /// <summary>
        /// ComboBox Appearance Settings
        /// </summary>
        public System.Drawing.Color ComboBox_BackColor { get { return ((Color)nf.comboBox.backColor); } }
        public System.Drawing.Color ComboBox_BorderColor { get { return ((Color)nf.comboBox.borderColor); } }
        public System.Drawing.Color ComboBox_TextColor_Active { get { return ((Color)nf.comboBox.textColor_Active); } }
        public System.Drawing.Color ComboBox_TextColor_Disabled { get { return ((Color)nf.comboBox.textColor_Disabled); } }
        
        /// <summary>
        /// TreeView Appearance Settings
        /// </summary>
        public System.Drawing.Color TreeView_BackColor_Primary { get { return ((Color)nf.treeView.backColor_Primary); } }
        public System.Drawing.Color TreeView_BackColor_Secondary { get { return ((Color)nf.treeView.backColor_Secondary); } }
        public System.Drawing.Color TreeView_TextColor_Active { get { return ((Color)nf.treeView.textColor_Active); } }
        
        /// <summary>
        /// Tab Appearance Settings
        /// </summary>
        public System.Drawing.Color Tab_TextColor_Active { get { return ((Color)nf.tab.textColor_Active); } }
        public System.Drawing.Color Tab_TextColor_Disabled { get { return ((Color)nf.tab.textColor_Disabled); } }
        #endregion

        #endregion

        /// <summary>
        /// Reads the preset file from GameCaptureGlobals.APPEARANCE_FILENAME each time an instance
        /// is built. Two instances can differ if the file changes between their construction.
        /// </summary>
        public Appearance()
        {
            // Load returns null both when the file is absent and when reading or deserializing
            // fails. The caller cannot tell these cases apart.
            nf = this.Load(GameCaptureGlobals.APPEARANCE_FILENAME);

            // A null result is replaced by a fresh settings object, so nf is never null after
            // construction and the getters never see a null root.
            if (nf == null)
            {
                nf = new AppearanceSettings();
            }
        }

        ~Appearance() { }

        /// <summary>
        /// Returns the deserialized preset, or null if the file is missing or any exception is
        /// raised while opening or parsing it. No exception leaves this method.
        /// </summary>
        private AppearanceSettings Load(string filePath)
        {
            // The existence check and the open are separate steps. A file removed in between makes
            // the StreamReader throw, and that is caught below as a failed load.
            if (File.Exists(filePath))
            {
                StreamReader ____colorPreset = null;
                AppearanceSettings _savedData = null;
                try
                {
                    // The path is opened with the StreamReader defaults, so the preset is read as
                    // text and its encoding is detected from a byte order mark when one is
                    // present.
                    ____colorPreset = new StreamReader(filePath);
                    System.Xml.Serialization.XmlSerializer ____xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AppearanceSettings));
                    // The serializer first creates AppearanceSettings through its parameterless
                    // constructor and then overwrites only the elements present in the file. Any
                    // section or color tag missing from the file keeps its built-in default.
                    _savedData = (AppearanceSettings)____xmlSerializer.Deserialize(____colorPreset);
                }
                catch (Exception)
                {
                }

                // The reader is closed whether or not deserialization succeeded. It is still null
                // here only when the constructor of StreamReader itself threw.
                if (____colorPreset != null)
                {
                    ____colorPreset.Close();
                    ____colorPreset.Dispose();
                    ____colorPreset = null;
                }

                // _savedData is still null here when an exception was swallowed above.
                return (_savedData);
            }
            else
            {
                return null;
            }
        }
    }
}
