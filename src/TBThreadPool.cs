using System.Threading;
using System.Collections;

namespace BFToolBox
{
	public enum ThreadType{GetGameServerList, RefreshGameServer, UpdateDB, Ping, BuddyUpdate}
	public delegate void BuddyListRefresh(ProgramOptions currProgrammOptions);
	/// <summary>
	/// Zusammenfassung für ThreadPool.
	/// </summary>
	public class TBThreadPool:ArrayList
	{
		public TBThreadPool()
		{			
		}		

		/// <summary>
		/// Any earlier thread with the same name is stopped and removed before the new one is
		/// added, so each name appears only once.
		/// </summary>
		public void AddThread(ThreadPoolThread Thread2Add, ThreadType ThreadType, bool startThread)
		{
			Thread2Add.WorkType = ThreadType;
			// wenn der Thread schon vorhanden ist, wird der alte zuerst beendet und entfernt
			if(this.ThreadExists(Thread2Add))
			{
				this.StopThread(Thread2Add);
				this.RemoveThread(Thread2Add);
			}
			Thread2Add.Background = false;
			base.Add(Thread2Add);
			// wenn gewünscht wird der Thread gestartet						
			if(startThread)
			{
				startThreadNow(Thread2Add);
			}			
		}
		
		/// <summary>
		/// Starts the first entry with a matching name, passing ThreadArgs only when there are any.
		/// </summary>
		public void startThreadNow(ThreadPoolThread Thread2Start)
		{
			foreach(ThreadPoolThread cThread in this)
			{
				if (cThread.Name == Thread2Start.Name)
				{				
					if(cThread.ThreadArgs.Count > 0)
					{
						cThread.PoolThread.Start(cThread.ThreadArgs);
						break;
					}
					cThread.PoolThread.Start();
					break;
				} 
			}
		}

		/// <summary>
		/// Aborts and removes the entries with this name; runs from the end so that removing
		/// does not skip an entry.
		/// </summary>
		public void StopThread(ThreadPoolThread Thread2Stop)
		{
			for (int i = Count - 1; i >= 0; i--)
			{				
				if (((ThreadPoolThread)this[i]).Name ==Thread2Stop.Name)
				{					
					((ThreadPoolThread)this[i]).PoolThread.Abort();
					base.Remove(this[i]);
				}
			}
		}
		
		public void StopAllThreads()
		{
			// Runs from the end so that removing entries does not shift the ones still to be
			// visited.
			for (int i = Count - 1; i >= 0; i--)
			{				
				((ThreadPoolThread)this[i]).PoolThread.Interrupt();
				((ThreadPoolThread)this[i]).PoolThread.Abort();
				base.Remove(this[i]);
			}		
		}

		/// <summary>
		/// Aborts UpdateDB threads but leaves them in the list.
		/// </summary>
		public void StopSyncThread()
		{
			foreach(ThreadPoolThread cThread in this)
			{
				if(cThread.WorkType == ThreadType.UpdateDB)
				{
					cThread.PoolThread.Abort();
				}
			}
		}

		public void RemoveThread(ThreadPoolThread Thread2Remove)
		{
			foreach(ThreadPoolThread cThread in this)
			{
				if (cThread.Name == Thread2Remove.Name)
				{
					base.Remove(cThread);
					break;
				} 
			}
		}

		public bool ThreadExists(ThreadPoolThread tThread)
		{
			foreach(ThreadPoolThread cThread in this)
			{
				if (cThread.Name== tThread.Name)
				{
					return true;
				} 
			}
			return false;
		}
	}
}
