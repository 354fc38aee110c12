// Stand-in for Obvoto.BaseClasses.Facebook.FacebookPrivacy (the maker's framework library, not
// served): who may see a post.
namespace Obvoto.BaseClasses.Facebook
{
	public enum FacebookPrivacy
	{
		Everyone,
		FriendsOfFriends,
		Friends,
		Self
	}
}
