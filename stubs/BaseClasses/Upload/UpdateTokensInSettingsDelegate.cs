// Stand-in for the delegate Obvoto.BaseClasses.Upload.UpdateTokensInSettingsDelegate (the maker's
// framework library, not served): hands an upload service's renewed account tokens to the settings.
using System.Collections.Generic;

namespace Obvoto.BaseClasses.Upload
{
	public delegate void UpdateTokensInSettingsDelegate(List<Common.AccessToken> tokens);
}
