/*
 * Builds a popover listing the overlay sources that can be added to a scene: webcams, image,
 * browser, video and text overlays with recent history entries, custom templates, and an optional
 * scene-import entry. The constructor fills each ListView with element objects, and each element
 * carries its own callback. One shared SelectionChanged handler runs the callback of whichever
 * element is selected, and template entries pass their stored data to it. The _fromCode flag mutes
 * that handler while the constructor preselects the active webcam. Sections with nothing to show
 * are collapsed.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.VideoCapture;
using GameCapture.GameCaptureUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;

namespace GameCapture.Controls.WPF
{
  /// <summary>
  /// Interaction logic for PopoverAddOverlayToScene.xaml
  /// </summary>
  public partial class PopoverAddOverlayToScene : UserControl
  {
    /// <summary>
    /// Assigned only when the main form reports imported scenes; otherwise it stays null and
    /// clicking the import label does nothing.
    /// </summary>
    private VoidDelegate _importSceneAction = null;
    /// <summary>
    /// Raised around programmatic selection so listView_SelectionChanged returns early instead of
    /// running the webcam's callback as though the user had picked it.
    /// </summary>
    private bool _fromCode = false;

    public PopoverAddOverlayToScene(List<OverlaySourcesListElement> webcams, VoidDelegate addImageAction, IntDelegate addSavedImageAction,
      VoidDelegate addBrowserAction, IntDelegate addSavedBrowserAction, VoidDelegate importSceneAction, VoidDelegate addTextOverlayAction = null, IntDelegate addSavedTextOverlaysAction = null,
      VoidDelegate addVideoOverlayAction = null, IntDelegate addSavedVideoOverlaysAction = null, ObjectDelegate addCustomOverlayAction = null )
    {
      InitializeComponent();

      // The statistics unload hook is attached only when a statistics object exists at
      // construction time.
      if( Game.UserStatistics != null )
        Unloaded += Game.UserStatistics.PopUp_Unload;

      labelScenesTitle.Content = Loc.GetString( "ADD_OVERLAY_SCENES_TITLE" );
      labelWebcamTitle.Content = Loc.GetString( "ADD_OVERLAY_WEBCAM_TITLE" );
      labelImageTitle.Content = Loc.GetString( "ADD_OVERLAY_IMAGE_TITLE" );
      labelVideoOverlaysTitle.Content = Loc.GetString( "ADD_OVERLAY_VIDEO_TITLE" );
      labelTextOverlaysTitle.Content = Loc.GetString( "ADD_OVERLAY_TEXT_TITLE" );
      labelBrowserTitle.Content = Loc.GetString( "ADD_OVERLAY_BROWSER_TITLE" );
      labelCustomTitle.Content = Loc.GetString( "ADD_OVERLAY_CUSTOM_TITLE" );

      #region Add scenes

      if( webcams != null )
      {
        listViewWebcam.Items.Clear();
        foreach( var webcam in webcams )
        {
          listViewWebcam.Items.Add( webcam );
          // Each active webcam is assigned to SelectedItem in turn, so if several are active the
          // last one ends up selected.
          if( webcam.Active )
          {
            _fromCode = true;
            listViewWebcam.SelectedItem = webcam;
            _fromCode = false;
          }
        }

        labelNoWebcam.Content = Loc.GetString( "ADD_OVERLAY_NO_WEBCAM" );
        // The "no webcam" label appears only when the list ends up empty; a null webcams list
        // skips this block and leaves the label as the markup defines it.
        labelNoWebcam.Visibility = listViewWebcam.HasItems ? Visibility.Collapsed : Visibility.Visible;
      }

      #endregion

      AddOverlayTypes( addImageAction, addSavedImageAction, listViewImage, Loc.GetString( "ADD_OVERLAY_ADD_IMAGE" ), Game.Settings.OverlayImages_AutoCompletePaths );

      // Browser history passes false, so its entries show a shortened URL instead of a decoded
      // file name.
      AddOverlayTypes( addBrowserAction, addSavedBrowserAction, listViewBrowser, Loc.GetString( "ADD_OVERLAY_ADD_BROWSER" ), Game.Settings.BrowserOverlays_AutoCompleteUrls, false );

      AddOverlayTypes( addVideoOverlayAction, addSavedVideoOverlaysAction, listViewVideoOverlays, Loc.GetString( "ADD_OVERLAY_ADD_VIDEO" ), Game.Settings.VideoOverlays_HistoryVideoOverlays );

      AddOverlayTypes( addTextOverlayAction, addSavedTextOverlaysAction, listViewTextOverlays, Loc.GetString( "ADD_OVERLAY_ADD_TEXT" ), Game.Settings.TextOverlays_HistoryTextOverlays );

      #region Add templates when available

      listViewCustom.Items.Clear();

      CustomOverlayTemplateDescriptorVector templates = GameCaptureControlBar.GetOverlayTemplates();

      foreach( CustomOverlayTemplateDescriptor template in templates )
      {
        string name = template.GetTemplateName();

        // Templates without a usable name are skipped entirely and never appear in the list.
        if( string.IsNullOrWhiteSpace( name ) )
          continue;

        // The element receives a new descriptor built from the loop's template rather than the
        // enumerated instance itself.
        CustomOverlayTemplateDescriptor templateToPass = new CustomOverlayTemplateDescriptor( template );

        OverlaySourcesDataListElement customListElement = new OverlaySourcesDataListElement( name, templateToPass, false, addCustomOverlayAction, null );

        listViewCustom.Items.Add( customListElement );
      }

      // When no named template was added, the whole custom section, including its icon, title and
      // line, is collapsed.
      if( listViewCustom.Items.Count <= 0 )
      {
        imageCustomTitle.Visibility = Visibility.Collapsed;
        labelCustomTitle.Visibility = Visibility.Collapsed;
        lineCustomTitle.Visibility = Visibility.Collapsed;
        listViewCustom.Visibility = Visibility.Collapsed;
      }

      #endregion

      #region Move to new scene button

      // Both flags start pessimistic; the import section and count badge stay visible only if the
      // main form has at least one imported scene.
      bool hideDivider = true;
      bool showNumNewScenes = false;

      if( Game.UiManager?.MainForm != null )
      {
        if( Game.UiManager.MainForm.SceneImport != null && Game.UiManager.MainForm.SceneImport.Scenes != null && Game.UiManager.MainForm.SceneImport.Scenes.Count > 0 )
        {
          int iNumNewScenes = Game.UiManager.MainForm.SceneImport.GetNumNewScenes_Dialog();

          // The count badge is shown only for a positive number of new scenes; zero leaves it
          // collapsed while the import label still shows.
          if( iNumNewScenes > 0 )
          {
            labelImportSceneCount.Content = iNumNewScenes.ToString();
            showNumNewScenes = true;
          }

          labelImportScene.Content = Loc.GetString( "ADD_OVERLAY_IMPORT_SCENE" );

          _importSceneAction = importSceneAction;
          hideDivider = false;
        }
      }

      if( hideDivider )
      {
        imageScenesTitle.Visibility = Visibility.Collapsed;
        labelScenesTitle.Visibility = Visibility.Collapsed;
        lineScenesTitle.Visibility = Visibility.Collapsed;
        labelImportScene.Visibility = Visibility.Collapsed;
      }

      if( !showNumNewScenes )
        gridImportSceneCount.Visibility = Visibility.Collapsed;

      #endregion

      FlowDirection = Loc.IsRightToLeftText ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
    }

    /// <summary>
    /// Fills one list with an "add new" entry and, when history exists, a separator followed by up
    /// to three history entries, each wired to call the saved-item callback with that entry's index
    /// in the history array.
    /// </summary>
    private void AddOverlayTypes( VoidDelegate addOverlayAction, IntDelegate addSavedOverlayActions, ListView listViewForType, string typeTitle, string[] history, bool filenameOnly = true )
    {
      listViewForType.Items.Clear();
      listViewForType.Items.Add( new OverlaySourcesListElement( typeTitle, false, addOverlayAction, "" ) );

      // With an empty history only the "add new" entry is shown and no separator is added.
      if( history.Length == 0 )
        return;

      listViewForType.Items.Add( new OverlaySourcesListSeparator() );

      for( int i = 0; i < history.Length && i < 3; ++i )
      {
        string item = history[i];

        if( item.IndexOf( @"file:///" ) == 0 )
          item = item.Remove( 0, 8 );

        string itemName = "";

        if( filenameOnly )
        {
          // File name is taken from the path and URL-decoded, e.g. "C:/img/My%20Logo.png" gives
          // "My Logo.png"; names over 40 characters are cut to 40 and get "..." appended.
          itemName = HttpUtility.UrlDecode( Path.GetFileName( item ) );

          if( itemName.Length > 40 )
            itemName = itemName.Substring( 0, 40 ) + "...";
        }

        // Blank history entries are skipped but still use up one of the three slots, so fewer than
        // three entries may be listed.
        if( !string.IsNullOrWhiteSpace( item ) )
        {
          // A per-iteration copy is captured because the for-loop variable is shared across
          // iterations; capturing i directly would make every entry pass the loop's final value.
          int addIndex = i;
          VoidDelegate historyAction = () => addSavedOverlayActions( addIndex );

          // File entries show the short name with the full path as tooltip, while URL entries show
          // a 40-character shortened URL with the decoded full URL as tooltip.
          if( filenameOnly )
            listViewForType.Items.Add( new OverlaySourcesListElement( itemName, false, historyAction, item ) );
          else
            listViewForType.Items.Add( new OverlaySourcesListElement( Common.ShortenUrl( item, 40 ), false, historyAction, HttpUtility.UrlDecode( item ) ) );
        }
      }
    }

    private void labelImportScene_MouseUp( object sender, MouseButtonEventArgs e )
    {
      if( _importSceneAction != null )
      {
        _importSceneAction();
      }
    }

    /// <summary>
    /// Shared by all the lists; it dispatches to whichever callback the newly selected element
    /// carries.
    /// </summary>
    private void listView_SelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      if( _fromCode == true )
        return;

      ListView listView = sender as ListView;

      if( listView == null )
        return;

      // The plain element type is tried first, then the data-carrying type; a separator derives
      // from the plain type and has no callback, so selecting it does nothing.
      var selectedItem = listView.SelectedItem as OverlaySourcesListElement;

      if( selectedItem != null )
      {
        if( selectedItem.SelectionAction != null )
          selectedItem.SelectionAction();
      }
      else
      {
        OverlaySourcesDataListElement selectedDataItem = listView.SelectedItem as OverlaySourcesDataListElement;

        if( selectedDataItem != null )
        {
          if( selectedDataItem.SelectionAction != null )
            selectedDataItem.SelectionAction( selectedDataItem.Data );
        }
      }
    }
  }

  /// <summary>
  /// List item whose callback takes no arguments; Active marks the item to preselect, and Clickable
  /// is true only when a callback is set.
  /// </summary>
  public class OverlaySourcesListElement
  {
    private string _title;
    public string Title { get { return _title; } set { _title = value; } }

    private bool _active;
    public bool Active { get { return _active; } set { _active = value; } }

    public VoidDelegate SelectionAction = null;
    public bool Clickable { get { return (SelectionAction != null); } }

    private string _tooltipText;
    public string TooltipText { get { return _tooltipText; } set { _tooltipText = value; } }

    protected OverlaySourcesListElement() { }

    public OverlaySourcesListElement( string title = "", bool active = false, VoidDelegate selectionAction = null, string tooltipText = "" )
    {
      Title = title;
      Active = active;
      SelectionAction = selectionAction;
      // An empty tooltip falls back to the title, so the "add new" entries use their own caption
      // as tooltip.
      TooltipText = string.IsNullOrEmpty( tooltipText ) ? title : tooltipText;
    }
  }

  /// <summary>
  /// Variant for template entries that stores an arbitrary Data object and hands it to its callback
  /// on selection; unlike the plain element, its tooltip does not fall back to the title.
  /// </summary>
  public class OverlaySourcesDataListElement
  {
    private string _title;
    public string Title { get { return _title; } set { _title = value; } }

    private object _data;
    public object Data { get { return _data; } set { _data = value; } }

    private bool _active;
    public bool Active { get { return _active; } set { _active = value; } }

    public ObjectDelegate SelectionAction = null;
    public bool Clickable { get { return (SelectionAction != null); } }

    private string _tooltipText;
    public string TooltipText { get { return _tooltipText; } set { _tooltipText = value; } }

    public OverlaySourcesDataListElement( string title = "", object data = null, bool active = false, ObjectDelegate selectionAction = null, string tooltipText = "" )
    {
      Title = title;
      Data = data;
      Active = active;
      SelectionAction = selectionAction;
      TooltipText = tooltipText;
    }
  }

  /// <summary>
  /// Empty-titled element without a callback, placed between the "add new" entry and the history
  /// entries.
  /// </summary>
  public class OverlaySourcesListSeparator : OverlaySourcesListElement
  {
    public OverlaySourcesListSeparator()
      : base( "" )
    { }
  }
}
