/*
 * Declares public events on the partial VideoCaptureApiEx class that subscribers can attach
 * handlers to, covering multiplexer stop conditions, library directory, group and property-item
 * operations, auto-completion strings, and lite scene selection and recording.
 */
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        public event IntPtrDelegate MultiplexerStoppedAbort;
        public event IntPtrDelegate MultiplexerStoppedError;
        public event IntPtrDelegate MultiplexerStoppedErrorDiskSpace;
        /// <summary>
        /// Unlike the three stop events above, this one uses VoidDelegate.
        /// </summary>
        public event VoidDelegate MultiplexerStoppedAbortAll;
        public event BoolDelegate LibrarySetDirectoryPath;
        public event StringCollectionDelegate LibraryGetGroupByMenuPropertyIds;
        public event StringCollectionDelegate LibraryGetGroups;
        public event PropertyItemList_Delegate LibraryGetFilteredItems;
        public event BoolDelegate LibrarySetPropertyItem;
        public event PropertyItem_Delegate LibraryGetPropertyItem;
        public event PropertyItem_Delegate LibraryAddPropertyItem;
        public event BoolDelegate LibraryRemovePropertyItem;
        public event BoolDelegate LibraryUpdateShareItem;
        public event AutoCompletionResponse_Delegate LibraryGetAutoCompletionStrings;
        /// <summary>
        /// These two events are the only ones with the APILite prefix.
        /// </summary>
        public event IntDelegate APILiteSelectScene;
        public event VoidDelegate APILiteStartRecording;
    }
}
