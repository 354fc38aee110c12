namespace SoldaTo.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings_Portuguese_Portugal {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings_Portuguese_Portugal() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SoldaTo.Localization.Strings_Portuguese_Portugal", typeof(Strings_Portuguese_Portugal).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_No {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_No", resourceCulture);
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_Text {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_Text", resourceCulture);
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_Title {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_Title", resourceCulture);
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_Yes {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_Yes", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_FAILED {
            get {
                return ResourceManager.GetString("EVAD_ERROR_FAILED", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_CAPTURER {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_CAPTURER", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_DEVICE_IN_USE {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_DEVICE_IN_USE", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_MAX_RENDERER {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_MAX_RENDERER", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_RENDERER {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_RENDERER", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_RESOURCES {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_RESOURCES", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_WRONG_FORMAT {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_WRONG_FORMAT", resourceCulture);
            }
        }
        
        internal static string FormAbout_labelCopyright {
            get {
                return ResourceManager.GetString("FormAbout_labelCopyright", resourceCulture);
            }
        }
        
        internal static string FormMain_AudioDeviceAutomatic {
            get {
                return ResourceManager.GetString("FormMain_AudioDeviceAutomatic", resourceCulture);
            }
        }
        
        internal static string FormMain_AudioDeviceNone {
            get {
                return ResourceManager.GetString("FormMain_AudioDeviceNone", resourceCulture);
            }
        }
        
        internal static string FormMain_buttonMoreInfo {
            get {
                return ResourceManager.GetString("FormMain_buttonMoreInfo", resourceCulture);
            }
        }
        
        internal static string FormMain_buttonResetDefault {
            get {
                return ResourceManager.GetString("FormMain_buttonResetDefault", resourceCulture);
            }
        }
        
        internal static string FormMain_ContextMenu_About {
            get {
                return ResourceManager.GetString("FormMain_ContextMenu_About", resourceCulture);
            }
        }
        
        internal static string FormMain_ContextMenu_Update {
            get {
                return ResourceManager.GetString("FormMain_ContextMenu_Update", resourceCulture);
            }
        }
        
        internal static string FormMain_labelAdvancedSettings {
            get {
                return ResourceManager.GetString("FormMain_labelAdvancedSettings", resourceCulture);
            }
        }
        
        internal static string FormMain_labelChatOutput {
            get {
                return ResourceManager.GetString("FormMain_labelChatOutput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelInput {
            get {
                return ResourceManager.GetString("FormMain_labelInput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelMicrophone {
            get {
                return ResourceManager.GetString("FormMain_labelMicrophone", resourceCulture);
            }
        }
        
        internal static string FormMain_labelMusicOutput {
            get {
                return ResourceManager.GetString("FormMain_labelMusicOutput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelOutputs {
            get {
                return ResourceManager.GetString("FormMain_labelOutputs", resourceCulture);
            }
        }
        
        internal static string FormMain_labelOutputToGameCaptureDevice {
            get {
                return ResourceManager.GetString("FormMain_labelOutputToGameCaptureDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_labelPcGameAudioOutput {
            get {
                return ResourceManager.GetString("FormMain_labelPcGameAudioOutput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSettings {
            get {
                return ResourceManager.GetString("FormMain_labelSettings", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSystem {
            get {
                return ResourceManager.GetString("FormMain_labelSystem", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSystemDefaultCommunicationDevice {
            get {
                return ResourceManager.GetString("FormMain_labelSystemDefaultCommunicationDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSystemDefaultDevice {
            get {
                return ResourceManager.GetString("FormMain_labelSystemDefaultDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_labelTitleLevel {
            get {
                return ResourceManager.GetString("FormMain_labelTitleLevel", resourceCulture);
            }
        }
        
        internal static string FormMain_NoAudioDevice {
            get {
                return ResourceManager.GetString("FormMain_NoAudioDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_Tooltip_AudioGainMute {
            get {
                return ResourceManager.GetString("FormMain_Tooltip_AudioGainMute", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Advanced_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_Advanced_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Advanced_Name {
            get {
                return ResourceManager.GetString("ModeDescription_Advanced_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Music_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_Music_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Music_Name {
            get {
                return ResourceManager.GetString("ModeDescription_Music_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Off_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_Off_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Off_Description_TextGetStarted {
            get {
                return ResourceManager.GetString("ModeDescription_Off_Description_TextGetStarted", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Off_Name {
            get {
                return ResourceManager.GetString("ModeDescription_Off_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_PcGameAudio_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_PcGameAudio_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_PcGameAudio_Name {
            get {
                return ResourceManager.GetString("ModeDescription_PcGameAudio_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Description_TextSkype {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Description_TextSkype", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Description_TextSkypeLinkArea {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Description_TextSkypeLinkArea", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Name {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Name", resourceCulture);
            }
        }
        
        internal static string Program_ApplicationAlreadyRunning {
            get {
                return ResourceManager.GetString("Program_ApplicationAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string Program_ExpiredExplanation {
            get {
                return ResourceManager.GetString("Program_ExpiredExplanation", resourceCulture);
            }
        }
        
        internal static string Program_ExpiredMessage {
            get {
                return ResourceManager.GetString("Program_ExpiredMessage", resourceCulture);
            }
        }
        
        internal static string Program_ExpiresSoonExplanation {
            get {
                return ResourceManager.GetString("Program_ExpiresSoonExplanation", resourceCulture);
            }
        }
        
        internal static string Program_ExpiresSoonMessage {
            get {
                return ResourceManager.GetString("Program_ExpiresSoonMessage", resourceCulture);
            }
        }
        
        internal static string Program_UnexpectedErrorText {
            get {
                return ResourceManager.GetString("Program_UnexpectedErrorText", resourceCulture);
            }
        }
        
        internal static string Program_UpdateErrorText {
            get {
                return ResourceManager.GetString("Program_UpdateErrorText", resourceCulture);
            }
        }
        
        internal static string Program_UpdateErrorTitle {
            get {
                return ResourceManager.GetString("Program_UpdateErrorTitle", resourceCulture);
            }
        }
        
        internal static string ResetButton_Message {
            get {
                return ResourceManager.GetString("ResetButton_Message", resourceCulture);
            }
        }
        
        internal static string ResetButton_No {
            get {
                return ResourceManager.GetString("ResetButton_No", resourceCulture);
            }
        }
        
        internal static string ResetButton_Title {
            get {
                return ResourceManager.GetString("ResetButton_Title", resourceCulture);
            }
        }
        
        internal static string ResetButton_Yes {
            get {
                return ResourceManager.GetString("ResetButton_Yes", resourceCulture);
            }
        }
        
        internal static string TrayApp_Exit {
            get {
                return ResourceManager.GetString("TrayApp_Exit", resourceCulture);
            }
        }
        
        internal static string TrayApp_Open {
            get {
                return ResourceManager.GetString("TrayApp_Open", resourceCulture);
            }
        }
    }
}

namespace SoldaTo.Localization {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings_Russian {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings_Russian() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SoldaTo.Localization.Strings_Russian", typeof(Strings_Russian).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_No {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_No", resourceCulture);
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_Text {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_Text", resourceCulture);
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_Title {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_Title", resourceCulture);
            }
        }
        
        internal static string Deinstaller_KeepSettingsMessageBox_Yes {
            get {
                return ResourceManager.GetString("Deinstaller_KeepSettingsMessageBox_Yes", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_FAILED {
            get {
                return ResourceManager.GetString("EVAD_ERROR_FAILED", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_CAPTURER {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_CAPTURER", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_DEVICE_IN_USE {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_DEVICE_IN_USE", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_MAX_RENDERER {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_MAX_RENDERER", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_RENDERER {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_RENDERER", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_RESOURCES {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_RESOURCES", resourceCulture);
            }
        }
        
        internal static string EVAD_ERROR_INIT_WRONG_FORMAT {
            get {
                return ResourceManager.GetString("EVAD_ERROR_INIT_WRONG_FORMAT", resourceCulture);
            }
        }
        
        internal static string FormAbout_labelCopyright {
            get {
                return ResourceManager.GetString("FormAbout_labelCopyright", resourceCulture);
            }
        }
        
        internal static string FormMain_AudioDeviceAutomatic {
            get {
                return ResourceManager.GetString("FormMain_AudioDeviceAutomatic", resourceCulture);
            }
        }
        
        internal static string FormMain_AudioDeviceNone {
            get {
                return ResourceManager.GetString("FormMain_AudioDeviceNone", resourceCulture);
            }
        }
        
        internal static string FormMain_buttonMoreInfo {
            get {
                return ResourceManager.GetString("FormMain_buttonMoreInfo", resourceCulture);
            }
        }
        
        internal static string FormMain_buttonResetDefault {
            get {
                return ResourceManager.GetString("FormMain_buttonResetDefault", resourceCulture);
            }
        }
        
        internal static string FormMain_ContextMenu_About {
            get {
                return ResourceManager.GetString("FormMain_ContextMenu_About", resourceCulture);
            }
        }
        
        internal static string FormMain_ContextMenu_Update {
            get {
                return ResourceManager.GetString("FormMain_ContextMenu_Update", resourceCulture);
            }
        }
        
        internal static string FormMain_labelAdvancedSettings {
            get {
                return ResourceManager.GetString("FormMain_labelAdvancedSettings", resourceCulture);
            }
        }
        
        internal static string FormMain_labelChatOutput {
            get {
                return ResourceManager.GetString("FormMain_labelChatOutput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelInput {
            get {
                return ResourceManager.GetString("FormMain_labelInput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelMicrophone {
            get {
                return ResourceManager.GetString("FormMain_labelMicrophone", resourceCulture);
            }
        }
        
        internal static string FormMain_labelMusicOutput {
            get {
                return ResourceManager.GetString("FormMain_labelMusicOutput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelOutputs {
            get {
                return ResourceManager.GetString("FormMain_labelOutputs", resourceCulture);
            }
        }
        
        internal static string FormMain_labelOutputToGameCaptureDevice {
            get {
                return ResourceManager.GetString("FormMain_labelOutputToGameCaptureDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_labelPcGameAudioOutput {
            get {
                return ResourceManager.GetString("FormMain_labelPcGameAudioOutput", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSettings {
            get {
                return ResourceManager.GetString("FormMain_labelSettings", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSystem {
            get {
                return ResourceManager.GetString("FormMain_labelSystem", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSystemDefaultCommunicationDevice {
            get {
                return ResourceManager.GetString("FormMain_labelSystemDefaultCommunicationDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_labelSystemDefaultDevice {
            get {
                return ResourceManager.GetString("FormMain_labelSystemDefaultDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_labelTitleLevel {
            get {
                return ResourceManager.GetString("FormMain_labelTitleLevel", resourceCulture);
            }
        }
        
        internal static string FormMain_NoAudioDevice {
            get {
                return ResourceManager.GetString("FormMain_NoAudioDevice", resourceCulture);
            }
        }
        
        internal static string FormMain_Tooltip_AudioGainMute {
            get {
                return ResourceManager.GetString("FormMain_Tooltip_AudioGainMute", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Advanced_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_Advanced_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Advanced_Name {
            get {
                return ResourceManager.GetString("ModeDescription_Advanced_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Music_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_Music_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Music_Name {
            get {
                return ResourceManager.GetString("ModeDescription_Music_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Off_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_Off_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Off_Description_TextGetStarted {
            get {
                return ResourceManager.GetString("ModeDescription_Off_Description_TextGetStarted", resourceCulture);
            }
        }
        
        internal static string ModeDescription_Off_Name {
            get {
                return ResourceManager.GetString("ModeDescription_Off_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_PcGameAudio_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_PcGameAudio_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_PcGameAudio_Name {
            get {
                return ResourceManager.GetString("ModeDescription_PcGameAudio_Name", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Description_Text {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Description_Text", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Description_TextSkype {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Description_TextSkype", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Description_TextSkypeLinkArea {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Description_TextSkypeLinkArea", resourceCulture);
            }
        }
        
        internal static string ModeDescription_TeamChat_Name {
            get {
                return ResourceManager.GetString("ModeDescription_TeamChat_Name", resourceCulture);
            }
        }
        
        internal static string Program_ApplicationAlreadyRunning {
            get {
                return ResourceManager.GetString("Program_ApplicationAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string Program_ExpiredExplanation {
            get {
                return ResourceManager.GetString("Program_ExpiredExplanation", resourceCulture);
            }
        }
        
        internal static string Program_ExpiredMessage {
            get {
                return ResourceManager.GetString("Program_ExpiredMessage", resourceCulture);
            }
        }
        
        internal static string Program_ExpiresSoonExplanation {
            get {
                return ResourceManager.GetString("Program_ExpiresSoonExplanation", resourceCulture);
            }
        }
        
        internal static string Program_ExpiresSoonMessage {
            get {
                return ResourceManager.GetString("Program_ExpiresSoonMessage", resourceCulture);
            }
        }
        
        internal static string Program_UnexpectedErrorText {
            get {
                return ResourceManager.GetString("Program_UnexpectedErrorText", resourceCulture);
            }
        }
        
        internal static string Program_UpdateErrorText {
            get {
                return ResourceManager.GetString("Program_UpdateErrorText", resourceCulture);
            }
        }
        
        internal static string Program_UpdateErrorTitle {
            get {
                return ResourceManager.GetString("Program_UpdateErrorTitle", resourceCulture);
            }
        }
        
        internal static string ResetButton_Message {
            get {
                return ResourceManager.GetString("ResetButton_Message", resourceCulture);
            }
        }
        
        internal static string ResetButton_No {
            get {
                return ResourceManager.GetString("ResetButton_No", resourceCulture);
            }
        }
        
        internal static string ResetButton_Title {
            get {
                return ResourceManager.GetString("ResetButton_Title", resourceCulture);
            }
        }
        
        internal static string ResetButton_Yes {
            get {
                return ResourceManager.GetString("ResetButton_Yes", resourceCulture);
            }
        }
        
        internal static string TrayApp_Exit {
            get {
                return ResourceManager.GetString("TrayApp_Exit", resourceCulture);
            }
        }
        
        internal static string TrayApp_Open {
            get {
                return ResourceManager.GetString("TrayApp_Open", resourceCulture);
            }
        }
    }
}
