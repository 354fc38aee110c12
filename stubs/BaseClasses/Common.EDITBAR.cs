// Stand-in for Obvoto.BaseClasses.Common (the maker's framework library), the members the edit
// sidebar and the control bar call: the share targets an upload dialog offers, an application's own
// token, Unix time, file size and the length of a recorded clip (read from the AVI header the capture engine writes).
using System;
using System.IO;
using System.Text;

namespace Obvoto.BaseClasses
{
	public partial class Common
	{
		/// <summary>
		/// One share target of an upload dialog: the service, its name, the address of a clip
		/// already shared there, and whether that address is posted instead of uploading again.
		/// </summary>
		public partial class ProviderInfo
		{
			[Flags]
			public enum ProviderFlags
			{
				None = 0,
				DirectLink = 1
			}

			public int providerId;
			public string providerName;
			public string providerUrl;
			public ProviderFlags providerFlags;

			public ProviderInfo(int providerId, string providerName, string providerUrl, ProviderFlags providerFlags)
			{
				this.providerId = providerId;
				this.providerName = providerName;
				this.providerUrl = providerUrl;
				this.providerFlags = providerFlags;
			}
		}

		public partial class AccessToken
		{
			/// <summary>An application's own key and secret, kept encrypted.</summary>
			public AccessToken(string encryptedKey, string encryptedSecret)
				: this(encryptedKey, encryptedSecret, null, null)
			{
			}

			public string DecryptSecrect(string encryptionKey)
			{
				return encryptedSecret == null ? null : Encryption.DecryptString(encryptedSecret, encryptionKey);
			}
		}

		/// <summary>Seconds since 1970-01-01 UTC.</summary>
		public static long DateTimeToUnixEpoch(DateTime utc)
		{
			return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		public static bool GetFileSize(string path, out long size)
		{
			size = 0;
			try
			{
				if (!File.Exists(path))
					return false;
				size = new FileInfo(path).Length;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The length of an AVI file from its main header (microseconds per frame times frames);
		/// false for a file that cannot be read or is no AVI.
		/// </summary>
		public static bool GetMediaFileDurationMs(string path, out double durationMs)
		{
			durationMs = 0;
			try
			{
				using (var reader = new BinaryReader(File.OpenRead(path)))
				{
					if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
						return false;
					reader.ReadUInt32();
					if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "AVI ")
						return false;
					while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
					{
						string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
						uint size = reader.ReadUInt32();
						if (id == "LIST")
						{
							reader.ReadBytes(4);
							continue;
						}
						if (id == "avih")
						{
							uint microSecPerFrame = reader.ReadUInt32();
							reader.ReadBytes(12);
							uint totalFrames = reader.ReadUInt32();
							durationMs = microSecPerFrame / 1000.0 * totalFrames;
							return true;
						}
						reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
