/*
 * Supplies the settings form with hotkey text and checks, conversion between checkbox pairs and a
 * track export mode, duration text, and a few event handlers. A Keys value is split into its
 * modifier bits and its key code, and each part is turned into localized text without touching
 * form state. Export-mode reading and writing are inverse mappings over the same two checkboxes
 * for the four named modes. The duration handler compares the chosen combo entry against the
 * stored setting and only then asks the form to re-check for unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormSettings : Form
    {
        #region helper methods

        /// <summary>
        /// Builds text such as "Control + Shift + F5" from a combined Keys value, with the
        /// modifiers always in the order Control, Shift, Alt. When mainKeyCheck is true and the key
        /// code is itself a modifier key, no key name is appended and the trailing separator is cut
        /// off. For example, Control|Shift|ShiftKey gives "Control + Shift" instead of a doubled
        /// Shift entry.
        /// </summary>
        private string GetLocalizedHotkeyString(Keys keyData, bool mainKeyCheck = false)
        {
            // An empty selection yields empty text, so a cleared hotkey shows as a blank field.
            if (keyData == Keys.None)
            {
                return "";
            }

            // Keys packs the key code into its low bits and the modifier flags into its high bits,
            // so these two masks split the value into independent parts.
            Keys key = (keyData & Keys.KeyCode);
            Keys modifierKeys = (keyData & Keys.Modifiers);
            string plus = " + ";
            string localizedString = "";

            if ((modifierKeys & Keys.Control) == Keys.Control)
                localizedString += (Loc.GetString("Control") + plus);

            if ((modifierKeys & Keys.Shift) == Keys.Shift)
                localizedString += (Loc.GetString("Shift") + plus);

            if ((modifierKeys & Keys.Alt) == Keys.Alt)
                localizedString += (Loc.GetString("Alt") + plus);

            string localizedKeyString = "";

            // Key names from this table win over the Win32 lookup below, because those keys have
            // no printable character or an unhelpful one. The first matching entry is used.
            KeyReplacementString[] forcedReplacements = new KeyReplacementString[]
            {
                new KeyReplacementString(Keys.Back, Loc.GetString("Backspace")),
                new KeyReplacementString(Keys.Delete, Loc.GetString("Delete")),
                new KeyReplacementString(Keys.Down, Loc.GetString("Down Arrow")),
                new KeyReplacementString(Keys.End, Loc.GetString("End")),
                new KeyReplacementString(Keys.Enter, Loc.GetString("Enter")),
                new KeyReplacementString(Keys.Escape, Loc.GetString("Esc")),
                new KeyReplacementString(Keys.Home, Loc.GetString("Home")),
                new KeyReplacementString(Keys.Insert, Loc.GetString("Insert")),
                new KeyReplacementString(Keys.Left, Loc.GetString("Left Arrow")),
                new KeyReplacementString(Keys.NumPad0, Loc.GetString("NumPad 0")),
                new KeyReplacementString(Keys.NumPad1, Loc.GetString("NumPad 1")),
                new KeyReplacementString(Keys.NumPad2, Loc.GetString("NumPad 2")),
                new KeyReplacementString(Keys.NumPad3, Loc.GetString("NumPad 3")),
                new KeyReplacementString(Keys.NumPad4, Loc.GetString("NumPad 4")),
                new KeyReplacementString(Keys.NumPad5, Loc.GetString("NumPad 5")),
                new KeyReplacementString(Keys.NumPad6, Loc.GetString("NumPad 6")),
                new KeyReplacementString(Keys.NumPad7, Loc.GetString("NumPad 7")),
                new KeyReplacementString(Keys.NumPad8, Loc.GetString("NumPad 8")),
                new KeyReplacementString(Keys.NumPad9, Loc.GetString("NumPad 9")),
                new KeyReplacementString(Keys.PageDown, Loc.GetString("Page Down")),
                new KeyReplacementString(Keys.PageUp, Loc.GetString("Page Up")),
                new KeyReplacementString(Keys.Pause, Loc.GetString("Pause/Break")),
                new KeyReplacementString(Keys.Print, Loc.GetString("Prnt Scrn")),
                new KeyReplacementString(Keys.Return, Loc.GetString("Enter")),
                new KeyReplacementString(Keys.Right, Loc.GetString("Right Arrow")),
                new KeyReplacementString(Keys.Scroll, Loc.GetString("Scrolllock")),
                new KeyReplacementString(Keys.Space, Loc.GetString("Space")),
                new KeyReplacementString(Keys.Tab, Loc.GetString("Tab")),
                new KeyReplacementString(Keys.Up, Loc.GetString("Up Arrow")),
                new KeyReplacementString(Keys.LWin, Loc.GetString("Windows")),
                new KeyReplacementString(Keys.RWin, Loc.GetString("Windows")),
            };

            foreach (KeyReplacementString forcedReplacement in forcedReplacements)
            {
                if (key == forcedReplacement.keyCode)
                {
                    localizedKeyString = forcedReplacement.replacementString;
                    break;
                }
            }

            // For keys missing from the table, the character the keyboard layout produces is used,
            // in upper case, so the letter A shows as "A".
            if (string.IsNullOrEmpty(localizedKeyString))
            {
                localizedKeyString = Win32.GetUnicodeStringFromKeyCode((uint)key).ToUpper();
            }

            // As a last resort the enum name is used, so every non-None key ends up with some
            // text.
            if (string.IsNullOrEmpty(localizedKeyString))
            {
                localizedKeyString = key.ToString();
            }

            bool append = true;

            if (mainKeyCheck)
            {
                if (IsMainkeyModifier(key))
                    append = false;
            }

            if (append == false)
            {
                // The separator is the last thing added to localizedString, so cutting plus.Length
                // characters from the end removes exactly one " + ".
                int currentPlusIndex = localizedString.Length - plus.Length;

                // With no modifier text the index is negative (0 - 3 = -3) and the string is left
                // empty, which avoids an out-of-range Substring call.
                if (currentPlusIndex > 0)
                {
                    localizedString = localizedString.Substring(0, currentPlusIndex);
                }
            }
            else
            {
                localizedString += localizedKeyString;
            }

            return localizedString;
        }

        /// <summary>
        /// Returns true only for the bare modifier key codes (ShiftKey, ControlKey, Menu and Apps),
        /// not for the Shift, Control and Alt flag bits. The key passed in must already be masked
        /// to its key code for this to match.
        /// </summary>
        private bool IsMainkeyModifier(Keys keys)
        {
            bool shift = (keys == Keys.ShiftKey);
            bool control = (keys == Keys.ControlKey);
            bool alt = (keys == Keys.Menu || keys == Keys.Apps);

            if (shift || control || alt)
                return true;

            return false;
        }

        /// <summary>
        /// Reports whether a key combination equals one in a fixed list. The list is rebuilt on
        /// every call, and a match must be exact, modifiers included. So Control+A matches, but
        /// Control+Shift+Alt+V does not match an entry for V alone.
        /// </summary>
        private bool IsAlreadyHotkey(Keys keys)
        {
            List<Keys> alreadyDefinedHotkeys = new List<Keys>();
            alreadyDefinedHotkeys.Add(Keys.F1);
            alreadyDefinedHotkeys.Add(Keys.F11);
            alreadyDefinedHotkeys.Add(Keys.Escape);

            alreadyDefinedHotkeys.Add(Keys.A | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.V | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.C | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.C | Keys.Shift | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.Z | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.Z | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.Y | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.S | Keys.Shift | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.Home);
            alreadyDefinedHotkeys.Add(Keys.End);
            alreadyDefinedHotkeys.Add(Keys.A | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.A | Keys.Shift | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.A | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.MButton | Keys.Space | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.Space);
            alreadyDefinedHotkeys.Add(Keys.Right);
            alreadyDefinedHotkeys.Add(Keys.Left);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.MButton | Keys.Space | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.Delete);
            alreadyDefinedHotkeys.Add(Keys.R | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.M | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.P | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.LButton | Keys.MButton | Keys.Space | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.Add | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.Subtract | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.S | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.L | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.F10);
            alreadyDefinedHotkeys.Add(Keys.R | Keys.Shift | Keys.Control | Keys.Alt);
            alreadyDefinedHotkeys.Add(Keys.Decimal);
            alreadyDefinedHotkeys.Add(Keys.D1);
            alreadyDefinedHotkeys.Add(Keys.D2);
            alreadyDefinedHotkeys.Add(Keys.D3);
            alreadyDefinedHotkeys.Add(Keys.D4);
            alreadyDefinedHotkeys.Add(Keys.D5);
            alreadyDefinedHotkeys.Add(Keys.D6);
            alreadyDefinedHotkeys.Add(Keys.D7);
            alreadyDefinedHotkeys.Add(Keys.D8);
            alreadyDefinedHotkeys.Add(Keys.D9);
            alreadyDefinedHotkeys.Add(Keys.D0);
            alreadyDefinedHotkeys.Add(Keys.NumPad1);
            alreadyDefinedHotkeys.Add(Keys.NumPad2);
            alreadyDefinedHotkeys.Add(Keys.NumPad3);
            alreadyDefinedHotkeys.Add(Keys.NumPad4);
            alreadyDefinedHotkeys.Add(Keys.NumPad5);
            alreadyDefinedHotkeys.Add(Keys.NumPad6);
            alreadyDefinedHotkeys.Add(Keys.NumPad7);
            alreadyDefinedHotkeys.Add(Keys.NumPad8);
            alreadyDefinedHotkeys.Add(Keys.NumPad9);
            alreadyDefinedHotkeys.Add(Keys.NumPad0);
            alreadyDefinedHotkeys.Add(Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Shift | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control);
            alreadyDefinedHotkeys.Add(Keys.Escape);

            // A linear scan by equality; the first equal entry returns true, so the order of the
            // list does not affect the result.
            foreach (Keys hotkey in alreadyDefinedHotkeys)
            {
                if (keys == hotkey)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Passes the name of the newly selected tab to the statistics logger, and does nothing
        /// while no statistics object exists.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogPageFormSystemSettings(tabControlMain.SelectedTab.Name);
            }
        }

        #endregion helper methods

        /// <summary>
        /// Reads the two checkboxes as a pair of flags. A missing include box counts as checked and
        /// a missing separate-file box counts as unchecked, so two null boxes give TOVIDEO. Both
        /// boxes cleared gives OFF.
        /// </summary>
        private VIDEO_CAPTURE_TRACK_EXPORT_MODE GetSelectedExportMode(ref CheckBox checkBoxIncludeInVideo, ref CheckBox checkBoxExportToSeparateFile)
        {
            // The boxes are passed by ref but are only read here and are never reassigned.
            bool includeInVideo = (checkBoxIncludeInVideo != null) ? checkBoxIncludeInVideo.Checked : true;
            bool exportSeperate = (checkBoxExportToSeparateFile != null) ? checkBoxExportToSeparateFile.Checked : false;

            if (includeInVideo == true && exportSeperate == false) return VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOVIDEO;
            else if (includeInVideo == false && exportSeperate == true) return VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOEXTERNALFILE;
            else if (includeInVideo == true && exportSeperate == true) return VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOVIDEOANDTOEXTERNALFILE;

            return VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_OFF;
        }

        /// <summary>
        /// The inverse of GetSelectedExportMode. For each of the four named modes it sets the box
        /// states that map back to that same mode. Unlike the reader it needs both boxes and does
        /// nothing if either is null. Values outside the four cases also leave the boxes as they
        /// are.
        /// </summary>
        private void SetCheckBoxStateByExportMode(ref CheckBox checkBoxIncludeInVideo, ref CheckBox checkBoxExportToSeparateFile, VIDEO_CAPTURE_TRACK_EXPORT_MODE exportMode)
        {
            if (checkBoxIncludeInVideo == null)
                return;
            if (checkBoxExportToSeparateFile == null)
                return;

            switch (exportMode)
            {
                // Assigning Checked raises the box's CheckedChanged event whenever the value
                // really changes, so any handlers on these boxes run during this switch.
                case VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOVIDEO:
                    checkBoxIncludeInVideo.Checked = true;
                    checkBoxExportToSeparateFile.Checked = false;
                    break;
                case VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOEXTERNALFILE:
                    checkBoxIncludeInVideo.Checked = false;
                    checkBoxExportToSeparateFile.Checked = true;
                    break;
                case VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOVIDEOANDTOEXTERNALFILE:
                    checkBoxIncludeInVideo.Checked = true;
                    checkBoxExportToSeparateFile.Checked = true;
                    break;
                case VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_OFF:
                    checkBoxIncludeInVideo.Checked = false;
                    checkBoxExportToSeparateFile.Checked = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Formats a duration for display. For example, 45 gives "45 Seconds" and 90 gives "1:30
        /// Minute" (the singular is used up to 119). 125 gives "2:5 Minutes", because the seconds
        /// part has no zero padding.
        /// </summary>
        public string SecondsToText(int seconds)
        {
            string secondsText = "";
            if (seconds > 59)
            {
                // Integer division gives whole minutes and the remainder gives the leftover
                // seconds. The unit word is picked from the total, so 60 to 119 use the singular
                // form.
                secondsText = string.Format("{0}:{1} {2}", seconds / 60, seconds % 60, seconds > 119 ? Loc.GetString("Minutes") : Loc.GetString("Minute"));
            }
            else
            {
                // Below 60 the modulo leaves the value unchanged for non-negative input. For a
                // negative input, C# keeps the sign, so -5 gives "-5 Seconds".
                secondsText = string.Format("{0} {1}", seconds % 60, Loc.GetString("Seconds"));
            }
            return secondsText;
        }

        /// <summary>
        /// Each combo index selects the entry at the same position in QuickCaptureSeconds, so the
        /// two must stay in the same order and have the same length.
        /// </summary>
        private void comboBoxQuickCaptureDuration_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and indexing the array with it would
            // throw.
            if(comboBoxQuickCaptureDuration.SelectedIndex > -1)
            {
                // CheckForChanges is called only when the chosen duration differs from the saved
                // Capture_QuickCaptureSeconds. Picking the stored value again does not trigger it.
                if(QuickCaptureSeconds[comboBoxQuickCaptureDuration.SelectedIndex] != (int)Game.Settings.Capture_QuickCaptureSeconds)
                {
                    CheckForChanges();
                }
            }
        }

        /// <summary>
        /// Releases the designer's component container only on an explicit dispose (disposing is
        /// true), not during finalization. It then always calls the base Form dispose so the window
        /// and its controls are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
