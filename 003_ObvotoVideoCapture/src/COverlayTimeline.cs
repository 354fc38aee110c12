/*
 * A managed wrapper around a native timeline of scene events. Sets are added with a time in
 * milliseconds, and all timestamps can be shifted by an offset. Events can be pruned and the
 * timeline saved to a path. GetOverlaySets returns non-owning wrappers, so the timeline's native
 * sets are never deleted through them.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The scene changes during a recording, with their times, saved beside the recording.
/// </summary>
public class COverlayTimeline : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal COverlayTimeline(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(COverlayTimeline obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~COverlayTimeline() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_COverlayTimeline(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public COverlayTimeline() : this(VideoCapturePINVOKE.new_COverlayTimeline(), true) {
  }

  public void AddEventWithoutBrowsers(COverlaySet inSet, long inTimeMs) {
    // The time is in milliseconds; the set is passed by handle.
    VideoCapturePINVOKE.COverlayTimeline_AddEventWithoutBrowsers(swigCPtr, COverlaySet.getCPtr(inSet), inTimeMs);
  }

  public COverlaySetVector GetOverlaySets() {
    // Each call builds a new vector of non-owning wrappers over the pointers the native side
    // returns.
    return new COverlaySetVector(VideoCapturePINVOKE.COverlayTimeline_GetOverlaySets(swigCPtr));
  }

  public void UpdateTimestamps(long inOffsetMs) {
    // The offset is in milliseconds and is handed to native code, which adjusts the stored
    // timestamps.
    VideoCapturePINVOKE.COverlayTimeline_UpdateTimestamps(swigCPtr, inOffsetMs);
  }

  public void RemoveEventsNotNeeded() {
    VideoCapturePINVOKE.COverlayTimeline_RemoveEventsNotNeeded(swigCPtr);
  }

  public bool SaveToDisk(string inPath) {
    // Returns the native success flag.
    return VideoCapturePINVOKE.COverlayTimeline_SaveToDisk(swigCPtr, inPath);
  }
}

}
