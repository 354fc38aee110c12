/*
 * Converts a native list of property items into managed objects. The count and items fields
 * describe an array of pointers to property items, and each item in turn holds its own pointer
 * array of share items, which is copied into a managed list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace Obvoto.VideoCapture
{
    /// <summary>
    /// Sequential layout keeps the field order matching the native struct this is marshalled from.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_PropertyItemListResponse
    {
        public Int32 count;
        public IntPtr items;

        public List<VideoCapture_PropertyItemManaged> ToList()
        {
            var arr = new List<VideoCapture_PropertyItemManaged>();
            for(int i = 0; i < count; i++)
            {
                // Element i sits at items + i * IntPtr.Size, so on 64-bit i = 2 reads offset 16.
                var iPtr = Marshal.ReadIntPtr(new IntPtr(items.ToInt64() + (IntPtr.Size * i)));
                var item = (VideoCapture_PropertyItem)Marshal.PtrToStructure(iPtr, typeof(VideoCapture_PropertyItem));
                VideoCapture_PropertyItemManaged itemManaged = new VideoCapture_PropertyItemManaged();
                itemManaged.propertyItem = item;
                // An item with zero share items leaves shareItemList null.
                if(item.shareItemsCount > 0)
                {
                    itemManaged.shareItemList = new List<VideoCapture_ShareItem>();
                    for(int j = 0; j < item.shareItemsCount; j++)
                    {
                        var tempItemPtr = Marshal.ReadIntPtr(new IntPtr(item.shareItems.ToInt64() + (IntPtr.Size * j)));
                        var shareItem = (VideoCapture_ShareItem)Marshal.PtrToStructure(tempItemPtr, typeof(VideoCapture_ShareItem));
                        itemManaged.shareItemList.Add(shareItem);
                        // Once copied, the fields owned by the native share item are released; the
                        // pointed-to block itself is not freed here.
                        Marshal.DestroyStructure(tempItemPtr, typeof(VideoCapture_ShareItem));
                    }
                }
                arr.Add(itemManaged);
            }
            return arr;
        }
    }
}
