/*
 * Defines the small item types the settings form places in its lists. A video format item carries
 * its text and a progressive flag. A codec item turns a codec description into a display label. A
 * key item pairs a key code with a string. WinForms combo boxes display an item's ToString, so the
 * format and codec items return their labels from it. The codec item fixes its technology label
 * once, in the constructor, from the encoder or decoder mode. ToString then appends a formatted
 * GPU name unless that mode hides it.
 */
namespace GameCapture.GameCaptureUI
{
    using System.Windows.Forms;

    public partial class GameCaptureFormSettings : Form
    {
    }

    /// <summary>
    /// Format entry whose ToString returns the supplied text unchanged, so the list shows exactly
    /// the string passed in.
    /// </summary>
    public class ComboBoxFormatItem
    {
        public string text = "";
        public bool progressive = false;
        
        public ComboBoxFormatItem(string text, bool progressive)
        {
            this.text = text;
            this.progressive = progressive;
        }

        public override string ToString()
        {
            return this.text;
        }
    }
    
    /// <summary>
    /// Codec entry built from a capture codec description. Its label is the technology text chosen
    /// here plus, for most modes, the GPU name.
    /// </summary>
    public class ComboBoxCodecItem
    {
        public Obvoto.VideoCapture.ES_VIDEO_CODEC_DESCRIPTION desc;
        /// <summary>
        /// Decides whether desc.mode.encoderMode or desc.mode.decoderMode is read, both in the
        /// constructor and in ToString; the other mode field is ignored.
        /// </summary>
        public bool isEncoder = true;
        /// <summary>
        /// Stays empty when the mode matches none of the switch cases, so ToString then starts from
        /// an empty string.
        /// </summary>
        public string technology = "";

        public ComboBoxCodecItem(Obvoto.VideoCapture.ES_VIDEO_CODEC_DESCRIPTION codecDesc, bool isEncoder)
        {
            this.desc = codecDesc;
            this.isEncoder = isEncoder;
            
            if(isEncoder)
            {
                switch(desc.mode.encoderMode)
                {
                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_SOFT:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.SW");
                        
                        break;
                    }

                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_QSV:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.HW");
                        
                        break;
                    }
                    
                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_FFMPEG:
                    {
						// Game.Settings.StreamingShowAllVideoEncoders is read only when the item
						// is constructed. Toggling it later does not relabel existing items; they
						// must be rebuilt.
						if(Game.Settings.StreamingShowAllVideoEncoders)
                        {
							technology	= "FFmpeg";
						}
						else
						{
							technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.HW");
						}
                        
                        break;
                    }

                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_NVENC:
                    {
                        if(Game.Settings.StreamingShowAllVideoEncoders)
                        {
                            technology	= "NVENC";
                        }
                        else
                        {
                            technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.HW");
                        }
                        
                        break;
                    }

                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_AMF:
                    {
                        // AMF always gets the generic hardware label, unlike NVENC and FFmpeg,
                        // whose label depends on the setting.
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.HW");
                        
                        break;
                    }

                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_CUDA:
                    {
                        // The CUDA encoder label is a fixed literal and is not localized or
                        // affected by the show-all setting.
                        technology	= "CUDA";
                        
                        break;
                    }
                    
                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_VIDEOTOOLBOX:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.VIDEOTOOLBOX");
                        
                        break;
                    }
                    
                    case Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_MFP:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.MEDIA_FOUNDATION");
                        
                        break;
                    }
                }    
            }
            else
            {
                // Among decoder modes, only QSV and DXVA2 receive the CODEC.HW label; every other
                // listed decoder mode, including CUDA and CUVID, receives CODEC.SW.
                switch(desc.mode.decoderMode)
                {
                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_SW:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.SW");
                        
                        break;
                    }

                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_QSV:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.HW");
                        
                        break;
                    }

                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_DXVA2:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.HW");
                        
                        break;
                    }
                    
                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_MFP:
                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_D3D11VA:
                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_VAAPI:
                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_VIDEOTOOLBOX:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.SW");

                        break;
                    }                            

                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_CUDA:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.SW");

                        break;
                    }

                    case Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_CUVID:
                    {
                        technology	= Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.SW");
                        
                        break;
                    }
                }    
            }           
        }

        /// <summary>
        /// Example: a QSV encoder whose formatted GPU name is "G" and whose localized CODEC.HW text
        /// is "H" yields "H@G". If the formatted name is empty, it yields "H@???".
        /// </summary>
        public override string ToString()
        {
            string outString = this.technology;

            // Software means the SOFT encoder mode or the SW decoder mode. It selects both the
            // empty-name fallback and the space separator below.
            bool isSw =	(this.isEncoder && this.desc.mode.encoderMode == Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_SOFT) ||
                                (!this.isEncoder && this.desc.mode.decoderMode == Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_SW);
                                
            // For FFmpeg, NVENC and CUDA encoders and for the QSV decoder, the label is the
            // technology text alone, with no GPU suffix.
            bool hideGpuName = (this.isEncoder && (this.desc.mode.encoderMode == Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_FFMPEG ||
                                                   this.desc.mode.encoderMode == Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_NVENC ||
                                                   this.desc.mode.encoderMode == Obvoto.VideoCapture.VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_CUDA)) ||
                                (!this.isEncoder && this.desc.mode.decoderMode == Obvoto.VideoCapture.ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_QSV);

            if(!hideGpuName)
            {            
                // GameCaptureFormSettings.FormatGraphicsCardName turns the raw gpuName from the
                // description into the displayed name; only its result's emptiness is checked
                // here.
                string name =	GameCaptureFormSettings.FormatGraphicsCardName(this.desc.gpuName);

                if(string.IsNullOrEmpty(name))
                {
                    // An empty name falls back to the localized software label for software codecs
                    // and to "???" otherwise, so a suffix is still appended.
                    if(isSw)
                        name =	Obvoto.BaseClasses.Localization.Loc.GetString("CODEC.SW");
                    else
                        name =	"???";
                }

                if(!string.IsNullOrEmpty(name))
                {
                    // Hardware entries join technology and name with "@". Software entries use a
                    // space, giving "technology name".
                    string postfix	= "@{0}";

                    if(isSw)
                        postfix	= " {0}";

                    outString	+= string.Format(postfix, name);
                }
                                                
            }                                

            return outString;
        }
    }

    /// <summary>
    /// Holds a Keys value and the string paired with it. It has no ToString override, so a list
    /// showing it directly would display the type name.
    /// </summary>
    public class KeyReplacementString
    {
        public Keys keyCode;
		public string replacementString;
		
        public KeyReplacementString(Keys keyCode, string replacementString)
        {
            this.keyCode = keyCode;
			this.replacementString = replacementString;
        }
    }
}
