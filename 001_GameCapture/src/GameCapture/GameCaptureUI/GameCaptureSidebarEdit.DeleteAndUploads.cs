/*
 * Handles library and upload actions in the edit sidebar. Filtered library results are passed back
 * to the UI thread, and one or several recordings can be deleted after the user confirms. Before a
 * delete removes anything, it cancels uploads of those clips that are still in progress and closes
 * the player if it has the clip open. It then picks which clip to select next and removes the
 * items through the library API. Uploads are shown in a popover built from uploadManagers, and
 * stopped managers are dropped when the popover closes. Group, tree and clip selection handlers
 * update Game.Settings, the edit state flags and the player.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Upload;
using Obvoto.VideoCapture;
using GameCapture.Controls;
using GameCapture.Controls.WPF;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
    {
        #region CONTROL EVENTS HANDLERS

        /// <summary>
        /// The API callback can arrive off the UI thread, so BeginInvoke queues
        /// UpdateLibraryItemList on the control's thread and returns without waiting. If
        /// BeginInvoke itself fails, for example when the control has no window handle yet, the
        /// error is traced instead of thrown.
        /// </summary>
        private void Api_LibraryGetFilteredItems(List<VideoCapture_PropertyItemManaged> itemList)
        {
            try
            {
                this.BeginInvoke(new UpdateLibraryItemListDelegate(UpdateLibraryItemList), new object[] { itemList });
            }
            catch (System.SystemException ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// Only sets the canceled flag; nothing here stops any running work.
        /// </summary>
        private void Api_MultiplexerStoppedAbortAll()
        {
            canceled = true;
        }

        /// <summary>
        /// Looks up the current selection by baseFilename and returns the item after it, or the one
        /// before it if the selection is last. With 5 items and index 2 selected it returns index
        /// 3; with index 4 it returns 3; with a single item nextIndex becomes -1 and it returns
        /// null. It reads the list as it is now, so it must run before the item is removed.
        /// </summary>
        private string GetNextLibraryItemSelectionAfterDelete()
        {
            int deleteIndex = -1;
            for (int i = 0; i < scrollableClips.Items.Count; i++)
            {
                PropertyItemBox item = (PropertyItemBox)scrollableClips.Items[i];
                if (item == null || item.Item == null)
                    continue;
                if (Game.Settings.Edit_SelectedLibraryClip == item.Item.Value.propertyItem.baseFilename)
                {
                    deleteIndex = i;
                    break;
                }
            }
            if (deleteIndex >= 0)
            {
                int nextIndex = deleteIndex < scrollableClips.Items.Count - 1 ? deleteIndex + 1 : deleteIndex - 1;
                if (nextIndex >= 0)
                {
                    PropertyItemBox item = (PropertyItemBox)scrollableClips.Items[nextIndex];
                    if (item == null || item.Item == null)
                        return null;
                    return item.Item.Value.propertyItem.baseFilename;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the current selection unchanged if it is not among the items being deleted.
        /// Otherwise it returns the first surviving neighbour of the deleted block, or null if none
        /// is left.
        /// </summary>
        private string GetNextLibraryItemSelectionAfterDeleteMultiple(List<VideoCapture_PropertyItemManaged?> listToDelete)
        {
            List<int> listToDeleteItemIndex = new List<int>();
            bool deletingCurrentSelection = false;
            foreach (VideoCapture_PropertyItemManaged? itemToDelete in listToDelete.Where(item => item.HasValue))
            {
                for (int i = 0; i < scrollableClips.Items.Count; i++)
                {
                    PropertyItemBox item = (PropertyItemBox)scrollableClips.Items[i];
                    if (item == null || item.Item == null)
                        continue;
                    // This compares the item to delete, not the list entry, so the flag is only
                    // set when the list holds at least one non-null item.
                    if (Game.Settings.Edit_SelectedLibraryClip == itemToDelete.Value.propertyItem.baseFilename)
                        deletingCurrentSelection = true;

                    if (itemToDelete.Value.propertyItem.baseFilename == item.Item.Value.propertyItem.baseFilename)
                    {
                        listToDeleteItemIndex.Add(i);
                        break;
                    }
                }
            }
            if (!deletingCurrentSelection)
                return Game.Settings.Edit_SelectedLibraryClip;
            if (listToDeleteItemIndex.Count < 1)
                return null;
            // Indices are sorted so that a gap in the sequence marks the first surviving item.
            // With deleted indices {1,2,5}, the gap after 2 gives startIndex 3.
            listToDeleteItemIndex.Sort();
            int startIndex = -1;
            for (int i = 0; i < listToDeleteItemIndex.Count - 1; i++)
            {
                if (listToDeleteItemIndex[i] + 1 != listToDeleteItemIndex[i + 1])
                {
                    startIndex = listToDeleteItemIndex[i] + 1;
                    break;
                }
            }
            // There is no gap, so the deleted indices form one block and the item right after it
            // is used. With {1,2,3} out of 6 items this gives 4.
            if (startIndex < 0)
            {
                int lastItemIndex = listToDeleteItemIndex.Count - 1;
                if (listToDeleteItemIndex[lastItemIndex] + 1 < scrollableClips.Items.Count)
                    startIndex = listToDeleteItemIndex[lastItemIndex] + 1;
            }
            // The block reaches the end of the list, so the item just before it is used. With
            // {3,4} out of 5 items this gives 2; with {0,1} out of 2 items nothing remains and
            // null is returned.
            if (startIndex < 0)
            {
                int firstItemIndex = 0;
                if (listToDeleteItemIndex[firstItemIndex] - 1 > -1)
                    startIndex = listToDeleteItemIndex[firstItemIndex] - 1;
            }
            if (startIndex < 0)
                return null;

            PropertyItemBox foundItem = (PropertyItemBox)scrollableClips.Items[startIndex];
            if (foundItem == null || foundItem.Item == null)
                return null;
            return foundItem.Item.Value.propertyItem.baseFilename;
        }

        /// <summary>
        /// Only the left button acts.
        /// </summary>
        private void buttonDeleteClip_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The double negation is true when Ctrl is held.
            if (!((ModifierKeys & Keys.Control) != Keys.Control)) // ctrl + click - delete all recordings
            {
                Game.VideoCaptureApi.TraceIn(this.Name, GameCaptureGlobals.TRACE_DELETE_ACTION);
                DeleteAllRecordings();
                return;
            }
            else if (scrollableClips.AllowMultiSelect && (SelectedPropertyItems == null || SelectedPropertyItems.Count >= 2))
                DeleteClips();
            else
                DeleteClip();
        }

        private void DeleteClip()
        {
            if (SelectedPropertyItem == null) return;
            string message = string.Format(Loc.GetString(LocDefs.GlobalDefs.StringKey_DeleteRecordingMessage), SelectedPropertyItem.Value.propertyItem.itemTitle);
            string title = Loc.GetString(LocDefs.GlobalDefs.StringKey_DeleteRecordingTitle);
            // Fullscreen is turned off while the modal confirmation is shown and turned back on
            // afterwards.
            MainForm.AllowFullscreen = false;
            var result = AdvancedMessageBox.Show("", message, title, Loc.GetString(LocDefs.GlobalDefs.StringKey_YesNo), Loc.GetString(LocDefs.GlobalDefs.StringKey_No), MessageBoxIcon.Question, true, LocDefs.GlobalDefs.StringKey_DeleteRecordingTitle);
            MainForm.AllowFullscreen = true;
            if (result != DialogResult.OK)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, GameCaptureGlobals.TRACE_CANCEL_DELETE_ACTION);
                Game.VideoCaptureApi.TraceOut(this.Name, GameCaptureGlobals.TRACE_DELETE_ACTION);
                return;
            }

            // Only uploads of this clip that are still Connecting or Loading are cancelled;
            // managers in any other status are left alone.
            foreach (UploadManager uploadManager in uploadManagers)
            {
                if (uploadManager.ClipId == SelectedPropertyItem.Value.propertyItem.handle)
                {
                    if (UploadStatus.Connecting == uploadManager.UploadStatus || UploadStatus.Loading == uploadManager.UploadStatus)
                    {
                        uploadManager.CancelUpload("");
                    }
                }
            }

            if (Game.Settings.CurrentClip != null)
            {
                if (Game.Settings.CurrentClip.Value.propertyItem.handle == SelectedPropertyItem.Value.propertyItem.handle)
                {
                    // The event is reset before closing so that an earlier signal cannot end the
                    // wait early. The wait is capped at TIMEOUT_CLOSE_PLAYER, and the code
                    // continues whether or not the signal arrived.
                    if (Game.EditStateManager.HasState(StateEdit.ClipOpened))
                    {
                        playerClosedEvent.Reset();
                        Game.VideoCaptureApi.Player_CloseFile();
                        playerClosedEvent.WaitOne(GameCaptureGlobals.TIMEOUT_CLOSE_PLAYER);
                    }
                    Game.Settings.CurrentClip = null;
                }
            }

            // This has to run before the selection setting is cleared and before the item is
            // removed, because it searches the current list for the selected clip.
            string nextLibraryItemSelection = GetNextLibraryItemSelectionAfterDelete();

            if (SelectedPropertyItem.Value.propertyItem.baseFilename == Game.Settings.Edit_SelectedLibraryClip)
                Game.Settings.Edit_SelectedLibraryClip = "";

            Game.VideoCaptureApi.Library_RemovePropertyItem(SelectedPropertyItem.Value.propertyItem.handle);

            // If there is no neighbour to select, the first clip is selected when the list
            // reloads.
            if (nextLibraryItemSelection != null)
                Game.Settings.Edit_SelectedLibraryClip = nextLibraryItemSelection;
            else
                selectFirstClipOnReload = true;

            // With an empty filter the method returns here, which also skips the group reload,
            // TraceOut and the statistics update.
            string filter = SelectedMenuPropertyId;
            if ("" == filter)
                return;

            ResetSearchText();
            // Reloading the groups for the active menu property refreshes the list so the removed
            // item disappears.
            Game.VideoCaptureApi.Library_GetGroups(filter);
            Game.VideoCaptureApi.TraceOut(this.Name, GameCaptureGlobals.TRACE_DELETE_ACTION);

            if (Game.UserStatistics != null)
                Game.UserStatistics.LogRecordingDeleted(1);
        }

        /// <summary>
        /// The optional list replaces the UI selection when given. The message count and the logged
        /// statistic use the list's Count, null entries included.
        /// </summary>
        private void DeleteClips(List<VideoCapture_PropertyItemManaged?> deleteThese = null)
        {
            List<VideoCapture_PropertyItemManaged?> selectedPropertyItems = deleteThese == null ? SelectedPropertyItems : deleteThese;
            if (selectedPropertyItems == null) return;
            string message = string.Format(Loc.GetString(LocDefs.GlobalDefs.StringKey_DeleteMultipleRecordingsMessage), selectedPropertyItems.Count);
            string title = Loc.GetString(LocDefs.GlobalDefs.StringKey_DeleteRecordingTitle);
            MainForm.AllowFullscreen = false;
            var result = AdvancedMessageBox.Show("", message, title, Loc.GetString(LocDefs.GlobalDefs.StringKey_YesNo), Loc.GetString(LocDefs.GlobalDefs.StringKey_No), MessageBoxIcon.Question);
            MainForm.AllowFullscreen = true;
            if (result != DialogResult.OK)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, GameCaptureGlobals.TRACE_CANCEL_DELETE_ACTION);
                Game.VideoCaptureApi.TraceOut(this.Name, GameCaptureGlobals.TRACE_DELETE_ACTION);
                return;
            }

            // For each manager, the Where clause keeps only the selected items whose handle
            // matches that manager's ClipId.
            foreach (UploadManager uploadManager in uploadManagers)
            {
                // delete multiple path
                foreach (VideoCapture_PropertyItemManaged? selectedItem in selectedPropertyItems.Where(item => item.HasValue && uploadManager.ClipId == item.Value.propertyItem.handle))
                {
                    if (UploadStatus.Connecting == uploadManager.UploadStatus || UploadStatus.Loading == uploadManager.UploadStatus)
                    {
                        uploadManager.CancelUpload("");
                    }
                }
            }

            if (Game.Settings.CurrentClip != null)
            {
                // delete multiple path
                foreach (VideoCapture_PropertyItemManaged? selectedItem in selectedPropertyItems.Where(item => Game.Settings.CurrentClip.HasValue && item.HasValue && Game.Settings.CurrentClip.Value.propertyItem.handle == item.Value.propertyItem.handle))
                {
                    if (Game.EditStateManager.HasState(StateEdit.ClipOpened))
                    {
                        playerClosedEvent.Reset();
                        Game.VideoCaptureApi.Player_CloseFile();
                        playerClosedEvent.WaitOne(GameCaptureGlobals.TIMEOUT_CLOSE_PLAYER);
                    }
                    Game.Settings.CurrentClip = null;
                }
            }

            // Like the single delete, this must run before the selection is cleared and the items
            // are removed.
            string nextLibraryItemSelection = GetNextLibraryItemSelectionAfterDeleteMultiple(selectedPropertyItems);
            foreach (VideoCapture_PropertyItemManaged? selectedItem in selectedPropertyItems.Where(item => item.HasValue))
            {
                if (selectedItem.Value.propertyItem.baseFilename == Game.Settings.Edit_SelectedLibraryClip)
                    Game.Settings.Edit_SelectedLibraryClip = "";
            }

            foreach (VideoCapture_PropertyItemManaged? selectedItem in selectedPropertyItems.Where(item => item.HasValue))
            {
                Game.VideoCaptureApi.Library_RemovePropertyItem(selectedItem.Value.propertyItem.handle);
            }
            // Unlike DeleteClip, an empty string also counts as no next selection here.
            if (!String.IsNullOrEmpty(nextLibraryItemSelection))
                Game.Settings.Edit_SelectedLibraryClip = nextLibraryItemSelection;
            else
                selectFirstClipOnReload = true;

            string filter = SelectedMenuPropertyId;
            if ("" == filter)
                return;
            ResetSearchText();
            Game.VideoCaptureApi.Library_GetGroups(filter);
            Game.VideoCaptureApi.TraceOut(this.Name, GameCaptureGlobals.TRACE_DELETE_ACTION);

            if (Game.UserStatistics != null)
                Game.UserStatistics.LogRecordingDeleted(selectedPropertyItems.Count);
        }

        private void imageButtonUploads_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The popover is anchored to imageButtonCancelExports, so it needs that button
            // attached to a parent. A non-null uploadsPopover means one is already open.
            if (imageButtonCancelExports == null) return;
            if (imageButtonCancelExports.Parent == null) return;
            if (uploadsPopover != null) return;

            PopoverUploads popover = new PopoverUploads();
            List<MultipleProgressManager> mpList = new List<MultipleProgressManager>();
            foreach (UploadManager uploadManager in uploadManagers)
            {
                // Only managers with an empty ParentGuid get their own entry.
                if (uploadManager.ParentGuid != Guid.Empty)
                    continue;

                MultipleProgressManager mpManager = new MultipleProgressManager();
                mpManager.AttachUploadManager(uploadManager);

                // CheckSplitPoint can return a second progress manager, which is listed right
                // after the first.
                MultipleProgressManager mpManagerSplitPoint = CheckSplitPoint(mpManager);

                mpList.Add(mpManager);
                if (mpManagerSplitPoint != null)
                {
                    mpList.Add(mpManagerSplitPoint);
                }
            }
            if (mpList != null)
            {
                foreach (MultipleProgressManager mpManager in mpList)
                {
                    UploadItemBox item = new UploadItemBox(mpManager);
                    // Inserting at index 0 reverses the order, so the last manager in mpList ends
                    // up at the top of the panel.
                    popover.UploadPanel.Children.Insert(0, item);
                }
            }

            // The close callback prunes stopped uploads and restores fullscreen, which is turned
            // off while the popover is shown.
            uploadsPopover = new PopoverWindow(popover, popoverUploads_PopoverClosed);
            MainForm.AllowFullscreen = false;
            uploadsPopover.Show(imageButtonCancelExports, null);
        }

        void popoverUploads_PopoverClosed(object sender, EventArgs e)
        {
            // The check is for the exact type; a subclass of PopoverUploads would not pass.
            if (sender.GetType() != typeof(PopoverUploads))
                return;

            PopoverUploads uploads = (PopoverUploads)sender;
            List<UploadManager> removeThese = new List<UploadManager>();
            // The loop body ends with an unconditional break, so it runs exactly once.
            while (true)
            {
                foreach (UploadManager uploadManager in uploadManagers)
                {
                    // Stopped managers are gathered first and removed in a second pass, so
                    // uploadManagers is not modified while it is being enumerated.
                    if (uploadManager.UploadStatus == UploadStatus.Stopped)
                    {
                        removeThese.Add(uploadManager);
                    }
                }

                foreach (UploadManager uploadManager in removeThese)
                {
                    uploadManagers.Remove(uploadManager);
                }
                // Clearing this lets imageButtonUploads_Click open a new popover.
                uploadsPopover = null;

                imageButtonCancelExports.EnableBlend = false;
                // The button stays enabled only while upload managers remain.
                imageButtonCancelExports.Enabled = uploadManagers.Count > 0;
                imageButtonCancelExports.EnableBlend = true;
                break;
            };

            MainForm.AllowFullscreen = true;
        }

        void comboBoxMenuPropertyId_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxGroupBy == null) return;
            if (comboBoxGroupBy.SelectedItem == null) return;

            string filter = SelectedMenuPropertyId;
            if ("" == filter)
                return;

            // The chosen menu property is saved in settings before the groups for it are
            // requested.
            if (Game.Settings != null)
                Game.Settings.Edit_SelectedMenuPropertyId = filter;
            ResetSearchText();

            Game.VideoCaptureApi.Library_GetGroups(filter);
        }

        void treeViewGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeViewGroups.SelectedNode != null)
            {
                // The group name is saved, then the clip list is rebuilt for it.
                Game.Settings.Edit_SelectedLibraryGroup = treeViewGroups.SelectedNode.Text;
                ResetSearchText();
                UpdatePropertyItemList();
            }
            // LibraryContentLoaded is set even when no node is selected.
            Game.EditStateManager.SetState(StateEdit.LibraryContentLoaded, true, false);
        }

        void listBoxClips_ItemSelectionChanged(ISelectableUserControl sender, bool selected)
        {
            ISelectableUserControl item = scrollableClips.SelectedItem;
            // With no selection, or a selection that is not a PropertyItemBox with an item, the
            // player is closed.
            if (item == null)
            {
                Game.VideoCaptureApi.Player_CloseFile();
                return;
            }

            PropertyItemBox box = item as PropertyItemBox;
            if (box == null || box.Item == null)
            {
                Game.VideoCaptureApi.Player_CloseFile();
                return;
            }

            // player is already opened with this recording
            if (Game.Settings.CurrentClip.HasValue)
            {
                if (box.Item.Value.propertyItem.baseFilename == Game.Settings.CurrentClip.Value.propertyItem.baseFilename)
                    return;
            }
            
            // setting current clip - should open the player
            Game.Settings.CurrentClip = box.Item;

            // The ClipOpened flag is cleared before the new file is opened, so it does not stay
            // set from the previous clip.
            if (Game.EditStateManager.HasState(StateEdit.ClipOpened))
            {
                Game.EditStateManager.SetState(StateEdit.ClipOpened, false);
            }

            Game.EditStateManager.SetState(StateEdit.ClipSelected, scrollableClips.SelectedItem != null);

            if (VideoWindow != null && VideoWindow.VideoPanel != null)
            {
                // Making the panel visible and then hidden forces it to create a window handle, so
                // a handle exists to pass to Player_OpenFile.
                if (!VideoWindow.VideoPanel.Created) { VideoWindow.VideoPanel.Visible = true; VideoWindow.VideoPanel.Visible = false; }

                double hVal = box.Item.Value.propertyItem.horizontalCroppingPercent;
                double vVal = box.Item.Value.propertyItem.verticalCroppingPercent;

                string audioSelectedId = Game.Settings.Application_AudioOutputId;

                // The player gets the recording file, the audio output chosen in settings, the
                // panel to draw into, and the clip's horizontal and vertical cropping percentages.
                Game.VideoCaptureApi.Player_OpenFile(box.RecordingFilename, audioSelectedId, VideoWindow.VideoPanel.Handle, hVal, vVal);
            }
        }

        void listBoxClips_ItemDoubleClicked(ISelectableUserControl sender)
        {
            ISelectableUserControl item = scrollableClips.SelectedItem;
            if (item == null) return;
            PropertyItemBox box = (PropertyItemBox)item;

            // The double-click only acts on the clip already loaded as CurrentClip, so CurrentClip
            // is not reset.
            if (!box.Item.HasValue || box.Item == null)
                return;

            //prevent reset of current clip
            if (box.Item.Value.propertyItem.baseFilename != Game.Settings.CurrentClip.Value.propertyItem.baseFilename)
            {
                return;
            }
            if (Game.UiManager.Editor != null)
            {
                // Sends Home to the editor before the speed call below.
                Game.UiManager.Editor.HandleKey(Keys.Home);
            }
            Game.VideoCaptureApi.Player_SetSpeed(0, 10); //int speedInPercent, int volumeInPercent
        }

        void shareItemBox_ItemClick(ShareItemBox shareItemBox)
        {
            // The share item that was clicked is passed straight to ExportClips.
            ExportClips(shareItemBox);
        }

        #endregion CONTROL EVENTS HANDLERS
    }
}
