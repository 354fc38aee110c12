/*
 * Declares private delegate types for the sidebar edit class, each a void method taking one
 * argument: menu ids, groups, library items, a missing item or a player open response.
 */
using Obvoto.VideoCapture;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using Obvoto.BaseClasses.Upload;
using Obvoto.BaseClasses.YouTube;
using Obvoto.BaseClasses.Twitter;
using Obvoto.BaseClasses.Shell;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
    {
        /// <summary>
        /// Menu ids and groups come as non-generic StringCollection values, while library items use
        /// a typed List.
        /// </summary>
        delegate void UpdatePropertyIdMenuDelegate(StringCollection menuPropertyIds);
        delegate void UpdateMenuGroupsDelegate(StringCollection groups);
        delegate void UpdateLibraryItemListDelegate(List<VideoCapture_PropertyItemManaged> itemList);
        delegate void OnMediaNotFoundDelegate(VideoCapture_PropertyItemManaged item);
        /// <summary>
        /// Takes the response from opening a player.
        /// </summary>
        delegate void OpenDelegate(VideoCapture_PlayerOpenResponseManaged response);
    }
}
