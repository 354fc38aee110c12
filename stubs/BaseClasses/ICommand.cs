// Stand-in for Obvoto.BaseClasses.ICommand (the maker's framework library).
namespace Obvoto.BaseClasses
{
	public interface ICommand
	{
		void Execute();
	}
}
