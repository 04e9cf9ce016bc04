/*
 * Declares four delegate types; three return nothing and one returns a string.
 */
namespace BFToolBox
{
	public delegate void serverRefresh(bool start, int itemCount);
	public delegate void syncList();
	public delegate void changeProgressBar(string changeWhat, int max, int value, string serverName);
	public delegate string currTreenodeName();
}
