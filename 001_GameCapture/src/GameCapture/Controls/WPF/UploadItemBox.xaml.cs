/*
 * Shows one upload entry in the upload list, driven by the MultipleProgressManager passed to the
 * constructor. Once the control is loaded, a background worker reads the clip's PNG snapshot and
 * hands it, with the share provider, back to the UI thread. At the same point the title,
 * description and status are filled in from the selected upload manager, and the control
 * subscribes to the manager's progress and finish events. Those events are re-posted through the
 * dispatcher before any control is touched. The progress bar and cancel button are visible only
 * while the selected upload has Uploading status, and DetachEventHandler removes the event
 * subscriptions.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
namespace GameCapture.Controls.WPF
{

    using Obvoto.VideoCapture;
    using Obvoto.BaseClasses.Upload;
    using System;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System.IO;
    using System.Windows.Media;
    using Obvoto.BaseClasses.Signature;
    using System.Diagnostics;
    using System.Collections.Generic;
    /// <summary>
    /// Interaction logic for UploadItemBox.xaml
    /// </summary>
    public partial class UploadItemBox : UserControl
    {
        #region Private Members
        /// <summary>
        /// True only when a manager is selected and its status is Uploading; with no selected
        /// manager it reports false.
        /// </summary>
        public bool IsUploading
        {
            get
            {
                if (_progressManager.SelectedUploadManager != null)
                    return _progressManager.SelectedUploadManager.UploadStatus == UploadStatus.Uploading;
                else
                    return false;
            }
        }
        /// <summary>
        /// Signature used to post the loaded thumbnail and the provider from the worker thread to
        /// UpdateImageSource on the UI thread.
        /// </summary>
        private delegate void UpdateImageFunc(BitmapImage imageThumbnail, VideoCapture_ShareProvider providerId);

        private MultipleProgressManager _progressManager = null;
        /// <summary>
        /// Copy of the manager's upload list taken in the constructor; SetManagerStatusCleared
        /// walks this copy, so managers added to the progress manager afterwards are not included.
        /// </summary>
        private List<UploadManager> _uploadManagers =  null;
        /// <summary>
        /// Runs UpdateImages off the UI thread so file reading and image decoding do not block the
        /// window; its DoWork handler is attached in UploadItem_Loaded.
        /// </summary>
        private BackgroundWorker _imageWorker = new BackgroundWorker();
        #endregion

        #region Ctors

        /// <summary>
        /// progressManager must not be null, because its UploadManagers list is read here. The
        /// cancel button and progress bar start hidden, and UpdateItem sets their real state once
        /// the control is loaded.
        /// </summary>
        public UploadItemBox(MultipleProgressManager progressManager)
        {
            var signatureCheck = new SignatureCheck();
            InitializeComponent();
            imageButtonCancel.Visibility = Visibility.Hidden;
            progressBarUpload.Visibility = Visibility.Hidden;
            _progressManager = progressManager;
            progressBarUpload.Value = 0;

            _uploadManagers = new List<UploadManager>(_progressManager.UploadManagers);
            // Thumbnail loading, field filling and event subscription all wait until the control
            // is loaded.
            Loaded += UploadItem_Loaded;

        }
        #endregion


        #region EventHandlers

        private void UploadItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (_progressManager != null)
            {
                // The worker ends by posting UpdateImageSource to the dispatcher, so the thumbnail
                // can appear after the text fields that UpdateItem fills below.
                _imageWorker.DoWork += UpdateImages;
                _imageWorker.RunWorkerAsync();

                UpdateItem();
                // Subscribing after UpdateItem means the first values come from the current state
                // and later ones from events; DetachEventHandler removes these three handlers.
                _progressManager.UploadProgressHandler += OnSetProgress;


                _progressManager.UploadFinishedHandler += OnFinished;
                _progressManager.UploadFinishedHandlerOverall += OnFinishedAll;
            }
        }

        /// <summary>
        /// Copies title, description and status from the selected upload manager into the text
        /// blocks. The cancel button and progress bar are shown, and the button is enabled, only
        /// when the status is Uploading; any other status hides them. With no selected manager
        /// nothing changes, and with no progress manager a warning is traced.
        /// </summary>
        private void UpdateItem()
        {
            if (_progressManager != null)
            {

                var uploadManager = _progressManager.SelectedUploadManager;
                if (uploadManager != null)
                {
                    var uploadSettings = uploadManager.UploadSettings;
                    textDescription.Text = uploadSettings.description;
                    textTitle.Text = uploadSettings.title;
                    textStatus.Text = uploadManager.StatusMessage;


                    imageButtonCancel.Visibility = (uploadManager.UploadStatus == UploadStatus.Uploading) ? Visibility.Visible : Visibility.Hidden;
                    imageButtonCancel.IsEnabled = (uploadManager.UploadStatus == UploadStatus.Uploading);

                    progressBarUpload.Visibility = (uploadManager.UploadStatus == UploadStatus.Uploading) ? Visibility.Visible : Visibility.Hidden;
                }
            }
            else
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, "Warning: UploadManager null when attempting to update ClipUploadList item.");
            }
        }



        /// <summary>
        /// Runs on the background worker thread, so it touches no UI element and only posts its
        /// result through Dispatcher.BeginInvoke. It posts even when no manager is selected, in
        /// which case the thumbnail is null and the provider is None.
        /// </summary>
        private void UpdateImages(object sender, DoWorkEventArgs e)
        {

            if (_progressManager != null)
            {
                BitmapImage imageThumbnail = null;
                //  Load snapshot image if it exists.
                //
                var manager = _progressManager.SelectedUploadManager;
                VideoCapture_ShareProvider shareProvider = VideoCapture_ShareProvider.None;
                if (manager != null)
                {
                    var uploadSettings = manager.UploadSettings;
                    if (Directory.Exists(uploadSettings.clipDir))
                    {
                        var imageFilename = uploadSettings.clipDir;
                        // The snapshot name is joined to the clip folder and its extension forced
                        // to PNG; for example, a folder C:\Clips\A and a snapshot name snap.jpg
                        // would give C:\Clips\A\snap.png.
                        imageFilename = Path.Combine(imageFilename, GameCaptureGlobals.CAPTURE_SNAPSHOT_FILENAME);
                        imageFilename = Path.ChangeExtension(imageFilename, GameCaptureGlobals.EXTENSION_PNG);
                        if (File.Exists(imageFilename))
                        {
                            imageThumbnail = new BitmapImage();
                            try
                            {
                                using (var stream = File.OpenRead(imageFilename))
                                {

                                    imageThumbnail.BeginInit();
                                    // OnLoad decodes the whole image during EndInit, so the file
                                    // stream can be closed when the using block ends without
                                    // losing the pixels.
                                    imageThumbnail.CacheOption = BitmapCacheOption.OnLoad;
                                    imageThumbnail.StreamSource = stream;
                                    imageThumbnail.EndInit();
                                    // Freezing makes the bitmap read-only, which lets the UI
                                    // thread use it even though it was created on the worker
                                    // thread.
                                    imageThumbnail.Freeze();

                                }
                            }
                            catch (Exception)
                            {
                                // Any read or decode failure leaves the entry without a thumbnail.
                                imageThumbnail = null;
                            }



                        }

                    }
                    // The provider id is cast straight to the enum; a value with no case in
                    // UpdateImageSource leaves the provider icon unset.
                    shareProvider = (VideoCapture_ShareProvider)manager.ProviderId;
                }
                Dispatcher.BeginInvoke(new UpdateImageFunc(UpdateImageSource), imageThumbnail, shareProvider);
            }


        }
        /// <summary>
        /// Runs on the UI thread and maps the provider to a named resource icon; None or any
        /// unlisted provider gives no icon. FindResource throws when a key is not found, and the
        /// catch below turns that into a missing icon.
        /// </summary>
        private void UpdateImageSource(BitmapImage imageThumbnail, VideoCapture_ShareProvider providerId)
        {
          ImageSource imageSource = null;
            try
            {

                switch (providerId)
                {
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.YouTube:
                        imageSource = this.FindResource("youTubeImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.Facebook:
                        imageSource = this.FindResource("facebookImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.Twitter:
                        imageSource = this.FindResource("twitterImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.AppleTV:
                        imageSource = this.FindResource("airplayImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.IPhone:
                        imageSource = this.FindResource("iPhoneImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.IPad:
                        imageSource = this.FindResource("iPadImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.SonyVegasPro:
                        imageSource = this.FindResource("sonyVegasImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.AdobePremiere:
                        imageSource = this.FindResource("AdobePremiereImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.MMaker:
                        imageSource = this.FindResource("MMakerImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.FileExportProgressive:
                        imageSource = this.FindResource("ProgressiveImageSource") as ImageSource;
                        break;

                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                        imageSource = this.FindResource("GameAudioImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                         imageSource = this.FindResource("LiveCommentaryImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam:
                        imageSource = this.FindResource("WebcamImageSource") as ImageSource;
                        break;
                    case Obvoto.VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                        imageSource = this.FindResource("SoundCaptureImageSource") as ImageSource;
                        break;


                }
                if (imageSource != null)
                {
                    imageSource.Freeze();
                }
            }
            catch (System.SystemException)
            {
                // Trap any errors here, best to just let it show a blank image in the upload list
            }

            // This is called on shutdown: In 2.7.2 started getting a null reference exception if image take too long to load.
            if (this.imageThumbnail == null)
            {
                return;
            }

            if (imageThumbnail != null)
            {
                // The bare name is the parameter, while this.imageThumbnail is the Image element
                // of the same name; a null parameter keeps whatever picture is already shown.
                this.imageThumbnail.Source = imageThumbnail;
            }

            if (imageSource != null)
            {
                imageProvider.Source = imageSource;
            }
        }

        /// <summary>
        /// Each of these three handlers only re-posts its arguments to the progress bar's
        /// dispatcher, so the matching UI method that touches controls runs on the UI thread
        /// whatever thread raised the event.
        /// </summary>
        void OnSetProgress(object sender, EventArgs e)
        {
            progressBarUpload.Dispatcher.BeginInvoke(new UploadEventHandler(OnSetProgressUI), sender, e);
        }

        void OnFinished(object sender, EventArgs e)
        {
            progressBarUpload.Dispatcher.BeginInvoke(new UploadEventHandler(OnFinishedUI), sender, e);
        }

        void OnFinishedAll(object sender, EventArgs e)
        {
            progressBarUpload.Dispatcher.BeginInvoke(new UploadEventHandler(OnFinishedAllUI), sender, e);
        }

        /// <summary>
        /// Expects the MultipleProgressManager itself as sender, since any other sender type would
        /// throw on the cast. The bar shows OverallProgress, and the status text is reassigned only
        /// when it differs.
        /// </summary>
        void OnSetProgressUI(object sender, EventArgs e)
        {
            MultipleProgressManager progressManager = (MultipleProgressManager)sender;
            if (progressManager != null)
            {
                var uploadManager = progressManager.SelectedUploadManager;


                if (uploadManager != null)
                {
                    if (textStatus.Text != uploadManager.StatusMessage)
                    {
                        textStatus.Text = uploadManager.StatusMessage;
                    }
                }
                progressBarUpload.Value = progressManager.OverallProgress;
            }
        }

        /// <summary>
        /// Expects a single UploadManager as sender. Resets the bar to 0 and shows that manager's
        /// status, but leaves the bar and cancel button visible; they are hidden in
        /// OnFinishedAllUI.
        /// </summary>
        void OnFinishedUI(object sender, EventArgs e)
        {
            UploadManager uploadManager = (UploadManager)sender;
            progressBarUpload.Value = 0;

            if (uploadManager != null)
            {
                if (textStatus.Text !=  uploadManager.StatusMessage)
                {
                    textStatus.Text = uploadManager.StatusMessage;
                }
            }
            else
            {
                return;

            }
        }

        /// <summary>
        /// Same handling as OnFinishedUI, and also hides the cancel button and progress bar once
        /// the overall finish event arrives.
        /// </summary>
        void OnFinishedAllUI(object sender, EventArgs e)
        {
            UploadManager uploadManager = (UploadManager)sender;
            progressBarUpload.Value = 0;

            if (uploadManager != null)
            {
                if (textStatus.Text != uploadManager.StatusMessage)
                {
                    textStatus.Text = uploadManager.StatusMessage;
                }
            }

            imageButtonCancel.Visibility = Visibility.Hidden;
            progressBarUpload.Visibility = Visibility.Hidden;
        }


        #endregion

        /// <summary>
        /// Cancels every upload of the progress manager, not only the selected one.
        /// </summary>
        private void ImageButton_Click(object sender, RoutedEventArgs e)
        {
            if (_progressManager != null)
            {
                _progressManager.CancelAllUploads();
            }
        }

        /// <summary>
        /// Clears the status of each manager in the list copied at construction.
        /// </summary>
        public void SetManagerStatusCleared()
        {
            foreach (var u in _uploadManagers)
            {
                u.SetStatusCleared();
            }
         }

        /// <summary>
        /// Removes the three progress and finish handlers added in UploadItem_Loaded. While they
        /// stay attached, the progress manager keeps a reference to this control and keeps posting
        /// updates to it.
        /// </summary>
        public void DetachEventHandler()
        {
            if (_progressManager != null)
            {
                 _progressManager.UploadProgressHandler -= OnSetProgress;
                _progressManager.UploadFinishedHandler -= OnFinished;
                _progressManager.UploadFinishedHandlerOverall -= OnFinishedAll;
            }
        }
    }
}
