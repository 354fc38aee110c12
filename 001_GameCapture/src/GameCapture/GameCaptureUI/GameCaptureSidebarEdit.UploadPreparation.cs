/*
 * Prepares sharing of the current clip to Facebook, Twitter, e-mail and iTunes. Each entry method
 * first checks that the clip is not already uploading on the matching progress manager. It then
 * shows a modal form seeded from Game.Settings, writes the user's choices back to the settings
 * and, on OK, builds an upload manager with its settings and hands it to StartUpload or
 * StartUpload2. Managers chain through AttachManager: the e-mail path passes its manager into
 * PrepareUpload_Facebook or PrepareUpload_YouTube, and Facebook passes its own into
 * PrepareUpload_YouTube when a link post needs a fresh YouTube upload. When no manager is passed
 * in, a ShellManager with a Thumbnail action is attached instead. IsValidVideoLength applies
 * per-provider duration limits and lets the user accept an over-long clip, and every modal dialog
 * is wrapped by switching the main form's AllowFullscreen off and back on.
 */
namespace GameCapture.GameCaptureUI
{
    using Obvoto.BaseClasses;
    using Obvoto.BaseClasses.EMail;
    using Obvoto.BaseClasses.Facebook;
    using Obvoto.BaseClasses.iTunes;
    using Obvoto.BaseClasses.Localization;
    using Obvoto.BaseClasses.Shell;
    using Obvoto.BaseClasses.Streaming;
    using Obvoto.BaseClasses.Twitter;
    using Obvoto.BaseClasses.UI;
    using Obvoto.BaseClasses.Upload;
    using Obvoto.VideoCapture;
    using static Obvoto.VideoCapture.Api;
    using GameCapture;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using AccessToken = Obvoto.BaseClasses.Common.AccessToken;
    using ProviderInfo = Obvoto.BaseClasses.Common.ProviderInfo;

    public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
    {
        /// <summary>
        /// Shares the current clip on Facebook, either as an uploaded video (media) or as a post
        /// linking to a YouTube copy, and returns true only when an upload was started. A non-null
        /// attachedManager, as passed by the e-mail path, forces the media choice and becomes the
        /// Facebook manager's chained manager in place of a thumbnail ShellManager. With
        /// isPartOfMultiExport true, an already-uploading clip returns false without showing the
        /// warning box.
        /// </summary>
        private bool PrepareUpload_Facebook(UploadManager attachedManager, bool isPartOfMultiExport = false)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(0x5990));
            // Stays false when there is no current clip, when the dialog is not confirmed with OK,
            // or when the user declines the length warning.
            bool uploadStarted = false;
            if (Game.Settings.CurrentClip != null)
            {
                VideoCapture_PropertyItemManaged clip = Game.Settings.CurrentClip.Value;
                // Only one Facebook upload per clip handle may run at a time. A second request
                // shows the warning (except in a multi-export) and returns false before any
                // manager or form is created; TraceOut is called here as well, so trace calls stay
                // paired.
                if (this.progressManagerFacebook.IsClipUploading(clip.propertyItem.handle))
                {
                    if (!isPartOfMultiExport)
                    {
                        base.mainForm.AllowFullscreen = false;
                        AdvancedMessageBox.Show("", Loc.GetString(gi.csi(0x5927)), Loc.GetString(gi.csi(0x5954)), Loc.GetString(gi.csi(0x8C4F)), MessageBoxIcon.Exclamation);
                        base.mainForm.AllowFullscreen = true;
                    }
                    Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5990));
                    return false;
                }
                string clipFullPath = Game.Settings.Clip_GetFilePath(new VideoCapture_PropertyItemManaged?(clip));
                string clipPath = Game.Settings.Clip_GetFilePath_TS(clipFullPath);
                List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = this.PrepareExportTracks(VideoCapture_ShareProvider.Facebook, new VideoCapture_PropertyItemManaged?(clip));
                // outputPath is the MP4 path built from the clip's full path and the tracks chosen
                // for Facebook; it is added to outFilePathes and passed to StartUpload2.
                string outputPath = Game.Settings.Clip_GetFilePath_MP4(clipFullPath, exportTracks, true);
                string url = null;
                // The first YouTube share item supplies url, and the break makes later YouTube
                // items irrelevant. A null url (no YouTube item, or one whose contentUrl is null)
                // later sends a link post through a fresh YouTube upload.
                if (clip.shareItemList != null)
                {
                    foreach (VideoCapture_ShareItem item in clip.shareItemList)
                    {
                        if (item.provider == (int) VideoCapture_ShareProvider.YouTube)
                        {
                            url = item.contentUrl;
                            break;
                        }
                    }
                }
                FacebookManager uploadManager = new FacebookManager((int) VideoCapture_ShareProvider.Facebook, base.mainForm.SidebarCapture.FacebookStreamingManager, new UpdateTokensInSettingsDelegate(this.UpdateFacebookTokensInSettings), Game.Settings.FacebookVideoUploadEnabledOverrideForApi);
                uploadManager.ClipId = clip.propertyItem.handle;
                FacebookUploadForm form = new FacebookUploadForm(uploadManager);
                bool uploadMediaFlag = false;
                if (attachedManager != null)
                {
                    uploadMediaFlag = true;
                }
                List<ProviderInfo> providerInfos = new List<ProviderInfo>();
                // The YouTube entry differs only in label and flag: a plain entry when no YouTube
                // URL exists, and a DirectLink entry when one does.
                if (url == null)
                {
                    providerInfos.Add(new ProviderInfo((int) VideoCapture_ShareProvider.YouTube, gi.csi(0xC4D3), null, ProviderInfo.ProviderFlags.None));
                }
                else
                {
                    providerInfos.Add(new ProviderInfo((int) VideoCapture_ShareProvider.YouTube, gi.csi(0x5989), null, ProviderInfo.ProviderFlags.DirectLink));
                }
                providerInfos.Add(new ProviderInfo((int) VideoCapture_ShareProvider.Facebook, gi.csi(0xC4E1), null, ProviderInfo.ProviderFlags.None));
                form.ProviderInfos = providerInfos;
                // The Facebook (media) entry is preselected when an attached manager forces it, or
                // when the last confirmed Facebook share was a media upload, as stored in
                // FacebookUploadMediaFlag after each OK.
                if (uploadMediaFlag || Game.Settings.FacebookUploadMediaFlag)
                {
                    form.SelectedProviderId = (int) VideoCapture_ShareProvider.Facebook;
                }
                else
                {
                    form.SelectedProviderId = (int) VideoCapture_ShareProvider.YouTube;
                }
                form.ProductNameString = GameCaptureGlobals.PRODUCT_NAME_LONG;
                form.Title = clip.propertyItem.itemTitle;
                form.Description = clip.propertyItem.description;
                form.ForceMediaUpload = uploadMediaFlag;
                form.FacebookAccessTokens = Game.Settings.FacebookStreamingAccessTokens;
                form.SelectedAccount = Game.Settings.FacebookSelectedAccount;
                uploadManager.FacebookPrivacyLevel = Game.Settings.FacebookSelectedPrivacyLevel;
                // AllowFullscreen is switched off while the modal form is open and set back to
                // true afterwards, whatever its earlier value; the same pattern wraps every dialog
                // in this class.
                base.mainForm.AllowFullscreen = false;
                DialogResult result = form.ShowDialog();
                base.mainForm.AllowFullscreen = true;
                // On OK, the form's title, description, access token and privacy level become the
                // upload settings. The choices are then saved so that the next dialog opens with
                // them.
                if (DialogResult.OK == result)
                {
                    FacebookUploadSettings uploadSettings = new FacebookUploadSettings();
                    uploadSettings.title = form.Title;
                    uploadSettings.description = form.Description;
                    uploadSettings.accessToken = form.AccessToken;
                    // A forced media upload always wins. Otherwise, media means the user picked
                    // the Facebook entry rather than the YouTube one.
                    if (uploadMediaFlag)
                    {
                        uploadSettings.isMedia = true;
                    }
                    else
                    {
                        uploadSettings.isMedia = form.SelectedProviderId == (int) VideoCapture_ShareProvider.Facebook;
                    }
                    uploadSettings.privacy = form.PrivacyLevel;
                    uploadSettings.outFilePathes.Add(outputPath);
                    uploadSettings.clipDir = clipFullPath;
                    uploadManager.SetUploadSettings(uploadSettings);
                    // The saved privacy level is the manager's FacebookPrivacyLevel, which was
                    // seeded from the settings before the dialog, while the upload itself uses
                    // form.PrivacyLevel.
                    Game.Settings.FacebookSelectedPrivacyLevel = uploadManager.FacebookPrivacyLevel;
                    Game.Settings.FacebookUploadMediaFlag = uploadSettings.isMedia;
                    Game.Settings.FacebookSelectedAccount = form.SelectedAccount;
                    // With an attached manager (the e-mail case), that manager is chained behind
                    // the Facebook manager. Otherwise a new ShellManager for the same clip handle
                    // is chained with a Thumbnail action.
                    if (attachedManager != null)
                    {
                        uploadManager.AttachManager(attachedManager);
                    }
                    else
                    {
                        ShellManager mgr = new ShellManager((int) VideoCapture_ShareProvider.Facebook);
                        mgr.ClipId = clip.propertyItem.handle;
                        uploadManager.AttachManager(mgr);
                        // The shell settings are constructed from uploadManager.UploadSettings, so
                        // SetUploadSettings above must run first for them to be built from the
                        // Facebook settings.
                        ShellUploadSettings shellSettings = new ShellUploadSettings(uploadManager.UploadSettings);
                        shellSettings.clipDir = clipFullPath;
                        shellSettings.shellAction = ShellUploadSettings.ShellAction.Thumbnail;
                        mgr.SetUploadSettings(shellSettings);
                    }
                    // Both progress managers receive the manager before the length check, so a
                    // declined length prompt cancels a manager that is already registered with
                    // them.
                    this.progressManagerFacebook.AttachUploadManager(uploadManager);
                    this.progressManagerOverall.AttachUploadManager(uploadManager);
                    // A plain link post goes through the video site first, so its length limit
                    // applies. A media upload uses the Facebook limit. If the user declines the
                    // warning, the manager is cancelled and nothing is started.
                    bool validLength = this.IsValidVideoLength(clip, uploadSettings.isMedia ? VideoCapture_ShareProvider.Facebook : VideoCapture_ShareProvider.YouTube);
                    if (!validLength)
                    {
                        uploadManager.CancelUpload("");
                    }
                    else if (uploadSettings.isMedia)
                    {
                        // A media upload puts Facebook's size and duration caps on the manager's
                        // current settings, then passes the manager to StartUpload2 with the
                        // tracks prepared earlier and the Facebook progress manager.
                        uploadManager.UploadSettings.maxSize = GameCaptureGlobals.FACEBOOK_MAX_FILE_SIZE_BYTES;
                        uploadManager.UploadSettings.maxDurationMs = GameCaptureGlobals.FACEBOOK_MAX_FILE_DURATION_MS;
                        uploadStarted = this.StartUpload2(clip, outputPath, uploadManager, this.progressManagerFacebook, true, exportTracks, false, false, false);
                    }
                    else
                    {
                        // A link post hides its own progress.
                        uploadManager.ShowProgress = false;
                        // An existing YouTube URL is reused unless the user asked in the form to
                        // upload again. In that case the URL is written into the settings, and
                        // SetUploadSettings is called again so the manager holds settings that
                        // include it.
                        if ((url != null) && !form.ReUpload)
                        {
                            uploadSettings.url = url;
                            uploadManager.SetUploadSettings(uploadSettings);
                            uploadStarted = this.StartUpload2(clip, outputPath, uploadManager, this.progressManagerFacebook, true, this.PrepareExportTracks(VideoCapture_ShareProvider.Facebook, new VideoCapture_PropertyItemManaged?(clip)), false, false, false);
                        }
                        else
                        {
                            // Otherwise the Facebook manager is handed to PrepareUpload_YouTube as
                            // its attached manager. If that upload does not start, the Facebook
                            // manager is cancelled and false is returned.
                            uploadStarted = this.PrepareUpload_YouTube(uploadManager, false);
                            if (!uploadStarted)
                            {
                                uploadManager.CancelUpload("");
                            }
                        }
                    }
                }
            }
            Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5990));
            return uploadStarted;
        }

        /// <summary>
        /// Shares the current clip on Twitter and returns true only when StartUpload reports the
        /// upload started. Unlike the Facebook path, the length check runs before the form, so a
        /// declined over-long clip never shows the dialog.
        /// </summary>
        private bool PrepareUpload_Twitter(bool isPartOfMultiExport = false)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(0x59BD));
            bool uploadStarted = false;
            if (Game.Settings.CurrentClip != null)
            {
                VideoCapture_PropertyItemManaged clip = Game.Settings.CurrentClip.Value;
                // A clip already uploading to Twitter gets the same warning as the other
                // providers, suppressed in a multi-export, and returns false.
                if (this.progressManagerTwitter.IsClipUploading(clip.propertyItem.handle))
                {
                    if (!isPartOfMultiExport)
                    {
                        base.mainForm.AllowFullscreen = false;
                        AdvancedMessageBox.Show("", Loc.GetString(gi.csi(0x5927)), Loc.GetString(gi.csi(0x5954)), Loc.GetString(gi.csi(0x8C4F)), MessageBoxIcon.Exclamation);
                        base.mainForm.AllowFullscreen = true;
                    }
                    Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x59BD));
                    return false;
                }
                AccessToken token = new AccessToken(GameCaptureGlobals.TWITTER_ENCRYPTED_CONSUMER_KEY, GameCaptureGlobals.TWITTER_ENCRYPTED_CONSUMER_SECRET);
                string decryptedConsumerKey = token.DecryptKey(GameCaptureGlobals.TWITTER_ENCRYPTION_KEY);
                string decryptedConsumerSecret = token.DecryptSecrect(GameCaptureGlobals.TWITTER_ENCRYPTION_KEY);
                // A preferred chunk size of 0 or less falls back to 0x100000 bytes, which is
                // 1,048,576 (1 MiB). A positive setting, such as 524288, is used as it is.
                TwitterManager uploadManager = new TwitterManager((int) VideoCapture_ShareProvider.Twitter, decryptedConsumerKey, decryptedConsumerSecret, (Game.Settings.TwitterPreferredUploadChunkSizeInByte > 0) ? Game.Settings.TwitterPreferredUploadChunkSizeInByte : 0x100000);
                uploadManager.ClipId = clip.propertyItem.handle;
                uploadManager.ShowProgress = true;
                TwitterUploadForm form = new TwitterUploadForm(uploadManager);
                // The list holds only the Twitter entry, so the loop below can only mark that
                // entry.
                List<ProviderInfo> providerInfos = new List<ProviderInfo>();
                providerInfos.Add(new ProviderInfo((int) VideoCapture_ShareProvider.Twitter, gi.csi(0x2458), null, ProviderInfo.ProviderFlags.None));
                if (clip.shareItemList != null)
                {
                    // For each share item whose provider matches an entry, that entry takes the
                    // item's contentUrl, gets a suffix appended to its name and becomes a
                    // DirectLink. The suffix is appended once per matching item.
                    foreach (VideoCapture_ShareItem item in clip.shareItemList)
                    {
                        foreach (ProviderInfo providerInfo in providerInfos)
                        {
                            if (providerInfo.providerId == item.provider)
                            {
                                providerInfo.providerUrl = item.contentUrl;
                                providerInfo.providerName = providerInfo.providerName + gi.csi(0x59AB);
                                providerInfo.providerFlags = ProviderInfo.ProviderFlags.DirectLink;
                            }
                        }
                    }
                }
                // The form opens only for a clip within the Twitter limit, or one the user accepts
                // anyway; otherwise uploadStarted stays false.
                bool validLength = this.IsValidVideoLength(clip, VideoCapture_ShareProvider.Twitter);
                if (validLength)
                {
                    form.ProductNameString = GameCaptureGlobals.PRODUCT_NAME_LONG;
                    form.Message = clip.propertyItem.description;
                    form.AccessTokens = Game.Settings.TwitterAccessTokens;
                    form.SelectedScreenName = Game.Settings.TwitterSelectedScreenName;
                    form.ProviderInfos = providerInfos;
                    form.SelectedProviderId = Game.Settings.TwitterSelectedProviderId;
                    form.PinSearchPattern = Game.Settings.TwitterPinRegex;
                    base.mainForm.AllowFullscreen = false;
                    DialogResult result = form.ShowDialog();
                    base.mainForm.AllowFullscreen = true;
                    // The form's tokens are written back before the result is checked, so the
                    // settings keep whatever tokens the form ends with, even after Cancel.
                    Game.Settings.TwitterAccessTokens = form.AccessTokens;
                    if (DialogResult.OK == result)
                    {
                        // This is the clip's full path, used both as clipDir and as the base for
                        // the MP4 output path.
                        string clipPath = Game.Settings.Clip_GetFilePath(new VideoCapture_PropertyItemManaged?(clip));
                        VideoCapture_ShareProvider provider = VideoCapture_ShareProvider.Twitter;
                        List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = this.PrepareExportTracks(provider, new VideoCapture_PropertyItemManaged?(clip));
                        string outputPath = Game.Settings.Clip_GetFilePath_MP4(clipPath, exportTracks, true);
                        // A thumbnail ShellManager is always chained here, because this method
                        // takes no attached manager.
                        ShellManager mgr = new ShellManager((int) VideoCapture_ShareProvider.Twitter);
                        mgr.ClipId = clip.propertyItem.handle;
                        uploadManager.AttachManager(mgr);
                        TwitterUploadSettings uploadSettings = new TwitterUploadSettings();
                        uploadSettings.description = form.Message;
                        uploadSettings.title = clip.propertyItem.itemTitle;
                        uploadSettings.clipDir = clipPath;
                        uploadSettings.outFilePathes.Add(outputPath);
                        uploadSettings.maxDurationMs = GameCaptureGlobals.TWITTER_MAX_FILE_DURATION_MS;
                        uploadSettings.maxSize = GameCaptureGlobals.TWITTER_MAX_FILE_SIZE_BYTES;
                        // shellSettings is constructed from uploadSettings before the first
                        // SetUploadSettings. After url is filled in below, both managers are given
                        // their settings again.
                        ShellUploadSettings shellSettings = new ShellUploadSettings(uploadSettings);
                        uploadManager.SetUploadSettings(uploadSettings);
                        shellSettings.shellAction = ShellUploadSettings.ShellAction.Thumbnail;
                        mgr.SetUploadSettings(shellSettings);
                        // Only the overall progress manager is attached here.
                        // progressManagerTwitter is instead passed to StartUpload, which is the
                        // manager checked at the start of this method.
                        this.progressManagerOverall.AttachUploadManager(uploadManager);
                        if (provider == VideoCapture_ShareProvider.Twitter)
                        {
                            // The form's ProviderUrl is written into the settings, and both
                            // managers are set again so they hold the updated values.
                            uploadSettings.url = form.ProviderUrl;
                            uploadManager.SetUploadSettings(uploadSettings);
                            mgr.SetUploadSettings(shellSettings);
                            bool isPartOfExport = true;
                            // If StartUpload does not start the upload, the manager is cancelled.
                            // It is already attached to the overall progress manager at that
                            // point.
                            uploadStarted = this.StartUpload(clip, outputPath, uploadManager, this.progressManagerTwitter, false, true, VIDEO_CAPTURE_VID_TRANS_PROFILE.MP4_640_360_H264_AAC, 1.0, exportTracks, false, false, false, isPartOfExport);
                            if (!uploadStarted)
                            {
                                uploadManager.CancelUpload("");
                            }
                        }
                    }
                }
            }
            Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x59BD));
            return uploadStarted;
        }

        /// <summary>
        /// Returns true when the clip's currentDurationMs is within the provider's limit, or when
        /// the user accepts the over-limit warning with OK. For example, with a limit of 600,000
        /// ms, a clip of exactly 600,000 ms passes because the check is &lt;=, while 600,001 ms
        /// shows the prompt. Each case passes its title's resource key as the dialog answer key.
        /// </summary>
        private bool IsValidVideoLength(VideoCapture_PropertyItemManaged propertyItemManaged, VideoCapture_ShareProvider provider)
        {
            string title = "";
            string message = "";
            string dialogAnswerKey = "";
            // A provider outside the three cases keeps this 0 limit and empty texts, so only a
            // zero-duration clip passes without the prompt.
            long maxDurationMs = 0L;
            switch (provider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    title = Loc.GetString(gi.csi(0x5877));
                    message = Loc.GetString(gi.csi(0x5898));
                    dialogAnswerKey = gi.csi(0x5877);
                    maxDurationMs = GameCaptureGlobals.YOUTUBE_MAX_FILE_DURATION_MS;
                    break;

                case VideoCapture_ShareProvider.Facebook:
                    title = Loc.GetString(gi.csi(0x58A2));
                    message = Loc.GetString(gi.csi(0x58F6));
                    dialogAnswerKey = gi.csi(0x58A2);
                    maxDurationMs = GameCaptureGlobals.FACEBOOK_MAX_FILE_DURATION_MS;
                    break;

                case VideoCapture_ShareProvider.Twitter:
                    title = Loc.GetString(gi.csi(0x59D6));
                    message = Loc.GetString(gi.csi(0x59FB));
                    dialogAnswerKey = gi.csi(0x59D6);
                    maxDurationMs = GameCaptureGlobals.TWITTER_MAX_FILE_DURATION_MS;
                    break;
            }
            bool valid = propertyItemManaged.propertyItem.currentDurationMs <= maxDurationMs;
            if (!valid)
            {
                base.mainForm.AllowFullscreen = false;
                // OK accepts the over-long clip; any other result leaves valid false, which
                // callers treat as cancelling the share.
                DialogResult result = AdvancedMessageBox.Show("", title, message, Loc.GetString(gi.csi(0x591B)), Loc.GetString(gi.csi(0x8EA4)), MessageBoxIcon.Exclamation, true, dialogAnswerKey, false);
                base.mainForm.AllowFullscreen = true;
                if (DialogResult.OK == result)
                {
                    valid = true;
                }
            }
            return valid;
        }

        /// <summary>
        /// Sends the current clip by e-mail. The e-mail either carries the URL of an existing share
        /// directly, or chains the e-mail manager into a fresh YouTube or Facebook upload. The
        /// Facebook entry is offered only when both FacebookVideoUploadEnabled and
        /// FacebookVideoUploadEnabledOverrideForApi are set.
        /// </summary>
        private bool PrepareUpload_EMail(bool isPartOfMultiExport = false)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(0x5A0D));
            bool uploadStarted = false;
            if (Game.Settings.CurrentClip != null)
            {
                VideoCapture_PropertyItemManaged clip = Game.Settings.CurrentClip.Value;
                // A clip already queued on the mail progress manager is refused with the shared
                // warning, which is not shown in a multi-export.
                if (this.progressManagerMail.IsClipUploading(clip.propertyItem.handle))
                {
                    if (!isPartOfMultiExport)
                    {
                        base.mainForm.AllowFullscreen = false;
                        AdvancedMessageBox.Show("", Loc.GetString(gi.csi(0x5927)), Loc.GetString(gi.csi(0x5954)), Loc.GetString(gi.csi(0x8C4F)), MessageBoxIcon.Exclamation);
                        base.mainForm.AllowFullscreen = true;
                    }
                    Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5A0D));
                    return false;
                }
                EMailManager uploadManager = new EMailManager((int) VideoCapture_ShareProvider.EMail);
                uploadManager.ClipId = clip.propertyItem.handle;
                EMailUploadForm form = new EMailUploadForm(uploadManager);
                List<ProviderInfo> providerInfos = new List<ProviderInfo>();
                providerInfos.Add(new ProviderInfo((int) VideoCapture_ShareProvider.YouTube, gi.csi(0xC4D3), null, ProviderInfo.ProviderFlags.None));
                if (Game.Settings.FacebookVideoUploadEnabled && Game.Settings.FacebookVideoUploadEnabledOverrideForApi)
                {
                    providerInfos.Add(new ProviderInfo((int) VideoCapture_ShareProvider.Facebook, gi.csi(0xC4E1), null, ProviderInfo.ProviderFlags.None));
                }
                // Entries that match an existing share item take its contentUrl, get the suffix
                // appended and become DirectLink entries, in the same way as in the Twitter path.
                if (clip.shareItemList != null)
                {
                    foreach (VideoCapture_ShareItem item in clip.shareItemList)
                    {
                        foreach (ProviderInfo providerInfo in providerInfos)
                        {
                            if (providerInfo.providerId == item.provider)
                            {
                                providerInfo.providerUrl = item.contentUrl;
                                providerInfo.providerName = providerInfo.providerName + gi.csi(0x59AB);
                                providerInfo.providerFlags = ProviderInfo.ProviderFlags.DirectLink;
                            }
                        }
                    }
                }
                form.ProductNameString = GameCaptureGlobals.PRODUCT_NAME_LONG;
                form.ProviderInfos = providerInfos;
                // The provider last chosen for e-mail is preselected and saved again after OK.
                form.SelectedProviderId = Game.Settings.EMailSelectedProviderId;
                form.Subject = clip.propertyItem.itemTitle;
                form.Body = clip.propertyItem.description;
                base.mainForm.AllowFullscreen = false;
                DialogResult result = form.ShowDialog();
                base.mainForm.AllowFullscreen = true;
                if (DialogResult.OK == result)
                {
                    UploadSettings settings = new UploadSettings();
                    settings.title = form.Subject;
                    settings.description = form.Body;
                    string clipFullPath = Game.Settings.Clip_GetFilePath(new VideoCapture_PropertyItemManaged?(clip));
                    // The export tracks and the MP4 path follow the provider chosen in the form,
                    // whose int id is cast back to the provider enum.
                    VideoCapture_ShareProvider selectedProviderId = (VideoCapture_ShareProvider) form.SelectedProviderId;
                    List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = this.PrepareExportTracks(selectedProviderId, new VideoCapture_PropertyItemManaged?(clip));
                    string outputPath = Game.Settings.Clip_GetFilePath_MP4(clipFullPath, exportTracks, true);
                    settings.outFilePathes.Add(outputPath);
                    settings.clipDir = clipFullPath;
                    uploadManager.SetUploadSettings(settings);
                    Game.Settings.EMailSelectedProviderId = form.SelectedProviderId;
                    // A non-null ProviderUrl is stored in the settings and sent at once through
                    // StartUpload2, with null export tracks and the mail progress manager.
                    if (form.ProviderUrl != null)
                    {
                        settings.url = form.ProviderUrl;
                        uploadManager.SetUploadSettings(settings);
                        uploadStarted = this.StartUpload2(clip, outputPath, uploadManager, this.progressManagerMail, false, null, false, false, false);
                    }
                    else
                    {
                        // Without a URL, the e-mail manager is passed on as the attached manager.
                        // For Facebook, that forces a media upload in PrepareUpload_Facebook. Any
                        // other provider id does nothing here.
                        switch (selectedProviderId)
                        {
                            case VideoCapture_ShareProvider.YouTube:
                                this.PrepareUpload_YouTube(uploadManager, false);
                                break;

                            case VideoCapture_ShareProvider.Facebook:
                                this.PrepareUpload_Facebook(uploadManager, false);
                                break;
                        }
                    }
                }
            }
            Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5A0D));
            return uploadStarted;
        }

        /// <summary>
        /// Exports the current clip as an MP4 into the iTunes import folder, through StartUpload
        /// with the given progress manager and transcoder profile. If progressManager, the settings
        /// or the current clip is null, it returns without any trace call; after TraceIn, every
        /// exit calls TraceOut.
        /// </summary>
        private void ExecuteAction_iTunes(ref MultipleProgressManager progressManager, VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_VID_TRANS_PROFILE transcoderProfile, bool isPartOfMultiExport = false)
        {
            if (progressManager != null)
            {
                if (Game.Settings != null)
                {
                    if (Game.Settings.CurrentClip != null)
                    {
                        Game.VideoCaptureApi.TraceIn(this.Name, gi.csi(0x5A39));
                        VideoCapture_PropertyItemManaged clip = Game.Settings.CurrentClip.Value;
                        // A clip already handled by this progress manager gets the warning, unless
                        // it is part of a multi-export, and nothing else happens.
                        if (progressManager.IsClipUploading(clip.propertyItem.handle))
                        {
                            if (!isPartOfMultiExport)
                            {
                                base.mainForm.AllowFullscreen = false;
                                AdvancedMessageBox.Show("", Loc.GetString(gi.csi(0x5927)), Loc.GetString(gi.csi(0x5954)), Loc.GetString(gi.csi(0x8C4F)), MessageBoxIcon.Exclamation);
                                base.mainForm.AllowFullscreen = true;
                            }
                            Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5A39));
                        }
                        else
                        {
                            string importFolder;
                            string path = null;
                            // When IsiTunesInstalled returns false, NavigateToiTunesDownload is
                            // called instead and no export starts.
                            bool success = iTunesHelper.IsiTunesInstalled();
                            if (!success)
                            {
                                iTunesHelper.NavigateToiTunesDownload();
                                Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5A39));
                                return;
                            }
                            importFolder = "";
                            // If no import folder is found, the method ends after the trace and no
                            // manager is created.
                            success = iTunesHelper.FindImportFolder(out importFolder);
                            if (!success)
                            {
                                Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5A39));
                                return;
                            }
                            ITunesManager uploadManager = new ITunesManager((int) shareProvider);
                            uploadManager.ClipId = clip.propertyItem.handle;
                            string tmpClipFile = Game.Settings.Clip_GetFilePath(new VideoCapture_PropertyItemManaged?(clip));
                            string mp4FilePath = tmpClipFile + GameCaptureGlobals.EXTENSION_MP4;
                            // The file name starts from the clip title with invalid file-name
                            // characters removed. An empty result falls back to
                            // CAPTURE_RECORDING_FILENAME before FormatVideoExportFileName builds
                            // the export name from it, the current time and the MP4 path's length.
                            string fileName = clip.propertyItem.itemTitle;
                            Common.RemoveInvalidChars_Filename(ref fileName);
                            if (fileName.Length <= 0)
                            {
                                fileName = GameCaptureGlobals.CAPTURE_RECORDING_FILENAME;
                            }
                            fileName = SettingsContainer.FormatVideoExportFileName(GameCaptureGlobals.FILE_EXPORT_TITLE, "", fileName, DateTime.Now, mp4FilePath.Length);
                            // The target is the import folder plus that name and the MP4
                            // extension, passed through Common.NextAvailablePathName before it
                            // goes into outFilePathes.
                            path = System.IO.Path.Combine(importFolder, fileName + GameCaptureGlobals.EXTENSION_MP4);
                            path = Common.NextAvailablePathName(path, false, null);
                            UploadSettings newUploadSettings = new UploadSettings();
                            newUploadSettings.description = clip.propertyItem.description;
                            newUploadSettings.title = clip.propertyItem.itemTitle;
                            newUploadSettings.clipDir = tmpClipFile;
                            newUploadSettings.outFilePathes.Add(path);
                            uploadManager.SetUploadSettings(newUploadSettings);
                            uploadManager.ShowProgress = false;
                            // A failed delete is only traced at Error level, and the export still
                            // starts.
                            try
                            {
                                System.IO.File.Delete(path);
                            }
                            catch (Exception exception)
                            {
                                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, exception.Message);
                            }
                            bool isPartOfExport = true;
                            // Tracks are prepared for the IPhone provider whatever shareProvider
                            // was passed, and the StartUpload result is not checked before
                            // TraceOut.
                            this.StartUpload(clip, path, uploadManager, progressManager, true, true, transcoderProfile, 1.0, this.PrepareExportTracks(VideoCapture_ShareProvider.IPhone, new VideoCapture_PropertyItemManaged?(clip)), false, false, false, isPartOfExport);
                            Game.VideoCaptureApi.TraceOut(this.Name, gi.csi(0x5A39));
                        }
                    }
                }
            }
        }
    }
}
