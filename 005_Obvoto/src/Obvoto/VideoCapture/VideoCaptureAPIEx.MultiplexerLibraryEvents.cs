/*
 * Exposes multiplexer and library notifications as events whose add and remove accessors only
 * combine or remove handlers on private delegate fields of this partial class. Because an event
 * with explicit accessors cannot be invoked by its own name, subscribers are reached only by
 * calling those fields.
 */
using System.Windows.Forms;
using Obvoto.BaseClasses;
using System.Xml.Serialization;

namespace Obvoto.VideoCapture
{
	public partial class VideoCaptureApiEx : Api
	{

		public event IntPtrDelegate MultiplexerStarted
		{
			// Removing the last handler leaves the field null, and removing one never added leaves
			// it unchanged, so whatever calls the field must check it for null first.
			add { multiplexerStartedHandler += value; }
			remove { multiplexerStartedHandler -= value; }
		}
		public event IntPtrBoolRefDelegate MultiplexerQueued
		{
			// Every handler receives the same bool by reference, so each sees the value left by
			// the handler before it, and the caller reads the final value.
			add { intPtrBoolRefHandler += value; }
			remove { intPtrBoolRefHandler -= value; }
		}
		public event MuxProgressResponse_Delegate MultiplexerProgressUpdate
		{
			add { multiplexerProgressHandler += value; }
			remove { multiplexerProgressHandler -= value; }
		}
		public event IntPtrDelegate MultiplexerStoppedSuccess
		{
			add { multiplexerStoppedSuccessHandler += value; }
			remove { multiplexerStoppedSuccessHandler -= value; }
		}
		public event IntPtrDelegate MultiplexerStoppedAbort
		{
			add { multiplexerStoppedAbortHandler += value; }
			remove { multiplexerStoppedAbortHandler -= value; }
		}
		public event IntPtrDelegate MultiplexerStoppedError
		{
			add { multiplexerStoppedErrorHandler += value; }
			remove { multiplexerStoppedErrorHandler -= value; }
		}
		public event IntPtrDelegate MultiplexerStoppedErrorDiskSpace
		{
			add { multiplexerStoppedErrorDiskSpaceHandler += value; }
			remove { multiplexerStoppedErrorDiskSpaceHandler -= value; }
		}
		/// <summary>
		/// Unlike the other stop events, this one carries no handle argument.
		/// </summary>
		public event VoidDelegate MultiplexerStoppedAbortAll
		{
			add { multiplexerStoppedAbortAllHandler += value; }
			remove { multiplexerStoppedAbortAllHandler -= value; }
		}

		public event BoolDelegate LibrarySetDirectoryPath
		{
			add { librarySetDirectoryPathHandler += value; }
			remove { librarySetDirectoryPathHandler -= value; }
		}

		public event StringCollectionDelegate LibraryGetGroupByMenuPropertyIds
		{
			add { libraryGroupByMenuPropertyIdsHandler += value; }
			remove { libraryGroupByMenuPropertyIdsHandler -= value; }
		}
		public event StringCollectionDelegate LibraryGetGroups
		{
			add { libraryGroupsHandler += value; }
			remove { libraryGroupsHandler -= value; }
		}
		public event PropertyItemList_Delegate LibraryGetFilteredItems
		{
			add { libraryFilteredItemsHandler += value; }
			remove { libraryFilteredItemsHandler -= value; }
		}
		
		public event BoolDelegate LibrarySetPropertyItem
		{
			add { librarySetPropertyItemHandler += value; }
			remove { librarySetPropertyItemHandler -= value; }
		}
		/// <summary>
		/// Shares the PropertyItem_Delegate type with LibraryAddPropertyItem but keeps a separate
		/// field, so subscribers of one are never called for the other.
		/// </summary>
		public event PropertyItem_Delegate LibraryGetPropertyItem
		{
			add { libraryGetPropertyItemHandler += value; }
			remove { libraryGetPropertyItemHandler -= value; }
		}
		public event PropertyItem_Delegate LibraryAddPropertyItem
		{
			add { libraryAddPropertyItemHandler += value; }
			remove { libraryAddPropertyItemHandler -= value; }
		}
		public event BoolDelegate LibraryRemovePropertyItem
		{
			add { libraryRemovePropertyItemHandler += value; }
			remove { libraryRemovePropertyItemHandler -= value; }
		}

	}
}
