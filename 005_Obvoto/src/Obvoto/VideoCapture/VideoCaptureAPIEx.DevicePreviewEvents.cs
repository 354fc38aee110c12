using System;
using System.Threading;
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
	/// <summary>
	/// VideoCapture API with delegates defined.
	/// </summary>
	public partial class VideoCaptureApiEx : Api
	{
		#region Delegate Properties
		/// <summary>
		/// Each event here uses an explicit add/remove pair over its own backing field, so
		/// subscribers can attach and detach from any thread without a lock. The backing fields are
		/// declared in another part of this partial class.
		/// </summary>
		public event BoolDelegate DeviceSetUsbPipeMode
		{ 
			add 
			{ 	
				// Lock-free update: read the current list, build a new combined list, and publish
				// it only if the field still holds the value that was read. If another thread
				// changed the field in between, the loop retries with the newer list, so no
				// concurrent subscription is lost.
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler1;
					// Delegate.Combine never mutates its arguments; it returns a new invocation
					// list. When the field is null the result is just the added handler, and
					// adding a null handler leaves the list unchanged.
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler1, updatedValue, initialValue));
			} 
			// Removal follows the same compare-and-swap loop, so an unsubscribe racing with a
			// subscribe cannot overwrite it with a stale list.
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler1;
					// Delegate.Remove takes out the last occurrence of the handler's invocation
					// list. If the handler was never added, the list is returned unchanged.
					// Removing the only remaining handler yields null, so code raising the event
					// has to handle a null field.
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler1, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same thread-safe pattern as DeviceSetUsbPipeMode, backed by boolHandler2. Each event
		/// must keep its own field, because sharing a field would make one event fire another's
		/// subscribers.
		/// </summary>
		public event BoolDelegate DeviceEnableInterlacedVideo
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler2;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler2, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler2;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler2, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over deviceGetStatisticsHandler. The casts in both accessors must match
		/// this field's delegate type, or Combine's result fails the cast at run time.
		/// </summary>
		public event GetStatistics_Delegate DeviceGetStatistics
		{ 
			add 
			{ 	
				GetStatistics_Delegate initialValue, updatedValue;
				do
				{	
					initialValue = deviceGetStatisticsHandler;
					updatedValue = (GetStatistics_Delegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceGetStatisticsHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				GetStatistics_Delegate initialValue, updatedValue;
				do
				{	
					initialValue = deviceGetStatisticsHandler;
					updatedValue = (GetStatistics_Delegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceGetStatisticsHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over deviceDroppedFramesInfoHandler.
		/// </summary>
		public event DroppedFramesInfo_Delegate DeviceDroppedFramesInfo
		{ 
			add 
			{ 	
				DroppedFramesInfo_Delegate initialValue, updatedValue;
				do
				{	
					initialValue = deviceDroppedFramesInfoHandler;
					updatedValue = (DroppedFramesInfo_Delegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceDroppedFramesInfoHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				DroppedFramesInfo_Delegate initialValue, updatedValue;
				do
				{	
					initialValue = deviceDroppedFramesInfoHandler;
					updatedValue = (DroppedFramesInfo_Delegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceDroppedFramesInfoHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewStartedHandler, which has its own response delegate type rather
		/// than BoolDelegate.
		/// </summary>
		public event VideoPreviewStartedResponse_Delegate PreviewStarted
		{ 
			add 
			{ 	
				VideoPreviewStartedResponse_Delegate initialValue, updatedValue;
				do
				{	
					initialValue = previewStartedHandler;
					updatedValue = (VideoPreviewStartedResponse_Delegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStartedHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				VideoPreviewStartedResponse_Delegate initialValue, updatedValue;
				do
				{	
					initialValue = previewStartedHandler;
					updatedValue = (VideoPreviewStartedResponse_Delegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStartedHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler3. The numbered bool fields are mapped to events only by
		/// these accessors, so renumbering or reusing one silently routes handlers to the wrong
		/// event.
		/// </summary>
		public event BoolDelegate PreviewStopped
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler3;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler3, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler3;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler3, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler4.
		/// </summary>
		public event BoolDelegate PreviewEnableDecoding
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler4;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler4, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler4;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler4, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler5.
		/// </summary>
		public event BoolDelegate PreviewVideoWindowSet
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler5;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler5, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler5;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler5, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler6.
		/// </summary>
		public event BoolDelegate PreviewVideoWindowUpdated
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler6;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler6, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler6;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler6, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler7.
		/// </summary>
		public event BoolDelegate PreviewVideoWindowRedrawn
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler7;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler7, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler7;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler7, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler8.
		/// </summary>
		public event BoolDelegate PreviewDisplayModeChanged
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler8;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler8, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler8;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler8, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler9.
		/// </summary>
		public event BoolDelegate PreviewMuteSound
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler9;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler9, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler9;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler9, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over bitmapHandler1, which is the only event here carrying a
		/// BitmapDelegate.
		/// </summary>
		public event BitmapDelegate PreviewGetSnapshot
		{ 
			add 
			{ 	
				BitmapDelegate initialValue, updatedValue;
				do
				{	
					initialValue = bitmapHandler1;
					updatedValue = (BitmapDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref bitmapHandler1, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BitmapDelegate initialValue, updatedValue;
				do
				{	
					initialValue = bitmapHandler1;
					updatedValue = (BitmapDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref bitmapHandler1, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler10. Resize start and stop use separate fields, so a
		/// subscriber to one is never called for the other.
		/// </summary>
		public event BoolDelegate PreviewStartResizing
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler10;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler10, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler10;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler10, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler11.
		/// </summary>
		public event BoolDelegate PreviewStopResizing
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler11;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler11, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler11;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler11, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewAspectRatioChangedHandler, which uses SizeDelegate.
		/// </summary>
		public event SizeDelegate PreviewAspectRatioChanged
		{ 
			add 
			{ 	
				SizeDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewAspectRatioChangedHandler;
					updatedValue = (SizeDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewAspectRatioChangedHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				SizeDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewAspectRatioChangedHandler;
					updatedValue = (SizeDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewAspectRatioChangedHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over boolHandler12. Any new event added to this region should copy both
		/// accessors and point both at one new dedicated field.
		/// </summary>
		public event BoolDelegate PreviewSetCropping
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler12;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler12, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = boolHandler12;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref boolHandler12, updatedValue, initialValue));
			} 
		}

		#endregion
	}
}
