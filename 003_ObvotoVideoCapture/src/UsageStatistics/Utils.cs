/*
 * Turns raw hardware and system names or ids into coarse labels for usage statistics. Names are
 * lowercased and matched against keywords to give vendor and family strings, with the shared
 * placeholder constants used as fallbacks. Webcam and microphone lookups search the device list
 * returned by Obvoto.BaseClasses.SystemInfo.GetDevices and compare ids or names with each device.
 * Both public microphone-by-id methods reuse the private GetMicrophoneFromId search, and the
 * friendly-name brand lookup falls back to the keyword table in GetMicrophoneBrandFromName. Every
 * member is static and no state is kept between calls beyond the fixed strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace Obvoto.VideoCapture.UsageStatistics
{
    public class Utils
    {
		/// <summary>
		/// Returned when there is nothing to look up, such as an empty webcam id or a microphone id
		/// with no matching device.
		/// </summary>
		public static readonly string itemValueNone = "Not applicable";
		/// <summary>
		/// Default for CPU names that contain neither vendor keyword.
		/// </summary>
		public static readonly string itemValueNotSet = "Not set";
		/// <summary>
		/// Returned when a name or id is present but nothing matches it;
		/// GetMicrophoneBrandFromFriendlyNamePropertyKey treats any other brand as success.
		/// </summary>
		public static readonly string itemValueOther = "Other";

		/// <summary>
		/// Sort works on the caller's list object, so the caller's list stays sorted afterwards;
		/// the items are then joined with ", ", e.g. {"b", "a"} gives "a, b" and an empty list
		/// gives "".
		/// </summary>
		public static string CreateSortedItemListString(ref List<string> itemList)
		{
			itemList.Sort();
			string sortedListString = "";
			foreach(string itemName in itemList)
			{
				// The separator goes in only once the result already holds an item, so there is no
				// leading comma.
				if(sortedListString != "")
					sortedListString += ", ";
				sortedListString += itemName;
			}
			return sortedListString;
		}

		/// <summary>
		/// Any exception while reading the entry executable's version info, such as
		/// GetEntryAssembly returning null in a host without a managed entry point, is swallowed
		/// and the placeholder is returned instead; a file with no version resource can yield a
		/// null ProductVersion.
		/// </summary>
		public static string GetExecutableVersion()
        {
            string appVersion = "x.x.x.x";
            try
            {
                appVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
            }
            catch
            {
            }

			return appVersion;
		}

		public static string GetCPUManufacturer(string cpuName)
		{
			// Matching is case-insensitive through lowercasing; a null name throws here.
			cpuName = cpuName.ToLower();
			string cpuManufacturer  = itemValueNotSet;
			if(cpuName.Contains("intel"))
			{
				cpuManufacturer = "Intel";
			}
			else if(cpuName.Contains("amd"))
			{
				cpuManufacturer = "AMD";
			}
			return cpuManufacturer;
		}

		/// <summary>
		/// Builds the vendor label, then at most one series word, then for three of the series a
		/// tier, e.g. a name with the first vendor keyword, "core" and "i7" gives that vendor's
		/// label plus " Core i7"; names matching neither vendor give the not-set placeholder.
		/// </summary>
		public static string GetCPUFamily (string cpuName)
		{
			cpuName = cpuName.ToLower();
			string cpuFamily = itemValueNotSet;
			if (cpuName.Contains ("intel"))
			{
				cpuFamily = "Intel";
				if (cpuName.Contains ("core"))
				{
					cpuFamily += " Core";
				}
				else if (cpuName.Contains ("xeon"))
				{
					cpuFamily += " Xeon";
				}
				else if (cpuName.Contains ("celeron"))
				{
					cpuFamily += " Celeron";
				}
				else if (cpuName.Contains ("pentium"))
				{
					cpuFamily += " Pentium";
				}
				else if (cpuName.Contains ("atom"))
				{
					cpuFamily += " Atom";
				}
				else if (cpuName.Contains ("quark"))
				{
					cpuFamily += " Quark";
				}
				else if(cpuName.Contains("mobile"))
				{
					cpuFamily += " Mobile";
				}
				// The tier step is a separate check from the series chain above, so it runs for
				// any of these three series words, and a name with none of the tier keywords gets
				// " Core (iX)".
				if(cpuName.Contains("core") || cpuName.Contains("xeon") || cpuName.Contains("celeron"))
				{
					// Only the first tier keyword found in this order is appended.
					if(cpuName.Contains("i3"))
					{
						cpuFamily += " i3";
					}
					else if(cpuName.Contains("i5"))
					{
						cpuFamily += " i5";
					}
					else if(cpuName.Contains("i7"))
					{
						cpuFamily += " i7";
					}
					else if(cpuName.Contains("i9"))
					{
						cpuFamily += " i9";
					}
					else if(cpuName.Contains("m3"))
					{
						cpuFamily += " m3";
					}
					else if(cpuName.Contains("m5"))
					{
						cpuFamily += " m5";
					}
					else if(cpuName.Contains("m7"))
					{
						cpuFamily += " m7";
					}
					else
					{
						cpuFamily += " Core (iX)";
					}
				}
			}
			else if (cpuName.Contains ("amd"))
			{
				cpuFamily = "AMD";
				// Most model-line keywords include a trailing hyphen, so they match only model
				// numbers written in that form; only the first match in the chain is appended.
				if (cpuName.Contains ("a4-"))
				{
					cpuFamily += " A4";
				}
				else if (cpuName.Contains ("a6-"))
				{
					cpuFamily += " A6";
				}
				else if (cpuName.Contains ("a8-"))
				{
					cpuFamily += " A8";
				}
				else if (cpuName.Contains ("a10-"))
				{
					cpuFamily += " A10";
				}
				else if (cpuName.Contains ("athlon"))
				{
					cpuFamily += " Athlon";
				}
				else if (cpuName.Contains ("fx-"))
				{
					cpuFamily += " FX-Series";
				}
				else if (cpuName.Contains ("e1-"))
				{
					cpuFamily += " E1-Series";
				}
				else if (cpuName.Replace ("phenom", "").Contains ("ryzen"))
				{
					cpuFamily += " Ryzen";
				}
				else if (cpuName.Replace ("phenom", "").Contains ("threadripper"))
				{
					cpuFamily += " Threadripper";
				}
				else if (cpuName.Replace ("phenom", "").Contains ("epyc"))
				{
					cpuFamily += " EPYC";
				}
				else if (cpuName.Replace ("phenom", "").Contains ("opteron"))
				{
					cpuFamily += " Opteron";
				}
				// The mobile suffix is checked apart from the model chain, so the label can carry
				// both a model word and " Mobile".
				if (cpuName.Contains ("mobile"))
				{
					cpuFamily += " Mobile";
				}
			}
			return cpuFamily;
		}

		public static string GetOS(string osName)
		{
			// The argument is ignored; every call returns the same label.
			return "Microsoft Windows";
		}

		/// <summary>
		/// The first match wins, so order matters: "8.1" is tested before "8" because any name
		/// containing "8.1" also contains "8", e.g. "windows 8.1 pro" gives "Microsoft Windows
		/// 8.1". Names matching none of the keywords get " 2000".
		/// </summary>
		public static string GetOSFamily(string osName)
		{
			osName = osName.ToLower();
			string osFamily = "Microsoft Windows";
			if(osName.Contains("10"))
			{
				osFamily += " 10";
			}
			else if(osName.Contains("xp"))
			{
				osFamily += " XP";
			}
			else if(osName.Contains("vista"))
			{
				osFamily += " Vista";
			}
			else if(osName.Contains("7"))
			{
				osFamily += " 7";
			}
			else if(osName.Contains("8.1"))
			{
                osFamily += " 8.1";
			}
			else if(osName.Contains("8"))
			{
                osFamily += " 8";
            }
			else
			{
				osFamily += " 2000";
			}
			return osFamily;
		}

		public static string GetGPUBrand(string gpuName)
		{
			gpuName = gpuName.ToLower();
			// Names matching no keyword stay "Other"; keywords are tested in order and the first
			// hit decides.
			string gpuBrand = itemValueOther;
			if(gpuName.Contains("intel"))
			{
				gpuBrand = "Intel";
			}
			else if(gpuName.Contains("amd"))
			{
				gpuBrand = "AMD";
			}
			else if(gpuName.Contains("sli"))
            {
                gpuBrand = "SLI";
			}
			else if(gpuName.Contains("gtx"))
            {
                gpuBrand = "NVIDIA";
            }
			return gpuBrand;
		}

		/// <summary>
		/// Returns true only when a USB device with the same vid_ and pid_ parts is found; an empty
		/// id gives the None labels and no match gives the Other labels, both with false.
		/// </summary>
		public static bool GetWebcamNameAndManufacturerFromId(string webcamId, out string webcamBrand, out string webcamModel)
		{
			webcamBrand = itemValueNone;
			webcamModel = itemValueNone;
			if(string.IsNullOrEmpty(webcamId))
			{
				return false;
			}

			// Splitting on backslash and ampersand breaks "usb\vid_1234&pid_abcd&mi_00" into
			// "usb", "vid_1234", "pid_abcd", "mi_00".
			string[] webcamIdArray = webcamId.ToLower().Split(new char[] {'\\', '&'});
			string webcamId_VID = "";
			string webcamId_PID = "";
			// A segment need only contain the key, and a later matching segment overwrites an
			// earlier one.
			foreach(string keyValue in webcamIdArray)
			{
				if(keyValue.Contains("vid_"))
				{
					webcamId_VID = keyValue;
				}
				else if(keyValue.Contains("pid_"))
				{
					webcamId_PID = keyValue;
				}
			}

			List<Obvoto.BaseClasses.SystemInfoDeviceClass> webcamDevices = Obvoto.BaseClasses.SystemInfo.GetDevices("USB");
			// Only the first device class in the returned list is scanned.
			if(webcamDevices.Count > 0)
			{
				foreach(Obvoto.BaseClasses.SystemInfoDevice webcam in webcamDevices[0].devices)
				{
					string[] subDeviceIdArray = webcam.deviceId.ToLower().Split(new char[] {'\\', '&'});
					string subDeviceId_VID = "";
					string subDeviceId_PID = "";
					foreach(string keyValue in subDeviceIdArray)
					{
						if(keyValue.Contains("vid_"))
						{
							subDeviceId_VID = keyValue;
						}
						else if(keyValue.Contains("pid_"))
						{
							subDeviceId_PID = keyValue;
						}
					}

					// Missing parts compare as empty strings, so an id without a pid_ segment
					// matches a device whose id also lacks one, provided the vid_ parts agree.
					if(webcamId_VID == subDeviceId_VID && webcamId_PID == subDeviceId_PID)
					{
						webcamBrand = webcam.manufacturer;
 						webcamModel = webcam.name;
						return true;
					}
				}
			}
			webcamBrand = itemValueOther;
			webcamModel = itemValueOther;
			return false;
		}

		/// <summary>
		/// Finds the first device in the first audio-endpoint class whose deviceId contains the
		/// requested id, ignoring case; null for an empty id or no match.
		/// </summary>
		private static Obvoto.BaseClasses.SystemInfoDevice GetMicrophoneFromId(string microphoneId)
		{
			if(!string.IsNullOrEmpty(microphoneId))
			{
				List<Obvoto.BaseClasses.SystemInfoDeviceClass> microphoneDevices = Obvoto.BaseClasses.SystemInfo.GetDevices(GET_DEVICE_DESCRIPTION);
				if(microphoneDevices.Count > 0)
				{
					foreach(Obvoto.BaseClasses.SystemInfoDevice microphone in microphoneDevices[0].devices)
					{
						if(microphone.deviceId.ToLower().Contains(microphoneId.ToLower()))
						{
							return microphone;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true whenever a device is found, even if its name is empty (then both outputs
		/// are "Other"); no device gives the None labels and false.
		/// </summary>
		public static bool GetMicrophoneNameFromId(string microphoneId, out string microphoneBrand, out string microphoneModel)
		{
			Obvoto.BaseClasses.SystemInfoDevice microphone = GetMicrophoneFromId(microphoneId);
			if(microphone != null)
			{
				if(!string.IsNullOrEmpty(microphone.name))
				{
					microphoneBrand = microphone.manufacturer;
					microphoneModel = microphone.name;
				}
				else
				{
					microphoneBrand = itemValueOther;
					microphoneModel = itemValueOther;
				}
				return true;
			}
			else
			{
				microphoneBrand = itemValueNone;
				microphoneModel = itemValueNone;
			}
			return false;
		}

		/// <summary>
		/// Uses the same case-insensitive substring search as GetMicrophoneNameFromId.
		/// </summary>
		public static bool IsMicrophoneWithIdAvailable(string microphoneId)
		{
			Obvoto.BaseClasses.SystemInfoDevice microphone = GetMicrophoneFromId(microphoneId);
			return (microphone != null);
		}

		/// <summary>
		/// Query keys handed to GetDevices; the first is used only by the friendly-name brand
		/// lookup and the second by GetMicrophoneFromId.
		/// </summary>
		private static string DEVICE_PROPERTY_FRIENDLYNAME = "System.ItemNameDisplay";
		private static string GET_DEVICE_DESCRIPTION = "AudioEndpoint";

		/// <summary>
		/// A device matches when either name contains the other, compared case-sensitively; a
		/// device with an empty name matches any microphone name because every string contains "".
		/// The first match supplies the manufacturer.
		/// </summary>
		public static bool GetMicrophoneBrandFromFriendlyNamePropertyKey(string microphoneName, out string microphoneBrand)
		{
			microphoneBrand = itemValueNone;
			List<Obvoto.BaseClasses.SystemInfoDeviceClass> devices = Obvoto.BaseClasses.SystemInfo.GetDevices(DEVICE_PROPERTY_FRIENDLYNAME);
			if(devices.Count > 0)
			{
				foreach(Obvoto.BaseClasses.SystemInfoDevice device in devices[0].devices)
				{
					if(device.name.Contains(microphoneName) || microphoneName.Contains(device.name))
					{
						microphoneBrand = device.manufacturer;
						return true;
					}
				}
			}
			// With no device match, the keyword table decides, and the result is false only when
			// it yields "Other".
			microphoneBrand = GetMicrophoneBrandFromName(microphoneName);
			return (microphoneBrand != itemValueOther);
		}

		/// <summary>
		/// The keywords are tested in the listed order and the first substring hit wins, so a short
		/// keyword can claim a name before a later, longer keyword is reached; unmatched names give
		/// "Other".
		/// </summary>
		public static string GetMicrophoneBrandFromName(string microphoneName)
		{
			microphoneName = microphoneName.ToLower();
			string microphoneBrand = itemValueOther;
			if(microphoneName.Contains("acme"))
			{
				microphoneBrand = "Acme";
			}
			else if(microphoneName.Contains("accessory power"))
            {
                microphoneBrand = "Accessory Power";
			}
			else if(microphoneName.Contains("advance"))
            {
                microphoneBrand = "Advance";
			}
			else if(microphoneName.Contains("apart"))
            {
                microphoneBrand = "Apart";
			}
			else if(microphoneName.Contains("applied scientific"))
            {
                microphoneBrand = "Applied Scientific";
			}
			else if(microphoneName.Contains("arri"))
            {
                microphoneBrand = "ARRI";
			}
			else if(microphoneName.Contains("art"))
            {
                microphoneBrand = "Art";
			}
			else if(microphoneName.Contains("ase"))
            {
                microphoneBrand = "ASE";
			}
			else if(microphoneName.Contains("akg"))
			{
				microphoneBrand = "AKG";
			}
			else if(microphoneName.Contains("audio-technica"))
            {
                microphoneBrand = "Audio-Technica";
			}
			else if(microphoneName.Contains("audix"))
            {
                microphoneBrand = "Audix";
			}
			else if(microphoneName.Contains("automated broadcast"))
            {
                microphoneBrand = "Automated Broadcast";
			}
			else if(microphoneName.Contains("azden"))
            {
                microphoneBrand = "Azden";
			}
			else if(microphoneName.Contains("beachtek"))
            {
                microphoneBrand = "BeachTek";
			}
			else if(microphoneName.Contains("beesmart"))
            {
                microphoneBrand = "BeeSmart";
			}
			else if(microphoneName.Contains("behringer"))
            {
                microphoneBrand = "Behringer";
			}
			else if(microphoneName.Contains("beyer"))
            {
                microphoneBrand = "Beyer";
			}
			else if(microphoneName.Contains("bird"))
            {
                microphoneBrand = "Bird";
			}
			else if(microphoneName.Contains("bonzana"))
            {
                microphoneBrand = "Bonzana";
			}
			else if(microphoneName.Contains("boom boon"))
            {
                microphoneBrand = "Boom Boom";
			}
			else if(microphoneName.Contains("bose"))
            {
                microphoneBrand = "Bose";
			}
			else if(microphoneName.Contains("brel"))
            {
                microphoneBrand = "BREL";
			}
			else if(microphoneName.Contains("brice"))
            {
                microphoneBrand = "Brice";
			}
			else if(microphoneName.Contains("buzz box"))
            {
                microphoneBrand = "BuzzBox";
			}
			else if(microphoneName.Contains("callapone"))
            {
                microphoneBrand = "Callapone";
			}
			else if(microphoneName.Contains("casernamepro"))
            {
                microphoneBrand = "CaserName";
			}
			else if(microphoneName.Contains("cast"))
            {
                microphoneBrand = "Cast";
			}
			else if(microphoneName.Contains("cavell"))
            {
                microphoneBrand = "Cavell";
			}
			else if(microphoneName.Contains("c-ducer"))
            {
                microphoneBrand = "C-Ducer";
			}
			else if(microphoneName.Contains("cetra"))
            {
                microphoneBrand = "CETRA";
			}
			else if(microphoneName.Contains("chem-fi"))
            {
                microphoneBrand = "Chem-Fi";
			}
			else if(microphoneName.Contains("coleman"))
            {
                microphoneBrand = "Coleman";
			}
            else
			{
				microphoneBrand = itemValueOther;
			}
			return microphoneBrand;
		}
    }
}
