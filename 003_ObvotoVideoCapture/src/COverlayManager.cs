/*
 * A static facade over the native overlay manager. Every method forwards straight to a
 * VideoCapturePINVOKE function, and the class keeps no managed state. Wrapper arguments are turned
 * into handles with their getCPtr, so a null wrapper becomes a zero handle. Parameters named out,
 * such as outSet, are objects the caller creates and owns. The native side fills them through
 * their handle. Overlays and sets are addressed by uint ids and scenes by an int index. The native
 * side gives the bool results.
 */
namespace Obvoto.VideoCapture {

using System;

/// <summary>
/// The one overlay manager of the process: keeps the current scene (overlay set) and the scene files
/// in the overlays folder, and hands changes of the shown overlays to the engine.
/// </summary>
public static class COverlayManager {
  /// <summary>
  /// The folder string is passed through as is.
  /// </summary>
  public static void Initialize(string inOverlaysFolder) {
    VideoCapturePINVOKE.COverlayManager_Initialize(inOverlaysFolder);
  }

  public static void ReleaseInstance() {
    VideoCapturePINVOKE.COverlayManager_ReleaseInstance();
  }

  /// <summary>
  /// Returns the string the native manager gives; nothing is cached here.
  /// </summary>
  public static string GetSettingsFolder() {
    return VideoCapturePINVOKE.COverlayManager_GetSettingsFolder();
  }

  public static string GetImageCacheFolder() {
    return VideoCapturePINVOKE.COverlayManager_GetImageCacheFolder();
  }

  /// <summary>
  /// Scene index in, file name out; no range check is made here.
  /// </summary>
  public static string GetSceneFilename(int inSceneIndex) {
    return VideoCapturePINVOKE.COverlayManager_GetSceneFilename(inSceneIndex);
  }

  public static string GetSceneJSONFileName(int inSceneIndex) {
    return VideoCapturePINVOKE.COverlayManager_GetSceneJSONFileName(inSceneIndex);
  }

  /// <summary>
  /// outSet must be a live COverlaySet created by the caller, because native code writes the scene
  /// into it. inApply is forwarded unchanged.
  /// </summary>
  public static bool LoadScene(int inSceneIndex, EGCSize inCanvasSize, COverlaySet outSet, bool inApply) {
    return VideoCapturePINVOKE.COverlayManager_LoadScene(inSceneIndex, EGCSize.getCPtr(inCanvasSize), COverlaySet.getCPtr(outSet), inApply);
  }

  public static bool SaveScene(int inSceneIndex, COverlaySet inSet) {
    return VideoCapturePINVOKE.COverlayManager_SaveScene(inSceneIndex, COverlaySet.getCPtr(inSet));
  }

  /// <summary>
  /// This overload passes a zero handle in place of a set.
  /// </summary>
  public static bool SaveScene(int inSceneIndex) {
    return VideoCapturePINVOKE.COverlayManager_SaveScene(inSceneIndex, COverlaySet.getCPtr(null));
  }

  /// <summary>
  /// The directory string goes to native code unchanged, together with the target scene index.
  /// </summary>
  public static bool ImportScene(int inSceneIndex, string inDirectory) {
    return VideoCapturePINVOKE.COverlayManager_ImportScene(inSceneIndex, inDirectory);
  }

  /// <summary>
  /// The current set is written into the caller's outSet; nothing is returned.
  /// </summary>
  public static void GetCurrentOverlaySet(COverlaySet outSet) {
    VideoCapturePINVOKE.COverlayManager_GetCurrentOverlaySet(COverlaySet.getCPtr(outSet));
  }

  public static void ResetOverlaySet(uint inSetId) {
    VideoCapturePINVOKE.COverlayManager_ResetOverlaySet(inSetId);
  }

  public static bool OverlayExists(uint inOverlayId) {
    return VideoCapturePINVOKE.COverlayManager_OverlayExists(inOverlayId);
  }

  /// <summary>
  /// Only the overlay's handle crosses over, so the caller still owns and disposes inOverlay.
  /// </summary>
  public static void AddOverlayNoSetMember(COverlay inOverlay) {
    VideoCapturePINVOKE.COverlayManager_AddOverlayNoSetMember(COverlay.getCPtr(inOverlay));
  }

  public static void RemoveOverlay(uint inOverlayId) {
    VideoCapturePINVOKE.COverlayManager_RemoveOverlay(inOverlayId);
  }

  /// <summary>
  /// Center and size go over as handles; the aspect ratio and transparency go over as plain
  /// doubles.
  /// </summary>
  public static void ModifyOverlay(uint inOverlayId, EGCPoint inCenter, EGCSize inSize, double inAspectRatio, double inTransparency) {
    VideoCapturePINVOKE.COverlayManager_ModifyOverlay(inOverlayId, EGCPoint.getCPtr(inCenter), EGCSize.getCPtr(inSize), inAspectRatio, inTransparency);
  }

  /// <summary>
  /// The key color is passed as three separate int channels, R, G and B.
  /// </summary>
  public static void ModifyOverlay_ChromaKey(uint inOverlayId, bool inUseChromaKey, int inColorR, int inColorG, int inColorB, double inTolerance, double inFeather) {
    VideoCapturePINVOKE.COverlayManager_ModifyOverlay_ChromaKey(inOverlayId, inUseChromaKey, inColorR, inColorG, inColorB, inTolerance, inFeather);
  }

  /// <summary>
  /// A null inCustomSource is sent as a zero handle.
  /// </summary>
  public static void SetOverlayCustomSource(uint inOverlayId, COverlayCustomWebpageData inCustomSource) {
    VideoCapturePINVOKE.COverlayManager_SetOverlayCustomSource(inOverlayId, COverlayCustomWebpageData.getCPtr(inCustomSource));
  }

  public static void UpdateSourceSize(uint inOverlayId, EGCSize inSize) {
    VideoCapturePINVOKE.COverlayManager_UpdateSourceSize(inOverlayId, EGCSize.getCPtr(inSize));
  }

  public static bool ContainsWebcamOverlay() {
    return VideoCapturePINVOKE.COverlayManager_ContainsWebcamOverlay();
  }

  public static bool SupportsAllRequiredFeatures(string inRequirements) {
    return VideoCapturePINVOKE.COverlayManager_SupportsAllRequiredFeatures(inRequirements);
  }

  /// <summary>
  /// The id, the scene flag and the extra parameter string go to native code, which builds the
  /// returned string.
  /// </summary>
  public static string CreateHTMLParameters(uint inOverlayId, bool inForScene, string inExtraParameters) {
    return VideoCapturePINVOKE.COverlayManager_CreateHTMLParameters(inOverlayId, inForScene, inExtraParameters);
  }
}

}
