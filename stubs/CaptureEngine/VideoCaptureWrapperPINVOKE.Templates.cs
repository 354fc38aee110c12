// Part of the capture-engine stand-in: custom overlay templates (a folder of HTML pages, each with a
// JSON description beside it) and the vector of template descriptors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web.Script.Serialization;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCaptureWrapperPINVOKE
	{
		static List<object> Items(HandleRef self) => SwigStore.Get<List<object>>(self, "items");
		static IntPtr Vector(IEnumerable<object> items) => SwigStore.New("CustomOverlayTemplateDescriptorVector", "items", items.ToList());
		static IntPtr Element(HandleRef descriptor) => SwigStore.Clone(descriptor.Handle);

		public static IntPtr new_CustomOverlayTemplateDescriptorVector__SWIG_0() => Vector(new object[0]);
		public static IntPtr new_CustomOverlayTemplateDescriptorVector__SWIG_1(HandleRef other) => Vector(Items(other).Select(e => (object)SwigStore.Clone((IntPtr)e)));
		/// <summary>
		/// The capacity argument is ignored in this stub, whereas SWIG's generated vector
		/// constructor reserves that capacity and throws ArgumentOutOfRangeException when it is
		/// negative.
		/// </summary>
		public static IntPtr new_CustomOverlayTemplateDescriptorVector__SWIG_2(int capacity) => Vector(new object[0]);
		public static uint CustomOverlayTemplateDescriptorVector_size(HandleRef self) => (uint)Items(self).Count;
		/// <summary>
		/// Capacity always equals the count in this stub, and reserve below does nothing; in SWIG
		/// both reach the native vector, whose capacity can exceed its size after a reserve.
		/// </summary>
		public static uint CustomOverlayTemplateDescriptorVector_capacity(HandleRef self) => (uint)Items(self).Count;
		public static void CustomOverlayTemplateDescriptorVector_reserve(HandleRef self, uint capacity) { }
		public static void CustomOverlayTemplateDescriptorVector_Clear(HandleRef self) => Items(self).Clear();
		public static void CustomOverlayTemplateDescriptorVector_Add(HandleRef self, HandleRef x) => Items(self).Add(Element(x));
		public static void CustomOverlayTemplateDescriptorVector_AddRange(HandleRef self, HandleRef values) => Items(self).AddRange(Items(values).Select(e => (object)SwigStore.Clone((IntPtr)e)));
		public static IntPtr CustomOverlayTemplateDescriptorVector_getitemcopy(HandleRef self, int index) => SwigStore.Clone((IntPtr)Items(self)[index]);
		public static IntPtr CustomOverlayTemplateDescriptorVector_getitem(HandleRef self, int index) => (IntPtr)Items(self)[index];
		public static void CustomOverlayTemplateDescriptorVector_setitem(HandleRef self, int index, HandleRef x) => Items(self)[index] = Element(x);
		public static IntPtr CustomOverlayTemplateDescriptorVector_GetRange(HandleRef self, int index, int count) => Vector(Items(self).GetRange(index, count).Select(e => (object)SwigStore.Clone((IntPtr)e)));
		public static void CustomOverlayTemplateDescriptorVector_Insert(HandleRef self, int index, HandleRef x) => Items(self).Insert(index, Element(x));
		public static void CustomOverlayTemplateDescriptorVector_InsertRange(HandleRef self, int index, HandleRef values) => Items(self).InsertRange(index, Items(values).Select(e => (object)SwigStore.Clone((IntPtr)e)));
		public static void CustomOverlayTemplateDescriptorVector_RemoveAt(HandleRef self, int index) => Items(self).RemoveAt(index);
		public static void CustomOverlayTemplateDescriptorVector_RemoveRange(HandleRef self, int index, int count) => Items(self).RemoveRange(index, count);
		public static IntPtr CustomOverlayTemplateDescriptorVector_Repeat(HandleRef value, int count) => Vector(Enumerable.Range(0, count).Select(i => (object)Element(value)));
		public static void CustomOverlayTemplateDescriptorVector_Reverse__SWIG_0(HandleRef self) => Items(self).Reverse();
		public static void CustomOverlayTemplateDescriptorVector_Reverse__SWIG_1(HandleRef self, int index, int count) => Items(self).Reverse(index, count);
		/// <summary>
		/// This stub writes element by element, so a range running past the end overwrites the
		/// earlier slots before the list throws; SWIG checks the whole range first and changes
		/// nothing when it fails.
		/// </summary>
		public static void CustomOverlayTemplateDescriptorVector_SetRange(HandleRef self, int index, HandleRef values)
		{
			List<object> items = Items(values);
			for (int i = 0; i < items.Count; i++)
				Items(self)[index + i] = SwigStore.Clone((IntPtr)items[i]);
		}

		public static IntPtr new_CustomOverlayTemplateManager__SWIG_1(string directory) => SwigStore.New("CustomOverlayTemplateManager", "directory", directory);
		public static void CustomOverlayTemplateManager_SetCustomTemplatesDirectory__SWIG_0(HandleRef self, string directory, bool rescan) => SwigStore.Set(self, "directory", directory);
		public static void CustomOverlayTemplateManager_SetCustomTemplatesDirectory__SWIG_1(HandleRef self, string directory) => SwigStore.Set(self, "directory", directory);

		/// <summary>
		/// One descriptor for each template page in the folder (and, recursively, its sub-folders)
		/// that has its JSON description beside it: name and parameters (with their default values)
		/// come from the description.
		/// </summary>
		public static IntPtr CustomOverlayTemplateManager_GetTemplates__SWIG_0(HandleRef self, bool recursive)
		{
			string directory = SwigStore.Get<string>(self, "directory");
			var descriptors = new List<object>();
			if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
			{
				foreach (string json in Directory.GetFiles(directory, "*" + CustomOverlayTemplateManager_fileExtJson_get(), recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).OrderBy(f => f))
				{
					string html = Path.ChangeExtension(json, CustomOverlayTemplateManager_fileExtHtml_get());
					if (!File.Exists(html))
						continue;
					Dictionary<string, object> description;
					try
					{
						description = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(json));
					}
					catch (ArgumentException)
					{
						continue;
					}
					string nameKey = SwigVideoCaptureApi.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_NAME;
					var defaults = new Dictionary<string, object>();
					if (description.TryGetValue(SwigVideoCaptureApi.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETERS, out object parameters) && parameters is System.Collections.IEnumerable list)
						foreach (Dictionary<string, object> parameter in list.OfType<Dictionary<string, object>>())
							if (parameter.TryGetValue(SwigVideoCaptureApi.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_NAME, out object name))
								defaults[name.ToString()] = parameter.TryGetValue(SwigVideoCaptureApi.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_DEFAULTVALUE, out object value) ? value : "";
					descriptors.Add(SwigStore.New("CustomOverlayTemplateDescriptor",
						"name", description.TryGetValue(nameKey, out object templateName) ? templateName.ToString() : Path.GetFileNameWithoutExtension(json),
						"fileName", html.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar),
						"customData", new JavaScriptSerializer().Serialize(defaults)));
				}
			}
			return Vector(descriptors);
		}

		public static IntPtr CustomOverlayTemplateManager_GetTemplates__SWIG_1(HandleRef self) => CustomOverlayTemplateManager_GetTemplates__SWIG_0(self, true);
	}
}
