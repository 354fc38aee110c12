using System.Net;
using System.Threading.Tasks;

namespace Obvoto.BaseClasses
{
	public partial class Common
	{
		/// <summary>
		/// Checks on a worker whether a web address answers. No call goes out from here: the answer
		/// is always "service unavailable".
		/// </summary>
		public void ConnectionAvailableAsync(string url, int timeoutMs, HttpStatusDelegate answer, object state)
		{
			Task.Run(() => answer?.Invoke(HttpStatusCode.ServiceUnavailable));
		}

		public partial class AccessToken
		{
			public AccessToken(string key, string secret, string name, string displayName, string encryptionKey)
				: this(null, null, name, displayName)
			{
				UpdateAccessToken(key, secret, name, displayName, encryptionKey);
			}

			public void UpdateAccessToken(string key, string secret, string name, string displayName, string encryptionKey)
			{
				this.encryptedkey = key == null ? null : Encryption.EncryptString(key, encryptionKey);
				this.encryptedSecret = secret == null ? null : Encryption.EncryptString(secret, encryptionKey);
				this.name = name;
				this.displayName = displayName;
			}

			public string DecryptKey(string encryptionKey)
			{
				return encryptedkey == null ? null : Encryption.DecryptString(encryptedkey, encryptionKey);
			}
		}
	}
}
