// Replacement for Forge Networking's BeardedManStudios.Threading.Task: runs an action on the thread pool,
// after an optional delay in milliseconds.
namespace BeardedManStudios.Threading
{
	public class Task
	{
		internal static int running;

		public static Task Run(System.Action expression, int delayOrSleep = 0)
		{
			System.Threading.Interlocked.Increment(ref running);
			System.Threading.Tasks.Task.Run(async () =>
			{
				try
				{
					if (delayOrSleep > 0) await System.Threading.Tasks.Task.Delay(delayOrSleep);
					expression();
				}
				catch (System.Exception e) { UnityEngine.StandIn.Error(e); }
				finally { System.Threading.Interlocked.Decrement(ref running); }
			});
			return new Task();
		}
	}
}
