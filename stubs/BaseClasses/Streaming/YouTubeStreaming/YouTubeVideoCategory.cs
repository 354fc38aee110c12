// Stand-in for Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeVideoCategory (the maker's
// framework library, not served): a video category, its id and the name a list shows.
namespace Obvoto.BaseClasses.Streaming.YouTubeStreaming
{
    public class YouTubeVideoCategory
    {
        public string id = "";
        public string name = "";

        public YouTubeVideoCategory(string id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
