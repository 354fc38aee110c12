/*
 * Mirrors a native list of property items and turns it into managed objects. ToList follows a
 * pointer to an array of item pointers and copies each item, then copies that item's own array of
 * share item pointers into a list.
 */
namespace Obvoto.VideoCapture
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct VideoCapture_PropertyItemListResponse
  {
    /// <summary>
    /// Number of slots in the pointer array at items; zero or a negative value yields an empty
    /// list.
    /// </summary>
    public int count;
    public IntPtr items;

    public List<VideoCapture_PropertyItemManaged> ToList()
    {
      List<VideoCapture_PropertyItemManaged> list = new ();

      for (int i = 0; i < this.count; i++)
      {
        // Each slot holds a pointer, so slot i sits i times IntPtr.Size past items; in a 64-bit
        // process slot 2 is read at items plus 16.
        VideoCapture_PropertyItem propertyItem = (VideoCapture_PropertyItem)Marshal.PtrToStructure(Marshal.ReadIntPtr(new IntPtr(this.items.ToInt64() + (IntPtr.Size * i))), typeof(VideoCapture_PropertyItem));
        VideoCapture_PropertyItemManaged propertyItemManaged = new ()
        {
          propertyItem = propertyItem
        };
        // With no share items, shareItemList is left unset.
        if(propertyItem.shareItemsCount > 0)
        {
          propertyItemManaged.shareItemList = new List<VideoCapture_ShareItem>();
          for (int i2 = 0; i2 < propertyItem.shareItemsCount; i2++)
          {
            IntPtr shareItemPtr = Marshal.ReadIntPtr(new IntPtr(propertyItem.shareItems.ToInt64() + (IntPtr.Size * i2)));
            VideoCapture_ShareItem shareItem = (VideoCapture_ShareItem)Marshal.PtrToStructure(shareItemPtr, typeof(VideoCapture_ShareItem));
            propertyItemManaged.shareItemList.Add(shareItem);
            // Runs only after the copy is taken, releasing memory the native share item's fields
            // point to.
            Marshal.DestroyStructure(shareItemPtr, typeof(VideoCapture_ShareItem));
          }
        }
        list.Add(propertyItemManaged);
      }
      return list;
    }
  }
}
