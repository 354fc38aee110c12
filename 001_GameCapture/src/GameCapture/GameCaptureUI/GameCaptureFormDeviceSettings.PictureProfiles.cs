/*
 * Manages the picture-settings profiles of the device settings dialog, and warns when the chosen
 * encoding quality is too demanding for the machine. Profiles are built from and applied to the
 * brightness, contrast, saturation, hue, colour-range and bitrate controls. They are kept in
 * m_pictureSettingsProfiles and written back to Game.Settings.PSProfiles after each store, import
 * or delete. Export puts a profile string on the clipboard and records it in
 * MainForm.IgnoreThisProfile. FoundSomethingInClipboard stages a new clipboard profile that
 * FormActivated later imports, and IgnoreThisProfile keeps the same string from being imported
 * twice. The loadingProfile flag and m_currentPictureSettingsProfile let control edits deselect a
 * profile that no longer matches, while m_noLoadableProfile serves as the combo box's placeholder
 * entry.
 */
namespace GameCapture.GameCaptureUI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using Obvoto.BaseClasses;
	using Obvoto.BaseClasses.UI;
	using Obvoto.BaseClasses.Localization;
	using Obvoto.VideoCapture;

	using GameCapture;
	using System.Management;
	using Microsoft.WindowsAPICodePack.Dialogs;

	public partial class GameCaptureFormDeviceSettings : Form
	{

		/// <summary>
		/// The tab page is only ever removed, when show is false. A true value, or controls that do
		/// not exist yet, leave the tabs unchanged, and nothing here adds the page back.
		/// </summary>
		private void SetShowAudioSettings( bool show )
		{
			if( tabControlMain == null )
				return;
			if( tabPageVideoAdjustments == null )
				return;
			if( show )
				return;
			tabControlMain.TabPages.Remove(tabPageVideoAdjustments);
		}

		/// <summary>
		/// Only devices without a hardware encoder are checked. The allowed frame rate is 60 with
		/// full frame rate enabled and 30 otherwise. If the user picks the reduce-quality button,
		/// which returns Cancel, UpdateDefaultDeviceSettings fills a fresh AppSettings_Device with
		/// this device's defaults. Its encoder profile, frame-rate flag and bitrate factor are then
		/// copied into the dialog's state and controls.
		/// </summary>
		void CheckPerformanceSufficient_SoftwareEncoding()
        {
			if (!Game.VideoCaptureApi.Device_HasHardwareEncoder(Game.Settings.CurrentDeviceIndex))
			{
				//check if it is sufficient
				double allowedFramerate = currentEnableFullFrameRate ? 60.0 : 30.0;
                bool performanceSufficient_SoftwareEncoding = Game.IsPerformanceSufficient_SoftwareEncoding(NewSelectedVideoEncProfile, allowedFramerate);
				if (!performanceSufficient_SoftwareEncoding)
				{
					string messageBoxText = Loc.GetString("ASK_FOR_QUALITYSOFTWARE_NOT_SUFFICIENT_MESSAGEBOX_TEXT3");

					string boxTitle = Loc.GetString("PERFORMANCE_IS_TOO_SLOW");

					DialogResult haveReadingRights = AdvancedMessageBox.Show("", boxTitle, messageBoxText,  Loc.GetString("YES_XWAUW"), Loc.GetString("REDUCE_QUALITY_XWAUW"), MessageBoxIcon.Exclamation, true, "PERFORMANCE_IS_TOO_SLOW", false);
					if (haveReadingRights == DialogResult.Cancel)
					{
						AppSettings_Device defaultAppSettings = new AppSettings_Device();
						Game.Settings.UpdateDefaultDeviceSettings(Game.Settings.CurrentDeviceIndex, ref defaultAppSettings );

						this.NewSelectedVideoEncProfile = defaultAppSettings.videoEncoderProfile;
						this.currentEnableFullFrameRate = defaultAppSettings.enableFullFrameRate;
						this.checkBoxEnableFullFrameRate.Checked = currentEnableFullFrameRate;
						// The factor is scaled to trackbar units and capped at the maximum. For
						// example, factor 1.5 gives 150, which becomes 120 if Maximum is 120.
						this.trackBarBitrate.Value = Math.Min((int)(defaultAppSettings.videoBitrateFactor*100.0), this.trackBarBitrate.Maximum );
					}
				}
			}
		}

        /// <summary>
        /// If the performance timer is already running, the check is postponed by restarting the
        /// timer, so rapid trackbar moves do not each raise a dialog. Otherwise the check runs only
        /// for a source at least 1080 lines high that is encoded with Profile_1080.
        /// </summary>
        void CheckPerformanceSufficient_Quality()
		{
			if( timerPerformanceCheck != null && timerPerformanceCheck.Enabled )
			{
				timerPerformanceCheck.Stop();
				timerPerformanceCheck.Start();
				return;
			}
			if( trackBarBitrate != null )
			{
				if( m_format.HasValue && m_format.HasValue )
				{
					VideoCapture_Format format = m_format.Value;
					if( format.videoHeight >= 1080 && this.NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_1080 )
					{				
						// The trackbar holds the bitrate factor times 100, so a value of 150 is
						// tested as factor 1.5.
						bool performanceSufficient_VideoBitrateFactor = Game.IsPerformanceSufficient_VideoBitrateFactor( trackBarBitrate.Value/100.0 );
						if( !performanceSufficient_VideoBitrateFactor )
						{
							// Remembers the value that triggered the warning. If the user chooses
							// to reduce quality it is reset to -1 below.
							m_lastValueBitrateFactor = trackBarBitrate.Value;

							string messageBoxText = Loc.GetString("ASK_FOR_QUALITYBITRATE_NOT_SUFFICIENT_MESSAGEBOX_TEXT2");
							string boxTitle = Loc.GetString("PERFORMANCE_IS_TOO_SLOW");
						    DialogResult haveReadingRights = AdvancedMessageBox.Show("", boxTitle, messageBoxText, Loc.GetString("YES_XWAUW"), Loc.GetString("REDUCE_QUALITY_XWAUW"), MessageBoxIcon.Exclamation, true, "PERFORMANCE_IS_TOO_SLOW", false);
							if( haveReadingRights == DialogResult.Cancel )
							{
								AppSettings_Device defaultAppSettings = new AppSettings_Device();
								// Unlike the software-encoding check, this uses the parameterless
								// AppSettings_Device defaults rather than the device-specific
								// ones.
								trackBarBitrate.Value = Math.Min((int)(defaultAppSettings.videoBitrateFactor*100.0), this.trackBarBitrate.Maximum );
								m_lastValueBitrateFactor = -1;
							}
							// Restarting the timer after a warning means calls during its interval
							// only restart it again, so the question is not asked repeatedly.
							if( timerPerformanceCheck != null )
							{
								timerPerformanceCheck.Stop(); 
								timerPerformanceCheck.Start();
							}
						
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the warning icon in two cases. The first is audio-input capture or dubbing mode,
		/// where the selected input matches the current input id and virtual audio driver capture
		/// is on. The second is a sound-card input whose id equals the dubbing device id. In any
		/// other case the icon is hidden. The tooltip is set only when the dubbing device has a
		/// name.
		/// </summary>
		private void UpdateAudioInputWarning()
	    {
			bool captureAudioInput = (m_gameCaptureSoundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.AudioInput_Capture);
			bool enableAudioDubbing = (m_gameCaptureSoundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.AudioDubbingMode);
			if (Game.Settings == null)
				return;
			if ((captureAudioInput || enableAudioDubbing) && Game.Settings.CurrentAudioInputId.Equals(m_gameCaptureSoundCaptureLinker.SelectedAudioInput) && Game.Settings.AudioDubbing_CaptureVirtualAudioDriver)
			{
				this.pictureBoxAudioWarning.Show();
				String toolTipDub = Loc.GetString("WARING_ABOUT_USING_DUBBING_SIMILAR_THAN_CAPTURE_INPUT");
				ComboBoxDubbingItem selectedItemDub = new ComboBoxDubbingItem(m_DubbingDeviceList.Find(item => item.Id == Game.Settings.AudioDubbing_SelectedDeviceId));
				if (selectedItemDub != null && !string.IsNullOrEmpty(selectedItemDub.device.DeviceName))
				{
					String nameDub = selectedItemDub.device.DeviceName;
					Game.ToolTips.SetToolTip(this.pictureBoxAudioWarning, String.Format(toolTipDub, nameDub));
				}
			}
			else if (Game.Settings.CurrentAudioInput == VideoCapture_AudioInput.SoundCard && !string.IsNullOrEmpty(Game.Settings.CurrentAudioInputId) && Game.Settings.CurrentAudioInputId.Equals(Game.Settings.AudioDubbing_SelectedDeviceId))
			{
				this.pictureBoxAudioWarning.Show();
				String toolTips = Loc.GetString("WARING_ABOUT_USING_CAPTURESIGNALS_MATCH_DUBBING");
				ComboBoxDubbingItem selectedItem = new ComboBoxDubbingItem(m_DubbingDeviceList.Find(item => item.Id == Game.Settings.AudioDubbing_SelectedDeviceId));
				if (selectedItem != null && !string.IsNullOrEmpty(selectedItem.device.DeviceName))
				{
					String name = selectedItem.device.DeviceName;
					Game.ToolTips.SetToolTip(this.pictureBoxAudioWarning, String.Format(toolTips, name));
				}
			}
			else
			{
				this.pictureBoxAudioWarning.Hide();
			}
	    }

		/// <summary>
		/// The staged string and the import button are reset first, so a previous clipboard result
		/// never survives. The button is enabled for any clipboard text that parses into a profile
		/// with settings. Staging for automatic import also requires a non-empty name, stored
		/// profiles that are not null, a string different from IgnoreThisProfile, and no equal
		/// profile already stored.
		/// </summary>
		private void FoundSomethingInClipboard()
		{
			this.m_psProfileImportFromString = "";
			this.buttonImportFromClipboard.Enabled = false;
			if (Clipboard.ContainsText())
			{
				string clipboardText = Clipboard.GetText();

				PictureSettingsProfile tmpProfile = new PictureSettingsProfile(clipboardText, true);
				if (tmpProfile != null)
				{
					if (tmpProfile.HasSettings())
					{
						this.buttonImportFromClipboard.Enabled = true;

						if (Game.UiManager.MainForm.IgnoreThisProfile != clipboardText)
						{
							if( !string.IsNullOrEmpty(tmpProfile.profilename) )
							    if (Game.Settings.PSProfiles != null)
							    {
								    PictureSettingsProfiles psProfiles = new PictureSettingsProfiles(Game.Settings.PSProfiles);
								    if (!psProfiles.ContainsEqualProfile(tmpProfile))
								    {
									    this.m_psProfileImportFromString = clipboardText;
								    }
							    }
						}
					}
				}
			}
		}

		/// <summary>
		/// The staged string is cleared and recorded in IgnoreThisProfile before importing. That
		/// way a later activation, or the next clipboard scan, does not offer the same profile
		/// again.
		/// </summary>
		void FormActivated(object sender, EventArgs e)
		{
			if( !string.IsNullOrEmpty(this.m_psProfileImportFromString) )
			{
				if( !this.m_psProfileImportFromString.Equals(Game.UiManager.MainForm.IgnoreThisProfile) )
				{
					string profile = this.m_psProfileImportFromString;
					this.m_psProfileImportFromString = "";
					Game.UiManager.MainForm.IgnoreThisProfile = profile;
					ImportPictureSettingsProfileFromLink( profile );
				}
			}
		}

		/// <summary>
		/// A null profile does nothing. Only the keys present in the profile are applied, and
		/// controls for missing keys keep their values. While loadingProfile is true,
		/// PSProfileSettingsChanged returns at once, so updating the controls here does not clear
		/// the profile selection.
		/// </summary>
		public void SetSettingsFromPictureSettingsProfile(PictureSettingsProfile psp)
		{
				if (psp != null)
				{
					this.loadingProfile = true;

					if (psp.settings.ContainsKey(PictureSettingsProfile.brightnessString))
					{
						int brightness = psp.settings[PictureSettingsProfile.brightnessString];
						this.trackBarBrightness.Value = psp.settings[PictureSettingsProfile.brightnessString];
					}

					if (psp.settings.ContainsKey(PictureSettingsProfile.contrastString))
					{
						int contrast = psp.settings[PictureSettingsProfile.contrastString];
						this.trackBarContrast.Value = psp.settings[PictureSettingsProfile.contrastString];
					}

					if (psp.settings.ContainsKey(PictureSettingsProfile.saturationString))
					{
						int saturation = psp.settings[PictureSettingsProfile.saturationString];
						this.trackBarSaturation.Value = psp.settings[PictureSettingsProfile.saturationString];
					}

					if (psp.settings.ContainsKey(PictureSettingsProfile.hueString))
					{
						int gamma = psp.settings[PictureSettingsProfile.hueString];
						this.trackBarHue.Value = psp.settings[PictureSettingsProfile.hueString];
					}

					if (psp.settings.ContainsKey(PictureSettingsProfile.hdmiColorRangeLimitedString))
					{
						// A non-zero value selects the limited colour range. Zero selects the full range.
						if( Convert.ToBoolean(psp.settings[PictureSettingsProfile.hdmiColorRangeLimitedString]) )
						    this.radioButtonColorRangeLimitedRange.Checked = true;
                        else
                            this.radioButtonColorRangeFullRange.Checked = true;
					}

					if (psp.settings.ContainsKey(PictureSettingsProfile.captureQualityString))
					{
						int videoQuality = psp.settings[PictureSettingsProfile.captureQualityString];

						//limit to profile boundary
						videoQuality = Math.Min(videoQuality, this.trackBarBitrate.Maximum);
						// Only the bitrate value is clamped. For example, 250 with a range of 50
						// to 200 becomes 200, and 20 becomes 50.
						videoQuality = Math.Max(videoQuality, this.trackBarBitrate.Minimum);

						this.trackBarBitrate.Value = videoQuality;
					}

					if( !this.currentlyInitializing )
						this.buttonOk.Enabled = true;
					this.loadingProfile = false;
				}

		}

		/// <summary>
		/// Captures the current control values under the trimmed name. The constructor arguments
		/// follow this order: brightness, contrast, saturation, hue, colour-range flag, bitrate.
		/// </summary>
		public PictureSettingsProfile ConvertSettingsToPictureSettingProfile(string profileName)
		{
			int brightness = this.trackBarBrightness.Value;
			int contrast = this.trackBarContrast.Value;
			int saturation = this.trackBarSaturation.Value;
			int gamma = this.trackBarHue.Value;

			// The colour range is stored as 1 for limited and 0 for full, matching the import at the
			// colour-range key.
			int videoQuality = Convert.ToInt32( this.radioButtonColorRangeLimitedRange.Checked );
			int videoBitrateFactor = this.trackBarBitrate.Value;

			PictureSettingsProfile psp = new PictureSettingsProfile(profileName.Trim(), 
				brightness, 
				contrast, 
				saturation, 
				gamma, 
				(int)videoQuality, 
				videoBitrateFactor );


			return psp;
		}



		/// <summary>
		/// The name comes from the add dialog, which receives the existing names. Any profile
		/// already holding that name is deleted first, so storing under it replaces the old one.
		/// This returns false on cancel or when the add fails. On success it persists the list and
		/// refreshes the combo box with the sorted names.
		/// </summary>
		public bool StorePictureSettingProfile()
		{
			string userProfileName = "";
			DialogResult answer = GameCaptureFormAddPSProfile.ShowAdd(this.m_pictureSettingsProfiles.GetPictureSettingsProfileNames(), out userProfileName);
			if (answer == DialogResult.OK)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, " OK klick for PS profile " + userProfileName );
				this.m_pictureSettingsProfiles.DeletePictureSettingsProfile(userProfileName); //in case a profile with this name existed
				PictureSettingsProfile sameNamePSProfile = ConvertSettingsToPictureSettingProfile(userProfileName);
				if (this.m_pictureSettingsProfiles.AddPictureSettingsProfile(sameNamePSProfile))
				{
					Game.Settings.PSProfiles = this.m_pictureSettingsProfiles.ToStrings(false);
					m_comboBoxProfileName.Items.Clear();
					m_comboBoxProfileName.Items.AddRange( this.m_pictureSettingsProfiles.GetPictureSettingsProfileNamesAsSortedList().ToArray() );
					m_comboBoxProfileName.Text = sameNamePSProfile.profilename;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// When the combo box shows a stored profile name, that name is used without asking.
		/// Otherwise the export dialog supplies one. The exported values are always the current
		/// control values, not the stored profile's values. Cancelling returns an empty string.
		/// </summary>
		public string ExportPictureSettings()
		{
			int brightness = this.trackBarBrightness.Value;
			int contrast = this.trackBarContrast.Value;
			int saturation = this.trackBarSaturation.Value;
			int gamma = this.trackBarHue.Value;

			int videoQuality = Convert.ToInt32( this.radioButtonColorRangeLimitedRange.Checked );
			int videoBitrateFactor = this.trackBarBitrate.Value;

			string profileName = "";
			PictureSettingsProfile actualPSProfile;
			DialogResult answer;

			List<string> profiles = new List<string>();

			profiles = this.m_pictureSettingsProfiles.GetPictureSettingsProfileNamesAsSortedList();
			
			answer = DialogResult.Cancel;

			if (profiles.Contains(this.m_comboBoxProfileName.SelectedItem.ToString()))
			{
				profileName = this.m_comboBoxProfileName.SelectedItem.ToString();
				answer = DialogResult.OK;
			}
			else
			{
				answer = GameCaptureFormAddPSProfile.ShowExport(this.m_pictureSettingsProfiles.GetPictureSettingsProfileNames(), ref profileName);
			}
			
			if (answer == DialogResult.OK)
			{
				actualPSProfile = new PictureSettingsProfile(profileName.Trim(), 
					brightness, 
					contrast, 
					saturation, 
					gamma, 
					videoQuality, 
					videoBitrateFactor);
				// The name is escaped before serialising, and ImportPictureSettingsProfile
				// reverses this with DeEscapeName.
				actualPSProfile.EscapeName();
				return actualPSProfile.ToString(true);
			}

			return "";
		}

		/// <summary>
		/// An empty name, or a name that is not stored, returns false and leaves everything as it
		/// was. After a delete the list is persisted and the combo box rebuilt. If no profiles
		/// remain, a localized no-profile entry is added and selected so the box is not blank.
		/// </summary>
		public bool DeletePictureSettings(string profileName)
		{
			if (profileName != "")
			{
				if (this.m_pictureSettingsProfiles.DeletePictureSettingsProfile(profileName))
				{
					Game.Settings.PSProfiles = this.m_pictureSettingsProfiles.ToStrings(false);

					m_comboBoxProfileName.Items.Clear();
					m_comboBoxProfileName.Items.AddRange( this.m_pictureSettingsProfiles.GetPictureSettingsProfileNamesAsSortedList().ToArray() );

					m_comboBoxProfileName.Text = "";

					if (m_comboBoxProfileName.Items.Count == 0)
					{
						String noItem = Loc.GetString("NOREGISTEREDPROFILE_MASTER");
						m_comboBoxProfileName.Items.Add(noItem);
						m_comboBoxProfileName.SelectedItem = noItem;
					}

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false for an empty string or a profile without settings. When the name already
		/// exists the user chooses: Cancel aborts, No keeps both by importing under a unique name,
		/// and Yes deletes the stored profile first. A profile with a non-blank name is stored,
		/// applied, persisted and made current. A blank-named one is only applied to the controls,
		/// without storing.
		/// </summary>
		public bool ImportPictureSettingsProfile(string profile, bool fromExternSource)
		{
			if( profile != "" )
			{

				PictureSettingsProfile currentPSProfile = new PictureSettingsProfile(profile, fromExternSource);
				PictureSettingsProfile userImportPSProfile = currentPSProfile;
				// userImportPSProfile is the same object as currentPSProfile, so this unescapes
				// the name that is read on the next line.
				userImportPSProfile.DeEscapeName(); //always do this

				string userPSProfileName = currentPSProfile.profilename;

				// The unique name is computed in advance but used only if the user picks No below.
				string userPSProfileNameUnique = m_pictureSettingsProfiles.CreateUniqueName( userPSProfileName);

				if (currentPSProfile.HasSettings())
				{
					if (m_pictureSettingsProfiles.GetPictureSettingsProfile(userPSProfileName) != null)
					{
						DialogResult resNo = FileExistsAskUser(userPSProfileName);

						if (resNo == DialogResult.Cancel)
							return false;
						if( resNo == DialogResult.No )
						{
							currentPSProfile.profilename = userPSProfileNameUnique;// just import it keeping both profiles
						}
						else
						   this.m_pictureSettingsProfiles.DeletePictureSettingsProfile(userPSProfileName); //in case a profile with this name existed
					}
					if( !string.IsNullOrEmpty(currentPSProfile.profilename.Trim()) )
					{
						if (m_pictureSettingsProfiles.AddPictureSettingsProfile(currentPSProfile))
						{
							SetSettingsFromPictureSettingsProfile(currentPSProfile);
							Game.Settings.PSProfiles = m_pictureSettingsProfiles.ToStrings(false);

							buttonOk.Enabled = true;

							m_comboBoxProfileName.Items.Clear();
							m_comboBoxProfileName.Items.AddRange( this.m_pictureSettingsProfiles.GetPictureSettingsProfileNamesAsSortedList().ToArray() );
							m_comboBoxProfileName.Text = currentPSProfile.profilename;

							m_currentPictureSettingsProfile = currentPSProfile;
						}

                        return true;
					}
					// A profile with no usable name is applied without being stored. Clearing the
					// selection and rechecking the settings shows the controls as matching no
					// stored profile.
					m_comboBoxProfileName.SelectedIndex = -1;
					SetSettingsFromPictureSettingsProfile(currentPSProfile);
					PSProfileSettingsChanged();
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// BeginInvoke queues the import on the UI thread's message loop and returns at once. As a
		/// result, the button and combo-box check on the next line runs before the import does.
		/// </summary>
		public void ImportPictureSettingsProfileFromLink(string profile)
		{
			tabControlMain.BeginInvoke(new MethodInvoker(() =>
			{
				ImportPictureSettingsProfile(profile, true);
			}));
			CheckSettingsProfileDeleteButtonComboBox();
		}

		/// <summary>
		/// Delete is enabled only for a real selected profile, not the placeholder. The combo box
		/// is disabled only when no profiles are stored.
		/// </summary>
		public void CheckSettingsProfileDeleteButtonComboBox()
		{
			CheckForSelectedItem();

			if (!this.m_pictureSettingsProfiles.IsEmpty())
			{
				if( m_comboBoxProfileName.SelectedIndex >= 0 && m_comboBoxProfileName.SelectedItem.ToString() != m_noLoadableProfile )
				{
 				     buttonDeletePictureSettings.Enabled = true;
 				     m_comboBoxProfileName.Enabled = true;
				}
				else
				{
				     buttonDeletePictureSettings.Enabled = false;
				     m_comboBoxProfileName.Enabled = true;
				}
			}
			else
			{
				buttonDeletePictureSettings.Enabled = false;
				m_comboBoxProfileName.Enabled = false;
			}
		}

		/// <summary>
		/// An empty combo box is left alone. If it has items but no selection, the placeholder is
		/// inserted at the top, once, and selected.
		/// </summary>
		public void CheckForSelectedItem()
		{
			if (m_comboBoxProfileName.Items.Count == 0)
			{
				return;
			}

			else if (m_comboBoxProfileName.SelectedIndex < 0)
			{
				if (!m_comboBoxProfileName.Items.Contains(m_noLoadableProfile))
				{
					m_comboBoxProfileName.Items.Insert(0, m_noLoadableProfile);
				}
				m_comboBoxProfileName.SelectedItem = m_noLoadableProfile;
			}
		}

		/// <summary>
		/// Once a real item is selected, the placeholder is removed. Reselecting by item restores
		/// the selection even though removing index 0 shifts every other index.
		/// </summary>
		public void RemoveNoItemSelected()
		{
			if (!m_comboBoxProfileName.SelectedItem.ToString().Equals(m_noLoadableProfile))
			{
				String selectedItem = (string)m_comboBoxProfileName.SelectedItem;
				m_comboBoxProfileName.Items.Remove(m_noLoadableProfile);
				m_comboBoxProfileName.SelectedItem = selectedItem;
			}
		}

		/// <summary>
		/// Builds a temporary profile from the controls and compares its settings, not its name,
		/// with the current profile. A difference clears the selection, which brings back the
		/// placeholder. A match reselects the profile and removes the placeholder. Nothing happens
		/// while a profile is loading or when no profile is current.
		/// </summary>
		public void PSProfileSettingsChanged()
		{
			if (this.m_currentPictureSettingsProfile != null && !this.loadingProfile)
			{
				PictureSettingsProfile tmpPSProfile = this.ConvertSettingsToPictureSettingProfile("SETTINGS_CHANGED");
				if (!tmpPSProfile.EqualForAllContainedSettings(this.m_currentPictureSettingsProfile))
				{
					m_comboBoxProfileName.SelectedIndex = -1;
				}
				else
				{
					m_comboBoxProfileName.SelectedItem = this.m_currentPictureSettingsProfile.profilename;
					RemoveNoItemSelected();
				}
			}
		}

		/// <summary>
		/// Returns the user's Yes/No/Cancel choice. ImportPictureSettingsProfile treats No as
		/// importing under a new name and keeping both profiles, and Yes as overwriting.
		/// </summary>
		private DialogResult FileExistsAskUser(string profilename)
		{
			string messageBoxText = System.String.Format(Loc.GetString("PSPROFILE_NAME_ALREADY_EXISTS_MESSAGEBOX_TEXT"), profilename);
			string boxTitle = Loc.GetString("PSPROFILE_NAME_ALREADY_EXISTS_MESSAGEBOX_TITLE");
			string addtext = String.Format(Loc.GetString("PSPROFILE_NAME_ALREADY_EXISTS_MESSAGEBOX_TEXT_ADDITION"), profilename);

			string noButtonText = Loc.GetString("AGREE_DONOTOVERWRITE_DOIMPORT_XWAUW"); 
			string yesButtonText = Loc.GetString("YES_XWAUW"); 
			string cancelButtonText = Loc.GetString("CANCEL_XWAUW");
			DialogResult importIt = AdvancedMessageBox.ShowYesNoCancel(boxTitle, addtext, messageBoxText, noButtonText, yesButtonText, cancelButtonText, MessageBoxIcon.Question);

			return importIt;
		}

		/// <summary>
		/// Loads the chosen stored profile, looked up by the combo text, into the controls and
		/// makes it current. It then shows the profile's exported form in the info label, with a
		/// line break inserted after 70 characters. The delete button and placeholder state are
		/// refreshed afterwards.
		/// </summary>
		private void cbUserProfileNames_SelectedIndexChanged(object sender, EventArgs e)
		{
            labelProfileInfo.Text = "";
			CheckForSelectedItem();

			if (!this.m_pictureSettingsProfiles.IsEmpty() && 
				m_comboBoxProfileName.SelectedIndex > -1 && 
				 m_comboBoxProfileName.SelectedItem.ToString() != m_noLoadableProfile &&
				 !String.IsNullOrEmpty(m_comboBoxProfileName.SelectedItem.ToString()))
			{
				PictureSettingsProfile psp = this.m_pictureSettingsProfiles.GetPictureSettingsProfile(m_comboBoxProfileName.Text);
				SetSettingsFromPictureSettingsProfile(psp);

				m_currentPictureSettingsProfile = psp;
                
                // A copy is escaped for display so that the stored profile's own name stays
                // unescaped.
                PictureSettingsProfile pspCopy = new PictureSettingsProfile(psp);
				pspCopy.EscapeName();
				string pspReadableString = pspCopy.ToString(true);
                if (pspReadableString.Length > 70) pspReadableString = pspReadableString.Insert(70, "\r\n");
				labelProfileInfo.Text = pspReadableString;

                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Set settings from PS profile: " + psp.ToString());
			}
			CheckSettingsProfileDeleteButtonComboBox();
		}

		private void buttonDeletePictureSettings_Click(object sender, EventArgs e)
		{
			DialogResult res = AdvancedMessageBox.Show("", Loc.GetString("PSPROFILE_DELETE_QUESTION"), String.Format(Loc.GetString("PSPROFILE_DELETE_QUESTION_ADDTEXT"), this.m_comboBoxProfileName.Text), Loc.GetString("HISTORY_BUTTON_DELETE"), Loc.GetString("CANCEL_XWAUW"), MessageBoxIcon.Question, true, "PSPROFILE_DELETE_QUESTION_ADDTEXT", false);
			if (DialogResult.OK == res)
			{
			       this.DeletePictureSettings(m_comboBoxProfileName.Text);
			       CheckSettingsProfileDeleteButtonComboBox();
			}
			// The current profile is cleared whether or not the user confirmed the delete.
			this.m_currentPictureSettingsProfile = null;
		}

		private void buttonStorePictureSettings_Click(object sender, EventArgs e)
		{
			bool res = StorePictureSettingProfile();
			CheckSettingsProfileDeleteButtonComboBox();
		}

		private void buttonExportPictureSettings_Click(object sender, EventArgs e)
		{
			string profile = this.ExportPictureSettings();

			if (!String.IsNullOrEmpty(profile))
			{
				// Recording the export in IgnoreThisProfile stops the clipboard scan and
				// FormActivated from offering this form's own export back for import.
				Game.UiManager.MainForm.IgnoreThisProfile = profile;
				Clipboard.SetText(profile);
			}
		}

		private void buttonImportFromClipboard_Click(object sender, EventArgs e)
		{
			if (Clipboard.ContainsText())
			{
				this.ImportPictureSettingsProfile(Clipboard.GetText(), true);
				CheckSettingsProfileDeleteButtonComboBox();
			}
		}

		private void comboBoxProfileName_DropDownClosed(object sender, EventArgs e)
		{
			RemoveNoItemSelected();
			CheckSettingsProfileDeleteButtonComboBox();
		}

		private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Logs the name of the newly selected tab when user statistics are available.
			if (Game.UserStatistics != null)
				Game.UserStatistics.LogPageFormDeviceSettings(tabControlMain.SelectedTab.Name );
		}

		/// <summary>
		/// Besides the designer components, the sound capture linker created for this form is
		/// disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && m_gameCaptureSoundCaptureLinker != null)
			{
				m_gameCaptureSoundCaptureLinker.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
