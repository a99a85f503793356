using System.IO;
using System.Threading;

using NavigationList;

namespace FtpClient
{
	/// <summary>
	/// Runs queued tasks one at a time from the top of the task queue list; meant to run on a
	/// worker thread, reaching the UI only through UIThreadInvoker.
	/// </summary>
	public class QueueExecuter
	{
		public MainWindow ftpForm;
		private UIThreadInvoker uthi;
		
		public int CurrentTask;

		public QueueExecuter(MainWindow ftpfrom)
		{
			ftpForm = ftpfrom;
			uthi = new UIThreadInvoker(ftpForm);
		}
		
		public void ExecuteQueue()
		{
		    
		    bool resume = false;
		    int currRow = 0;
		    
			while(true)
			{
				// Polls the queue once a second; new rows added meanwhile are picked up on the
				// next pass.
				Thread.Sleep(1000);

				// A finished row is removed, so the next task slides into currRow; only paused
				// rows advance the index.
				while( uthi.GetNumberOfTasksInQueue() > currRow)
				{
				    resume = false;
				    string status = uthi.GetQueueTaskText(currRow, 6);
					// Paused rows are left in place and skipped until the next pass restarts at
					// row zero.
					if(status == TaskStatus.Paused) { currRow++; }
					else
					{
						if(status == TaskStatus.Resumed) { resume = true;}
						string task = uthi.GetQueueTaskText(currRow, 0);
						uthi.SetQueueTaskText(currRow, 6, TaskStatus.Active);
						// Holds the row index of the running task, which shifts when rows above it
						// are removed.
						CurrentTask = currRow;
						
						if(task == Tasks.Download) {Download(currRow, resume); }
						else if(task == Tasks.Upload) {Upload(currRow);}
						else if(task == Tasks.ChDir) { uthi.FtpChangeDirectory(currRow, 2);} 
						else if(task == Tasks.Rename) Rename(currRow);			
						else if(task == Tasks.Delete) Delete(currRow);			
						else if(task == Tasks.Connect) Connect();
						
						// Runs after every task kind, whatever its result.
						uthi.RemoveQueueTask(currRow);
					}
				}
				currRow = 0;
			}
		}
		
		private void Upload(int i)
		{
			ftpForm.ftpNavigation.Upload(uthi.GetQueueTaskText(i, 1), uthi.GetQueueTaskText(i, 2), false);
			// Lists the current ftp directory again so the upload shows.
			uthi.FtpChangeDirectory("."); //Refresh ftp files
		}
		
		private void Download(int i, bool resume)
		{
			ftpForm.ftpNavigation.Download(uthi.GetQueueTaskText(i, 1), uthi.GetQueueTaskText(i, 2),resume);
			uthi.LocalChangeDirectory(""); //Refresh local files
		}
		
		private void Rename(int i)
		{
			// Only the file names are passed on, so the rename runs in the current ftp directory.
			string origin = Path.GetFileName(uthi.GetQueueTaskText(i, 1));
			string destination = Path.GetFileName(uthi.GetQueueTaskText(i, 2));
			
			if(!ftpForm.ftpNavigation.Rename(origin, destination))
			    uthi.FtpChangeDirectory("."); //Refresh ftp files
		}
		
		private void Delete(int i)
		{
			string name = Path.GetFileName(uthi.GetQueueTaskText(i, 1));
			
			if(!ftpForm.ftpNavigation.DeleteFile(name))
			    uthi.FtpChangeDirectory("."); //Refresh ftp files
		}
		
		private void Connect()
		{
			if(!ftpForm.ftpNavigation.Connect())
			{
				uthi.ClearTaskQueue();
				// A failed connect empties the queue and aborts this thread, ending the loop.
				Thread.CurrentThread.Abort();
			}		
		}
	}
}
