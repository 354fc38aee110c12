/*
 * Keeps the edit sidebar's library and player views in step with the video capture API. The Api_*
 * handlers receive the API's notifications and mostly queue work onto the control's thread with
 * BeginInvoke, where the Update* methods rebuild the group-by combo box, the group tree, the clip
 * list and the share list. Shared state lives in Game.Settings (CurrentClip and the saved menu
 * property, group and clip) and in StateController flags, which StateEdit_StateChanged turns into
 * the video window mode and enabled controls. After a clip export, the saved snapshot is awaited
 * through thumbnailStoredEvent before the group-by property ids are requested again.
 */
namespace GameCapture.GameCaptureUI
{
	using Obvoto.BaseClasses;
	using Obvoto.BaseClasses.Facebook;
	using Obvoto.BaseClasses.Localization;
	using Obvoto.BaseClasses.UI;
	using Obvoto.VideoCapture;
	using GameCapture.Controls;
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
	{
		/// <summary>
		/// Fills the group-by combo box with one item per property id, showing a localized name for
		/// known ids and the raw id otherwise. It selects the item matching
		/// Edit_SelectedMenuPropertyId, else the first item. For example, ids [a, b, c] with b
		/// saved select index 1, an unknown saved id selects 0, and an empty collection selects
		/// nothing.
		/// </summary>
		private void UpdateMenuPropertyIds(StringCollection menuPropertyIds)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(21334));
			// Add throws on a duplicate key, so the eight keys in this table must stay distinct.
			Dictionary<string, string> displayNames = new Dictionary<string, string>();
			displayNames.Add(gi.csi(46768), Loc.GetString(gi.csi(21324)));
			displayNames.Add(gi.csi(46763), Loc.GetString(gi.csi(21392)));
			displayNames.Add(gi.csi(54958), Loc.GetString(gi.csi(21412)));
			displayNames.Add(gi.csi(21493), Loc.GetString(gi.csi(21479)));
			displayNames.Add(gi.csi(55004), Loc.GetString(gi.csi(23600)));
			displayNames.Add(gi.csi(23641), Loc.GetString(gi.csi(23617)));
			displayNames.Add(gi.csi(23659), Loc.GetString(gi.csi(23711)));
			displayNames.Add(gi.csi(23737), Loc.GetString(gi.csi(23723)));
			int selectedIndex = -1;
			this.comboBoxGroupBy.Items.Clear();
			for (int index = 0; index < menuPropertyIds.Count; index++)
			{
				string propertyId = menuPropertyIds[index];
				string displayName = propertyId;
				if (displayNames.ContainsKey(propertyId))
				{
					// The ContainsKey guard matters: a failed TryGetValue would set displayName to
					// null, whereas skipping it keeps the raw id as the fallback text.
					displayNames.TryGetValue(propertyId, out displayName);
				}

				AdvancedComboBoxItem comboItem = new AdvancedComboBoxItem(displayName, propertyId, null);
				this.comboBoxGroupBy.Items.Add(comboItem);
				// If the saved id occurs more than once, the last match wins.
				if (propertyId == Game.Settings.Edit_SelectedMenuPropertyId)
				{
					selectedIndex = index;
				}
			}

			if (-1 == selectedIndex && this.comboBoxGroupBy.Items.Count > 0)
			{
				selectedIndex = 0;
			}

			// Bounds check prevents setting SelectedIndex on an empty combo box, where
			// selectedIndex is still -1.
			if (0 <= selectedIndex && selectedIndex < this.comboBoxGroupBy.Items.Count)
			{
				this.comboBoxGroupBy.SelectedIndex = selectedIndex;
			}

			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(21334));
		}

		/// <summary>
		/// Rebuilds the group tree as one root node with a child per group, then selects the node
		/// for the wanted group or the root. The child's Tag keeps the raw group name while its
		/// text may be a display replacement.
		/// </summary>
		private void UpdateLibraryGroups(StringCollection groups)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(23797));
			// BeginUpdate is paired with EndUpdate at the end so the tree repaints once after all
			// nodes are added.
			this.treeViewGroups.BeginUpdate();
			this.treeViewGroups.Nodes.Clear();
			string selectedGroup = "";
			// With a current clip, the wanted group comes from that clip's value for the selected
			// group-by property; without one, the saved group is used as is.
			if (Game.Settings.CurrentClip.HasValue)
			{
				string category = this.SelectedMenuPropertyId;
				if ("" != category)
				{
					VideoCapture_PropertyItem propertyItem = Game.Settings.CurrentClip.Value.propertyItem;
					string value = Game.VideoCaptureApi.Library_GetPropertyItemValue(ref propertyItem, category);
					// For these two properties the value may be a comma-separated list. The saved
					// group is kept if it appears in the value or equals the root label; otherwise
					// the first entry is used. Example: value "x,y" with saved "z" gives "x".
					if (category == gi.csi(55004) || category == gi.csi(23641))
					{
						// Contains is a substring test, so a saved "ab" also matches a value of
						// "abc,d".
						if (value.Contains(Game.Settings.Edit_SelectedLibraryGroup) || Game.Settings.Edit_SelectedLibraryGroup == Loc.GetString(gi.csi(23777)))
						{
							selectedGroup = Game.Settings.Edit_SelectedLibraryGroup;
						}
						else
						{
							string[] parts = value.Split(new char[] { ',' });
							if (parts.Length != 0)
							{
								selectedGroup = parts[0];
							}
						}
					}
					else
					{
						selectedGroup = value;
					}
				}
			}
			else
			{
				selectedGroup = Game.Settings.Edit_SelectedLibraryGroup;
			}

			Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(23814));
			TreeNode rootNode = new TreeNode(Loc.GetString(gi.csi(23777)));
			this.treeViewGroups.Nodes.Add(rootNode);
			TreeNode selectedNode = null;
			if (groups != null)
			{
				// Maps raw group names to the text shown for them; groups without an entry show
				// their raw name.
				Dictionary<string, string> replacements = Game.Settings.GetCreationDateReplacementString();
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, string.Concat(gi.csi(23857), groups.Count, gi.csi(23868)));
				foreach (string group in groups)
				{
					string displayName = group;
					if (replacements.ContainsKey(group))
					{
						replacements.TryGetValue(group, out displayName);
					}

					TreeNode node = new TreeNode(displayName);
					node.Tag = group;
					rootNode.Nodes.Add(node);
					// Matching is on the display text, not the raw Tag, so selectedGroup must be
					// in display form; with repeated display texts the last node wins.
					if (displayName == selectedGroup)
					{
						selectedNode = node;
					}
				}
			}

			rootNode.Expand();
			if (rootNode.Nodes.Count > 0 && selectedNode != null)
			{
				this.treeViewGroups.SelectedNode = selectedNode;
			}
			else
			{
				this.treeViewGroups.SelectedNode = rootNode;
			}

			this.treeViewGroups.EndUpdate();
			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23797));
		}

		/// <summary>
		/// Rebuilds the clip list only when the incoming items differ from the boxes already shown.
		/// Same count and equal propertyItem at every index means no change; boxes without an Item
		/// are not compared.
		/// </summary>
		private void UpdateLibraryItemList(List<VideoCapture_PropertyItemManaged> itemList)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(23845));
			bool changed = false;
			if (itemList != null)
			{
				if (this.scrollableClips.Items.Count == itemList.Count)
				{
					int index = 0;
					while (index < this.scrollableClips.Items.Count)
					{
						PropertyItemBox box = (PropertyItemBox)this.scrollableClips.Items[index];
						VideoCapture_PropertyItemManaged? boxItem = box.Item;
						if (boxItem.HasValue && !itemList[index].propertyItem.Equals(boxItem.Value.propertyItem))
						{
							changed = true;
							break;
						}

						index++;
					}
				}
				else
				{
					changed = true;
				}
			}

			if (!changed)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(23891));
				Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23845));
				return;
			}

			// Layout and redraw are suspended while the old boxes are disposed and the new ones
			// added, and resumed below.
			this.scrollableClips.SuspendLayout();
			this.scrollableClips.SetRedraw(false);
			foreach (ISelectableUserControl control in this.scrollableClips.Items)
			{
				PropertyItemBox box = control as PropertyItemBox;
				if (box != null)
				{
					box.Dispose();
				}
			}

			this.scrollableClips.Items.Clear();
			int maxVisibleClips = Game.Settings.Edit_MaxVisibleClips;
			// Caps the list at Edit_MaxVisibleClips, keeping the newest clips by creation date but
			// in their incoming order. Example: five items with a cap of three keep the three
			// latest, still ordered as received. itemList is cleared and refilled in place, so the
			// caller's list is shortened too.
			if (itemList.Count > maxVisibleClips)
			{
				List<VideoCapture_PropertyItemManaged> newestItems = new List<VideoCapture_PropertyItemManaged>();
				newestItems.AddRange(itemList);
				// The negated comparison sorts newest first, so the range removed next is the
				// oldest items.
				newestItems.Sort((VideoCapture_PropertyItemManaged item1, VideoCapture_PropertyItemManaged item2) => -item1.propertyItem.utcDateCreation.CompareTo(item2.propertyItem.utcDateCreation));
				newestItems.RemoveRange(maxVisibleClips, newestItems.Count - maxVisibleClips);
				List<VideoCapture_PropertyItemManaged> allItems = new List<VideoCapture_PropertyItemManaged>();
				allItems.AddRange(itemList);
				itemList.Clear();
				for (int index = 0; index < allItems.Count; index++)
				{
					if (newestItems.Contains(allItems[index]))
					{
						itemList.Add(allItems[index]);
					}
				}
			}

			int selectedIndex = -1;
			if (itemList != null)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, string.Concat(gi.csi(23857), itemList.Count, gi.csi(23868)));
				for (int index = 0; index < itemList.Count; index++)
				{
					VideoCapture_PropertyItemManaged item = itemList[index];
					PropertyItemBox box = new PropertyItemBox(item);
					// Colour is chosen from the count before adding, so rows alternate primary,
					// secondary, primary.
					box.UnselectedBackColor = this.scrollableClips.Items.Count % 2 == 0 ? this.scrollableClips.PrimaryBackColor : this.scrollableClips.SecondaryBackColor;
					box.shareProviderClicked = new ShareProviderClicked(this.OnShareProviderClicked);
					this.scrollableClips.Items.Add(box);
					// The saved clip is found by baseFilename, which lets a clip remembered before
					// a reload be reselected.
					if (item.propertyItem.baseFilename == Game.Settings.Edit_SelectedLibraryClip)
					{
						selectedIndex = index;
					}

					// CurrentClip is a value copy, so it is replaced with the freshly loaded item
					// having the same handle to keep its fields current.
					if (Game.Settings.CurrentClip.HasValue && item.propertyItem.handle == Game.Settings.CurrentClip.Value.propertyItem.handle)
					{
						Game.Settings.CurrentClip = new VideoCapture_PropertyItemManaged?(item);
					}
				}
			}

			this.scrollableClips.ResumeLayout();
			this.scrollableClips.SetRedraw(true);
			// A clip is selected only when the list has clips and auto-open is on or the Edit page
			// is showing; otherwise the player file is closed.
			if (this.scrollableClips.Items.Count > 0 && (Game.Settings.Edit_ExportOpenFileAutomatically || Game.Settings.Application_CurrentPage == GameCapturePage.Edit))
			{
				if (selectedIndex >= 0 && selectedIndex < this.scrollableClips.Items.Count)
				{
					this.scrollableClips.SelectedIndex = selectedIndex;
				}
				else if (this.selectFirstClipOnReload || !(Game.Settings.Edit_SelectedLibraryClip.Length > 0))
				{
					this.scrollableClips.SelectedIndex = 0;
				}
			}
			else
			{
				Game.VideoCaptureApi.Player_CloseFile();
				MainForm.Editor.ForcePlayerClose();
			}

			// The first-clip request holds for a single reload.
			this.selectFirstClipOnReload = false;
			// LibraryHasClips uses the library's total count, so it stays true even when filtering
			// or the cap shows fewer clips.
			base.StateController.SetState(StateEdit.LibraryHasClips, Game.VideoCaptureApi.Library_GetTotalItemCount() > 0, false);
			base.StateController.SetState(StateEdit.ClipSelected, this.SelectedPropertyItem.HasValue, false);
			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23845));
		}

		/// <summary>
		/// Resizes each created box to the panel; boxes whose handles are not yet created are
		/// skipped.
		/// </summary>
		private void ScrollPanelClips_SizeChanged(object sender, EventArgs e)
		{
			if (this.scrollableClips == null)
			{
				return;
			}

			foreach (PropertyItemBox box in this.scrollableClips.Items)
			{
				if (box != null && box.Created)
				{
					box.UpdateSize();
				}
			}
		}

		/// <summary>
		/// Pushes a reloaded item into the first box with the same handle and repaints it, then
		/// refreshes CurrentClip if it refers to the same handle.
		/// </summary>
		private void UpdatePropertyItemUI(VideoCapture_PropertyItemManaged propertyItemManaged)
		{
			foreach (PropertyItemBox box in this.scrollableClips.Items)
			{
				VideoCapture_PropertyItemManaged? boxItem = box.Item;
				if (!boxItem.HasValue)
				{
					continue;
				}

				if (propertyItemManaged.propertyItem.handle != boxItem.Value.propertyItem.handle)
				{
					continue;
				}

				box.Item = new VideoCapture_PropertyItemManaged?(propertyItemManaged);
				box.Update();
				break;
			}

			if (!Game.Settings.CurrentClip.HasValue)
			{
				return;
			}

			VideoCapture_PropertyItemManaged? currentClip = new VideoCapture_PropertyItemManaged?(Game.Settings.CurrentClip.Value);
			if (propertyItemManaged.propertyItem.handle != currentClip.Value.propertyItem.handle)
			{
				return;
			}

			Game.Settings.CurrentClip = new VideoCapture_PropertyItemManaged?(propertyItemManaged);
		}

		/// <summary>
		/// Stamps the modification time as the current UTC epoch value multiplied by 1000, then
		/// writes the item and each of its share items to the library. The item is a value
		/// parameter, so the stamp reaches only the copy sent to the library, not the caller's.
		/// </summary>
		public void UpdatePropertyItemLibrary(VideoCapture_PropertyItemManaged propertyItemManaged)
		{
			DateTime now = DateTime.Now;
			long modification = Common.DateTimeToUnixEpoch(now.ToUniversalTime());
			modification = modification * 1000L;
			propertyItemManaged.propertyItem.utcDateModification = modification;
			Game.VideoCaptureApi.Library_SetPropertyItem(ref propertyItemManaged);
			if (propertyItemManaged.shareItemList == null)
			{
				return;
			}

			foreach (VideoCapture_ShareItem shareItem in propertyItemManaged.shareItemList)
			{
				VideoCapture_ShareItem item = shareItem;
				Game.VideoCaptureApi.Library_UpdateShareItemForPropertyItem(propertyItemManaged.propertyItem.handle, ref item);
			}
		}

		/// <summary>
		/// Writes the new duration into a copy of the current clip and stores that copy back in
		/// settings, in the clip's box and in the library. The ulong duration is cast to long.
		/// </summary>
		public void UpdateDuration(ulong durationMs)
		{
			VideoCapture_PropertyItemManaged? currentClip = Game.Settings.CurrentClip;
			if (!currentClip.HasValue)
			{
				return;
			}

			currentClip = Game.Settings.CurrentClip;
			if (!currentClip.HasValue)
			{
				return;
			}

			VideoCapture_PropertyItemManaged clip = currentClip.Value;
			clip.propertyItem.currentDurationMs = (long)durationMs;
			Game.Settings.CurrentClip = new VideoCapture_PropertyItemManaged?(clip);
			PropertyItemBox box = this.GetPropertyItemBox(clip.propertyItem.handle);
			box.Item = new VideoCapture_PropertyItemManaged?(clip);
			box.UpdateDuration();
			this.UpdatePropertyItemLibrary(clip);
		}

		/// <summary>
		/// Refreshes the thumbnail of the box showing the current clip.
		/// </summary>
		public void UpdateThumbnail()
		{
			VideoCapture_PropertyItemManaged? currentClip = Game.Settings.CurrentClip;
			if (!currentClip.HasValue)
			{
				return;
			}

			currentClip = Game.Settings.CurrentClip;
			if (!currentClip.HasValue)
			{
				return;
			}

			VideoCapture_PropertyItemManaged clip = currentClip.Value;
			PropertyItemBox box = this.GetPropertyItemBox(clip.propertyItem.handle);
			box.UpdateThumbnail();
		}

		/// <summary>
		/// Sets ClipOpened from the open result, then refreshes the thumbnail and forces both video
		/// windows to redraw.
		/// </summary>
		private void OnPlayer_Open(VideoCapture_PlayerOpenResponseManaged response)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(23886));
			if (response.data.success)
			{
				base.StateController.SetState(StateEdit.ClipOpened, true, false);
			}
			else
			{
				base.StateController.SetState(StateEdit.ClipOpened, false, false);
			}

			if (MainForm != null && VideoWindow != null)
			{
				MainForm.UpdateThumbnailClip(VideoWindow.VisiblePanel);
			}

			if (Game.UiManager.VideoWindowCapture != null)
			{
				Game.UiManager.VideoWindowCapture.ForceRedraw(true, true, 500);
			}

			if (VideoWindow != null)
			{
				VideoWindow.ForceRedraw(true, true, 500);
			}

			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23886));
		}

		private void OnPlayer_Close(bool success)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(23932));
			base.StateController.SetState(StateEdit.ClipOpened, false, false);
			if (MainForm != null && VideoWindow != null)
			{
				MainForm.UpdateThumbnailClip(VideoWindow.VisiblePanel);
			}

			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23932));
		}

		/// <summary>
		/// Any nonzero speed counts as playing; zero clears ClipPlaying.
		/// </summary>
		private void OnPlayerSpeedChanged(int speed)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(23917));
			Game.VideoCaptureApi.TraceLine(TraceLevel.Info, string.Concat(gi.csi(23960), speed));
			base.StateController.SetState(StateEdit.ClipPlaying, speed != 0, false);
			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23917));
		}

		/// <summary>
		/// Saves a snapshot image into the exported clip's folder, waits for it to be stored, then
		/// remembers the clip by name, clears CurrentClip and requests the group-by ids so the
		/// library views reload. This runs through BeginInvoke, so the wait holds the control's
		/// thread for up to TIMEOUT_STORE_THUMBNAIL.
		/// </summary>
		private void OnPlayerClipExport(VideoCapture_PropertyItemManaged item)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(23975));
			string snapshotPath = Game.Settings.Clip_GetFilePath(new VideoCapture_PropertyItemManaged?(item));
			snapshotPath = Path.Combine(snapshotPath, GameCaptureGlobals.CAPTURE_SNAPSHOT_FILENAME);
			snapshotPath = Path.ChangeExtension(snapshotPath, GameCaptureGlobals.EXTENSION_PNG);
			// Reset comes before the save so a signal from an earlier store cannot end this wait
			// early.
			this.thumbnailStoredEvent.Reset();
			Game.UiManager.MainForm.SaveSnapshotToFile("", snapshotPath, 100, true, true, true, true);
			// Set by FilePlayer_OnApi_PlayerStoreImageToFile; after the timeout, execution
			// continues whether or not the image was stored.
			this.thumbnailStoredEvent.WaitOne(GameCaptureGlobals.TIMEOUT_STORE_THUMBNAIL);
			Game.Settings.Edit_SelectedLibraryClip = item.propertyItem.baseFilename;
			Game.Settings.CurrentClip = default(VideoCapture_PropertyItemManaged?);
			Game.VideoCaptureApi.Library_GetGroupByMenuPropertyIDs();
			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(23975));
		}

		/// <summary>
		/// Rebuilds the share list in a fixed provider order, adding each enabled provider box. One
		/// provider is added only when its upload is enabled by setting or constant and also
		/// allowed by the API override.
		/// </summary>
		public void UpdateShareView()
		{
			Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(24016));
			foreach (ShareItemBox box in this.shareItems)
			{
				// The same box instances are re-added below, so their click handlers are detached
				// first to avoid subscribing twice.
				box.ItemClick -= new ShareItemBox.ShareItemClickDelegate(this.shareItemBox_ItemClick);
			}

			this.shareItems.RemoveAll((ShareItemBox item) => true);
			this.AddShareAction(ref this.itemYoutube);
			if ((Game.Settings.FacebookVideoUploadEnabled || FacebookManager.FACEBOOK_VIDEO_UPLOAD_ENABLE_PUBLISH_ACTIONS) && Game.Settings.FacebookVideoUploadEnabledOverrideForApi)
			{
				this.AddShareAction(ref this.itemFacebook);
			}

			this.AddShareAction(ref this.itemTwitter);
			this.AddShareAction(ref this.itemMail);
			this.AddShareAction(ref this.itemAppleTV);
			this.AddShareAction(ref this.itemIPad);
			this.AddShareAction(ref this.itemIPhone);
			this.AddShareAction(ref this.itemMMaker);
			this.AddShareAction(ref this.itemFileExport);
			this.scrollableSharings.SuspendLayout();
			this.scrollableSharings.SetRedraw(false);
			this.scrollableSharings.Items.Clear();
			foreach (ShareItemBox box in this.shareItems)
			{
				box.ItemClick += new ShareItemBox.ShareItemClickDelegate(this.shareItemBox_ItemClick);
				this.scrollableSharings.Items.Add(box);
			}

			this.scrollableSharings.ResumeLayout();
			this.scrollableSharings.SetRedraw(true);
			Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(24016));
		}

		/// <summary>
		/// Adds the box only when the list and box exist and its provider is enabled in settings;
		/// the ref argument is never reassigned.
		/// </summary>
		private void AddShareAction(ref ShareItemBox shareItemBox)
		{
			if (this.shareItems == null)
			{
				return;
			}

			if (shareItemBox == null)
			{
				return;
			}

			if (!Game.Settings.GetEnableShareAction(shareItemBox.ShareProvider))
			{
				return;
			}

			this.shareItems.Add(shareItemBox);
		}

		/// <summary>
		/// Derives control states from the edit flags. The video window mode takes the first match
		/// in the order opened, selected, library has clips, empty. The delete button and share
		/// boxes follow ClipSelected, and the search box follows LibraryContentLoaded.
		/// </summary>
		private void StateEdit_StateChanged(long flag)
		{
			bool sharesEnabled = true;
			bool exportEnabled = true;
			bool titleEnabled = true;
			if (!base.StateController.HasState(StateEdit.LibraryContentLoaded))
			{
				titleEnabled = false;
			}

			if (!base.StateController.HasState(StateEdit.ClipSelected))
			{
				sharesEnabled = false;
				exportEnabled = false;
			}

			if (VideoWindow != null)
			{
				if (base.StateController.HasState(StateEdit.ClipOpened))
				{
					VideoWindow.Mode = VideoWindowMode.VideoPreview;
				}
				else if (base.StateController.HasState(StateEdit.ClipSelected))
				{
					VideoWindow.Mode = VideoWindowMode.Waiting;
				}
				else if (base.StateController.HasState(StateEdit.LibraryHasClips))
				{
					VideoWindow.Mode = VideoWindowMode.NoClipSelected;
				}
				else
				{
					VideoWindow.Mode = VideoWindowMode.EmptyLibrary;
				}
			}

			this.buttonDeleteClip.Enabled = exportEnabled;
			this.clipSearchTextBox.Enabled = titleEnabled;
			foreach (ShareItemBox box in this.scrollableSharings.Items)
			{
				box.Enabled = sharesEnabled;
			}
		}

		/// <summary>
		/// Open results arriving while the sidebar is hidden are dropped.
		/// </summary>
		private void Api_PlayerOpened(VideoCapture_PlayerOpenResponseManaged response)
		{
			if (!this.Visible)
			{
				return;
			}

			base.BeginInvoke(new OpenDelegate(this.OnPlayer_Open), response);
		}

		private void Api_PlayerClosed(bool success)
		{
			// The event is set right away on the calling thread so a waiter is released without
			// waiting for the queued UI work.
			this.playerClosedEvent.Set();
			base.BeginInvoke(new BoolDelegate(this.OnPlayer_Close), success);
			// Queued after OnPlayer_Close, this clears ClipSelected only when the clip list has no
			// selected item.
			base.BeginInvoke(new MethodInvoker(() =>
			{
				ISelectableUserControl selectedItem = this.scrollableClips.SelectedItem;
				if (selectedItem == null)
				{
					base.StateController.SetState(StateEdit.ClipSelected, false, false);
				}
			}));
		}

		private void Api_PlayerSpeedChanged(int speed)
		{
			base.BeginInvoke(new IntDelegate(this.OnPlayerSpeedChanged), speed);
		}

		private void FilePlayer_OnApi_PlayerStoreImageToFile(bool value)
		{
			this.thumbnailStoredEvent.Set();
		}

		private void Api_PlayerGetSnapshot(Bitmap bitmap)
		{
			SaveSnapshot(bitmap);
		}

		private void Api_PlayerClipExported(VideoCapture_PropertyItemManaged item)
		{
			base.BeginInvoke(new VideoCaptureApiEx.PropertyItem_Delegate(this.OnPlayerClipExport), item);
		}

		/// <summary>
		/// A failed directory change leaves the player and library views as they are.
		/// </summary>
		private void Api_LibrarySetDirectoryPath(bool value)
		{
			if (!value)
			{
				return;
			}

			Game.VideoCaptureApi.Player_CloseFile();
			Game.VideoCaptureApi.Library_GetGroupByMenuPropertyIDs();
		}

		private void Api_LibraryGetGroupByMenuPropertyIds(StringCollection strings)
		{
			base.BeginInvoke(new StringCollectionDelegate(this.UpdateMenuPropertyIds), strings);
		}

		private void Api_LibraryGetGroups(StringCollection strings)
		{
			base.BeginInvoke(new StringCollectionDelegate(this.UpdateLibraryGroups), strings);
		}

		private void Api_LibraryGetItem(VideoCapture_PropertyItemManaged item)
		{
			base.BeginInvoke(new VideoCaptureApiEx.PropertyItem_Delegate(this.UpdatePropertyItemUI), item);
		}
	}
}
