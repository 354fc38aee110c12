/*
 * Exposes the device and preview notifications of VideoCaptureApiEx as events. Each event keeps
 * its subscriber list in its own private delegate field and changes it without a lock. Every add
 * and remove accessor reads the field, builds a new combined or reduced delegate, and publishes it
 * with Interlocked.CompareExchange. If another thread changed the field in between, the accessor
 * retries. Delegates are immutable, so each successful swap replaces the whole list at once, and
 * concurrent subscriptions never lose each other's handlers. No call order is needed between
 * accessors, and no accessor touches another event's field.
 */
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
		/// DeviceSetUsbPipeMode keeps its list in deviceSetUsbPipeModeHandler, and these two
		/// accessors are the template that every other event in this region repeats with its own
		/// field and delegate type.
		/// </summary>
		public event BoolDelegate DeviceSetUsbPipeMode
		{ 
			// Adds a handler with an optimistic retry loop instead of a lock: the new list is
			// built from a snapshot and is only published if the field still holds that snapshot.
			add 
			{ 	
				// initialValue is the snapshot that the swap depends on, and updatedValue is the
				// list built from it; both are set again on every retry.
				BoolDelegate initialValue, updatedValue;
				// CompareExchange writes updatedValue only if the field still equals initialValue,
				// and it returns what it found. If another thread subscribed in between, the
				// returned list differs and the loop runs again on the fresh list. Example:
				// threads adding A and B both read null; B swaps first and the field becomes B;
				// A's exchange then returns B, so it retries and stores B+A, and neither handler
				// is lost.
				do
				{	
					// The field is read once per pass. Null means no subscribers yet, and
					// Delegate.Combine(null, value) then simply yields value.
					initialValue = deviceSetUsbPipeModeHandler;
					// Combine returns a new delegate and leaves initialValue untouched, so code
					// that already copied the old list keeps a consistent one. Adding the same
					// handler twice puts it in the list twice, and a null value leaves the list as
					// it was.
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceSetUsbPipeModeHandler, updatedValue, initialValue));
			} 
			// Removal uses the same retry shape, so it cannot drop a handler that another thread
			// adds at the same moment.
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				// The loop condition casts both sides to object so that it tests reference
				// identity, which is what CompareExchange uses. The delegate == operator compares
				// invocation lists instead, and could take a different but equal list as a
				// successful swap.
				do
				{	
					initialValue = deviceSetUsbPipeModeHandler;
					// Delegate.Remove takes out the last occurrence of value's invocation list, so
					// a handler added twice stays once after one removal. Removing the only
					// handler yields null, and removing an absent one returns the same list, which
					// the exchange then writes back unchanged.
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceSetUsbPipeModeHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same thread-safe pattern as DeviceSetUsbPipeMode, backed by deviceEnableInterlacedVideoHandler. Each event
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
					// This accessor must read deviceEnableInterlacedVideoHandler, the same field
					// it passes by ref below, or the comparison would never match and the loop
					// would not end.
					initialValue = deviceEnableInterlacedVideoHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceEnableInterlacedVideoHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = deviceEnableInterlacedVideoHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref deviceEnableInterlacedVideoHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// DeviceGetStatistics uses the same lock-free accessors, typed as GetStatistics_Delegate.
		/// The cast after Combine and Remove is needed because both return a plain Delegate.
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
		/// DeviceDroppedFramesInfo stores its list in deviceDroppedFramesInfoHandler under the same
		/// retry scheme, so a handler that subscribes while another unsubscribes is neither lost
		/// nor brought back.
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
		/// PreviewStarted holds VideoPreviewStartedResponse_Delegate handlers in
		/// previewStartedHandler. Delegate.Combine needs both operands to be of that one delegate
		/// type and throws if they differ.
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
			// Unsubscribing a handler that was never added does no harm: Remove returns the
			// snapshot itself, and the exchange succeeds on the first pass.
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
		/// Same pattern over previewStoppedHandler. The numbered bool fields are mapped to events only by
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
					// The snapshot is taken inside the loop on purpose. Reading it once before the
					// do would make every retry compare against a stale value and spin forever
					// after any concurrent change.
					initialValue = previewStoppedHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStoppedHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewStoppedHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStoppedHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewEnableDecodingHandler.
		/// </summary>
		public event BoolDelegate PreviewEnableDecoding
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					// A null handler passed to add or remove goes through the loop like any other.
					// Combine and Remove both hand back the snapshot, so the field keeps its
					// value.
					initialValue = previewEnableDecodingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewEnableDecodingHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewEnableDecodingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewEnableDecodingHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewVideoWindowSetHandler.
		/// </summary>
		public event BoolDelegate PreviewVideoWindowSet
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					// Under contention an add may take several passes. Each pass is one read, one
					// Combine and one exchange, so nothing blocks and a retry only redoes that
					// work.
					initialValue = previewVideoWindowSetHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewVideoWindowSetHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewVideoWindowSetHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewVideoWindowSetHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewVideoWindowUpdatedHandler.
		/// </summary>
		public event BoolDelegate PreviewVideoWindowUpdated
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewVideoWindowUpdatedHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewVideoWindowUpdatedHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				// When the last subscriber leaves, Remove yields null, so the field returns to the
				// same state it had before any subscription.
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewVideoWindowUpdatedHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewVideoWindowUpdatedHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewVideoWindowRedrawnHandler.
		/// </summary>
		public event BoolDelegate PreviewVideoWindowRedrawn
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					// The order of handlers in the list follows the order in which the exchanges
					// succeeded, not the order in which add was called. Two racing subscribers may
					// therefore end up in either order.
					initialValue = previewVideoWindowRedrawnHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewVideoWindowRedrawnHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewVideoWindowRedrawnHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewVideoWindowRedrawnHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewDisplayModeChangedHandler.
		/// </summary>
		public event BoolDelegate PreviewDisplayModeChanged
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewDisplayModeChangedHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewDisplayModeChangedHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewDisplayModeChangedHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewDisplayModeChangedHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewMuteSoundHandler.
		/// </summary>
		public event BoolDelegate PreviewMuteSound
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					// Each pass builds its new list from the snapshot read just above, and never
					// from the field directly. The exchange can then tell whether that snapshot is
					// still current.
					initialValue = previewMuteSoundHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewMuteSoundHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewMuteSoundHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewMuteSoundHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewGetSnapshotHandler, which is the only event here carrying a
		/// BitmapDelegate.
		/// </summary>
		public event BitmapDelegate PreviewGetSnapshot
		{ 
			// Snapshot subscribers are combined exactly like the bool events. The cast to
			// BitmapDelegate matches the type of previewGetSnapshotHandler, so the result can be
			// stored back in it.
			add 
			{ 	
				BitmapDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewGetSnapshotHandler;
					updatedValue = (BitmapDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewGetSnapshotHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BitmapDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewGetSnapshotHandler;
					updatedValue = (BitmapDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewGetSnapshotHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewStartResizingHandler. Resize start and stop use separate fields, so a
		/// subscriber to one is never called for the other.
		/// </summary>
		public event BoolDelegate PreviewStartResizing
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					// PreviewStartResizing reads and swaps only previewStartResizingHandler.
					// Pairing it with the stop field here would let stop subscribers be combined
					// into the start list.
					initialValue = previewStartResizingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStartResizingHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewStartResizingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStartResizingHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// Same pattern over previewStopResizingHandler.
		/// </summary>
		public event BoolDelegate PreviewStopResizing
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewStopResizingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStopResizingHandler, updatedValue, initialValue));
			} 
			// As with every remove here, a handler subscribed several times has to be removed the
			// same number of times before it stops being listed.
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewStopResizingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewStopResizingHandler, updatedValue, initialValue));
			} 
		}

		/// <summary>
		/// PreviewAspectRatioChanged keeps SizeDelegate handlers in
		/// previewAspectRatioChangedHandler, with the same compare-and-swap accessors as the rest
		/// of the region.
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
		/// Same pattern over previewSetCroppingHandler. Any new event added to this region should copy both
		/// accessors and point both at one new dedicated field.
		/// </summary>
		public event BoolDelegate PreviewSetCropping
		{ 
			add 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewSetCroppingHandler;
					updatedValue = (BoolDelegate)System.Delegate.Combine(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewSetCroppingHandler, updatedValue, initialValue));
			} 
			remove 
			{ 	
				BoolDelegate initialValue, updatedValue;
				do
				{	
					initialValue = previewSetCroppingHandler;
					// Like every accessor in this region, this remove never waits on a lock and
					// does not throw for an unknown handler; contention only costs another pass of
					// the loop.
					updatedValue = (BoolDelegate)System.Delegate.Remove(initialValue, value);
				} while ((object)initialValue != (object)System.Threading.Interlocked.CompareExchange(ref previewSetCroppingHandler, updatedValue, initialValue));
			} 
		}

		#endregion
	}
}
