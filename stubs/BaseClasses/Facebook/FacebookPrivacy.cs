// Stand-in for Obvoto.BaseClasses.Facebook.FacebookPrivacy (the maker's framework library, not
// served): who may see a post.
namespace Obvoto.BaseClasses.Facebook
{
	public enum FacebookPrivacy
	{
		Everyone,
		FriendsOfFriends,
		Friends,
		Self,
		// The names the edit sidebar maps to the library's privacy levels; "only me" is a level of
		// its own.
		SELF = Self,
		ONLY_ME,
		ALL_FRIENDS = Friends,
		FRIENDS_OF_FRIENDS = FriendsOfFriends,
		EVERYONE = Everyone
	}
}
