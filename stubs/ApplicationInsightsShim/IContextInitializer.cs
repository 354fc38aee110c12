// Shim for the Application Insights SDK 1.x interface IContextInitializer, which SDK 2.x (the one
// served) removed: a context initializer fills the telemetry context once for all telemetry items.
using Microsoft.ApplicationInsights.DataContracts;

namespace Microsoft.ApplicationInsights.Extensibility
{
	public interface IContextInitializer
	{
		void Initialize(TelemetryContext context);
	}
}
