using Obvoto.BaseClasses;
using Obvoto.BaseClasses.COM;
using Obvoto.VideoCapture;
using System;

namespace GameCapture
{
    /// <summary>
    /// This class wraps a custom Media Foundation video presenter together with a D3D image that can be easily consumed via C#/WPF.
    /// The goal of this source is to create a re-usable video presenter that can be independent of the live vs review code paths.
    /// </summary>
    public class OverlayPresenter
    {
        #region Member Variables

        // Custom MF Video Presenter settings
        private VideoCapture_Format sk;
        private Boolean sl = false;

        private String se = "";
        private String sf = "";
        private ObvotoCustomPresenter sg = null;
        private System.Windows.Interop.D3DImage sh = null;
        /// <summary>
        /// This rectangle is built as width, height, x, y, giving full size at the origin. In
        /// normalized form that is left 0, top 0, right 1, bottom 1, which means no cropping.
        /// </summary>
        private EGCRect si = new EGCRect(1.0, 1.0, 0.0, 0.0);
        private bool sj = false;
        private StringDelegate sm = null;

        #endregion

        #region Properties

        public ObvotoCustomPresenter InternalCustomPresenter { get => sg; set => sg = value; }
        public String Name { get => se; }
        public String Id { get => sf; }
        public IMFVideoPresenter CustomPresenterInterface { get { return sg == null ? null : sg.Interface; } }
        public System.Windows.Interop.D3DImage D3DImage { get => sh; }

        /// <summary>
        /// Video format used by the presenter
        /// </summary>
        public VideoCapture_Format Format
        {
            get
            {
                return sk;
            }
            set
            {
                sk = value;
            }
        }

        public Boolean IsStarted { get => sl; set => sl = value; }

        public bool LivePreviewEnabled
        {
            get
            {
                return sj;
            }
            set
            {
                // The image is attached only on a real change. Before Initialize, the flag is only
                // recorded, and Initialize applies it.
                if (sj != value)
                {
                    sj = value;

                    if (sg != null)
                    {
                        if (sj)
                            sg.AttachD3DImage(sh);
                        else
                            sg.AttachD3DImage(null);
                    }
                }
            }
        }

        public bool UseEffects
        {
            set
            {
                if (sg == null)
                    return;

                sg.UseEffects = value;
            }
            get
            {
                if (sg == null)
                    return false;

                return sg.UseEffects;
            }
        }

        public ShaderParameters Effectparamters
        {
            set
            {
                if (sg == null)
                    return;

                sg.CKParameters = value;
            }
            get
            {
                // Without a presenter, a fresh default instance is returned each time, so changes
                // made to it are lost.
                if (sg == null)
                    return new ShaderParameters();

                return sg.CKParameters;
            }
        }

        public EGCRect Cropping
        {
            get
            {
                return si;
            }
            set
            {
                // Unchanged values are skipped. A rectangle set before Initialize is stored but
                // not pushed to the presenter.
                if (!si.IsEqual(value))
                {
                    si = value;

                    if (sg != null)
                    {
                        // Converts the origin and size to edges. Origin (0.1, 0.2) with size (0.5,
                        // 0.5) gives left 0.1, top 0.2, right 0.6, bottom 0.7.
                        sg.CroppingRect = new MFVideoNormalizedRect
                        {
                            left = (float)si.origin.x,
                            top = (float)si.origin.y,
                            right = (float)(si.origin.x + si.size.width),
                            bottom = (float)(si.origin.y + si.size.height)
                        };
                    }
                }
            }
        }

        public StringDelegate WebcamStartedDelegate { get => sm; set => sm = value; }

        #endregion

        #region Constructor / Destructor / Init

        public OverlayPresenter(String name, String id)
        {
            se = name;
            sf = id;
        }

        /// <summary>
        /// Returns false when the presenter fails to initialize. In that case no D3D image is
        /// created and sg keeps the uninitialized presenter.
        /// </summary>
        public Boolean Initialize()
        {
            sg = new ObvotoCustomPresenter();
            if (sg != null)
            {
                if (sg.InitializePresenter())
                {
                    // At this point we have a customized Presenter. Now we need to create a D3D image that can be used with the WPF
                    // D3DImageSource we define in the XAML. This should only be done once, here specifically
                    sh = new System.Windows.Interop.D3DImage();

                    // Applies a LivePreviewEnabled value that was set before initialization.
                    if (sj)
                        sg.AttachD3DImage(sh);
                }
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            if (sg != null)
            {
                // The image is detached before disposal so the presenter stops writing to it.
                sg.AttachD3DImage(null);
                sg.Dispose();
                sg = null;
            }
            sh = null;
        }

        #endregion
    }
}
