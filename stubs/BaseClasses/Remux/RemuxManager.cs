// Stand-in for Obvoto.BaseClasses.Remux.RemuxManager (the maker's framework library, not served):
// the export of a recorded clip into a file. The library rewrites the clip's container through the
// capture engine's multiplexer; here the recording (the clip's .ts file, or its largest file) is
// copied to each output path, with progress, and the first path is the job's address (UploadUrl).
// A clone made for the same target is finished with it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Remux
{
	public partial class RemuxManager : UploadManagerVideoProcessing
	{
		private readonly List<RemuxManager> clones = new List<RemuxManager>();

		public RemuxManager(int providerId)
			: base(providerId)
		{
		}

		public RemuxManager(RemuxManager original, int providerId)
			: base(providerId)
		{
			Init();
		}

		public void AddClone(RemuxManager clone)
		{
			lock (clones)
				clones.Add(clone);
		}

		protected override UploadStatus ProcessVideo()
		{
			string source = SourceFile(UploadSettings.clipDir);
			if (source == null)
			{
				StatusMessage = "no recording in " + UploadSettings.clipDir;
				return UploadStatus.Failed;
			}
			foreach (string target in UploadSettings.outFilePathes)
			{
				if (!CopyWithProgress(source, target))
					return UploadStatus.Canceled;
			}
			// The written file is the export's address (the clip's share item keeps it).
			UploadUrl = UploadSettings.outFilePathes.FirstOrDefault();
			lock (clones)
			{
				foreach (RemuxManager clone in clones)
					clone.UploadFile();
			}
			return UploadStatus.Finished;
		}

		private static string SourceFile(string clipDir)
		{
			if (File.Exists(clipDir))
				return clipDir;
			if (!Directory.Exists(clipDir))
				return null;
			FileInfo[] files = new DirectoryInfo(clipDir).GetFiles();
			FileInfo best = files.Where(f => f.Extension.ToLowerInvariant() == ".ts").OrderByDescending(f => f.Length).FirstOrDefault()
				?? files.OrderByDescending(f => f.Length).FirstOrDefault();
			return best == null ? null : best.FullName;
		}

		private bool CopyWithProgress(string source, string target)
		{
			string folder = Path.GetDirectoryName(target);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			using (FileStream input = File.OpenRead(source))
			using (FileStream output = File.Create(target))
			{
				byte[] buffer = new byte[1 << 20];
				long done = 0;
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					if (Canceled)
						return false;
					output.Write(buffer, 0, read);
					done += read;
					SetProgress((int)(done * 100 / System.Math.Max(1, input.Length)));
				}
			}
			return true;
		}
	}
}
