/*
 * Polls the main window's task queue once a second on a worker thread and runs its rows in order.
 * Column 0 holds the task kind, columns 1 and 2 the source and target, and column 6 the status.
 * All list and pane access goes through UIThreadInvoker so it happens on the UI thread. Paused
 * rows are skipped; other rows are marked active, dispatched, then removed. A failed Connect
 * clears the queue and ends the thread.
 */
using System.IO;
using System.Threading;

using NavigationList;

namespace FtpClient
{
	public class QueueExecuter
	{
		public MainWindow ftpForm;
		private UIThreadInvoker uiThreadInvoker;
		
		public int CurrentTask;

		public QueueExecuter(MainWindow frm)
		{
			ftpForm = frm;
			uiThreadInvoker = new UIThreadInvoker(ftpForm);
		}
		
		public void ExecuteQueue()
		{
		    
		    bool resume = false;
		    int currRow = 0;
		    
			while(true)
			{
				Thread.Sleep(1000);

				// The count is re-read on each pass. Removing a finished row shifts later rows
				// down, so currRow only advances past paused rows. For example, with rows [Paused,
				// Download], currRow moves from 0 to 1. The download then runs and is removed,
				// which leaves a count of 1 and exits the loop.
				while( uiThreadInvoker.GetNumberOfTasksInQueue() > currRow)
				{
				    resume = false;
				    string status = uiThreadInvoker.GetQueueTaskText(currRow, 6);
					if(status == TaskStatus.Paused) { currRow++; }
					else
					{
						// The resume flag only affects Download; other task kinds ignore it.
						if(status == TaskStatus.Resumed) { resume = true;}
						string task = uiThreadInvoker.GetQueueTaskText(currRow, 0);
						uiThreadInvoker.SetQueueTaskText(currRow, 6, TaskStatus.Active);
						CurrentTask = currRow;
						
						if(task == Tasks.Download) {Download(currRow, resume); }
						else if(task == Tasks.Upload) {Upload(currRow);}
						else if(task == Tasks.ChDir) { uiThreadInvoker.FtpChangeDirectory(currRow, 2);} 
						else if(task == Tasks.Rename) Rename(currRow);			
						else if(task == Tasks.Delete) Delete(currRow);			
						else if(task == Tasks.Connect) Connect();
						
						// The row is removed whatever the task's outcome, and unknown task kinds
						// are removed without any action.
						uiThreadInvoker.RemoveQueueTask(currRow);
					}
				}
				// Rescans from the top on the next tick, so paused rows are checked again.
				currRow = 0;
			}
		}
		
		private void Upload(int i)
		{
			ftpForm.ftpNavigation.Upload(uiThreadInvoker.GetQueueTaskText(i, 1), uiThreadInvoker.GetQueueTaskText(i, 2), false);
			uiThreadInvoker.FtpChangeDirectory("."); //Refresh ftp files
		}
		
		private void Download(int i, bool resume)
		{
			ftpForm.ftpNavigation.Download(uiThreadInvoker.GetQueueTaskText(i, 1), uiThreadInvoker.GetQueueTaskText(i, 2),resume);
			uiThreadInvoker.LocalChangeDirectory(""); //Refresh local files
		}
		
		private void Rename(int i)
		{
			string origin = Path.GetFileName(uiThreadInvoker.GetQueueTaskText(i, 1));
			string destination = Path.GetFileName(uiThreadInvoker.GetQueueTaskText(i, 2));
			
			// The FTP listing is refreshed only when Rename returns false.
			if(!ftpForm.ftpNavigation.Rename(origin, destination))
			    uiThreadInvoker.FtpChangeDirectory("."); //Refresh ftp files
		}
		
		private void Delete(int i)
		{
			string name = Path.GetFileName(uiThreadInvoker.GetQueueTaskText(i, 1));
			
			if(!ftpForm.ftpNavigation.DeleteFile(name))
			    uiThreadInvoker.FtpChangeDirectory("."); //Refresh ftp files
		}
		
		private void Connect()
		{
			if(!ftpForm.ftpNavigation.Connect())
			{
				uiThreadInvoker.ClearTaskQueue();
				// Aborting the current thread ends ExecuteQueue's endless loop, so no further
				// queue rows run.
				Thread.CurrentThread.Abort();
			}		
		}
	}
}
