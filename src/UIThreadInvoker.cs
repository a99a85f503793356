/*
 * Wraps every read and write of the main window's task queue list and navigation panes so the
 * queue worker thread can call them. Each method checks InvokeRequired and, if it is set,
 * re-enters itself through a synchronous Invoke, so the nested call does the real work on the
 * control's thread. Getters copy the nested call's result into a captured local and return that
 * once Invoke completes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FtpClient
{
	class UIThreadInvoker
	{
		MainWindow ftpForm;

		public UIThreadInvoker(MainWindow frm)
		{
			ftpForm = frm;
		}
		
		public int GetNumberOfTasksInQueue()
		{
			int cnt = 0;
			if(ftpForm.TaskQueue.InvokeRequired)
				ftpForm.TaskQueue.Invoke(new MethodInvoker(
											delegate{
													// The recursive call now runs on the UI thread,
													// takes the direct branch, and writes the count into
													// cnt before Invoke returns.
													cnt = GetNumberOfTasksInQueue();
												   }));
			else
				return  ftpForm.TaskQueue.Items.Count;
			return cnt;
		}
		
		public string GetQueueTaskText(int i, int j)
		{
			string text = "";
			if(ftpForm.TaskQueue.InvokeRequired)
				ftpForm.TaskQueue.Invoke(new MethodInvoker (
											delegate{
													// Invoke blocks until this delegate finishes, so
													// text holds the cell value when it is returned
													// below.
													text = GetQueueTaskText(i, j);
												   }));
			else
				return ftpForm.TaskQueue.Items[i].SubItems[j].Text;
			return text;				
		}
		
		public void ClearTaskQueue()
		{
			if(ftpForm.TaskQueue.InvokeRequired)
				ftpForm.TaskQueue.Invoke(new MethodInvoker(
											delegate{ 
													ClearTaskQueue();
												   }));
			else
				ftpForm.TaskQueue.Items.Clear();
		}
		
		public void SetQueueTaskText(int i, int j, string newText)
		{
			if(ftpForm.TaskQueue.InvokeRequired)
				ftpForm.TaskQueue.Invoke(new MethodInvoker(
											delegate{
													SetQueueTaskText(i, j, newText);
												   }));
			else
				ftpForm.TaskQueue.Items[i].SubItems[j].Text = newText;
		}
		
		public void RemoveQueueTask(int i)
		{
			if(ftpForm.TaskQueue.InvokeRequired)
				ftpForm.TaskQueue.Invoke(new MethodInvoker(
											delegate{
													RemoveQueueTask(i);
												   }));
			else
				try
				{
					// Any exception, such as an index that is no longer in range, is swallowed, so
					// removing a missing row does nothing.
					ftpForm.TaskQueue.Items[i].Remove();
				}
				catch(Exception)
				{}
		}
		
		public void FtpChangeDirectory(string path)
		{
			if(ftpForm.ftpNavigation.InvokeRequired)
				ftpForm.ftpNavigation.Invoke(new MethodInvoker(
											  delegate{
													  FtpChangeDirectory(path);
													 }));
			else
				ftpForm.ftpNavigation.ChangeDirectory(path);
		}
		
		public void FtpChangeDirectory(int i, int j)
		{
			if(ftpForm.ftpNavigation.InvokeRequired)
				ftpForm.ftpNavigation.Invoke(new MethodInvoker(
											  delegate{
													  FtpChangeDirectory(i, j);
													 }));
			else
				ftpForm.ftpNavigation.ChangeDirectory(ftpForm.TaskQueue.Items[i].SubItems[j].Text);
		}
		
		public void LocalChangeDirectory(string path)
		{
			if(ftpForm.localNavigation.InvokeRequired)
				ftpForm.localNavigation.Invoke(new MethodInvoker(
											  delegate{
													  LocalChangeDirectory(path);
													 }));
			else
				if(path == "") 
						ftpForm.localNavigation.ReConstructList(ftpForm.localNavigation.CurrentDirectory);
				else
					ftpForm.localNavigation.ReConstructList(path);
		}
	}
}
