/*
 * Builds the upload status grid, localizes its title and clear button, and lets the user remove
 * upload bars that are no longer uploading.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Signature;
using Obvoto.BaseClasses.Localization;

namespace GameCapture.Controls.WPF {
	/// <summary>
	/// Interaction logic for PopoverUploads.xaml
	/// </summary>
	public partial class PopoverUploads : Grid {

		#region Constructor

		public PopoverUploads() {
			if(Loc.IsRightToLeftText)
				FlowDirection = FlowDirection.RightToLeft;

			SignatureCheck loSig = new SignatureCheck();
			InitializeComponent();

			if(Game.UserStatistics != null)
				Unloaded += Game.UserStatistics.PopUp_Unload;

			labelTitle.Content = Loc.GetString("UploadStatus_Title");
			buttonClear.Content = Loc.GetString("Cleanup_Clear");
		}
		#endregion


		#region Event


		/// <summary>
		/// Clear button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonClear_Click(object sender, RoutedEventArgs e) {
			// Remove all upload bars that are not uploading
			for(int i = UploadPanel.Children.Count; i > 0; i--) {
				// The loop walks from the last child down, so removing one child never shifts an
				// index still to be visited; with 3 children it reads indexes 2, 1, 0. Every child
				// is cast to UploadItemBox.
				UploadItemBox loBox = (UploadItemBox)UploadPanel.Children[i - 1];
				if(!loBox.IsUploading) {
					loBox.SetManagerStatusCleared();
					// Handlers are detached before the box leaves the panel.
					loBox.DetachEventHandler();
					UploadPanel.Children.Remove(loBox);
				}
			}
		}

		#endregion
	}
}
