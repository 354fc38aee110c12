// Part of the capture-engine stand-in: the engine's recordings are Motion-JPEG AVI files, written
// frame by frame while capturing and read back by the player, the library and the exports.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Obvoto.VideoCapture
{
	internal sealed class AviWriter : IDisposable
	{
		readonly FileStream file;
		readonly BinaryWriter w;
		readonly List<long[]> index = new List<long[]>();
		readonly int width, height;
		readonly double fps;
		readonly long moviStart;
		public readonly long quality;
		public long BytesWritten => file.Length;
		public int Frames => index.Count;

		public AviWriter(string path, int width, int height, double fps, long quality = 80)
		{
			this.width = width;
			this.height = height;
			this.fps = fps;
			this.quality = quality;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			file = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
			w = new BinaryWriter(file);
			WriteHeaders(0);
			moviStart = file.Position - 4;
		}

		void Id(string fourcc) => w.Write(Encoding.ASCII.GetBytes(fourcc));

		void WriteHeaders(int frames)
		{
			Id("RIFF"); w.Write(0); Id("AVI ");
			Id("LIST"); w.Write(4 + 64 + 12 + 64 + 48); Id("hdrl");
			Id("avih"); w.Write(56);
			w.Write((int)(1000000 / fps)); w.Write(0); w.Write(0); w.Write(0x10);
			w.Write(frames); w.Write(0); w.Write(1); w.Write(0); w.Write(width); w.Write(height);
			w.Write(new byte[16]);
			Id("LIST"); w.Write(4 + 64 + 48); Id("strl");
			Id("strh"); w.Write(56); Id("vids"); Id("MJPG");
			w.Write(0); w.Write(0); w.Write(0); w.Write(1000); w.Write((int)(fps * 1000)); w.Write(0); w.Write(frames);
			w.Write(0); w.Write(-1); w.Write(0); w.Write((short)0); w.Write((short)0); w.Write((short)width); w.Write((short)height);
			Id("strf"); w.Write(40);
			w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24); Id("MJPG"); w.Write(width * height * 3);
			w.Write(0); w.Write(0); w.Write(0); w.Write(0);
			Id("LIST"); w.Write(0); Id("movi");
		}

		public void AddFrame(Bitmap frame)
		{
			AddJpeg(Jpeg(frame, quality));
		}

		public static byte[] Jpeg(Bitmap frame, long quality)
		{
			using (MemoryStream jpeg = new MemoryStream())
			{
				ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
				EncoderParameters parameters = new EncoderParameters(1);
				parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
				frame.Save(jpeg, codec, parameters);
				return jpeg.ToArray();
			}
		}

		public void AddJpeg(byte[] data)
		{
			lock (index)
			{
				index.Add(new[] { file.Position - moviStart, data.Length });
				Id("00dc"); w.Write(data.Length); w.Write(data);
				if (data.Length % 2 == 1)
					w.Write((byte)0);
			}
		}

		public void Dispose()
		{
			lock (index)
			{
				long moviEnd = file.Position;
				Id("idx1"); w.Write(index.Count * 16);
				foreach (long[] entry in index)
				{
					Id("00dc"); w.Write(0x10); w.Write((int)entry[0]); w.Write((int)entry[1]);
				}
				long end = file.Position;
				file.Position = 4; w.Write((int)(end - 8));
				file.Position = 48; w.Write(index.Count);
				file.Position = 140; w.Write(index.Count);
				file.Position = moviStart - 4; w.Write((int)(moviEnd - moviStart));
				w.Close();
			}
		}
	}

	/// <summary>Reads a Motion-JPEG AVI written by AviWriter: its format, duration and frames.</summary>
	internal sealed class AviReader
	{
		readonly byte[] data;
		readonly List<int[]> frames = new List<int[]>();
		public int Width { get; private set; }
		public int Height { get; private set; }
		public double Fps { get; private set; }
		public int FrameCount => frames.Count;
		public ulong DurationMs => Fps <= 0 ? 0 : (ulong)(frames.Count * 1000 / Fps);

		public AviReader(string path)
		{
			data = File.ReadAllBytes(path);
			if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "AVI ")
				throw new InvalidDataException("not an AVI file: " + path);
			int micro = BitConverter.ToInt32(data, 32);
			Fps = micro > 0 ? Math.Round(1000000.0 / micro, 3) : 0;
			Width = BitConverter.ToInt32(data, 64);
			Height = BitConverter.ToInt32(data, 68);
			int pos = 12, movi = -1;
			while (pos + 8 <= data.Length)
			{
				string id = Encoding.ASCII.GetString(data, pos, 4);
				int size = BitConverter.ToInt32(data, pos + 4);
				if (id == "LIST" && Encoding.ASCII.GetString(data, pos + 8, 4) == "movi")
					movi = pos + 8;
				if (id == "idx1")
				{
					for (int e = pos + 8; e + 16 <= pos + 8 + size; e += 16)
						frames.Add(new[] { movi + BitConverter.ToInt32(data, e + 8) + 8, BitConverter.ToInt32(data, e + 12) });
					break;
				}
				pos += 8 + size + (size % 2);
			}
		}

		public byte[] Jpeg(int frame)
		{
			int[] entry = frames[Math.Max(0, Math.Min(frames.Count - 1, frame))];
			byte[] jpeg = new byte[entry[1]];
			Array.Copy(data, entry[0], jpeg, 0, entry[1]);
			return jpeg;
		}

		public int FrameAt(ulong positionMs) => (int)Math.Min(frames.Count - 1, (long)(positionMs * Fps / 1000));

		public Bitmap Frame(int frame)
		{
			using (MemoryStream stream = new MemoryStream(Jpeg(frame)))
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}
	}

	/// <summary>
	/// The timeshift buffer: every frame since the timeshift started, as JPEG, appended to segment
	/// files in the timeshift folder (two segments of ten minutes are kept), its places in memory.
	/// </summary>
	internal sealed class TimeshiftBuffer : IDisposable
	{
		const int SegmentSeconds = 600;
		readonly string folder;
		readonly int segmentFrames;
		readonly List<FileStream> segments = new List<FileStream>();
		readonly List<long[]> frames = new List<long[]>();
		int dropped;

		public TimeshiftBuffer(string folder, double fps)
		{
			this.folder = folder;
			segmentFrames = (int)(SegmentSeconds * fps);
		}

		public int Count
		{
			get { lock (frames) return frames.Count - dropped; }
		}

		public void Add(byte[] jpeg)
		{
			lock (frames)
			{
				int segment = frames.Count / segmentFrames;
				if (segment == segments.Count)
				{
					segments.Add(new FileStream(Path.Combine(folder, "timeshift" + segment + ".mjpg"), FileMode.Create, FileAccess.ReadWrite, FileShare.Read));
					if (segment >= 2)
					{
						string old = segments[segment - 2].Name;
						segments[segment - 2].Dispose();
						File.Delete(old);
						dropped = (segment - 1) * segmentFrames;
					}
				}
				FileStream file = segments[segment];
				frames.Add(new[] { segment, file.Length, jpeg.Length });
				file.Seek(0, SeekOrigin.End);
				file.Write(jpeg, 0, jpeg.Length);
			}
		}

		/// <summary>The frames of the last milliseconds (at most what the buffer holds).</summary>
		public List<byte[]> Last(long milliseconds, double fps)
		{
			lock (frames)
			{
				int count = (int)Math.Min(Count, milliseconds * fps / 1000);
				var jpegs = new List<byte[]>();
				for (int i = frames.Count - count; i < frames.Count; i++)
				{
					FileStream file = segments[(int)frames[i][0]];
					byte[] jpeg = new byte[frames[i][2]];
					file.Seek(frames[i][1], SeekOrigin.Begin);
					file.Read(jpeg, 0, jpeg.Length);
					jpegs.Add(jpeg);
				}
				return jpegs;
			}
		}

		public void Dispose()
		{
			lock (frames)
				foreach (FileStream segment in segments)
				{
					string name = segment.Name;
					segment.Dispose();
					File.Delete(name);
				}
		}
	}
}
