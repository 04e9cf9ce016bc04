/*
 * Each property only reads or writes its backing field, with no checks or locking, so whoever
 * builds an entry must set the thread and its work itself.
 */
using System.Threading;
using System.Collections;

namespace BFToolBox
{
	/// <summary>
	/// Ein Eintrag im TBThreadPool: der Thread mit Name, Argumenten und Art der Arbeit.
	/// </summary>
	public class ThreadPoolThread
	{
		/// <summary>
		/// Name starts as an empty string and ThreadArgs as an empty list, so neither is null until
		/// a caller assigns null.
		/// </summary>
		private string name = "";
		private ArrayList threadArgs = new ArrayList();
		private Thread poolThread;
		private ThreadType workType;
		private bool background;

		public ThreadPoolThread()
		{
		}

		#region public properties
		public string Name
		{
			get{	return name;}
			set{ name = value;}
		}

		public ArrayList ThreadArgs
		{
			get{	return threadArgs;}
			set{ threadArgs = value;}
		}

		public Thread PoolThread
		{
			get{	return poolThread;}
			set{ poolThread = value;}
		}

		public ThreadType WorkType
		{
			get{	return workType;}
			set{ workType = value;}
		}

		public bool Background
		{
			get{	return background;}
			set{ background = value;}
		}
		#endregion
	}
}
