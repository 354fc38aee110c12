using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Signature;
using Obvoto.BaseClasses.UI;
using GameCapture.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Control = System.Windows.Forms.Control;
using System.Windows.Media.Imaging;

namespace GameCapture.Controls.WPF {
	/// <summary>
	/// Interaction logic for PopoverTags.xaml
	/// </summary>
	public partial class PopoverTags : UserControl {

		#region Variables
		private List<Control> m_associatedControls_Title = new List<Control>();
		private List<Control> m_associatedControls_Game = new List<Control>();
		private string m_thumbnailPath = null;
        #endregion


        #region Properties

        /// <summary>
        /// Set the Path to thumbnail Image
        /// </summary>
        public String ThumbnailPath {
			// Holds whatever path was last assigned, even when the file is missing or fails to
			// decode, so a later reassignment can retry the load.
			get { return m_thumbnailPath; }
			set {
				// Load image if the file exists
				if(File.Exists(value)) {
					// The single-pass loop gives the load a block to leave early from; it never
					// repeats.
					do {
						BitmapImage loBitmapImage = null;
						// A missing, locked or corrupt file leaves the previous thumbnail on
						// screen instead of throwing out of the setter.
						try {
							using(FileStream loFileStream = File.OpenRead(value)) {
								loBitmapImage = new BitmapImage();
								loBitmapImage.BeginInit();
								// OnLoad reads all pixels before the stream is disposed, so the
								// file is not held open and the player can overwrite it with a new
								// snapshot.
								loBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
								loBitmapImage.StreamSource = loFileStream;
								loBitmapImage.EndInit();
							}
						}
						catch(Exception) {
							loBitmapImage = null;
						}

						// Set thumbnail
						if(loBitmapImage != null) {
							imageThumbnail.Source = loBitmapImage;
						}
					} while(false);
				}
				// Stored after the load attempt, so reassigning the same path reloads the file
				// from disk.
				m_thumbnailPath = value;
			}
		}

		/// <summary>
		/// Set / Get the game tag
		/// </summary>
		public String TagGame {
			get { return textBoxGame.Text; }
			set { textBoxGame.Text = value; }
		}

		/// <summary>
		/// Set / Get the upload title
		/// </summary>
		public String TagTitle {
			get { return textBoxTitle.Text; }
			set { textBoxTitle.Text = value; }
		}

		/// <summary>
		/// Set / Get the level tag
		/// </summary>
		public String TagLevel {
			get { return textBoxLevel.Text; }
			set { textBoxLevel.Text = value; }
		}

		/// <summary>
		/// Set / Get the configuration tag
		/// </summary>
		public String TagConfiguration {
			get { return textBoxConfiguration.Text; }
			set { textBoxConfiguration.Text = value; }
		}

		/// <summary>
		/// Set / Get the description
		/// </summary>
		public String TagDescription {
			get { return textBoxDescription.Text; }
			set { textBoxDescription.Text = value; }
		}

		/// <summary>
		/// Set / Get the tags
		/// </summary>
		public String TagTags {
			get { return textBoxTags.Text; }
			set { textBoxTags.Text = value; }
		}

        /// <summary>
        /// Set / Get the clip info text
        /// </summary>
        public String ClipInfo
        {
            // Assumes the label content is a string; any other content type makes this cast throw.
            get { return (String)labelClipInfo.Content; }
            set { labelClipInfo.Content = value; }
        }

        /// <summary>
        /// Determines whether snapshot button is visible
        /// </summary>
        public bool ShowSetThumbnailButton {
			get { return buttonUpdateThumbnail.Visibility == Visibility.Visible; }
			set {
				// Collapsed rather than Hidden, so the thumbnail area takes no space when the
				// button is off.
				Visibility loVisibility = value ? Visibility.Visible : Visibility.Collapsed;
				borderThumbnail.Visibility = loVisibility;
				imageThumbnail.Visibility = loVisibility;
				labelClipInfo.Visibility = loVisibility;
				buttonUpdateThumbnail.Visibility = loVisibility;
			}
		}

		/// <summary>
		/// Set box associated to this one.
		/// The other will update simultaneously
		/// </summary>
		public List<Control> AssociatedControls_Game {
			get { return m_associatedControls_Game; }
			set { m_associatedControls_Game = value; }
		}

		public List<Control> AssociatedControls_Title {
			get { return m_associatedControls_Title; }
			set { m_associatedControls_Title = value; }
		}

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PopoverTags() {
			// Set before InitializeComponent so child elements inherit the direction as they are
			// created.
			if(Loc.IsRightToLeftText)
				FlowDirection = FlowDirection.RightToLeft;

			SignatureCheck loSig = new SignatureCheck();
			InitializeComponent();

			if(Game.UserStatistics != null)
				Unloaded += Game.UserStatistics.PopUp_Unload;

			labelTitle.Content = Loc.GetString("LanguageCustomization_PopoverTags_TitleText");
			labelGame.Content = Loc.GetString("LanguageCustomization_PopoverTags_GameText");
			labelLevel.Content = Loc.GetString("LanguageCustomization_PopoverTags_LevelText");
			labelConfiguration.Content = Loc.GetString("LanguageCustomization_PopoverTags_ConfigurationText");
			labelDescription.Content = Loc.GetString("LanguageCustomization_PopoverTags_DescriptionText");
			labelTags.Content = Loc.GetString("LanguageCustomization_PopoverTags_TagsText");
			buttonUpdateThumbnail.Content = Loc.GetString("LanguageCustomization_UpdateThumbnail_Text");
            // Cleared so the getter returns an empty string rather than null until a caller sets
            // clip info.
            labelClipInfo.Content = "";
        }
		#endregion

		#region Event

		/// <summary>
		/// Grid contained in userControl Loaded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_Loaded(object sender, RoutedEventArgs e) {
			// Reassigned on every Loaded, so the popover picks up completion lists gathered since
			// it was last shown.
			textBoxTitle.ItemsSource = Game.Settings.AutoCompletionStrings_Title;
            textBoxGame.ItemsSource = Game.Settings.AutoCompletionStrings_Game;
			textBoxConfiguration.ItemsSource = Game.Settings.AutoCompletionStrings_Configuration;
			textBoxLevel.ItemsSource = Game.Settings.AutoCompletionStrings_Level;

            // Listen to Thumbnail Image storage
            Game.VideoCaptureApi.FilePlayer.OnApi_PlayerStoreImageToFile += ThumbnailStored;
		}

		/// <summary>
		/// Grid contained in userControl Unloaded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControl_Unloaded(object sender, RoutedEventArgs e) {
            // Stop listening to Thumbnail Image storage
            Game.VideoCaptureApi.FilePlayer.OnApi_PlayerStoreImageToFile -= ThumbnailStored;
        }

		/// <summary>
		/// Event Handler of Text_Box_Game Text Changed event
		/// </summary>
        /// <param name="sender"> Information about Text_Box_Game </param>
		/// <param name="e"> Event Data passed by the event </param>
        private void textBoxGame_TextChanged(object sender, RoutedEventArgs e)
		{
            // Pushes each keystroke to the linked boxes; an AdvancedTextBox needs its own text
            // property, other controls take Text.
            foreach (Control loControl in m_associatedControls_Game)
            {
				if(loControl is AdvancedTextBox)
					(loControl as AdvancedTextBox).TextBoxText = textBoxGame.Text;
				else
					loControl.Text = textBoxGame.Text;
			}
		}

		/// <summary>
		/// Event Handler of Text_Box_Title Text Changed event
		/// </summary>
		/// <param name="sender"> Information about Text_Box_Title </param>
		/// <param name="e"> Event Data passed by the event </param>
		private void textBoxTitle_TextChanged(object sender, RoutedEventArgs e) {
			foreach(Control loControl in m_associatedControls_Title) {
				if(loControl is AdvancedTextBox)
					(loControl as AdvancedTextBox).TextBoxText = textBoxTitle.Text;
				else
					loControl.Text = textBoxTitle.Text;
			}
		}

		/// <summary>
		/// Update / set thumnail of current clip
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">EventArgs</param>
		private void buttonSetThumbNail_Click(object sender, RoutedEventArgs e) {
			// Passes ThumbnailPath as the target so the snapshot overwrites the current thumbnail
			// file, which ThumbnailStored then reloads.
			if(Game.UiManager?.MainForm != null)
				Game.UiManager.MainForm.SaveSnapshotToFile(string.Empty, ThumbnailPath, 100, true, true, true, true);
			if(Game.UserStatistics != null)
				Game.UserStatistics.LogRecordingPropertyChanged("Set new Thumbnail");
		}

        /// <summary>
        /// Action on Api PlayerStoreThumbnail response
        /// </summary>
        /// <param name="value"></param>
		private void ThumbnailStored(bool value) {
            // The player raises this event off the UI thread, so the update is marshalled to the
            // dispatcher; the success flag is passed along but not examined.
            Dispatcher.BeginInvoke(new BoolDelegate(OnThumbnailStored), value);
        }

        /// <summary>
        /// Thumbnail has been stored... update UI
        /// </summary>
        /// <param name="value"></param>
        private void OnThumbnailStored(bool value) {
            // Reassigning the unchanged path runs the setter again, forcing the image to be reread
            // from disk.
            String lsTemp = ThumbnailPath; // Make sure it does really update

            ThumbnailPath = lsTemp;
            // Keeps the sidebar thumbnail in step with the one reloaded here.
            Game.UiManager.SidebarEdit.UpdateThumbnail();
        }

		#endregion
	}
}
