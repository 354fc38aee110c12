/*
 * Keeps one overlay's on-screen rectangle in step with a COverlay record fetched from the owning
 * control bar, for image, webcam, browser and text sources. UpdateCurrentOverlaySet loads that
 * record and its visual settings. UserControl_Loaded then finds the host window and places the
 * control. Mouse handlers move it, resize it with edge snapping, crop it, pick chroma-key colors
 * and change its z-order, and each of these sets IsDirty. Geometry is held in window pixels while
 * the control is alive, and the *WithCropping getters and GetCurrentOverlay turn it back into
 * fractions of the parent. Static events pass z-order changes and removals to every window, and a
 * timer thread reports missing browser source files through the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Reflection;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.COM;
using Obvoto.VideoCapture;
using GameCapture.GameCaptureUI;
using GameCapture.Properties;
using SystemDrawingBrushes = System.Drawing.Brushes;
using SystemDrawingColor = System.Drawing.Color;
using SystemDrawingRectangle = System.Drawing.Rectangle;
using WpfColor = System.Windows.Media.Color;
using WpfPoint = System.Windows.Point;
using WpfColors = System.Windows.Media.Colors;
using WpfCursor = System.Windows.Input.Cursor;
using WpfBrush = System.Windows.Media.Brush;
using WpfSingleColor = System.Windows.Media.Color;
using WpfSize = System.Windows.Size;
using WpfWindow = System.Windows.Window;
using WpfGridLength = System.Windows.GridLength;
using WpfMatrix = System.Windows.Media.Matrix;
using WpfFormsCursor = System.Windows.Forms.Cursor;
using System.Threading;
using System.Windows.Media.Effects;

namespace GameCapture.Controls.WPF
{
    public partial class OverlayWindow : UserControl, IDisposable
    {
        /// <summary>
        /// Callback that refreshes a browser source after a delay. RefreshBrowserIfNeeded calls it
        /// with 50 and overlaySourceInfoID whenever the crop or the chroma-key settings change.
        /// </summary>
        public delegate void RefreshBrowserDelegate(int delay, string id);
        private RefreshBrowserDelegate refreshBrowserDelegate = null;
        /// <summary>
        /// Callback that reloads a browser source. It is called with a delay of 0 after a text
        /// overlay's format or path is edited, and a null value skips the reload.
        /// </summary>
        public delegate void ReloadBrowserDelegate(int delay, string id);
        private ReloadBrowserDelegate reloadBrowserDelegate = null;

        /// <summary>
        /// Reports a new size after each resize drag step. When a callback is supplied, the first
        /// constructor hides the settings button for non-text overlays.
        /// </summary>
        public delegate void SettingsChangedDelegate(OverlayWindow tempWindow, uint width, uint height);
        protected SettingsChangedDelegate OverlaySizeChangedCallback = null;

        /// <summary>
        /// Reads one of the Canvas attached offsets (left, top, right or bottom) of this control
        /// when a crop drag starts.
        /// </summary>
        private delegate double CroppingStartDelegate(UIElement element);

        /// <summary>
        /// The overlay record this window edits. GetOverlay supplies it, and
        /// UpdateCurrentOverlaySet and the z-order handler replace and dispose it. It is null until
        /// the first fetch, or when the control bar does not know OverlayId.
        /// </summary>
        protected COverlay overlay = null;
        protected GameCaptureControlBar parentControlBar = null;
        /// <summary>
        /// Guards IsActiveOverlay, which RemoveOverlay clears and GetOverlayCoordinates reads, so a
        /// removed window is not placed again.
        /// </summary>
        protected object lockObject = new object();

        /// <summary>
        /// Smallest size, in device-scaled units, at which the button bar is shown. CalculateBounds
        /// fills it in, and while it is still 0 HideIcons does nothing.
        /// </summary>
        protected double MinWidthWithIcons = 0;
        protected double MinHeightWithIcons = 0;

        /// <summary>
        /// Source bitmap of an image overlay, set only by the image constructor. When it is
        /// non-null, cropping cuts this bitmap directly instead of going through overlayPresenter.
        /// </summary>
        protected BitmapImage bmImage = null;
        /// <summary>
        /// Id of the browser source shown in this window. It is passed to the refresh and reload
        /// callbacks and to OverlayRemoved; while it is null or empty, no browser refresh or reload
        /// is requested.
        /// </summary>
        public string overlaySourceInfoID = null;

        uint overlayId;
        /// <summary>
        /// Unselected windows draw their border in this near-white color.
        /// </summary>
        static WpfColor colorBackground = new WpfColor { A = 255, R = 245, G = 245, B = 245 };
        static WpfColor colorBorder = WpfColor.FromRgb(15, 113, 217);
        /// <summary>
        /// Border color while crop mode is on. IsSelected and IsInCroppingMode prefer it over the
        /// selection color.
        /// </summary>
        static WpfColor colorBorderInCroppingMode = WpfColor.FromRgb(50, 217, 50);
        protected bool isInCroppingMode = false;
        /// <summary>
        /// Canvas offset of the control when a left or top crop drag starts. The move handlers add
        /// the clamped mouse delta to it.
        /// </summary>
        protected double cropstartPoint = 0;
        /// <summary>
        /// True from PrepareCropping until the left-button-up handler commits tempCroppingRect into
        /// the overlay.
        /// </summary>
        protected bool startedCropping = false;

        protected bool isInColorPickingMode = false;

        /// <summary>
        /// The chroma-key popover currently open. It is closed when the window is deselected or the
        /// image is clicked, and replaced when the options are opened again.
        /// </summary>
        PopoverWindow activePopover = null;
        /// <summary>
        /// Calls WarningTimer once per second on a thread-pool thread while the control is visible
        /// and shows a browser or dynamic text overlay.
        /// </summary>
        private System.Threading.Timer warningTimer = null;
        private bool warningVisible = false;
        private string warningText = "";

        /// <summary>
        /// For non-image sources, receives the cropping and shader settings and supplies the
        /// D3DImage the window shows. Image overlays crop bmImage themselves.
        /// </summary>
        public OverlayPresenter overlayPresenter = null;
        /// <summary>
        /// Set by the image constructor. It makes UserControl_Loaded pick a starting size from the
        /// image's pixel size, which UpdateSizeAndPosition applies once before clearing the flag.
        /// </summary>
        protected bool sizeByImage = false;
        protected bool disposed = false;
        // Window state.
        protected bool isSelected = false;
        /// <summary>
        /// Static, so the setting applies to every overlay window. When false, holding Ctrl never
        /// keeps other windows selected.
        /// </summary>
        public static bool allowMultiSelect = true;
        public static bool snapSizingToEdges = true;
        /// <summary>
        /// Largest allowed size as a multiple of the parent window, so a 1000 pixel wide parent
        /// lets an overlay grow to 2000 pixels wide.
        /// </summary>
        static double sizingMaxWidth = 2.0;
        static double sizingMaxHeight = 2.0;

        /// <summary>
        /// The host window, found in UserControl_Loaded. Until then, most layout, movement and
        /// sizing methods return without doing anything.
        /// </summary>
        WpfWindow parentWindow = null;

        // For drag-and-drop operations, the new origin.  Irrelevant after the
        // overlay has been drawn.
        public EGCPoint dragAndDropLocation = null;

        /// <summary>
        /// When true, a plain resize drag changes the aspect ratio freely and holding Left Shift
        /// keeps it, the reverse of the default.
        /// </summary>
        protected bool hasUserDefinedAspectratio = false;

        /// <summary>
        /// Set whenever the user moves or resizes the window.
        /// </summary>
        public bool needsSceneReloadingIfBrowserStarts = false;
        public bool needsSceneReloadingIfWebcamStarts = false;

        /// <summary>
        /// Both events are static. Each window subscribes its own z-order handler, and every
        /// removal delegate passed to a constructor is added to the same event, so all of them see
        /// every raise.
        /// </summary>
        public static event ZOrderChangedDelegate ZOrderChanged;
        public static event RemovedDelegate OverlayRemoved;
        public delegate void ZOrderChangedDelegate();
        public delegate void RemovedDelegate(uint id, string browserID = "");

        public uint OverlayId {
            get { return overlayId; }
            set { overlayId = value; }
        }
        /// <summary>
        /// The overlay's stored z-order, or -1 while no overlay is loaded.
        /// </summary>
        public int ZOrder {
            get {
                if (overlay != null) {
                    return overlay.mZOrder;
                }
                return -1;
            }
        }
        public bool PreserveAspectRatio { get; set; }
        /// <summary>
        /// Turns the window's visible top-left back into the uncropped source's top-left as a
        /// fraction of the parent, the inverse of GetOverlayCoordinates. Example: a 200 pixel wide
        /// window showing a crop 0.5 wide at origin 0.25 stands for an uncropped width of 400 and
        /// an offset of 100. At Canvas left 300 in a 1000 pixel parent this gives (300 - 100) /
        /// 1000 = 0.2. Before layout, with no parent and a NaN size, the stored mCenter is
        /// returned; other unknown cases give -1.
        /// </summary>
        public EGCPoint OverlayLocationWithCropping
        {
            get {
                double left = -1;
                double top = -1;
                if (parentWindow != null && overlay != null) {
                    double scaleFactorX = this.Width / overlay.mCropping.size.width;
                    double offsetX = scaleFactorX * overlay.mCropping.origin.x;
                    double scaleFactorY = this.Height / overlay.mCropping.size.height;
                    double offsetY = scaleFactorY * overlay.mCropping.origin.y;
                    
                    left = (Canvas.GetLeft(this) - offsetX) / parentWindow.Width;
                    top = (Canvas.GetTop(this) - offsetY) / parentWindow.Height;
                }
                else if (double.IsNaN(this.Width) && double.IsNaN(this.Height) && overlay != null && overlay != null) {
                    return overlay.mCenter;
                }
                return new EGCPoint(left, top);
            }
        }
        /// <summary>
        /// Window size as a fraction of the parent. Without a parent and before layout, it uses the
        /// stored height and a width rebuilt as that height times mAspectRatio; otherwise it
        /// returns -1 for both.
        /// </summary>
        public EGCSize OverlaySize
        {
            get {
                double width = -1;
                double height = -1;
                if (parentWindow != null) {
                    width = this.Width / parentWindow.Width;
                    height = this.Height / parentWindow.Height;
                }
                else if (double.IsNaN(this.Width) && double.IsNaN(this.Height) && overlay != null) {

                    width = overlay.mSize.height * overlay.mAspectRatio;
                    height = overlay.mSize.height;
                }
                return new EGCSize(width, height);
            }
        }
        /// <summary>
        /// Uncropped size as a fraction of the parent: the visible fraction divided by the crop
        /// size. Example: a 200 by 150 window in a 1000 by 600 parent is 0.2 by 0.25, and with a
        /// crop of 0.5 by 0.75 this becomes 0.4 by about 0.333. Negative results are raised to 0,
        /// and before layout the stored height and the cropped-part aspect ratio are used.
        /// </summary>
        public EGCSize OverlaySizeWithCropping
        {
            get {
                double width = -1;
                double height = -1;
                if (overlay != null) {
                    if (parentWindow != null) {
                        width = this.Width / parentWindow.Width;
                        height = this.Height / parentWindow.Height;
                        double currentCroppingWidth = 1.0;
                        double currentCroppingHeight = 1.0;
                        currentCroppingWidth /= overlay.mCropping.size.width;
                        currentCroppingHeight /= overlay.mCropping.size.height;
                        width = Math.Max(width * currentCroppingWidth, 0);
                        height = Math.Max(height * currentCroppingHeight, 0);
                    }
                    else if (double.IsNaN(this.Width) && double.IsNaN(this.Height)) {
                        width = overlay.mSize.height * overlay.GetAspectRatioForCroppedPart();
                        height = overlay.mSize.height;
                    }
                }
                return new EGCSize(width, height);
            }
        }

        /// <summary>
        /// The getter returns aspectRatio, the visible width over height, multiplied by crop height
        /// over crop width, which gives the uncropped ratio. Example: a visible ratio of 2 with a
        /// crop 0.5 wide and 1 high reads back as 4. The setter stores its value in aspectRatio
        /// unchanged.
        /// </summary>
        public double OverlayAspectRatio
        { get {
                double currentCroppingRatio = 1.0;
                if( overlay != null) {
                    currentCroppingRatio = overlay.mCropping.size.height / overlay.mCropping.size.width;
                }

                return aspectRatio * currentCroppingRatio; }
            set { aspectRatio = value; }
        }

        /// <summary>
        /// Transparency between 0 and 1; the image opacity is its complement.
        /// </summary>
        protected double overlayTransparency = 0;

        public COverlayCustomWebpageData CustomSource
        {
            get {
                if (overlay != null) {
                    return overlay.GetCustomSource();
                }
                return null;
            }
        }

        /// <summary>
        /// Fully transparent gray used as the control background.
        /// </summary>
        protected readonly System.Windows.Media.Color windowBackgroundColor = System.Windows.Media.Color.FromArgb(0, 128, 128, 128);
        public bool IsActiveOverlay { get; set; }
        public bool IsDirty { get; set; }
        /// <summary>
        /// Write-only. Assigning a D3DImage makes it the source of the image element.
        /// </summary>
        public System.Windows.Interop.D3DImage D3DImage {
            set {
                imgelt.Source = value;
            }
        }

        public double OverlayTransparency
        {
            get { return overlayTransparency; }
            set {
                // Values are clamped to 0 through 1 first, so 1.5 gives transparency 1 and opacity
                // 0, and 0.3 gives opacity 0.7. The value is stored even when the image element
                // does not exist yet.
                double transparency = Math.Max(Math.Min(value, 1), 0);
                overlayTransparency = transparency;
                if (imgelt == null) {
                    return;
                }
                imgelt.Opacity = 1.0 - transparency;
            }
        }

        /// <summary>
        /// Window size at the start of a resize or crop drag. The move handlers compute new sizes
        /// from these rather than from the current size, so each step uses the total mouse movement
        /// since the drag began.
        /// </summary>
        protected double originalWidth;
        protected double originalHeight;
        /// <summary>
        /// Visible width over height. It is set from the image, from the cropped overlay or by a
        /// resize, and UserControl_Loaded and the resize handler return early while it is 0 or
        /// less.
        /// </summary>
        protected double aspectRatio;
        /// <summary>
        /// Starting pixel size of an image overlay, worked out in UserControl_Loaded.
        /// UpdateSizeAndPosition turns it into fractions of the parent.
        /// </summary>
        protected double minMaxHeight;
        protected double minMaxWidth;
        /// <summary>
        /// Screen point where a resize drag started.
        /// </summary>
        protected WpfPoint resizeOrigin;
        /// <summary>
        /// Screen point where a crop drag started.
        /// </summary>
        protected WpfPoint croppingOrigin;
        /// <summary>
        /// Crop rectangle being edited during a crop drag, in fractions of the source. It is null
        /// outside a drag.
        /// </summary>
        protected EGCRect tempCroppingRect;
        // the webcam's place on the game video, in hundredths of the canvas (set by the control bar)
        public SystemDrawingRectangle GameVideoRect { get; set; }

        /// <summary>
        /// Static and shared by all windows. LoadLocalization replaces both with localized text
        /// each time a window is created.
        /// </summary>
        protected static string openCroppingModeTooltip = "STRING_102605";
        protected static string closeCroppingModeTooltip = "STRING_102649";


        public bool IsSelected
        {
            get { return isSelected; }
            // Selecting picks the crop-mode or the normal border color and, if the button bar is
            // collapsed, runs CheckIconVisibility again. Deselecting leaves crop mode and color
            // picking, closes any open popover and hides the buttons, so an unselected window
            // never keeps an editing mode.
            set {
                isSelected = value;
                if (isSelected) {
                    if (isInCroppingMode) {
                        backgroundRect.Stroke = new SolidColorBrush(colorBorderInCroppingMode);
                    }
                    else {
                        backgroundRect.Stroke = new SolidColorBrush(colorBorder);
                    }
                    if (gridButtonsContainer.Visibility == Visibility.Collapsed) {
                        CheckIconVisibility();
                    }
                }
                else {
                    backgroundRect.Stroke = new SolidColorBrush(colorBackground);

                    if (isInCroppingMode) {
                        IsInCroppingMode = false;
                    }
                    if (isInColorPickingMode) {
                        IsInColorPickingMode = false;
                    }
                    if (activePopover != null) {
                        activePopover.Close();
                        activePopover = null;
                    }

                    HideIcons();
                }
                InvalidateVisual();
            }
        }

        public bool IsInCroppingMode
        {
            get { return isInCroppingMode; }
            // A real change enters crop mode by selecting this window, swaps the tooltip and menu
            // text, and switches between crop handles and sizing handles through UpdateCroppingUI.
            // It also recolors the border. Setting the current value again only reapplies the
            // tooltip and menu text, which the constructors use after LoadLocalization to show the
            // localized strings.
            set {
                if (value != isInCroppingMode) {
                    isInCroppingMode = value;
                    if (isInCroppingMode) {
                        SelectMe();
                        if (buttonCropping != null) {
                            buttonCropping.ToolTip = closeCroppingModeTooltip;
                            miToggleCroppingMode.Header = closeCroppingModeTooltip;
                        }
                    }
                    else {
                        if (buttonCropping != null) {
                            buttonCropping.ToolTip = openCroppingModeTooltip;
                            miToggleCroppingMode.Header = openCroppingModeTooltip;
                        }
                    }
                    UpdateCroppingUI();
                    if (value) {
                        backgroundRect.Stroke = new SolidColorBrush(colorBorderInCroppingMode);
                    }
                    else {
                        if (isSelected) {
                            backgroundRect.Stroke = new SolidColorBrush(colorBorder);
                        }
                        else {
                            backgroundRect.Stroke = new SolidColorBrush(colorBackground);
                        }
                    }
                    InvalidateVisual();
                }
                else if (buttonCropping != null) {
                    if (isInCroppingMode) {
                        buttonCropping.ToolTip = closeCroppingModeTooltip;
                        miToggleCroppingMode.Header = closeCroppingModeTooltip;
                    }
                    else {
                        buttonCropping.ToolTip = openCroppingModeTooltip;
                        miToggleCroppingMode.Header = openCroppingModeTooltip;
                    }
                }
            }
        }

        /// <summary>
        /// Used as SelectMe(!IsMultiSelectKeyDown), so clicking with either Ctrl key held adds this
        /// window to the selection instead of replacing it.
        /// </summary>
        private bool IsMultiSelectKeyDown {
            get {
                return allowMultiSelect && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl));
            }
        }

        public bool IsEmptyWindowForEditing { get; set; }
        public bool IsInColorPickingMode {
            get { return isInColorPickingMode; }
            // Turning picking on also turns crop mode off. The cursor then changes to the pipette,
            // and turning picking off restores the default cursor.
            set { isInColorPickingMode = value;
                if(value == true){
                    IsInCroppingMode = false;
                }
                UpdateCursorForColorpicking();
            }
        }


        /// <summary>
        /// Chroma-key settings copied from the overlay by UpdateCurrentOverlaySet and written back
        /// by GetCurrentOverlay. The Set methods below change them and push them to the shader.
        /// </summary>
        public bool UseChromaKey { get; set; }
        public WpfColor ChromaKeyColor { get; set; }
        public double ChromaKeyTolerance { get; set; }
        public double ChromaKeyFeatherRange { get; set; }
        public double ChromaKeyChromaCorrect { get; set; }
        public double ChromaKeyDeltaCSCale { get; set; }

        /// <summary>
        /// The far edges in canvas coordinates. Resizing uses them to keep the right or bottom edge
        /// fixed while growing westwards or northwards.
        /// </summary>
        private double RightEdge {
            get {
                return Canvas.GetLeft(this) + this.Width;
            }
        }

        private double BottomEdge {
            get {
                return Canvas.GetTop(this) + this.Height;
            }
        }

        /// <summary>
        /// Pixels of an overlay that must stay on the canvas while moving. It is -1 when the host
        /// is not an OverlayPanel, and MoveByDelta then keeps the whole window inside instead.
        /// </summary>
        private double MinimumVisibleEdgeSize {
            get {
                OverlayPanel panel = parentWindow as OverlayPanel;
                if (panel != null) {
                    return panel.overlayCanvas.MinimumVisibleElementEdgeSize;
                }
                return -1;
            }
        }

        /// <summary>
        /// Distance within which a resized edge snaps to a canvas edge. When the host is not an
        /// OverlayPanel, DragCanvas's default is used.
        /// </summary>
        public double SnapToEdgeWidth {
            get {
                if (parentWindow is OverlayPanel) {
                    return (parentWindow as OverlayPanel).SnapToEdgeWidth;
                }
                else {
                    return DragCanvas.DefaultSnapToEdgeWidth;
                }
            }
        }

        /// <summary>
        /// Shader settings built by LoadCKEffectParameters and handed to the presenter through
        /// CKEffectParameters.
        /// </summary>
        private ShaderParameters ckEffectParameters;

        #region constructor & destructor


        /// <summary>
        /// Constructor for overlays whose picture comes from a presenter. Errors while loading the
        /// XAML are logged and swallowed, and errors in the rest of the setup are swallowed without
        /// logging. Settings-button rule: text overlays always show it and hide chroma key, and
        /// static browsers hide it. Otherwise it shows only when no size-changed callback is given.
        /// </summary>
        public OverlayWindow (GameCaptureControlBar managingControlBar, uint overlayId,
            OverlayWindow.RemovedDelegate overlayRemovedDelegate = null, bool isEmptyWindowForEditing = false,
            bool userDefinedAspectratio = false, SettingsChangedDelegate overlaySizeChangedCallback = null,
            RefreshBrowserDelegate refreshBrowser = null, ReloadBrowserDelegate reloadBrowser = null,
            bool isStaticBrowser = false)
        {
            try {
                InitializeComponent();
                SetCroppingCursors(new EGCRect(0, 0));
            }
            catch (System.Windows.Markup.XamlParseException ex) {
                if (ex.InnerException != null) {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, ex.InnerException.Message);
                }
                Game.DumpException(ex, true, true);
            }
            catch (Exception ex) {
                Game.DumpException(ex, true, true);
            }
            try {
                buttonCropping.Visibility = Visibility.Visible;
                parentControlBar = managingControlBar;
                OverlayId          = overlayId;
                IsEmptyWindowForEditing  = isEmptyWindowForEditing;
                IsDirty            = false;
                PreserveAspectRatio = true;

                ZOrderChanged += new ZOrderChangedDelegate(OverlayWindow_ZOrderChanged);

                IsActiveOverlay     = true;
                this.Opacity        = 1.0f;
                    
                // Adding a null delegate leaves the event unchanged.
                OverlayRemoved    += overlayRemovedDelegate;

                LoadLocalization();

                // Paste is enabled only if the control bar holds a copied overlay right now; this
                // state is read only once, here.
                miPaste.IsEnabled = Game.UiManager.ControlBar.IsCopiedOverlayAvailable();

                // The field is already false, so this only applies the localized crop tooltip that
                // LoadLocalization just set.
                IsInCroppingMode = false;

                this.Background = new SolidColorBrush(windowBackgroundColor);

                this.Opacity = 1.0;

                Obvoto.VideoCapture.COverlay o = GetOverlay(overlayId);

                // GetOverlay returns null when there is no control bar or the id is unknown. In
                // that case only isStaticBrowser and the callback decide the settings button.
                if (o != null) {
                    Obvoto.VideoCapture.VideoOverlayType mType = GetOverlay(overlayId).GetOverlaySourceVideoType();
                    if( mType == VideoOverlayType.VideoOverlayType_BrowserTextStatic || mType == VideoOverlayType.VideoOverlayType_BrowserTextDynamic) {
                        buttonSettings.Visibility = Visibility.Visible;
                        buttonChromaKey.Visibility = Visibility.Collapsed;
                    }
                    else if (isStaticBrowser) {
                        buttonSettings.Visibility = Visibility.Collapsed;
                    }
                    else {
                        buttonSettings.Visibility = overlaySizeChangedCallback == null ? Visibility.Visible : Visibility.Collapsed;
                    }
                }
                else if (isStaticBrowser) {
                    buttonSettings.Visibility = Visibility.Collapsed;
                }
                else {
                    buttonSettings.Visibility = overlaySizeChangedCallback == null ? Visibility.Visible : Visibility.Collapsed;
                }

                hasUserDefinedAspectratio = userDefinedAspectratio;

                OverlaySizeChangedCallback = overlaySizeChangedCallback;

                refreshBrowserDelegate = refreshBrowser;
                reloadBrowserDelegate = reloadBrowser;
            }
            catch { }
        }

        /// <summary>
        /// Constructor for still-image overlays. The file is read through System.Drawing, converted
        /// to a WPF bitmap and kept in bmImage for cropping, and a missing file throws. Unlike the
        /// first constructor, errors after the XAML has loaded reach the caller. The settings and
        /// chroma-key buttons are hidden, and originPoint waits in dragAndDropLocation until
        /// UpdateCurrentOverlaySet places the overlay there.
        /// </summary>
        public OverlayWindow (GameCaptureControlBar managingControlBar, uint overlayId, string imagePath,
            bool sizeByImage, OverlayWindow.RemovedDelegate overlayRemovedDelegate = null, EGCPoint originPoint = null)
        {
            try {
                InitializeComponent();
                SetCroppingCursors(new EGCRect(0, 0));
            }
            catch (System.Windows.Markup.XamlParseException ex) {
                if(ex.InnerException != null) {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, ex.InnerException.Message);
                }
                Game.DumpException(ex, true, true);
            }
            catch (Exception ex) {
                Game.DumpException(ex, true, true);
            }
            OverlayId          = overlayId;
            parentControlBar = managingControlBar;
            IsDirty            = false;
            PreserveAspectRatio = true;

            ZOrderChanged += new ZOrderChangedDelegate(OverlayWindow_ZOrderChanged);

            buttonSettings.Visibility = Visibility.Collapsed;
            if (System.IO.File.Exists(imagePath)) {
                bmImage = new BitmapImage();

                if (bmImage != null) {
                    try {
                        System.Drawing.Image image = new System.Drawing.Bitmap(imagePath);
                        bmImage = GraphicsHelper.ToWpfBitmap(image);
                        imgelt.Source = bmImage;
                        // The System.Drawing bitmap is disposed once converted; later crops use
                        // bmImage.
                        image.Dispose();

                        this.sizeByImage = sizeByImage;
                    }
                    catch (Exception ex) {
                        throw ex;
                    }

                    IsActiveOverlay     = true;
                 }
            } else {
                throw new Exception(imagePath + @" not found.");
            }

            dragAndDropLocation = originPoint;

            OverlayRemoved      += overlayRemovedDelegate;

            LoadLocalization();

            miPaste.IsEnabled = Game.UiManager.ControlBar.IsCopiedOverlayAvailable();

            IsInCroppingMode = false;

            this.Background = new SolidColorBrush(windowBackgroundColor);

            this.Opacity = 1.0;

            buttonChromaKey.Visibility = Visibility.Collapsed;
        }



        /// <summary>
        /// Finalizer. It runs Dispose(false), which also disposes the overlay record if Dispose was
        /// never called.
        /// </summary>
        ~OverlayWindow()
        {
            Dispose(false);
        }

        /// <summary>
        /// Replaces the overlay record with a new one from the control bar and copies its settings
        /// into the window: a pending drop point, the aspect ratio, z-index, transparency and
        /// chroma key. The chroma-key setters run with initiating true, so loading does not mark
        /// the window dirty. UserControl_Loaded returns early while aspectRatio is 0 or less, and
        /// this method sets it first.
        /// </summary>
        public void UpdateCurrentOverlaySet()
        {
            if (overlay != null) {
                overlay.Dispose();
                overlay = null;
            }
            overlay = GetOverlay(OverlayId);

            // The drop point is applied once and then cleared, so a later reload keeps the stored
            // position.
            if (dragAndDropLocation != null && overlay != null) {
                overlay.mCenter = dragAndDropLocation;
                dragAndDropLocation = null;
            }

            if (overlay != null) {
                // For image overlays the ratio and the source size come from the bitmap. The ratio
                // is also stored as the original ratio, which Restore original aspect ratio goes
                // back to.
                if (sizeByImage) {
                    if (imgelt != null) {
                        aspectRatio = imgelt.Source.Width / imgelt.Source.Height;

                        BitmapSource bitmapSource = (BitmapSource)imgelt.Source;
                        overlay.SetSourceSize(new EGCSize(bitmapSource.PixelWidth, bitmapSource.PixelHeight));
                        overlay.mOriginalAspectRatio = aspectRatio;
                        overlay.UpdateAspectRatioFromSource();
                    }
                }
                else {
                    aspectRatio = overlay.GetAspectRatioForCroppedPart();
                }

                
                Canvas.SetZIndex(this, overlay.mZOrder);
                OverlayTransparency = overlay.mTransparency;
                
                SetUseChromaKey(overlay.mUseChromaKey, true);
                // The packed color integer is split into bytes in machine order. On a
                // little-endian machine the lowest byte becomes red, the next green, the next blue
                // and the highest alpha. Any exception falls back to green.
                byte[] bytes = BitConverter.GetBytes(overlay.GetChromaColorAsInt());
                try {
                    SetChromaKeyColor(WpfColor.FromArgb(bytes[3], bytes[0], bytes[1], bytes[2]), true);
                }
                catch (Exception) {
                    SetChromaKeyColor(WpfColors.Green, true);
                }
                ChromaKeyTolerance = overlay.mChromaTolerance;
                ChromaKeyFeatherRange = overlay.mChromaFeather;
                ChromaKeyChromaCorrect = overlay.mChromaCorrect;
                ChromaKeyDeltaCSCale = overlay.mDeltaCScale;
                LoadCKEffectParameters();
            }

            // Runs even without an overlay, in which case it returns at once.
            UpdateCroppedImage();
        }



        /// <summary>
        /// Shows a crop of the source. croppingRect is in fractions of the source, and null means
        /// the overlay's stored crop. Image overlays cut bmImage: an 800 by 600 bitmap with origin
        /// 0.25, 0.1 and size 0.5, 0.8 gives the pixel rectangle 200, 60, 400, 480. If that
        /// rectangle does not fit the bitmap, the exception is ignored and the previous picture
        /// stays. Other sources hand a new rectangle to overlayPresenter. Every call then requests
        /// a browser refresh.
        /// </summary>
        private void UpdateCroppedImage(EGCRect croppingRect = null)
        {
            if (overlay == null) {
                return;
            }

            if (croppingRect == null) {
                // A new rectangle is built, so later edits to it leave overlay.mCropping
                // untouched.
                croppingRect = new EGCRect(
                    overlay.mCropping.size.width, overlay.mCropping.size.height, overlay.mCropping.origin.x, overlay.mCropping.origin.y);
            }

            SetCroppingCursors(croppingRect);

            if (bmImage != null) {
                try {
                    int left = (int)(bmImage.PixelWidth * croppingRect.origin.x);
                    int top = (int)(bmImage.PixelHeight * croppingRect.origin.y);
                    int width = (int)(bmImage.PixelWidth * croppingRect.size.width);
                    int height = (int)(bmImage.PixelHeight * croppingRect.size.height);

                    CroppedBitmap croppedBitmap = new CroppedBitmap(bmImage, new System.Windows.Int32Rect(left, top, width, height));
                    imgelt.Source = croppedBitmap;
                }
                catch (Exception) {

                }
            }
            else if (overlayPresenter != null) {
                // A new rectangle with the same values is handed over, so the presenter does not
                // hold croppingRect itself.
                overlayPresenter.Cropping = new EGCRect(croppingRect.size.width, croppingRect.size.height, croppingRect.origin.x, croppingRect.origin.y);
                if (overlayPresenter.Cropping != croppingRect && parentWindow != null) {
                    parentWindow.InvalidateVisual();
                }
            }

            RefreshBrowserIfNeeded();

        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the overlay record at most once; later calls do nothing. The z-order handler is
        /// unsubscribed inside the same check, so that only happens while a record is held.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed == false) {
                if (overlay != null) {
                    ZOrderChanged -= new ZOrderChangedDelegate(OverlayWindow_ZOrderChanged);
                    overlay.Dispose();
                    overlay = null;
                }
                disposed = true;
            }
        }
        #endregion

        #region Moving/Resizing/Layout

        /// <summary>
        /// Places the window from the overlay record once the host window has a positive size. For
        /// image overlays the first call turns the pixel size chosen in UserControl_Loaded into
        /// fractions of the parent and clears sizeByImage, so later calls use the stored size. It
        /// then fills in a missing original aspect ratio from the source's original pixel size, for
        /// non-browser sources and size-locked browsers.
        /// </summary>
        public void UpdateSizeAndPosition() {
            if (parentWindow == null) {
                return;
            }
            if (parentWindow.Width <= 0)
                return;
            if (parentWindow.Height <= 0)
                return;
            if (overlay == null)
                return;

            if (sizeByImage) {
                if (minMaxWidth > 0) {
                    overlay.mSize.width = minMaxWidth / parentWindow.Width;
                }
                if (minMaxHeight > 0) {
                    overlay.mSize.height = minMaxHeight / parentWindow.Height;
                }
                sizeByImage = false;
            }

            WpfPoint location;
            System.Windows.Size size;
            if (!GetOverlayCoordinates(ref overlay, out location, out size))
                return;

            Canvas.SetLeft(this, location.X);
            Canvas.SetTop(this,  location.Y);
            this.Width      = size.Width;
            this.Height     = size.Height;

            if (overlay.mOriginalAspectRatio == 0 &&  (overlay.IsBrowser() == false || overlay.IsSizeLockedBrowser()))
            {
                var src = overlay.GetOverlaySourceForUI();
                overlay.mOriginalAspectRatio =  (src.mOriginalSizePixel.width / src.mOriginalSizePixel.height);
            }
        }


        /// <summary>
        /// Turns the overlay's parent fractions into window pixels. The parent height times
        /// mSize.height gives the uncropped height, and times mAspectRatio the uncropped width. The
        /// crop origin then offsets the position and the crop size shrinks the window; mCenter
        /// serves as the uncropped top-left. Example: parent 1000 by 600, height 0.5 and ratio 1.6
        /// give 480 by 300. A crop at 0.25, 0 of size 0.5, 1 gives 240 by 300 at left 1000 * 0.1 +
        /// 120 = 220 for mCenter.x 0.1.
        /// </summary>
        private bool GetOverlayCoordinates(ref COverlay overlay, out WpfPoint location, out System.Windows.Size size) {

            location = new WpfPoint();
            size     = new System.Windows.Size();

            if (parentWindow == null) {
                return false;
            }

            // Returns false, leaving the window where it is, once RemoveOverlay has marked the
            // overlay inactive.
            lock (lockObject) {
                if (!IsActiveOverlay)
                    return false;
            }

            double height = parentWindow.Height * overlay.mSize.height;
            double width  = height * overlay.mAspectRatio;

            double visibleOffsetX = 0;
            double visibleOffsetY = 0;

            visibleOffsetX = overlay.mCropping.origin.x * width;
            visibleOffsetY = overlay.mCropping.origin.y * height;

            height *= overlay.mCropping.size.height;
            width  *= overlay.mCropping.size.width;

            size.Width = Math.Max(width, 0);
            size.Height = Math.Max(height, 0);

            double left = parentWindow.Width  * overlay.mCenter.x + visibleOffsetX;
            double top  = parentWindow.Height * overlay.mCenter.y + visibleOffsetY;


            // The position is pulled back so at least 3 pixels of the window stay on the canvas. A
            // 240 wide window at left -300 moves to -237, and one at left 1200 in a 1000 wide
            // parent moves to 997.
            if (left + size.Width <= 0)
                left = 3 - size.Width;
            if (left >= parentWindow.Width)
                left = parentWindow.Width - 3;

            if (top + size.Height <= 0)
                top = 3 - size.Height;
            if (top >= parentWindow.Height)
                top = parentWindow.Height - 3;

            location.X = left;
            location.Y = top;

            return true;
        }

        /// <summary>
        /// Works out the minimum sizes. It returns early until every button exists and a host is
        /// known.
        /// </summary>
        private void CalculateBounds() {
            if (parentWindow == null) {
                return;
            }

            if (buttonZorderBwd == null) {
                return;
            }

            if (buttonZorderFwd == null) {
                return;
            }

            if (buttonGrow == null) {
                return;
            }

            if (buttonClose == null) {
                return;
            }

            if (buttonChromaKey == null ||
                buttonTransparency == null) {
                return;
            }
            if (buttonSettings == null) {
                return;
            }

            // The bar needs the z-order buttons, the grow column and the crop button. The
            // settings, chroma-key and transparency buttons count when they are visible, or always
            // for webcams and browsers.
            double minWidthForIcons = buttonZorderBwd.ActualWidth + buttonZorderFwd.ActualWidth + GetColumnWidth(buttonGrow);

            if (overlay != null) {
                if (buttonSettings.IsVisible || overlay.IsWebcam() || overlay.IsBrowser()) {
                    minWidthForIcons += buttonSettings.ActualWidth;
                }
                minWidthForIcons += buttonCropping.ActualWidth;
                if (buttonChromaKey.IsVisible || overlay.IsWebcam() || overlay.IsBrowser()) {
                    minWidthForIcons += buttonChromaKey.ActualWidth;
                }
                if (buttonTransparency.IsVisible || overlay.IsWebcam() || overlay.IsBrowser()) {
                    minWidthForIcons += buttonTransparency.ActualWidth;
                }
            }

            double dx = 1.0f;
            double dy = 1.0f;

            PresentationSource source = PresentationSource.FromVisual(this);
            // Without a presentation source the scale stays 1, as at 96 dpi.
            if (source != null && source.CompositionTarget != null) {
                // The composition target gives us the matrix mapping 96 dpi to device dpi.
                // The M11 (first quadrant of the matrix) entry is the display device's x-axis scaling.
                // The M22 (third quadrant of the matrix) entry is the display device's y-axis scaling.
                WpfMatrix m = source.CompositionTarget.TransformToDevice;
                dx = m.M11;
                dy = m.M22;
            }

            // The sum is padded by 30 percent plus 24 and then scaled to device pixels. Example at
            // 125 percent scale with 100 units of buttons: (130 + 24) * 1.25 = 192.5.
            MinWidthWithIcons   = dx * ((1.3 * minWidthForIcons) + 24);
            MinHeightWithIcons  = dy * 42;

            MinWidth  = 10 * dx;
            MinHeight = 9  * dy;
        }

        /// <summary>
        /// Width of the grid column that holds the control. Only fixed pixel widths count; Auto or
        /// star columns, out-of-range columns, a null control or a missing grid give 0.
        /// </summary>
        private double GetColumnWidth(UIElement control)
        {
            if (gridMain == null) {
                return 0;
            }

            if (control == null) {
                return 0;
            }

            int column = Grid.GetColumn((UIElement)control);
            if (column < 0 || column >= gridMain.ColumnDefinitions.Count)
                return 0;

            WpfGridLength gl = gridMain.ColumnDefinitions[(int)column].Width;

            if (gl.IsAbsolute == false)
                return 0;

            return gl.Value;
        }

        /// <summary>
        /// Moves by delta pixels and clamps the result. Inside an OverlayPanel at least
        /// MinimumVisibleEdgeSize pixels must stay visible: with 20 and a 200 wide window, left
        /// stays between -180 and the parent width minus 20. Otherwise the window must lie fully
        /// inside the parent. It marks the window dirty and flags the browser scene for reloading.
        /// </summary>
        public void MoveByDelta(EGCPoint delta)
        {
            if (parentWindow == null) {
                return;
            }
            double left = Canvas.GetLeft(this);
            double top = Canvas.GetTop(this);
            left += delta.x;
            top += delta.y;

            if(MinimumVisibleEdgeSize > -1) {
                left = Math.Max(left, MinimumVisibleEdgeSize - this.Width);
                top = Math.Max(top, MinimumVisibleEdgeSize - this.Height);

                left = Math.Min(left, parentWindow.Width - MinimumVisibleEdgeSize);
                top = Math.Min(top, parentWindow.Height - MinimumVisibleEdgeSize);
            }
            else {
                left = Math.Max(left, 0);
                top = Math.Max(top, 0);

                left = Math.Min(left, parentWindow.Width - this.Width);
                top = Math.Min(top, parentWindow.Height - this.Height);
            }
            

            Canvas.SetLeft(this, left);
            Canvas.SetTop(this, top);


            IsDirty = true;
            needsSceneReloadingIfBrowserStarts = true;
        }

        /// <summary>
        /// Tests the same bounds as MoveByDelta without moving; it needs a host window.
        /// </summary>
        public bool CanMoveByDelta(EGCPoint delta)
        {

            double left = Canvas.GetLeft(this) + delta.x;
            double top = Canvas.GetTop(this) + delta.y;

            if (MinimumVisibleEdgeSize > -1) {

                return left >= (MinimumVisibleEdgeSize - this.Width) && left <= (parentWindow.Width - MinimumVisibleEdgeSize) &&
                       top  >= (MinimumVisibleEdgeSize - this.Height) && top  <= (parentWindow.Height - MinimumVisibleEdgeSize);

            }

            if (left < 0)
                return false;

            if (left > parentWindow.Width - this.Width)
                return false;

            if (top < 0)
                return false;

            if (top > parentWindow.Height - this.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Per axis, the fraction of a move that fits inside the parent when the host is not an
        /// OverlayPanel. Inside a panel, and when no limit is hit, both factors are 1. Example:
        /// left 10 and delta.x -40 give -10 / -40 = 0.25, so only 10 pixels of the move are kept.
        /// </summary>
        public EGCPoint GetScalingForMovementByDelta(EGCPoint delta)
        {
            if (parentWindow == null) {
                return new EGCPoint(0, 0);
            }
            double left = Canvas.GetLeft(this);
            double top = Canvas.GetTop(this);

            double dx = 1.0f;
            double dy = 1.0f;

            if (MinimumVisibleEdgeSize < 0) {
                if (left + delta.x < 0)
                    dx = (left * -1) / delta.x;
                if (top + delta.y < 0)
                    dy = (top * -1) / delta.y;
                if (left + delta.x > parentWindow.Width - this.Width)
                    dx = (parentWindow.Width - this.Width - left) / delta.x;
                if (top + delta.y > parentWindow.Height - this.Height)
                    dy = (parentWindow.Height - this.Height - top) / delta.y;
            }


            return new EGCPoint(dx, dy);
        }

        /// <summary>
        /// Grows or shrinks by delta pixels around the center while keeping aspectRatio, led by the
        /// longer side. A ratio above 1 derives the width from the new height, otherwise the height
        /// comes from the new width. The change is dropped when the result exceeds the parent or
        /// falls below the minimum size. Example: 200 by 100 with ratio 2 and delta 20 becomes 240
        /// by 120 and moves by -20, -10 to stay centered, scaled down if that would leave the
        /// parent.
        /// </summary>
        public void ChangeWindowSize(double delta)
        {
            if (parentWindow == null) {
                return;
            }
            double newWidth = this.Width + delta;
            double newHeight = this.Height + delta;

            if (aspectRatio > 1)
                newWidth = newHeight * aspectRatio;
            else
                newHeight = newWidth / aspectRatio;

            if (newWidth > parentWindow.Width)
                return;
            if (newWidth  < this.MinWidth)
                return;
            if (newHeight > parentWindow.Height)
                return;
            if (newHeight < this.MinHeight)
                return;

            EGCPoint moveDelta = new EGCPoint((this.Width - newWidth) / 2, (this.Height - newHeight) / 2);

            this.Width = newWidth;
            this.Height = newHeight;
            EGCPoint scaling = GetScalingForMovementByDelta(moveDelta);

            moveDelta.x *= scaling.x;
            moveDelta.y *= scaling.y;

            MoveByDelta(moveDelta);
        }

        #endregion


        #region Z-order

        private void buttonZorderFwd_Click(object sender, RoutedEventArgs e)
        {
            SendForward();

            SelectMe(!IsMultiSelectKeyDown);
        }

        /// <summary>
        /// Moves the overlay one step towards the front through the control bar and raises
        /// ZOrderChanged, so every window reloads its z-order. This is skipped while mZOrder is 0,
        /// but IsDirty is set even then.
        /// </summary>
        public void SendForward()
        {
            if(parentControlBar != null) {
                if (overlay != null) {
                    if (overlay.mZOrder != 0) {
                        parentControlBar.MoveOverlayOneTowardsFront(overlay.GetId());
                        if (ZOrderChanged != null)
                            ZOrderChanged();
                    }
                }
            }

            IsDirty = true;
        }

        private void buttonZorderBwd_Click(object sender, RoutedEventArgs e)
        {
            SendBackward();

            SelectMe(!IsMultiSelectKeyDown);
        }

        /// <summary>
        /// Moves the overlay one step towards the back through the control bar and raises
        /// ZOrderChanged; unlike SendForward there is no z-order check.
        /// </summary>
        public void SendBackward()
        {
            if(parentControlBar != null) {
                if (overlay != null) {
                    parentControlBar.MoveOverlayOneTowardsBack(overlay.GetId());
                    if (ZOrderChanged != null)
                        ZOrderChanged();
                }
            }

            IsDirty = true;
        }

        #endregion

        #region button functionality

        private void buttonCopy_Click(object sender, RoutedEventArgs e)
        {
            // Copy and paste go through the control bar and need both the control bar and a loaded
            // overlay.
            if(parentControlBar == null) {
                return;
            }
            if (overlay == null) {
                return;
            }

            parentControlBar.CopySingleOverlay(OverlayId);
        }

        private void buttonPaste_Click(object sender, RoutedEventArgs e)
        {
            if(parentControlBar == null) {
                return;
            }
            if (overlay == null) {
                return;
            }

            parentControlBar.PasteSingleOverlay();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
           // Closing needs a host window; without one the click does nothing.
           if ( parentWindow == null) {
                return;
            }
            RemoveOverlay();
        }

        /// <summary>
        /// Marks the window inactive under lockObject so GetOverlayCoordinates no longer places it,
        /// and stops the presenter's live preview. It then takes the window off an OverlayPanel
        /// host and raises OverlayRemoved with the id and the browser id. The window itself is not
        /// disposed here.
        /// </summary>
        public void RemoveOverlay()
        {
            lock (lockObject) {
                IsActiveOverlay = false;
            }

            if(overlayPresenter != null) {
                overlayPresenter.LivePreviewEnabled = false;
            }

            var overlayCanvas = parentWindow as OverlayPanel;
            if (overlayCanvas != null) {
                overlayCanvas.RemoveOverlay(this);
            }

            if (OverlayRemoved != null) {
                OverlayRemoved(OverlayId, overlaySourceInfoID);
            }

            IsDirty = true;
        }

        private void buttonSettings_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings();
        }

        /// <summary>
        /// For text overlays, shows a modal edit dialog with the text format and, for file-based
        /// text, the path. The main form's dialog state and overlay switching are held while the
        /// dialog is open. OK reloads with the edited values; any other result reloads the
        /// unchanged data, which still saves the scene. Other types open the webcam settings
        /// dialog.
        /// </summary>
        private void OpenSettings() {
            if (Game.VideoCaptureApi != null) {

                Obvoto.VideoCapture.VideoOverlayType mType = overlay.GetOverlaySourceVideoType();
                if (mType == VideoOverlayType.VideoOverlayType_BrowserTextStatic || mType == VideoOverlayType.VideoOverlayType_BrowserTextDynamic) {
                    COverlayCustomWebpageData mData = overlay.GetCustomSource();

                    GameCaptureFormAddTextOverlay gcfafo = new GameCaptureFormAddTextOverlay();

                    Game.UiManager.MainForm.PreserveDialogState(true, gcfafo.Handle);
                    Game.UiManager.MainForm.blockOverlaySwitching = true;

                    String format = mData.GetTextFormat();
                    String path = "";

                    bool useFileInput = false;
                    if (mType == VideoOverlayType.VideoOverlayType_BrowserTextDynamic) {
                        path = mData.GetPath();
                        useFileInput = true;
                    }

                    string result_format;
                    string result_path;

                    // The dialog hands back the new format and path through out parameters, which
                    // are used only when the result is OK.
                    System.Windows.Forms.DialogResult diaRes = gcfafo.ShowEditDialog(null, format, path, useFileInput, out result_format, out result_path, this);

                    Game.UiManager.MainForm.PreserveDialogState(false, IntPtr.Zero);
                    Game.UiManager.MainForm.blockOverlaySwitching = false;

                    if ( diaRes == System.Windows.Forms.DialogResult.OK) {

                        ReloadEditedTextOverlay(result_format, result_path);
                    }
                    else  {
                        ReloadEditedTextOverlay(mData);
                    }
                }
                else {
                    Game.VideoCaptureApi.Webcam_OpenSettingsDialog();
                }
            }
            SelectMe(!IsMultiSelectKeyDown);
        }

        // Update the window size and position...
        private void buttonGrow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A single left click starts a resize. The current size and the screen point are
            // stored for buttonGrow_PreviewMouseMove, and capturing the mouse keeps move events
            // coming while the pointer leaves the handle. A single right click opens the context
            // menu instead. Either way the window becomes the only selection.
            if ((e.ClickCount == 1) && (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)) {
                FrameworkElement growButton = sender as FrameworkElement;
                originalWidth  = this.ActualWidth;
                originalHeight = this.ActualHeight;

                resizeOrigin = growButton.PointToScreen(Mouse.GetPosition(growButton));
                growButton.CaptureMouse();

            }
            else if ((e.ClickCount == 1) && (e.RightButton == System.Windows.Input.MouseButtonState.Pressed)) {
                backgroundRect.ContextMenu.IsOpen = true;
                e.Handled = true;
            }
            SelectMe();
        }

        /// <summary>
        /// Each move while the handle holds mouse capture recomputes the size from the total
        /// movement since the drag started. SizingInfo works out the dragged handle, GetNewSize
        /// applies the deltas, CorrectNewSize caps the size at twice the parent, and
        /// GrowAndRepositionWindow snaps and applies it. Holding either Ctrl key turns snapping
        /// off.
        /// </summary>
        private void buttonGrow_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (parentWindow == null) {
                return;
            }

            if (aspectRatio <= 0) {
                return;
            }

            if (overlay == null) {
                return;
            }
            if ((sender as FrameworkElement) == null) {
                return;
            }
            if ((sender as FrameworkElement).IsMouseCaptured == false) {
                return;
            }

            WpfPoint resizeMove = this.PointToScreen(Mouse.GetPosition(this));

            double widthDelta  = 0.0;
            double heightDelta = 0.0;
            


            // By default the ratio is kept unless the overlay has a user-defined ratio. Left Shift
            // replaces that with hasUserDefinedAspectratio. So with default flags Shift frees the
            // ratio, and with a user-defined ratio Shift keeps it.
            bool keepAspectRatio = PreserveAspectRatio && !hasUserDefinedAspectratio;
            if (Keyboard.IsKeyDown(Key.LeftShift)) {
                keepAspectRatio = hasUserDefinedAspectratio;
            }

            // The ratio that is kept is the window's ratio at drag start, not the stored overlay
            // ratio.
            double userAspectRatio = originalWidth / originalHeight;
            var sizingInfo = new SizingInfo(sender, this, keepAspectRatio, userAspectRatio);
            int scalingSignHorizontal = 1;
            int scalingSignVertical   = 1;



            sizingInfo.GetScalingSigns(ref scalingSignHorizontal, ref scalingSignVertical);

            // The deltas are in screen pixels. The signs make a drag away from the window grow it:
            // -1 on a west handle turns a 30 pixel move to the left into +30 width, and 0 ignores
            // the axis an edge handle does not move.
            widthDelta = (resizeMove.X - resizeOrigin.X) * scalingSignHorizontal;
            heightDelta   = (resizeMove.Y - resizeOrigin.Y) * scalingSignVertical;

            double currentCroppingRatio = 1.0;
            // Width over height of the crop, used below to turn the visible ratio back into the
            // uncropped one.
            currentCroppingRatio = overlay.mCropping.size.width / overlay.mCropping.size.height;

            EGCSize newSize = GetNewSize(widthDelta, heightDelta, sizingInfo);
            newSize = CorrectNewSize(sizingInfo, newSize);
            double newWidth  = newSize.width;
            double newHeight = newSize.height;
            GrowAndRepositionWindow(sizingInfo, newWidth, newHeight, Keyboard.IsKeyDown(Key.LeftCtrl) == false && Keyboard.IsKeyDown(Key.RightCtrl) == false);
            // The callback gets the uncropped size scaled by 1920 and 1080. A crop 0.5 wide and a
            // window half the parent's width give 1920 / 0.5 * 0.5 = 1920.
            OverlaySizeChangedCallback?.Invoke(this, (uint)(((1920.0 / overlay.mCropping.size.width) * (this.Width / parentWindow.Width))),
                (uint)((1080.0 / overlay.mCropping.size.height) * (this.Height / parentWindow.Height)));

            // With a free ratio the stored ratio is rebuilt for the uncropped source: a 300 by 100
            // window showing a crop 0.5 wide and 1 high stores 3 / 0.5 = 6.
            if (sizingInfo.preserveAspectRatio == false) {
                overlay.mAspectRatio = this.Width / this.Height / currentCroppingRatio;
            }

            e.Handled = true;
            IsDirty = true;
            needsSceneReloadingIfBrowserStarts = true;
        }

        /// <summary>
        /// Applies a new size, snapping edges first unless snapping is off. Each axis counts only
        /// if it stays at or above the minimum, at most twice the parent, and keeps enough of the
        /// window visible on an OverlayPanel host. Outside such a host the visibility checks fail
        /// and nothing is resized. With a kept ratio both axes must pass or the size stays
        /// unchanged, and the window stays anchored on the opposite edge or, for edge handles,
        /// centered on the other axis.
        /// </summary>
        private void GrowAndRepositionWindow(SizingInfo sizingInfo, double newWidth, double newHeight, bool withSnapping) {

            if (parentWindow == null) {
                return;
            }
            if (withSnapping) {
                ResizeForSnapping(sizingInfo, ref newWidth, ref newHeight);
            }

            bool doResize =
                newHeight >= this.MinHeight &&
                !CheckIsTooHigh(sizingInfo, newHeight) &&
                IsStillVisibleAfterRescaleVertical(sizingInfo, newHeight);

            bool doResizeHorizontal =
                newWidth  >= this.MinWidth &&
                !CheckIsTooWide(sizingInfo, newWidth) &&
                IsStillVisibleAfterRescaleHorizontal(sizingInfo, newWidth);
            if (sizingInfo.preserveAspectRatio) {
                if (doResizeHorizontal && doResize) {
                    double heightDelta = (newHeight - this.Height);
                    double widthDelta = (newWidth - this.Width);

                    if (sizingInfo.growWestwardsAndEastwards) {
                        Canvas.SetLeft(this, Canvas.GetLeft(this) - widthDelta / 2);
                    }
                    else if (sizingInfo.growWestwards) {
                        Canvas.SetLeft(this, RightEdge - newWidth);
                    }


                    if (sizingInfo.growNorthwardsAndSouthwards) {
                        Canvas.SetTop(this, Canvas.GetTop(this) - heightDelta / 2);
                    }
                    else if (sizingInfo.growNorthwards) {
                        Canvas.SetTop(this, BottomEdge - newHeight);
                    }

                    
                    this.Height = newHeight;
                    this.Width = newWidth;
                }
                return;
            }
            else {
                // With a free ratio each axis that passes is applied on its own, and a westward or
                // northward drag keeps the right or bottom edge fixed.
                if (doResizeHorizontal) {
                    if (sizingInfo.growWestwards) {
                        Canvas.SetLeft(this, RightEdge - newWidth);
                    }

                    this.Width = newWidth;
                }
                if (doResize) {
                    if (sizingInfo.growNorthwards) {
                        Canvas.SetTop(this, BottomEdge - newHeight);
                    }

                    this.Height = newHeight;
                }
            }
            // Reached only with a free ratio, since the kept-ratio branch returns above.
            if (this.Height > 0) {
                aspectRatio = this.Width / this.Height;
            }
        }

        /// <summary>
        /// Adjusts the new size so an edge close to a canvas edge lands on it. With a kept ratio it
        /// measures the gap on each moving side, keeps the axis with the smaller gap and changes
        /// the other by the target ratio. Example: parent 1000, left 100, snap width 15 and a
        /// requested width of 890 leave a right gap of 10, so the width grows by 10 to 900. If the
        /// bottom gap is 40, width wins and the height grows by 10 divided by the ratio.
        /// </summary>
        private void ResizeForSnapping(SizingInfo sizingInfo, ref double newWidth, ref double newHeight)
        {
            if (sizingInfo.preserveAspectRatio) {
                double heightDelta = (newHeight - this.Height);
                double widthDelta  = (newWidth  - this.Width);

                double widthDeltaSum  = double.MaxValue;
                double heightDeltaSum = double.MaxValue;

                // Handle this in a general way...

                double left  = 0;
                double right = 0;
                double top      = 0;
                double bottom   = 0;

                if (sizingInfo.growWestwardsAndEastwards) {
                    left  = Canvas.GetLeft(this) - widthDelta / 2;
                    right = (parentWindow.Width - (left + newWidth));
                    // For a top or bottom handle the width grows to both sides, so the snap delta
                    // is twice the gap of the side edge within snap distance, or of the nearer one
                    // if both are.
                    if (Math.Abs(left) < SnapToEdgeWidth && Math.Abs(right) < SnapToEdgeWidth) {
                        widthDelta = (Math.Abs(left) <= Math.Abs(right) ? left * 2 : 2 * right);
                    }
                    else if (Math.Abs(left) < SnapToEdgeWidth) {
                        widthDelta = left * 2;
                    }
                    else if (Math.Abs(right) < SnapToEdgeWidth) {
                        widthDelta = 2 * right;
                    }
                    else {
                        widthDelta = 0;
                    }
                    widthDeltaSum = Math.Min(Math.Abs(left), Math.Abs(right));
                }
                else if (sizingInfo.growWestwards) {
                    right = RightEdge - newWidth;
                    if (Math.Abs(right) < SnapToEdgeWidth) {
                        widthDelta = right;
                    }
                    else {
                        widthDelta = 0;
                    }
                    widthDeltaSum = right;
                }
                else if (sizingInfo.growEasthwards) {
                    right = (parentWindow.Width - (Canvas.GetLeft(this) + newWidth));
                    if (Math.Abs(right) < SnapToEdgeWidth) {
                        widthDelta = right;
                    }
                    else {
                        widthDelta = 0;
                    }
                    widthDeltaSum = right;
                }

                widthDeltaSum = Math.Abs(widthDeltaSum);

                if (sizingInfo.growNorthwardsAndSouthwards) {
                    top    = Canvas.GetTop(this) - heightDelta / 2;
                    bottom = parentWindow.Height - (top + newHeight);
                    if (Math.Abs(top) < SnapToEdgeWidth && Math.Abs(bottom) < SnapToEdgeWidth) {
                        heightDelta = (Math.Abs(top) <= Math.Abs(bottom) ? top * 2 : 2 * bottom);
                    }
                    else if (Math.Abs(top) < SnapToEdgeWidth) {
                        heightDelta = top * 2;
                    }
                    else if (Math.Abs(bottom) < SnapToEdgeWidth) {
                        heightDelta = 2 * bottom;
                    }
                    else {
                        heightDelta = 0;
                    }
                    heightDeltaSum = Math.Min(Math.Abs(top), Math.Abs(bottom));
                }
                else if (sizingInfo.growNorthwards) {
                    top = BottomEdge - newHeight;
                    if (Math.Abs(top) < SnapToEdgeWidth) {
                        heightDelta = top;
                    }
                    else {
                        heightDelta = 0;
                    }
                    heightDeltaSum = top;
                }
                else if (sizingInfo.growSouthwards) {
                    bottom = parentWindow.Height - (Canvas.GetTop(this) + newHeight);
                    if (Math.Abs(bottom) < SnapToEdgeWidth) {
                        heightDelta = bottom;
                    }
                    else {
                        heightDelta = 0;
                    }
                    heightDeltaSum = bottom;
                }

                // The axis with the smaller gap is applied directly and the other follows from the
                // target ratio; on a tie the width wins.
                newWidth  = newWidth  + (widthDeltaSum <= heightDeltaSum ? widthDelta : heightDelta * sizingInfo.targetAspectRatio);
                newHeight = newHeight + (widthDeltaSum <= heightDeltaSum ? widthDelta / sizingInfo.targetAspectRatio : heightDelta);
            }
            else {
                // With a free ratio each moving edge snaps on its own, and a far gap adds nothing.
                double widthDelta = 0;
                double heightDelta = 0;

                double left = 0;
                double right = 0;
                double top = 0;
                double bottom = 0;

                if (sizingInfo.growWestwards) {
                    right = RightEdge - newWidth;
                    if (Math.Abs(right) < SnapToEdgeWidth) {
                        widthDelta = right;
                    }
                }
                if (sizingInfo.growEasthwards) {
                    right = (parentWindow.Width - (Canvas.GetLeft(this) + newWidth));
                    if (Math.Abs(right) < SnapToEdgeWidth) {
                        widthDelta = right;
                    }
                }
                if (sizingInfo.growNorthwards) {
                    top = BottomEdge - newHeight;
                    if (Math.Abs(top) < SnapToEdgeWidth) {
                        heightDelta = top;
                    }
                }
                if (sizingInfo.growSouthwards) {
                    bottom = parentWindow.Height - (Canvas.GetTop(this) + newHeight);
                    if (Math.Abs(bottom) < SnapToEdgeWidth) {
                        heightDelta = bottom;
                    }
                }

                newWidth = newWidth + widthDelta;
                newHeight = newHeight + heightDelta;
            }

        }

        private void miRestoreOriginalAspectRatio_Click(object sender, RoutedEventArgs e)
        {
            RestoreOriginalAspectRatio();
        }

        /// <summary>
        /// Resizes the window to the stored original ratio adjusted for the crop, keeping the
        /// height. Example: an original ratio of 1.6 with a crop 0.5 wide and 1 high gives a
        /// visible ratio of 0.8, so a 300 high window becomes 240 wide. If that is too large but
        /// above the minimum, the width or height is fitted to the distance from the canvas origin
        /// to the window's right or bottom edge. The all-directions SizingInfo keeps the resize
        /// centered.
        /// </summary>
        private void RestoreOriginalAspectRatio()
        {
            if (overlay == null) {
                return;
            }
            double aspectRatio = overlay.mOriginalAspectRatio * (overlay.mCropping.size.width / overlay.mCropping.size.height);
            if (aspectRatio == 0) {
                return;
            }

            SizingInfo sizingInfo = new SizingInfo(aspectRatio);
            double newWidth  = this.Height * aspectRatio;
            double newHeight = this.Height;

            var newSizeOverlay = new EGCSize(newWidth, newHeight);
            newSizeOverlay = CorrectNewSize(sizingInfo, newSizeOverlay);

            bool fitsHeight = newHeight >= this.MinHeight && !CheckIsTooHigh(sizingInfo, newHeight);
            bool fitsWidth = newWidth  >= this.MinWidth && !CheckIsTooWide(sizingInfo, newWidth);


            if(fitsHeight == false || fitsWidth == false) {
                if(newHeight >= this.MinHeight && newWidth >= this.MinWidth) {
                    if(fitsWidth == false) {
                        newWidth = sizingInfo.growWestwards ? RightEdge : parentWindow.Width - Canvas.GetLeft(this);
                        newHeight = newWidth / aspectRatio;
                    }
                    else {
                        newHeight = sizingInfo.growNorthwards ? BottomEdge : parentWindow.Height - Canvas.GetTop(this);
                        newWidth = newHeight * aspectRatio;
                    }
                    fitsHeight = newHeight >= this.MinHeight;
                    fitsWidth  = newWidth  >= this.MinWidth;
                }
            }
            if (CheckIsTooHigh(sizingInfo, newHeight) || CheckIsTooWide(sizingInfo, newWidth)) {
                return;
            }

            GrowAndRepositionWindow(sizingInfo, newWidth, newHeight, false);
            // The overlay keeps the uncropped original ratio, while the window field keeps the
            // visible one.
            overlay.mAspectRatio = overlay.mOriginalAspectRatio;
            this.aspectRatio = aspectRatio;
        }

        /// <summary>
        /// Describes one resize gesture: which corner or edge handle is dragged, whether the ratio
        /// is kept and which ratio applies. The derived properties combine the handle flags into
        /// directions. growNorthwardsAndSouthwards is true for the west and east edge handles, and
        /// growWestwardsAndEastwards for the north and south ones, meaning the other axis grows to
        /// both sides.
        /// </summary>
        public class SizingInfo
        {
            /// <summary>
            /// Width over height to keep while preserveAspectRatio is true.
            /// </summary>
            public double targetAspectRatio = 1.0;
            public bool preserveAspectRatio = true;

            public bool growNorthwards {
                get { return growFromCornerNE || growFromCornerNW || growFromEdgeN; }
            }

            public bool growSouthwards {
                get { return growFromCornerSE || growFromCornerSW || growFromEdgeS; }
            }

            public bool growWestwards {
                get { return growFromCornerSW || growFromCornerNW || growFromEdgeW; }
            }

            public bool growEasthwards {
                get { return growFromCornerNE || growFromCornerSE || growFromEdgeE; }
            }

            public bool growFromEdge {
                get { return growFromEdgeS || growFromEdgeW || growFromEdgeN || growFromEdgeE; }
            }

            public bool growVerticalOnly {
                get { return (growFromEdgeN || growFromEdgeS) && !preserveAspectRatio; }
            }

            public bool growHorizontalOnly {
                get { return (growFromEdgeW || growFromEdgeE) && !preserveAspectRatio; }
            }

            public bool growNorthwardsAndSouthwards {
                get { return growFromEdgeW || growFromEdgeE; }
            }

            public bool growWestwardsAndEastwards {
                get { return growFromEdgeN || growFromEdgeS; }
            }

            public bool onlyUseVerticalDelta {
                get { return growFromEdgeS || growFromEdgeN; }
            }

            public bool onlyUseHorizontalDelta {
                get { return growFromEdgeW || growFromEdgeE; }
            }

            // Corners.
            public bool growFromCornerSE = false;
            public bool growFromCornerNE = false;
            public bool growFromCornerNW = false;
            public bool growFromCornerSW = false;

            // Edges.
            public bool growFromEdgeS = false;
            public bool growFromEdgeN = false;
            public bool growFromEdgeE = false;
            public bool growFromEdgeW = false;

            /// <summary>
            /// Sets the flag of the handle that sent the event; a sender that is not a sizing
            /// handle leaves every flag false.
            /// </summary>
            public SizingInfo(object sender, OverlayWindow ow, bool inKeepAspectRatio, double inTargetAspectRatio)
            {
                // Corners.
                growFromCornerSE = sender == ow.buttonSizingCornerSE;
                growFromCornerNE = sender == ow.buttonSizingCornerNE;
                growFromCornerNW = sender == ow.buttonSizingCornerNW;
                growFromCornerSW = sender == ow.buttonSizingCornerSW;

                // Edges
                growFromEdgeS = sender == ow.buttonSizingZoneS;
                growFromEdgeN = sender == ow.buttonSizingZoneN;
                growFromEdgeE = sender == ow.buttonSizingZoneE;
                growFromEdgeW = sender == ow.buttonSizingZoneW;

                preserveAspectRatio = inKeepAspectRatio;
                targetAspectRatio = inTargetAspectRatio;
            }

            /// <summary>
            /// Marks every handle as dragged. RestoreOriginalAspectRatio uses this so every
            /// direction reports true and the resize stays centered.
            /// </summary>
            public SizingInfo(double inTargetAspectRatio)
            {
                // Corners.
                growFromCornerSE = true;
                growFromCornerNE = true;
                growFromCornerNW = true;
                growFromCornerSW = true;

                // Edges
                growFromEdgeS = true;
                growFromEdgeN = true;
                growFromEdgeE = true;
                growFromEdgeW = true;

                preserveAspectRatio = true;
                targetAspectRatio = inTargetAspectRatio;
            }


            /// <summary>
            /// Sets -1 for a westward or northward drag, so moving the mouse left or up grows the
            /// window, and 0 for the axis an edge handle does not move. Any other axis keeps the
            /// caller's value.
            /// </summary>
            public void GetScalingSigns(ref int signHorizontal, ref int signVertical)
            {
                if (growWestwards) {
                    signHorizontal = -1;
                }
                if (growVerticalOnly || onlyUseVerticalDelta) {
                    signHorizontal = 0;
                }
                if (growNorthwards) {
                    signVertical = -1;
                }
                if (growHorizontalOnly || onlyUseHorizontalDelta) {
                    signVertical = 0;
                }
            }

        }

        /// <summary>
        /// Caps a size at sizingMaxWidth and sizingMaxHeight times the parent, adjusting the other
        /// side when the ratio is kept. It checks again because fixing one axis can push the other
        /// over. Example: parent 1000 by 500, ratio 4, requested 2400 by 600: too wide, so 2000 by
        /// 500, which is no longer too high.
        /// </summary>
        private EGCSize CorrectNewSize(SizingInfo sizingInfo, EGCSize newSize)
        {
            double newWidth = newSize.width;
            double newHeight = newSize.height;
            bool tooWide = CheckIsTooWide(sizingInfo, newWidth);
            bool tooHigh = CheckIsTooHigh(sizingInfo, newHeight);
            if (tooWide || tooHigh) {
                if (tooWide) {
                    newWidth = AdjustToMaxWidth(RightEdge, sizingInfo, ref newHeight);
                    tooHigh = CheckIsTooHigh(sizingInfo, newHeight);
                }
                if (tooHigh) {
                    newHeight = AdjustToMaxHeight(sizingInfo, ref newWidth);
                    tooWide = CheckIsTooWide(sizingInfo, newWidth);
                }
                if (tooWide) {
                    newWidth = AdjustToMaxWidth(RightEdge, sizingInfo, ref newHeight);
                }
            }
            return new EGCSize(newWidth, newHeight);
        }

        /// <summary>
        /// Returns the largest allowed height and, with a kept ratio, sets the width to match it.
        /// </summary>
        private double AdjustToMaxHeight(SizingInfo sizingInfo, ref double newWidth)
        {
            double newHeight = parentWindow.Height * sizingMaxHeight;
            if (sizingInfo.preserveAspectRatio) {
                newWidth = newHeight * sizingInfo.targetAspectRatio;
            }
            return newHeight;
        }

        /// <summary>
        /// Returns the largest allowed width and, with a kept ratio, sets the height to match it.
        /// </summary>
        private double AdjustToMaxWidth(double right, SizingInfo sizingInfo, ref double newHeight)
        {
            double newWidth = parentWindow.Width * sizingMaxWidth;
            if (sizingInfo.preserveAspectRatio) {
                newHeight = newWidth / sizingInfo.targetAspectRatio;
            }

            return newWidth;
        }

        private bool CheckIsTooHigh(SizingInfo sizingInfo, double newHeight)
        {
            return newHeight > parentWindow.Height * sizingMaxHeight;
        }

        /// <summary>
        /// Predicts the left edge after resizing, using the same anchoring as
        /// GrowAndRepositionWindow, and requires at least MinimumVisibleOverlayPartSize pixels to
        /// overlap the canvas. Returns false when the host is not an OverlayPanel or the panel's
        /// minimum is negative, which blocks horizontal resizing.
        /// </summary>
        private bool IsStillVisibleAfterRescaleHorizontal(SizingInfo sizingInfo, double newWidth)
        {
            var ol = parentWindow as OverlayPanel;
            if (ol == null || ol.MinimumVisibleOverlayPartSize < 0) {
                return false;
            }

            int minWidth = ol.MinimumVisibleOverlayPartSize;

            double left = Canvas.GetLeft(this);
            if (sizingInfo.growWestwardsAndEastwards) {
                left = Canvas.GetLeft(this) - ((newWidth - this.Width) / 2);
            }
            else if (sizingInfo.growWestwards) {
                left = RightEdge - newWidth;
            }
            return left + newWidth >= minWidth && left <= parentWindow.Width - minWidth;
        }

        /// <summary>
        /// Vertical counterpart of the horizontal check, except that the overlap must exceed the
        /// minimum strictly.
        /// </summary>
        private bool IsStillVisibleAfterRescaleVertical(SizingInfo sizingInfo, double newHeight)
        {                       
            var ol = parentWindow as OverlayPanel;
            if (ol == null || ol.MinimumVisibleOverlayPartSize < 0) {
                return false;
            }

            int minHeight = ol.MinimumVisibleOverlayPartSize;

            double top = Canvas.GetTop(this);
            if (sizingInfo.growNorthwardsAndSouthwards) {
                top = Canvas.GetTop(this) - ((newHeight - this.Height) / 2);
            }
            else if (sizingInfo.growNorthwards) {
                top = BottomEdge - newHeight;
            }
            return (top + newHeight) > minHeight && top < parentWindow.Height - minHeight;
        }

        private bool CheckIsTooWide(SizingInfo sizingInfo, double newWidth)
        {
            return newWidth > parentWindow.Width * sizingMaxWidth;
        }

        /// <summary>
        /// Turns mouse deltas into a size based on the drag-start size. With a kept ratio the
        /// larger movement wins, measured in width units. Example: with ratio 2, a width delta of
        /// 30 and a height delta of 10 (20 in width units) keep 30 and give a height delta of 15,
        /// so 200 by 100 becomes 230 by 115. With a free ratio each side adds its own delta, but
        /// not below the minimum size.
        /// </summary>
        private EGCSize GetNewSize(double widthDelta, double heightDelta, SizingInfo sizingInfo)
        {
            double newWidth;
            double newHeight;

            if (sizingInfo.preserveAspectRatio) {
                double absHeightSizeDelta = Math.Abs(heightDelta * sizingInfo.targetAspectRatio);
                double absWidthSizeDelta  = Math.Abs(widthDelta);
                widthDelta  = absHeightSizeDelta > absWidthSizeDelta ? heightDelta * sizingInfo.targetAspectRatio : widthDelta;
                heightDelta = Math.Abs(widthDelta / sizingInfo.targetAspectRatio) > Math.Abs(heightDelta) ? widthDelta / sizingInfo.targetAspectRatio : heightDelta;

                newHeight = Math.Max(0, originalHeight + heightDelta);
                newWidth  = newHeight * sizingInfo.targetAspectRatio;
            }
            else {
                newHeight = Math.Max(this.MinHeight, originalHeight + heightDelta);
                newWidth = Math.Max(this.MinWidth, originalWidth + widthDelta);
            }

            return new EGCSize(newWidth, newHeight);
        }

        #endregion

        #region OverlayView functionality

        /// <summary>
        /// In color-picking mode the click position is turned into fractions of the window, the
        /// pixel there becomes the chroma-key color, the options popover reopens and picking ends.
        /// Otherwise a click closes an open popover. A single click is then passed to the canvas to
        /// start a drag, and the window is selected.
        /// </summary>
        private void imgelt_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (parentWindow == null) {
                return;
            }

            if (IsInColorPickingMode) {
                System.Windows.Point colorPoint = e.GetPosition(this);
                colorPoint.X = colorPoint.X / Width;
                colorPoint.Y = colorPoint.Y / Height;

                byte[] color = GetPixelColor(colorPoint);
                if (color != null) {
                    SetChromaKeyColor(WpfColor.FromRgb(color[0], color[1], color[2]));
                    LoadCKEffectParameters();
                    OpenChromaKeyOptions();
                }

                IsInColorPickingMode = false;
                if (overlayPresenter != null) overlayPresenter.UseEffects = UseChromaKey;
                IsDirty = true;
            }
            else if (activePopover != null) {
                activePopover.Close();
                activePopover = null;
            }

            if (e.ClickCount == 1) {
                OverlayPanel op = parentWindow as OverlayPanel;
                DragCanvas canvas = op.overlayCanvas;
                canvas.MouseLeftDown(e);
            }

            SelectMe(!IsMultiSelectKeyDown);
        }

        /// <summary>
        /// Ends a crop drag on mouse up. mSize and mCenter are derived from the window while
        /// mCropping still holds the crop from the start of the drag. The edited crop is then
        /// stored and the visible ratio recomputed. Any mouse up marks the window dirty.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if(overlay == null) {
                return;
            }
            if (startedCropping) {
                overlay.mSize = OverlaySizeWithCropping;
                overlay.mCenter = OverlayLocationWithCropping;

                overlay.mCropping = new EGCRect(
                    tempCroppingRect.size.width, tempCroppingRect.size.height, tempCroppingRect.origin.x, tempCroppingRect.origin.y);

                aspectRatio = this.Width / this.Height;
                startedCropping = false;

                UpdateCroppedImage(tempCroppingRect);

                tempCroppingRect = null;
            }

            IsDirty = true;
        }

        /// <summary>
        /// Runs in every window when any window's z-order changes. A new record is fetched to pick
        /// up its z-order, but the center and size of the old record are carried over, so movement
        /// and sizing not yet written back are kept. If the record is no longer found, the window
        /// keeps no overlay.
        /// </summary>
        private void OverlayWindow_ZOrderChanged() {
            if (overlay == null) {
                return;
            }
            EGCPoint tempCenter = new EGCPoint(overlay.mCenter.x, overlay.mCenter.y);
            EGCSize tempSize = new EGCSize(overlay.mSize.width, overlay.mSize.height);

            overlay.Dispose();
            overlay = GetOverlay(OverlayId);
            if (overlay == null) {
                return;
            }
            overlay.mCenter = tempCenter;
            overlay.mSize = tempSize;

            Canvas.SetZIndex(this, overlay.mZOrder);
        }

        /// <summary>
        /// Finds the host window and, once its height and the aspect ratio are known, sets the
        /// minimum sizes, hides the buttons of unselected windows and places the window. An image
        /// overlay first gets a starting size that shows the image at its pixel scale relative to
        /// the video canvas. The limiting side is the height when the canvas is relatively wider
        /// than the image, otherwise the width. Images larger than the canvas fill that side.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var owner = this;
            parentWindow = System.Windows.Window.GetWindow(owner);
            if (parentWindow == null) {
                return;
            }
            if (imgelt == null)
                return;
            if (aspectRatio <= 0) {
                return;
            }

            CalculateBounds();

            if (parentWindow.Height <= 0) {
                return;
            }
            if (!IsSelected)
                HideIcons();

            if (sizeByImage) {
                double overlayParentRatio = parentWindow.Width / parentWindow.Height;
                if(parentControlBar != null) {
                    EGCSize actualVideoSize;
                    double actualVideoRatio;
                    if(parentControlBar.GetCanvasSizeAndAspectRatio(out actualVideoSize, out actualVideoRatio)) {
                        overlayParentRatio = actualVideoRatio;

                        BitmapSource bitmapSource = (BitmapSource)imgelt.Source;
                        // How large the image is compared with the video canvas, per axis.
                        // Example: a 960 by 540 image on a 1920 by 1080 canvas gives 0.5, so in a
                        // 1000 pixel wide parent it starts 500 wide.
                        double canvasRatioHeight = bitmapSource.PixelHeight / actualVideoSize.height;
                        double canvasRatioWidth = bitmapSource.PixelWidth / actualVideoSize.width;

                        if (overlayParentRatio > aspectRatio) {
                            // Calculate height based on window height
                            if (canvasRatioHeight >= 1) {
                                minMaxHeight = parentWindow.Height;
                            }
                            else {
                                minMaxHeight = Math.Max(parentWindow.Height * canvasRatioHeight, MinHeight);
                            }
                            minMaxWidth = minMaxHeight * aspectRatio;
                        }
                        else {
                            // Calculate width based on window width
                            if (canvasRatioWidth >= 1) {
                                minMaxWidth = parentWindow.Width;
                            }
                            else {
                                minMaxWidth = Math.Max(parentWindow.Width * canvasRatioWidth, MinWidth);
                            }
                            minMaxHeight = minMaxWidth / aspectRatio;
                        }
                    }
                }
            }

            UpdateSizeAndPosition();

            // The menu items follow the buttons. Restore original aspect ratio appears only when
            // an original ratio is known.
            miSettings.Visibility = buttonSettings.Visibility;
            settingsSeparator.Visibility = miSettings.Visibility;
            sepRestoreOriginalAspectRatio.Visibility = overlay != null && overlay.mOriginalAspectRatio != 0 ? Visibility.Visible : Visibility.Collapsed;
            miRestoreOriginalAspectRatio.Visibility = overlay != null && overlay.mOriginalAspectRatio != 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// While the control is visible, browser and dynamic text overlays get a timer that checks
        /// the source at once and then every second. Hiding the control disposes the timer.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Convert.ToBoolean(e.NewValue) == false) {
                if (warningTimer != null) {
                    warningTimer.Dispose();
                    warningTimer = null;
                }
            }
            else {
                if (warningTimer == null && overlay != null) {


                    Obvoto.VideoCapture.VideoOverlayType mType = overlay.GetOverlaySourceVideoType();

                    if (VideoOverlayType.VideoOverlayType_BrowserTextDynamic == mType ||
                        VideoOverlayType.VideoOverlayType_Browser == mType) {
                        warningTimer = new System.Threading.Timer(new TimerCallback(WarningTimer), null, 0, 1000);
                    }
                }
            }
        }

        private void buttonCropping_Click(object sender, RoutedEventArgs e)
        {
            IsInCroppingMode = !IsInCroppingMode;
        }
        #endregion


        #region WPF specific functionality

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A size change can show or hide the button bar and the close button.
            CheckIconVisibility();
        }

        private void backgroundRect_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right click selects the window and marks the press as handled.
            SelectMe(!IsMultiSelectKeyDown);
            e.Handled = true;
        }

        private void miToggleCroppingMode_Click(object sender, RoutedEventArgs e)
        {
            IsInCroppingMode = !IsInCroppingMode;
        }

        private void miSettings_Click(object sender, RoutedEventArgs e)
        {
            OpenSettings();
        }
        private void miSendForward_Click(object sender, RoutedEventArgs e)
        {
            SendForward();

            SelectMe(!IsMultiSelectKeyDown);
        }
        private void miSendBackward_Click(object sender, RoutedEventArgs e)
        {
            SendBackward();

            SelectMe(!IsMultiSelectKeyDown);
        }

        private void backgroundRect_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The restore item is enabled only when the current visible ratio differs from the
            // original ratio adjusted for the crop.
            miRestoreOriginalAspectRatio.IsEnabled = overlay != null && overlay.mOriginalAspectRatio != 0 && overlay.mOriginalAspectRatio * (overlay.mCropping.size.width / overlay.mCropping.size.height) != aspectRatio;
        }
        #endregion

        #region Warning

        /// <summary>
        /// Runs on a timer thread. A browser or dynamic text source with an empty path shows the
        /// warning with empty text. A path naming a file that does not exist shows it with the
        /// localized message containing the path. The UI changes through the dispatcher only when
        /// the visibility or the text changes.
        /// </summary>
        private void WarningTimer(object state)
        {
            bool showWarning = false;
            string text = "";

            COverlay currentOverlay = GetOverlay(OverlayId);
            if (currentOverlay != null) {
                VideoOverlayType mType = currentOverlay.GetOverlaySourceVideoType();
                if (VideoOverlayType.VideoOverlayType_BrowserTextDynamic == mType || VideoOverlayType.VideoOverlayType_Browser == mType) {
                    COverlayCustomWebpageData data = currentOverlay.GetCustomSource();
                    if (data != null) {
                        string path = data.GetPath();
                        if (string.IsNullOrWhiteSpace(path)) {
                            showWarning = true;
                        }
                        else {
                            bool isFile = false;
                            bool exists = false;
                            Common.IsFileAndExists(path, ref isFile, ref exists);
                            if (isFile && !exists) {
                                showWarning = true;
                                text = string.Format(Loc.GetString("STRING_104155"), path);
                            }
                        }
                    }
                }
            }

            if (warningVisible != showWarning || text != warningText) {
                warningVisible = showWarning;
                warningText = text;
                // The queued action reads warningText when it runs, but uses showWarning as it was
                // captured here.
                this.Dispatcher.BeginInvoke(new VoidDelegate(() => {
                    textWarning.Text = warningText;
                    gridWarning.Visibility = showWarning ? Visibility.Visible : Visibility.Collapsed;
                }));
            }
        }

        #endregion

        #region Overlay data

        /// <summary>
        /// Asks the control bar for the record with this id; returns null when there is no control
        /// bar or the id is unknown.
        /// </summary>
        protected COverlay GetOverlay(uint overlayId)
        {
            if (parentControlBar == null) {
                return null;
            }
            COverlay result = new COverlay();
            bool found = parentControlBar.GetOverlayByID(overlayId, out result);
            return found ? result : null;
        }

        /// <summary>
        /// Writes the window's current geometry and chroma-key settings back into the overlay
        /// record and returns that same record. Size and position come from the *WithCropping
        /// getters, and the stored ratio is the visible ratio turned back into the uncropped one.
        /// An error while setting the color channels is ignored.
        /// </summary>
        public COverlay GetCurrentOverlay()
        {
            if (overlay == null) {
                return null;
            }
            overlay.mSize = OverlaySizeWithCropping;
            overlay.mCenter = OverlayLocationWithCropping;
            overlay.mAspectRatio = aspectRatio * (overlay.mCropping.size.height / overlay.mCropping.size.width);
            overlay.mTransparency = OverlayTransparency;
            overlay.mUseChromaKey = UseChromaKey;
            try {
                overlay.SetChromaKeyColorChannels(ChromaKeyColor.R, ChromaKeyColor.G, ChromaKeyColor.B);
            }
            catch (Exception) {
            }
            overlay.mChromaTolerance = ChromaKeyTolerance;
            overlay.mChromaFeather = ChromaKeyFeatherRange;
            overlay.mChromaCorrect = ChromaKeyChromaCorrect;
            overlay.mDeltaCScale = ChromaKeyDeltaCSCale;
            return overlay;
        }

        protected void SelectMe(bool deselectOtherWindows = true)
        {
            // Selection is handled by the OverlayPanel host; outside one the call does nothing.
            OverlayPanel panel = parentWindow as OverlayPanel;
            if (panel == null) {
                return;
            }
            panel.SelectOverlay(this, deselectOtherWindows, false);
        }

        /// <summary>
        /// Sets tooltips and menu headers only on elements that exist, and replaces the two static
        /// crop tooltips for every window.
        /// </summary>
        protected void LoadLocalization()
        {
            if (buttonClose != null) {
                buttonClose.ToolTip = Loc.GetString("STRING_104176");
            }
            if (buttonSettings != null) {
                buttonSettings.ToolTip = Loc.GetString("STRING_104210");
            }
            if (buttonChromaKey != null) {
                buttonChromaKey.ToolTip = Loc.GetString("STRING_104249");
            }
            if (buttonTransparency != null) {
                buttonTransparency.ToolTip = Loc.GetString("STRING_104263");
            }
            if (buttonZorderFwd != null) {
                buttonZorderFwd.ToolTip = Loc.GetString("STRING_104302");
            }
            if (buttonZorderBwd != null) {
                buttonZorderBwd.ToolTip = Loc.GetString("STRING_104372");
            }
            if (miSettings != null) {
                miSettings.Header = Loc.GetString("STRING_104210");
            }
            if (miSendBackward != null) {
                miSendBackward.Header = Loc.GetString("STRING_104372");
            }
            if (miSendForward != null) {
                miSendForward.Header = Loc.GetString("STRING_104302");
            }
            if (miCopy != null) {
                miCopy.Header = Loc.GetString("STRING_104402");
            }
            if (miPaste != null) {
                miPaste.Header = Loc.GetString("STRING_57261");
            }
            if (miClose != null) {
                miClose.Header = Loc.GetString("STRING_104176");
            }
            if (miRestoreOriginalAspectRatio != null) {
                miRestoreOriginalAspectRatio.Header = Loc.GetString("STRING_104445");
            }
            openCroppingModeTooltip = Loc.GetString("STRING_102404");
            closeCroppingModeTooltip = Loc.GetString("STRING_102444");
        }

        /// <summary>
        /// Passing null detaches the window. GetOverlay then returns null, and z-order, copy and
        /// paste do nothing.
        /// </summary>
        public void ResetParentControlBar(GameCaptureControlBar controlBar = null)
        {
            parentControlBar = controlBar;
        }

        /// <summary>
        /// True when the record's source reports a nonzero size lock. This needs a loaded overlay.
        /// </summary>
        public bool IsBrowserOverlaySourceSizeLocked()
        {
            return overlay.GetOverlaySourceForUI().mSizeLocked != 0;
        }

        /// <summary>
        /// Stores the text data in the overlay and queues a scene save through the control bar's
        /// BeginInvoke, so this call does not wait for it. When a source id and reload callback
        /// exist, the browser is reloaded with no delay.
        /// </summary>
        private void ReloadEditedTextOverlay(COverlayCustomWebpageData webpageData)
        {
            if (webpageData == null) {
                return;
            }
            if (overlay != null && parentControlBar != null) {
                overlay.SetCustomSource(webpageData);
                parentControlBar.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => {
                    parentControlBar.SaveScene(true);
                }));
            }
            if (!string.IsNullOrEmpty(overlaySourceInfoID) && reloadBrowserDelegate != null) {
                reloadBrowserDelegate(0, overlaySourceInfoID);
            }
        }

        /// <summary>
        /// Applies a new format and path to the overlay's current text data and reloads it.
        /// </summary>
        public void ReloadEditedTextOverlay(string textFormat, string filePath)
        {
            COverlayCustomWebpageData data = overlay.GetCustomSource();
            data.SetTextFormat(textFormat);
            data.SetPath(filePath);
            ReloadEditedTextOverlay(data);
        }

        /// <summary>
        /// Requests a browser refresh with a delay of 50, only when a source id and a refresh
        /// callback exist.
        /// </summary>
        private void RefreshBrowserIfNeeded()
        {
            if (!string.IsNullOrEmpty(overlaySourceInfoID) && refreshBrowserDelegate != null) {
                refreshBrowserDelegate(50, overlaySourceInfoID);
            }
        }

        #endregion

        #region Icons and cropping UI

        /// <summary>
        /// Collapses the button bar and its grid row. It does nothing until CalculateBounds has set
        /// a minimum width.
        /// </summary>
        private void HideIcons()
        {
            if (MinWidthWithIcons == 0) {
                return;
            }
            gridButtonsContainer.Visibility = Visibility.Collapsed;
            gridMain.RowDefinitions[3].Height = new WpfGridLength(0);
        }

        /// <summary>
        /// Shows the button bar only for a selected window large enough for it. The close button is
        /// hidden when the height is below the bar's minimum or the width is less than the minimum
        /// width plus 18, for example narrower than 28 with a minimum width of 10.
        /// </summary>
        private void CheckIconVisibility()
        {
            if (!isSelected) {
                HideIcons();
                return;
            }

            if (MinWidthWithIcons > this.Width || MinHeightWithIcons > this.Height) {
                gridButtonsContainer.Visibility = Visibility.Collapsed;
                gridMain.RowDefinitions[3].Height = new WpfGridLength(0);
            }
            else {
                gridButtonsContainer.Visibility = Visibility.Visible;
                gridMain.RowDefinitions[3].Height = WpfGridLength.Auto;
            }

            if (MinHeightWithIcons > this.Height || this.MinWidth + 18 > this.Width) {
                buttonClose.Visibility = Visibility.Collapsed;
            }
            else {
                buttonClose.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Crop mode shows the four crop handles and hides the eight sizing handles, and the
        /// reverse outside crop mode, so a drag either crops or resizes. In crop mode the handle
        /// cursors follow the stored crop.
        /// </summary>
        private void UpdateCroppingUI()
        {
            if (buttonCropping != null) {
                if (isInCroppingMode) {
                    buttonCropping.Style = (Style)this.Resources["STRING_102519"];
                }
                else {
                    buttonCropping.Style = (Style)this.Resources["STRING_102551"];
                }
            }

            Visibility cropVisibility = isInCroppingMode ? Visibility.Visible : Visibility.Collapsed;
            if (buttonCropLeft != null) buttonCropLeft.Visibility = cropVisibility;
            if (buttonCropTop != null) buttonCropTop.Visibility = cropVisibility;
            if (buttonCropRight != null) buttonCropRight.Visibility = cropVisibility;
            if (buttonCropBottom != null) buttonCropBottom.Visibility = cropVisibility;

            Visibility sizingVisibility = !isInCroppingMode ? Visibility.Visible : Visibility.Collapsed;
            if (buttonSizingCornerNE != null) buttonSizingCornerNE.Visibility = sizingVisibility;
            if (buttonSizingCornerSE != null) buttonSizingCornerSE.Visibility = sizingVisibility;
            if (buttonSizingCornerNW != null) buttonSizingCornerNW.Visibility = sizingVisibility;
            if (buttonSizingCornerSW != null) buttonSizingCornerSW.Visibility = sizingVisibility;
            if (buttonSizingZoneE != null) buttonSizingZoneE.Visibility = sizingVisibility;
            if (buttonSizingZoneW != null) buttonSizingZoneW.Visibility = sizingVisibility;
            if (buttonSizingZoneN != null) buttonSizingZoneN.Visibility = sizingVisibility;
            if (buttonSizingZoneS != null) buttonSizingZoneS.Visibility = sizingVisibility;

            if (!isInCroppingMode) {
                return;
            }

            if (overlay != null && overlay.mCropping != null && overlay.mCropping.size != null) {
                EGCRect croppingRect = new EGCRect(
                    overlay.mCropping.size.width, overlay.mCropping.size.height, overlay.mCropping.origin.x, overlay.mCropping.origin.y);
                SetCroppingCursors(croppingRect);
            }
        }

        /// <summary>
        /// Picks each crop handle's cursor from the crop rectangle: one cursor while that side can
        /// still be widened, another when it already reaches the source edge. The threshold is 0.75
        /// pixels as a fraction of the host width, for example 0.0005 for a 1500 pixel host, and 0
        /// before the host is known.
        /// </summary>
        private void SetCroppingCursors(EGCRect croppingRect)
        {
            double edgeThreshold = 0;
            if (parentWindow != null) {
                edgeThreshold = 0.75 / parentWindow.ActualWidth;
            }

            if (croppingRect.origin.x > edgeThreshold) {
                buttonCropLeft.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_right_resize_leftright);
            }
            else {
                buttonCropLeft.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_left_resize_right);
            }

            if (croppingRect.origin.x + croppingRect.size.width < 1 - edgeThreshold) {
                buttonCropRight.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_right_resize_leftright);
            }
            else {
                buttonCropRight.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_right_resize_left);
            }

            if (croppingRect.origin.y > edgeThreshold) {
                buttonCropTop.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_top_resize_topbottom);
            }
            else {
                buttonCropTop.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_top_resize_bottom);
            }

            if (croppingRect.origin.y + croppingRect.size.height < 1 - edgeThreshold) {
                buttonCropBottom.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_bottom_resize_topbottom);
            }
            else {
                buttonCropBottom.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_bottom_resize_top);
            }
        }

        /// <summary>
        /// The pipette cursor marks color-picking mode. A null cursor returns the control to its
        /// inherited cursor.
        /// </summary>
        private void UpdateCursorForColorpicking()
        {
            if (IsInColorPickingMode) {
                this.Cursor = Common.GetCursorFromResourceWpf(GameCapture.Properties.Resources.cursor_pipette);
            }
            else {
                this.Cursor = null;
            }
        }

        #endregion

        #region Cropping

        /// <summary>
        /// Each crop handle starts a drag on a single click, records which Canvas offset to start
        /// from and captures the mouse so move events keep arriving.
        /// </summary>
        private void buttonCropLeft_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 1) {
                return;
            }
            FrameworkElement element = sender as FrameworkElement;
            if (sender != null && PrepareCropping(element, new CroppingStartDelegate(Canvas.GetLeft))) {
                element.CaptureMouse();
                e.Handled = true;
            }
        }

        private void buttonCropTop_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 1) {
                return;
            }
            FrameworkElement element = sender as FrameworkElement;
            if (sender != null && PrepareCropping(element, new CroppingStartDelegate(Canvas.GetTop))) {
                element.CaptureMouse();
                e.Handled = true;
            }
        }

        private void buttonCropRight_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 1) {
                return;
            }
            FrameworkElement element = sender as FrameworkElement;
            if (sender != null && PrepareCropping(element, new CroppingStartDelegate(Canvas.GetRight))) {
                element.CaptureMouse();
                e.Handled = true;
            }
        }

        private void buttonCropBottom_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 1) {
                return;
            }
            FrameworkElement element = sender as FrameworkElement;
            if (sender != null && PrepareCropping(element, new CroppingStartDelegate(Canvas.GetBottom))) {
                element.CaptureMouse();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the drag-start size and screen point, copies the crop into tempCroppingRect and
        /// reads the start offset. The stored crop is then clamped into the source, so an origin of
        /// -0.1 with width 1.2 becomes 0 and 1.
        /// </summary>
        private bool PrepareCropping(FrameworkElement fe, CroppingStartDelegate startDelegate)
        {
            if (fe == null || startDelegate == null || overlay == null) {
                return false;
            }

            originalWidth = this.ActualWidth;
            originalHeight = this.ActualHeight;
            croppingOrigin = fe.PointToScreen(Mouse.GetPosition(fe));

            if (overlay == null || overlay.mCropping == null) {
                return false;
            }

            tempCroppingRect = new EGCRect(
                overlay.mCropping.size.width, overlay.mCropping.size.height, overlay.mCropping.origin.x, overlay.mCropping.origin.y);
            cropstartPoint = startDelegate(this);
            startedCropping = true;

            overlay.mCropping.origin.x = Math.Max(0, overlay.mCropping.origin.x);
            overlay.mCropping.size.width = Math.Min(overlay.mCropping.size.width, 1 - overlay.mCropping.origin.x);
            overlay.mCropping.origin.y = Math.Max(0, overlay.mCropping.origin.y);
            overlay.mCropping.size.height = Math.Min(overlay.mCropping.size.height, 1 - overlay.mCropping.origin.y);
            return true;
        }

        /// <summary>
        /// The left handle moves the left edge in pixels. The uncropped width is originalWidth
        /// divided by the crop width, so the edge can expand by at most the origin times that
        /// width, and shrinking stops at MinWidth. Example: a 300 wide window showing a crop 0.6
        /// wide at 0.2 stands for 500 pixels and can expand by 100. A move of 50 to the right makes
        /// it 250 wide with a crop from 0.3 to 0.8.
        /// </summary>
        private void buttonCropLeft_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (parentWindow == null || (sender as FrameworkElement) == null || overlay == null) {
                return;
            }
            if (!(sender as FrameworkElement).IsMouseCaptured) {
                return;
            }

            WpfPoint mousePosition = this.PointToScreen(Mouse.GetPosition(this));

            double maxExpansion = overlay.mCropping.origin.x * originalWidth / overlay.mCropping.size.width;
            double maxReduction = Math.Max(originalWidth - this.MinWidth, 0);
            double delta = mousePosition.X - croppingOrigin.X;
            delta = Math.Max(delta, -maxExpansion);
            delta = Math.Min(delta, maxReduction);

            this.Width = originalWidth - delta;
            Canvas.SetLeft(this, cropstartPoint + delta);
            IsDirty = true;

            try {
                tempCroppingRect.origin.x = overlay.mCropping.origin.x + delta / (originalWidth / overlay.mCropping.size.width);
                tempCroppingRect.size.width = overlay.mCropping.size.width + (overlay.mCropping.origin.x - tempCroppingRect.origin.x);
                UpdateCroppedImage(tempCroppingRect);
                e.Handled = true;
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// The right handle shrinks the window and the crop width when moved left. Expansion is
        /// limited to the part of the source right of the crop, and the left edge stays put.
        /// Example: a 300 wide window with a crop 0.6 wide at 0.2 can expand by 0.2 times 500 =
        /// 100, and a move of 50 to the left gives a crop width of 0.5.
        /// </summary>
        private void buttonCropRight_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (parentWindow == null || (sender as FrameworkElement) == null || overlay == null) {
                return;
            }
            if (!(sender as FrameworkElement).IsMouseCaptured) {
                return;
            }

            WpfPoint mousePosition = this.PointToScreen(Mouse.GetPosition(this));

            double maxExpansion = (1 - (overlay.mCropping.size.width + overlay.mCropping.origin.x)) * originalWidth / overlay.mCropping.size.width;
            double maxReduction = Math.Max(originalWidth - this.MinWidth, 0);
            double delta = croppingOrigin.X - mousePosition.X;
            delta = Math.Max(delta, -maxExpansion);
            delta = Math.Min(delta, maxReduction);

            this.Width = originalWidth - delta;

            try {
                tempCroppingRect.size.width = overlay.mCropping.size.width - delta / (originalWidth / overlay.mCropping.size.width);
                UpdateCroppedImage(tempCroppingRect);
                IsDirty = true;
                e.Handled = true;
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Top handle, the vertical counterpart of the left handle: the top edge moves and the crop
        /// origin and height change together.
        /// </summary>
        private void buttonCropTop_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (parentWindow == null || (sender as FrameworkElement) == null || overlay == null) {
                return;
            }
            if (!(sender as FrameworkElement).IsMouseCaptured) {
                return;
            }

            WpfPoint mousePosition = this.PointToScreen(Mouse.GetPosition(this));

            double maxExpansion = overlay.mCropping.origin.y * originalHeight / overlay.mCropping.size.height;
            double maxReduction = Math.Max(originalHeight - this.MinHeight, 0);
            double delta = mousePosition.Y - croppingOrigin.Y;
            delta = Math.Max(delta, -maxExpansion);
            delta = Math.Min(delta, maxReduction);

            this.Height = originalHeight - delta;
            Canvas.SetTop(this, cropstartPoint + delta);
            IsDirty = true;

            try {
                tempCroppingRect.origin.y = overlay.mCropping.origin.y + delta / (originalHeight / overlay.mCropping.size.height);
                tempCroppingRect.size.height = overlay.mCropping.size.height + (overlay.mCropping.origin.y - tempCroppingRect.origin.y);
                UpdateCroppedImage(tempCroppingRect);
                e.Handled = true;
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Bottom handle, the vertical counterpart of the right handle: only the crop height
        /// changes, and the top stays put.
        /// </summary>
        private void buttonCropBottom_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (parentWindow == null || (sender as FrameworkElement) == null || overlay == null) {
                return;
            }
            if (!(sender as FrameworkElement).IsMouseCaptured) {
                return;
            }

            WpfPoint mousePosition = this.PointToScreen(Mouse.GetPosition(this));

            double maxExpansion = (1 - (overlay.mCropping.size.height + overlay.mCropping.origin.y)) * originalHeight / overlay.mCropping.size.height;
            double maxReduction = Math.Max(originalHeight - this.MinHeight, 0);
            double delta = croppingOrigin.Y - mousePosition.Y;
            delta = Math.Max(delta, -maxExpansion);
            delta = Math.Min(delta, maxReduction);

            this.Height = originalHeight - delta;

            try {
                tempCroppingRect.size.height = overlay.mCropping.size.height - delta / (originalHeight / overlay.mCropping.size.height);
                IsDirty = true;
                e.Handled = true;
                UpdateCroppedImage(tempCroppingRect);
            }
            catch (Exception) {
            }
        }

        #endregion

        #region Transparency and chroma key

        /// <summary>
        /// Called by the transparency popover as its value changes; marks the window dirty.
        /// </summary>
        public void SetTransparency(double t)
        {
            OverlayTransparency = t;
            IsDirty = true;
        }

        /// <summary>
        /// Opens a popover showing the current opacity, 1 minus transparency, which calls
        /// SetTransparency as it changes. It is anchored at the horizontal middle of the button, 7
        /// device pixels inside its top and bottom, using the display scale from the composition
        /// target.
        /// </summary>
        private void buttonTransparency_Click(object sender, RoutedEventArgs e)
        {
            double transparency = 0;
            if (overlay != null) {
                transparency = overlayTransparency;
            }

            PopoverOverlayTransparency content = new PopoverOverlayTransparency(1 - transparency);
            content.UpdateTransparency = new PopoverOverlayTransparency.TransparencyUpdateDelegate(SetTransparency);
            PopoverWindow popover = new PopoverWindow(content, null);

            if (buttonTransparency != null) {
                PresentationSource source = PresentationSource.FromVisual(this);
                WpfMatrix m = WpfMatrix.Identity;
                if (source != null) {
                    m = source.CompositionTarget.TransformToDevice;
                }
                WpfPoint top = buttonTransparency.PointToScreen(new WpfPoint((buttonTransparency.ActualWidth * m.M11 - 1) / 2, 0));
                WpfPoint bottom = buttonTransparency.PointToScreen(new WpfPoint((buttonTransparency.ActualWidth * m.M11 - 1) / 2, buttonTransparency.ActualHeight * m.M22 - 1));
                System.Drawing.Point anchorTop = new System.Drawing.Point((int)top.X, (int)top.Y + (int)(7 * m.M22));
                System.Drawing.Point anchorBottom = new System.Drawing.Point((int)bottom.X, (int)bottom.Y - (int)(7 * m.M22));
                popover.Show(anchorTop, anchorBottom, false, false, (System.Windows.Forms.Screen)null, 50, 1);
            }
            else {
                popover.Show((System.Windows.Forms.Control)null, this);
            }
        }

        /// <summary>
        /// Turns chroma keying on or off on the window, the overlay and the presenter, and rebuilds
        /// the shader settings. With initiating true, as while loading, IsDirty stays unchanged.
        /// This needs a loaded overlay.
        /// </summary>
        public void SetUseChromaKey(bool useChromaKey, bool initiating = false)
        {
            UseChromaKey = useChromaKey;
            overlay.mUseChromaKey = useChromaKey;
            if (!initiating) {
                IsDirty = true;
            }
            if (overlayPresenter != null) {
                overlayPresenter.UseEffects = useChromaKey;
            }
            LoadCKEffectParameters();
            RefreshBrowserIfNeeded();
        }

        public void SetChromaKeyColor(WpfColor color, bool initiating = false)
        {
            ChromaKeyColor = color;
            if (!initiating) {
                IsDirty = true;
            }
            LoadCKEffectParameters();
            RefreshBrowserIfNeeded();
        }

        public void SetChromaKeyTolerance(double tolerance, bool initiating = false)
        {
            // Tolerance is clamped to 0 through 1.
            ChromaKeyTolerance = Common.Clamp<double>(tolerance, 0, 1);
            if (!initiating) {
                IsDirty = true;
            }
            LoadCKEffectParameters();
            RefreshBrowserIfNeeded();
        }

        public void SetChromaKeyFeathering(double featherRange, bool initiating = false)
        {
            // Feathering is clamped to 0 through 2.
            ChromaKeyFeatherRange = Common.Clamp<double>(featherRange, 0, 2);
            if (!initiating) {
                IsDirty = true;
            }
            LoadCKEffectParameters();
            RefreshBrowserIfNeeded();
        }

        public void SetChromaCorrect(double chromaCorrect, bool initiating = false)
        {
            ChromaKeyChromaCorrect = chromaCorrect;
            if (!initiating) {
                IsDirty = true;
            }
            LoadCKEffectParameters();
            RefreshBrowserIfNeeded();
        }

        public void SetChromaKeyDeltaCSCale(double deltaCScale, bool initiating = false)
        {
            ChromaKeyDeltaCSCale = deltaCScale;
            if (!initiating) {
                IsDirty = true;
            }
            LoadCKEffectParameters();
            RefreshBrowserIfNeeded();
        }

        private void buttonChromaKey_Click(object sender, RoutedEventArgs e)
        {
            OpenChromaKeyOptions();
        }

        /// <summary>
        /// Opens the chroma-key options and leaves crop mode. The popover shows the tolerance as a
        /// percentage and calls back into the Set methods. Closing it turns effects back on unless
        /// color picking is running. Only one such popover is kept in activePopover: a new one is
        /// shown before the old one closes.
        /// </summary>
        private void OpenChromaKeyOptions()
        {
            IsInCroppingMode = false;

            // Defaults used without an overlay: feathering 1 and a tolerance of 25 percent.
            double featherRange = 1;
            double tolerance = 25;
            if (overlay != null) {
                featherRange = ChromaKeyFeatherRange;
                tolerance = ChromaKeyTolerance * 100;
            }

            VoidDelegate popoverClosed = new VoidDelegate(() => {
                if (overlayPresenter != null) {
                    overlayPresenter.UseEffects = UseChromaKey && !isInColorPickingMode;
                }
            });

            PopoverOverlayChromaKey content = new PopoverOverlayChromaKey(popoverClosed, UseChromaKey, ChromaKeyColor, tolerance, featherRange);
            PopoverWindow popover = new PopoverWindow(content, null);
            content.SetDelegatesAndParent(
                new PopoverOverlayChromaKey.BoolUpdateDelegate(SetUseChromaKey),
                new VoidDelegate(StartChromaKeySelection),
                new PopoverOverlayChromaKey.DoubleUpdateDelegate(SetChromaKeyTolerance),
                new PopoverOverlayChromaKey.DoubleUpdateDelegate(SetChromaKeyFeathering),
                popover);

            if (overlayPresenter != null) {
                overlayPresenter.UseEffects = UseChromaKey;
            }

            if (buttonChromaKey != null) {
                WpfPoint bottom = buttonChromaKey.PointToScreen(new WpfPoint((buttonChromaKey.ActualWidth - 1) / 2, buttonChromaKey.ActualHeight - 1));
                WpfPoint top = buttonChromaKey.PointToScreen(new WpfPoint((buttonChromaKey.ActualWidth - 1) / 2, 0));
                WpfPoint origin = this.PointToScreen(new WpfPoint(0, 0));
                System.Drawing.Point windowOrigin = new System.Drawing.Point((int)origin.X, (int)origin.Y);
                System.Drawing.Point anchorBottom = new System.Drawing.Point((int)bottom.X, (int)bottom.Y);
                System.Drawing.Point anchorTop = new System.Drawing.Point((int)top.X, (int)top.Y);

                if (activePopover == null) {
                    activePopover = popover;
                    activePopover.Show(anchorBottom, anchorTop, true, true, System.Windows.Forms.Screen.FromPoint(windowOrigin), 50, 1);
                }
                else {
                    popover.Show(anchorBottom, anchorTop, true, true, System.Windows.Forms.Screen.FromPoint(windowOrigin), 5, 1);
                    activePopover.Close();
                    activePopover = popover;
                }
            }
            else {
                popover.Show((System.Windows.Forms.Control)null, this);
            }
        }

        /// <summary>
        /// Renders the image element into a 32-bit premultiplied BGRA bitmap the size of the window
        /// and copies the pixel at the given fractions. For example, 0.5, 0.25 in a 200 by 100
        /// window reads pixel 100, 25. Blue and red are swapped to give red, green, blue, with
        /// alpha forced to 255. Returns null when there is no image.
        /// </summary>
        public byte[] GetPixelColor(WpfPoint position)
        {
            byte[] pixel = new byte[4];
            if (imgelt != null && imgelt.Source != null) {
                int width = (int)this.Width;
                int height = (int)this.Height;
                RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(imgelt);

                // The stride is the width times 4 bytes, one row of 32-bit pixels.
                bitmap.CopyPixels(new Int32Rect((int)(width * position.X), (int)(height * position.Y), 1, 1), pixel, width * 4, 0);
                pixel[3] = 255;
                byte blue = pixel[0];
                pixel[0] = pixel[2];
                pixel[2] = blue;
                return pixel;
            }
            return null;
        }

        /// <summary>
        /// Starts color picking and turns off the presenter's effects. The next image click picks
        /// the color and turns them back on.
        /// </summary>
        public void StartChromaKeySelection()
        {
            IsInColorPickingMode = true;
            if (overlayPresenter != null) {
                overlayPresenter.UseEffects = false;
            }
        }

        /// <summary>
        /// Copies the chroma-key settings into the shader parameters, with color channels scaled to
        /// 0 through 1 (128 becomes about 0.502). It then assigns them through CKEffectParameters
        /// so the presenter receives them.
        /// </summary>
        private void LoadCKEffectParameters()
        {
            ckEffectParameters.UseChromaKey = UseChromaKey;
            ckEffectParameters.ChromaKey.x = ChromaKeyColor.R / 255f;
            ckEffectParameters.ChromaKey.y = ChromaKeyColor.G / 255f;
            ckEffectParameters.ChromaKey.z = ChromaKeyColor.B / 255f;
            ckEffectParameters.ChromaKey.w = 1f;
            ckEffectParameters.Feather = (float)ChromaKeyFeatherRange;
            ckEffectParameters.DeltaCScale = (float)ChromaKeyDeltaCSCale;
            ckEffectParameters.Tolerance = (float)ChromaKeyTolerance;
            ckEffectParameters.ChromaCorrect = (float)ChromaKeyChromaCorrect;
            CKEffectParameters = ckEffectParameters;
        }

        /// <summary>
        /// Setting this also hands the parameters to the presenter and turns its effects on or off
        /// to match UseChromaKey.
        /// </summary>
        public ShaderParameters CKEffectParameters
        {
            get { return ckEffectParameters; }
            set {
                ckEffectParameters = value;
                if (overlayPresenter != null) {
                    overlayPresenter.Effectparamters = value;
                    overlayPresenter.UseEffects = UseChromaKey;
                }
            }
        }

        #endregion

        #region Lookups of the control bar

        /// <summary>
        /// The source the overlay shows: for a webcam overlay the webcam's id (its presenter's id),
        /// else the browser source's id.
        /// </summary>
        public string Id {
            // The webcam id is read before the source object is disposed, and a missing source
            // gives null.
            get {
                if (!IsWebcam) {
                    return overlaySourceInfoID;
                }
                COverlaySourceWindows source = overlay.GetOverlaySourceForUI();
                if (source == null) {
                    return null;
                }
                string id = source.mWebcamId;
                source.Dispose();
                return id;
            }
        }

        /// <summary>
        /// False while no overlay is loaded.
        /// </summary>
        public bool IsWebcam {
            get { return overlay != null && overlay.IsWebcam(); }
        }

        /// <summary>
        /// The browser was refreshed: the window shows its presenter's picture again. The control
        /// bar calls this from a worker thread.
        /// </summary>
        public void RecaptureHWNChromeBrowser()
        {
            // The presenter's current D3DImage is read on the UI thread when the queued action
            // runs, and becomes the image source.
            Dispatcher.BeginInvoke(new Action(() => {
                if (overlayPresenter != null) {
                    D3DImage = overlayPresenter.D3DImage;
                }
            }));
        }

        #endregion

    }
}
