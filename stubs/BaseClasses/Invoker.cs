// Stand-in for Obvoto.BaseClasses.Invoker (the maker's framework library): a queue of commands that
// one worker thread executes in order.
using System.Collections.Generic;
using System.Threading;

namespace Obvoto.BaseClasses
{
	public class Invoker
	{
		static readonly Invoker s_instance = new Invoker();

		readonly Queue<ICommand> commands = new Queue<ICommand>();
		readonly AutoResetEvent wake = new AutoResetEvent(false);

		public static Invoker Instance
		{
			get { return s_instance; }
		}

		public Invoker()
		{
			Thread worker = new Thread(Work);
			worker.IsBackground = true;
			worker.Name = "Invoker";
			worker.Start();
		}

		public void AddCommand(ICommand command)
		{
			lock (commands)
			{
				commands.Enqueue(command);
			}
		}

		public void RemoveAllCommands()
		{
			lock (commands)
			{
				commands.Clear();
			}
		}

		public void CheckForExecution()
		{
			wake.Set();
		}

		void Work()
		{
			while (true)
			{
				wake.WaitOne();
				while (true)
				{
					ICommand command;
					lock (commands)
					{
						if (commands.Count == 0)
						{
							break;
						}
						command = commands.Dequeue();
					}
					try
					{
						command.Execute();
					}
					catch (System.Exception ex)
					{
						Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Error, ex.Message);
					}
				}
			}
		}
	}
}
