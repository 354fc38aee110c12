// Stand-in for Obvoto.BaseClasses.LogLevelType (the maker's framework library, not served): the
// levels of a logged event.
namespace Obvoto.BaseClasses
{
	public enum LogLevelType
	{
		log_Error,
		log_Warning,
		log_Info
	}
}
