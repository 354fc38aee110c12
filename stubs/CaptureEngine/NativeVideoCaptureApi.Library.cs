// Part of the capture-engine stand-in: the recordings library, kept as library.json in the library
// folder (items, their share items), each item also written at its base file name in the library
// folder, with grouping, filtering and auto-completion over the items; dates are Unix milliseconds
// (UTC), as the program writes them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Script.Serialization;

namespace Obvoto.VideoCapture
{
	public static partial class NativeVideoCaptureApi
	{
		internal sealed class LibraryEntry
		{
			public VideoCapture_PropertyItem Item;
			public List<VideoCapture_ShareItem> Shares = new List<VideoCapture_ShareItem>();
		}

		const string LibraryFileName = "library.json";
		static string libraryDirectory;
		static List<LibraryEntry> library;

		/// <summary>The property ids the library groups by, and the item field each one reads.</summary>
		static readonly Dictionary<string, Func<VideoCapture_PropertyItem, IEnumerable<string>>> libraryProperties = new Dictionary<string, Func<VideoCapture_PropertyItem, IEnumerable<string>>>
		{
			{ "/Obvoto_Gaming/Recorded_Games", i => new[] { i.gameTitle } },
			{ "/Obvoto_Gaming/Recorded_Products", i => new[] { i.gamingDevice } },
			{ "/Obvoto_Gaming/Recorded_Tags", i => (i.tags ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()) },
			{ "/Obvoto_Gaming/Capture_Device", i => new[] { i.captureDevice } },
			{ "/Obvoto_Gaming/Date_Created", i => new[] { DateTimeOffset.FromUnixTimeMilliseconds(Math.Max(0, i.utcDateCreation)).UtcDateTime.ToString("yyyy-MM") } },
		};

		static string LibraryFile => Path.Combine(libraryDirectory, LibraryFileName);

		public static bool Library_Initialize(string directory)
		{
			try
			{
				Directory.CreateDirectory(directory);
				lock (sync)
				{
					libraryDirectory = directory;
					library = File.Exists(LibraryFile) ? new JavaScriptSerializer().Deserialize<List<LibraryEntry>>(File.ReadAllText(LibraryFile)) : new List<LibraryEntry>();
				}
				return true;
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Library_Initialize: " + e.Message);
				return false;
			}
		}

		public static bool Library_Release()
		{
			lock (sync)
			{
				bool was = library != null;
				if (was)
					SaveLibrary();
				library = null;
				return was;
			}
		}

		static void SaveLibrary()
		{
			File.WriteAllText(LibraryFile, new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(library));
		}

		public static void Library_SetDirectoryPath(string directory)
		{
			bool ok;
			lock (sync)
			{
				List<LibraryEntry> items = library ?? new List<LibraryEntry>();
				ok = Library_Initialize(directory);
				if (ok && library.Count == 0 && items.Count > 0)
				{
					library = items;
					SaveLibrary();
				}
			}
			PostBool(VideoCapture_Message.LibrarySetDirectoryPath, ok);
		}

		/// <summary>
		/// A library item for a recording file, with the facts the file itself gives; its base file
		/// name is its folder's name plus the program's item file name, as the program names its
		/// items. The game, title and tags are the source folder's item's, where there is one.
		/// </summary>
		static VideoCapture_PropertyItem NewLibraryItem(string recording, string sourceFolder)
		{
			AviReader reader = new AviReader(recording);
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			// (the item file name has no extension)
			string baseFilename = ProgramFile(Path.GetFileName(Path.GetDirectoryName(recording)), "CAPTURE_ITEM_FILENAME", "");
			LibraryEntry source = Entries().FirstOrDefault(e => SameFolder(ItemFolder(e.Item), sourceFolder));
			VideoCapture_PropertyItem item = new VideoCapture_PropertyItem
			{
				baseFilename = baseFilename,
				originalFilename = baseFilename,
				itemTitle = source?.Item.itemTitle ?? Path.GetFileNameWithoutExtension(recording),
				gameTitle = source?.Item.gameTitle,
				tags = source?.Item.tags,
				captureDevice = current?.Name ?? "",
				originalFrameFormat = reader.Width + "x" + reader.Height + "@" + reader.Fps,
				utcDateCreation = now,
				utcDateModification = now,
				originalSizeByte = new FileInfo(recording).Length,
				currentDurationMs = (long)reader.DurationMs,
			};
			return AddToLibrary(item, new List<VideoCapture_ShareItem>());
		}

		/// <summary>The folder of an item's base file name, which is relative to the library folder.</summary>
		static string ItemFolder(VideoCapture_PropertyItem item)
		{
			return string.IsNullOrEmpty(item.baseFilename) ? null : Path.GetDirectoryName(Path.Combine(libraryDirectory, item.baseFilename));
		}

		static bool SameFolder(string a, string b)
		{
			return !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b) && Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar) == Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar);
		}

		static VideoCapture_PropertyItem AddToLibrary(VideoCapture_PropertyItem item, List<VideoCapture_ShareItem> shares)
		{
			lock (sync)
			{
				if (library == null)
					return item;
				item.handle = library.Count == 0 ? 1 : library.Max(e => e.Item.handle) + 1;
				item.shareItems = IntPtr.Zero;
				item.shareItemsCount = 0;
				library.Add(new LibraryEntry { Item = item, Shares = shares });
				SaveLibrary();
				WriteItemFile(item);
			}
			return item;
		}

		/// <summary>
		/// The item is written at its base file name in the library folder, in its recording folder
		/// (the item file the program looks for there); an absolute base file name is not in the
		/// library folder, and a folder that is not there holds no recording: they get none.
		/// </summary>
		static void WriteItemFile(VideoCapture_PropertyItem item)
		{
			if (string.IsNullOrEmpty(item.baseFilename) || Path.IsPathRooted(item.baseFilename))
				return;
			string file = Path.Combine(libraryDirectory, item.baseFilename);
			if (!Directory.Exists(Path.GetDirectoryName(file)))
				return;
			try
			{
				File.WriteAllText(file, new JavaScriptSerializer().Serialize(item));
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Library item file: " + e.Message);
			}
		}

		static List<VideoCapture_ShareItem> ReadShares(VideoCapture_PropertyItem item)
		{
			var shares = new List<VideoCapture_ShareItem>();
			for (int i = 0; i < item.shareItemsCount && item.shareItems != IntPtr.Zero; i++)
				shares.Add((VideoCapture_ShareItem)Marshal.PtrToStructure(Marshal.ReadIntPtr(item.shareItems, i * IntPtr.Size), typeof(VideoCapture_ShareItem)));
			return shares;
		}

		public static void Library_AddPropertyItem(ref VideoCapture_PropertyItem propertyItem)
		{
			if (propertyItem.currentDurationMs == 0 && File.Exists(propertyItem.baseFilename))
			{
				try
				{
					propertyItem.currentDurationMs = (long)new AviReader(propertyItem.baseFilename).DurationMs;
				}
				catch (InvalidDataException)
				{
				}
			}
			if (propertyItem.utcDateCreation == 0)
				propertyItem.utcDateCreation = propertyItem.utcDateModification = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			if (propertyItem.originalSizeByte == 0 && File.Exists(propertyItem.baseFilename))
				propertyItem.originalSizeByte = new FileInfo(propertyItem.baseFilename).Length;
			VideoCapture_PropertyItem added = AddToLibrary(propertyItem, ReadShares(propertyItem));
			PostItem(VideoCapture_Message.LibraryAddPropertyItem, added.handle);
		}

		static LibraryEntry Entry(long handle)
		{
			lock (sync)
				return library?.FirstOrDefault(e => e.Item.handle == handle);
		}

		/// <summary>Posts one item with its share items as an array of pointers.</summary>
		static void PostItem(VideoCapture_Message message, long handle)
		{
			LibraryEntry entry = Entry(handle);
			if (entry == null)
			{
				Post(message, new VideoCapture_PropertyItem { handle = -1 });
				return;
			}
			PostItems(message, new[] { entry }, true);
		}

		/// <summary>The item structs and their share items as arrays of pointers, as the engine hands them out.</summary>
		static void PostItems(VideoCapture_Message message, IList<LibraryEntry> entries, bool single)
		{
			Dispatch(() =>
			{
				var blocks = new List<IntPtr>();
				Func<object, IntPtr> put = value =>
				{
					IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(value.GetType()));
					blocks.Add(p);
					Marshal.StructureToPtr(value, p, false);
					return p;
				};
				Func<IList<IntPtr>, IntPtr> pointers = list =>
				{
					IntPtr p = Marshal.AllocHGlobal(Math.Max(1, list.Count) * IntPtr.Size);
					blocks.Add(p);
					for (int i = 0; i < list.Count; i++)
						Marshal.WriteIntPtr(p, i * IntPtr.Size, list[i]);
					return p;
				};
				var items = entries.Select(e =>
				{
					VideoCapture_PropertyItem item = e.Item;
					item.shareItemsCount = e.Shares.Count;
					item.shareItems = e.Shares.Count == 0 ? IntPtr.Zero : pointers(e.Shares.Select(s => put(s)).ToList());
					return item;
				}).ToList();
				try
				{
					if (single)
						Deliver(message, put(items[0]), Marshal.SizeOf(typeof(VideoCapture_PropertyItem)));
					else
						Deliver(message, put(new VideoCapture_PropertyItemListResponse { count = items.Count, items = pointers(items.Select(i => put(i)).ToList()) }), Marshal.SizeOf(typeof(VideoCapture_PropertyItemListResponse)));
				}
				finally
				{
					blocks.ForEach(Marshal.FreeHGlobal);
				}
			});
		}

		static void PostStrings(VideoCapture_Message message, IEnumerable<string> strings, string propertyKey = null)
		{
			List<string> list = strings.ToList();
			Dispatch(() =>
			{
				var blocks = list.Select(Marshal.StringToHGlobalUni).ToList();
				IntPtr array = Marshal.AllocHGlobal(Math.Max(1, list.Count) * IntPtr.Size);
				for (int i = 0; i < blocks.Count; i++)
					Marshal.WriteIntPtr(array, i * IntPtr.Size, blocks[i]);
				blocks.Add(array);
				VideoCapture_StringList stringList = new VideoCapture_StringList { count = list.Count, strings = array };
				object payload = propertyKey == null ? (object)stringList : new VideoCapture_AutoCompletionResponse { propertyKey = propertyKey, stringList = stringList };
				IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf(payload.GetType()));
				blocks.Add(block);
				try
				{
					Marshal.StructureToPtr(payload, block, false);
					Deliver(message, block, Marshal.SizeOf(payload.GetType()));
				}
				finally
				{
					blocks.ForEach(Marshal.FreeHGlobal);
				}
			});
		}

		static IEnumerable<string> Values(string propertyId, VideoCapture_PropertyItem item)
		{
			return libraryProperties.TryGetValue(propertyId ?? "", out var read) ? read(item).Where(v => !string.IsNullOrEmpty(v)) : Enumerable.Empty<string>();
		}

		static List<LibraryEntry> Entries()
		{
			lock (sync)
				return library?.ToList() ?? new List<LibraryEntry>();
		}

		public static void Library_GetGroupByMenuPropertyIDs()
		{
			PostStrings(VideoCapture_Message.LibraryGetGroupByMenuPropertyIds, libraryProperties.Keys);
		}

		public static void Library_GetGroups(string groupProperty)
		{
			PostStrings(VideoCapture_Message.LibraryGetGroups, Entries().SelectMany(e => Values(groupProperty, e.Item)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(v => v, StringComparer.OrdinalIgnoreCase));
		}

		/// <summary>The items in the selected group (all items when no group is selected) whose texts contain the search term.</summary>
		public static void Library_GetSelectedFilteredItems(string groupProperty, string selectedCategory, string searchTerm)
		{
			var selected = Entries().Where(e => string.IsNullOrEmpty(selectedCategory) || Values(groupProperty, e.Item).Contains(selectedCategory, StringComparer.OrdinalIgnoreCase))
				.Where(e => string.IsNullOrEmpty(searchTerm) || new[] { e.Item.itemTitle, e.Item.description, e.Item.gameTitle, e.Item.gameLevel, e.Item.tags }.Any(t => (t ?? "").IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0))
				.OrderByDescending(e => e.Item.utcDateCreation).ToList();
			PostItems(VideoCapture_Message.LibraryGetFilteredItems, selected, false);
		}

		public static void Library_SetPropertyItem(ref VideoCapture_PropertyItem propertyItem)
		{
			bool ok = false;
			lock (sync)
			{
				LibraryEntry entry = Entry(propertyItem.handle);
				if (entry != null)
				{
					entry.Shares = ReadShares(propertyItem);
					entry.Item = propertyItem;
					entry.Item.shareItems = IntPtr.Zero;
					entry.Item.shareItemsCount = 0;
					SaveLibrary();
					ok = true;
				}
			}
			PostBool(VideoCapture_Message.LibrarySetPropertyItem, ok);
		}

		public static void Library_GetPropertyItem(long handle)
		{
			PostItem(VideoCapture_Message.LibraryGetPropertyItem, handle);
		}

		public static bool Library_GetPropertyItemValue(ref VideoCapture_PropertyItem propertyItem, string propertyId, StringBuilder value, int capacity)
		{
			string values = string.Join(",", Values(propertyId, propertyItem));
			return values.Length > 0 && CopyTo(values, value, capacity);
		}

		public static void Library_RemovePropertyItem(long handle)
		{
			bool ok;
			lock (sync)
			{
				ok = library != null && library.RemoveAll(e => e.Item.handle == handle) > 0;
				if (ok)
					SaveLibrary();
			}
			PostBool(VideoCapture_Message.LibraryRemovePropertyItem, ok);
		}

		/// <summary>Replaces the item's share item of the same provider, or adds it.</summary>
		public static void Library_UpdateShareItemForPropertyItem(long handle, ref VideoCapture_ShareItem shareItem)
		{
			bool ok = false;
			VideoCapture_ShareItem share = shareItem;
			lock (sync)
			{
				LibraryEntry entry = Entry(handle);
				if (entry != null)
				{
					entry.Shares.RemoveAll(s => s.provider == share.provider);
					entry.Shares.Add(share);
					SaveLibrary();
					ok = true;
				}
			}
			PostBool(VideoCapture_Message.LibraryUpdateShareItem, ok);
		}

		public static void Library_GetAutoCompletionStrings(string propertyKey, string typedString)
		{
			var strings = Entries().SelectMany(e => Values(propertyKey, e.Item)).Where(v => v.StartsWith(typedString ?? "", StringComparison.OrdinalIgnoreCase)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(v => v, StringComparer.OrdinalIgnoreCase);
			PostStrings(VideoCapture_Message.LibraryGetAutoCompletionString, strings, propertyKey ?? "");
		}

		public static int Library_GetTotalItemCount()
		{
			lock (sync)
				return library?.Count ?? 0;
		}
	}
}
