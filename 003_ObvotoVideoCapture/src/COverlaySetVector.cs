/*
 * A read-only list of COverlaySet wrappers built from native pointers. Each wrapper is created
 * without ownership, so disposing one never deletes the native set. Count, the indexer and
 * enumeration forward to the inner list.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The scenes a timeline holds, one COverlaySet each.
/// </summary>
public class COverlaySetVector : IEnumerable<COverlaySet> {
  private readonly List<COverlaySet> items = new List<COverlaySet>();

  internal COverlaySetVector(IntPtr[] cPtrs) {
    foreach (IntPtr cPtr in cPtrs)
      items.Add(new COverlaySet(cPtr, false));
  }

  public int Count {
    get {
      return items.Count;
    }
  }

  public COverlaySet this[int index] {
    get {
      return items[index];
    }
  }

  public IEnumerator<COverlaySet> GetEnumerator() {
    return items.GetEnumerator();
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return items.GetEnumerator();
  }
}

}
