/*
 * Runs a modal dialog that creates or edits a text overlay in a browser-hosted editor inside
 * cefFrame. OnCreateControl writes a fonts list, builds the editor page URL and starts the
 * browser. That URL carries either default text or a temp file that holds the existing overlay
 * HTML. The caller opens the dialog with ShowDialog for a new overlay or ShowEditDialog for an
 * existing one. Each sets editMode, dynamicText and the old values before calling base.ShowDialog,
 * because OnCreateControl reads them when the form is first created. On OK, buttonOk_Click
 * captures the editor HTML. The show method then turns the file text back into the tag and
 * rebuilds lines that hold onload or onerror.
 */
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    /// Holds no data model of its own: the overlay HTML lives in the browser page, and this form
    /// pulls it out through cefFrame calls on OK and after clicks, key presses or file path
    /// changes.
    /// </summary>
    public class GameCaptureFormAddTextOverlay : Form
    {
        private AdvancedTableLayoutPanel tableLayoutPanelMain;
        private AdvancedTableLayoutPanel tableLayoutPanelContent;
        private AdvancedTableLayoutPanel tableLayoutPanelTextFile;
        private AdvancedLabel labelTitle;
        private Label labelDescription;
        private CheckBox checkBoxDynamicText;
        private Label labelFilePath;
        private TextBox textBoxFilePath;
        private Button buttonFilePath;
        private CefFrame cefFrame;
        private Button buttonMoreInfo;
        private Button buttonOk;
        private Button buttonCancel;
        /// <summary>
        /// Latest editor HTML after URL2String. Written by buttonOk_Click and by
        /// CheckForTextChanges completions; the show methods return it only when it isn't blank.
        /// </summary>
        private string tinyMCE_HtmlText = "";
        private bool dynamicText = false;
        /// <summary>
        /// The exact text shown in place of the dynamic tag: the file contents or the default
        /// dynamic string. The show methods search for this string to restore the tag, so every
        /// place that puts text into the page must set it first.
        /// </summary>
        private string dynamicTextReplacement = "";
        /// <summary>
        /// Form size at the last resize or at creation. The Resize handler uses it to pass only the
        /// change in size to the page.
        /// </summary>
        private int lastWidth = 0;
        private int lastHeight = 0;
        /// <summary>
        /// Prefix put before the replacement text whenever it is sent to the page. ShowDialog and
        /// ShowEditDialog also split editor HTML at this string when the replacement text is no
        /// longer found.
        /// </summary>
        private string dynamicTextTags = "OVERLAYS_DYNAMIC_TEXT_TAGS_A";
        /// <summary>
        /// Editor content size measured by buttonOk_Click, only for a new static overlay;
        /// ShowDialog returns it as the detected size after clamping.
        /// </summary>
        private int dynamicTextWidth = 0;
        private int dynamicTextHeight = 0;
        /// <summary>
        /// True only while ShowEditDialog runs the form. It makes OnCreateControl load the old HTML
        /// and stops buttonOk_Click from measuring the text size.
        /// </summary>
        private bool editMode = false;
        /// <summary>
        /// The next three fields hold the overlay as it was before editing. ShowEditDialog uses
        /// them as return values when conversion fails, and the checkbox handler uses them to
        /// restore the page.
        /// </summary>
        private bool dynamicTextOld = false;
        private string textFormatOld = "";
        private string dynamicTextFilePathOld = "";
        /// <summary>
        /// The overlay being edited, or null for a new one; CheckForTextChanges sends live edits to
        /// it so it redraws while the dialog is open.
        /// </summary>
        private OverlayWindow parentOverlayWindow = null;
        /// <summary>
        /// Stays empty when the settings path can't be found. In that case the write in
        /// OnCreateControl and the delete in ShowEditDialog both fail, and their catch blocks
        /// swallow the error.
        /// </summary>
        private string tempTinyMCE_TextFilePath = "";
        #region DesignerHelp
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region constructor

        /// <summary>
        /// Right-to-left settings are applied before InitializeComponent so that the designer-built
        /// controls pick them up. The closing handler for user statistics is hooked only when that
        /// object exists.
        /// </summary>
        public GameCaptureFormAddTextOverlay()
        {
            RightToLeft = (Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No);
            RightToLeftLayout = Loc.IsRightToLeftText;
            InitializeComponent();
            if (Game.UserStatistics != null)
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Game.UserStatistics.Form_FormClosing);
        }
        #endregion

        #region overrides
        protected override void OnCreateControl()
        {
            #region HTML_SerifSansSerif
            // Builds a "name=name;" pair for each installed font family. For example, families A
            // and B give "A=A;B=B;". The pairs are written to a file whose path is later appended
            // to the editor URL.
            string LoadedFonts = "";
            foreach (System.Drawing.FontFamily Font in System.Drawing.FontFamily.Families)
            {
                LoadedFonts = LoadedFonts + Font.Name + "=" + Font.Name + ";";
            }
            string LoadedFontsFilePath = "";
            string SettingsRoamingFolder = "";
            string SettingsFilePath = "";
            // Both files go in the folder of the settings file. If GetSettingsPath fails,
            // LoadedFontsFilePath stays empty, and the write below throws and is ignored.
            if (Game.Settings.GetSettingsPath(out SettingsFilePath, out SettingsRoamingFolder))
            {
                string Settings_DirectoryName = System.IO.Path.GetDirectoryName(SettingsFilePath);
                LoadedFontsFilePath = System.IO.Path.Combine(Settings_DirectoryName, GameCaptureGlobals.OVERLAYS_TINY_MCE_FONTS_FILE);
                tempTinyMCE_TextFilePath = System.IO.Path.Combine(Settings_DirectoryName, GameCaptureGlobals.OVERLAYS_TINY_MCE_TEXT_FILE);
            }
            try
            {
                System.IO.File.WriteAllText(LoadedFontsFilePath, LoadedFonts);
            }
            catch { }
            #endregion
            base.OnCreateControl();
            this.Icon = Game.AppIcon;
            Loc.LocalizeControls(this);
            this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;
            buttonMoreInfo.Text = Loc.GetString("STR_MORE_INFO");
            cefFrame.disableRightMouseButton = true;
            // The editor page is a file under the executable's folder. Query-like text is appended
            // to the path below, depending on mode.
            string htmlFilepath = Path.GetDirectoryName(Application.ExecutablePath);
            htmlFilepath = Path.Combine(htmlFilepath, GameCaptureGlobals.OVERLAYS_TINY_MCE_FOLDER);
            htmlFilepath = Path.Combine(htmlFilepath, GameCaptureGlobals.OVERLAYS_TINY_MCE_FILE_NAME);
            labelTitle.Text = Loc.GetString("STR_EDIT_TEXT_OVERLAY");
            // Any localized value that contains "height" collapses to the literal "height".
            // Otherwise the localized string is passed into the URL unchanged.
            string positionReplacement = Loc.GetString("OVERLAYS_DYNAMIC_SIZE_TAG");
            if (positionReplacement.Contains("height"))
                positionReplacement = "height";
            if (editMode)
            {
                // Setting Checked here raises CheckBoxDynamicText_CheckedChanged. That handler
                // returns at once while cefFrame.BrowserId is negative, which lets this code set
                // the box before the browser starts.
                checkBoxDynamicText.Checked = false;
                buttonOk.Text = Loc.GetString("OVERLAYS_INSERT_TEXT_OVERLAY");
                // For saved HTML containing onload or onerror, the text is cut at every ">" and
                // "<p>", and "<p>" is added back to each piece. Pieces containing either word are
                // dropped, and in the rest each =" becomes a plain quote.
                if (textFormatOld.Contains("onload") || textFormatOld.Contains("onerror"))
                {
                    string[] splitsArr = { ">", "<p>" };
                    string[] split = textFormatOld.Split(splitsArr, StringSplitOptions.RemoveEmptyEntries);
                    string newTinyMCE = "";
                    foreach (string line in split)
                    {
                        string testLine = line + "<p>";
                        if (!testLine.Contains("onload") && !testLine.Contains("onerror"))
                        {
                            testLine = testLine.Replace("=\"", "\"");
                            newTinyMCE = newTinyMCE + testLine;
                        }
                    }
                    textFormatOld = newTinyMCE;
                }
                else if (textFormatOld.Contains("<script") || textFormatOld.Contains("&lt;script"))
                {
                    string[] splitsArr = { "<p>" };
                    string[] split = textFormatOld.Split(splitsArr, StringSplitOptions.RemoveEmptyEntries);
                    string newTinyMCE = "";
                    foreach (string line in split)
                    {
                        string testLine = line + "<p>";
                        if (testLine.Contains("<iframe") || testLine.Contains("&lt;iframe"))
                        {
                            string[] split2 = { ">" };
                            testLine = testLine.Split(split2, StringSplitOptions.None)[0];
                            testLine = testLine.Replace("<iframe", "<image") + "<p>";
                        }
                        newTinyMCE = newTinyMCE + testLine;
                    }
                    textFormatOld = newTinyMCE;
                }

                if (dynamicText)
                {
                    checkBoxDynamicText.Checked = true;
                    textBoxFilePath.Text = dynamicTextFilePathOld;
                    // An empty result means the file couldn't be read. Either that or the literal
                    // "Empty" falls back to the localized default dynamic text.
                    string albumString = GetStringFromFilepath(dynamicTextFilePathOld);
                    if (albumString.Length > 0 && albumString != "Empty")
                        dynamicTextReplacement = albumString;
                    else
                        dynamicTextReplacement = Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_DYNAMIC");
                    // The placeholder tag is replaced with the file's current contents (or the
                    // default text when the file gives none), and
                    // dynamicTextReplacement remembers that exact string. On OK, that same string
                    // is searched for and turned back into the tag, so the two must stay
                    // identical.
                    textFormatOld = textFormatOld.Replace("OVERLAYS_DYNAMIC_TEXT_TAG", dynamicTextReplacement);
                }

                // In edit mode the URL carries the temp file path instead of inline text. The file
                // is written just below, before StartBrowser is called with this URL.
                htmlFilepath = htmlFilepath + "OVERLAYS_CONTENT_URL_1" + positionReplacement + "OVERLAYS_CONTENT_URL_2" + tempTinyMCE_TextFilePath + "OVERLAYS_CONTENT_URL_3" + LoadedFontsFilePath;
                try
                {
                    File.WriteAllText(tempTinyMCE_TextFilePath, textFormatOld);
                }
                catch
                {
                }
            }
            else
            {
                buttonOk.Text = Loc.GetString("STR_OK");
                if (dynamicText)
                {
                    // A new overlay puts its starting text directly in the URL, prefixed by
                    // dynamicTextTags. Dynamic mode also records the default text in
                    // dynamicTextReplacement so that OK can turn it back into the tag.
                    dynamicTextReplacement = Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_DYNAMIC");
                    htmlFilepath = htmlFilepath + "OVERLAYS_CONTENT_URL_1" + positionReplacement + "OVERLAYS_CONTENT_URL_2" + dynamicTextTags + dynamicTextReplacement + "OVERLAYS_CONTENT_URL_3" + LoadedFontsFilePath;
                }
                else
                    htmlFilepath = htmlFilepath + "OVERLAYS_CONTENT_URL_1" + positionReplacement + "OVERLAYS_CONTENT_URL_2" + dynamicTextTags + Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_STATIC") + "OVERLAYS_CONTENT_URL_3" + LoadedFontsFilePath;
            }
            // Static overlays never use a file, so the picker is disabled up front.
            // UpdateControlState below sets the same state again along with the label.
            if (dynamicText == false)
            {
                buttonFilePath.Enabled = false;
                textBoxFilePath.Enabled = false;
            }
            // Starts the browser on the built URL; the last two arguments pass the dynamic flag
            // and the number 30 to cefFrame.
            cefFrame.StartBrowser(htmlFilepath, dynamicText, 30);
            cefFrame.Select();
            UpdateControlState(dynamicText);
            // Seeds the size baseline so the first Resize event sends only the change from the
            // created size.
            lastWidth = this.Width;
            lastHeight = this.Height;
        }
        #endregion

        /// <summary>
        /// Enable/disable controls according to the dynamic text state
        /// </summary>
        private void UpdateControlState(bool isDynamicText)
        {
            // Picks the description text by mode, and enables the file path row only for dynamic
            // text.
            this.labelDescription.Text = Loc.GetString(isDynamicText ? "OVERLAYS_LABEL_FILENAME" : "OVERLAYS_LABEL_FILENAME_INACTIVE");
            this.labelFilePath.Enabled = isDynamicText;
            this.textBoxFilePath.Enabled = isDynamicText;
            this.buttonFilePath.Enabled = isDynamicText;

        }

        #region buton event handlers

        /// <summary>
        /// Opens the dialog on an existing overlay. textFormatNew starts as the old HTML, so Cancel
        /// or an empty editor returns the text unchanged. The file path is read from the text box
        /// after the dialog closes, whatever the result. If any conversion step throws, both
        /// outputs fall back to the old values. The checkbox is disabled here, so the mode can't be
        /// changed while editing.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowEditDialog(IWin32Window owner, string textFormatOld, string dynamicTextFilePathOld, bool dynamicTextOld, out string textFormatNew, out string dynamicTextFilePathNew, OverlayWindow parentOverlayWindow)
        {
            Game.UiManager.FocusOnDialog = true;
            this.editMode = true;
            checkBoxDynamicText.Enabled = false;
            this.dynamicTextOld = dynamicTextOld;
            textFormatNew = textFormatOld;
            this.textFormatOld = textFormatOld;
            this.dynamicTextFilePathOld = dynamicTextFilePathOld;
            this.parentOverlayWindow = parentOverlayWindow;
            this.dynamicText = dynamicTextOld;
            DialogResult dialogResult = base.ShowDialog(owner);
            dynamicTextFilePathNew = textBoxFilePath.Text;
            if (dialogResult == DialogResult.OK)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(tinyMCE_HtmlText))
                    {
                        textFormatNew = tinyMCE_HtmlText;
                        if (dynamicText)
                        {
                            // The file text shown in the page becomes the tag again. If the user's
                            // edits removed that text, the branch below keeps only the HTML before
                            // the first dynamicTextTags marker.
                            if (textFormatNew.Contains(dynamicTextReplacement))
                                textFormatNew = textFormatNew.Replace(dynamicTextReplacement, "OVERLAYS_DYNAMIC_TEXT_TAG");
                            else
                            {
                                string[] splitsArrTemp = { dynamicTextTags };
                                string textFormatNewTemp = textFormatNew.Split(splitsArrTemp, StringSplitOptions.None)[0];
                                // Keeps everything up to and including the '>' that closes the
                                // first "<font" tag before the tag marker, then appends the static
                                // placeholder. If "<font" is absent, all of it is kept.
                                int fontTagIndex = textFormatNewTemp.IndexOf("<font");
                                // Example: in `<p><font size="4">Hi`, the kept part ends just
                                // after `size="4">`. If no "<font" is found, the whole part before
                                // the marker is kept.
                                int textFormatNewAdditionIndex = fontTagIndex < 0 ? textFormatNewTemp.Length : textFormatNewTemp.IndexOf('>', fontTagIndex) + 1;
                                textFormatNewTemp = textFormatNewTemp.Substring(0, textFormatNewAdditionIndex);
                                textFormatNew = textFormatNewTemp + "OVERLAYS_DEFAULT_TEXTBOX_STATIC";
                            }
                        }
                        // Rebuilds each "<p>"-separated piece that contains onload or onerror into
                        // an img element. errorLink is the text after the first src=" up to the
                        // first ';'. The piece is then wrapped as `<img src="link" ` followed by a
                        // copy with onload renamed to onerror, then the piece itself. Pieces
                        // without either word pass through with "<p>" added back.
                        string[] splitsArr = { "<p>" };
                        string[] split = textFormatNew.Split(splitsArr, StringSplitOptions.RemoveEmptyEntries);
                        string newTinyMCE = "";
                        foreach (string line in split)
                        {
                            string testLine = line + "<p>";
                            if (testLine.Contains("onload") || testLine.Contains("onerror"))
                            {
                                testLine = testLine.Replace("&onload=", "onload=").Replace("<p>", ">");
                                string testLine2 = testLine.Replace("onload=", "onerror=").Replace("&onerror=", "onerror=").Replace("&quot;", "\"");
                                string[] splitsArr2 = { "src=\"" };
                                string errorLink = testLine.Split(splitsArr2, StringSplitOptions.RemoveEmptyEntries)[1].Split(new char[] { ';' })[0];
                                testLine = "<img src=\"" + errorLink + "\" " + testLine2 + testLine + ">";
                            }
                            newTinyMCE = newTinyMCE + testLine;
                        }
                        textFormatNew = newTinyMCE;
                    }
                }
                catch
                {
                    textFormatNew = textFormatOld;
                    dynamicTextFilePathNew = dynamicTextFilePathOld;
                }
            }
            // The focus flag is cleared and the temp HTML file deleted after every result,
            // including Cancel; a failed delete is ignored.
            Game.UiManager.FocusOnDialog = false;
            try
            {
                File.Delete(tempTinyMCE_TextFilePath);
            }
            catch { }
            return dialogResult;
        }

        /// <summary>
        /// Opens the dialog for a new overlay. textFormat stays empty unless OK was pressed and the
        /// editor returned non-blank HTML. The size starts at 960 by 540 and autoScaling is always
        /// true. The out parameter dynamicText shadows the field and is copied from it after the
        /// dialog closes.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner, out string textFormat, out string dynamicTextFilePath, out bool dynamicText, out int detectedHeigth, out int detectedWidth, out bool autoScaling)
        {
            Game.UiManager.FocusOnDialog = true;
            editMode = false;
            textFormat = "";
            this.dynamicText = false;
            DialogResult dialogResult = base.ShowDialog(owner);
            dynamicTextFilePath = textBoxFilePath.Text;
            dynamicText = this.dynamicText;
            detectedHeigth = 540;
            detectedWidth = 960;
            autoScaling = true;
            if (dialogResult == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(tinyMCE_HtmlText))
                {
                    textFormat = tinyMCE_HtmlText;
                    if (dynamicText)
                    {
                        if (textFormat.Contains(dynamicTextReplacement))
                            textFormat = textFormat.Replace(dynamicTextReplacement, "OVERLAYS_DYNAMIC_TEXT_TAG");
                        else
                        {
                            string[] splitsArrTemp = { dynamicTextTags };
                            string textFormatNewTemp = textFormat.Split(splitsArrTemp, StringSplitOptions.None)[0];
                            int fontTagIndex = textFormatNewTemp.IndexOf("<font");
                            int textFormatNewAdditionIndex = fontTagIndex < 0 ? textFormatNewTemp.Length : textFormatNewTemp.IndexOf('>', fontTagIndex) + 1;
                            textFormatNewTemp = textFormatNewTemp.Substring(0, textFormatNewAdditionIndex);
                            textFormat = textFormatNewTemp + "OVERLAYS_DEFAULT_TEXTBOX_STATIC";
                        }
                    }
                    // Cuts the HTML at any of the three separators and takes the second piece as
                    // the height value. This needs at least one separator in the text.
                    string[] splitsArrPositone = { "OVERLAYS_POSITION_TAG_SPLIT", "\"1\"", "OVERLAYS_POSITION_TAG_SPLIT2" };
                    string textFormaDetectedHeigth = textFormat.Split(splitsArrPositone, StringSplitOptions.None)[1];
                    if (dynamicText)
                    {
                        try
                        {
                            // Example: a parsed value of 10 gives 10 × 1.625 + 16 = 32.25, × 5 =
                            // 161.25, rounded up to 162, minus 16 = 146. A value that can't be
                            // parsed leaves the default of 540.
                            double scalingModifier = 5;
                            detectedHeigth = Convert.ToInt32(Math.Ceiling((double)(Convert.ToDouble(textFormaDetectedHeigth) * 1.625 + 16) * scalingModifier));
                            detectedHeigth = detectedHeigth - 16;
                        }
                        catch { }
                    }
                    else
                    {
                        // Static overlays use the size measured in buttonOk_Click. Dynamic ones
                        // keep the default width of 960.
                        detectedWidth = dynamicTextWidth;
                        detectedHeigth = dynamicTextHeight;
                    }
                    // Heights below 1 return to 540 and those above 1080 become 1080. Widths below
                    // 1 return to 960 and those above 1920 become 1920. For example, a measured 0
                    // by 2000 becomes 960 by 540 in width and height... more precisely width 1920
                    // and height 540.
                    if(detectedHeigth < 1)
                        detectedHeigth = 540;
                    else if (detectedHeigth > 1080)
                        detectedHeigth = 1080;
                    if (detectedWidth < 1)
                        detectedWidth = 960;
                    else if (detectedWidth > 1920)
                        detectedWidth = 1920;

                    // Same onload/onerror rebuilding as in ShowEditDialog, applied to the new
                    // overlay's HTML.
                    string[] splitsArr = { "<p>" };
                    string[] split = textFormat.Split(splitsArr, StringSplitOptions.RemoveEmptyEntries);
                    string newTinyMCE = "";
                    foreach (string line in split)
                    {
                        string testLine = line + "<p>";
                        if (testLine.Contains("onload") || testLine.Contains("onerror"))
                        {
                            testLine = testLine.Replace("&onload=", "onload=").Replace("<p>", ">");
                            string testLine2 = testLine.Replace("onload=", "onerror=").Replace("&onerror=", "onerror=").Replace("&quot;", "\"");
                            string[] splitsArr2 = { "src=\"" };
                            string errorLink = testLine.Split(splitsArr2, StringSplitOptions.RemoveEmptyEntries)[1].Split(new char[] { ';' })[0];
                            testLine = "<img src=\"" + errorLink + "\" " + testLine2 + testLine + ">";
                        }
                        newTinyMCE = newTinyMCE + testLine;
                    }
                    textFormat = newTinyMCE;
                }
            }
            Game.UiManager.FocusOnDialog = false;
            return dialogResult;
        }

        private void GameCaptureFormAddTextOverlay_Resize(object sender, EventArgs e)
        {
            // Tells the page to resize, updates the render size, then resizes the page window by
            // the change since the last event. For example, a width going from 600 to 700 sends
            // resizeBy(100,0).
            cefFrame.ExecuteJavaScript("window.dispatchEvent(resizeEvent);");
            cefFrame.SetRenderSize();
            cefFrame.ExecuteJavaScript("window.resizeBy(" + (this.Width - lastWidth) + "," + (this.Height - lastHeight) + ");");
            lastWidth = this.Width;
            lastHeight = this.Height;
        }

        private void GameCaptureFormAddTextOverlay_ResizeBegin(object sender, EventArgs e)
        {
            // The flag is held on cefFrame for the length of a user drag. ResizeEnd clears it and
            // repeats the page resize and render size update.
            cefFrame.isResizing = true;
        }

        private void GameCaptureFormAddTextOverlay_ResizeEnd(object sender, EventArgs e)
        {
            cefFrame.isResizing = false;
            cefFrame.ExecuteJavaScript("window.dispatchEvent(resizeEvent);");
            cefFrame.SetRenderSize();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Takes the editor HTML before the browser is stopped, because both show methods read
            // tinyMCE_HtmlText after the dialog returns. The button's designer DialogResult is OK,
            // so Close yields OK.
            tinyMCE_HtmlText = URL2String(cefFrame.TinyMce_GetHtmlText(true));
            if (dynamicText == false && editMode == false)
            {
                dynamicTextWidth = cefFrame.TinyMce_GetHtmlTextWidth();
                dynamicTextHeight = cefFrame.TinyMce_GetHtmlTextHeight();
            }
            if (cefFrame != null)
            {
                cefFrame.StopBrowser();
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Set explicitly before the browser stops, so CheckForTextChanges completions that
            // arrive later see a result and skip their update.
            this.DialogResult = DialogResult.Cancel;
            if (cefFrame != null)
            {
                cefFrame.StopBrowser();
            }
            Close();
        }

        private void buttonMoreInfo_Click(object sender, EventArgs e)
        {
            Game.OpenHelpUrl(HelpLinkType.TextOverlays, Loc.GetLanguageCode());
        }

        private void buttonFilePath_Click(object sender, EventArgs e)
        {
            // Returns silently where the common file dialog isn't available, leaving the path
            // unchanged.
            if (!CommonFileDialog.IsPlatformSupported)
                return;

            CommonOpenFileDialog dlg = new CommonOpenFileDialog();
            string initialPath = Game.Settings.TextOverlays_LastDirectory;
            // If the saved last folder no longer exists, the dialog starts at the "My Computer"
            // special folder.
            if (!Directory.Exists(initialPath))
                initialPath = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            dlg.InitialDirectory = initialPath;
            dlg.Filters.Add(new CommonFileDialogFilter(Obvoto.BaseClasses.Localization.Loc.GetString("OVERLAYS_TEXT_FILE"), GameCaptureControlBar.GetExtensionsFromStringList(GameCaptureControlBar.TextFileExtensions)));
            dlg.Filters.Add(new CommonFileDialogFilter(Obvoto.BaseClasses.Localization.Loc.GetString("STR_ALL_FILE_TYPES"), "*.*"));
            dlg.Multiselect = false;
            dlg.RestoreDirectory = true;

            CommonFileDialogResult result = dlg.ShowDialog(Handle);
            string filePath = "";
            if (result == CommonFileDialogResult.Ok)
            {
                filePath = dlg.FileName;
                Game.Settings.TextOverlays_LastDirectory = System.IO.Path.GetDirectoryName(dlg.FileName);
            }
            else
                return;
            if (dlg != null)
            {
                dlg.Dispose();
                dlg = null;
            }

            // Setting the text raises textBoxFilePath_TextChanged, which enables OK and starts a
            // change check. The file's text is then escaped and written into the page's tag
            // element, prefixed by dynamicTextTags.
            textBoxFilePath.Text = filePath;
            string albumString = GetStringFromFilepath(filePath);
            if (albumString.Length > 0 && albumString != "Empty")
            {
                dynamicTextReplacement = albumString;
            }
            else
            {
                dynamicTextReplacement = Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_DYNAMIC");
            }
            cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + EscapeJavaScriptString(dynamicTextTags + dynamicTextReplacement) + "\");");
            cefFrame.ExecuteJavaScript("document.getElementById(\"tinymce\").focus();");
        }

        private void textBoxFilePath_TextChanged(object sender, EventArgs e)
        {
            // OK needs a non-blank path. The text box is read-only, so only the file picker and
            // the edit-mode setup change it.
            if (string.IsNullOrWhiteSpace(textBoxFilePath.Text))
            {
                buttonOk.Enabled = false;
            }
            else
            {
                buttonOk.Enabled = true;
            }
            CheckForTextChanges();
        }

        private void CheckBoxDynamicText_CheckedChanged(object sender, EventArgs e)
        {
            // A negative BrowserId makes the handler return before any state changes. This is what
            // happens when OnCreateControl sets Checked before StartBrowser.
            if (cefFrame.BrowserId < 0)
                return;
            dynamicText = checkBoxDynamicText.Checked;
            // In edit mode the page's tag element is refilled with the old HTML. The exception is
            // switching to dynamic from a static original, which shows the default dynamic text
            // instead.
            if (editMode)
            {
                if (dynamicText)
                {
                    if (dynamicTextOld)
                    {
                        cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + EscapeJavaScriptString(textFormatOld) + "\");");
                    }
                    else
                    {
                        dynamicTextReplacement = Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_DYNAMIC");
                        cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + EscapeJavaScriptString(dynamicTextTags + dynamicTextReplacement) + "\");");
                    }
                }
                else
                {
                    cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + EscapeJavaScriptString(textFormatOld) + "\");");
                }
            }
            else if (dynamicText)
            {
                // A new dynamic overlay with no file yet shows the default dynamic text. Once a
                // path is set, the file's text is re-read and shown.
                if (string.IsNullOrWhiteSpace(textBoxFilePath.Text))
                {
                    dynamicTextReplacement = Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_DYNAMIC");
                    cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + EscapeJavaScriptString(dynamicTextTags + dynamicTextReplacement) + "\");");
                }
                else
                {
                    string albumString = GetStringFromFilepath(textBoxFilePath.Text);
                    if (albumString.Length > 0 && albumString != "Empty")
                        dynamicTextReplacement = albumString;
                    else
                        dynamicTextReplacement = Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_DYNAMIC");
                    cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + EscapeJavaScriptString(dynamicTextTags + dynamicTextReplacement) + "\");");
                }
            }
            else
                cefFrame.ExecuteJavaScript("document.getElementById(\"OVERLAYS_DYNAMIC_TEXT_TAG\").innerHTML = (\"" + dynamicTextTags + Loc.GetString("OVERLAYS_DEFAULT_TEXTBOX_STATIC") + "\");");
            cefFrame.ExecuteJavaScript("document.getElementById(\"tinymce\").focus();");
            // Text editing in the page is turned off while the text comes from a file. OK stays
            // disabled until dynamic mode has a file path.
            cefFrame.disableTextEditing = dynamicText;
            if (dynamicText && string.IsNullOrWhiteSpace(textBoxFilePath.Text))
            {
                buttonOk.Enabled = false;
            }
            else
            {
                buttonOk.Enabled = true;
            }
            UpdateControlState(dynamicText);
        }

        private void cefFrame_ClickOrButtonPress(object sender, EventArgs e)
        {
            CheckForTextChanges();
        }

        private void CefFrame_GotFocus(object sender, EventArgs e)
        {
            DeactivateTabStop();
        }

        private void CefFrame_LostFocus(object sender, EventArgs e)
        {
            ActivateTabStop();
        }

        private void TableLayoutPanelMain_Click(object sender, EventArgs e)
        {
            ActivateTabStop();
        }

        private void TableLayoutPanelContent_Click(object sender, EventArgs e)
        {
            ActivateTabStop();
        }

        private void TableLayoutPanelTextFile_Click(object sender, EventArgs e)
        {
            ActivateTabStop();
        }

        private void LabelDescription_Click(object sender, EventArgs e)
        {
            ActivateTabStop();
        }

        private void LabelTitle_Click(object sender, EventArgs e)
        {
            ActivateTabStop();
        }
        #endregion

        #region private methods
        /// <summary>
        /// The editor text is fetched on a worker thread, and each call starts a new worker.
        /// textBoxFilePath.Text is read and tinyMCE_HtmlText is written on the UI thread when the
        /// worker completes, and not once the dialog has a result. The parent overlay is
        /// reloaded only when the converted text actually changed.
        /// </summary>
        private void CheckForTextChanges()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate (object s, DoWorkEventArgs args)
            {
                string tinyMCE_HtmlTextTemp = cefFrame.TinyMce_GetHtmlText(false);
                args.Result = URL2String(tinyMCE_HtmlTextTemp);
            };
            backgroundWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs args)
            {
                // Results from a failed worker, or ones that arrive after OK or Cancel set a
                // result, are dropped. This keeps the HTML captured in buttonOk_Click from being
                // overwritten.
                if (args.Error != null || this.DialogResult != DialogResult.None)
                    return;
                string tinyMCE_HtmlTextTemp2 = (string)args.Result;
                if (tinyMCE_HtmlText != tinyMCE_HtmlTextTemp2)
                {
                    tinyMCE_HtmlText = tinyMCE_HtmlTextTemp2;
                    if(parentOverlayWindow != null)
                        parentOverlayWindow.ReloadEditedTextOverlay(tinyMCE_HtmlText, textBoxFilePath.Text);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// tiny_MCE uses URL's in html and needs to be converted for .Net to read it properly
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string URL2String(string url)
        {
            // The replacements cover only the listed tilde, umlaut and acute entities. Others,
            // such as &amp; or &quot;, stay encoded.
            string temp = url;
            temp = temp.Replace("&atilde;", "ã").Replace("&Atilde;", "Ã");
            temp = temp.Replace("&ntilde;", "ñ").Replace("&Ntilde;", "Ñ");
            temp = temp.Replace("&otilde;", "õ").Replace("&Otilde;", "Õ");

            temp = temp.Replace("&auml;", "ä").Replace("&Auml;", "Ä");
            temp = temp.Replace("&euml;", "ë").Replace("&Euml;", "Ë");
            temp = temp.Replace("&iuml;", "ï").Replace("&Iuml;", "Ï");
            temp = temp.Replace("&ouml;", "ö").Replace("&Ouml;", "Ö");
            temp = temp.Replace("&uuml;", "ü").Replace("&Uuml;", "Ü");

            temp = temp.Replace("&aacute;", "á").Replace("&Aacute;", "Á");
            temp = temp.Replace("&eacute;", "é").Replace("&Eacute;", "É");
            temp = temp.Replace("&iacute;", "í").Replace("&Iacute;", "Í");
            temp = temp.Replace("&oacute;", "ó").Replace("&Oacute;", "Ó");
            temp = temp.Replace("&uacute;", "ú").Replace("&Uacute;", "Ú");
            return temp;
        }

        /// <summary>
        /// Reads up to four leading bytes and matches them against byte-order marks. If the file
        /// can't be opened, or is shorter than a mark, the unread bytes stay zero and match none of
        /// the patterns, so Encoding.Default is returned.
        /// </summary>
        public static System.Text.Encoding GetEncoding(string filename)
        {
            // Read the BOM
            var bom = new byte[4];
            try
            {
                using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    file.Read(bom, 0, 4);
            }
            catch { }
            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; // UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; // UTF-16BE  
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return Encoding.UTF32; // UTF-32BE  
            return Encoding.Default; // default Ansi codepage no BOM
        }
        /// <summary>
        /// Read the file into a string and convert its line breaks to html
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private string GetStringFromFilepath(string filepath)
        {
            // Returns an empty string if the file can't be opened or read. Callers treat that as
            // "use the default text".
            string albumString = "";
            try
            {
                using (FileStream fileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read)) // Open file in read mode
                {
                    byte[] data = new byte[fileStream.Length]; // initialize filestream to file length
                    fileStream.Read(data, 0, Convert.ToInt32(fileStream.Length)); // Read the file
                    // The bytes are decoded with the encoding found by GetEncoding, skipping its
                    // BOM; without a BOM the ANSI code page is used.
                    System.Text.Encoding fileEncoding = GetEncoding(filepath);
                    int preambleLength = fileEncoding.GetPreamble().Length;
                    string albumStringWithWrongLineBreaks = fileEncoding.GetString(data, preambleLength, data.Length - preambleLength); // Read string as text
                    albumString = cefFrame.TinyMce_GetConvertedString(albumStringWithWrongLineBreaks, Convert.ToInt32(fileStream.Length)); // Fix the line breaks
                }
                // The text is HTML-encoded before the line-break replacement so that the added
                // <br> tags stay markup. Real CR characters and the literal two-character
                // sequences \r and \n become <br>, while LF characters are left as they are.
                albumString = EncodeHtmlText(albumString).Replace("\\r", "<br>").Replace("\r", "<br>").Replace("\\n", "<br>");
            }
            catch
            { }
            return albumString;
        }

        private static string EncodeHtmlText(string text)
        {
            // The ampersand is encoded first. If it came later, the "&" in the entities from the
            // other two replacements would be encoded again: "<" would end as "&amp;lt;".
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static string EscapeJavaScriptString(string text)
        {
            // Escapes a value for use inside a double-quoted JavaScript string literal. Backslash,
            // both quote kinds, CR, LF and the two Unicode line separators are escaped. For
            // example, a"b becomes a\"b.
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\'': sb.Append("\\'"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        private void DeactivateTabStop()
        {
            // While the browser has focus, every other control is removed from the tab order, so
            // Tab keystrokes stay in the editor. ActivateTabStop restores them when focus leaves
            // the browser or a panel or label is clicked.
            buttonOk.TabStop = false;
            tableLayoutPanelMain.TabStop = false;
            tableLayoutPanelContent.TabStop = false;
            this.labelTitle.TabStop = false;
            labelDescription.TabStop = false;
            tableLayoutPanelTextFile.TabStop = false;
            checkBoxDynamicText.TabStop = false;
            labelFilePath.TabStop = false;
            textBoxFilePath.TabStop = false;
            buttonFilePath.TabStop = false;
            buttonMoreInfo.TabStop = false;
            buttonCancel.TabStop = false;
        }

        private void ActivateTabStop()
        {
            buttonOk.TabStop = true;
            tableLayoutPanelMain.TabStop = true;
            tableLayoutPanelContent.TabStop = true;
            this.labelTitle.TabStop = true;
            labelDescription.TabStop = true;
            tableLayoutPanelTextFile.TabStop = true;
            checkBoxDynamicText.TabStop = true;
            labelFilePath.TabStop = true;
            textBoxFilePath.TabStop = true;
            buttonFilePath.TabStop = true;
            buttonMoreInfo.TabStop = true;
            buttonCancel.TabStop = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the browser is stopped separately by
            // the OK and Cancel handlers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DesignerCode

        /// <summary>
        /// Builds the layout. The outer table puts the content panel across all six columns of row
        /// 0, and More Info, OK and Cancel in row 2. The content panel stacks the title, the
        /// description, the file row panel, a 7-pixel spacer and the browser, which fills the rest.
        /// Every control starts with TabStop false until ActivateTabStop runs. Cancel is the form's
        /// CancelButton, so Escape triggers it. OK carries DialogResult.OK, which Close then
        /// returns.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOk = new Button();
            tableLayoutPanelMain = new AdvancedTableLayoutPanel();
            tableLayoutPanelContent = new AdvancedTableLayoutPanel();
            tableLayoutPanelTextFile = new AdvancedTableLayoutPanel();
            labelTitle = new AdvancedLabel();
            labelDescription = new Label();
            checkBoxDynamicText = new CheckBox();
            labelFilePath = new Label();
            textBoxFilePath = new TextBox();
            buttonFilePath = new Button();
            cefFrame = new CefFrame();
            buttonMoreInfo = new Button();
            buttonCancel = new Button();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            tableLayoutPanelTextFile.SuspendLayout();

            SuspendLayout();
            //
            // buttonOk
            //
            buttonOk.Anchor = AnchorStyles.Right;
            buttonOk.AutoSize = true;
            buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Font = new Font("Roboto", 9F);
            buttonOk.Location = new Point(428, 516);
            buttonOk.Margin = new Padding(0);
            buttonOk.MaximumSize = new Size(500, 25);
            buttonOk.MinimumSize = new Size(80, 25);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(80, 25);
            buttonOk.TabStop = false;
            buttonOk.Text = "STR_OK";
            buttonOk.UseMnemonic = false;
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // tableLayoutPanelMain
            //
            tableLayoutPanelMain.AutoSize = true;
            tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelMain.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanelMain.ColumnCount = 6;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelContent, 0, 0);
            tableLayoutPanelMain.Controls.Add(buttonMoreInfo, 1, 2);
            tableLayoutPanelMain.Controls.Add(buttonCancel, 4, 2);
            tableLayoutPanelMain.Controls.Add(buttonOk, 2, 2);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 4;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanelMain.Size = new Size(600, 551);
            tableLayoutPanelMain.TabStop = false;
            tableLayoutPanelMain.Click += new EventHandler(this.TableLayoutPanelMain_Click);
            //
            // tableLayoutPanelContent
            //
            tableLayoutPanelContent.AutoSize = true;
            tableLayoutPanelContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelContent.BackColor = Color.White;
            tableLayoutPanelContent.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanelContent.ColumnCount = 2;
            tableLayoutPanelMain.SetColumnSpan(tableLayoutPanelContent, 6);
            tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(labelTitle, 1, 0);
            tableLayoutPanelContent.Controls.Add(labelDescription, 1, 1);
            tableLayoutPanelContent.Controls.Add(tableLayoutPanelTextFile, 0, 2);
            tableLayoutPanelContent.Controls.Add(cefFrame, 0, 4);
            tableLayoutPanelContent.Dock = DockStyle.Fill;
            tableLayoutPanelContent.Location = new Point(0, 0);
            tableLayoutPanelContent.Margin = new Padding(0);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 5;
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 7F));
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Size = new Size(600, 506);
            tableLayoutPanelContent.TabStop = false;
            tableLayoutPanelContent.Click += new EventHandler(this.TableLayoutPanelContent_Click);
            //
            // labelTitle
            //
            labelTitle.AutoEllipsis = true;
            labelTitle.AutoSize = true;
            labelTitle.BackColor = Color.Transparent;
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.Font = new Font("Roboto", 12F);
            labelTitle.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            labelTitle.ForeColorDisabled = Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            labelTitle.Location = new Point(10, 0);
            labelTitle.Margin = new Padding(0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(590, 30);
            labelTitle.TabStop = false;
            labelTitle.Text = "add text";
            labelTitle.TextAlign = ContentAlignment.BottomLeft;
            labelTitle.TextRenderingHint = TextRenderingHint.SystemDefault;
            labelTitle.UseCompatibleTextRendering = true;
            labelTitle.Click += new EventHandler(this.LabelTitle_Click);
            //
            // labelDescription
            //
            labelDescription.Dock = DockStyle.Fill;
            labelDescription.Location = new Point(10, 30);
            labelDescription.Margin = new Padding(0);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(590, 25);
            labelDescription.TabStop = false;
            labelDescription.Text = "STR_NULL";
            labelDescription.TextAlign = ContentAlignment.MiddleLeft;
            labelDescription.Click += new EventHandler(this.LabelDescription_Click);
            //
            // tableLayoutPanelTextFile
            //
            tableLayoutPanelTextFile.AutoSize = true;
            tableLayoutPanelTextFile.BackColor = Color.White;
            tableLayoutPanelTextFile.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanelTextFile.ColumnCount = 7;
            tableLayoutPanelContent.SetColumnSpan(tableLayoutPanelTextFile, 2);
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            tableLayoutPanelTextFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanelTextFile.Controls.Add(checkBoxDynamicText, 1, 1);
            tableLayoutPanelTextFile.Controls.Add(labelFilePath, 1, 3);
            tableLayoutPanelTextFile.Controls.Add(textBoxFilePath, 3, 3);
            tableLayoutPanelTextFile.Controls.Add(buttonFilePath, 5, 3);
            tableLayoutPanelTextFile.Dock = DockStyle.Fill;
            tableLayoutPanelTextFile.Location = new Point(0, 55);
            tableLayoutPanelTextFile.Margin = new Padding(0);
            tableLayoutPanelTextFile.Name = "tableLayoutPanelTextFile";
            tableLayoutPanelTextFile.RowCount = 4;
            tableLayoutPanelTextFile.RowStyles.Add(new RowStyle(SizeType.Absolute, 7F));
            tableLayoutPanelTextFile.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelTextFile.RowStyles.Add(new RowStyle(SizeType.Absolute, 7F));
            tableLayoutPanelTextFile.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelTextFile.Size = new Size(600, 60);
            tableLayoutPanelTextFile.TabStop = false;
            tableLayoutPanelTextFile.Click += new EventHandler(this.TableLayoutPanelTextFile_Click);
            //
            // checkBoxDynamicText
            //
            tableLayoutPanelTextFile.SetColumnSpan(checkBoxDynamicText, 6);
            checkBoxDynamicText.Dock = DockStyle.Fill;
            checkBoxDynamicText.Location = new Point(10, 7);
            checkBoxDynamicText.Margin = new Padding(0);
            checkBoxDynamicText.Name = "checkBoxDynamicText";
            checkBoxDynamicText.Padding = new Padding(4, 0, 0, 0);
            checkBoxDynamicText.Size = new Size(590, 23);
            checkBoxDynamicText.TabStop = false;
            checkBoxDynamicText.Text = "Dynamic text?";
            checkBoxDynamicText.CheckedChanged += new EventHandler(this.CheckBoxDynamicText_CheckedChanged);
            //
            // labelFilePath
            //
            labelFilePath.AutoSize = true;
            labelFilePath.Dock = DockStyle.Fill;
            labelFilePath.Location = new Point(10, 37);
            labelFilePath.Margin = new Padding(0);
            labelFilePath.Name = "labelFilePath";
            labelFilePath.Padding = new Padding(20, 0, 0, 0);
            labelFilePath.Size = new Size(53, 23);
            labelFilePath.TabStop = false;
            labelFilePath.Text = "File directory:";
            labelFilePath.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxFilePath
            //
            textBoxFilePath.Dock = DockStyle.Fill;
            textBoxFilePath.Location = new Point(76, 37);
            textBoxFilePath.Margin = new Padding(3, 0, 0, 0);
            textBoxFilePath.Name = "textBoxFilePath";
            textBoxFilePath.ReadOnly = true;
            textBoxFilePath.Size = new Size(395, 23);
            textBoxFilePath.TabStop = false;
            textBoxFilePath.TextChanged += new EventHandler(this.textBoxFilePath_TextChanged);
            //
            // buttonFilePath
            //
            buttonFilePath.AutoSize = true;
            buttonFilePath.BackColor = SystemColors.Control;
            buttonFilePath.Dock = DockStyle.Fill;
            buttonFilePath.Location = new Point(476, 37);
            buttonFilePath.Margin = new Padding(0);
            buttonFilePath.Name = "buttonFilePath";
            buttonFilePath.Size = new Size(24, 23);
            buttonFilePath.TabStop = false;
            buttonFilePath.Text = "...";
            buttonFilePath.UseVisualStyleBackColor = false;
            buttonFilePath.Click += new EventHandler(this.buttonFilePath_Click);
            //
            // cefFrame
            //
            cefFrame.AutoSize = true;
            tableLayoutPanelContent.SetColumnSpan(cefFrame, 2);
            cefFrame.Dock = DockStyle.Fill;
            cefFrame.Location = new Point(0, 122);
            cefFrame.Margin = new Padding(0);
            cefFrame.MinimumSize = new Size(600, 400);
            cefFrame.Name = "cefFrame";
            cefFrame.Size = new Size(600, 400);
            cefFrame.TabStop = false;
            cefFrame.ClickOrButtonPress += new EventHandler(this.cefFrame_ClickOrButtonPress);
            cefFrame.GotFocus += new EventHandler(this.CefFrame_GotFocus);
            cefFrame.LostFocus += new EventHandler(this.CefFrame_LostFocus);
            //
            // buttonMoreInfo
            //
            buttonMoreInfo.AutoSize = true;
            buttonMoreInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonMoreInfo.Location = new Point(7, 516);
            buttonMoreInfo.Margin = new Padding(0);
            buttonMoreInfo.MinimumSize = new Size(85, 25);
            buttonMoreInfo.Name = "buttonMoreInfo";
            buttonMoreInfo.Size = new Size(85, 25);
            buttonMoreInfo.TabStop = false;
            buttonMoreInfo.Text = "STR_MORE_INFO";
            buttonMoreInfo.UseVisualStyleBackColor = true;
            buttonMoreInfo.Click += new EventHandler(this.buttonMoreInfo_Click);
            //
            // buttonCancel
            //
            buttonCancel.Anchor = AnchorStyles.Right;
            buttonCancel.AutoSize = true;
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Roboto", 9F);
            buttonCancel.Location = new Point(513, 516);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.MaximumSize = new Size(500, 25);
            buttonCancel.MinimumSize = new Size(80, 25);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(80, 25);
            buttonCancel.TabStop = false;
            buttonCancel.Text = "STR_CANCEL";
            buttonCancel.UseMnemonic = false;
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // GameCaptureFormAddTextOverlay
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            CancelButton = buttonCancel;
            ClientSize = new Size(600, 551);
            Controls.Add(tableLayoutPanelMain);
            Font = new Font("Roboto", 9F);
            KeyPreview = true;
            MaximizeBox = true;
            MinimizeBox = false;
            MinimumSize = new Size(600, 590);
            Name = "GameCaptureFormAddTextOverlay";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Obvoto Game Capture HD";
            Resize += new EventHandler(this.GameCaptureFormAddTextOverlay_Resize);
            this.ResizeBegin += new EventHandler(this.GameCaptureFormAddTextOverlay_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.GameCaptureFormAddTextOverlay_ResizeEnd);

            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            tableLayoutPanelContent.ResumeLayout(false);
            tableLayoutPanelContent.PerformLayout();
            tableLayoutPanelTextFile.ResumeLayout(false);
            tableLayoutPanelTextFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
